namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// 窗口列表数据
    /// </summary>
    public class CWindows
    {
        /// <summary>
        /// UUID
        /// </summary>
        public const string UUID = "UUID";
        /// <summary>
        /// 账户端ID（投放平台）
        /// </summary>
        public const string ID = "ID";
        /// <summary>
        /// 计划UUID
        /// </summary>
        public const string PlanUUID = "PlanUUID";
        /// <summary>
        /// 计划ID
        /// </summary>
        public const string PlanID = "PlanID";
        /// <summary>
        /// 单元UUID
        /// </summary>
        public const string GroupUUID = "GroupUUID";
        /// <summary>
        /// 单元ID
        /// </summary>
        public const string GroupID = "GroupID";
        /// <summary>
        /// 状态
        /// </summary>
        public const string ConflictsStatus = "ConflictsStatus";
        /// <summary>
        /// 重复状态
        /// </summary>
        public const string RepeatStatus = "RepeatStatus";
        /// <summary>
        /// 在线状态
        /// </summary>
        public const string OnlineStatus = "OnlineStatus";
        /// <summary>
        /// 本地状态
        /// </summary>
        public const string LocalStatus = "LocalStatus";
        /// <summary>
        /// Tag
        /// </summary>
        public const string Tag = "Tag";
        /// <summary>
        /// TagBak
        /// </summary>
        public const string TagBak = "TagBak";
        /// <summary>
        /// 推广状态
        /// </summary>
        public const string Pause = "Pause";
        /// <summary>
        /// 推广状态(BAK)
        /// </summary>
        public const string PauseBak = "PauseBak";
        /// <summary>
        /// 启用重复关键词
        /// </summary>
        public const string Repeat = "Repeat";
        /// <summary>
        /// 启用重复关键词(BAK)
        /// </summary>
        public const string RepeatBak = "RepeatBak";
        /// <summary>
        /// 显示网址标题1
        /// </summary>
        public const string Title1 = "Title1";
        /// <summary>
        /// 显示网址标题1(BAK)
        /// </summary>
        public const string Title1Bak = "Title1Bak";
        /// <summary>
        /// 描述1
        /// </summary>
        public const string Description1 = "Description1";
        /// <summary>
        /// 描述1(BAK)
        /// </summary>
        public const string Description1Bak = "Description1Bak";
        /// <summary>
        /// 跳转网址1
        /// </summary>
        public const string Url1 = "Url1";
        /// <summary>
        /// 跳转网址1(BAK)
        /// </summary>
        public const string Url1Bak = "Url1Bak";
        /// <summary>
        /// 图片1
        /// </summary>
        public const string Image1 = "Image1";
        /// <summary>
        /// 图片1(BAK)
        /// </summary>
        public const string Image1Bak = "Image1Bak";
        /// <summary>
        /// 显示网址标题2
        /// </summary>
        public const string Title2 = "Title2";
        /// <summary>
        /// 显示网址标题2(BAK)
        /// </summary>
        public const string Title2Bak = "Title2Bak";
        /// <summary>
        /// 描述2
        /// </summary>
        public const string Description2 = "Description2";
        /// <summary>
        /// 描述2(BAK)
        /// </summary>
        public const string Description2Bak = "Description2Bak";
        /// <summary>
        /// 来源2
        /// </summary>
        public const string Url2 = "Url2";
        /// <summary>
        /// 来源2(BAK)
        /// </summary>
        public const string Url2Bak = "Url2Bak";
        /// <summary>
        /// 图片2
        /// </summary>
        public const string Image2 = "Image2";
        /// <summary>
        /// 图片2(BAK)
        /// </summary>
        public const string Image2Bak = "Image2Bak";
        /// <summary>
        /// 显示网址标题3
        /// </summary>
        public const string Title3 = "Title3";
        /// <summary>
        /// 显示网址标题3(BAK)
        /// </summary>
        public const string Title3Bak = "Title3Bak";
        /// <summary>
        /// 描述3
        /// </summary>
        public const string Description3 = "Description3";
        /// <summary>
        /// 描述3(BAK)
        /// </summary>
        public const string Description3Bak = "Description3Bak";
        /// <summary>
        /// 来源3
        /// </summary>
        public const string Url3 = "Url3";
        /// <summary>
        /// 来源3(BAK)
        /// </summary>
        public const string Url3Bak = "Url3Bak";
        /// <summary>
        /// 图片3
        /// </summary>
        public const string Image3 = "Image3";
        /// <summary>
        /// 图片3(BAK)
        /// </summary>
        public const string Image3Bak = "Image3Bak";
        /// <summary>
        /// 显示网址标题4
        /// </summary>
        public const string Title4 = "Title4";
        /// <summary>
        /// 显示网址标题4(BAK)
        /// </summary>
        public const string Title4Bak = "Title4Bak";
        /// <summary>
        /// 描述4
        /// </summary>
        public const string Description4 = "Description4";
        /// <summary>
        /// 描述4(BAK)
        /// </summary>
        public const string Description4Bak = "Description4Bak";
        /// <summary>
        /// 来源4
        /// </summary>
        public const string Url4 = "Url4";
        /// <summary>
        /// 来源4(BAK)
        /// </summary>
        public const string Url4Bak = "Url4Bak";
        /// <summary>
        /// 图片4
        /// </summary>
        public const string Image4 = "Image4";
        /// <summary>
        /// 图片4(BAK)
        /// </summary>
        public const string Image4Bak = "Image4Bak";
        /// <summary>
        /// 错误原因
        /// </summary>
        public const string Cause = "Cause";
        /// <summary>
        /// 上次操作时间
        /// </summary>
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
