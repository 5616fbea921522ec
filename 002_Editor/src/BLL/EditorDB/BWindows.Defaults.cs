namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Names BWindows.5 uses that no file holds: the message its batch failures are logged under, and
    /// the off value of the EditorConfig switches (IgnoreRepeatCheck == 0: the repeat check runs).
    /// </summary>
    internal static class AppCtx
    {
        internal static class UErr
        {
            internal const string ErrorCmd = "BWindows";
        }
    }

    internal enum ENABLED
    {
        FALSE = 0,
        TRUE = 1,
    }
}
