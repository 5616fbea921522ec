namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// 子链
    /// </summary>
    public class CSublink
    {
        /// <summary>
        ///  UUID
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
        /// 地址标识
        /// </summary>
        public const string SubpathUrl1 = "SubpathUrl1";
        /// <summary>
        /// 文本1
        /// </summary>
        public const string SubpathText1 = "SubpathText1";
        /// <summary>
        /// 文本2
        /// </summary>
        public const string SubpathText2 = "SubpathText2";
        /// <summary>
        /// 文本3
        /// </summary>
        public const string SubpathText3 = "SubpathText3";
        /// <summary>
        /// 文本4
        /// </summary>
        public const string SubpathText4 = "SubpathText4";
        /// <summary>
        ///  地址2
        /// </summary>
        public const string SubpathUrl2 = "SubpathUrl2";
        /// <summary>
        /// 地址3
        /// </summary>
        public const string SubpathUrl3 = "SubpathUrl3";
        /// <summary>
        /// 地址4
        /// </summary>
        public const string SubpathUrl4 = "SubpathUrl4";
        /// <summary>
        ///  匹配冲突（冲突）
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
        ///  本地状态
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
        /// 网址标识
        /// </summary>
        public const string DescUrl = "DescUrl";
        /// <summary>
        ///  BAK__网址标识
        /// </summary>
        public const string DescUrlBak = "DescUrlBak";
        /// <summary>
        /// 网址
        /// </summary>
        public const string Desc = "Desc";
        /// <summary>
        /// 网址（BAK）
        /// </summary>
        public const string DescBak = "DescBak";
        /// <summary>
        /// 位置
        /// </summary>
        public const string Position = "Position";
        /// <summary>
        /// 位置（BAK）
        /// </summary>
        public const string PositionBak = "PositionBak";
        /// <summary>
        ///  设备类型
        /// </summary>
        public const string DeviceType = "DeviceType";
        /// <summary>
        ///  设备类型（BAK）
        /// </summary>
        public const string DeviceTypeBak = "DeviceTypeBak";
        /// <summary>
        /// 推广状态
        /// </summary>
        public const string Pause = "Pause";
        /// <summary>
        ///  推广状态（BAK）
        /// </summary>
        public const string PauseBak = "PauseBak";
        /// <summary>
        /// 启用重复关键词
        /// </summary>
		public const string Repeat = "Repeat";
        /// <summary>
        ///  启用重复关键词（BAK）
        /// </summary>
        public const string RepeatBak = "RepeatBak";
        /// <summary>
        /// 创建时间
        /// </summary>
        public const string SublinkCreateTime = "SublinkCreateTime";
        /// <summary>
        /// 操作时间
        /// </summary>
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
