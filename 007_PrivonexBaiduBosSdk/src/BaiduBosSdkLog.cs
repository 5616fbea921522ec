/*
 * Keeps a static log level and a shared logger built from it, which the BOS file service uses to
 * record the exceptions it catches.
 */
using Privonex.BaiduBosSdk.Common;

namespace Privonex.BaiduBosSdk
{
    public class BaiduBosSdkLog
    {
        /// <summary>
        /// Declared before the logger so static initialization, which runs in textual order, sets
        /// it before the logger below reads it.
        /// </summary>
        private static LogLevel _logLevel = MyLogParent.DefaultLogLevel;
        public static LogLevel LogLevel {
            get { return _logLevel; }
            set { _logLevel = value; }
        }
        public static MyLogParent BaiduBosSdk = new MyLogParent(LogLevel, (int)EReportErrorLayerCode.SdkSystemError);

    }
}
