/*
 * Tracks whether each local account is logged in and recovers a lost login, either by checking the
 * stored access token with the server, by fetching a new token, or by showing a login dialog.
 * CheckLoginStatus is the entry point: it picks a per-account or per-PA_Name lock object, then
 * runs the private check, which reads the cached status in _loginStatus and chooses one of those
 * recovery paths. ClientLogin shows the dialog on the UI thread, and ReciveLogin is the dialog's
 * callback that matches or creates the account. On success, SyncNotification writes the new token
 * into UserManager.UserAccounts, marks the account logged in and calls MianManager.D_RefreshToken.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Pro.PlatformQH360;
using Pro.PlatformQH360.LoginWindow;
using Privonex.MainSDK.Models;
using Editor.BLL.EditorUser;
using Pro.ReportQH360Client.Models;
using System.Windows.Threading;
using Pro.ReportQH360Client.Config;
using Pro.QH360API.Model.Response;
using Pro.QH360API.Services;
using Editor.Domain.Common;
using System.Threading;
using Pro.QH360API.Common;
using System.Runtime.CompilerServices;
using Pro.Common;
using Log = Logging.AppLogger.Log;
using APIFailureHelper = Pro.QH360API.Common.APIFailureHelper;
namespace Pro.ReportQH360Client.Manager
{
    public class LoginManager
    {
        /// <summary>
        /// Cached login state per account ID. True means logged in and false means a new login is
        /// needed. A missing key means unknown, and the check then validates the token with the
        /// server.
        /// </summary>
        private static ConcurrentDictionary<long, bool> _loginStatus = new ConcurrentDictionary<long, bool>();
        /// <summary>
        /// Process-wide flag, set when any caller asks for a dialog and cleared after that check
        /// finishes. While it is set, other callers whose account has a PA_Name also lock by
        /// PA_Name instead of by account ID.
        /// </summary>
        private static bool _showDlgState = false;
        /// <summary>
        /// Lock objects keyed by account ID, created the first time each account is checked. They
        /// let checks for the same account run one at a time.
        /// </summary>
        private static ConcurrentDictionary<long, object> _syncKeys = new ConcurrentDictionary<long, object>();
        /// <summary>
        /// Lock objects keyed by PA_Name, so accounts that share a PA_Name share one lock while a
        /// dialog may be shown.
        /// </summary>
        private static ConcurrentDictionary<string, object> _syncKeys1 = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// Returns the cached state, or null when the account has no entry. If the lookup throws,
        /// it returns false, which callers treat as a known logout and not as unknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool? GetLoginStatus(long aID)
        {
            try
            {
                if (_loginStatus.ContainsKey(aID))
                {
                    return _loginStatus[aID];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                // False, not null, so an error here sends CheckLoginStatus to the branch that can
                // only recover through the dialog.
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetLoginStatus(long aID, bool aResult)
        {
            try
            {
                // Writes are serialized on the dictionary itself. GetLoginStatus reads without
                // taking this lock.
                lock (_loginStatus)
                {
                    _loginStatus[aID] = aResult;
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CheckLoginResult CheckLoginStatus(long aID, bool aShowDlg)
        {
            // An account that is not in the local list fails at once, and the result carries no
            // Data.
            var _User = UserManager.UserAccounts.Find(u => u.AccID == aID);
            CheckLoginResult _Result = new CheckLoginResult();
            if (_User == null)
            {
                _Result.ResultType = LoginResultType.Fail;
                return _Result;
            }
            object _SyncKey = null;
            // Picking and creating the lock object happens under one global lock, so two threads
            // can never create two different keys for the same account or PA_Name.
            lock (_syncKeys)
            {
                if (aShowDlg)
                {
                    _showDlgState = true;
                }
                // Example: accounts 1 and 2 both have PA_Name "X", and account 1 is checked with
                // aShowDlg true. Both accounts then resolve to the same object in _syncKeys1, so
                // only one of them can open a login dialog at a time. If the PA_Name is empty, the
                // AccID key is used even while a dialog is requested.
                if (!string.IsNullOrEmpty(_User.PA_Name) && _showDlgState)
                {
                    if (_syncKeys1.ContainsKey(_User.PA_Name))
                    {
                        _SyncKey = _syncKeys1[_User.PA_Name];
                    }
                    else
                    {
                        _SyncKey = MyTools.NewGuid();
                        _syncKeys1[_User.PA_Name] = _SyncKey;
                    }
                }
                else
                {
                    if (_syncKeys.ContainsKey(_User.AccID))
                    {
                        _SyncKey = _syncKeys[_User.AccID];
                    }
                    else
                    {
                        _SyncKey = MyTools.NewGuid();
                        _syncKeys[_User.AccID] = _SyncKey;
                    }
                }
            }
            _Result = new CheckLoginResult();
            _Result.ResultType = LoginResultType.Fail;
            _Result.Data = _User;
            // Checks for the same key run one after another, so a second caller waits until the
            // first caller's dialog or token refresh is done, and then reads the updated state.
            lock (_SyncKey)
            {
                _Result = CheckLoginStatus(_User, aShowDlg);
                //完成检测登录后，清除状态
                if (_showDlgState)
                {
                    // Clearing the shared flag returns later callers without a dialog request to
                    // per-account locking. Because the flag is global, any finishing check clears
                    // it, including one that did not set it.
                    _showDlgState = false;
                }
            }
            return _Result;
        }

        /// <summary>
        /// 检查登陆状态
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static CheckLoginResult CheckLoginStatus(Privonex.MainSDK.Models.ResGetAccList aUser, bool aShowDlg)
        {
            try
            {
                var _User = aUser;
                bool? _Status = null;
                if (string.IsNullOrEmpty(_User.AccessToken))
                {
                    _Status = false;
                    SetLoginStatus(_User.AccID, false);
                }
                else
                {
                    _Status = GetLoginStatus(_User.AccID);
                }
                if (_Status == true)
                {
                    return new CheckLoginResult()
                    {
                        ResultType = LoginResultType.Success,
                        Data = _User
                    };
                }
                
                else if (_Status == false)
                {
                    if (aShowDlg)
                    {
                        LoginResult _ClientLoginResult = ClientLogin(_User.LName, out Privonex.MainSDK.Models.ResGetAccList _ClientLoginData);
                        if (_ClientLoginResult.Result)
                        {
                            // The dialog may log in a different account than the one asked for.
                            // That is reported as Failed_Not_Current with the other account's
                            // data, and the cached state of the requested account is left
                            // unchanged.
                            if (_ClientLoginData.AccID == _User.AccID)
                            {
                                return new CheckLoginResult()
                                {
                                    ResultType = LoginResultType.Success,
                                    Data = _ClientLoginData
                                };
                            }
                            else
                            {
                                return new CheckLoginResult()
                                {
                                    ResultType = LoginResultType.Failed_Not_Current,
                                    Data = _ClientLoginData
                                };
                            }
                        }
                        else
                        {
                            return new CheckLoginResult()
                            {
                                ResultType = LoginResultType.Fail
                            };
                        }
                    }
                    else
                    {
                        return new CheckLoginResult()
                        {
                            ResultType = LoginResultType.Fail
                        };
                    }
                }
                else
                {
                    
                    // This branch is reached only with a non-empty token, because an empty token
                    // already set the state to false above. The check keeps _Result false if it
                    // ever is empty.
                    LoginResult _Result = new LoginResult();
                    if (!string.IsNullOrEmpty(_User.AccessToken))
                    {
                        //直接校验accesstoken的有效性
                        _Result = CheckLoginByAccessToken(_User.AccID, _User.AccessToken);
                    }
                    if (_Result.Result)
                    {
                        return new CheckLoginResult()
                        {
                            ResultType = LoginResultType.Success,
                            Data = _User
                        };
                    }
                    else
                    {
                        // Reached when the token is invalid or the server check failed. An expired
                        // token (codes 80101 or 80102) has already been recorded as false by this
                        // point, but a successful refresh here records it as true again through
                        // SyncNotification.
                        _Result = GetUserTokenByAccessToken(_User.AccID);
                        if (_Result.Result)
                        {
                            // The account is looked up again so that Data holds the entry
                            // SyncNotification just updated with the new token.
                            var _UserNow = UserManager.UserAccounts.Find(u => u.AccID == _User.AccID);
                            return new CheckLoginResult()
                            {
                                ResultType = LoginResultType.Success_NewAccessToken,
                                Data = _UserNow
                            };
                        }
                        else if (aShowDlg)
                        {
                            _Result = ClientLogin(_User.LName, out Privonex.MainSDK.Models.ResGetAccList _ClientLoginData);
                            if (_Result.Result)
                            {
                                if (_ClientLoginData.AccID == _User.AccID)
                                {
                                    return new CheckLoginResult()
                                    {
                                        ResultType = LoginResultType.Success,
                                        Data = _ClientLoginData
                                    };
                                }
                                else
                                {
                                    return new CheckLoginResult()
                                    {
                                        ResultType = LoginResultType.Failed_Not_Current,
                                        Data = _ClientLoginData
                                    };
                                }
                            }
                            else
                            {
                                return new CheckLoginResult()
                                {
                                    ResultType = LoginResultType.Fail
                                };
                            }
                        }
                        else
                        {
                            return new CheckLoginResult()
                            {
                                ResultType = LoginResultType.Fail
                            };
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error("CheckLoginStatus", ex);
                return new CheckLoginResult()
                {
                    ResultType = LoginResultType.Fail
                };
            }
        }

        /// <summary>
        /// Shows the login dialog owned by the main window and then stores the account it returns.
        /// A known account gets its token, name and online status copied in, and an unknown one is
        /// added to UserManager.UserAccounts. Both are then marked logged in through
        /// SyncNotification. oData is null on every failure path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LoginResult ClientLogin(string aUserName, out ResGetAccList oData)
        { 
            oData = null;
            LoginResult _Result = new LoginResult();
            try
            {
                var _LoginResult = new APIResult();
                Privonex.MainSDK.Models.ResGetAccList _LoginData = null;
                InvokeHelper.InvokeOnCheck(MianManager.Main, () =>
                {
                    try
                    {
                        // ReciveLogin is passed as the dialog's callback. The result it builds is
                        // what ReturnResult carries back here.
                        OAuthLoginWindow _LoginWindow = new OAuthLoginWindow(aUserName, ReciveLogin);
                        _LoginWindow.Owner = MianManager.Main;
                        _LoginWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        _LoginWindow.ShowDialog();
                        _LoginResult = _LoginWindow.ReturnResult;
                    }
                    catch (Exception ex)
                    {
                        // Dialog errors are turned into a failed APIResult, so the code below
                        // reports them through Code and Message instead of throwing.
                        _LoginResult.Status = ResultStatus.Fail;
                        _LoginResult.Failures = new List<FailureItem>() { new FailureItem() { message = ex.Message } };
                        Log.Print.Error(ex);
                    }
                }, DispatcherPriority.Normal);
                
                if (_LoginResult.Status == ResultStatus.OK && _LoginResult.Data != null)
                {
                    _LoginData = (Privonex.MainSDK.Models.ResGetAccList)_LoginResult.Data;
                    //登录成功后设置用户信息
                    var _User = UserManager.UserAccounts.Find(u => u.AccID == _LoginData.AccID);
                    if (_User != null)
                    {
                        _User.AccessToken = _LoginData.AccessToken;
                        // Clearing PA_Name means later CheckLoginStatus calls for this account
                        // lock by account ID and no longer share the PA_Name lock.
                        _User.PA_Name = "";
                        _User.AccName = _LoginData.AccName;
                        _User.QH360Data.OnlineStatus = _LoginData.QH360Data.OnlineStatus;
                    }
                    else
                    {
                        // Accounts created by ReciveLogin are not added to the list there; this
                        // line is where they join UserManager.UserAccounts.
                        UserManager.UserAccounts.Add(_LoginData);
                    }
                    SyncNotification(new List<ResGetAccList>() { _LoginData });
                    oData = _LoginData;
                    _Result.Result = true;
                }
                else
                {
                    oData = null;
                    // Code and message come from the dialog's failure list, so an exception inside
                    // the dialog shows up here as its message text.
                    _Result.Code = APIFailureHelper.GetFailureCode(_LoginResult.Failures);
                    _Result.Message = APIFailureHelper.GetFailureMessage(_LoginResult.Failures);
                    _Result.Result = false;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                _Result.Message = ex.Message;
                _Result.Result = false;
                return _Result;
            }

        }

        
        /// <summary>
        /// Handles the credentials returned by the login dialog. Permissions are initialised first.
        /// An account already in the local list is updated in place and returned. Otherwise a new
        /// account is created through BUser.CreateAccount, and an unsaved ResGetAccList built from
        /// it is returned for ClientLogin to add.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static APIResult ReciveLogin(Pro.PlatformQH360.ClientLoginModel aLoginData)
        {
            APIResult _Result = new APIResult();
            try
            {
                Privonex.MainSDK.Models.ResGetAccList exist = null;

                UserManager.InitPermissions();

                if (UserManager.UserAccounts != null)
                {
                    exist = UserManager.UserAccounts.Find((c => c.AccID == aLoginData.accountinfo.uid));
                }

                if (exist != null)
                {
                    exist.AccID = aLoginData.accountinfo.uid;
                    exist.AccName = aLoginData.accountinfo.userName;

                    // LName falls back to the account's user name. Example: login_name "" and
                    // userName "abc" give LName "abc".
                    if (!string.IsNullOrEmpty(aLoginData.login_name))
                    {
                        exist.LName = aLoginData.login_name;
                    }
                    else
                    {
                        exist.LName = aLoginData.accountinfo.userName;
                    }

                    exist.AccessToken = aLoginData.access_token;
                    exist.PA_Name = "";
                    _Result.Status = ResultStatus.OK;
                    _Result.Failures = null;
                    _Result.Data = exist;
                    return _Result;
                }

                var _Account = new Privonex.MainSDK.V2.MyModels.User.AccAdd();
                _Account.Aid = aLoginData.accountinfo.uid;
                _Account.AName = aLoginData.accountinfo.userName;

                if (!string.IsNullOrEmpty(aLoginData.login_name))
                {
                    _Account.LName = aLoginData.login_name;
                }
                else
                {
                    _Account.LName = aLoginData.accountinfo.userName;
                }
                _Account.Plat = ProductConfig.ProductPlatform;
                _Account.Proid = ProductConfig.ProductType;
                _Account.LPwd = aLoginData.login_password;

                var _MainResult = Editor.BLL.EditorUser.BUser.CreateAccount(_Account);
                if (_MainResult.Status != Privonex.MainSDK.EResutStatus.OK)
                {
                    _Result.Status = ResultStatus.Fail;
                    _Result.Failures = new List<FailureItem>();
                    var _Failures = new FailureItem();
                    // Only the first failure entry is copied. If the header has none, the failure
                    // item keeps default values.
                    if (_MainResult.Header != null && _MainResult.Header.Falures != null && _MainResult.Header.Falures.Length > 0)
                    {
                        _Failures.code = _MainResult.Header.Falures[0].Code;
                        _Failures.desc = _MainResult.Header.Falures[0].Mess;
                    }
                    _Result.Failures.Add(_Failures);
                    return _Result;
                }

                _Result.Status = ResultStatus.OK;
                _Result.Failures = null;

                var _Item = new Privonex.MainSDK.Models.ResGetAccList();
                _Item.AccessToken = aLoginData.access_token;
                _Item.AccID = _Account.Aid;
                _Item.AccName = _Account.AName;
                _Item.LName = _Account.LName;
                _Item.PA_ID = 0;
                _Item.PA_Name = "";
                _Item.Platform = _Account.Plat;
                _Item.ProType = _Account.Proid;

                // New accounts always start with the BasicManager role, PA_ID 0, an empty PA_Name,
                // and IsCloud set to 1.
                _Item.ARole = Privonex.MainSDK.Models.AccRole.BasicManager;
                _Item.Pwd = aLoginData.login_password;
                _Item.QH360Data = new QH360AttachData();
                _Item.QH360Data.IsCloud = 1;
                if (string.IsNullOrEmpty(_Item.AccessToken))
                {
                    _Item.AccessToken = aLoginData.access_token;
                }
                _Result.Data = _Item;

                // User info is reloaded only after an account is created. The existing-account
                // path returns before this line.
                UserManager.InitUserInfo();
                return _Result;
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                _Result.Status = ResultStatus.Fail;
                _Result.Failures = new List<FailureItem>();
                var _Failures = new FailureItem();
                _Failures.code = 0;
                _Failures.desc = ex.Message;
                _Result.Failures.Add(_Failures);
                return _Result;
            }
        }

        /// <summary>
        /// Asks the account service for a new token for this account on behalf of the current user.
        /// On success, SyncNotification stores the token and marks the account logged in. On a
        /// service error the account is marked logged out and its OnlineStatus is set to 10000, so
        /// the caller must use the dialog to recover. Code and Message come from the response head
        /// when there is one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static LoginResult GetUserTokenByAccessToken(long aAccountID)
        {
            LoginResult _Result = new LoginResult();
            try
            {
                var _AccModel = UserManager.UserAccounts.Find(c => c.AccID == aAccountID);
                if (_AccModel == null)
                {
                    // With no local account there is nothing to refresh, so the state is recorded
                    // as logged out.
                    SetLoginStatus(aAccountID, false);
                    _Result.Message = "本地不存在要登录账号";
                    _Result.Result = false;
                    return _Result;
                }
                var _RestQH360Token = new Privonex.MainSDK.V2.Api.AccService().GetTokenDianjing(new Privonex.MainSDK.V2.MyModels.Acc.GetTokenDJ()
                {
                    accid = aAccountID,
                    userid = UserManager.CurrrentUser.User.Uid
                });
                if (_RestQH360Token.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.OK && _RestQH360Token.body != null)
                {
                    var item = _RestQH360Token.body;
                    if (item != null)
                    {
                        // The token field at of the response body becomes the account's new access
                        // token.
                        SyncNotification(aAccountID, item.at);
                        _Result.Result = true;
                        return _Result;
                    }
                    else
                    {
                        _Result.Result = false;
                        return _Result;
                    }
                }
                else
                {
                    //从webapi获取的token失败,则需要重新登录
                    SetLoginStatus(aAccountID, false);
                    _AccModel.QH360Data.OnlineStatus = 10000;
                    if (_RestQH360Token.head != null)
                    {
                        _Result.Code = _RestQH360Token.head.s;
                        _Result.Message = _RestQH360Token.head.des;
                    }
                    _Result.Result = false;
                    return _Result;
                }

            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                _Result.Message = ex.Message;
                _Result.Result = false;
                return _Result;
            }
        }

        /// <summary>
        /// 使用AccessToken直接测试是否有效
        /// </summary>
        /// <param name="aAccountID"></param>
        /// <param name="aAccessToken"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static LoginResult CheckLoginByAccessToken(long aAccountID, string aAccessToken)
        {
            // Validates the token by calling getInfoForTest with an auth header built from the
            // account ID and token. The three outcomes set the cache differently: OK records true,
            // codes 80101 and 80102 record false, and any other failure or exception records
            // nothing, so the state stays unknown and the next check calls the server again.
            LoginResult _Result = new LoginResult();

            try
            {
                var _RequestHeader = new APIAuthHeader();
                // The account ID is sent as its decimal string, and the third header value is left
                // empty.
                _RequestHeader.SetValue(aAccountID.ToString(), aAccessToken, "");
                var _AccountService = new AccountService(_RequestHeader);
                AccountResponse.GetInfoType _GetInfoResult = null;
                var _ApiResult = _AccountService.getInfoForTest(ref _GetInfoResult);
                if (_ApiResult.Status == ResultStatus.OK)
                {
                    SetLoginStatus(aAccountID, true);
                    _Result.Result = true;
                    return _Result;
                }
                else if (_ApiResult.ResultCode == 80101 || _ApiResult.ResultCode == 80102)
                {
                    //Expire
                    SetLoginStatus(aAccountID, false);
                    _Result.Result = false;
                    return _Result;
                }
                else
                {
                    // Other failures do not change the cached state, so a passing server error
                    // does not count as a logout.
                    _Result.Code = APIFailureHelper.GetFailureCode(_ApiResult.Failures);
                    _Result.Message = APIFailureHelper.GetFailureMessage(_ApiResult.Failures);
                    _Result.Result = false;
                    return _Result;
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
                _Result.Message = ex.Message;
                _Result.Result = false;
                return _Result;
            }
        }

        #region 通知服务

        /// <summary>
        /// Stores a token for one account and passes it to the list version. An unknown account ID
        /// is ignored without logging.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SyncNotification(long aAID, string aToken)
        {
            try
            {
                var _User = UserManager.UserAccounts.Find(u => u.AccID == aAID);
                if (_User == null)
                {
                    return;
                }
                _User.AccessToken = aToken;
                SyncNotification(new List<ResGetAccList>() { _User });
            }
            catch (Exception ex)
            {
                Log.Print.Error("SyncNotification", ex);
            }

        }

        /// <summary>
        /// For each account it copies the token into the local entry, marks the account logged in,
        /// and calls MianManager.D_RefreshToken with the account ID and token. A null or empty list
        /// does nothing.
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
                    var _User = UserManager.UserAccounts.Find(u => u.AccID == item.AccID);
                    if (_User == null)
                    {
                        // This return ends the whole loop, so accounts later in the list are not
                        // processed once one is missing locally.
                        return;
                    }
                    _User.AccessToken = item.AccessToken;
                    SetLoginStatus(_User.AccID, true);
                    MianManager.D_RefreshToken(item.AccID, item.AccessToken);
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error("SyncNotification", ex);
            }

        }

        /// <summary>
        /// Sends the account's login name and password to the account service on a thread-pool
        /// thread and returns at once. The caller never learns whether it worked, and errors are
        /// only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SyncNotifyService(long aAID, string aLName, string aLPassword)
        {
            System.Threading.WaitCallback _callBack = new WaitCallback((o) =>
            {
                try
                {
                    Privonex.MainSDK.V2.Api.AccService _AccService = new Privonex.MainSDK.V2.Api.AccService();

                    Privonex.MainSDK.V2.MyModels.Acc.DJ_Logon _LogonModel = new Privonex.MainSDK.V2.MyModels.Acc.DJ_Logon();
                    _LogonModel.uid = aAID;
                    _LogonModel.ln = aLName;
                    _LogonModel.pwd = aLPassword;
                    // An empty or null password means nothing is sent, even though the model is
                    // still built.
                    if (!string.IsNullOrEmpty(aLPassword))
                    {
                        _AccService.SetLogonDianjing(_LogonModel);
                    }
                }
                catch (Exception ex)
                {
                    Log.Print.Error("Error", ex);
                }
            });

            // Work runs on the thread pool, so it can finish after this method returns and in any
            // order relative to other calls.
            ThreadPool.QueueUserWorkItem(_callBack);
        }
        #endregion
    }
}
