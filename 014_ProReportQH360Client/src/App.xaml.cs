using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Logging;
using Pro.ReportQH360Client.Config;

namespace Pro.ReportQH360Client
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        private Mutex nExeMutex;

        public App()
        {
            try
            {
                AppStart.SetProduct();
                this.DispatcherUnhandledException += OnGlobalException;
                AppDomain.CurrentDomain.UnhandledException += OnGlobalDomainException;

                bool createNewIfNotExists;
                nExeMutex = new Mutex(true, ProductConfig.ProductMutexCode, out createNewIfNotExists);
                if (!createNewIfNotExists)
                {
                    nExeMutex.Close();
                    nExeMutex = null;
                }
            }
            catch (Exception exc)
            {
                AppLogger.Log.Print.Error(exc);
            }
        }

        /// <summary>
        /// 应用程序启动时
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            AppStart.TakeArguments(e.Args);
        }

        /// <summary>
        /// 异常捕捉
        /// </summary>
        private void OnGlobalDomainException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject is Exception)
            {
                AppLogger.Log.Print.Error("运行失败", (Exception)e.ExceptionObject);
            }
        }

        /// <summary>
        /// 异常捕捉
        /// </summary>
        private void OnGlobalException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            AppLogger.Log.Print.Error("运行失败", e.Exception);
            e.Handled = true;
        }
    }
}
