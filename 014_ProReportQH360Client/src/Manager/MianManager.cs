/*
 * Acts as a static hub between the main window, the report center module and delegate slots that
 * other parts of the program may assign for the editor, report center and bidding areas. The
 * broadcast methods call each assigned slot in turn, each in its own try/catch, so a failing
 * handler is logged and the remaining slots still run. The read helpers pass through user,
 * account, permission and code-image state held by UserManager, returning null after logging any
 * exception. The two API helpers build an auth header from an account's ID and access token before
 * calling the account or report service. The two permission checks read the QH360_ALL entry of the
 * current permission map and turn it into a flag.
 */
using Pro.Common;
using Pro.ReportQH360Client.Controls;
using Pro.ReportQH360Client.Module;
using Privonex.MainSDK;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.Models;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Editor.Domain;
using Pro.QH360API.Services;
using Pro.QH360API.Common;
using Pro.QH360API.Model.Request;
using Editor.Domain.CommEnum;

namespace Pro.ReportQH360Client.Manager
{
    public  class MianManager
    {
        #region 成员变量

        /// <summary>
        /// 编辑器软件主框口
        /// </summary>
        public static MainWindow Main;

        /// <summary>
        /// 编辑器软件主模块
        /// </summary>
        public static ModuleReportCenter ReportCenterModule;


        /// <summary>
        /// Delete, check, add, refresh and payment slots stay null until assigned from outside; the
        /// broadcast methods below test for null before calling the slots they use.
        /// </summary>
        public static Func<List<long>, bool> D_ReportCenter_DeleteAccount;

        public static Func<long, bool> D_ReportCenter_CheckDeleteAccount;

        public static Func<List<long>, bool> D_Editor_DeleteAccount;

        public static Func<long, bool> D_Editor_CheckDeleteAccount;

        public static Func<long, bool> D_Bidding_CheckDeleteAccount;

        public static Func<List<long>, bool> D_Bidding_DeleteAccount;

        /// <summary>
        /// The editor and report center add-account slots take the whole list, while the bidding
        /// slot takes one account, which is why NotifyAddAccount loops only for bidding.
        /// </summary>
        public static Action<List<ResGetAccList>> D_ReportCenter_AddAccount;

        public static Action<List<ResGetAccList>> D_Editor_AddAccount;

        public static Action<ResGetAccList> D_Bidding_AddAccount;

        public static Action<Pro.QH360API.Model.Response.AccountResponse.GetInfoType> D_Bidding_RefreshAccountInfo;

        public static Action<long, string> D_ReportCenter_RefreshToken;

        public static Action<long, string> D_Editor_RefreshToken;

        public static Action<long, string> D_Bidding_RefreshToken;

        public static Action D_Editor_PaymentComplate;

        public static Action D_ReportCenter_PaymentComplate;

        /// <summary>
        /// ShowReportRightADCheck calls this without a null check; if it is unassigned, the
        /// resulting exception is caught and logged there.
        /// </summary>
        public static Action<bool> ShowReportRightAD;

        #endregion 成员变。

        #region 方法

        /// <summary>
        /// Delivers the same list to the editor, report center and bidding slots in that order;
        /// each slot has its own try/catch and log tag, so an exception in one does not stop the
        /// next.
        /// </summary>
        private static void NotifyAddAccount(List<ResGetAccList> a)
        {
            if (D_Editor_AddAccount != null)
            {
                try
                {
                    D_Editor_AddAccount(a);
                }
                catch (Exception ex)
                {
                    Logging.AppLogger.Log.Print.Error("Editor_AddAccount", ex);
                }
            }

            if (D_ReportCenter_AddAccount != null)
            {
                try
                {
                    D_ReportCenter_AddAccount(a);
                }
                catch (Exception ex)
                {
                    Logging.AppLogger.Log.Print.Error("ReportCenter_AddAccount", ex);
                }
            }

            if (D_Bidding_AddAccount != null)
            {
                try
                {
                    // The loop sits inside a single try, so if the bidding handler throws on the
                    // second of three accounts, the third is never delivered and only one error is
                    // logged; a null list also throws here and is logged.
                    foreach (var aEitem in a)
                    {
                        D_Bidding_AddAccount(aEitem);
                    }
                }
                catch (Exception ex)
                {
                    Logging.AppLogger.Log.Print.Error("Bidding_AddAccount", ex);
                }
            }
        }

