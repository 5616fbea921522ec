using System.Linq;
using System.Windows;
using Pro.Common.Log;
using System.Reflection;
namespace App.Logging
{
	class LogRegistry
	{
		private static readonly string assemblyName; // the name of proj
		private static LogLevel currentLogLevel; // global var

		static LogRegistry() // static def
		{
			assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
			currentLogLevel = MyLogParent.DefaultLogLevel;
		}

		private static MyLogParent logParent; // the instance of global var

		public static LogLevel GetCurrentLogLevel() // get the private var from outside
		{
			return currentLogLevel;
		}
		/// <summary>
		/// Only the stored level changes; the logger keeps its own.
		/// </summary>
		public static void SetCurrentLogLevel(LogLevel e) // set the private var
		{
			currentLogLevel = e;
		}

		public static MyLogParent GetLogParent()
		{
			if (null == logParent)
			{
				// Created lazily with whatever level is current at first call; later level changes
				// do not reach an already built logger. Not locked, so two threads racing here may
				// each build one.
				logParent = new MyLogParent(GetCurrentLogLevel(), assemblyName, "");
			}
			return logParent;
		}
		public static void SetLogParent(MyLogParent e)
		{
			logParent = e;
		}
	} // end of class def
} // end of namespace def
