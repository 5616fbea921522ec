namespace Privonex.BaiduBosSdk.Common
{
    /// <summary>
    /// Level of the SDK's logger: messages below it are not written.
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Warn,
        Error,
        Off
    }
}
