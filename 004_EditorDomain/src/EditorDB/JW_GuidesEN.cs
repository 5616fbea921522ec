namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_Guides' column names, as BGuides.BackupAndList names them
    /// </summary>
    public static class JW_GuidesEN
    {
        public const string UUID = "UUID";
    }
}
