/*
 * Keeps one shared log level and a lazily built log parent for the running assembly; a level set
 * after the first GetLogParent call does not reach the logger already built.
 */
using Pro.Common.Log;

namespace AppLogging
{
   internal class AppLog
    {
       /// <summary>
       /// The running assembly's name becomes the logger's name.
       /// </summary>
       private static readonly string cname = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
       static Pro.Common.Log.LogLevel _logLevel = Pro.Common.Log.MyLogParent.DefaultLogLevel;

       public static Pro.Common.Log.LogLevel GetLogLevel()
       {
           return AppLog._logLevel;
       }

       public static void SetLogLevel(Pro.Common.Log.LogLevel value)
       {
           AppLog._logLevel = value;
       }
 
       static Pro.Common.Log.MyLogParent _logger;

       public static Pro.Common.Log.MyLogParent GetLogParent()
       {
           // Unlocked, so simultaneous first calls may each build a logger.
           if (_logger == null)
           {
               _logger = new Pro.Common.Log.MyLogParent(GetLogLevel(), cname, "");
           }
           return AppLog._logger;
       }

       public static void SetLogParent(Pro.Common.Log.MyLogParent value)
       {
           // Setting null makes the next GetLogParent build a fresh logger.
           AppLog._logger = value;
       }
    }
}
