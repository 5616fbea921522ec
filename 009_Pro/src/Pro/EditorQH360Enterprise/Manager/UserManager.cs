/*
 * Loads and caches everything the signed-in session depends on: per-product permissions, the
 * user's own data scope, the plan whitelist and a merged list of advertising accounts.
 * ToInitialization runs InitPermissions, InitAccounts, InitDataScope and InitPlanWhiteList in that
 * order, stops at the first result that is not Succ, and records the outcome in InitResult.
 * InitAccounts first purges local user records, then merges the server account list with the
 * locally stored users, with server entries winning on a shared Aid. Server accounts also get
 * access tokens through agent logins and company names from a batch lookup. Results travel as
 * Result objects, and caught exceptions become an Error status with header code 3.
 */
using AccountSync;
using Editor.Application.Manager;
using Editor.BLL.EditorUser;
using Editor.Domain.Config;
using Editor.Domain.EditorUser;
using Jw.Common;
using EProduct = Privonex.MainSDK.V2.MyEnums.EProduct;
using Privonex.Login.Common;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.Acc;
using Privonex.MainSDK.V2.MyModels.Per;
using Privonex.MainSDK.V2.MyModels.Soft;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model;
using Pro.EditorQH360Enterprise.Common;
using Pro.EditorQH360Enterprise.Config;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using AppLog = Diagnostics.AppLog;

namespace Pro.EditorQH360Enterprise.Manager
{
    /// <summary>
    /// Every member is static, so the fields act as one process-wide cache. CurrrentPermission is
    /// the only concurrent collection; the lists and AgentAccounts are plain collections that these
    /// methods fill or replace. CurrrentPermission and SoftAboutUs start out null, and
    /// InitPermissions creates CurrrentPermission the first time it runs.
    /// </summary>
    public class UserManager
    {
        /// <summary>
        /// 当前登录账号
        /// </summary>
        public static MUserCache CurrrentUser { get; set; }
        /// <summary>
        /// 当前账户权限
        /// </summary>
        public static ConcurrentDictionary<EProduct, ResPers> CurrrentPermission = null;
        /// <summary>
        /// 账号操作权限
        /// </summary>
        public static ResPers CurrentScope { get; set; }
        /// <summary>
        /// 当前账号组账号列表
        /// </summary>
        public static List<ResAccList> UserAccounts = new List<ResAccList>();
        /// <summary>
        /// 缓存账户信息
        /// </summary>
        public static Dictionary<long, AgentAccountModel> AgentAccounts = new Dictionary<long, AgentAccountModel>();
        /// <summary>
        /// bid业务登录的账户
        /// </summary>
        public static List<ResAccList> BidAccounts = new List<ResAccList>();
        /// <summary>
        /// 账户授权列表
        /// </summary>
        public static List<PlanPerItemRsp> CurrentPlanList { get; set; }

        /// <summary>
        /// 当前微信类型
        /// </summary>
        public static ConcurrentDictionary<string, BitmapImage> CurrntWeixinCode;

        /// <summary>
        /// 软件更新信息
        /// </summary>
        public static List<AboutData> SoftAboutUs = null;

        /// <summary>
        /// 初始化请求状态
        /// </summary>
        public static Result InitResult = new Result() { status = ResutStatus.Str2 };

