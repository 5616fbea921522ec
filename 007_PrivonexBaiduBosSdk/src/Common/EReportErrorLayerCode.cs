namespace Privonex.BaiduBosSdk.Common
{
    /// <summary>
    /// The layer that a logged error comes from; its number names the SDK's logger.
    /// </summary>
    public enum EReportErrorLayerCode
    {
        SdkSystemError = 1
    }
}