        /// <summary>
        /// Passes the account ID and token unchanged to the editor, report center and bidding
        /// refresh slots in that order, logging each failure under its own tag and continuing.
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
                    Logging.AppLogger.Log.Print.Error("Editor_RefreshToken", ex);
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
                    Logging.AppLogger.Log.Print.Error("ReportCenter_RefreshToken", ex);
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
                    Logging.AppLogger.Log.Print.Error("Bidding_RefreshToken", ex);
                }
            }
        }




        internal static ResGetInfo GetCurrentUser()
        {
            return UserManager.CurrrentUser;
        }

        /// <summary>
        /// 根据产品获取用户权限
        /// </summary>
        public static ResPermissions GetPermission(EProduct aProduct)
        {
            try
            {
                ResPermissions r = null;
                // TryGetValue leaves r at null when the product is absent, so the caller gets null
                // both when the map is null and when the product has no entry.
                if (UserManager.CurrrentPermission != null)
                {
                    UserManager.CurrrentPermission.TryGetValue(aProduct, out r);
                }
                return r;
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("GetPermission", ex);
                return null;
            }
        }

        public static ResGetAccList GetAccountByOID(long aOID)
        {
            try
            {
                if (UserManager.UserAccounts != null)
                {
                    // Find returns the first account whose AccID matches, so with duplicate IDs
                    // the earliest one in the list wins; no match gives null.
                    return UserManager.UserAccounts.Find(a => a.AccID == aOID);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error(ex);
                return null;
            }
        }

        public static List<ResGetAccList> GetAccountList()
        {
            try
            {
                return UserManager.UserAccounts;
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error(ex);
                return null;
            }
        }

        public static System.Windows.Media.Imaging.BitmapImage GetWeixinCode(string aKey)
        {
            try
            {
                // Any exception from the lookup is logged and turned into a null result instead of
                // reaching the caller.
                return UserManager.CurrntWeixinCode[aKey];
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error(ex);
                return null;
            }
        }

        public static void RefreshPermission()
        {
            try
            {

                UserManager.InitPermissions();
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error(ex);
            }
        }


        /// <summary>
        /// 重新登录的时候调用 作为重要服务广播
        /// </summary>
        /// <param name="aAID"></param>
        /// <param name="aToken"></param>
        public static void NotifyRefreshToken(Int64 aAID, string aToken)
        {

            try
            {
                // Exceptions are logged and swallowed, so the caller cannot tell whether the
                // broadcast succeeded.
                LoginManager.SyncNotification(aAID, aToken);
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("NotifyRefreshToken", ex);
            }
        }


        

        public static APIResult GetAccountInfo(ResGetAccList aAccount)
        {
            try
            {
                // The header carries the account's ID and access token with an empty third
                // argument; a null aAccount throws here and the method returns null.
                APIAuthHeader head = new APIAuthHeader(aAccount.AccID, aAccount.AccessToken, "");
                if (head == null)
                {
                    return null;
                }
                var accountService = new AccountService(head);

                Pro.QH360API.Model.Response.AccountResponse.GetInfoType accountInfo = null;
                // The caller receives only the service's APIResult; null means an exception was
                // raised before or during the call.
                return accountService.getInfo(out accountInfo);
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error(ex);
                return null;
            }
        }


        public static List<Pro.QH360API.Model.Response.ReportResponse.AccountDailyItem> GetAccountReport(
            ResGetAccList aAccount, DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType)
        {
            try
            {
                APIResult ret = new APIResult();
                APIAuthHeader head = new APIAuthHeader(aAccount.AccID, aAccount.AccessToken, "");
                if (head == null)
                {
                    return null;
                }
                var reportService = new ReportService(head);

                var reportParam = new Pro.QH360API.Model.Request.ReportRequest.AccountDailyType();
                // Only the calendar date is sent, so the time of day in both bounds is ignored.
                reportParam.startDate = aStartDate.ToString("yyyy-MM-dd");
                reportParam.endDate = aEndDate.ToString("yyyy-MM-dd");

                // EDeviceType values other than All and Mobile fall through to DEVICE_PC, the same
                // as PC itself.
                switch (aDeviceType)
                {
                    case EDeviceType.All:
                        reportParam.type = ReportDeviceType.DEVICE_ALL.ToString();
                        break;
                    case EDeviceType.Mobile:
                        reportParam.type = ReportDeviceType.DEVICE_MOBILE.ToString();
                        break;
                    case EDeviceType.PC:
                        reportParam.type = ReportDeviceType.DEVICE_PC.ToString();
                        break;
                    default:
                        reportParam.type = ReportDeviceType.DEVICE_PC.ToString();
                        break;
                }

                Pro.QH360API.Model.Response.ReportResponse.AccountDailyType report = null;
                var accountInfo = reportService.accountDaily(reportParam, out report);
                // The list is returned only when the status is OK and it holds at least one item;
                // an OK reply with an empty list also yields null, so null covers both failure and
                // no data.
                if (accountInfo  .Status == ResultStatus.OK && report!=null && report.dailyList != null && report.dailyList.Count > 0)
                {
                    return report.dailyList;
                }
                
             
                return null;

            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error(ex);
                return null;
            }
        }



        /// <summary>
        /// iType becomes true when there is no QH360_ALL permission, when the user type is Trial,
        /// or, for Normal and Experience users, when CDate's date is earlier than BDate's or
        /// Details is not a PermissionQH360Edit with LA set; other user types leave it false. An
        /// SSP user gets the negation of iType, any other role gets true, and any exception gives
        /// false.
        /// </summary>
        public static bool UnPurchasedCheck()
        {
            try
            {
                ResPermissions permissions = null;
                // A null permission map throws here, so the method logs the error and returns
                // false.
                if (UserManager.CurrrentPermission.ContainsKey(EProduct.QH360_ALL))
                {
                    permissions = UserManager.CurrrentPermission[EProduct.QH360_ALL];
                }

                bool iType = false;
                if (permissions == null)
                {
                    iType = true;
                }
                else
                {

                    //如果是试用账户
                    if (permissions.UT == EUserType.Trial)
                    {
                        iType = true;
                    }
                    else if (permissions.UT == EUserType.Normal || permissions.UT == EUserType.Experience)
                    {                        
                        // Only the date parts are compared: with CDate one day before BDate the
                        // flag becomes true whatever the times, while the same day with different
                        // times leaves it unchanged.
                        if (permissions.CDate.Date < permissions.BDate.Date)
                        {
                            iType = true;
                        }
                        if (permissions.Details != null)
                        {
                            var qhEditPermission = permissions.Details as Privonex.MainSDK.Models.DetailPermission.PermissionQH360Edit;
                            // A Details object of any other type casts to null and also sets the
                            // flag.
                            if (qhEditPermission == null || !qhEditPermission.LA)
                            {
                                iType = true;
                            }
                        }
                        else
                        {
                            iType = true;
                        }
                    }

                }
                // A null CurrrentUser or User throws here, and the catch returns false.
                if (UserManager.CurrrentUser.User.Role == Privonex.MainSDK.V2.UserRole.SSP)
                {
                    if (iType)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("UnPurchasedCheck", ex);
                return false;
            }
        }

        /// <summary>
        /// Starts from true and only passes false when the QH360_ALL permission's Details is a
        /// PermissionQH360Report with ISRAD false; a missing permission or another Details type
        /// passes true.
        /// </summary>
        public static void ShowReportRightADCheck()
        {
            try
            {
                bool b = true;
                ResPermissions permissions = null;
                if (UserManager.CurrrentPermission.ContainsKey(EProduct.QH360_ALL))
                {
                    permissions = UserManager.CurrrentPermission[EProduct.QH360_ALL];
                }
                if (permissions != null)
                {
                    var remark = permissions.Details as Privonex.MainSDK.Models.DetailPermission.PermissionQH360Report;
                    if (remark != null && !remark.ISRAD)
                    {
                        b = false;
                    }
                }
                ShowReportRightAD(b);
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("ShowReportRightADCheck", ex);
            }
        }
        #endregion 方法
    }


    
}
