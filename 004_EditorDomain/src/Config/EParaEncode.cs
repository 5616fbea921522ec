namespace Editor.Domain.Config
{
    /// <summary>
    /// EditorConfig.ParaEncode 的取值：是否对中文参数编码
    /// </summary>
    public enum EParaEncode
    {
        /// <summary>
        /// 不编码
        /// </summary>
        None = 0,

        /// <summary>
        /// URL 编码
        /// </summary>
        URLEncode = 1
    }
}