        #region 账户数据初始化
        /// <summary>
        /// 初始化账户数据
        /// </summary>
        /// <returns>初始化结果</returns>
        public static Result InitAccounts()
        {
            try
            {
                // The purge must come first, because InitQH360API reads BUser.GetList further down
                // and should see only the local users that survived it.
                ClearLocalUser();
                {
                    // A failure while loading bid accounts is only logged. BidAccounts keeps its
                    // previous contents and initialization carries on.
                    Result<List<ResAccList>> _result = AccountSyncHelper.GetAccountListForFixedProduct();
                    if (_result.status == ResutStatus.Succ)
                    {
                        BidAccounts = _result.body;
                    }
                    else
                    {
                        AppLog.Log.Print.Error("初始化Bid账户失败" + _result.head.des);
                    }
                }
                // This result is returned only on the success path, after its status is set to
                // Succ at the end.
                Result _rsult_init = new Result() { status = ResutStatus.Str2 };
                // Holds the server-side accounts by Aid so that local users sharing an Aid can be
                // skipped during the merge.
                Dictionary<long, ResAccList> _accs = new Dictionary<long, ResAccList>();
                // A non-Succ status returns at once with its status and head. InitJWAPI reports a
                // failed account-list fetch as Str2 with no head, and in that case local users are
                // never read.
                Result<List<ResAccList>> result = InitJWAPI();
                if (result.status != ResutStatus.Succ)
                {
                    return new Result() { status = result.status, head = result.head };
                }
                // Local accounts are built from BUser records. A null body, meaning there are no
                // local users, is skipped by the null check below.
                Result<List<ResAccList>> result_cloud = InitQH360API();
                if (result_cloud.status != ResutStatus.Succ)
                {
                    return new Result() { status = result_cloud.status, head = result_cloud.head };
                }
                if (UserManager.UserAccounts == null)
                {
                    UserManager.UserAccounts = new List<ResAccList>();
                }
                UserManager.UserAccounts.Clear();
                if (result.body != null && result.body.Count > 0)
                {
                    foreach (ResAccList item in result.body)
                    {
                        // The indexer is used instead of Add, so a repeated Aid in the server list
                        // does not throw. AddRange below still appends both copies.
                        _accs[item.Aid] = item;
                    }
                    // UserAccounts is cleared above, so calling InitAccounts again rebuilds
                    // the list.
                    UserManager.UserAccounts.AddRange(result.body);
                }

                if (result_cloud.body != null && result_cloud.body.Count > 0)
                {
                   
                        foreach (ResAccList item in result_cloud.body)
                        {
                            // A local user whose Aid matches a server account is dropped. For
                            // example, server accounts 101 and 102 plus local users 102 and 103
                            // give UserAccounts = 101, 102 (the server copy), 103.
                            if (!_accs.ContainsKey(item.Aid))
                            {
                               
                                    UserManager.UserAccounts.Add(item);
                               
                            }

                        
                    }
                }

                _rsult_init.status = ResutStatus.Succ;
                return _rsult_init;
            }
            catch (Exception ex)
            {
                // When an exception lands here, UserAccounts may already be cleared or partly
                // rebuilt.
                AppLog.Log.Print.Error(Editor_Language.init_user_accounts_roro, ex);
                return new Result() { status = ResutStatus.Error, head = new ResultHeader() { s = 3, des = AllLanguage.str_RequestException } };
            }
        }

