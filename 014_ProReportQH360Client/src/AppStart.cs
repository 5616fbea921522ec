using System;
using System.Linq;
using Logging;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.Tracking.model;
using Pro.Common;
using Pro.ReportQH360Client.Config;
using Pro.ReportQH360Client.Manager;

namespace Pro.ReportQH360Client
{
    /// <summary>
    /// 启动: what App does before the main window opens, apart from the window itself.
    /// </summary>
    internal static class AppStart
    {
        /// <summary>
        /// 产品设置: the product, its sign-in way without arguments (the manager's sign-in) and
        /// the one-instance mutex name (the product's number); the report logic reads the
        /// signed-in user's accounts from the user manager.
        /// </summary>
        public static void SetProduct()
        {
            ProductConfig.ProductType = EProduct.QH360_REPORT;
            ProductConfig.LogonWayType = ELogonWayType.EmIDCardLogon;
            ProductConfig.TrackingProductCode = EProductCode.ReportQH360Client;
            ProductConfig.ProductMutexCode = Convert.ToString((int)EProduct.QH360_REPORT);
            Report.Bll.BLLManager.AccountManager.GetAccountList = () => UserManager.UserAccounts.Select(a => new ResAccList { Id = a.Id, Aid = a.AccID, AName = a.AccName, LName = a.LName, AToken = a.AccessToken, AppKey = a.AppKey }).ToList();
        }

        /// <summary>
        /// 启动参数: the session (first argument) and the signed-in user (second), each encrypted
        /// JSON; with both taken the main window signs in with the platform account. False, with
        /// the error logged, when an argument does not decrypt to its model.
        /// </summary>
        public static bool TakeArguments(string[] aArgs)
        {
            try
            {
                if (aArgs == null || aArgs.Length == 0)
                {
                    return false;
                }
                ResSessionDescript session = MyJson.Deserialize<ResSessionDescript>(MyEncryptor.Local.MyDecryption(aArgs[0]));
                ProductConfig.PlatResSession = session;
                ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
                UserManager.CurrrentUser = MyJson.Deserialize<ResGetInfo>(MyEncryptor.Local.MyDecryption(aArgs[1]));
                ProductConfig.LogonWayType = ELogonWayType.EmAccountLogon;
                return true;
            }
            catch (Exception exc)
            {
                AppLogger.Log.Print.Error(exc);
                return false;
            }
        }
    }
}
