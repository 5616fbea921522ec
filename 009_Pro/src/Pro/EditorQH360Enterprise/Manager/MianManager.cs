/*
 * Acts as the application's static hub between the account list and the UI and feature modules. It
 * keeps references to the main window and its modules, plus public delegate slots that the editor,
 * report center and bidding modules fill in. Account events such as add, delete, token refresh and
 * clear-all flow from here to each filled slot. Most operations read or change the shared account
 * list and permission map held by UserManager, then tell the modules and AccountModule to update.
 * User switching runs in a fixed order: check that no module vetoes, clear the old data,
 * initialise the new user, then notify the modules and reset the UI. Ads, the guide and button
 * visibility are decided by deserialising the current permission's Details JSON.
 */
using log4net;
using FontAwesome.WPF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xaml;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Jw.Common;
using Pro.Common;
using Pro.Common.Helper;
using Pro.ExControls;
using Pro.ExControls.Windows;
using Privonex.Login;
using Privonex.Login.Manager;
using Privonex.Login.Model;
using Jw.Control;
using Privonex.Login.Windows;
using System.IO;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.AdSDK;
using System.Windows.Threading;
using Privonex.AdSDK.Model;
using Privonex.AdSDK.Model.Response;
using Privonex.AdSDK.MyEnum;
using System.Threading;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.MyModels.DetailPermission;
using Privonex.MainSDK.V2.MyModels.Per;
using Privonex.MainSDK.V2.MyModels.User;
using Editor.Application.Manager;
using Editor.BLL.EditorUser;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Privonex.qh360api.Api;
using Privonex.qh360api.Model;
using Privonex.qh360api.Model.MReportInfo;
using Pro.EditorQH360Enterprise.Module;
using Privonex.qh360api.Common;
using Pro.EditorQH360Enterprise.Common;
using Pro.EditorQH360Enterprise.Controls.NewGuided;
using Privonex.Loginapi.MyEnum;
using Pro.EditorQH360Enterprise.Config;
using Pro.BidQH360.Client.BidKeyword;
using Privonex.qh360api;
using Pro.BidQH360.Common;
using AccountSync;
using EProduct = Privonex.MainSDK.V2.MyEnums.EProduct;
using MyJson = Jw.Common.MyJson;
using Privonex.MainSDK.V2.Common;

namespace Pro.EditorQH360Enterprise.Manager
{
    /// <summary>
    /// Every member is static, so this state is shared by the whole process. Any delegate slot or
    /// module reference stays null until something assigns it.
    /// </summary>
    public class MianManager
    {
        /// <summary>
        /// References to the main window and its modules. Most methods test AccountModule for null
        /// before using it. Main is used directly for navigation and for the background mask.
        /// </summary>
        public static ModuleAppStore AppStoreModule = null;
        public static ModuleAccount AccountModule = null;
        public static ModuleBidding BiddingModule = null;
        public static ModuleEditor EditorModule = null;
        public static MainWindow Main = null;
        public static ModuleReportCenter ReportCenterModule = null;

        /// <summary>
        /// Veto hooks used before deletion or a user switch. Given an account id, a hook returns
        /// false when its module still holds data for that account. ToDeleteCheck asks the editor
        /// and report center hooks. ToDeleteAllCheck also asks the bidding hook.
        /// </summary>
        public static Func<long, bool> D_Bidding_CheckDeleteAccount;
        /// <summary>
        /// Delete hooks receive only the ids that passed every check and were already deleted
        /// remotely. ToDeleteAccount calls them and ignores their bool return.
        /// </summary>
        public static Func<List<long>, bool> D_Bidding_DeleteAccount;
        public static Func<long, bool> D_Editor_CheckDeleteAccount;
        public static Func<List<long>, bool> D_Editor_DeleteAccount;
        public static Func<long, bool> D_ReportCenter_CheckDeleteAccount;
        public static Func<List<long>, bool> D_ReportCenter_DeleteAccount;
        public static Func<Dictionary<string, List<long>>, bool> D_AccountRepot_DeleteAccount;

        /// <summary>
        /// Sends newly logged-in accounts to each module. Each module gets its own try/catch, so
        /// one failing module does not stop the rest. Editor and report center get the whole list.
        /// Bidding gets only the first element, so for three accounts A, B, C bidding sees just A.
        /// </summary>
        private static void NotifyAccount(List<ResAccList> aAccList)
        {
            if (D_Editor_AddAccount != null)
            {
                try
                {
                    D_Editor_AddAccount(aAccList);
                }
                catch (Exception ex)
                {
                    MyTools.Log.Print.Error("Editor添加账户通知异常:", ex);
                }
            }
            if (D_ReportCenter_AddAccount != null)
            {
                try
                {
                    D_ReportCenter_AddAccount(aAccList);
                }
                catch (Exception ex)
                {
                    MyTools.Log.Print.Error("ReportCenter添加账户通知异常:", ex);
                }
            }
            if (D_Bidding_AddAccount != null)
            {
                try
                {
                    // The bidding hook takes a single account, so a null or empty list skips it
                    // instead of failing on aAccList[0].
                    if (aAccList != null && aAccList.Count > 0)
                        D_Bidding_AddAccount(aAccList[0]);
                }
                catch (Exception ex)
                {
                    MyTools.Log.Print.Error("删除BA", ex);
                }
            }
        }

        /// <summary>
        /// Bidding takes one ResAccList, unlike the editor and report hooks, which take lists.
        /// </summary>
        public static Action<ResAccList> D_Bidding_AddAccount;
        public static Action<List<ResAccList>> D_Editor_AddAccount;
        public static Action<List<ResAccList>> D_ReportCenter_AddAccount;
        /// <summary>
        /// 更刷新新竞价账户信息
        /// </summary>
        public static Action<accountGetInfoRsp> D_Bidding_RefreshAccountInfo;
        

        /// <summary>
        /// Tells the editor and report center to drop all account data. The bool results of the two
        /// hooks are thrown away, so the method returns true unless one of them throws. Both calls
        /// share one try, so an exception from the editor hook also skips the report hook.
        /// </summary>
        public static bool D_ClearAccount()
        {
            try
            {
                D_Editor_ClearAllData?.Invoke();
                D_RePort_ClearAllData?.Invoke();

                return true;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("删除账户通知异常:", ex);
                return false;
            }
        }

        /// <summary>
        /// Editor清理账户已有数据
        /// </summary>
        public static Func<bool> D_Editor_ClearAllData;
        /// <summary>
        /// 新调报表，清理账户已有数据
        /// </summary>
        public static Func<bool> D_RePort_ClearAllData;

        /// <summary>
        /// Token refresh hooks receive an account id and its new token.
        /// </summary>
        public static Action<long, string> D_Bidding_RefreshToken;
        public static Action<long, string> D_Editor_RefreshToken;
        public static Action<long, string> D_ReportCenter_RefreshToken;
        /// <summary>
        /// Post-payment hooks. PaymentComplate calls the editor one. RunPostBindRefresh calls
        /// F_Editor_Availability and the report center one.
        /// </summary>
        public static Action D_Editor_PaymentComplate;
        public static Action F_Editor_Availability;
        public static Action D_ReportCenter_PaymentComplate;
        public static Action F_Editor_InitScope;

        public static Action RefreshButtonStatus;

        public static Func<bool> RegistGuide;

        public static Action RefreshVIP;

        public static Action BackUpSetting;

        /// <summary>
        /// Invoked at the end of a successful SwitchUser and again in RunPostBindRefresh.
        /// </summary>
        internal static Action AfterLoginRefresh;

        /// <summary>
        /// 切换用户时是否通知各模块添加账户
        /// </summary>
        private static bool _NotifyAddAccount = true;

