namespace Pro.Common.Log
{
    /// <summary>
    /// Level of a logger: messages below it are not written.
    /// </summary>
    public enum LogLevel
    {
        All = 0,
        Debug = 1,
        Info = 2,
        Warn = 3,
        Error = 4,
        Fatal = 5,
        Off = 6
    }
}
