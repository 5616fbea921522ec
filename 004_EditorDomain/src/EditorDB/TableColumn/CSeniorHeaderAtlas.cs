using System.Runtime.CompilerServices;


namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// 优选头部图集 字段
    /// </summary>
	public class CSeniorHeaderAtlas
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
        /// 文本1
        /// </summary>
        public const string Text1 = nameof(Text1);
        /// <summary>
        /// 文本1-备份
        /// </summary>
        public const string Text1Bak = nameof(Text1Bak);
        /// <summary>
        /// 文本2
        /// </summary>
        public const string Text2 = nameof(Text2);
        /// <summary>
        /// 文本2-备份
        /// </summary>
        public const string Text2Bak = nameof(Text2Bak);
        /// <summary>
        /// 文本3
        /// </summary>
        public const string Text3 = nameof(Text3);
        /// <summary>
        /// 文本3-备份
        /// </summary>
        public const string Text3Bak = nameof(Text3Bak);
        /// <summary>
        /// 图片1
        /// </summary>
        public const string PicImg1 = nameof(PicImg1);
        /// <summary>
        /// 图片1-备份
        /// </summary>
        public const string PicImg1Bak = nameof(PicImg1Bak);
        /// <summary>
        /// 图片2
        /// </summary>
        public const string PicImg2 = nameof(PicImg2);
        /// <summary>
        /// 图片2-备份
        /// </summary>
        public const string PicImg2Bak = nameof(PicImg2Bak);
        /// <summary>
        /// 图片3
        /// </summary>
        public const string PicImg3 = nameof(PicImg3);
        /// <summary>
        /// 图片3-备份
        /// </summary>
        public const string PicImg3Bak = nameof(PicImg3Bak);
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
        /// Column-name constants for the header atlas table. Each value is produced by nameof, so
        /// the string always equals the member name, and renaming one changes the column callers
        /// read and write. Because the values are const, other assemblies keep the old string until
        /// they are recompiled. Text columns and picture columns both run from 1 to 3 with matching
        /// digits, so Text2 and PicImg2 form the second slot. There is no fourth slot. Each content
        /// column has a twin with Bak appended, including the three relation columns. The status
        /// columns, IDs, UUIDs, Reason and LastUpdateTime are single. DescText sits beside Title as
        /// part of the creative's header, separate from the numbered texts. NoInlining keeps the
        /// JIT from inlining this empty constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CSeniorHeaderAtlas()
        {
        }
	}
}
