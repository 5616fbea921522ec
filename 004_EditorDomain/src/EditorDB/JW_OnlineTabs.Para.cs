namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// The column and parameter names that DOnlineTabs writes its commands with (its insert names
    /// the columns UUID, NAME and IS_IMPORTANT and binds @UUID, @NAME and @IS_IMPORTANT); the table
    /// that DBFileManager makes names them ID, Name and IsImportant (TableColumn.COnlineTabs).
    /// </summary>
    public partial class JW_OnlineTabs
    {
        public const string ParaUUID = "UUID";
        public const string ParaName = "NAME";
        public const string ParaIsImportant = "IS_IMPORTANT";
    }
}
