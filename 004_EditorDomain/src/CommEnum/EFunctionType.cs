namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 操作日志记录的功能
    /// </summary>
    public enum EFunctionType
    {
        /// <summary>
        /// 增删改查
        /// </summary>
        AddUpdateDeleteSelect,
        /// <summary>
        /// 更新文件
        /// </summary>
        UpdateFile
    }
}
