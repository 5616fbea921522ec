/*
 * Keeps process-wide logging state in static fields: the executing assembly's name, a log level
 * and a lazily built parent logger. The static constructor sets the name and the default level
 * first. GetParentLogger then creates the logger on its first call, from the level current at that
 * moment, so SetLogLevel must run before that call for its level to be passed in.
 */
using Pro.Common.Log;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace LoggingHelpers
{
	internal class LogProvider
	{
		private static readonly string assemblyName;

		private static LogLevel logLevel;

		private static MyLogParent parentLogger;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static LogLevel GetLogLevel()
		{
			return logLevel;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void SetLogLevel(LogLevel e)
		{
			logLevel = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static MyLogParent GetParentLogger()
		{
			if (parentLogger == null)
			{
				parentLogger = new MyLogParent(GetLogLevel(), assemblyName, "");
			}
			return parentLogger;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void SetParentLogger(MyLogParent e)
		{
			// Setting null here makes the next GetParentLogger call build a new logger.
			parentLogger = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LogProvider()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static LogProvider()
		{
			assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
			logLevel = MyLogParent.DefaultLogLevel;
		}
	}
}
