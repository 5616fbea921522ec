namespace Editor.Domain.Config
{
    /// <summary>
    /// EditorConfig.IgnoreValidate 的取值：1 忽略校验
    /// </summary>
    public enum EIgnoreValidate
    {
        /// <summary>
        /// 校验
        /// </summary>
        NotIgnore = 0,

        /// <summary>
        /// 忽略校验
        /// </summary>
        IsIgnore = 1,

        /// <summary>
        /// 支持忽略校验（同 IsIgnore）
        /// </summary>
        Support = 1
    }
}