        /// <summary>
        /// ShowRightADCheck calls this directly inside its try, passing whether the editor's
        /// right-side ad slot should show.
        /// </summary>
        public static Action<bool> ShowEditorRightAD;

        /// <summary>
        /// ShowReportRightADCheck calls this with the flag it computes for the report ad slot.
        /// </summary>
        public static Action<bool> ShowReportRightAD;

        public static ResultAppstor MApps = new ResultAppstor();

        public static Action InitStor = null;

        /// <summary>
        /// Receives the guest user id. It is only called by VisitorImportToXiaoLu, after that
        /// method finds the guest's local DB folder.
        /// </summary>
        public static Action<long> VisitorToXiaoLu;

        /// <summary>
        /// Sends a new token for an account to the editor, report center and bidding hooks, each in
        /// its own try/catch. ToLoginAccount calls it after a client login succeeds, so modules
        /// that already hold the account switch to the new token.
        /// </summary>
        public static void D_RefreshToken(long oData, string aToken)
        {
            if (D_Editor_RefreshToken != null)
            {
                try
                {
                    D_Editor_RefreshToken(oData, aToken);
                }
                catch (Exception ex)
                {
                    MyTools.Log.Print.Error("Editor刷新Token通知异常:", ex);
                }
            }
            if (D_ReportCenter_RefreshToken != null)
            {
                try
                {
                    D_ReportCenter_RefreshToken(oData, aToken);
                }
                catch (Exception ex)
                {
                    MyTools.Log.Print.Error("ReportCenter刷新Token通知异常:", ex);
                }
            }
            if (D_Bidding_RefreshToken != null)
            {
                try
                {
                    D_Bidding_RefreshToken(oData, aToken);
                }
                catch (Exception ex)
                {
                    MyTools.Log.Print.Error("Bidding刷新Token通知异常:", ex);
                }
            }
        }

        /// <summary>
        /// Same fan-out as D_RefreshToken, but only to the editor and report center. The bidding
        /// refresh hook is not called on this path.
        /// </summary>
        public static void D_RefreshTokenByBidding(long oData, string aToken)
        {
            if (D_Editor_RefreshToken != null)
            {
                try
                {
                    D_Editor_RefreshToken(oData, aToken);
                }
                catch (Exception ex)
                {
                    MyTools.Log.Print.Error("Editor刷新Token通知异常:", ex);
                }
            }
            if (D_ReportCenter_RefreshToken != null)
            {
                try
                {
                    D_ReportCenter_RefreshToken(oData, aToken);
                }
                catch (Exception ex)
                {
                    MyTools.Log.Print.Error("ReportCenter刷新Token通知异常:", ex);
                }
            }
        }

        #region 账户管理

        /// <summary>
        /// 获取账户需要充值提醒值
        /// </summary>
        /// <returns></returns>
        public static int GetAlertCount()
        {
            // Starts at 1 and returns 1 again if there is no permission for
            // ProductConfig.EditType, if the details fail to deserialize, or if anything throws
            // (for example, a null permission map). Otherwise it returns the ALC value from the
            // PermissionQH360Edit details.
            try
            {
                int aLC = 1;
                ResPers pres = null;
                if (UserManager.CurrrentPermission.ContainsKey(ProductConfig.EditType))
                    pres = UserManager.CurrrentPermission[ProductConfig.EditType];
                if (pres != null)
                {
                    PermissionQH360Edit detail = MyJson.Deserialize<PermissionQH360Edit>(pres.Details);
                    if (detail != null) aLC = detail.ALC;
                }
                return aLC;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(LogTag.OpenADShow, ex);
                return 1;
            }
        }

