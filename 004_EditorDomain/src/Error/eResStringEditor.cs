namespace Editor.Domain.Error
{
    /// <summary>
    /// 编辑器资源错误代码 (eResStringEditor.COM_*): each value is its code in the language table (key error_code). The
    /// first commit holds neither these numbers nor the table, so they are numbered here from 9902041.
    /// </summary>
    public static class eResStringEditor
    {
        /// <summary>
        /// The error that BSeniorBooth.SeniorBoothInvalidClear writes on the checked column.
        /// </summary>
        public const long COM_1022 = 9902041;
    }
}
