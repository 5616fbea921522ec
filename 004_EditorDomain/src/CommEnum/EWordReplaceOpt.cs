namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 文字替换的匹配方式
    /// </summary>
    public enum EWordReplaceOpt
    {
        /// <summary>
        /// 区分大小写
        /// </summary>
        Normal,
        /// <summary>
        /// 全字匹配（不区分大小写）
        /// </summary>
        FullWord,
        /// <summary>
        /// 全字匹配且区分大小写
        /// </summary>
        NVFullWord,
        /// <summary>
        /// 不区分大小写
        /// </summary>
        IgnoreCase
    }
}