        /// <summary>
        /// 查询绑定账户
        /// </summary>
        /// <returns></returns>
        private static Result<List<ResAccList>> InitJWAPI()
        {
            // Returned unchanged when the account list call fails, so the caller receives Str2
            // with a null head.
            Result<List<ResAccList>> result = new Result<List<ResAccList>>() { status = ResutStatus.Str2 };
            try
            {
                Result<List<ResAccList>> _result = AccountSyncHelper.GetAccountList();

                if (_result.status != ResutStatus.Succ)
                {
                    return result;
                }
                //账户授权集合
                List<ResAccList> _json = _result.body;

                // _items and _cacheAccounts hold the same ResAccList objects. Tokens and company
                // names written through _cacheAccounts therefore show up in the returned list.
                List<ResAccList> _items = new List<ResAccList>();
                if (_json != null && _json.Count > 0)
                {
                    #region 代理账户信息
                    Dictionary<long, ResAccList> _cacheAccounts = new Dictionary<long, ResAccList>();
                    foreach (ResAccList item in _json)
                    {
                        // A ParId of 0 means the account has no parent agent. AgentAccounts is not
                        // cleared here, so each parent is looked up only once per process and
                        // stays cached across later InitAccounts calls.
                        if (item.ParId != 0 && !AgentAccounts.ContainsKey(item.ParId))
                        {
                            PlatAgentInfo _infos = new PlatAgentInfo();
                            _infos.Plat = ProductConfig.ProductPlatform;
                            _infos.Id = item.ParId;
                            // Fetches the agent's name and password for the product platform; they
                            // are used for the manager login below.
                            Result<ResPlatAgentInfo> _result_pl_infos = new UserService().PlatAgentInfo(_infos);
                            if (_result_pl_infos.status == ResutStatus.Succ)
                            {
                                ResPlatAgentInfo bodyAg = _result_pl_infos.body;
                                AgentAccounts[item.ParId] = new AgentAccountModel() { ID = item.ParId, Name = bodyAg.AgName, Pwd = bodyAg.AgPwd };
                            }
                            else
                            {
                                // If the lookup fails, the parent is still cached, using ParName
                                // and an empty password. Its manager login below is then attempted
                                // with that empty password.
                                AgentAccounts[item.ParId] = new AgentAccountModel() { ID = item.ParId, Name = item.ParName, Pwd = "" };
                            }
                        }


                        _items.Add(item);
                        _cacheAccounts[item.Aid] = item;
                    }
                    #endregion

                    #region 请求代理账户信息
                    // This loop covers every cached agent, including agents cached by earlier runs
                    // that are absent from the current list. Their tokens only land on accounts
                    // that are in _cacheAccounts.
                    if (AgentAccounts != null && AgentAccounts.Count > 0)
                    {
                        foreach (AgentAccountModel item in AgentAccounts.Values)
                        {

                            UCService apiser = new UCService(new APIAuthHeader());
                            accountLoginReq request = new accountLoginReq()
                            {
                                username = item.Name,
                                passwd = item.Pwd,
                            };
#pragma warning disable CS0618
                            // CS0618 is suppressed only around managerLogin because that member is
                            // marked obsolete.
                            APIResult<accountManagerLoginRsp> apiResult = apiser.managerLogin(request);

#pragma warning restore CS0618
                            // The body is read before the status check, but it is used only when
                            // the status is Succ.
                            accountManagerLoginRsp accountManagerLoginRsp = apiResult.body;
                            if (apiResult.status == ResultStatus.Succ)
                            {
                                if (accountManagerLoginRsp.customerList != null && accountManagerLoginRsp.customerList != null && accountManagerLoginRsp.customerList.Count > 0)
                                {
                                    foreach (accountManagerItem customItem in accountManagerLoginRsp.customerList)
                                    {
                                        if (_cacheAccounts.ContainsKey(customItem.uid))
                                        {
                                            // Customers are matched by uid against Aid. The
                                            // manager-login token overwrites the AToken that came
                                            // with the server list, and customers that are not in
                                            // this list are ignored.
                                            _cacheAccounts[customItem.uid].AToken = customItem.accessToken;
                                        }
                                    }
                                }
                            }

                        }
                    }
                    #endregion

                    #region 账户接入信息
                    if (_items != null && _items.Count > 0)
                    {
                        GetInfosDianjing req = new GetInfosDianjing();
                        // A single batch request covers every returned Aid.
                        req.accids = _items.Select(c => c.Aid).ToList();
                        Result<List<AccInfoDJ>> _resultDJ = new AccService().GetInfosDianjing(req);
                        // A failed lookup leaves CompanyName unset but does not fail InitJWAPI.
                        if (_resultDJ.status == ResutStatus.Succ)
                        {
                            if (_resultDJ.body != null)
                            {
                                foreach (AccInfoDJ item in _resultDJ.body)
                                {
                                    if (_cacheAccounts.ContainsKey(item.uid))
                                    {
                                        _cacheAccounts[item.uid].QH360Data.CompanyName = item.cn;
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
                // A null or empty server list still produces Succ with an empty list.
                result.body = _items;
                result.status = ResutStatus.Succ;
                return result;

            }
            catch (Exception ex)
            {
                AppLog.Log.Print.Error(Editor_Language.init_user_accounts_roro, ex);
                return new Result<List<ResAccList>>() { status = ResutStatus.Error, head = new ResultHeader() { s = 3, des = AllLanguage.str_RequestException } };
            }
        }
        /// <summary>
        /// 清除无效账户
        /// </summary>
        private static void  ClearLocalUser()
        {
            try
            {
                // Every locally stored user goes through CheckUser, and its data is deleted when
                // that returns true.
                List<MUser> _users = BUser.GetList();
                if (_users != null && _users.Count > 0)
                {
                    foreach (var item in _users)
                    {
                        if (CheckUser(item))
                        {
                            BUser.DeleteUserData(item.ID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged, and InitAccounts continues with whatever records
                // remain.
                AppLog.Log.Print.Error("清除无效账户异常：", ex);
            }
        }

        /// <summary>
        /// 检查无效账户
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private static bool CheckUser(MUser item)
        {
            try
            {
                // Registers the local user with an empty password on the product platform and
                // execution product.
                var _result = AccountSyncHelper.AddAccount(new AccAdd()
                {
                    Aid = item.ID,
                    AName = item.AccountName,
                    LName = item.LoginName,
                    Plat = ProductConfig.ProductPlatform,
                    Proid = ProductConfig.ExecProductType,
                    LPwd = string.Empty
                });
                // Only a Succ status returns true. Any other status, or an exception, returns
                // false and the local record is kept.
                if (_result.status == ResutStatus.Succ)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                AppLog.Log.Print.Error("清除无效账户异常：", ex);
                return false;
            }
        }

        /// <summary>
        /// 初始化QH360账户
        /// </summary>
        /// <returns></returns>
        private static Result<List<ResAccList>> InitQH360API()
        {
            Result<List<ResAccList>> result = new Result<List<ResAccList>>() { status = ResutStatus.Str2 };
            try
            {
                // Stays null when there are no local users, and InitAccounts treats that null body
                // as nothing to merge.
                List<ResAccList> _json = null;
                // 查询本地登录信息
                List<MUser> _users = BUser.GetList();
                if (_users != null && _users.Count > 0)
                {
                    _json = new List<ResAccList>();
                    //转换成接口需要的数据
                    foreach (MUser item in _users)
                    {
                        ResAccList _accountInfo = new ResAccList();
                        // The stored access token is carried over, so local entries bring their
                        // own tokens into UserAccounts.
                        _accountInfo.AToken = item.AccessToken;
                        _accountInfo.Aid = item.ID;
                        _accountInfo.AName = item.AccountName;
                        _accountInfo.LName = item.LoginName;
                        _accountInfo.ParName = item.AgentName;
                        _accountInfo.Plat = ProductConfig.ProductPlatform;
                        _accountInfo.QH360Data = new QH360AttachData();
                        // IsCloud is set to 0 on every entry built from a local record.
                        _accountInfo.QH360Data.IsCloud = 0;
                        _json.Add(_accountInfo);
                    }

                }
                result.body = _json;
                result.status = ResutStatus.Succ;
                return result;
            }
            catch (Exception ex)
            {
                AppLog.Log.Print.Error(Editor_Language.init_user_accounts_roro, ex);
                return new Result<List<ResAccList>>() { status = ResutStatus.Error, head = new ResultHeader() { s = 3, des = AllLanguage.str_RequestException } };
            }
        }

        #endregion


        #region 权限

        /// <summary>
        /// 初始化操作权限
        /// </summary>
        /// <returns>初始化结果</returns>
        public static Result InitPermissions()
        {
            Result _result = new Result();
            // Preset to Str2 with code 3 and the request-exception message. This is what comes
            // back when the permission call fails.
            _result.SetError(ResutStatus.Str2, 3, AllLanguage.str_RequestException);
            try
            {
                // Created once, with an empty ResPers for each contained product, so a lookup for
                // any of them finds an entry even if the server omits that product. Later calls
                // keep the dictionary and overwrite its entries.
                if (CurrrentPermission == null)
                {
                    CurrrentPermission = new ConcurrentDictionary<EProduct, ResPers>();
                    foreach (EProduct item in ProductConfig.ContainProducts)
                    {
                        CurrrentPermission[item] = new ResPers();
                    }
                }
                Result<List<ResPers>> result = AccountSyncHelper.GetPermissionsForProducts(ProductConfig.ContainProducts.ToArray());
                if (result.status != ResutStatus.Succ)
                {
                    return _result;
                }
                if (result.body != null && result.body.Count > 0)
                {
                    // Only four product IDs are copied: ShellProductType, Download, EditType and
                    // BidShowDown. Any other returned item is ignored, and a product missing from
                    // the response keeps its previous value.
                    ResPers _jwPermission = result.body.Find(p => p.ProId == ProductConfig.ShellProductType);
                    if (_jwPermission != null)
                    {
                        // The ConcurrentDictionary indexer adds or replaces, so a product that is
                        // not in ContainProducts can still gain an entry here.
                        CurrrentPermission[ProductConfig.ShellProductType] = _jwPermission;
                    }
                    ResPers _downPermission = result.body.Find(p => p.ProId == EProduct.Download);
                    if (_downPermission != null)
                    {
                        CurrrentPermission[EProduct.Download] = _downPermission;
                    }
                    ResPers _bidPermission = result.body.Find(p => p.ProId == ProductConfig.EditType);
                    if (_bidPermission != null)
                    {
                        CurrrentPermission[ProductConfig.EditType] = _bidPermission;
                        // Only the EditType permission triggers the setting cleanup.
                        DeleteUpdateUserSetting(_bidPermission);
                    }
                    ResPers _showDownPermission = result.body.Find(p => p.ProId == EProduct.BidShowDown);
                    if (_showDownPermission != null)
                    {
                        CurrrentPermission[EProduct.BidShowDown] = _showDownPermission;
                    }
                }
                _result.status = ResutStatus.Succ;
                return _result;
            }
            catch (Exception ex)
            {
                AppLog.Log.Print.Error(Editor_Language.init_permission_err, ex);
                return new Result() { status = ResutStatus.Error, head = new ResultHeader() { s = 3, des = AllLanguage.str_RequestException } };
            }
        }

        private static void DeleteUpdateUserSetting(ResPers bidPermission)
        {
            try
            {
                // A permission of type Normal, or a null one, leaves the setting alone.
                if (bidPermission != null && bidPermission.Type != PerType.Normal)
                {
                    // Only the date parts are compared. For example, a CDate on day 10 and an
                    // EDate on day 12 delete the setting, while a CDate on day 13 keeps it.
                    if (bidPermission.CDate.Date <= bidPermission.EDate.Date)
                    {
                        // The key is the execution product type, an underscore, then the current
                        // user's ID. If CurrrentUser is not set, the exception is caught below and
                        // the setting stays.
                        EditorSettingManager.DeleteSetting(EditorConfig.EditorSettingFilePath, ProductConfig.ExecProductType.ToStr() + $"_{UserManager.CurrrentUser.ID}", Editor_MainConfig.str_WaitUpdate);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLog.Log.Print.Error("删除更新设置时异常", ex);
            }
        }

        /// <summary>
        /// 初始化用户信息
        /// </summary>
        /// <returns>初始化结果</returns>
        public static Result InitUserInfo()
        {
            Result _result = new Result() { status = ResutStatus.Str2 };
            try
            {
                // CurrrentUser is replaced only when this call succeeds. Otherwise Str2 is
                // returned and the previous value remains.
                Result<MUserCache> result_info = AccountSyncHelper.GetCurrentUser();
                if (result_info.status != ResutStatus.Succ)
                {
                    return _result;
                }
                CurrrentUser = result_info.body;
                // An empty login name is logged but still copied into Mobile. Success does not
                // depend on it.
                if (string.IsNullOrEmpty(LoginInfo.un))
                {
                    AppLog.Log.Print.Error("登录账号为空");
                }
                CurrrentUser.Mobile = LoginInfo.un;


                _result.status = ResutStatus.Succ;
                return _result;
            }
            catch (Exception ex)
            {
                AppLog.Log.Print.Error("初始化账户操作权限出现异常:", ex);
                return new Result() { status = ResutStatus.Error, head = new ResultHeader() { s = 3, des = AllLanguage.str_RequestException } };
            }
        }

        /// <summary>
        /// 初始全部化登录依赖信息
        /// </summary>
        /// <returns>初始化结果</returns>
        public static Result ToInitialization()
        {
            Result _result = new Result() { status = ResutStatus.Str2 };
            try
            {
                // Each later step runs only if the previous one reached Succ, so the first failing
                // step's result is the one returned.
                _result = InitPermissions();
                if (_result.status == ResutStatus.Succ)
                {
                    _result = InitAccounts();
                }
                if (_result.status == ResutStatus.Succ)
                {
                    _result = InitDataScope();
                }
                if (_result.status == ResutStatus.Succ)
                {
                    _result = InitPlanWhiteList();
                }
                if (_result.status == ResutStatus.Succ)
                {
                    // A fresh Succ result replaces the last step's result, dropping whatever head
                    // it carried.
                    _result = new Result() { status = ResutStatus.Succ };
                }
                // InitResult is updated on both success and failure, but not when an exception
                // reaches the catch below.
                return InitResult = _result;
            }
            catch (Exception ex)
            {
                AppLog.Log.Print.Error(ex);
                return new Result() { status = ResutStatus.Error, head = new ResultHeader() { s = 3, des = AllLanguage.str_RequestException } };
            }
        }

        #endregion


        #region 初始化自己权限
        /// <summary>
        /// 初始化自己权限
        /// </summary>
        /// <returns>初始化结果</returns>
        public static Result InitDataScope()
        {
            Result _result = new Result();
            _result.SetError(ResutStatus.Str2, 3, AllLanguage.str_RequestException);
            try
            {
                // Ensures CurrentScope is non-null even when the request fails or returns nothing.
                if (CurrentScope == null)
                {
                    CurrentScope = new ResPers();
                }
                Result<List<ResPers>> result = AccountSyncHelper.GetPermissionsForAllProducts();
                if (result.status != ResutStatus.Succ)
                {
                    return _result;
                }
                if (result.body != null && result.body.Count > 0)
                {
                    // Only the first returned permission is kept. An empty or null body leaves the
                    // previous or default scope in place.
                    CurrentScope = result.body[0];
                }
                _result.status = ResutStatus.Succ;
                return _result;
            }
            catch (Exception ex)
            {
                AppLog.Log.Print.Error(Editor_Language.load_user_perimssion_roro, ex);
                return new Result() { status = ResutStatus.Error, head = new ResultHeader() { s = 3, des = AllLanguage.str_RequestException } };
            }
        }


        /// <summary>
        /// 初始化用户计划授权白名单
        /// </summary>
        /// <returns>初始化结果</returns>
        public static Result InitPlanWhiteList()
        {
            Result _result = new Result();
            // The same Str2 preset as InitPermissions, returned unchanged when the plan call
            // fails.
            _result.SetError(ResutStatus.Str2, 3, AllLanguage.str_RequestException);
            try
            {
                if (CurrentPlanList == null)
                {
                    CurrentPlanList = new List<PlanPerItemRsp>();
                }
                //账户授权集合
                Result<List<PlanPerItemRsp>> result = AccountSyncHelper.GetPlanPermissions();
                if (result.status != ResutStatus.Succ)
                {
                    return _result;
                }
                // A null or empty response keeps the previous list instead of clearing it, and the
                // step still reports Succ.
                if (result.body != null && result.body.Count > 0)
                {
                    CurrentPlanList = result.body;
                }
                _result.status = ResutStatus.Succ;
                return _result;
            }
            catch (Exception ex)
            {
                AppLog.Log.Print.Error(Editor_Language.get_limit_plan, ex);
                return new Result() { status = ResutStatus.Error, head = new ResultHeader() { s = 3, des = AllLanguage.str_RequestException } };
            }
        }
        #endregion


    }
}