        /// <summary>
        /// Binding游客账户
        /// </summary>
        public static void BindingGuest()
        {
            // Binding ends in SwitchUser through HandleGuestBindLogin, which clears every account.
            // So each account is first checked with ToDeleteAllCheck. The loop stops at the first
            // module veto, and that message is shown. With no accounts, result stays null and
            // binding goes ahead.
            try
            {
                DeleteResult result = null;
                foreach (var item in UserManager.UserAccounts)
                {
                    result = ToDeleteAllCheck(item.Aid);
                    if (!result.Result)
                        break;
                }
                if (result != null && !result.Result)
                {
                    MessageDialog.Show(result.Message, "提示");
                    return;
                }

                GuestBindWindowData param = new GuestBindWindowData();
                param.Product = ProductConfig.ExecProductType;
                // The bind window calls this handler on login, and that is where the switch from
                // the guest to the real user happens.
                param.LoginedCallback += HandleGuestBindLogin;
                GuestBindWindow win = new GuestBindWindow(param);
                win.Owner = System.Windows.Application.Current.MainWindow;
                win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // ShowDialog blocks until the window closes. RunPostBindRefresh then runs whether
                // or not a login took place.
                win.ShowDialog();

                RunPostBindRefresh();

            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("BindingGuest", ex);
            }
        }
        /// <summary>
        /// 获取账户数据--账户信息
        /// </summary>
        /// <param name="aOID"></param>
        /// <returns></returns>
        public static ResAccList GetAccountByOID(long aOID)
        {
            // Find returns the first account whose Aid matches, or null. A null account list also
            // gives null.
            try
            {
                if (UserManager.UserAccounts != null)
                    return UserManager.UserAccounts.Find(a => a.Aid == aOID);
                else
                    return null;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取账户数据--账户信息
        /// </summary>
        /// <returns></returns>
        public static List<ResAccList> GetAccountList()
        {
            try
            {
                // Returns the shared UserManager list itself, not a copy. Changes made by callers
                // show up everywhere.
                return UserManager.UserAccounts;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// TryGetValue leaves permission null when the product has no entry, and a null map also
        /// gives null.
        /// </summary>
        public static ResPers GetPermission(EProduct aProduct)
        {
            try
            {
                ResPers permission = null;
                if (UserManager.CurrrentPermission != null)
                    UserManager.CurrrentPermission.TryGetValue(aProduct, out permission);
                return permission;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("获取权限失败", ex);
                return null;
            }
        }

        /// <summary>
        /// 获取当前浏览器用户信息
        /// </summary>
        /// <returns></returns>
        internal static MUserCache GetCurrentUser()
        {
            return UserManager.CurrrentUser;
        }

        /// <summary>
        /// Any exception from the lookup is logged and becomes a null image.
        /// </summary>
        public static BitmapImage GetWeixinCode(string aKey)
        {
            try
            {
                return UserManager.CurrntWeixinCode[aKey];
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
                return null;
            }

        }

        /// <summary> 
        /// 刷新权限
        /// </summary>
        public static void RefreshPermission()
        {
            try
            {
                UserManager.InitPermissions();
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 按账户ID刷新账户信息
        /// </summary>
        /// <param name="aIDList"></param>
        /// <param name="aAsync">是否在后台线程刷新</param>
        internal static void RefreshAccountsByIds(List<long> aIDList, bool aAsync)
        {
            // When aAsync is true, one thread-pool item walks the whole list and the method
            // returns at once. Errors in that worker are logged by the inner catch. Otherwise the
            // refresh runs on the caller's thread. Ids that are no longer in the account list are
            // skipped.
            try
            {
                if (aAsync)
                {
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        try
                        {
                            foreach (long item in aIDList)
                            {
                                if (UserManager.UserAccounts.Find(a => a.Aid == item) != null)
                                    RefreshAccountInfo(item);
                            }
                        }
                        catch (Exception ex)
                        {
                            MyTools.Log.Print.Error("RefreshAccountsByIds", ex);
                        }
                    });
                }
                else
                {
                    foreach (long item in aIDList)
                    {
                        if (UserManager.UserAccounts.Find(a => a.Aid == item) != null)
                            RefreshAccountInfo(item);
                    }
                }
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 刷新单个账户信息
        /// </summary>
        /// <param name="aID"></param>
        internal static void RefreshAccountInfo(long aID)
        {
            // Refreshes one account. If the login status check does not report GetInfoSuccess, the
            // account is marked NotLogin in the account view and no API call is made. Otherwise
            // its info is fetched and copied into QH360Data. AccountModule.ToUpDateData runs even
            // when the fetch fails, so the view is redrawn with the values it already had.
            try
            {
                ResAccList exist = UserManager.UserAccounts.Find(a => a.Aid == aID);
                if (exist == null) return;

                if (LoginManager.CheckLoginStatus(exist.Aid, false) != ELoginApiStatus.GetInfoSuccess)
                {
                    if (AccountModule != null)
                    {
                        AccountModule.SetOnlineStatus(exist.Aid, EOnlineStatus.NotLogin);
                    }
                    return;
                }

                // On success, the response body fills the QH360Data fields and the bidding module
                // is told.
                APIResult<accountGetInfoRsp> result = GetAccountInfo(exist);
                if (result != null && result.status == ResultStatus.S)
                {
                    accountGetInfoRsp Info = result.body;
                    exist.QH360Data.CompanyName = Info.companyName;
                    exist.QH360Data.Industry1 = Info.industry1;
                    exist.QH360Data.Industry2 = Info.industry2;
                    exist.QH360Data.Budget = Info.budget;
                    exist.QH360Data.MvBudget = Info.mvBudget;
                    exist.QH360Data.AppBudget = Info.appBudget;
                    exist.QH360Data.OnlineStatus = Info.status;
                    exist.QH360Data.Balance = Info.balance;
                    // The remaining quota comes from the result wrapper (quotaRemain), not from
                    // the body.
                    exist.QH360Data.Quota = result.quotaRemain;
                    exist.QH360Data.IsMedical = Info.isMedical;

                    // Aid and AName are overwritten from the response, so later lookups by Aid use
                    // the uid the server returned.
                    exist.Aid = Info.uid;
                    exist.AName = Info.userName;

                    // Bidding is told only after a successful fetch. A failed fetch updates only
                    // the account view.
                    if (D_Bidding_RefreshAccountInfo != null)
                    {
                        D_Bidding_RefreshAccountInfo(Info);
                    }
                }
                if (AccountModule != null)
                {
                    AccountModule.ToUpDateData(exist);
                }
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 重新加载用户信息
        /// </summary>
        internal static void ReloadUserInfo()
        {
            try
            {
                UserManager.InitUserInfo();
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 标记账户界面需要重新加载
        /// </summary>
        internal static void MarkAccountReload()
        {
            try
            {
                // Only raises the NeedReload flag on the account control. Nothing is reloaded
                // here.
                if (AccountModule != null && AccountModule.mAccountControl != null)
                {
                    AccountModule.mAccountControl.NeedReload = true;
                }
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 切换当前用户
        /// </summary>
        /// <param name="aUser"></param>
        /// <returns></returns>
        internal static Result<MUserCache> SwitchUser(MUserCache aUser)
        {
            // Switches the current user in order. First, any module veto stops the switch. Then
            // the old accounts are cleared and the new uid, session and saved login are recorded.
            // UserManager then reinitialises, the old module data is cleared, and the new accounts
            // are pushed. Finally bidding setup, permissions and button visibility are updated.
            // Exceptions are logged and returned as a fail result.
            try
            {
                // The fail result carries aUser as its body. If a module vetoes, the caller gets
                // it back with nothing changed.
                Result<MUserCache> result = new Result<MUserCache>() { status = ResutStatus.fail };
                result.body = aUser;

                DeleteResult check = null;
                foreach (var item in UserManager.UserAccounts)
                {
                    check = ToDeleteAllCheck(item.Aid);
                    if (!check.Result)
                        break;
                }
                if (check != null && !check.Result)
                {
                    MessageDialog.Show(check.Message, "提示");
                    return result;
                }

                // The account list is emptied before the new user is set and reinitialised. From
                // here on, no old account can be found by id.
                UserManager.UserAccounts.Clear();
                DBKey.UserIndex = aUser.Uid.ToString();
                UserManager.CurrrentUser = aUser;

                List<UserSetting> settings = LoginSettingManager.LoadUserSetting();
                if (settings != null && settings.Count > 0 && !string.IsNullOrEmpty(UserManager.CurrrentUser.Mobile))
                {
                    // The saved login entry is matched to the new user's mobile number without
                    // regard to case, and gets the new uid. A null un in any entry throws, and the
                    // switch then ends in the catch.
                    UserSetting setting = settings.Find(c => c.un.ToLower() == UserManager.CurrrentUser.Mobile.ToLower());
                    if (setting != null)
                    {
                        setting.UserID = aUser.Uid;
                        LoginSettingManager.SaveUserSetting(settings);
                    }
                }

                ResSession session = Privonex.MainSDK.V2.Common.ApiConfigSet.GetSession();
                // The platform session copies the access token and session id from the SDK session
                // and stamps them with the new uid. Title is left empty.
                ProductConfig.PlatResSession = new ResSessionDescript()
                {
                    Accesstoken = session.Accesstoken,
                    SessionID = session.SessionID,
                    UserId = aUser.Uid,
                    Title = ""
                };

                UserManager.ToInitialization();
                if (AccountModule != null)
                {
                    AccountModule.mAccountControl.ClearAccounts();
                }
                // Module data is cleared after the account view is emptied and before the new
                // accounts are added, so no module mixes accounts from the two users.
                D_ClearAccount();

                if (UserManager.InitResult.status == ResutStatus.success)
                {
                    if (AccountModule != null)
                    {
                        AccountModule.ToUpDateData(UserManager.UserAccounts);
                    }
                    // _NotifyAddAccount is false during the first switch of a guest bind. In that
                    // case the editor and report center do not receive the accounts on this pass.
                    // Bidding is not called here. It gets UserManager.BidAccounts through
                    // AppGlobal.SetIniEditor below.
                    if (_NotifyAddAccount)
                    {
                        D_Editor_AddAccount?.Invoke(UserManager.UserAccounts);
                        D_ReportCenter_AddAccount?.Invoke(UserManager.UserAccounts);
                    }
                }

                PermissionBid bidDetail = new PermissionBid();
                // The indexer requires an entry for EProduct.QH360竞价助手. If that entry is missing,
                // the lookup throws and a fail result is returned, even though the user and
                // accounts were already switched.
                ResPers bidPermission = UserManager.CurrrentPermission[EProduct.QH360竞价助手];
                // When Details is null, a default PermissionBid is used. Otherwise the Details
                // text is deserialized.
                if (bidPermission.Details != null)
                {
                    bidDetail = MyJson.Deserialize<PermissionBid>(bidPermission.Details.ToString());
                }
                AppGlobal.SetIniEditor(UserManager.CurrrentUser, UserManager.BidAccounts, bidPermission, bidDetail, false);

                // The permission controls are refreshed through InvokeHelper at
                // DispatcherPriority.Normal, not directly on the calling thread.
                InvokeHelper.Invoke(null, new Action(() =>
                {
                    SetMainManager.ToFreshPermissionControl();
                }), DispatcherPriority.Normal);

                // All three flags are worked out from the new user's permission and role before
                // the account view is reset and redrawn.
                Boolean addagent = ShowAddAgentAccountCheck();
                Boolean addcustomer = ShowAddCustomerAccountCheck();
                Boolean isagent = IsAgent();
                if (AccountModule != null)
                {
                    AccountModule.ResetAddCustomerAccountVisibility(addcustomer);
                    AccountModule.ResetAddAgentAccountVisibility(addagent);
                    AccountModule.ResetAgentVisibility(isagent);
                    AccountModule.RefreshAccountView();
                }

                AfterLoginRefresh?.Invoke();

                result.status = ResutStatus.success;
                return result;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
                return new Result<MUserCache>() { status = ResutStatus.fail };
            }
        }

        /// <summary>
        /// 绑定完成后刷新各模块
        /// </summary>
        internal static void RunPostBindRefresh()
        {
            // Runs after the guest bind window closes: the login refresh, the editor availability
            // and report payment hooks, opening pay on the account module, and a new check of the
            // right-side ad. AccountModule.OpenPay is called without a null check. An exception
            // there is logged and skips ShowRightADCheck.
            try
            {
                AfterLoginRefresh?.Invoke();
                F_Editor_Availability?.Invoke();
                D_ReportCenter_PaymentComplate?.Invoke();
                AccountModule.OpenPay();
                ShowRightADCheck();
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("RunPostBindRefresh", ex);
            }
        }

        /// <summary>
        /// 游客绑定登录回调
        /// </summary>
        /// <param name="aUser"></param>
        /// <returns></returns>
        internal static Result<MUserCache> HandleGuestBindLogin(MUserCache aUser)
        {
            // With role UserRole.user, this is a plain SwitchUser. For any other role, guest
            // accounts are first moved to aUser on the server. Then the user is switched with
            // add-account notifications turned off. If both steps succeed, the guest's local data
            // is imported and SwitchUser runs a second time with notifications on, so the modules
            // receive the reloaded account list once. RefreshVIP runs in every branch.
            try
            {
                Result<MUserCache> result = new Result<MUserCache>() { status = ResutStatus.fail };
                result.body = aUser;
                if (UserManager.CurrrentUser.Role == UserRole.user)
                {
                    result = SwitchUser(aUser);
                }
                else
                {
                    Result transfer = TransferGuestData(aUser);
                    // SwitchUser returns a fail result instead of throwing, so the flag is always
                    // set back to true right after.
                    _NotifyAddAccount = false;
                    result = SwitchUser(aUser);
                    _NotifyAddAccount = true;
                    // If the transfer failed, the first switch's result is returned and no import
                    // happens.
                    if (result.status == ResutStatus.success && transfer.status == ResutStatus.success)
                    {
                        VisitorImportToXiaoLu();
                        result = SwitchUser(aUser);
                    }
                }
                if (RefreshVIP != null)
                {
                    RefreshVIP();
                }
                return result;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("HandleGuestBindLogin", ex);
                return new Result<MUserCache>() { status = ResutStatus.fail };
            }
        }

        /// <summary>
        /// 转移游客数据到登录用户
        /// </summary>
        /// <param name="aUser"></param>
        /// <returns></returns>
        internal static Result TransferGuestData(MUserCache aUser)
        {
            // Returns fail without calling the server when no guest setting is saved, or when
            // aUser is the guest itself. The ids are compared as strings, so guest 1001 and user
            // 1001 count as equal. Otherwise it asks AccountSyncHelper to move accounts from the
            // guest uid to the target uid and returns that result.
            try
            {
                Result result = new Result() { status = ResutStatus.fail };
                GuestSetting setting = LoginSettingManager.LoadGuestSetting();
                if (setting == null)
                {
                    return result;
                }
                if (aUser.Uid.ToString().Equals(setting.ID.ToString()))
                {
                    return result;
                }
                result = AccountSyncHelper.TransferAccount(new Transfer()
                {
                    CurrentUid = setting.ID,
                    TargetUid = aUser.Uid
                });
                return result;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("TransferGuestData", ex);
                return new Result() { status = ResutStatus.fail };
            }
        }

        internal static void OpenOfficer()
        {
            OpenFileHelper.OpenOfficerQQ();
        }

        /// <summary>
        /// True when the current user's mobile is null or empty. If reading the user throws, it
        /// returns false, so no missing-phone case is reported.
        /// </summary>
        internal static bool IsMobileMissing()
        {
            try
            {
                return string.IsNullOrEmpty(UserManager.CurrrentUser.Mobile);
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(LogTag.BindPhoneShow, ex);
                return false;
            }
        }

        /// <summary>
        /// Resets only the add-agent and add-customer buttons from the current permission. Unlike
        /// SwitchUser, it does not touch agent visibility or redraw the view.
        /// </summary>
        internal static void RefreshAccountRights()
        {
            try
            {
                Boolean addagent = ShowAddAgentAccountCheck();
                Boolean addcustomer = ShowAddCustomerAccountCheck();
                if (AccountModule != null)
                {
                    AccountModule.ResetAddCustomerAccountVisibility(addcustomer);
                    AccountModule.ResetAddAgentAccountVisibility(addagent);
                }
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(LogTag.AccountShowControl, ex);
            }
        }

        /// <summary>
        /// 通知刷新账户信息
        /// </summary>
        /// <param name="aAPIResult"></param>
        public static void NotifyGetInfo(APIResult<accountGetInfoRsp> aAPIResult)
        {
            // Takes an info result that was fetched elsewhere and applies it the same way
            // RefreshAccountInfo does, on a thread-pool worker. Only a status of S is applied. If
            // no account matches the uid, nothing happens. Here the account view is updated before
            // the bidding hook, the reverse of RefreshAccountInfo.
            try
            {
                if (aAPIResult != null && aAPIResult.status == ResultStatus.S)
                {
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        try
                        {
                            accountGetInfoRsp Info= aAPIResult.body;

                            // The account is matched by the uid in the response, not by an id
                            // passed in.
                            ResAccList exist = UserManager.UserAccounts.Find(a => a.Aid == Info.uid);
                            if (exist != null)
                            {
                                exist.QH360Data.CompanyName =Info.companyName;
                                exist.QH360Data.Industry1 = Info.industry1;
                                exist.QH360Data.Industry2 = Info.industry2;
                                exist.QH360Data.Budget = Info.budget;
                                exist.QH360Data.MvBudget = Info.mvBudget;
                                exist.QH360Data.AppBudget = Info.appBudget;
                                exist.QH360Data.OnlineStatus = Info.status;
                                exist.QH360Data.Balance = Info.balance;
                                exist.QH360Data.Quota = aAPIResult.quotaRemain;
                                exist.QH360Data.IsMedical = Info.isMedical;

                                exist.Aid = Info.uid;
                                exist.AName = Info.userName;

                                if (AccountModule != null)
                                {
                                    AccountModule.ToUpDateData(exist);
                                }
                                if (D_Bidding_RefreshAccountInfo != null)
                                {
                                    D_Bidding_RefreshAccountInfo(Info);
                                }
                            }
                        }
                        catch (Exception ex) { MyTools.Log.Print.Error("NotifyGetInfo", ex); }

                    });
                }
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(LogTag.QH360ServiceNotify, ex);
            }
        }
        /// <summary>
        /// 通知刷新账户Token
        /// </summary>
        /// <param name="aAID"></param>
        /// <param name="aToken"></param>
        public static void NotifyRefreshToken(long aAID, string aToken)
        {
            // Stores the new token on the matching account and marks it logged in. The one-account
            // update of the account view goes through InvokeHelper with AccountModule as the
            // target. Unknown ids are ignored.
            try
            {
                ResAccList _ExistData = UserManager.UserAccounts.Find(a => a.Aid == aAID);
                if (_ExistData != null)
                {
                    _ExistData.AToken = aToken;
                    LoginManager.SetLoginStatus(aAID, true);
                    InvokeHelper.Invoke(AccountModule, new Action(() =>
                    {
                        if (AccountModule != null)
                        {
                            List<ResAccList> resa = new List<ResAccList>();
                            resa.Add(_ExistData);
                            AccountModule.ToUpDateData(resa);
                        }
                    }), DispatcherPriority.Normal);
                }
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("NotifyRefreshToken", ex);
            }
        }

        #endregion

        #region 界面跳转管理

        /// <summary>
        /// 跳转到账户管理界面
        /// </summary>
        /// <returns></returns>
        public static void GotoAccountManage()
        {
            // Reuses the main window's click handler with null sender and args, so navigation
            // matches a real click. It runs through InvokeHelper.
            try
            {
                InvokeHelper.Invoke(Main, new Action(() =>
                {
                    Main.Button_Account_Click(null, null);

                }), DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 跳转到竞价管理界面
        /// </summary>
        /// <returns></returns>
        public static void GotoBiddingManage()
        {
            // Same pattern as GotoAccountManage, using the bidding button's handler.
            try
            {

                InvokeHelper.Invoke(Main, new Action(() =>
                {
                    Main.Button_Bidding_Click(null, null);

                }), DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
            }
        }
        #endregion

        #region 账户操作管理--登录管理

        /// <summary>
        /// 重新登录当前选中账户
        /// </summary>
        /// <returns></returns>
        internal static ResAccList FindReloginAccount(long aID)
        {
            // Accounts without a ParName are logged in again as client accounts by name. Accounts
            // with a ParName are logged in again through their agent, which returns every account
            // under that agent. This account is then picked from that list. Null means the account
            // is gone or was not in the agent's results.
            try
            {
                ResAccList _ExistModel = UserManager.UserAccounts.Find(a => a.Aid == aID);
                if (_ExistModel == null) return null;
                if (string.IsNullOrEmpty(_ExistModel.ParName))
                {
                    return ToReloginAccount(_ExistModel.Aid);
                }
                else
                {
                    ResAccList exist = null;

                    List<ResAccList> list = ToReloginAgent(_ExistModel.Aid);
                    if (list != null && list.Count > 0)
                        exist = list.Find(a => a.Aid == _ExistModel.Aid);

                    return exist;
                }
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("FindReloginAccount", ex);
                return null;
            }
        }

        /// <summary>
        /// 登录代理账户CN
        /// </summary>
        /// <returns></returns>
        public static List<ResAccList> ToLoginAgent(string aUserName, bool aIsRelogin)
        {
            // A manager (agent) login that reports GetInfoSuccess records a tracking click and
            // returns the accounts. When the list is not empty, the modules are told through
            // NotifyAccount. Any other status gives null. Unlike ToLoginAccount, no token fan-out
            // happens on this path.
            try
            {
                List<ResAccList> list;
                if (LoginManager.ManagerLogin(aUserName, aIsRelogin, out list) == ELoginApiStatus.GetInfoSuccess)
                {
                    EditorTrackingManager.Click(EModuleCode.账户管理, 9, "登录代理账户", "", true);
                    if (list != null && list.Count > 0) NotifyAccount(list);
                    return list;

                }
                return null;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 重新登录当前选中代理账户
        /// </summary>
        /// <returns></returns>
        public static List<ResAccList> ToReloginAgent(long aID)
        {
            try
            {
                // The account's ParName is used as the agent login name, and the login is flagged
                // as a relogin.
                ResAccList exist = UserManager.UserAccounts.Find(a => a.Aid == aID);
                if (exist == null) return null;
                string tempname = "";
                if (!string.IsNullOrEmpty(exist.ParName))
                    tempname = exist.ParName;
                else
                    tempname = exist.ParName;

                return ToLoginAgent(tempname,true);

            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 登录账户CN
        /// </summary>
        /// <returns></returns>
        public static ResAccList ToLoginAccount( string name)
        {
            // On a successful client login, this records a tracking click, sends the single
            // account to the modules, and then sends its new token through D_RefreshToken. Any
            // other status, or an exception, returns null.
            try
            {

                ResAccList relst;
                if (LoginManager.ClientLogin(name, out relst) == ELoginApiStatus.GetInfoSuccess)
                {
                    EditorTrackingManager.Click(EModuleCode.账户管理, 8, "客户登录账户", "", true);

                    NotifyAccount(new List<ResAccList> { relst });
                    D_RefreshToken(relst.Aid, relst.AToken);
                    return relst;
                }
                return null;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 重新登录当前选中账户CN
        /// </summary>
        /// <returns></returns>
        public static ResAccList ToReloginAccount(long aID)
        {
            try
            {
                // LName is preferred as the login name. When LName is null or empty, AName is
                // used.
                ResAccList exist = UserManager.UserAccounts.Find(a => a.Aid == aID);
                if (exist == null) return null;
                string tempname = "";
                if (!string.IsNullOrEmpty(exist.LName))
                    tempname = exist.LName;
                else
                    tempname = exist.AName;

                return ToLoginAccount(tempname);

            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="aIDList"></param>
        /// <returns></returns>
        public static List<DeleteResult> ToDeleteAccount(List<long> aIDList)
        {
            // The returned list holds only failures. An id that is deleted gets no entry. For
            // example, with ids [1, 2, 3] where 2 is not in the list and the report center vetoes
            // 3, the result has entries for 2 and 3, and 1 is deleted. Passing ids are deleted
            // remotely first. Only after that do the module hooks, the local user data and the
            // account view drop them.
            List<DeleteResult> lstResult = new List<DeleteResult>();
            List<long> _NeedDeleteList = new List<long>();

            Dictionary<string, List<long>> _DeleteExistData = new Dictionary<string, List<long>>();

            // Every passing id is added to the 全部 bucket and to a bucket named after its ParName.
            // Ids with no ParName go under 手机号登录内.
            _DeleteExistData["全部"] = new List<long>();

            try
            {
                foreach (var item in aIDList)
                {
                    DeleteResult result = new DeleteResult
                    {
                        Result = false,
                        AccountID = item
                    };

                    ResAccList _ExistModel = UserManager.UserAccounts.Find(a => a.Aid == item);
                    if (_ExistModel == null)
                    {
                        result.Result = false;
                        result.Message = "账户已不存在";
                        lstResult.Add(result);
                        continue;
                    }
                    // ToDeleteCheck asks only the editor and report center. Data in the bidding
                    // module does not block deleting a single account here.
                    result = ToDeleteCheck(_ExistModel.Aid);
                    if (!result.Result)
                    {
                        lstResult.Add(result);
                        continue;
                    }

                    _NeedDeleteList.Add(item);
                    string topname = _ExistModel.ParName;
                    if (string.IsNullOrEmpty(topname))
                        topname = "手机号登录内";
                    if (!_DeleteExistData.ContainsKey(topname))
                        _DeleteExistData[topname] = new List<long>();
                    _DeleteExistData[topname].Add(item);
                    _DeleteExistData["全部"].Add(item);
                }

                // The list is never null. When every id failed its checks, only the failure
                // entries are returned and the server is not called.
                if (_NeedDeleteList == null || _NeedDeleteList.Count == 0)
                    return lstResult;

                string message = "";
                bool chk = DeleteAccountInfoRemoteAPI(_NeedDeleteList, out message);

                // When the remote delete fails, every id that had passed gets a failure entry
                // carrying the server's message, and no local data is touched.
                if (!chk)
                {
                    foreach (var item in _NeedDeleteList)
                    {
                        DeleteResult result = new DeleteResult
                        {
                            Result = false,
                            AccountID = item,
                            Message = message
                        };
                        lstResult.Add(result);
                    }
                    return lstResult;
                }

                // The editor, report center and bidding delete hooks are passed to
                // NewParallel.SerialInvoke in that order, each guarded against a null slot.
                NewParallel.SerialInvoke(new Action[] {

                    () =>
                    {
                        if (D_Editor_DeleteAccount != null)
                        {
                            D_Editor_DeleteAccount(_NeedDeleteList);
                        }
                    },
                    () =>
                    {
                        if (D_ReportCenter_DeleteAccount != null)
                        {
                            D_ReportCenter_DeleteAccount(_NeedDeleteList);
                        }
                    },
                    () =>
                    {
                        if (D_Bidding_DeleteAccount != null)
                        {
                            D_Bidding_DeleteAccount(_NeedDeleteList);
                        }
                    }

                });

                BUser.DeleteUserData(_NeedDeleteList);
                if (AccountModule != null)
                {
                    AccountModule.ToDeleteAccount(_NeedDeleteList);
                }

                // An exception anywhere above returns whatever failure entries were collected up
                // to that point.
                return lstResult;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
                return lstResult;
            }
        }
        /// <summary>
        /// 删除账户检测
        /// </summary>
        /// <param name="aID"></param>
        /// <returns></returns>
        public static DeleteResult ToDeleteCheck(long aID)
        {
            // The result starts as false. The editor check runs first, then the report center
            // check, and the first veto returns with its message. An empty hook slot counts as
            // allowing the delete. An exception is returned as a failure carrying the exception's
            // message.
            DeleteResult result = new DeleteResult
            {
                Result = false,
                AccountID = aID
            };
            try
            {
                ResAccList _ExistModel = UserManager.UserAccounts.Find(a => a.Aid == aID);
                if (_ExistModel == null)
                {
                    result.Result = false;
                    result.Message = "账户已不存在";
                    return result;
                }


                if (D_Editor_CheckDeleteAccount != null)
                {
                    result.Result = D_Editor_CheckDeleteAccount(_ExistModel.Aid);
                    if (!result.Result)
                    {
                        result.Message = "请先删除账户在新调词中的数据,不能删除。";
                        return result;
                    }
                }
                if (D_ReportCenter_CheckDeleteAccount != null)
                {
                    result.Result = D_ReportCenter_CheckDeleteAccount(_ExistModel.Aid);
                    if (!result.Result)
                    {
                        result.Message = "请先删除账户在账户报表中的数据,不能删除。";
                        return result;
                    }
                }
                result.Result = true;
                return result;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
                result.Result = false;
                result.Message = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// 调用API，批量删除账户
        /// </summary>
        /// <param name="aIDList"></param>
        /// <returns></returns>
        private static bool DeleteAccountInfoRemoteAPI(List<long> aIDList, out string aMessage)
        {
            // An empty or null list returns true with no server call. A non-success status returns
            // false with the server's description in aMessage. On success, user info is reloaded
            // and the deleted ids are also removed from the local list.
            aMessage = "";
            try
            {
                if (aIDList == null || aIDList.Count == 0) return true;
                Result result = AccountSyncHelper.AccDelete(new Privonex.MainSDK.V2.MyModels.User.AccDelete
                {
                    Accids = aIDList,
                    Plat = ProductConfig.ProductPlatform,
                    Proid = ProductConfig.ExecProductType
                });
                if (result.status != ResutStatus.success)
                {
                    aMessage = result.head.des;
                    return false;
                }
                // After the reload, RemoveAll ensures the deleted ids are gone from the local list
                // whatever the reload returned.
                UserManager.InitUserInfo();
                if (UserManager.UserAccounts != null)
                {
                    UserManager.UserAccounts.RemoveAll(a => aIDList.Contains(a.Aid));
                }
                return true;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
                aMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 删除账户检测
        /// </summary>
        /// <param name="aID"></param>
        /// <returns></returns>
        public static DeleteResult ToDeleteAllCheck(long aID)
        {
            // Works like ToDeleteCheck but also asks the bidding hook. BindingGuest and SwitchUser
            // call it for each account before everything is cleared.
            DeleteResult result = new DeleteResult
            {
                Result = false,
                AccountID = aID
            };
            try
            {
                ResAccList _ExistModel = UserManager.UserAccounts.Find(a => a.Aid == aID);
                if (_ExistModel == null)
                {
                    result.Result = false;
                    result.Message = "账户已不存在";
                    return result;
                }


                if (D_Editor_CheckDeleteAccount != null)
                {
                    result.Result = D_Editor_CheckDeleteAccount(_ExistModel.Aid);
                    if (!result.Result)
                    {
                        result.Message = "请先删除账户在新调词中的数据,不能删除。";
                        return result;
                    }
                }
                if (D_ReportCenter_CheckDeleteAccount != null)
                {
                    result.Result = D_ReportCenter_CheckDeleteAccount(_ExistModel.Aid);
                    if (!result.Result)
                    {
                        result.Message = "请先删除账户在账户报表中的数据,不能删除。";
                        return result;
                    }
                }
                if (D_Bidding_CheckDeleteAccount != null)
                {
                    result.Result = D_Bidding_CheckDeleteAccount(_ExistModel.Aid);
                    if (!result.Result)
                    {
                        result.Message = "请先删除账户在竞价中的数据,不能删除。";
                        return result;
                    }
                }
                result.Result = true;
                return result;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
                result.Result = false;
                result.Message = ex.Message;
                return result;
            }
        }

        #endregion

        #region API调用服务

        /// <summary>
        /// 调用API获取账户QH360Data
        /// </summary>
        /// <param name="aAccount"></param>
        /// <returns></returns>
        public static APIResult<accountGetInfoRsp> GetAccountInfo(ResAccList aAccount)
        {
            // Builds an auth header from the account's Aid and AToken, with an empty third
            // argument, and calls getInfo. A null account or any exception is logged and gives
            // null.
            try
            {
                APIAuthHeader authHeader = new APIAuthHeader(aAccount.Aid, aAccount.AToken, "");
                if (authHeader == null) return null;
                AccountService accountService = new AccountService(authHeader);

                return accountService.getInfo(false, true);

            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
                return null;
            }
        }


        #endregion

        #region 账户报表

        /// <summary>
        /// 调用API获取账户日报表
        /// </summary>
        /// <param name="aAccount"></param>
        /// <returns></returns>
        public static List<MAccountRpt> GetAccountReport(ResAccList aAccount, DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType = EDeviceType.All)
        {
            // Dates are sent as yyyy-MM-dd. Null is returned both for a non-S status and for an
            // empty daily list, so callers cannot tell "no data" from "failed".
            try
            {
                APIResult<reportAccountDailyRsp> info = null;
                APIAuthHeader authHeader = new APIAuthHeader(aAccount.Aid, aAccount.AToken, "");
                if (authHeader == null) return null;
                ReportService info_api = new ReportService(authHeader);

                reportAccountDailyReq _Req = new reportAccountDailyReq();
                _Req.startDate = aStartDate.ToString("yyyy-MM-dd");
                _Req.endDate = aEndDate.ToString("yyyy-MM-dd");

                // Mobile maps to TP. All and any other value request all devices.
                switch (aDeviceType)
                {
                    case EDeviceType.PC:
                        _Req.type = ReportDeviceType.PC.ToString();
                        break;
                    case EDeviceType.Mobile:
                        _Req.type = ReportDeviceType.TP.ToString();
                        break;
                    case EDeviceType.All:
                        _Req.type = ReportDeviceType.All.ToString();
                        break;
                    default:
                        _Req.type = ReportDeviceType.All.ToString();
                        break;
                }
                info = info_api.accountDaily(_Req);    
                reportAccountDailyRsp body = info.body;
                if (info.status == ResultStatus.S)
                {
                    if (body != null && body.dailyList != null && body.dailyList.Count > 0)
                    {
                        List<MAccountRpt> report = new List<MAccountRpt>();
                        foreach (var item in body.dailyList)
                        {
                            MAccountRpt data = new MAccountRpt
                            {
                                ReportDate = MyConvert.ToDateTime(item.date),
                                Impression = item.views,
                                Click = item.clicks,
                                Cost = item.totalCost
                            };
                            // The zero checks avoid dividing by zero. Ctr is clicks / views ×
                            // MyTools.CtrMultiples, truncated to long. For 5 clicks over 200
                            // views, that is 0.025 × CtrMultiples.
                            if (item.clicks == 0 || item.views == 0)
                                data.Ctr = 0;
                            else
                                data.Ctr = (long)((double)item.clicks/item.views * MyTools.CtrMultiples);
                            // Cpc is cost per click as a double. A total cost of 12.5 over 5
                            // clicks gives 2.5. Zero clicks or zero cost gives 0.
                            if (item.clicks == 0 || item.totalCost == 0)
                                data.Cpc = 0;
                            else
                                data.Cpc = item.totalCost / (double)item.clicks;
                            report.Add(data);
                        }
                        return report;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(ex);
                return null;
            }

        }

        #endregion

        #region 界面方法

        /// <summary>
        /// Shows the opening ad unless the new-user guide was shown in this run (needinit is
        /// false), there is no edit permission, or the permission's HAD flag is set. The window is
        /// built through InvokeHelper and then shown. PopupManager.SetManual is called on each exit
        /// path, including the error paths.
        /// </summary>
        public static void ShowOpenScreenADCheck()
        {
            try
            {
                Boolean isAD = true;

                // ShowNewGuided sets needinit to false when it shows the guide, so the ad is not
                // shown in that session.
                if (!needinit)
                {
                    PopupManager.SetManual();
                    return;
                }
                ResPers pres = null;
                if (UserManager.CurrrentPermission.ContainsKey(ProductConfig.EditType))
                    pres = UserManager.CurrrentPermission[ProductConfig.EditType];
                if (pres != null)
                {
                    PermissionQH360Edit detail = MyJson.Deserialize<PermissionQH360Edit>(pres.Details);
                    // HAD set to true in the edit permission turns off the opening ad.
                    if (detail != null && detail.HAD) isAD = false;
                }
                if (pres == null || !isAD)
                {
                    PopupManager.SetManual();
                    return;
                }
                if (isAD)
                {
                    AdWindow _AdDlg = null;
                    InvokeHelper.Invoke(Main, new Action(() =>
                    {
                        try
                        {
                            _AdDlg = new Privonex.AdSDK.AdWindow();
                            _AdDlg.Owner = System.Windows.Application.Current.MainWindow;
                            _AdDlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            // Size and display id of the ad. Clicking routes to OnAdClick. The
                            // init and close callbacks turn the background mask on and off.
                            _AdDlg.AdDisplayID = 101001003;
                            _AdDlg.AdWidth = 680;
                            _AdDlg.AdHeight = 550;
                            _AdDlg.AdClickCallback = new Func<Res_Ad_Conf, Res_Ad_Get, AdActionResult>(OnAdClick);
                            _AdDlg.AdClosedCallback = new Action(OnAdClosed);
                            _AdDlg.AdInitedCallback = new Action(OnAdInited);
                        }
                        catch (Exception ex)
                        {
                            MyTools.Log.Print.Error("打开弹框广告弹出配置窗口失败", ex);
                            PopupManager.SetManual();
                        }
                    }), DispatcherPriority.Normal);

                    _AdDlg.ToShowAdWindow(true, false);
                    PopupManager.SetManual();
                }
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(LogTag.OpenADShow, ex);
                PopupManager.SetManual();
            }
        }

        /// <summary>
        /// Called once the ad has loaded. It dims the main window. Errors are only logged.
        /// </summary>
        private static void OnAdInited()
        {
            try
            {
                SetBackground();
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("SetBackground", ex);
            }
        }

        /// <summary>
        /// Called when the ad closes. It removes the mask only if SetBackground put it there.
        /// </summary>
        private static void OnAdClosed()
        {
            try
            {
                UnSetBackground();
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("UnSetBackground", ex);
            }
        }

        /// <summary>
        /// 防止重复设置背景时不起作用
        /// </summary>
        private static bool _HasSetBackground = false;
        /// <summary>
        /// 设置程序背景
        /// </summary>
        public static void SetBackground()
        {
            // The mask is set only when it is not already shown, and _HasSetBackground records
            // that this code set it. If other code had already shown the mask, the flag stays
            // false.
            if (!Main.ShowMask)
            {
                Main.ShowMask = true;
                _HasSetBackground = true;
            }
        }

        /// <summary>
        /// 取消设置背景
        /// </summary>
        public static void UnSetBackground()
        {
            // Because of that flag, closing the ad never removes a mask that other code set.
            if (_HasSetBackground)
            {
                Main.ShowMask = false;
                _HasSetBackground = false;
            }
        }
        #endregion

        /// <summary>
        /// Hands the guest id to VisitorToXiaoLu only when three checks pass: a guest setting
        /// exists, the current user is not that guest, and the guest's DB folder exists. For guest
        /// id 42, the folder checked is DB42 under the application base directory.
        /// </summary>
        public static void VisitorImportToXiaoLu()
        {
            try
            {
                GuestSetting setting = LoginSettingManager.LoadGuestSetting();
                if (setting == null)
                {
                    return;
                }
                if (UserManager.CurrrentUser.Uid.ToString().Equals(setting.ID.ToString()))
                {
                    return;
                }
                string _LocalPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"DB"+setting.ID.ToString());
                if (!System.IO.Directory.Exists(_LocalPath))
                {
                    return;
                }
                if (VisitorToXiaoLu != null)
                {
                    VisitorToXiaoLu(setting.ID);
                }
            }catch (Exception ex)
            {
                MyTools.Log.Print.Error(LogTag.GuestImport, ex);
            }
        }

        #region

        /// <summary>
        /// 是否显示开屏广告（显示新手引导时不显示）
        /// </summary>
        private static Boolean needinit = true;

        /// <summary>
        /// If any account already exists, the add-account prompt is skipped and control goes back
        /// to PopupManager. Otherwise the account control opens its add-account prompt.
        /// </summary>
        public static void ShowAddAccount()
        {
            try
            {
                if (UserManager.UserAccounts != null && UserManager.UserAccounts.Count > 0 )
                {
                    PopupManager.SetManual();
                    return;
                }

                if (AccountModule != null)
                {
                    AccountModule.mAccountControl.ToShowAddAccount();
                }
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(LogTag.AccountShowAdd, ex);
                PopupManager.SetManual();
            }
        }

        /// <summary>
        /// Runs only for the two 竞价小助手 product types. When LoadNewGuided returns false, the guide
        /// is skipped and needinit stays true, so the opening ad can still show. Otherwise needinit
        /// is set to false and the guide window opens modally over Main.
        /// </summary>
        public static void ShowNewGuided()
        {
            try
            {
                if (ProductConfig.ExecProductType != EProduct.竞价小助手 && ProductConfig.ExecProductType != EProduct.竞价小助手_BOX)
                {
                    PopupManager.SetManual();
                    return;
                }

                if(!EditorSettingManager.LoadNewGuided())
                {
                    PopupManager.SetManual();
                    needinit = true;
                    return;
                }
                needinit = false;
                // The flag is saved as false before the window opens, so the guide appears only
                // once even if showing it fails.
                EditorSettingManager.SaveNewGuided(false);

  
                InvokeHelper.Invoke(Main, new Action(() =>
                {
                    try
                    {
                        NewGuidedFirst window = new NewGuidedFirst();
                        window.Owner = Main;
                        window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        window.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        MyTools.Log.Print.Error(LogTag.NewGuidedShow, ex);
                        PopupManager.SetManual();
                    }
                }), DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(LogTag.NewGuidedShow, ex);
                PopupManager.SetManual();
            }
        }

        #endregion

        #region AD流程管理
        /// <summary>
        /// Action 2 means an in-app page. If CheckPayment passes and the payment window opens, a
        /// landing trigger is logged and NOTHING is returned. If the window does not open, a
        /// DEFAULT result is returned. If CheckPayment fails, a web page is opened in the browser.
        /// Action 100 goes to the bidding page for the 竞价小助手 products and opens a web page for
        /// others. Unknown actions give the DEFAULT, unsuccessful result.
        /// </summary>
        private static AdActionResult OnAdClick(Res_Ad_Conf config, Res_Ad_Get input)
        {
            try
            {
                EditorTrackingManager.Click(EModuleCode.打开弹框广告, 177, "打开弹框广告", "", true);
                switch (input.action)
                {
                    case 2: //跳转站内页
                        if (PaymentManager.CheckPayment())
                        {
                            // Breaking out of the switch returns the DEFAULT result. The browser
                            // is not opened and no stats are recorded.
                            if (!PaymentManager.ShowPaymentWindow("打开弹框广告"))
                                break;

                            AdOperate.Stats(config, input, EStatsType.LAND_TRIGGER);
                            return new AdActionResult()
                            {
                                ActionType = EActionResult.NOTHING,
                                Result = true,
                                Desc = "跳转到购买页面"
                            };
                        }
                        System.Diagnostics.Process.Start("http://www.product-site.example/");
                        break;
                    case 100: // IPC通知
                        if (ProductConfig.ExecProductType == EProduct.竞价小助手 || ProductConfig.ExecProductType == EProduct.竞价小助手_BOX)
                        {
                            GotoBiddingManage();
                            return new AdActionResult()
                            {
                                ActionType = EActionResult.NOTHING,
                                Result = true,
                                Desc = "通知主界面跳转到竞价"
                            };
                        }
                        System.Diagnostics.Process.Start("http://www.seo-tools.example/index.php", "");
                        break;
                }

                return new AdActionResult()
                {
                    ActionType = EActionResult.DEFAULT,
                    Result = false,
                    Desc = "无可用配置"
                };
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("打开弹框广告弹出配置窗口失败", ex);
                return new AdActionResult()
                {
                    ActionType = EActionResult.DEFAULT,
                    Result = false,
                    Desc = "无可用配置"
                };
            }
        }
        #endregion

        #region 广告流程管理
        /// <summary>
        /// 显示展位内容
        /// </summary>
        public static void ShowRightADCheck()
        {
            // The editor's right-side ad is shown by default. It is hidden only when the edit
            // permission's ISRAD flag is set.
            try
            {
                Boolean isAD = true;

                ResPers pres = null;
                if (UserManager.CurrrentPermission.ContainsKey(ProductConfig.EditType))
                    pres = UserManager.CurrrentPermission[ProductConfig.EditType];
                if (pres != null)
                {
                    PermissionQH360Edit detail = MyJson.Deserialize<PermissionQH360Edit>(pres.Details);
                    if (detail != null && detail.ISRAD) isAD = false;
                }
                ShowEditorRightAD(isAD);
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(LogTag.RightADShow, ex);
            }
        }

        /// <summary>
        /// 显示报表展位内容
        /// </summary>
        public static void ShowReportRightADCheck()
        {
            // Looks up the permission for EProduct.查词报告, deserializes its details as
            // PermissionQH360Report, and passes the resulting flag to ShowReportRightAD.
            try
            {
                Boolean isAD = false;

                ResPers pres = null;
                if (UserManager.CurrrentPermission.ContainsKey(EProduct.查词报告))
                    pres = UserManager.CurrrentPermission[EProduct.查词报告];
                if (pres != null)
                {
                    PermissionQH360Report detail = MyJson.Deserialize<PermissionQH360Report>(pres.Details);
                    if (detail != null && detail.ISRAD) isAD = false;
                }
                ShowReportRightAD(isAD);
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("ReportRightADShow", ex);
            }
        }
        #endregion

        #region

        internal static ResPers GetCurrentScope()
        {
            return UserManager.CurrentScope;
        }

        internal static List<PlanPerItemRsp> GetCurrentPlanList()
        {
            return UserManager.CurrentPlanList;
        }

        #endregion

        /// <summary>
        /// 显示账户界面添加账户按钮
        /// </summary>
        /// <returns></returns>
        public static bool ShowAddAgentAccountCheck()
        {
            // False unless an edit permission exists and its AddAgent flag is true. Errors also
            // give false.
            try
            {
                ResPers pres = null;
                if (UserManager.CurrrentPermission.ContainsKey(ProductConfig.EditType))
                    pres = UserManager.CurrrentPermission[ProductConfig.EditType];

                Boolean IsShow = false;
                if (pres == null)
                {
                    IsShow = false;
                }
                else
                {
                    PermissionQH360Edit detail = MyJson.Deserialize<PermissionQH360Edit>(pres.Details);
                    if (detail != null && detail.AddAgent) IsShow = true;
                }
                return IsShow;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(LogTag.AddAgentAccountButtonShow, ex);
                return false;
            }
        }
        /// <summary>
        /// 显示账户界面添加账户按钮
        /// </summary>
        /// <returns></returns>
        public static bool ShowAddCustomerAccountCheck()
        {
            // Same rule as the agent button, but reads the AddCustomer flag.
            try
            {
                ResPers pres = null;
                if (UserManager.CurrrentPermission.ContainsKey(ProductConfig.EditType))
                    pres = UserManager.CurrrentPermission[ProductConfig.EditType];
                Boolean IsShow = false;
                if (pres == null)
                {
                    IsShow = false;
                }
                else
                {
                    PermissionQH360Edit detail = MyJson.Deserialize<PermissionQH360Edit>(pres.Details);
                    if (detail != null && detail.AddCustomer) IsShow = true;
                }

                return IsShow;
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(LogTag.AddCustomerAccountButtonShow, ex);
                return false;
            }
        }
        /// <summary>
        /// 是否是代理
        /// </summary>
        /// <returns></returns>
        public static bool IsAgent()
        {
            // admin and user give true. purGod, superAdmin and any other role give false. A
            // missing current user throws, which is logged and gives false.
            try
            {
                UserRole tempRole = UserManager.CurrrentUser.Role;

                switch (tempRole)
                {
                    case (UserRole.purGod):

                        return false;
                    case (UserRole.superAdmin):

                        return false;
                    case (UserRole.admin):

                        return true;
                    case (UserRole.user):

                        return true;
                    default:

                        return false;
                }
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("截图工具初始化失败", ex);
                return false;
            }
        }

        /// <summary>
        /// Tells the editor that payment finished, opens pay on the account module, and checks
        /// again against current permissions whether the right-side ad should show. The report
        /// center payment hook is not called here.
        /// </summary>
        public static void PaymentComplate()
        {
            try
            {
                if (D_Editor_PaymentComplate != null)
                {
                    D_Editor_PaymentComplate();
                }
                AccountModule.OpenPay();
                ShowRightADCheck();
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error(LogTag.VIPTipShow, ex);
            }
        }

        /// <summary>
        /// Runs the BackUpSetting hook if one is assigned. Its exceptions are logged, not passed
        /// on.
        /// </summary>
        internal static void InvokeBackUpSetting()
        {
            try
            {
                if (BackUpSetting != null)
                {
                    BackUpSetting();
                }
            }
            catch (Exception ex)
            {
                MyTools.Log.Print.Error("BackUpSetting", ex);
            }
        }
    }
}
