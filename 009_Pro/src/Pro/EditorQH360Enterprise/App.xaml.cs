using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Pro.Common;
using Pro.EditorQH360Enterprise.Config;

namespace Pro.EditorQH360Enterprise
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        private Mutex m_Mutex;

        public App()
        {
            try
            {
                AppStart.SetProduct();
                DispatcherUnhandledException += App_DispatcherUnhandledException;
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                bool createdNew;
                m_Mutex = new Mutex(true, ProductConfig.ProductMutexCode, out createdNew);
                if (!createdNew)
                {
                    m_Mutex.Close();
                    m_Mutex = null;
                }
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
            }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            AppStart.TakeArguments(e.Args);
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject is Exception ex)
            {
                MyTools.Log.Print.Error(ex);
            }
        }

        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            MyTools.Log.Print.Error(e.Exception);
            e.Handled = true;
        }
    }
}
