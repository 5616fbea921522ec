namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// 内容增量
    /// </summary>
    public enum AddType
    {
        /// <summary>
        /// None = 0 is the default and selects no mode. The numbered modes 1 to 4 are explicit and
        /// stay fixed when reordered.
        /// </summary>
        None = 0,

        /// <summary>
        /// 相同增加不同修改
        /// </summary>
        AddAndModeify = 1,

        /// <summary>
        /// 只添加新的内容
        /// </summary>
        NewAdd = 2,

        /// <summary>
        /// 只修改旧的内容
        /// </summary>
        Modeify = 3,

        /// <summary>
        /// 置换内容
        /// </summary>
        Replace = 4,
    }
}
