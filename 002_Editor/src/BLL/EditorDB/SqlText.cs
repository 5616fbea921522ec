namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SQL fragments, as BGuidesRpt names them
    /// </summary>
    internal static class SqlText
    {
        public const string Count1 = "COUNT(1)";
    }
}
