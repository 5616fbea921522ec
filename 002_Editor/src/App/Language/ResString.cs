namespace App.Language
{
    /// <summary>
    /// 提示文字
    /// </summary>
    public static class ResString
    {
        /// <summary>
        /// 字段格式错误（导入时单元格的值无法识别）
        /// </summary>
        public const string FieldFormatError = "字段格式错误";
    }
}
