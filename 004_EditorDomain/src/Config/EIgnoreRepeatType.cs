namespace Editor.Domain.Config
{
    /// <summary>
    /// EditorConfig.IgnoreRepeatCheck 的取值：0 做重复校验（as the pieces read it: the repeat check runs when the
    /// setting is 0）
    /// </summary>
    public enum EIgnoreRepeatType
    {
        /// <summary>
        /// 校验
        /// </summary>
        Valid = 0
    }
}
