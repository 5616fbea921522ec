namespace Pro.EditorQH360Enterprise
{
    /// <summary>
    /// Text of the editor's log and error messages. The string table is not in the first commit:
    /// each text is its own key.
    /// </summary>
    public static class Editor_Language
    {
        public static string init_user_accounts_roro { get { return nameof(init_user_accounts_roro); } }
        public static string init_permission_err { get { return nameof(init_permission_err); } }
        public static string load_user_perimssion_roro { get { return nameof(load_user_perimssion_roro); } }
        public static string get_limit_plan { get { return nameof(get_limit_plan); } }
    }
}
