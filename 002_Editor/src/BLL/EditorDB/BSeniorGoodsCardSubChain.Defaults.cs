namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// BasicMethod.Logger, the log that BSeniorGoodsCardSubChain.ValidPauseDefault writes its errors to and no part holds: the
    /// library's logger (LogContext), as the other pieces log.
    /// </summary>
    public partial class BSeniorGoodsCardSubChain
    {
        private static class BasicMethod
        {
            public static Pro.Common.Log.LogPrint Logger { get { return App.Logging.LogContext.GetLogger().Print; } }
        }
    }
}
