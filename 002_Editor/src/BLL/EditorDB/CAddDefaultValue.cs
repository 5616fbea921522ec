namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 新添加数据的默认值（BSeniorHotspotGuide.SetAddDefaultBase 使用）
    /// </summary>
    public static class CAddDefaultValue
    {
        public const long C_Long_Zero = 0L;
        public const int C_Enum_Zero_int = 0;
        public const string C_Str_Empty = "";
    }
}
