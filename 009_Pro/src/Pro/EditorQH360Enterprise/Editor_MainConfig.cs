namespace Pro.EditorQH360Enterprise
{
    /// <summary>
    /// Names of the editor's main settings. The string table is not in the first commit: each
    /// name is its own key.
    /// </summary>
    public static class Editor_MainConfig
    {
        public static string str_WaitUpdate { get { return nameof(str_WaitUpdate); } }
    }
}
