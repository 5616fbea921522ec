using System.Runtime.CompilerServices;


namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// 优选全息端游 字段
    /// </summary>
	public class CSeniorHolography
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
        /// 价格文本
        /// </summary>
        public const string Price = nameof(Price);
        /// <summary>
        /// 价格文本-备份
        /// </summary>
        public const string PriceBak = nameof(PriceBak);
        /// <summary>
        /// 属性1
        /// </summary>
        public const string Attribute2 = nameof(Attribute2);
        /// <summary>
        /// 属性1-备份
        /// </summary>
        public const string Attribute2Bak = nameof(Attribute2Bak);
        /// <summary>
        /// 属性2
        /// </summary>
        public const string Text2 = nameof(Text2);
        /// <summary>
        /// 属性2-备份
        /// </summary>
        public const string Text2Bak = nameof(Text2Bak);
        /// <summary>
        /// 属性3
        /// </summary>
        public const string Attribute3 = nameof(Attribute3);
        /// <summary>
        /// 属性3-备份
        /// </summary>
        public const string Attribute3Bak = nameof(Attribute3Bak);
        /// <summary>
        /// 属性4
        /// </summary>
        public const string Text3 = nameof(Text3);
        /// <summary>
        /// 属性4-备份
        /// </summary>
        public const string Text3Bak = nameof(Text3Bak);
        /// <summary>
        /// 持久链接
        /// </summary>
        public const string ProUrl = nameof(ProUrl);
        /// <summary>
        /// 持久链接-备份
        /// </summary>
        public const string ProUrlBak = nameof(ProUrlBak);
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
        /// Column-name constants for the holography table. Each value is produced by nameof, so
        /// renaming a member renames the column string callers use. Because the values are const,
        /// they are copied into callers when those callers compile. The four attribute columns are
        /// Attribute2, Text2, Attribute3 and Text3, declared in that order. There is no Attribute1,
        /// Text1 or Attribute4, so build these names from this list, not from a counter starting at
        /// 1. PicImg here is a single picture column with no digit. ProUrl is a separate column
        /// from ShowUrl and TargetUrl. Each content column, including the three relation columns,
        /// has a twin with Bak appended. The IDs, UUIDs, status columns, Reason and LastUpdateTime
        /// have none. NoInlining keeps the JIT from inlining this empty constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CSeniorHolography()
        {
        }
	}
}
