namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorBanner: the logger that .ValidAndPause's RestoreBak and SetDefaultTag write to (Logger.Error), which no piece declares:
    /// the application's log printer, as the other pieces reach it.
    /// </summary>
    public partial class BSeniorBanner
    {
        private static Pro.Common.Log.LogPrint Logger { get { return App.Logging.LogContext.GetLogger().Print; } }
    }
}
