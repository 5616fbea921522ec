namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// tag
    /// </summary>
    public class CTag
    {
        /// <summary>
        /// UUID
        /// </summary>
        public const string UUID = "UUID";
        /// <summary>
        /// 数据类型
        /// </summary>
        public const string DataType = "DataType";
        /// <summary>
        /// Tag
        /// </summary>
        public const string Tag = "Tag";
        /// <summary>
        /// 本地操作状态
        /// </summary>
        public const string LocalStatus = "LocalStatus";
        /// <summary>
        /// 重复状态
        /// </summary>
        public const string RepeatStatus = "RepeatStatus";
        /// <summary>
        /// 单元UUID
        /// </summary>
        public const string GroupUUID = "GroupUUID";
        /// <summary>
        /// 计划UUID
        /// </summary>
        public const string PlanUUID = "PlanUUID";
    }
}
