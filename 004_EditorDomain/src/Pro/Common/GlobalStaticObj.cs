namespace Pro.Common
{
    /// <summary>
    /// Objects shared process-wide by the models: the logger, which hands on to this assembly's
    /// log (Pro.Custom.Log.MyLog).
    /// </summary>
    public static class GlobalStaticObj
    {
        public static Log.LogPrint Logger
        {
            get { return Pro.Custom.Log.MyLog.Log.Print; }
        }
    }
}
