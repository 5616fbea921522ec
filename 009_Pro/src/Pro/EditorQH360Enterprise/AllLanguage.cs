namespace Pro.EditorQH360Enterprise
{
    /// <summary>
    /// Text shared by all screens. The string table is not in the first commit: each text is its
    /// own key.
    /// </summary>
    public static class AllLanguage
    {
        public static string str_RequestException { get { return nameof(str_RequestException); } }
    }
}
