using System;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace Pro.Common.Log
{
    /// <summary>
    /// A named logger that every part logs through: one log file a name, under LogFolder, written by log4net.
    /// </summary>
    public class MyLogParent
    {
        private static readonly object sync = new object();

        /// <summary>The level a logger gets where its owner sets none.</summary>
        public static LogLevel DefaultLogLevel = LogLevel.Info;

        /// <summary>The folder that the log files go to.</summary>
        public static string LogFolder = Path.Combine(AppContext.BaseDirectory, "Logs");

        public MyLogParent(LogLevel level, string name) : this(level, name, "")
        {
        }

        public MyLogParent(LogLevel level, string name, string category)
        {
            string loggerName = string.IsNullOrEmpty(category) ? name : name + "." + category;
            this.Print = new LogPrint(CreateLogger(level, loggerName, Path.Combine(LogFolder, loggerName + ".log")));
        }

        public LogPrint Print { get; private set; }

        /// <summary>The language texts, read by key (see LogLang).</summary>
        public LogLang Lang { get; } = new LogLang();

        private static ILog CreateLogger(LogLevel level, string loggerName, string file)
        {
            lock (sync)
            {
                var repository = (Hierarchy)LogManager.GetRepository(typeof(MyLogParent).Assembly);
                var logger = (Logger)repository.GetLogger(loggerName);
                logger.Level = ToLevel(level);
                logger.Additivity = false;
                logger.RemoveAllAppenders();
                var layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline%exception");
                layout.ActivateOptions();
                var appender = new FileAppender
                {
                    File = file,
                    AppendToFile = true,
                    LockingModel = new FileAppender.MinimalLock(),
                    Layout = layout
                };
                appender.ActivateOptions();
                logger.AddAppender(appender);
                repository.Configured = true;
                return LogManager.GetLogger(typeof(MyLogParent).Assembly, loggerName);
            }
        }

        private static log4net.Core.Level ToLevel(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.All: return log4net.Core.Level.All;
                case LogLevel.Debug: return log4net.Core.Level.Debug;
                case LogLevel.Info: return log4net.Core.Level.Info;
                case LogLevel.Warn: return log4net.Core.Level.Warn;
                case LogLevel.Error: return log4net.Core.Level.Error;
                case LogLevel.Fatal: return log4net.Core.Level.Fatal;
                default: return log4net.Core.Level.Off;
            }
        }
    }

    /// <summary>
    /// The writing side of a MyLogParent.
    /// </summary>
    public class LogPrint
    {
        private readonly ILog log;

        internal LogPrint(ILog log)
        {
            this.log = log;
        }

        public void Debug(string message) { log.Debug(message); }

        public void Info(string message) { log.Info(message); }

        public void Log(string message) { log.Info(message); }

        public void Error(string message) { log.Error(message); }

        public void Error(Exception ex) { log.Error(ex?.Message, ex); }

        public void Error(string message, Exception ex) { log.Error(message, ex); }

        public void Error(object message) { log.Error(message); }
    }
}
