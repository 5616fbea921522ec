using System.Runtime.CompilerServices;


namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// 优选IOS详情创意 字段
    /// </summary>
	public class CSeniorIosDetail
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
        /// 应用名称h1
        /// </summary>
        public const string AppnameH1 = nameof(AppnameH1);
        /// <summary>
        /// 应用名称h1-备份
        /// </summary>
        public const string AppnameH1Bak = nameof(AppnameH1Bak);
        /// <summary>
        /// 应用描述文字
        /// </summary>
        public const string AppdescText = nameof(AppdescText);
        /// <summary>
        /// 应用描述文字-备份
        /// </summary>
        public const string AppdescTextBak = nameof(AppdescTextBak);
        /// <summary>
        /// 应用标签1
        /// </summary>
        public const string AppTag1 = nameof(AppTag1);
        /// <summary>
        /// 应用标签1-备份
        /// </summary>
        public const string AppTag1Bak = nameof(AppTag1Bak);
        /// <summary>
        /// 应用标签2
        /// </summary>
        public const string AppTag2 = nameof(AppTag2);
        /// <summary>
        /// 应用标签2-备份
        /// </summary>
        public const string AppTag2Bak = nameof(AppTag2Bak);
        /// <summary>
        /// 应用长描述文字
        /// </summary>
        public const string AppLongDescText = nameof(AppLongDescText);
        /// <summary>
        /// 应用长描述文字-备份
        /// </summary>
        public const string AppLongDescTextBak = nameof(AppLongDescTextBak);
        /// <summary>
        /// 应用图标
        /// </summary>
        public const string PicImg = nameof(PicImg);
        /// <summary>
        /// 应用图标-备份
        /// </summary>
        public const string PicImgBak = nameof(PicImgBak);
        /// <summary>
        /// 图1
        /// </summary>
        public const string Pic1Img = nameof(Pic1Img);
        /// <summary>
        /// 图1-备份
        /// </summary>
        public const string Pic1ImgBak = nameof(Pic1ImgBak);
        /// <summary>
        /// 图2
        /// </summary>
        public const string Pic2Img = nameof(Pic2Img);
        /// <summary>
        /// 图2-备份
        /// </summary>
        public const string Pic2ImgBak = nameof(Pic2ImgBak);
        /// <summary>
        /// 图3
        /// </summary>
        public const string Pic3Img = nameof(Pic3Img);
        /// <summary>
        /// 图3-备份
        /// </summary>
        public const string Pic3ImgBak = nameof(Pic3ImgBak);
        /// <summary>
        /// 图4
        /// </summary>
        public const string Pic4Img = nameof(Pic4Img);
        /// <summary>
        /// 图4-备份
        /// </summary>
        public const string Pic4ImgBak = nameof(Pic4ImgBak);
        /// <summary>
        /// 图5
        /// </summary>
        public const string Pic5Img = nameof(Pic5Img);
        /// <summary>
        /// 图5-备份
        /// </summary>
        public const string Pic5ImgBak = nameof(Pic5ImgBak);
        /// <summary>
        /// 图6
        /// </summary>
        public const string Pic6Img = nameof(Pic6Img);
        /// <summary>
        /// 图6-备份
        /// </summary>
        public const string Pic6ImgBak = nameof(Pic6ImgBak);
        /// <summary>
        /// IOS下载链接
        /// </summary>
        public const string IosdownloadUrl = nameof(IosdownloadUrl);
        /// <summary>
        /// IOS下载链接-备份
        /// </summary>
        public const string IosdownloadUrlBak = nameof(IosdownloadUrlBak);
        /// <summary>
        /// 包名
        /// </summary>
        public const string PackageNameH1 = nameof(PackageNameH1);
        /// <summary>
        /// 包名-备份
        /// </summary>
        public const string PackageNameH1Bak = nameof(PackageNameH1Bak);
        /// <summary>
        /// 版本名称
        /// </summary>
        public const string PackageVersionH1 = nameof(PackageVersionH1);
        /// <summary>
        /// 版本名称-备份
        /// </summary>
        public const string PackageVersionH1Bak = nameof(PackageVersionH1Bak);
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

        /// <summary>
        /// Column-name constants for the iOS detail creative table. Each value is produced by
        /// nameof, so renaming a member renames the column string callers use. Because the values
        /// are const, callers in other assemblies keep the old text until they are recompiled.
        /// PicImg, with no digit, is the application icon. The screenshots are Pic1Img to Pic6Img,
        /// with the digit in the middle, so a name built as "PicImg" plus a number matches no
        /// column here. There are exactly six screenshot slots. AppTag has two slots. AppnameH1,
        /// PackageNameH1 and PackageVersionH1 each end in H1 as part of their fixed names, not as a
        /// slot number, so there is no H2 form of them. AppdescText and AppLongDescText are
        /// separate columns for the short and long description. Every content column, including
        /// IosdownloadUrl and the three relation columns, has a twin with Bak appended. The IDs,
        /// UUIDs, status columns, Reason and LastUpdateTime have none. NoInlining keeps the JIT
        /// from inlining this empty constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CSeniorIosDetail()
        {
        }
	}
}
