/*
 * Tracks and re-establishes login state for the accounts held in UserManager.UserAccounts.
 * CheckLoginStatus is the entry point. It picks a lock object keyed by account or by PA_Name, and
 * CheckLoginStatus2 then tries, in order, the cached status, a check of the stored token through
 * NewLogin, a server-issued token through GetTokenPublic, and finally the interactive
 * ClientLoginWindow through ClientLogin. The static _ULoginResult dictionary holds each account's
 * cached status and is written through SetLoginStatus by the validation, token and sync paths.
 * Each successful token change ends in SyncNotification, which writes the token and app key back
 * onto the shared account entry, marks it logged in and passes it to MianManager.D_RefreshToken.
 */
using Editor.BLL.EditorUser;
using Editor.Domain.Common;
using Privonex.MainSDK;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.MyModels.Acc;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.shenmaapi;
using Privonex.shenmaapi.Api;
using LogHelpers;
using Pro.Common;
using Pro.PlatformShenma;
using Pro.PlatformShenma.Platform.WinLogonAPI;
using Pro.ReportShenmaClient.Config;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UserAccountServices;

namespace Pro.ReportShenmaClient.Manager
{
    /// <summary>
    /// 登录管理
    /// </summary>
    public class LoginManager
    {
        /// <summary>
        /// Cached login status per account ID. True means the token was validated or just issued.
        /// False means the next check can only recover through the dialog, or fails without it. A
        /// missing key means the stored token has not been checked yet.
        /// </summary>
        static ConcurrentDictionary<long, bool> _ULoginResult = new ConcurrentDictionary<long, bool>();

        /// <summary>
        /// Shared by all calls, not kept per account. It is set when a dialog call starts and
        /// cleared when any call finishes. While it is true, callers whose account has a PA_Name
        /// serialize on the PA_Name lock instead of their own account lock.
        /// </summary>
        static bool _IsLocked = false;

        /// <summary>
        /// Lock objects keyed by account ID. The dictionary is also the monitor that
        /// CheckLoginStatus holds while choosing and creating lock objects in both locker
        /// dictionaries, so two callers never create different lock objects for the same key.
        /// </summary>
        static ConcurrentDictionary<long, object> _ULocker = new ConcurrentDictionary<long, object>();

