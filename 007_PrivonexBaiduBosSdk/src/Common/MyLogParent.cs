using System;
using log4net;

namespace Privonex.BaiduBosSdk.Common
{
    /// <summary>
    /// The SDK's logger, handing on to log4net under a name made from the layer code.
    /// </summary>
    public class MyLogParent
    {
        public static LogLevel DefaultLogLevel = LogLevel.Error;

        public MyLogParent(LogLevel level, int layerCode)
        {
            Print = new LogPrint(level, LogManager.GetLogger(typeof(MyLogParent).Assembly, "Privonex.BaiduBosSdk." + layerCode));
        }

        public LogPrint Print { get; private set; }
    }

    public class LogPrint
    {
        private readonly LogLevel level;
        private readonly ILog log;

        internal LogPrint(LogLevel level, ILog log)
        {
            this.level = level;
            this.log = log;
        }

        public void Error(string message, Exception ex)
        {
            if (level <= LogLevel.Error)
            {
                log.Error(message, ex);
            }
        }
    }
}
