/*
 * Sets up the Shenma report client's global state when the process starts and routes unhandled
 * exceptions to the logger. The constructor fills in product settings and the API environment,
 * hooks two exception handlers and tries to create a named mutex. OnStartup then reads two
 * encrypted command-line arguments, a session and a user. It stores them in ProductConfig,
 * ApiConfigSet and UserManager, and marks the logon as Shell. Both exception handlers end up in
 * the single-argument OnGlobalException overload.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Privonex.MainSDK;
using Privonex.MainSDK.V2.Common;
using Privonex.shenmaapi;
using Privonex.Tracking.model;
using LogHelpers;
using Pro.Common;
using Pro.ReportShenmaClient.Config;
using Pro.ReportShenmaClient.Manager;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.Models;

namespace Pro.ReportShenmaClient
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {

        /// <summary>
        /// Holds the mutex only when this process created it, and is null otherwise, so the handle
        /// stays referenced for the life of the app.
        /// </summary>
        private Mutex nExeMutex;

        public App()
        {
            try
            {
                ProductConfig.ProductType = EProduct.ShenmaReportClient;

                ProductConfig.LogonWayType = ELogonWayType.Native;

                ProductConfig.TrackingProductCode = EProductCode.ReportShenmaClient;
                // The mutex name is the integer value of the product enum turned into text, so
                // every process of this product asks for the same name.
                ProductConfig.ProductMutexCode = Convert.ToString((int)EProduct.ShenmaReportClient);

                Privonex.shenmaapi.ApiConfig.SetDefaultClientConfig(EShenmaEnviron.生产环境);

                // Exceptions on the UI dispatcher and exceptions on other threads raise different
                // events, so both are hooked.
                this.DispatcherUnhandledException += OnGlobalException;
                AppDomain.CurrentDomain.UnhandledException += OnGlobalDomainException;

                bool createNewIfNotExists;
                // With initiallyOwned true, createNewIfNotExists comes back false when the name
                // already exists; the handle is then closed and the field is cleared.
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
            try
            {
                base.OnStartup(e);

                // Arguments mean the shell launched the app: the first holds the session and the
                // second the user, and each is decrypted and then deserialized from JSON.
                if (e.Args != null && e.Args.Length != 0)
                {
                    var sessionEncrypt = e.Args[0];
                    var sessionDecrypt = MyEncryptor.Local.MyDecryption(sessionEncrypt);
                    ResSessionDescript PlatReqSession;
                    PlatReqSession = MyJson.Deserialize<ResSessionDescript>(sessionDecrypt);
                    ProductConfig.PlatResSession = PlatReqSession;
                    ApiConfigSet.SetSessionId(PlatReqSession.SessionID, PlatReqSession.Accesstoken);

                    var userEncrypt = e.Args[1];
                    var userDecrypt = MyEncryptor.Local.MyDecryption(userEncrypt);
                    ResGetInfo PlatCurrentUser;
                    PlatCurrentUser = MyJson.Deserialize<ResGetInfo>(userDecrypt);
                    UserManager.CurrrentUser = PlatCurrentUser;

                    // This overrides the Native value set in the constructor.
                    ProductConfig.LogonWayType = ELogonWayType.Shell;
                }
            }
            catch (Exception exc)
            {
                // When parsing fails, the error is logged and startup goes on with whatever state
                // was already set.
                AppLogger.Log.Print.Error(exc);
            }
        }


        /// <summary>
        /// 异常捕捉
        /// </summary>
        private void OnGlobalDomainException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // ExceptionObject is typed as object, so a thrown value that is not an Exception
                // is not logged.
                if (e.ExceptionObject is Exception)
                {
                    OnGlobalException((Exception)e.ExceptionObject);
                }
            }
            catch (Exception exc)
            {
                OnGlobalException(exc);
            }
        }

        /// <summary>
        /// 异常捕捉
        /// </summary>
        private void OnGlobalException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                OnGlobalException(e.Exception);
                // Marking the exception handled keeps WPF from ending the app after an error on
                // the UI thread.
                e.Handled = true;
            }
            catch (Exception exc)
            {
                OnGlobalException(exc);
            }
        }

        /// <summary>
        /// 异常捕捉
        /// </summary>
        private void OnGlobalException(Exception nExc)
        {
            AppLogger.Log.Print.Error("运行失败", nExc);
        }

    }
}
