/*
 * Acts as a static bridge between the hosting application and the report window. Host calls on the
 * F_ methods are forwarded to the internal Action hooks at the bottom of the class, which code
 * elsewhere subscribes to; a hook left null makes its call a no-op. The selected account is held
 * in CurrentUser and mirrored into BGlobalConfig.CurrentUser, and its id is saved through
 * ReportSettingManager, with -1 meaning no selection. ToInitControl must run before
 * ToLoadControlData and the back-task methods, because they use ReportMainControl.
 */
extern alias EditorApp;
using System;
using Report.Model.Log;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Report.MainReport.CustomProgressBar;
using Report.MainReport.Log;
using Privonex.MainSDK.V2.MyModels.User;
using Report.Bll.BCommons;
using Report.Bll.BLLManager;
using Report.Bll.UpdateDB;
using Report.ExControls.Windows;
using Report.Model.Common;
using Editor.Domain.Common;
using InvokeHelper = Report.Model.Common.InvokeHelper;
using Report.Model.CommEnum;
using System.Threading;
using EditorApp::Editor.Application.CustomControls.CustomProgressBar;
using EditorApp::Pro.ExControls.Windows;
using Editor.Domain.CommEnum;

namespace Report.MainReport.Manage
{
    public class MainManager
    {
        /// <summary>
        /// Set only by ToInitControl; the back-task methods dereference it, so they throw
        /// NullReferenceException until it is set.
        /// </summary>
        public static ReportMain ReportMainControl;
        public static Func<bool> F_Report_GetIsGuest;
        public static Action F_Report_GuestBinding;
        public static void F_Report_RefreshToken(long aAID, string aToken)
        {
            try
            {
                // A token for any account other than the current user is ignored, and nothing
                // changes while no user is set.
                if (BGlobalConfig.CurrentUser != null && BGlobalConfig.CurrentUser.Aid == aAID)
                {
                    BGlobalConfig.CurrentUser.AToken = aToken;
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(StringTable.oNcTIuYqTk(31800), ex);
            }
        }

        /// <summary>
        /// Does the same as F_Report_PaymentComplate: both raise OnPaymentComplete and log under
        /// the same message id.
        /// </summary>
        public static void F_ReportCenter_PaymentComplate()
        {
            try
            {
                if (OnPaymentComplete != null)
                {
                    OnPaymentComplete();
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(StringTable.oNcTIuYqTk(31846), ex);
            }
        }

        public static void F_Report_PaymentComplate()
        {
            try
            {
                if (OnPaymentComplete != null)
                {
                    OnPaymentComplete();
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(StringTable.oNcTIuYqTk(31846), ex);
            }
        }

        /// <summary>
        /// Unlike the other overloads, this one has no try block, so an exception thrown by the
        /// subscriber reaches the caller; it returns true whether or not a subscriber exists.
        /// </summary>
        public static bool F_Report_DeleteAccount(List<long> arg)
        {
            if (OnAccountIdsDeleted != null)
            {
                OnAccountIdsDeleted(arg);
            }
            return true;
        }

        public static bool F_Report_DeleteAccount(Dictionary<string, List<long>> aDic)
        {
            try
            {
                if (OnAccountsDeleted != null)
                {
                    OnAccountsDeleted(aDic);
                }

                return true;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(StringTable.oNcTIuYqTk(31910), ex);
                return false;
            }
        }

        /// <summary>
        /// Returns true even with no subscriber; false only when the OnAccountsChanged handler
        /// throws.
        /// </summary>
        public static bool F_Report_DeleteAccount()
        {
            try
            {
                if (OnAccountsChanged != null)
                {
                    OnAccountsChanged();
                }

                return true;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns true for every id.
        /// </summary>
        public static bool F_Report_CheckDeleteAccount(long aID)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        public static void F_Report_AddAccount(List<ResAccList> aAccList)
        {
            // A null or empty list is ignored. Otherwise OnAccountAdded is raised once for each
            // entry, in list order.
            if (aAccList != null && aAccList.Count > 0)
            {
                foreach (ResAccList t in aAccList)
                {
                    if (OnAccountAdded != null)
                    {
                        OnAccountAdded(t);
                    }
                }
            }
        }
        /// <summary>
        /// Returns false when no guest callback is registered or when it throws, so an unknown
        /// state counts as not guest.
        /// </summary>
        public static bool IsGuest()
        {
            try
            {
                if (F_Report_GetIsGuest != null)
                {
                    return F_Report_GetIsGuest();
                }
                return false;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(StringTable.oNcTIuYqTk(31972), ex);
                return false;
            }
        }

        public static DBKey CurrentDBKey { get; set; }

        public static bool ToLoadConfig(String aUserIndex)
        {
            try
            {
                // Assigns AccountManager.GetAccountByID to BGlobalConfig.GetAccountByOID, so the
                // lookup through BGlobalConfig uses the account manager.
                BGlobalConfig.GetAccountByOID = AccountManager.GetAccountByID;
                return true;
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
                return false;
            }
        }

        public static bool ToInitControl(ReportMain aReportWindow)
        {
            try
            {
                ReportMainControl = aReportWindow;
                return true;
            }
            catch (Exception ex)
            {
                ReportLog.Report.Print.Error(ex);
                return false;
            }
        }

        public static bool ToLoadControlData()
        {
            try
            {
                // The current account is picked and stored before the loading dialog opens, so
                // CurrentUser is already set while the database update runs.
                ResAccList tUser = GetCurrentUser();
                if (tUser != null)
                {
                    ToSelectAccount(tUser.Aid);
                }
                TaskProgressBar tLoadingProgress = new TaskProgressBar(new TaskCommand(null, StringTable.oNcTIuYqTk(31990), delegate (TaskCommand aComm, object[] aObj)
                {
                    try
                    {
                        // When the update fails, the message and exit are sent through
                        // ReportMainControl to its dispatcher, and the process ends with exit code
                        // 1.
                        if (!UpdateDBHelper.ToUpdateDB(AccountManager.GetAccountList()))
                        {
                            InvokeHelper.Invoke(ReportMainControl, delegate
                            {
                                MessageDialog.Show(StringTable.oNcTIuYqTk(36056));
                                Environment.Exit(1);
                            }, DispatcherPriority.Normal);
                        }
                        // The expiry checks run on a pool thread after a 100 ms pause.
                        // Left7DaysCheck runs only when ExpiredCheck returns true.
                        ThreadPool.QueueUserWorkItem(delegate (object o)
                        {
                            Thread.Sleep(100);
                            if (!CheckManager.ExpiredCheck())
                            {
                                return;
                            }
                            CheckManager.Left7DaysCheck();
                        });
                        return;
                    }
                    catch (Exception ex)
                    {
                        ReportLog.Report.Print.Error(ex);
                        return;
                    }
                    finally
                    {
                        // The command is marked complete on every path, including after an
                        // exception has been logged.
                        aComm.Complate(true, null, "", 0);
                    }
                }, ETaskType.normal, true), false, false, true);
                tLoadingProgress.ShowDialog();

                return true;
            }
            catch (Exception ex2)
            {
                ReportLog.Report.Print.Error(ex2);
                return false;
            }
        }

        public static ResAccList CurrentUser { get; set; }

        /// <summary>
        /// Returns null when AccountManager.GetAccountList is unset or throws, so callers must
        /// check for null as well as for an empty list.
        /// </summary>
        public static List<ResAccList> GetOnlineAccountList()
        {
            try
            {
                List<ResAccList> t = null;
                if (AccountManager.GetAccountList != null)
                {
                    t = AccountManager.GetAccountList();
                }
                return t;
            }
            catch (Exception)
            {
                ReportLog.Report.Print.Error(StringTable.oNcTIuYqTk(32010));
                return null;
            }
        }

        private static void SaveAndLoadSetUser(ResAccList aAccList)
        {
            try
            {
                // A non-null account is saved and set in both CurrentUser and
                // BGlobalConfig.CurrentUser. Null saves -1 and clears only CurrentUser;
                // BGlobalConfig.CurrentUser keeps its old value.
                if (aAccList != null)
                {
                    ReportSettingManager.SaveIsSelectSetting(aAccList.Aid);
                    CurrentUser = aAccList;
                    BGlobalConfig.CurrentUser = aAccList;
                    return;
                }
                ReportSettingManager.SaveIsSelectSetting(-1L);
                CurrentUser = null;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Prefers the saved selection. If none is saved (-1) or its id is not in the list, it
        /// takes the account whose AName sorts first. Example: saved id 5, list holding "B" (id 2)
        /// and "A" (id 3) → 5 is not found, the list sorts to A, B, and id 3 is returned.
        /// </summary>
        private static ResAccList GetCurrentUser()
        {
            try
            {
                ResAccList tCurrUser = null;
                List<ResAccList> tList = GetOnlineAccountList();
                if (tList != null && tList.Count > 0)
                {
                    long _IsSelect = ReportSettingManager.LoadIsSelectSetting();
                    if (_IsSelect != -1L)
                    {
                        tCurrUser = tList.Find((ResAccList u) => u.Aid == _IsSelect);
                        if (tCurrUser != null)
                        {
                            return tCurrUser;
                        }
                    }
                    // Sorts the list returned by GetOnlineAccountList in place. string.Compare is
                    // culture-sensitive and puts a null AName before any text.
                    tList.Sort(delegate (ResAccList x, ResAccList y)
                    {
                        return string.Compare(x.AName, y.AName);
                    });
                    tCurrUser = tList[0];
                    return tCurrUser;
                }
                return null;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// A null id, or an id the account manager cannot resolve, leaves the current selection and
        /// the saved setting as they were.
        /// </summary>
        public static void ToSelectAccount(long? aID, List<long> aSelectIndex = null)
        {
            try
            {
                if (aID != null)
                {
                    ResAccList tUser = AccountManager.GetAccountByID(aID.Value);
                    if (tUser != null)
                    {
                        SaveAndLoadSetUser(tUser);
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// These three calls forward directly to the report window and need ToInitControl to have
        /// run first.
        /// </summary>
        public static void AddBackTask(TaskCommand command)
        {
            ReportMainControl.AddBackTask(command);
        }

        public static void RemoveBackTask(TaskCommand aComm)
        {
            ReportMainControl.RemoveBackTask(aComm);
        }

        public static void ReturenBackTask(TaskCommand aComm)
        {
            ReportMainControl.ReturenBackTask(aComm);
        }
        /// <summary>
        /// Raises OnRightAdVisibilityChanged with the given flag; nothing happens when no handler
        /// is subscribed.
        /// </summary>
        public static void ShowReportRightAD(bool b)
        {
            if (OnRightAdVisibilityChanged != null)
            {
                OnRightAdVisibilityChanged(b);
            }
        }
        /// <summary>
        /// Each hook is null until a subscriber assigns it, and every method above checks for null
        /// before invoking one.
        /// </summary>
        internal static Action<ResAccList> OnAccountAdded;

        internal static Action<List<long>> OnAccountIdsDeleted;

        internal static Action<List<long>> OnAccountIdsSelected;

        internal static Action<Dictionary<string, List<long>>> OnAccountsDeleted;

        internal static Action<bool> OnRightAdVisibilityChanged;

        internal static Action OnPaymentComplete;

        internal static Action OnAccountsChanged;
    }
}
