/*
 * Keeps QH360 accounts signed in. CheckLoginStatus takes one account id, tests its stored token,
 * tries a server-side token refresh if the test fails, and can then show a login dialog. Accounts
 * with an empty ParName take the client path, keyed by Aid. The rest take the agent path, keyed by
 * ParName, where one refresh renews the tokens of every child account of that agent. Static
 * dictionaries hold per-account login flags, per-client and per-agent refresh permission, and lock
 * objects. The login callbacks given to the dialog register accounts, write the UserManager lists
 * and save agent credentials that later refreshes read back.
 */
using AccountSync;
using Editor.Domain.Common;
using Jw.Common;
using Privonex.Loginapi.LoginQH360;
using Privonex.Loginapi.LoginQH360.Model;
using Privonex.Loginapi.Model;
using Privonex.Loginapi.MyEnum;
using Privonex.MainSDK.ControlPkg.Common;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.Acc;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model;
using Pro.EditorQH360Enterprise.Common;
using Pro.EditorQH360Enterprise.Config;
using Pro.EditorQH360Enterprise.Controls.Account;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;
using EPlatform = Privonex.MainSDK.V2.MyEnums.EPlatform;
using AccRole = Privonex.MainSDK.Models.AccRole;

namespace Pro.EditorQH360Enterprise.Manager
{
    /// <summary>
    /// Every member is static, so all state here is process-wide and shared by every window and
    /// thread that calls in. The refresh paths take a per-account or per-agent lock before touching
    /// it; the login callbacks write the same dictionaries without taking one.
    /// </summary>
    public class LoginManager
    {
        #region user  status

