namespace Pro.Common.HttpRequest.Enum
{
    /// <summary>
    /// 请求方式
    /// </summary>
    public enum RequestMethod
    {
        GET,
        POST
    }
}
