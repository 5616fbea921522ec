namespace Editor.Domain.EditorDB.Interface
{
    /// <summary>
    /// 列的唯一性
    /// </summary>
    public enum EnumUnique
    {
        /// <summary>
        /// 普通列
        /// </summary>
        Common,
        /// <summary>
        /// 主键
        /// </summary>
        PrimaryKey,
        /// <summary>
        /// 多列联合唯一
        /// </summary>
        MultiColumns
    }
}