        /// <summary>
        /// Lock objects keyed by PA_Name, so during a dialog call all accounts that share one
        /// PA_Name take the same lock.
        /// </summary>
        static ConcurrentDictionary<string, object> _PALocker = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// 缓存登录状态
        /// </summary>
        /// <param name="aID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool? GetLoginStatus(long aID)
        {
            // Returns null when nothing is cached, which CheckLoginStatus2 reads as "token not yet
            // checked". An exception is logged and reported as false, which sends the caller down
            // the not-logged-in path.
            try
            {
                if (_ULoginResult.ContainsKey(aID))
                    return _ULoginResult[aID];
                else
                    return null;
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 缓存登录状态
        /// </summary>
        /// <param name="aID"></param>
        /// <param name="aResult"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetLoginStatus(long aID, bool aResult)
        {
            try
            {
                // Overwrites any earlier value for the account, so the last writer wins.
                lock (_ULoginResult)
                {
                    _ULoginResult[aID] = aResult;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Returns the login state of one account and logs in again when needed. aShowDlg allows
        /// the interactive dialog and also changes which lock is used, as described on _IsLocked.
        /// The possible outcomes are Success, TokenRefreshed, InconsistentID and Error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CheckLoginResult CheckLoginStatus(long aID, bool aShowDlg)
        {
            // An account that is not in UserAccounts yields Error with no Data, before any lock is
            // taken.
            var _User = UserManager.UserAccounts.Find(m => m.AccID == aID);
            if (_User == null)
            {
                return new CheckLoginResult()
                {
                    ResultType = LoginResultType.Error,
                };
            }
            object myLocker = null;
            lock (_ULocker)
            {
                if (aShowDlg)
                    _IsLocked = true;
                // Example: a dialog call for an account with PA_Name "P" locks _PALocker["P"]. A
                // silent call for the same account, made while no dialog call is running, locks
                // _ULocker[AccID] instead, so the two calls do not exclude each other.
                if (!string.IsNullOrEmpty(_User.PA_Name) && _IsLocked)
                {
                    if (_PALocker.ContainsKey(_User.PA_Name))
                    {
                        myLocker = _PALocker[_User.PA_Name];
                    }
                    else
                    {
                        // The value from MyTools.NewGuid() serves only as a lock object. It is
                        // stored so that later calls for the same key lock the same reference.
                        myLocker = MyTools.NewGuid();
                        _PALocker[_User.PA_Name] = myLocker;
                    }

                }
                else
                {
                    if (_ULocker.ContainsKey(_User.AccID))
                    {
                        myLocker = _ULocker[_User.AccID];
                    }
                    else
                    {
                        myLocker = MyTools.NewGuid();
                        _ULocker[_User.AccID] = myLocker;
                    }
                }
            }
            CheckLoginResult result = new CheckLoginResult()
            {
                ResultType = LoginResultType.Error,
                Data = _User
            };
            // Callers that picked the same lock object run CheckLoginStatus2 one at a time, so
            // callers sharing a key never run two dialogs or token refreshes together.
            lock (myLocker)
            {
                result = CheckLoginStatus2(_User, aShowDlg);
                // Cleared after the check without holding _ULocker. This ends the PA_Name routing
                // for every caller that picks its lock after this point.
                if (_IsLocked)
                {
                    _IsLocked = false;
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static CheckLoginResult CheckLoginStatus2(ResGetAccList _User, bool aShowDlg)
        {
            try
            {
                bool? loginStatus = null;
                // An empty token is cached as false at once. Such an account skips every server
                // call and goes straight to the dialog, or to Error without one.
                if (string.IsNullOrEmpty(_User.AccessToken))
                {
                    loginStatus = false;
                    SetLoginStatus(_User.AccID, false);
                }
                else
                {
                    loginStatus = GetLoginStatus(_User.AccID);
                }
                // A cached true is trusted without contacting the server.
                if (loginStatus == true)
                {
                    return new CheckLoginResult()
                    {
                        ResultType = LoginResultType.Success,
                        Data = _User,
                    };
                }
                else if (loginStatus == false)
                {
                    // A false status never tries NewLogin or GetTokenPublic; only the dialog can
                    // recover it.
                    if (aShowDlg)
                    {
                        var result = ClientLogin(_User.LName, out var loginUser);
                        if (result.Result)
                        {
                            // The dialog may log in a different account. Its AccID is compared, so
                            // the caller learns of the switch through InconsistentID, with the new
                            // account as Data.
                            if (loginUser.AccID == _User.AccID)
                            {
                                return new CheckLoginResult()
                                {
                                    ResultType = LoginResultType.Success,
                                    Data = loginUser,
                                };
                            }
                            else
                            {
                                return new CheckLoginResult()
                                {
                                    ResultType = LoginResultType.InconsistentID,
                                    Data = loginUser,
                                };
                            }
                        }
                        else
                        {
                            return new CheckLoginResult()
                            {
                                ResultType = LoginResultType.Error,
                            };
                        }
                    }
                    else
                    {
                        return new CheckLoginResult()
                        {
                            ResultType = LoginResultType.Error,
                        };
                    }
                }
                // Reaching this point means the status was null. That happens only when the token
                // is non-empty and nothing was cached, so NewLogin checks the stored token first.
                var newLoginUser = new LoginResult();
                if (!string.IsNullOrEmpty(_User.AccessToken))
                {
                    newLoginUser = NewLogin(_User.AccID, _User.AccessToken, _User.AppKey);
                }
                if (newLoginUser.Result)
                {
                    return new CheckLoginResult()
                    {
                        ResultType = LoginResultType.Success,
                        Data = _User,
                    };
                }
                
                // If the stored token is rejected, a fresh token is requested from the server. On
                // success the account is read again from UserAccounts, because SyncNotification
                // has written the new token onto that entry.
                newLoginUser = GetTokenPublic(_User.AccID);
                if (newLoginUser.Result)
                {
                    var data = UserManager.UserAccounts.Find(m => m.AccID == _User.AccID);
                    return new CheckLoginResult()
                    {
                        ResultType = LoginResultType.TokenRefreshed,
                        Data = data,
                    };
                }
                // Both silent paths failed, so the dialog is the last attempt.
                if (aShowDlg)
                {
                    var result = ClientLogin(_User.LName, out var loginUser);
                    if (result.Result)
                    {
                        if (loginUser.AccID == _User.AccID)
                        {
                            return new CheckLoginResult()
                            {
                                ResultType = LoginResultType.Success,
                                Data = loginUser,
                            };
                        }
                        else
                        {
                            return new CheckLoginResult()
                            {
                                ResultType = LoginResultType.InconsistentID,
                                Data = loginUser,
                            };
                        }
                    }
                    else
                    {
                        return new CheckLoginResult()
                        {
                            ResultType = LoginResultType.Error,
                        };
                    }
                }
                else
                {
                    return new CheckLoginResult()
                    {
                        ResultType = LoginResultType.Error,
                    };
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes Error without Data.
                AppLogger.Log.Print.Error(nameof(CheckLoginStatus2), ex);
                return new CheckLoginResult()
                {
                    ResultType = LoginResultType.Error,
                };
            }
        }

        /// <summary>
        /// Shows ClientLoginWindow modally, owned by and centered on the main window, and merges
        /// the returned account into UserAccounts. oData is the account object from the window's
        /// result, not the UserAccounts entry its fields were copied into. On failure only Result
        /// and the first failure's code and message describe the outcome.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LoginResult ClientLogin(string aUserName, out ResGetAccList oData)
        {
            oData = null;
            LoginResult res = new LoginResult();
            try
            {
                ApiResult<object> _LoginResult = new ApiResult<object>();
                ResGetAccList _LoginData = null;
                // The window is created through InvokeHelper.InvokeOnCheck with MianManager.Main,
                // and LoginFromWebBrowser is handed to it as its callback.
                InvokeHelper.InvokeOnCheck(MianManager.Main, () =>
                {
                    try
                    {
                        ClientLoginWindow wnd = new ClientLoginWindow(aUserName, true, LoginFromWebBrowser);
                        wnd.Owner = MianManager.Main;
                        wnd.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        wnd.ShowDialog(true);

                        _LoginResult = wnd.ReturnResult;
                    }
                    catch (Exception ex)
                    {
                        // Errors while creating or showing the window become a SystemError result,
                        // so the check below treats them as a failed login.
                        _LoginResult.status = ResultStatus.SystemError;
                        _LoginResult.header = APIFailureHelper.GetSystemFailure(ex.Message);
                        AppLogger.Log.Print.Error(ex);
                    }
                });

                if (_LoginResult.status == ResultStatus.Normal && _LoginResult.body != null)
                {
                    // A matching entry is updated in place, so references held elsewhere see the
                    // new token. PA_Name is cleared, so later CheckLoginStatus calls for this
                    // account lock by AccID only.
                    _LoginData = (ResGetAccList)_LoginResult.body;
                    ResGetAccList accInfo = UserManager.UserAccounts.Find((ResGetAccList c) => c.AccID == _LoginData.AccID);
                    if (accInfo != null)
                    {
                        accInfo.AccessToken = _LoginData.AccessToken;
                        accInfo.AppKey = _LoginData.AppKey;
                        accInfo.PA_Name = "";
                        accInfo.AccName = _LoginData.AccName;
                        accInfo.ShenmaData.OnlineStatus = _LoginData.ShenmaData.OnlineStatus;
                    }
                    else
                    {
                        // An unknown account is added as the returned object itself.
                        UserManager.UserAccounts.Add(_LoginData);
                    }
                    // Marks the account logged in and passes its token to
                    // MianManager.D_RefreshToken.
                    SyncNotification(new List<ResGetAccList>() { _LoginData });
                    oData = _LoginData;
                    res.Result = true;
                }
                else
                {
                    oData = null;
                    // Only the first failure's code and message are kept.
                    if (_LoginResult.header.Failures != null && _LoginResult.header.Failures.Count > 0)
                    {
                        res.Code = _LoginResult.header.Failures[0].GetFailureCode();
                        res.Message = _LoginResult.header.Failures[0].GetFailureMessage();
                    }
                    res.Result = false;
                }
                return res;
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error(ex);
                res.Message = ex.Message;
                res.Result = false;
                return res;
            }
        }

        /// <summary>
        /// Callback for the login window that turns a LoginResultModel into an account. A known
        /// AccountID is updated in place and returned. An unknown one is first registered through
        /// UserServiceFacade.AddAccountV1 and then returned as a new ResGetAccList, which this
        /// method does not add to UserAccounts itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ApiResult<object> LoginFromWebBrowser(LoginResultModel aLoginData)
        {
            ApiResult<object> res = new ApiResult<object>();
            try
            {
                UserManager.InitPermissions();
                ResGetAccList exist = null;
                if (UserManager.UserAccounts != null)
                {
                    exist = UserManager.UserAccounts.Find((ResGetAccList c) => c.AccID == aLoginData.AccountID);
                }
                if (exist != null)
                {
                    exist.AccID = aLoginData.AccountID;
                    exist.AccName = aLoginData.AccountName;

                    // Example: an empty LoginName with AccountName "abc" gives LName "abc". The
                    // same fallback is used for new accounts below.
                    if (!string.IsNullOrEmpty(aLoginData.LoginName))
                    {
                        exist.LName = aLoginData.LoginName;
                    }
                    else
                    {
                        exist.LName = aLoginData.AccountName;
                    }
                    exist.AccessToken = aLoginData.Token;
                    exist.AppKey = aLoginData.AppKey;
                    exist.PA_Name = "";

                    res.status = ResultStatus.Normal;
                    res.body = exist;

                    return res;
                }

                var mod = new AccAdd();
                mod.Aid = aLoginData.AccountID;
                mod.AName = aLoginData.AccountName;
                if (!string.IsNullOrEmpty(aLoginData.LoginName))
                {
                    mod.LName = aLoginData.LoginName;
                }
                else
                {
                    mod.LName = aLoginData.AccountName;
                }
                mod.Plat = ProductConfig.ProductPlatform;
                mod.Proid = ProductConfig.ProductType;
                mod.LPwd = aLoginData.AccountPassword;

                var ret = UserServiceFacade.AddAccountV1(mod);
                // A failed registration returns SystemError carrying only the first failure,
                // converted to ApiResFailure with its code cast to int.
                if (ret.Status != EResutStatus.Normal)
                {
                    res.status = ResultStatus.SystemError;
                    if (ret.Header != null && ret.Header.Falures != null && ret.Header.Falures.Length > 0)
                    {
                        res.header = new ApiResHeader();
                        res.header.Failures = new List<ApiResFailure>() { new ApiResFailure() { code = (int)ret.Header.Falures[0].Code, message = ret.Header.Falures[0].Mess } };
                    }
                    return res;
                }

                if (exist != null)
                {
                    if (UserManager.UserAccounts != null)
                        UserManager.UserAccounts.RemoveAll((ResGetAccList c) => exist.AccID == c.AccID);
                    BUser.DeleteUserData(exist.AccID);
                }

                res.status = ResultStatus.Normal;
                // The new entry is a main-role account with no parent (PA_ID 0, empty PA_Name),
                // marked IsCloud = 1, with platform and product taken from ProductConfig through
                // mod.
                ResGetAccList newUser = new ResGetAccList();
                newUser.AccessToken = aLoginData.Token;
                newUser.AccID = mod.Aid;
                newUser.AccName = mod.AName;
                newUser.LName = mod.LName;
                newUser.PA_ID = 0;
                newUser.PA_Name = "";
                newUser.Platform = mod.Plat;
                newUser.ARole = AccRole.Main;
                newUser.ProType = mod.Proid;
                newUser.Pwd = aLoginData.AccountPassword;
                newUser.ShenmaData = new ShenmaAttachData();
                newUser.ShenmaData.IsCloud = 1;
                newUser.AppKey = aLoginData.AppKey;
                res.body = newUser;

                UserManager.InitUserInfo();

                return res;
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error(ex);
                res.status = ResultStatus.SystemError;
                res.header = APIFailureHelper.GetSystemFailure(ex.Message);
                return res;
            }
        }

        /// <summary>
        /// Requests a new token from the server for a known account, identified by its ID and
        /// ApiConfig.DefaultClientTag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static LoginResult GetTokenPublic(long aAccountID)
        {
            LoginResult res = new LoginResult();
            try
            {
                // An unknown account is cached as false and rejected without a server call.
                if (UserManager.UserAccounts.Find(m => m.AccID == aAccountID) == null)
                {
                    SetLoginStatus(aAccountID, false);
                    res.Message = "账户非法";
                    res.Result = false;
                    return res;
                }
                GetTokenSM _Acc = new GetTokenSM();
                _Acc.accid = aAccountID;
                _Acc.ak = Privonex.shenmaapi.ApiConfig.DefaultClientTag;
                var _LoginResult = new Privonex.MainSDK.V2.Api.AccService().GetTokenShenma(_Acc);

                if (_LoginResult.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.Normal && _LoginResult.body != null)
                {
                    var _LoginData = _LoginResult.body;
                    // A Normal reply with an empty token returns false but leaves the cached
                    // status untouched.
                    if (_LoginData != null && !string.IsNullOrEmpty(_LoginData.at))
                    {
                        // The new token and app key are written onto the account, and the status
                        // is cached as true, through SyncNotification.
                        SyncNotification(aAccountID, _LoginData.at, _LoginData.ak);

                        res.Result = true;
                        return res;
                    }
                    else
                    {
                        res.Result = false;
                        return res;
                    }
                }
                else
                {
                    // A server error caches false. Later CheckLoginStatus calls then skip straight
                    // to the dialog until a successful login sets the status to true again.
                    SetLoginStatus(aAccountID, false);
                    if (_LoginResult.head != null)
                    {
                        res.Code = _LoginResult.head.s;
                        res.Message = _LoginResult.head.des;
                    }
                    res.Result = false;
                    return res;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error(ex);
                res.Message = ex.Message;
                res.Result = false;
                return res;
            }
        }

        /// <summary>
        /// Checks the stored token by calling getAccountInfo with it; success caches true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static LoginResult NewLogin(long aAccountID, string aToken, string aAppKey)
        {
            LoginResult res = new LoginResult();
            try
            {
                var _User = UserManager.UserAccounts?.Find(m => m.AccID == aAccountID);
                ApiHeader _APIHeader;
                // Accounts with a PA_Name pass their AccName as the fourth ApiHeader argument; all
                // others pass null.
                if (_User != null && !string.IsNullOrEmpty(_User.PA_Name))
                {
                    _APIHeader = new ApiHeader(aAccountID, aToken, aAppKey, _User.AccName);
                }
                else
                {
                    _APIHeader = new ApiHeader(aAccountID, aToken, aAppKey, null);
                }
                var data = new AccountService(_APIHeader).getAccountInfo();
                if (data.status == ResultStatus.Normal)
                {
                    SetLoginStatus(aAccountID, true);
                    res.Result = true;
                    return res;
                }
                else
                {
                    if (data.header.Failures != null && data.header.Failures.Count > 0)
                    {
                        ApiResFailure failure = data.header.Failures[0];
                        // These four codes cache false, so the next CheckLoginStatus goes straight
                        // to the dialog. Within the current call, CheckLoginStatus2 still tries
                        // GetTokenPublic. No code or message is returned for these codes.
                        if (failure.code == 8401 || failure.code == 8402 || failure.code == 8403 || failure.code == 8102)
                        {
                            // 1.无效的授权码;2.无效的token或已过期,token无效的情况属于验证失败;3.每日up接口调用频率达到上限;4.无效的App Key
                            SetLoginStatus(aAccountID, false);
                            res.Result = false;
                            return res;
                        }

                        // Any other failure, for example code 500, leaves the cache unset, so a
                        // later check calls NewLogin again. The first failure's code and message
                        // are returned.
                        if (data.header.Failures != null && data.header.Failures.Count > 0)
                        {
                            res.Code = data.header.Failures[0].GetFailureCode();
                            res.Message = data.header.Failures[0].GetFailureMessage();
                        }
                        res.Result = false;
                        return res;
                    }
                    if (data.header.Failures != null && data.header.Failures.Count > 0)
                    {
                        res.Code = data.header.Failures[0].GetFailureCode();
                        res.Message = data.header.Failures[0].GetFailureMessage();
                    }
                    res.Result = false;
                    return res;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error(ex);
                res.Message = ex.Message;
                res.Result = false;
                return res;
            }
        }
        /// <summary>
        /// Stores a new token and app key on the account with ID aAID and passes it to the list
        /// overload. An unknown ID does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SyncNotification(long aAID, string aToken, string aAppKey)
        {
            try
            {
                var _Account = UserManager.UserAccounts.Find(m => m.AccID == aAID);
                if (_Account == null)
                    return;
                _Account.AccessToken = aToken;
                _Account.AppKey = aAppKey;
                SyncNotification(new List<ResGetAccList>() { _Account });
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error("SyncNotification", ex);
            }
        }
        /// <summary>
        /// For each item, copies its token and app key onto the UserAccounts entry with the same
        /// AccID, caches the status as true and notifies MianManager.D_RefreshToken.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SyncNotification(List<ResGetAccList> aAccList)
        {
            try
            {
                if (aAccList == null || aAccList.Count == 0)
                {
                    return;
                }

                foreach (var item in aAccList)
                {
                    var _Account = UserManager.UserAccounts.Find(m => m.AccID == item.AccID);
                    // An item with no matching account ends the whole method, so the items after
                    // it are not processed. Example: for [A, X, B] where X is unknown, A is
                    // updated and B is not.
                    if (_Account == null)
                        return;
                    _Account.AccessToken = item.AccessToken;
                    _Account.AppKey = item.AppKey;
                    SetLoginStatus(_Account.AccID, true);
                    MianManager.D_RefreshToken(item.AccID, item.AccessToken, item.AppKey);
                }
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error("SyncNotification", ex);
            }
        }

        /// <summary>
        /// Queues a call to SetLogonShenma on the thread pool and returns at once. The caller gets
        /// no result, and errors are only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SyncNotifyService(long aAID, string aLName, string aLPassword)
        {
            System.Threading.ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    var _WebAccService = new Privonex.MainSDK.V2.Api.AccService();
                    SM_Logon _Acc = new SM_Logon();
                    _Acc.uid = aAID;
                    _Acc.ln = aLName;
                    _Acc.pwd = aLPassword;
                    // Nothing is sent when the password is empty.
                    if (!string.IsNullOrEmpty(aLPassword))
                    {
                        _WebAccService.SetLogonShenma(_Acc);
                    }
                }
                catch (Exception ex)
                {
                    AppLogger.Log.Print.Error("", ex);
                }
            });
        }
    }
}
