using System.Runtime.CompilerServices;


namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// 优选商品卡副链 字段
    /// </summary>
	public class CSeniorGoodsCardSubChain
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
        /// 商品1-商品名称
        /// </summary>
        public const string ProTitle1 = nameof(ProTitle1);
        /// <summary>
        /// 商品1-商品名称-备份
        /// </summary>
        public const string ProTitle1Bak = nameof(ProTitle1Bak);
        /// <summary>
        /// 商品1-H1
        /// </summary>
        public const string ProH11 = nameof(ProH11);
        /// <summary>
        /// 商品1-H1-备份
        /// </summary>
        public const string ProH11Bak = nameof(ProH11Bak);
        /// <summary>
        /// 商品1-文本
        /// </summary>
        public const string ProText11 = nameof(ProText11);
        /// <summary>
        /// 商品1-文本-备份
        /// </summary>
        public const string ProText11Bak = nameof(ProText11Bak);
        /// <summary>
        /// 商品1-H2
        /// </summary>
        public const string ProH12 = nameof(ProH12);
        /// <summary>
        /// 商品1-H2-备份
        /// </summary>
        public const string ProH12Bak = nameof(ProH12Bak);
        /// <summary>
        /// 商品1-文本
        /// </summary>
        public const string ProText12 = nameof(ProText12);
        /// <summary>
        /// 商品1-文本-备份
        /// </summary>
        public const string ProText12Bak = nameof(ProText12Bak);
        /// <summary>
        /// 商品1-价格文本
        /// </summary>
        public const string ProPrice1 = nameof(ProPrice1);
        /// <summary>
        /// 商品1-价格文本-备份
        /// </summary>
        public const string ProPrice1Bak = nameof(ProPrice1Bak);
        /// <summary>
        /// 商品1-点击地址
        /// </summary>
        public const string ProUrl1 = nameof(ProUrl1);
        /// <summary>
        /// 商品1-点击地址-备份
        /// </summary>
        public const string ProUrl1Bak = nameof(ProUrl1Bak);
        /// <summary>
        /// 商品1-图片
        /// </summary>
        public const string ProPicImg1 = nameof(ProPicImg1);
        /// <summary>
        /// 商品1-图片-备份
        /// </summary>
        public const string ProPicImg1Bak = nameof(ProPicImg1Bak);
        /// <summary>
        /// 商品2-商品名称
        /// </summary>
        public const string ProTitle2 = nameof(ProTitle2);
        /// <summary>
        /// 商品2-商品名称-备份
        /// </summary>
        public const string ProTitle2Bak = nameof(ProTitle2Bak);
        /// <summary>
        /// 商品2-H1
        /// </summary>
        public const string ProH21 = nameof(ProH21);
        /// <summary>
        /// 商品2-H1-备份
        /// </summary>
        public const string ProH21Bak = nameof(ProH21Bak);
        /// <summary>
        /// 商品2-文本
        /// </summary>
        public const string ProText21 = nameof(ProText21);
        /// <summary>
        /// 商品2-文本-备份
        /// </summary>
        public const string ProText21Bak = nameof(ProText21Bak);
        /// <summary>
        /// 商品2-H2
        /// </summary>
        public const string ProH22 = nameof(ProH22);
        /// <summary>
        /// 商品2-H2-备份
        /// </summary>
        public const string ProH22Bak = nameof(ProH22Bak);
        /// <summary>
        /// 商品2-文本
        /// </summary>
        public const string ProText22 = nameof(ProText22);
        /// <summary>
        /// 商品2-文本-备份
        /// </summary>
        public const string ProText22Bak = nameof(ProText22Bak);
        /// <summary>
        /// 商品2-价格文本
        /// </summary>
        public const string ProPrice2 = nameof(ProPrice2);
        /// <summary>
        /// 商品2-价格文本-备份
        /// </summary>
        public const string ProPrice2Bak = nameof(ProPrice2Bak);
        /// <summary>
        /// 商品2-点击地址
        /// </summary>
        public const string ProUrl2 = nameof(ProUrl2);
        /// <summary>
        /// 商品2-点击地址-备份
        /// </summary>
        public const string ProUrl2Bak = nameof(ProUrl2Bak);
        /// <summary>
        /// 商品2-图片
        /// </summary>
        public const string ProPicImg2 = nameof(ProPicImg2);
        /// <summary>
        /// 商品2-图片-备份
        /// </summary>
        public const string ProPicImg2Bak = nameof(ProPicImg2Bak);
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
        public CSeniorGoodsCardSubChain()
        {
        }
	}
}