        /// <summary>
        /// Three-state login flag per account id: true after a login or refresh succeeded, false if
        /// a caller stored it, no entry when nothing is known. Every call in this class stores
        /// true; SetLoginStatus is public, so false can only come from elsewhere.
        /// </summary>
        private static SafeDictionary<long, bool> _LoginStatusDic = new SafeDictionary<long, bool>();
        /// <summary>
        /// Per-Aid permission to call _RefreshToken. A missing entry counts as allowed. One failed
        /// refresh stores false, so later checks for that account skip the server call until a
        /// successful login sets it back to true.
        /// </summary>
        private static SafeDictionary<long, bool> _ClientRefreshStatus = new SafeDictionary<long, bool>();
        /// <summary>
        /// Refresh permission for the agent path, keyed by the agent name (ParName), so one flag is
        /// shared by all child accounts of that agent.
        /// </summary>
        private static SafeDictionary<string, bool> _ManagerRefreshStatus = new SafeDictionary<string, bool>();
        /// <summary>
        /// Lock objects handed out by GetLockKey: one per agent name here, so every child account
        /// of an agent is refreshed one at a time, and one per client Aid in _ClientLockDic.
        /// </summary>
        private static SafeDictionary<string, object> _AgentLockDic = new SafeDictionary<string, object>();
        private static SafeDictionary<long, object> _ClientLockDic = new SafeDictionary<long, object>();
        /// <summary>
        /// Guards the check-then-insert in GetLockKey, so two threads asking for the same key
        /// cannot each create and use a different lock object.
        /// </summary>
        private static object _AgentLock = Jw.Common.MyGuid.NewGuid();
        /// <summary>
        /// Returns the stored flag, or null when the id was never recorded; the refresh paths treat
        /// null as "test the token first". An exception is logged and becomes false, which those
        /// paths handle like a refused login rather than an unknown one.
        /// </summary>
        public static bool? GetLoginStatus(long aID)
        {
            try
            {
                bool? _tempStatus = null;
                if (_LoginStatusDic.ContainsKey(aID))
                {
                    _tempStatus = _LoginStatusDic[aID];
                }
                else
                {
                    _tempStatus = null;
                }
                return _tempStatus;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19300), ex);//登录状态获取异常
                return false;
            }
        }
        /// <summary>
        /// Overwrites any earlier flag for the id; an exception is logged and not rethrown.
        /// </summary>
        public static void SetLoginStatus(long aID, bool aResult)
        {
            try
            {
                _LoginStatusDic[aID] = aResult;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19332), ex);
            }
        }
        /// <summary>
        /// Defaults to true for an id with no entry, so the first refresh for any client is always
        /// attempted. An exception yields false and blocks the refresh for that call.
        /// </summary>
        public static bool GetClientRefreshStatus(long aID)
        {
            try
            {
                bool _tempStatus = false;
                if (_ClientRefreshStatus.ContainsKey(aID))
                {
                    _tempStatus = _ClientRefreshStatus[aID];
                }
                else
                {
                    _tempStatus = true;
                }
                return _tempStatus;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19364), ex);//刷新状态获取异常
                return false;
            }
        }
        public static void SetClientRefreshStatus(long aID, bool aResult)
        {
            try
            {
                _ClientRefreshStatus[aID] = aResult;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19332), ex);
            }
        }
        /// <summary>
        /// Same rule for the agent path: an agent name never recorded may refresh, a stored false
        /// blocks it, and an exception gives false.
        /// </summary>
        public static bool GetManagerRefreshStatus(string aAgentName)
        {

            try
            {
                bool _tempStatus = false;
                if (_ManagerRefreshStatus.ContainsKey(aAgentName))
                {
                    _tempStatus = _ManagerRefreshStatus[aAgentName];
                }
                else
                {
                    _tempStatus = true;
                }
                return _tempStatus;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19412), ex);//刷新状态获取异常
                return false;
            }
        }
        public static void SetManagerRefreshStatus(string aAgentName, bool aResult)
        {
            try
            {
                _ManagerRefreshStatus[aAgentName] = aResult;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19332), ex);
            }
        }
        /// <summary>
        /// Picks the lock object for an account. Accounts with a non-empty ParName share the object
        /// stored under that name; others get one stored under their Aid. The object is created on
        /// first request while _AgentLock is held, and later calls for the same key return that
        /// same instance. Example: child accounts with ParName "ag1" and Aids 7 and 8 both receive
        /// the object stored under "ag1", so their refreshes run one after the other.
        /// </summary>
        private static Object GetLockKey(ResAccList aUser)
        {
            Object _tempLock = MyGuid.NewGuid();
            try
            {

                lock (_AgentLock)
                {
                    if (!string.IsNullOrEmpty(aUser.ParName))
                    {
                        if (_AgentLockDic.ContainsKey(aUser.ParName))
                        {
                            _tempLock = _AgentLockDic[aUser.ParName];
                        }
                        else
                        {
                            _tempLock = MyGuid.NewGuid();
                            _AgentLockDic[aUser.ParName] = _tempLock;
                        }
                    }
                    else
                    {
                        if (_ClientLockDic.ContainsKey(aUser.Aid))
                        {
                            _tempLock = _ClientLockDic[aUser.Aid];
                        }
                        else
                        {
                            _tempLock = MyGuid.NewGuid();
                            _ClientLockDic[aUser.Aid] = _tempLock;
                        }
                    }

                }

                return _tempLock;

            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19462), ex);//获取Lock异常
                return MyGuid.NewGuid();
            }

        }
        #endregion

        #region 账户处理   


        /// <summary>
        /// 登录验证(确定账户)
        /// </summary>
        /// <param name="aID">A ID.</param>
        /// <returns>ELoginApiStatus.</returns>
        public static ELoginApiStatus CheckLoginStatus(long aID, bool aShowDlg)
        {
            try
            {
                // The lookup uses the in-memory UserManager.UserAccounts list. An id not present
                // there returns TokenFail and shows no dialog, even when aShowDlg is true.
                ResAccList _User = UserManager.UserAccounts.Find(delegate (ResAccList obj) { return obj.Aid == aID; });
                if (_User == null)
                {
                    return ELoginApiStatus.TokenFail;
                }
                // The client overload of _UpdateLoginLogClient blanks ParName and the agent
                // overload copies the parent name. So the routing here follows whichever kind of
                // login created the record.
                if (string.IsNullOrEmpty(_User.ParName))
                {
                    return _ClientRefresh(_User, aShowDlg);
                }
                else
                {
                    return _AgentRefresh(_User, aShowDlg);
                }
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19502), ex);//登录验证异常
                return ELoginApiStatus.TokenFail;
            }
        }
        /// <summary>
        /// 客户刷新
        /// </summary>
        private static ELoginApiStatus _ClientRefresh(ResAccList aUser, bool aShowDlg)
        {

            try
            {

                // Three stages run in order. Under the account's lock, test the stored token and,
                // if needed, ask the server for a new one. Outside the lock, optionally show the
                // login dialog. Finally, queue any new token into the account list. _Token stays
                // empty unless one of the first two stages produced a new token, so a token that
                // merely passed the test is not rewritten.
                string _Token = string.Empty;
                ELoginApiStatus _RefreshStatus = ELoginApiStatus.None;
                // The dialog stage sits outside this block, so a modal window never holds the
                // lock. The returns inside the block release it through the lock statement.
                lock (GetLockKey(aUser))
                {
                    #region ========   刷新  ========

                    // A Status of 2 skips both the token test and the server refresh and goes
                    // straight to TokenFail, leaving the dialog as the only way back. In that case
                    // a dialog result with a body is also passed to _MqLogonClient below.
                    if (aUser.Status != 2)
                    {
                        // 测试Token
                        if (string.IsNullOrEmpty(aUser.AToken))
                        {
                            _RefreshStatus = ELoginApiStatus.TokenFail;
                        }
                        else
                        {
                            // Case by case: true tests the token and returns at once if it passes;
                            // false skips the test and marks TokenFail; null leaves None, so the
                            // test below runs and, on success, stores true for next time.
                            bool? _LoginStatus = GetLoginStatus(aUser.Aid);

                            if (_LoginStatus == true)
                            {
                                ELoginApiStatus _status = CheckToken(aUser);
                                if (_status == ELoginApiStatus.Normal)
                                {
                                    return ELoginApiStatus.Normal;
                                }
                                else
                                {
                                    _RefreshStatus = _status;
                                }
                            }
                            //不允许刷新
                            else if (_LoginStatus == false)
                            {
                                // TokenFail here only skips the token test. The server refresh
                                // below still runs when GetClientRefreshStatus allows it.
                                _RefreshStatus = ELoginApiStatus.TokenFail;
                            }
                            else
                            {
                                _RefreshStatus = ELoginApiStatus.None; ;
                            }
                        }


                        // Also reached when the test above returned None, so an unclear answer is
                        // retested once. Example: login flag true, first CheckToken gives None,
                        // second gives Normal, and the method returns Normal without a refresh.
                        if (_RefreshStatus == ELoginApiStatus.None && !string.IsNullOrEmpty(aUser.AToken))
                        {
                            _RefreshStatus = CheckToken(aUser);
                            if (_RefreshStatus == ELoginApiStatus.Normal)
                            {
                                SetLoginStatus(aUser.Aid, true);
                                return ELoginApiStatus.Normal;
                            }
 
                        }




                        // 刷新Token
                        if (_RefreshStatus != ELoginApiStatus.Normal && GetClientRefreshStatus(aUser.Aid))
                        {
                            // Both None and TokenFail reach here. The server call is skipped once
                            // an earlier refresh for this Aid failed, and the status then stays as
                            // it was until a dialog login resets the flag.
                            AccTokenDJ _newtoken = null;
                            _RefreshStatus = _RefreshToken(aUser, out _newtoken);
                            if (_RefreshStatus == ELoginApiStatus.Normal)
                            {
                                // Only the access token "at" is kept. It is written into the
                                // account record after the lock is released, by _UpdateAccTken.
                                _Token = _newtoken.at;
                                SetLoginStatus(aUser.Aid, true);
                                SetClientRefreshStatus(aUser.Aid, true);
                            }
                            else
                            {
                                // Storing false stops later checks for this account from calling
                                // the server again. A successful dialog login here, or
                                // _ClientLogined, sets it back to true.
                                SetClientRefreshStatus(aUser.Aid, false);
                            }
                        }
                    }
                    else
                    {
                        _RefreshStatus = ELoginApiStatus.TokenFail;
                    }
                    #endregion
                }
                if (_RefreshStatus != ELoginApiStatus.Normal)
                {
                    // Without aShowDlg the failing status is returned as is. It can be None rather
                    // than TokenFail: token present, flag true, both tests give None, refresh
                    // blocked.
                    if (aShowDlg)
                    {
                        // Prefilled so the checks below never see a null result, even if the
                        // delegate does not assign one.
                        LoginApiResult<MLoginQH360AccountRsp> _LoginResult = new LoginApiResult<MLoginQH360AccountRsp>();
                        //登录
                        InvokeHelper.InvokeOnCheck(MianManager.Main, new Action(delegate ()
                        {
                            try
                            {
                                // Opens the dialog for the same login name in the client role with
                                // an empty password. No LoginedCallback is set, unlike in
                                // ClientLogin, so this method does its own bookkeeping from
                                // LoginResult.
                                frmLoginQH360 _frm = new frmLoginQH360(new MLoginQH360AccountReq()
                                {
                                    AccountName = aUser.LName,
                                    AccountPassword = string.Empty,
                                    AccRole = EAccRole.Client,
                                    IsReLogin = false


                                });
                                _frm.Owner = MianManager.Main;
                                _frm.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                                // ShowDialog blocks until the window closes, so LoginResult is
                                // read only after the user has finished.
                                _frm.ShowDialog();
                                _LoginResult = _frm.LoginResult;
                            }
                            catch (Exception ex)
                            {
                                // Any failure while building or showing the window becomes
                                // TokenFail, so the caller still gets a definite answer.
                                _LoginResult = new LoginApiResult<MLoginQH360AccountRsp>() { status = ELoginApiStatus.TokenFail };
                                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(35660), ex);
                            }


                        }), DispatcherPriority.Normal);
                        // Read right after InvokeOnCheck returns, so this code relies on the
                        // delegate having run by then.
                        if (_LoginResult.status != ELoginApiStatus.Normal)
                        {
                            _RefreshStatus = ELoginApiStatus.TokenFail;
                        }
                        else
                        {
                            // A login into a different account than the one being checked does not
                            // count: the result is TokenFail and the flags for aUser are left
                            // untouched.
                            if (_LoginResult.body != null && _LoginResult.body.AccountId == aUser.Aid)
                            {
                                _RefreshStatus = ELoginApiStatus.Normal;
                                _Token = _LoginResult.body.Token;
                                SetLoginStatus(aUser.Aid, true);
                                SetClientRefreshStatus(aUser.Aid, true);

                            }
                            else
                            {
                                _RefreshStatus = ELoginApiStatus.TokenFail;
                            }
                            // Registration runs whenever a body came back and the account had
                            // Status 2, even when the dialog signed in a different account.
                            if (_LoginResult.body != null && aUser.Status == 2)
                            {
                                _MqLogonClient(_LoginResult.body);

                            }

                        }
                    }

                }
                // Only a newly obtained token is written back. On the early returns inside the
                // lock the stored token already passed the test, and _Token is empty.
                if (_RefreshStatus == ELoginApiStatus.Normal && !string.IsNullOrEmpty(_Token))
                {
                    _UpdateAccTken(aUser.Aid, _Token);
                }

                return _RefreshStatus;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19538), ex);//客户刷新异常
                return ELoginApiStatus.TokenFail;
            }
        }
        /// <summary>
        /// Agent counterpart of _ClientRefresh, with the same token test. The refresh flag and the
        /// lock are keyed by ParName, and a successful refresh returns tokens for every child of
        /// the agent, all written back at the end. Example: child 7 of agent "ag1" fails its test,
        /// _RefreshAgentToken returns tokens for children 7, 8 and 9, and the list overload of
        /// _UpdateAccTken updates all three records.
        /// </summary>
        private static ELoginApiStatus _AgentRefresh(ResAccList aUser, bool aShowDlg)
        {
            try
            {

                List<ChildrenAccountItem> _oTokenList = null;
                ELoginApiStatus _RefreshStatus = ELoginApiStatus.None;
                // Shared by every child of the same agent, so concurrent checks for sibling
                // accounts wait for one another.
                lock (GetLockKey(aUser))
                {

                    if (aUser.Status != 2)
                    {
                        #region ========   刷新  ========

                        //测试Token
                        if (string.IsNullOrEmpty(aUser.AToken))
                        {
                            _RefreshStatus = ELoginApiStatus.TokenFail;
                        }
                        else
                        {
                            bool? _LoginStatus = GetLoginStatus(aUser.Aid);
                            if (_LoginStatus == true)
                            {
                                ELoginApiStatus _status = CheckToken(aUser);
                                if (_status == ELoginApiStatus.Normal)
                                {
                                    return ELoginApiStatus.Normal;
                                }
                                else
                                {
                                    _RefreshStatus = _status;
                                }
                            }
                            //不允许刷新
                            else if (_LoginStatus == false)
                            {
                                // As on the client path, this only skips the token test. The agent
                                // refresh below still runs if the agent's flag allows it.
                                _RefreshStatus = ELoginApiStatus.TokenFail;
                            }
                            else
                            {
                                _RefreshStatus = ELoginApiStatus.None; ;
                            }

                        }


                        // Runs when the login state is unknown and when the test above gave None,
                        // giving one retest before the agent login is tried.
                        if (_RefreshStatus == ELoginApiStatus.None && !string.IsNullOrEmpty(aUser.AToken))
                        {
                            _RefreshStatus = CheckToken(aUser);
                            if (_RefreshStatus == ELoginApiStatus.Normal)
                            {
                                SetLoginStatus(aUser.Aid, true);
                                return ELoginApiStatus.Normal;
                            }

                        }

                        //刷新Token
                        if (_RefreshStatus != ELoginApiStatus.Normal && GetManagerRefreshStatus(aUser.ParName))
                        {
                            List<ChildrenAccountItem> _newtokenList = null;
                            // Logs in again as the agent, using the name and password that
                            // _AgnetLogined saved in UserManager.AgentAccounts.
                            _RefreshStatus = _RefreshAgentToken(aUser, out _newtokenList);
                            if (_RefreshStatus == ELoginApiStatus.Normal)
                            {
                                _oTokenList = _newtokenList;
                                SetLoginStatus(aUser.Aid, true);
                                SetManagerRefreshStatus(aUser.ParName, true); ;
                            }
                            else
                            {
                                // A failure blocks further agent refreshes for every child sharing
                                // this ParName, not just for aUser.
                                SetManagerRefreshStatus(aUser.ParName, false);
                            }

                        }
                        #endregion
                    }
                    else
                    {
                        _RefreshStatus = ELoginApiStatus.TokenFail;
                    }
                }
                if (_RefreshStatus != ELoginApiStatus.Normal)
                {
                    #region  ========   显示登录窗口  ========
                    if (aShowDlg)
                    {
                        LoginApiResult<MLoginQH360AccountRsp> _LoginResult = new LoginApiResult<MLoginQH360AccountRsp>();
                        //登录
                        InvokeHelper.InvokeOnCheck(MianManager.Main, new Action(delegate ()
                        {
                            try
                            {
                                // Agent-role dialog with IsReLogin true and no callback. The child
                                // list in its result is checked below for aUser.
                                frmLoginQH360 _frm = new frmLoginQH360(new MLoginQH360AccountReq()
                                {
                                    AccountName = aUser.LName,
                                    AccountPassword = string.Empty,
                                    AccRole = EAccRole.Agent,
                                    IsReLogin = true



                                });
                                _frm.Owner = MianManager.Main;
                                _frm.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                                _frm.ShowDialog();
                                _LoginResult = _frm.LoginResult;
                            }
                            catch (Exception ex)
                            {
                                _LoginResult = new LoginApiResult<MLoginQH360AccountRsp>() { status = ELoginApiStatus.TokenFail };
                                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(35722), ex);
                            }


                        }), DispatcherPriority.Normal);


                        //登录
                        if (_LoginResult.status != ELoginApiStatus.Normal)
                        {
                            _RefreshStatus = ELoginApiStatus.TokenFail;
                        }
                        else
                        {
                            // Success needs a non-empty ChildrenAccounts list that includes
                            // aUser.Aid. The whole list is kept so all children get their new
                            // tokens.
                            if (_LoginResult.body != null && _LoginResult.body.ChildrenAccounts != null && _LoginResult.body.ChildrenAccounts.Count > 0)
                            {
                                if (_LoginResult.body.ChildrenAccounts.Find(delegate (ChildrenAccountItem obj) { return obj.accountId == aUser.Aid; }) != null)
                                {
                                    _RefreshStatus = ELoginApiStatus.Normal;
                                    _oTokenList = _LoginResult.body.ChildrenAccounts;
                                    SetLoginStatus(aUser.Aid, true);
                                    SetManagerRefreshStatus(aUser.ParName, true);

                                }
                                else
                                {
                                    _RefreshStatus = ELoginApiStatus.TokenFail;
                                }
                                // Called for any non-empty child list, including when aUser was
                                // not among the children.
                                _MqLogonAgent(_LoginResult.body);
                            }
                            else
                            {
                                _RefreshStatus = ELoginApiStatus.TokenFail;
                            }

                        }

                    }
                    #endregion
                }
                // Writes back every child token on a worker thread. The early Normal returns never
                // reach this, because they fetched no new tokens.
                if (_RefreshStatus == ELoginApiStatus.Normal && _oTokenList != null && _oTokenList.Count > 0)
                {
                    _UpdateAccTken(_oTokenList);
                }
                return _RefreshStatus;



            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19586), ex);//代理刷新异常
                return ELoginApiStatus.TokenFail;
            }
        }
        /// <summary>
        /// 刷新Token(代理打开端口)
        /// </summary>
        private static ELoginApiStatus _RefreshAgentToken(ResAccList aUser, out List<ChildrenAccountItem> oTokenList)
        {

            // Set first, so every failure path, including the catch, leaves the out list null.
            oTokenList = null;
            // 测试Token
            try
            {
                AgentAccountModel _agentInfo;
                // Looks the agent up by parent id, while the refresh flag and lock use ParName;
                // both values come from the same account record. A missing entry fails without a
                // server call.
                if (!UserManager.AgentAccounts.TryGetValue(aUser.ParId, out _agentInfo))
                {
                    return ELoginApiStatus.TokenFail;
                }
                APIResult<accountManagerLoginRsp> _data = new UCService(new APIAuthHeader()).managerLogin(new accountLoginReq
                {
                    username = _agentInfo.Name,
                    passwd = _agentInfo.Pwd

                });
                accountManagerLoginRsp _result = _data.body;
                // A login that succeeds but lists no customers counts as TokenFail.
                if (_data.status == ResultStatus.Normal && _result != null && _result.customerList.Count > 0)
                {
                    // The full response goes to AccountSyncHelper before mapping. Only the access
                    // token, uid and user name are copied into the returned items.
                    AccountSyncHelper.SyncCustomerTokensInBackground(_agentInfo.Name, _result);
                    oTokenList = new List<ChildrenAccountItem>();
                    foreach (accountManagerItem _account in _result.customerList)
                    {
                        ChildrenAccountItem _mtokenitem = new ChildrenAccountItem();
                        _mtokenitem.accessToken = _account.accessToken;
                        _mtokenitem.accountId = _account.uid;
                        _mtokenitem.accountName = _account.userName;
                        oTokenList.Add(_mtokenitem);
                    }

                    return ELoginApiStatus.Normal;
                }
                return ELoginApiStatus.TokenFail;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19636), ex);//代理刷新异常
                return ELoginApiStatus.TokenFail;
            }
        }
        /// <summary>
        /// 刷新Token (客戶連接端口)
        /// </summary>
        /// <returns>ELoginApiStatus.</returns>
        private static  ELoginApiStatus _RefreshToken(ResAccList aUser, out AccTokenDJ oAccTokenDJ)
        {
            // Asks AccService for a fresh token for aUser.Aid. Success needs status Ok, a body and
            // a non-empty "at"; otherwise the result is TokenFail and oAccTokenDJ stays null.
            oAccTokenDJ = null;
            // 测试Token
            try
            {

                GetTokenDJ _d = new GetTokenDJ();
                _d.accid = aUser.Aid;
                Result<AccTokenDJ> result = new AccService().GetTokenDianjing(_d);
                if (result.status == ResutStatus.Ok && result.body != null)
                {

                    AccTokenDJ _result = result.body as AccTokenDJ;
                    if (_result != null && !string.IsNullOrEmpty(_result.at))
                    {
                        oAccTokenDJ = _result;
                        return ELoginApiStatus.Normal;

                    }
                }

                return ELoginApiStatus.TokenFail;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19678), ex);//客戶刷新異常
                return ELoginApiStatus.TokenFail;
            }
        }


        /// <summary>
        /// Loads permissions, then user info, on one thread-pool work item, so the two run in that
        /// order. An exception in the first skips the second and is only logged; the caller does
        /// not wait for either.
        /// </summary>
        private static void _InitUserData()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (Object o) {
                try
                {
                    UserManager.InitPermissions();
                    UserManager.InitUserInfo();
                }
                catch (Exception ex)
                {
                    Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(35786), ex);
                }

            }));
        }

        /// <summary>
        /// Runs on the thread pool, so the caller returns before the record changes. The account is
        /// looked up again by id at that point; if it is gone, nothing is written. Status is set to
        /// 1 together with the token, and MianManager.D_RefreshToken receives the same id and
        /// token.
        /// </summary>
        private static  void _UpdateAccTken(long aAID, string aNewToken)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (Object o) {
                try
                {
                    ResAccList _temp = UserManager.UserAccounts.Find(obj => obj.Aid == aAID);
                    if (_temp == null)
                    {
                        return;
                    }
                    _temp.AToken = aNewToken;
                    _temp.Status = 1;
                    MianManager.D_RefreshToken(aAID, aNewToken);
                }
                catch (Exception ex)
                {
                    Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(35832), ex);
                }

            }));


        }

        /// <summary>
        /// Same update for a batch. Children with no local record are skipped. Because one try
        /// wraps the whole loop, an exception stops every item after it.
        /// </summary>
        private static  void _UpdateAccTken(List<ChildrenAccountItem> aTokenList)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (Object o) {
                try
                {
                    foreach (ChildrenAccountItem _TokenItem in aTokenList)
                    {
                        ResAccList _temp = UserManager.UserAccounts.Find(obj => obj.Aid == _TokenItem.accountId);
                        if (_temp == null)
                        {
                            continue;
                        }
                        _temp.AToken = _TokenItem.accessToken;
                        _temp.Status = 1;
                        MianManager.D_RefreshToken(_TokenItem.accountId, _TokenItem.accessToken);
                    }

                }
                catch (Exception ex)
                {
                    Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(35832), ex);
                }

            }));

        }
        #endregion


        #region Login



        /// <summary>
        /// 用户登陆 sem
        /// </summary>
        /// <returns>ELoginApiStatus.</returns>
        public static ELoginApiStatus ClientLogin(string aUserName, out ResAccList oData)
        {
            oData = null;
            try
            {
                // Opens the client-role login window with _ClientLogined as its LoginedCallback,
                // so the account list, flags and registration are handled there. This method only
                // reports the outcome and hands back the matching record.
                LoginApiResult<MLoginQH360AccountRsp> _LoginResult = new LoginApiResult<MLoginQH360AccountRsp>();
                //登录
                InvokeHelper.InvokeOnCheck(MianManager.Main, new Action(delegate ()
                {
                    try
                    {
                        frmLoginQH360 _frm = new frmLoginQH360
                            (new MLoginQH360AccountReq()
                            {
                                AccountName = aUserName,
                                AccountPassword = string.Empty,
                                AccRole = EAccRole.Client,
                                IsReLogin = false,
                                LoginedCallback = _ClientLogined
                            });
                        _frm.Owner = MianManager.Main;
                        _frm.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        _frm.ShowDialog();
                        _LoginResult = _frm.LoginResult;
                    }
                    catch (Exception ex)
                    {
                        _LoginResult = new LoginApiResult<MLoginQH360AccountRsp>() { status = ELoginApiStatus.TokenFail };
                        Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(35872), ex);
                    }


                }), DispatcherPriority.Normal);


                //登录
                if (_LoginResult.status == ELoginApiStatus.Normal)
                {
                    // oData is the record _ClientLogined added or updated. If UserAccounts is null
                    // or has no match, _UpdateLoginLogClient below builds a new ResAccList that is
                    // returned but not put into the list.
                    if (UserManager.UserAccounts != null)
                    {
                        oData = UserManager.UserAccounts.Find(obj => obj.Aid == _LoginResult.body.AccountId);
                    }

                    // Expects a body whenever the status is Normal. The record is refreshed again
                    // from that body, including AToken and Status 1.
                    _UpdateLoginLogClient(_LoginResult.body, ref oData);


                    return ELoginApiStatus.Normal;
                }
                return ELoginApiStatus.TokenFail;

            }
            catch (Exception ex)
            {

                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19816), ex);
                return ELoginApiStatus.TokenFail;
            }
        }

        /// <summary>
        /// 代理登录SEM
        /// </summary>
        /// <param name="aUserName">Name of the a user.</param>
        /// <returns>ELoginApiStatus.</returns>
        public static ELoginApiStatus ManagerLogin(string aUserName, bool aIsRelogin, out List<ResAccList> oData)
        {
            oData = null;
            try
            {
                // Agent-role login window with _AgnetLogined as its callback; aIsRelogin is passed
                // on as the request's IsReLogin.
                LoginApiResult<MLoginQH360AccountRsp> _LoginResult = new LoginApiResult<MLoginQH360AccountRsp>();
                //登录
                InvokeHelper.InvokeOnCheck(MianManager.Main, new Action(delegate ()
                {
                    try
                    {
                        frmLoginQH360 _frm = new frmLoginQH360(new MLoginQH360AccountReq()
                        {
                            AccountName = aUserName,
                            AccountPassword = string.Empty,
                            AccRole = EAccRole.Agent,
                            IsReLogin = aIsRelogin,
                            LoginedCallback = _AgnetLogined
                        });
                        _frm.Owner = MianManager.Main;
                        _frm.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        _frm.ShowDialog();
                        _LoginResult = _frm.LoginResult;
                    }
                    catch (Exception ex)
                    {
                        _LoginResult = new LoginApiResult<MLoginQH360AccountRsp>() { status = ELoginApiStatus.TokenFail };
                        Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(35912), ex);
                    }


                }), DispatcherPriority.Normal);


                //登录
                if (_LoginResult.status == ELoginApiStatus.Normal)
                {
                    // Builds new records from UsedChildrenAccounts, which _AgnetLogined fills;
                    // these are separate objects from those held in UserManager.UserAccounts. With
                    // no used children, oData stays null but the result is still Normal.
                    if (_LoginResult.body.UsedChildrenAccounts != null && _LoginResult.body.UsedChildrenAccounts.Count > 0)
                    {
                        oData = new List<ResAccList>();
                        foreach (ChildrenAccountItem _item in _LoginResult.body.UsedChildrenAccounts)
                        {
                            ResAccList _temp = new ResAccList();
                            _UpdateLoginLogClient(_LoginResult.body, _item, ref _temp);
                            oData.Add(_temp);
                        }

                    }

                    return ELoginApiStatus.Normal;
                }
                return ELoginApiStatus.TokenFail;

            }
            catch (Exception ex)
            {

                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19842), ex);
                return ELoginApiStatus.TokenFail;
            }
        }


        /// <summary>
        /// 客户登录回掉
        /// </summary>
        /// <returns>LoginApiResult.</returns>
        private static LoginApiResult _ClientLogined(MLoginQH360AccountRsp aLoginData)
        {
            // Handles a successful client login. It queues the password post, registers the
            // account through AccountSyncHelper if it is not in the local list, then creates or
            // updates the local record, sets both flags, pushes the token and refreshes the
            // account view.
            try
            {
                if (aLoginData == null)
                {
                    Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19870));//登陆数据异常
                    return new LoginApiResult() { status = ELoginApiStatus.TokenFail };
                }
                // Queued before registration and independent of its outcome.
                _PostTokenClient(aLoginData);
                ResAccList _LoginAcc = null;
                if (UserManager.UserAccounts != null)
                {
                    _LoginAcc = UserManager.UserAccounts.Find(obj => obj.Aid == aLoginData.AccountId);

                }
                // Registration happens only for accounts new to the local list. On failure it
                // returns LoginFail with the first error message and the head code, and no local
                // record is added.
                if (_LoginAcc == null)
                {
                    AccAdd _accq = new AccAdd();
                    _accq.Aid = aLoginData.AccountId;
                    _accq.AName = aLoginData.AccountName;
                    // The login name falls back to the account name; _PostTokenClient and
                    // _MqLogonClient use the same rule.
                    if (!string.IsNullOrEmpty(aLoginData.LoginName))
                    {
                        _accq.LName = aLoginData.LoginName;
                    }
                    else
                    {
                        _accq.LName = aLoginData.AccountName;
                    }
                    _accq.Plat = ProductConfig.ProductPlatform;
                    _accq.Proid = ProductConfig.ExecProductType;
                    _accq.LPwd = aLoginData.LoginPassword;
                    Result _logAccResult = AccountSyncHelper.AddAccount(_accq);
                    if (_logAccResult.status != ResutStatus.Ok)
                    {
                        Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19922) + MyJson.SerializeObject(_logAccResult, ""));//登录账户失败
                        return new LoginApiResult() { status = ELoginApiStatus.LoginFail, des = _logAccResult.GetFirstErroMsg(), code = _logAccResult.head.s };
                    }

                }
                // A new record is created by _UpdateLoginLogClient through the ref parameter and
                // then added to the list. An existing record is updated in place, so every holder
                // of that object sees the change.
                if (_LoginAcc == null)
                {
                    _UpdateLoginLogClient(aLoginData, ref _LoginAcc);
                    UserManager.UserAccounts.Add(_LoginAcc);
                }
                else
                {
                    _UpdateLoginLogClient(aLoginData, ref _LoginAcc);
                }
                // Both flags are set to true, so the next CheckLoginStatus tests the token
                // directly and a later failure may try a refresh again.
                SetLoginStatus(_LoginAcc.Aid, true);
                SetClientRefreshStatus(_LoginAcc.Aid, true);
                MianManager.D_RefreshToken(_LoginAcc.Aid, _LoginAcc.AToken);
                // Updates the account module through InvokeHelper, checking inside the delegate
                // that the module exists.
                InvokeHelper.Invoke(MianManager.AccountModule, new Action(delegate ()
                {
                    if (MianManager.AccountModule != null)
                    {
                        MianManager.AccountModule.SetUserInfo(new List<ResAccList>() { _LoginAcc });
                    }


                }), DispatcherPriority.Normal);
                // Queued after the record and flags are in place; the method returns without
                // waiting for it.
                _InitUserData();

                return new LoginApiResult() { status = ELoginApiStatus.Normal };
            }
            catch (Exception ex)
            {

                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19998), ex);
                return new LoginApiResult() { status = ELoginApiStatus.TokenFail, des = RuleLanguages.GetLanguage(20040) };//失败
            }
        }

        /// <summary>
        /// 代理登录回掉
        /// </summary>
        /// <returns>LoginApiResult.</returns>
        private static LoginApiResult _AgnetLogined(MLoginQH360AccountRsp aLoginData)
        {
            try
            {
                if (aLoginData == null)
                {
                    Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(20056));//登陆数据异常
                    return new LoginApiResult() { status = ELoginApiStatus.TokenFail };
                }
                // Starts the child token sync and the agent password post before any local work.
                _PostTokenAgent(aLoginData);
                List<ResAccList> _LoginAccList = new List<ResAccList>();

                // Index of the existing records by Aid; with duplicate ids the last record wins.
                // Membership here decides whether the final loop updates a child in place or adds
                // it as new.
                Dictionary<long, ResAccList> _OldAccDic = new Dictionary<long, ResAccList>();
                //客户信息
                if (UserManager.UserAccounts != null && UserManager.UserAccounts.Count > 0)
                {
                    foreach (ResAccList _ent in UserManager.UserAccounts)
                    {
                        _OldAccDic[_ent.Aid] = _ent;
                    }
                }


                // A relogin only touches children already in the local list. Each one gets its
                // parent id and name from the existing record, is updated and is appended to
                // UsedChildrenAccounts. Children not known locally are skipped, so a relogin never
                // adds accounts.
                if (aLoginData.IsReLogin)
                {
                    foreach (ChildrenAccountItem _ent in aLoginData.ChildrenAccounts)
                    {
                        ResAccList _LoginAcc;
                        if (_OldAccDic.TryGetValue(_ent.accountId, out _LoginAcc))
                        {
                            if (_LoginAcc != null)
                            {
                                _ent.Parid = _LoginAcc.ParId;
                                _ent.ParName = _LoginAcc.ParName;
                                _UpdateLoginLogClient(aLoginData, _ent, ref _LoginAcc);
                                _LoginAccList.Add(_LoginAcc);
                                aLoginData.UsedChildrenAccounts.Add(_ent);
                            }

                        }
                    }
                }
                else
                {
                    // First login: the user picks children in AgentAccountSelect through
                    // InvokeHelper. Its ReturnData becomes both the working list and
                    // UsedChildrenAccounts.
                    bool _SelectReturnResult = false;
                    List<ChildrenAccountItem> _SelectChildrenList = new List<ChildrenAccountItem>();
                    InvokeHelper.Invoke(MianManager.Main, new Action(delegate ()
                    {
                        //select
                        try
                        {
                            AgentAccountSelect _SelectForm = new AgentAccountSelect(aLoginData.Owner, aLoginData);
                            _SelectForm.Owner = aLoginData.Owner;
                            _SelectForm.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                            _SelectForm.LoadData(aLoginData.ChildrenAccounts);
                            _SelectForm.ShowDialog();
                            _SelectReturnResult = _SelectForm.ReturnResult;
                            _SelectChildrenList = _SelectForm.ReturnData;
                            aLoginData.UsedChildrenAccounts = _SelectForm.ReturnData;
                        }
                        catch (Exception ex)
                        {
                            Diagnostics.AppLog.Log.Print.Error(ex);
                        }


                    }), DispatcherPriority.Normal);
                    // An empty pick falls back to the children already known locally, with parent
                    // fields copied from the existing records, and UsedChildrenAccounts is
                    // replaced with that list. This fallback does not change ReturnResult.
                    if (_SelectChildrenList == null || _SelectChildrenList.Count == 0)
                    {
                        if (aLoginData.ChildrenAccounts != null)
                        {
                            aLoginData.UsedChildrenAccounts = new List<ChildrenAccountItem>();
                            _SelectChildrenList = new List<ChildrenAccountItem>();
                            foreach (ChildrenAccountItem _ent in aLoginData.ChildrenAccounts)
                            {
                                ResAccList _LoginAcc;
                                if (_OldAccDic.TryGetValue(_ent.accountId, out _LoginAcc))
                                {
                                    if (_LoginAcc != null)
                                    {
                                        _ent.Parid = _LoginAcc.ParId;
                                        _ent.ParName = _LoginAcc.ParName;
                                        _SelectChildrenList.Add(_ent);
                                        aLoginData.UsedChildrenAccounts.Add(_ent);
                                    }

                                }
                            }
                        }
                    }
                    //判断
                    if (!_SelectReturnResult || _SelectChildrenList == null || _SelectChildrenList.Count == 0)
                    {
                        // When the window returned false, or nothing is left to use, the login
                        // still reports Normal, but no record, flag or agent credential is
                        // written; ManagerLogin reads UsedChildrenAccounts as set above. Example:
                        // ReturnResult true with an empty pick and two locally known children
                        // processes those two; ReturnResult false returns here whatever the
                        // fallback found.
                        return new LoginApiResult() { status = ELoginApiStatus.Normal };
                    }
                    else
                    {
                        foreach (ChildrenAccountItem _ent in _SelectChildrenList)
                        {
                            ResAccList _LoginAcc;
                            // A child with no local record leaves _LoginAcc null, so
                            // _UpdateLoginLogClient creates a new one. Its parent fields come from
                            // the item as returned by the selection window.
                            _OldAccDic.TryGetValue(_ent.accountId, out _LoginAcc);
                            _UpdateLoginLogClient(aLoginData, _ent, ref _LoginAcc);
                            _LoginAccList.Add(_LoginAcc);
                        }
                    }


                }





                // For each record collected above: new records are added to the account list, the
                // agent's name and password are saved under ParId for _RefreshAgentToken, and the
                // flags are set, keyed by Aid and by ParName.
                for (int i = 0; i < _LoginAccList.Count; i++)
                {
                    ResAccList _LoginAcc = _LoginAccList[i];
                    if (!_OldAccDic.ContainsKey(_LoginAcc.Aid))
                    {
                        UserManager.UserAccounts.Add(_LoginAcc);
                    }
                    //接口处理
                    UserManager.AgentAccounts[_LoginAcc.ParId] = new AgentAccountModel() { ID = _LoginAcc.ParId, Name = _LoginAcc.ParName, Pwd = _LoginAcc.LPwd };
                    SetLoginStatus(_LoginAcc.Aid, true);
                    SetManagerRefreshStatus(_LoginAcc.ParName, true);
                    // The token pushed is the child's access token, set by _UpdateLoginLogClient.
                    MianManager.D_RefreshToken(_LoginAcc.Aid, _LoginAcc.AToken);
                }

                // Passes all collected records at once, both updated and newly added.
                InvokeHelper.Invoke(MianManager.AccountModule, new Action(delegate ()
                   {
                       if (MianManager.AccountModule != null)
                       {
                           MianManager.AccountModule.SetUserInfo(_LoginAccList);
                       }


                   }), DispatcherPriority.Normal);

                _InitUserData();
                return new LoginApiResult() { status = ELoginApiStatus.Normal };
            }
            catch (Exception ex)
            {

                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(20110), ex);
                return new LoginApiResult() { status = ELoginApiStatus.TokenFail, des = RuleLanguages.GetLanguage(20040) };//失败
            }
        }

        /// <summary>
        /// Fills a client record from the login body and creates it when null, so callers can pass
        /// a failed lookup result. ParId 0 and an empty ParName send later checks to _ClientRefresh
        /// and to the per-Aid lock. Existing QH360Data is kept; only IsCloud and OnlineStatus are
        /// overwritten. An exception is logged and swallowed, so the caller goes on with a partly
        /// filled record.
        /// </summary>
        private static void _UpdateLoginLogClient(MLoginQH360AccountRsp aLoginData, ref ResAccList oClientInfo)
        {
            try
            {
                if (oClientInfo == null)
                {
                    oClientInfo = new ResAccList();
                }
                oClientInfo.AToken = aLoginData.Token;
                oClientInfo.Aid = aLoginData.AccountId;
                oClientInfo.AName = aLoginData.AccountName;
                // Unlike registration, LName here takes LoginName with no fallback to AccountName.
                oClientInfo.LName = aLoginData.LoginName;
                oClientInfo.ParId = 0;
                oClientInfo.ParName = string.Empty;
                oClientInfo.Plat = EPlatform.QH;
                oClientInfo.ARole = AccRole.Client;
                oClientInfo.Proid = ProductConfig.ExecProductType;
                oClientInfo.LPwd = aLoginData.LoginPassword;
                if (oClientInfo.QH360Data == null)
                {
                    oClientInfo.QH360Data = new QH360AttachData();
                }
                oClientInfo.QH360Data.IsCloud = 1;
                oClientInfo.QH360Data.OnlineStatus = 9999;
                oClientInfo.Status = 1;
            }
            catch (Exception ex)
            {

                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(20160), ex);
            }
        }

        /// <summary>
        /// Variant for agent children. Token, id and name come from the child item, and parent id
        /// and name from fields the caller set on it. LName and LPwd come from the agent's own
        /// login, which _AgnetLogined then saves as the agent's credentials. The non-empty ParName
        /// sends later checks to _AgentRefresh.
        /// </summary>
        private static void _UpdateLoginLogClient(MLoginQH360AccountRsp aLoginData, ChildrenAccountItem aItem, ref ResAccList oClientInfo)
        {
            try
            {
                if (oClientInfo == null)
                {
                    oClientInfo = new ResAccList();
                }
                oClientInfo.AToken = aItem.accessToken;
                oClientInfo.Aid = aItem.accountId;
                oClientInfo.AName = aItem.accountName;
                oClientInfo.ParId = aItem.Parid;
                oClientInfo.ParName = aItem.ParName;
                oClientInfo.LName = aLoginData.LoginName;
                oClientInfo.LPwd = aLoginData.LoginPassword;
                oClientInfo.Plat = EPlatform.QH;
                oClientInfo.ARole = AccRole.Agent;
                oClientInfo.Proid = ProductConfig.ExecProductType;
                if (oClientInfo.QH360Data == null)
                {
                    oClientInfo.QH360Data = new QH360AttachData();
                }
                oClientInfo.QH360Data.IsCloud = 1;
                oClientInfo.QH360Data.OnlineStatus = 9999;
                oClientInfo.Status = 1;
            }
            catch (Exception ex)
            {

                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(20198), ex);
            }
        }

        /// <summary>
        /// On a worker thread, posts the login name (falling back to the account name) and the
        /// password for the account id through AccService.SetLogonDianjing. Nothing is sent when
        /// the password is empty, and failures are only logged.
        /// </summary>
        private static void _PostTokenClient(MLoginQH360AccountRsp aLoginData)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (Object o)
            {
                try
                {
                    long _aid = aLoginData.AccountId;
                    string _loginName = string.Empty;
                    if (!string.IsNullOrEmpty(aLoginData.LoginName))
                    {
                        _loginName = aLoginData.LoginName;
                    }
                    else
                    {
                        _loginName = aLoginData.AccountName;
                    }
                    string _pwd = aLoginData.LoginPassword;
                    AccService _mAccountService = new AccService();
                    DJ_Logon _dJ_Logon = new DJ_Logon();
                    _dJ_Logon.uid = _aid;
                    _dJ_Logon.ln = _loginName;
                    _dJ_Logon.pwd = _pwd;
                    if (!string.IsNullOrEmpty(_pwd))
                    {
                        _mAccountService.SetLogonDianjing(_dJ_Logon);
                    }
                }
                catch (Exception ex)
                {
                    Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(35954), ex);

                }

            }));
        }
        private static void _PostTokenAgent(MLoginQH360AccountRsp aLoginData)
        {
            // SyncChildrenTokensInBackground is called directly. The queued work then sends the
            // agent's login name and password for the QH platform, and its result is not checked.
            AccountSyncHelper.SyncChildrenTokensInBackground(aLoginData);
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (Object o)
            {
                try
                {
                    PlatAgentEditPwd _logAccPwd = new PlatAgentEditPwd();
                    _logAccPwd.AgName = aLoginData.LoginName;
                    _logAccPwd.AgPwd = aLoginData.LoginPassword;
                    _logAccPwd.Plat = EPlatform.QH;
                    new UserService().PlatAgentEditPwd(_logAccPwd);
                }
                catch (Exception ex)
                {
                    Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(35988), ex);

                }

            }));
        }

        #endregion



        #region mqsdk

        /// <summary>
        /// Registers the agent with AccountSyncHelper under its lower-cased login name and password
        /// for the configured platform and product. It runs on the caller's thread; a non-Ok result
        /// is logged with the serialized response but not returned.
        /// </summary>
        private static void _MqLogonAgent(MLoginQH360AccountRsp aLoginData)
        {
            try
            {
                Result<ResAccAdds> result = AccountSyncHelper.AddAccounts(new AccAdds()
                {
                    ParName = aLoginData.LoginName.ToLower(),
                    ParPwd = aLoginData.LoginPassword,
                    Plat = ProductConfig.ProductPlatform,
                    Proid = ProductConfig.ExecProductType
                });
                if (result.status != ResutStatus.Ok)
                {
                    Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19718) + JsonHelper.SerializeObject(result));
                }
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19756), ex);

            }
        }

        /// <summary>
        /// Builds the same AccAdd as _ClientLogined, with the login name falling back to the
        /// account name, and registers it. The result is only logged, so the refresh that called it
        /// keeps its own status.
        /// </summary>
        private static void _MqLogonClient(MLoginQH360AccountRsp aLoginData)
        {
            try
            {
                AccAdd _accq = new AccAdd();
                _accq.Aid = aLoginData.AccountId;
                _accq.AName = aLoginData.AccountName;
                if (!string.IsNullOrEmpty(aLoginData.LoginName))
                {
                    _accq.LName = aLoginData.LoginName;
                }
                else
                {
                    _accq.LName = aLoginData.AccountName;
                }
                _accq.Plat = ProductConfig.ProductPlatform;
                _accq.Proid = ProductConfig.ExecProductType;
                _accq.LPwd = aLoginData.LoginPassword;
                Result result = AccountSyncHelper.AddAccount(_accq);
                if (result.status != ResutStatus.Ok)
                {
                    Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19780) + JsonHelper.SerializeObject(result));
                }
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(19780), ex);

            }
        }



        #endregion
        #region private 时间

        /// <summary>
        /// Tests the stored token with a getInfoForTestToken call authenticated by the account id
        /// and token. The codes noted below give TokenFail, any other non-Normal answer gives None,
        /// and an exception also gives TokenFail.
        /// </summary>
        private static ELoginApiStatus CheckToken(ResAccList aUser)
        {
            try
            {

                APIResult<accountGetInfoRsp> _Data = new AccountService(new APIAuthHeader() { accountID = aUser.Aid, accessToken = aUser.AToken }).getInfoForTestToken();
                if (_Data.status == ResultStatus.Normal)
                {
                    return ELoginApiStatus.Normal;
                }
                else
                {
                    if (_Data.resultCode == 90401)//代理密码变了，需要重启软件
                    {
                        return ELoginApiStatus.TokenFail;
                    }
                    else if (_Data.resultCode == 80101 || _Data.resultCode == 80102)///80101 ：子账号失效（被冻结），80102:子账号停止使用(被转移了，删除了）
                    {
                        return ELoginApiStatus.TokenFail;
                    }
                    else
                    {
                        // None does not block anything: both refresh paths retest once on None,
                        // then still try a refresh when their flag allows it.
                        return ELoginApiStatus.None;
                    }
                }

            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(RuleLanguages.GetLanguage(20232), ex);
                return ELoginApiStatus.TokenFail;
            }
        }
        #endregion
    }
}
