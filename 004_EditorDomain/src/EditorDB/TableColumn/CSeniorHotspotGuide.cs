using System.Runtime.CompilerServices;


namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// 优选热点引导 字段
    /// </summary>
	public class CSeniorHotspotGuide
	{
        /// <summary>
        /// 业务ID
        /// </summary>
        public const string UUID = nameof(UUID);
        /// <summary>
        /// 平台ID
        /// </summary>
        public const string ID = nameof(ID);
        /// <summary>
        /// 计划UUID
        /// </summary>
        public const string PlanUUID = nameof(PlanUUID);
        /// <summary>
        /// 计划ID
        /// </summary>
        public const string PlanID = nameof(PlanID);
        /// <summary>
        /// 单元UUID
        /// </summary>
        public const string GroupUUID = nameof(GroupUUID);
        /// <summary>
        /// 单元ID
        /// </summary>
        public const string GroupID = nameof(GroupID);
        /// <summary>
        /// 冲突状态
        /// </summary>
        public const string ConflictsStatus = nameof(ConflictsStatus);
        /// <summary>
        /// 重复状态
        /// </summary>
        public const string RepeatStatus = nameof(RepeatStatus);
        /// <summary>
        /// 上线状态
        /// </summary>
        public const string OnlineStatus = nameof(OnlineStatus);
        /// <summary>
        /// 本地状态
        /// </summary>
        public const string LocalStatus = nameof(LocalStatus);
        /// <summary>
        /// 方案标识
        /// </summary>
        public const string Tag = nameof(Tag);
        /// <summary>
        /// 方案标识-备份
        /// </summary>
        public const string TagBak = nameof(TagBak);
        /// <summary>
        /// 主标题
        /// </summary>
        public const string Title = nameof(Title);
        /// <summary>
        /// 主标题-备份
        /// </summary>
        public const string TitleBak = nameof(TitleBak);
        /// <summary>
        /// 图片上传
        /// </summary>
        public const string PicImg = nameof(PicImg);
        /// <summary>
        /// 图片上传-备份
        /// </summary>
        public const string PicImgBak = nameof(PicImgBak);
        /// <summary>
        /// 描述文字
        /// </summary>
        public const string DescText = nameof(DescText);
        /// <summary>
        /// 描述文字-备份
        /// </summary>
        public const string DescTextBak = nameof(DescTextBak);
        /// <summary>
        /// 显示网址
        /// </summary>
        public const string ShowUrl = nameof(ShowUrl);
        /// <summary>
        /// 显示网址-备份
        /// </summary>
        public const string ShowUrlBak = nameof(ShowUrlBak);
        /// <summary>
        /// 目标网址
        /// </summary>
        public const string TargetUrl = nameof(TargetUrl);
        /// <summary>
        /// 目标网址-备份
        /// </summary>
        public const string TargetUrlBak = nameof(TargetUrlBak);
        /// <summary>
        /// 导言区1-H1
        /// </summary>
        public const string H11 = nameof(H11);
        /// <summary>
        /// 导言区1-H1-备份
        /// </summary>
        public const string H11Bak = nameof(H11Bak);
        /// <summary>
        /// 导言区1-H1标签下链接文字1
        /// </summary>
        public const string SubpathText11 = nameof(SubpathText11);
        /// <summary>
        /// 导言区1-H1标签下链接文字1-备份
        /// </summary>
        public const string SubpathText11Bak = nameof(SubpathText11Bak);
        /// <summary>
        /// 导言区1-H1标签下链接文字2
        /// </summary>
        public const string SubpathText12 = nameof(SubpathText12);
        /// <summary>
        /// 导言区1-H1标签下链接文字2-备份
        /// </summary>
        public const string SubpathText12Bak = nameof(SubpathText12Bak);
        /// <summary>
        /// 导言区1-H1标签下链接文字3
        /// </summary>
        public const string SubpathText13 = nameof(SubpathText13);
        /// <summary>
        /// 导言区1-H1标签下链接文字3-备份
        /// </summary>
        public const string SubpathText13Bak = nameof(SubpathText13Bak);
        /// <summary>
        /// 导言区1-H1标签下链接网址
        /// </summary>
        public const string TargetUrl1 = nameof(TargetUrl1);
        /// <summary>
        /// 导言区1-H1标签下链接网址-备份
        /// </summary>
        public const string TargetUrl1Bak = nameof(TargetUrl1Bak);
        /// <summary>
        /// 导言区2-H1
        /// </summary>
        public const string H21 = nameof(H21);
        /// <summary>
        /// 导言区2-H1-备份
        /// </summary>
        public const string H21Bak = nameof(H21Bak);
        /// <summary>
        /// 导言区2-H1标签下链接文字1
        /// </summary>
        public const string SubpathText21 = nameof(SubpathText21);
        /// <summary>
        /// 导言区2-H1标签下链接文字1-备份
        /// </summary>
        public const string SubpathText21Bak = nameof(SubpathText21Bak);
        /// <summary>
        /// 导言区2-H1标签下链接文字2
        /// </summary>
        public const string SubpathText22 = nameof(SubpathText22);
        /// <summary>
        /// 导言区2-H1标签下链接文字2-备份
        /// </summary>
        public const string SubpathText22Bak = nameof(SubpathText22Bak);
        /// <summary>
        /// 导言区2-H1标签下链接文字3
        /// </summary>
        public const string SubpathText23 = nameof(SubpathText23);
        /// <summary>
        /// 导言区2-H1标签下链接文字3-备份
        /// </summary>
        public const string SubpathText23Bak = nameof(SubpathText23Bak);
        /// <summary>
        /// 导言区2-H1标签下链接网址
        /// </summary>
        public const string TargetUrl2 = nameof(TargetUrl2);
        /// <summary>
        /// 导言区2-H1标签下链接网址-备份
        /// </summary>
        public const string TargetUrl2Bak = nameof(TargetUrl2Bak);
        /// <summary>
        /// 导言区3-H1
        /// </summary>
        public const string H31 = nameof(H31);
        /// <summary>
        /// 导言区3-H1-备份
        /// </summary>
        public const string H31Bak = nameof(H31Bak);
        /// <summary>
        /// 导言区3-H1标签下链接文字1
        /// </summary>
        public const string SubpathText31 = nameof(SubpathText31);
        /// <summary>
        /// 导言区3-H1标签下链接文字1-备份
        /// </summary>
        public const string SubpathText31Bak = nameof(SubpathText31Bak);
        /// <summary>
        /// 导言区3-H1标签下链接文字2
        /// </summary>
        public const string SubpathText32 = nameof(SubpathText32);
        /// <summary>
        /// 导言区3-H1标签下链接文字2-备份
        /// </summary>
        public const string SubpathText32Bak = nameof(SubpathText32Bak);
        /// <summary>
        /// 导言区3-H1标签下链接文字3
        /// </summary>
        public const string SubpathText33 = nameof(SubpathText33);
        /// <summary>
        /// 导言区3-H1标签下链接文字3-备份
        /// </summary>
        public const string SubpathText33Bak = nameof(SubpathText33Bak);
        /// <summary>
        /// 导言区3-H1标签下链接网址
        /// </summary>
        public const string TargetUrl3 = nameof(TargetUrl3);
        /// <summary>
        /// 导言区3-H1标签下链接网址-备份
        /// </summary>
        public const string TargetUrl3Bak = nameof(TargetUrl3Bak);
        /// <summary>
        /// 暂停
        /// </summary>
        public const string Pause = nameof(Pause);
        /// <summary>
        /// 暂停-备份
        /// </summary>
        public const string PauseBak = nameof(PauseBak);
        /// <summary>
        /// 重复
        /// </summary>
        public const string Repeat = nameof(Repeat);
        /// <summary>
        /// 重复-备份
        /// </summary>
        public const string RepeatBak = nameof(RepeatBak);
        /// <summary>
        /// 未通过原因
        /// </summary>
        public const string Reason = nameof(Reason);
        ///<summary>
        ///关联的电话资源。多个单引号包裹的字符如'1','2'
        ///</summary>
        public const string PhoneLibRelationsBak = nameof(PhoneLibRelationsBak);
        ///<summary>
        ///关联的电话资源。多个单引号包裹的字符如'1','2'
        ///</summary>
        public const string PhoneLibRelations = nameof(PhoneLibRelations);
        ///<summary>
        ///关联的应用。多个单引号包裹的字符如'1','2'
        ///</summary>
        public const string AppLibRelationsBak = nameof(AppLibRelationsBak);
        ///<summary>
        ///关联的应用。多个单引号包裹的字符如'1','2'
        ///</summary>
        public const string AppLibRelations = nameof(AppLibRelations);
        ///<summary>
        ///关联的图片资源。多个单引号包裹的字符如'1','2'
        ///</summary>
        public const string ImageLibRelationsBak = nameof(ImageLibRelationsBak);
        ///<summary>
        ///关联的图片资源。多个单引号包裹的字符如'1','2'
        ///</summary>
        public const string ImageLibRelations = nameof(ImageLibRelations);
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public const string LastUpdateTime = nameof(LastUpdateTime);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CSeniorHotspotGuide()
        {
        }
	}
}
