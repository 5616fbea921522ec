namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_Guides' column names, as BGuides.3 names them
    /// </summary>
    public static class JW_GuidesEN
    {
        public const string UUID = "UUID";
    }
}
