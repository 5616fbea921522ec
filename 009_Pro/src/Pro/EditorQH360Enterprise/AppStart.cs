using System;
using System.Collections.Generic;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;
using Pro.Common;
using Pro.EditorQH360Enterprise.Config;
using Pro.EditorQH360Enterprise.Manager;

namespace Pro.EditorQH360Enterprise
{
    /// <summary>
    /// 启动: what App does before the main window opens, apart from the window itself.
    /// </summary>
    internal static class AppStart
    {
        /// <summary>
        /// 产品设置: the running, editor and shell products and the products whose permissions
        /// the user manager reads, the sign-in way without arguments (the sign-in windows), the
        /// one-instance mutex name (the product's number); the editor's logic reads the signed-in
        /// user's accounts from the user manager.
        /// </summary>
        public static void SetProduct()
        {
            ProductConfig.ExecProductType = EProduct.QH360_ALL;
            ProductConfig.EditType = EProduct.QH360_ALL;
            ProductConfig.ShellProductType = EProduct.H360;
            ProductConfig.ContainProducts = new List<EProduct>
            {
                ProductConfig.ShellProductType,
                EProduct.Download,
                ProductConfig.EditType,
                EProduct.BidShowDown
            };
            ProductConfig.LogonWayType = ELogonWayType.Unified;
            ProductConfig.ProductMutexCode = Convert.ToString((int)ProductConfig.ExecProductType);
            Editor.BLL.Factory.AccountManager.GetAccountList = () => UserManager.UserAccounts;
            Editor.BLL.Factory.AccountManager.CheckLoginStatus = LoginManager.CheckLoginStatus;
            // The editor's actions run only for a user who has bought it; else the purchase prompt.
            Editor.Application.Manager.CheckManager.F_GeneralCheck = () =>
            {
                if (PaymentManager.CheckPayment())
                {
                    PaymentManager.ShowPaymentWindow(nameof(Editor.Application.Manager.CheckManager.GeneralCheck));
                    return false;
                }
                return true;
            };
        }

        /// <summary>
        /// 启动参数: the session (first argument) and the signed-in user (second), each encrypted
        /// JSON; with both taken the main window signs in by script with that user. False, with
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
                ApiConfigSet.SdkProid = ProductConfig.ExecProductType;
                UserManager.CurrrentUser = MyJson.Deserialize<MUserCache>(MyEncryptor.Local.MyDecryption(aArgs[1]));
                ProductConfig.LogonWayType = ELogonWayType.Script;
                return true;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
                return false;
            }
        }
    }
}
