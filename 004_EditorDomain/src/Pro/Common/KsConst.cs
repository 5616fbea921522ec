namespace Pro.Common
{
    /// <summary>
    /// 常用字符
    /// </summary>
    public static class KsConst
    {
        public const string Semicolon = ";";
    }
}
