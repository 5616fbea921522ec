/*
 * Wraps the account, permission and activation calls of the Privonex V2 SDK behind static methods
 * that never throw. Each private V2 method builds a UserService or PerService, makes one call and
 * normalizes the outcome. On success the result passes through, after any mapping. A network error
 * is logged in full and replaced by a fresh result with a fixed description. Any other status is
 * logged with the server's description and returned. An exception becomes a failed result. The
 * internal wrappers call the matching V2 method and hand its result to
 * ConvertResult<T>.ConvertToV1, so callers receive the older Privonex.MainSDK.Result type instead.
 */
using System;
using System.Collections.Generic;
using Privonex.MainSDK.Common;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.Per;
using Pro.Common;
using EProduct = Privonex.MainSDK.V2.MyEnums.EProduct;
using EPlatform = Privonex.MainSDK.V2.MyEnums.EPlatform;

namespace Pro.EditorSogouEnterprise.Manager
{
    /// <summary>
    /// Has no fields. Every call creates its own service object, so no state is shared between
    /// calls.
    /// </summary>
    class ServiceManagerV2
    {
        #region V2 service calls
        /// <summary>
        /// Adds one account. It sets the pattern that most V2 methods below repeat: pass success
        /// through, rebuild net_error, log and return other failures, and catch everything else.
        /// </summary>
        private static Result AddAccountV2(Privonex.MainSDK.V2.MyModels.User.AccAdd aAccount)
        {
            try
            {
                UserService _api = new UserService();
                Privonex.MainSDK.V2.Result _result = _api.AccAdd(aAccount);

                if (_result.status == ResutStatus.success)
                {
                    return _result;
                }

                // For net_error, the server's result is serialized into the log first, because the
                // new result returned next keeps neither its head nor any other field.
                if (_result.status == ResutStatus.net_error)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error("AddAccount 网络异常:" + MyJson.SerializeObject(_result));
                    return new Result() { status = ResutStatus.net_error, head = new ResultHeader() { des = "网络错误请检查本地网络" } };
                }

                // Statuses other than success and net_error come back unchanged, so the caller
                // still sees the server's own head and description.
                Pro.Custom.Log.MyLog.Log.Print.Error("AddAccount:" + _result.head.des);
                return _result;
            }
            catch (Exception E)
            {

                Pro.Custom.Log.MyLog.Log.Print.Error(@"AddAccount:", E);
                // Any exception thrown while creating the service or making the call ends here.
                // The result has status failed, a fixed description and s set to 3.
                return new Result() { status = ResutStatus.failed, head = new ResultHeader() { des = "系统错误", s = 3 } };
            }
        }

        /// <summary>
        /// Adds several accounts in one request. It follows the same pattern as AddAccountV2, but
        /// keeps the typed ResAccAdds body on success and on server-side failures.
        /// </summary>
        private static Result<Privonex.MainSDK.V2.MyModels.User.ResAccAdds> AddAgentAccountV2(Privonex.MainSDK.V2.MyModels.User.AccAdds aAccount)
        {
            try
            {
                UserService _api = new UserService();
                Result<Privonex.MainSDK.V2.MyModels.User.ResAccAdds> _result = _api.AccAdds(aAccount);

                if (_result.status == ResutStatus.success)
                {
                    return _result;
                }

                if (_result.status == ResutStatus.net_error)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error("AddAgentAccount 网络异常:" + MyJson.SerializeObject(_result));
                    return new Result<Privonex.MainSDK.V2.MyModels.User.ResAccAdds>() { status = ResutStatus.net_error, head = new ResultHeader() { des = "网络错误请检查本地网络" } };
                }

                Pro.Custom.Log.MyLog.Log.Print.Error("AddAgentAccount:" + _result.head.des);
                return _result;
            }
            catch (Exception E)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(@"AddAgentAccount:", E);
                return new Result<Privonex.MainSDK.V2.MyModels.User.ResAccAdds>() { status = ResutStatus.failed, head = new ResultHeader() { des = "系统错误", s = 3 } };
            }
        }

        /// <summary>
        /// Deletes accounts described by aAccount. The branches work the same way as in
        /// AddAccountV2.
        /// </summary>
        private static Result DeleteAccountsV2(Privonex.MainSDK.V2.MyModels.User.AccDelete aAccount)
        {
            try
            {
                UserService _api = new UserService();
                Result _result = _api.AccDelete(aAccount);

                if (_result.status == ResutStatus.success)
                {
                    return _result;
                }

                if (_result.status == ResutStatus.net_error)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error("DeleteAccounts 网络异常:" + MyJson.SerializeObject(_result));
                    return new Result() { status = ResutStatus.net_error, head = new ResultHeader() { des = "网络错误请检查本地网络" } };
                }

                Pro.Custom.Log.MyLog.Log.Print.Error("DeleteAccounts:" + _result.head.des);
                return _result;
            }
            catch (Exception E)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(@"DeleteAccounts:", E);
                return new Result() { status = ResutStatus.failed, head = new ResultHeader() { des = "系统错误", s = 3 } };
            }
        }

        /// <summary>
        /// Lists the accounts for the configured platform and the standardtimeedit product. The
        /// SDK's ResAccList entries are copied field by field into ResGetAccList, so callers work
        /// with the local model.
        /// </summary>
        private static Result<List<ResGetAccList>> GetAccountsV2()
        {
            try
            {
                UserService _api = new UserService();
                Privonex.MainSDK.V2.MyModels.User.AccList _para = new Privonex.MainSDK.V2.MyModels.User.AccList();
                _para.Plats = new List<EPlatform>() { Config.ProductConfig.ProductPlatform };     //Fetch only this platform's accounts
                _para.Proids = new List<EProduct>() { EProduct.standardtimeedit };  //Fetch only this product's accounts
                Result<List<Privonex.MainSDK.V2.MyModels.User.ResAccList>> _result = _api.AccList(_para);
                if (_result.status == ResutStatus.success)
                {
                    // On success the body is always a list. A null or empty server body gives an
                    // empty list, never null.
                    List<ResGetAccList>_body = new List<ResGetAccList>();
                    if (_result.body != null && _result.body.Count > 0)
                    {
                        foreach (var apped in _result.body)
                        {
                            ResGetAccList item = new ResGetAccList();
                            item.AccessToken = apped.AToken;
                            item.AccID = apped.Aid;
                            item.AccName = apped.AName;
                            item.Id = apped.Id;
                            item.LName = apped.LName;
                            item.PA_ID = apped.ParId;
                            item.PA_Name = apped.ParName;
                            item.Platform = apped.Plat;
                            item.ARole = apped.ARole;
                            item.ProType = apped.Proid;
                            item.Pwd = apped.LPwd;
                            _body.Add(item);
                        }
                    }

                    // The server's head and status are carried over, so only the body differs from
                    // what the SDK returned.
                    var _final_result = new Result<List<ResGetAccList>>()
                    {
                        body = _body,
                        head = _result.head,
                        status = _result.status
                    };
                    return _final_result;
                }

                if (_result.status == ResutStatus.net_error)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error("GetAccounts 网络异常:" + MyJson.SerializeObject(_result));
                    return new Result<List<ResGetAccList>>() { status = ResutStatus.net_error, head = new ResultHeader() { des = "网络错误请检查本地网络" } };
                }

                Pro.Custom.Log.MyLog.Log.Print.Error("GetAccounts:" + _result.head.des);
                // On a non-network failure the body is explicitly null, while the server's head
                // and status are kept.
                return new Result<List<ResGetAccList>> { body = null, head = _result.head, status = _result.status };
            }
            catch (Exception E)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(@"GetAccounts:", E);
                return new Result<List<ResGetAccList>>() { status = ResutStatus.failed, head = new ResultHeader() { des = "系统错误", s = 3 } };
            }
        }

        /// <summary>
        /// Matches GetAccountsV2 except that it filters on the bid product and also copies AppKey
        /// into each item.
        /// </summary>
        private static Result<List<ResGetAccList>> GetBidAccountsV2()
        {
            try
            {
                UserService _api = new UserService();
                Privonex.MainSDK.V2.MyModels.User.AccList _para = new Privonex.MainSDK.V2.MyModels.User.AccList();
                _para.Plats = new List<EPlatform>() { Config.ProductConfig.ProductPlatform };     //Fetch only this platform's accounts
                _para.Proids = new List<EProduct>() { EProduct.bid };   //Fetch only this product's accounts
                Result<List<Privonex.MainSDK.V2.MyModels.User.ResAccList>> _result = _api.AccList(_para);

                if (_result.status == ResutStatus.success)
                {
                    List<ResGetAccList> _body = new List<ResGetAccList>();
                    if (_result.body != null && _result.body.Count > 0)
                    {
                        foreach (var apped in _result.body)
                        {
                            ResGetAccList item = new ResGetAccList();
                            item.AccessToken = apped.AToken;
                            item.AccID = apped.Aid;
                            item.AccName = apped.AName;
                            item.Id = apped.Id;
                            item.LName = apped.LName;
                            item.PA_ID = apped.ParId;
                            item.PA_Name = apped.ParName;
                            item.Platform = apped.Plat;
                            item.ARole = apped.ARole;
                            item.ProType = apped.Proid;
                            item.Pwd = apped.LPwd;
                            // Only this method copies AppKey. Items from GetAccountsV2 leave it at
                            // its default value.
                            item.AppKey = apped.AppKey;
                            _body.Add(item);
                        }
                    }

                    return new Result<List<ResGetAccList>>()
                    {
                        body = _body,
                        head = _result.head,
                        status = _result.status
                    };
                }

                if (_result.status == ResutStatus.net_error)
                {
                    // The log uses the same GetAccounts label as GetAccountsV2, so these entries
                    // cannot be told apart in the log by text alone.
                    Pro.Custom.Log.MyLog.Log.Print.Error("GetAccounts 网络异常:" + MyJson.SerializeObject(_result));
                    return new Result<List<ResGetAccList>>() { status = ResutStatus.net_error, head = new ResultHeader() { des = "网络错误请检查本地网络" } };
                }

                Pro.Custom.Log.MyLog.Log.Print.Error("GetAccounts:" + _result.head.des);
                return new Result<List<ResGetAccList>> { body = null, head = _result.head, status = _result.status };
            }
            catch (Exception E)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(@"GetAccounts:", E);
                return new Result<List<ResGetAccList>>() { status = ResutStatus.failed, head = new ResultHeader() { des = "系统错误", s = 3 } };
            }
        }


        /// <summary>
        /// Fetches permissions for the given products. The params array goes to the SDK as Proids
        /// as is, including when it is empty. Each ResPers is mapped to a ResPermissions.
        /// </summary>
        private static Result<List<ResPermissions>> GetPermissionsV2(params EProduct[] aProductList)
        {
            try
            {
                UserService _api = new UserService();
                Result<List<Privonex.MainSDK.V2.MyModels.User.ResPers>> _result = _api.GetPermissions(new Privonex.MainSDK.V2.MyModels.User.GetPers() { Proids = aProductList });

                if (_result.status == ResutStatus.success)
                {
                    var _items = new List<ResPermissions>();

                    // Unlike the account lists, the body is not checked for null. A null body
                    // throws here, and the catch below returns the failed result.
                    foreach (var _item in _result.body)
                    {
                        var _temp = new ResPermissions();
                        _temp.BDate = _item.BDate;
                        _temp.CDate = _item.CDate;
                        _temp.Details = _item.Details;
                        _temp.EDate = _item.EDate;
                        _temp.PerId = _item.PerId;
                        _temp.PerName = _item.PerName;
                        _temp.PName = _item.ProName;
                        // ProId is narrowed to int. PName comes from ProName and PType from Type,
                        // so the field names do not line up one to one.
                        _temp.ProId = (int)_item.ProId;
                        _temp.PType = _item.Type;

                        _items.Add(_temp);
                    }

                    return new Result<List<ResPermissions>>()
                    {
                        body = _items,
                        head = _result.head,
                        status = _result.status
                    };
                }

                if (_result.status == ResutStatus.net_error)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error("GetPermissions 网络异常:" + MyJson.SerializeObject(_result));
                    return new Result<List<ResPermissions>>() { status = ResutStatus.net_error, head = new ResultHeader() { des = "网络错误请检查本地网络" } };
                }

                Pro.Custom.Log.MyLog.Log.Print.Error("GetPermissions:" + _result.head.des);
                return new Result<List<ResPermissions>> { body = null, head = _result.head, status = _result.status };
            }
            catch (Exception E)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(@"GetPermissions:", E);
                return new Result<List<ResPermissions>>() { status = ResutStatus.failed, head = new ResultHeader() { des = "系统错误", s = 3 } };
            }
        }

        /// <summary>
        /// Combines two sequential calls, Info and then GetUser, into one ResGetInfo. It does not
        /// single out net_error and logs nothing on a failed status.
        /// </summary>
        private static Result<Privonex.MainSDK.Models.ResGetInfo> GetUserInfoV2()
        {
            try
            {
                UserService _api = new UserService();
                var _result_Info = _api.Info();
                // If Info fails, GetUser is never called. The status is forced to error whatever
                // the SDK reported, and Info's head is kept.
                if (_result_Info.status != ResutStatus.success)
                {
                    return new Result<Privonex.MainSDK.Models.ResGetInfo> { status = ResutStatus.error, head = _result_Info.head };
                }
                // This is reached only after Info succeeded. A failure here also gives status
                // error, with GetUser's head.
                var _result_User = _api.GetUser();
                if (_result_User.status != ResutStatus.success)
                {
                    return new Result<Privonex.MainSDK.Models.ResGetInfo> { status = ResutStatus.error, head = _result_User.head };
                }
                var _body = new Privonex.MainSDK.Models.ResGetInfo(_result_Info.body, _result_User.body);

                // The success result sets no head, so callers should read only status and body in
                // this case.
                return new Result<Privonex.MainSDK.Models.ResGetInfo>() { status = ResutStatus.success, body = _body };

            }
            catch (Exception E)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(@"GetUserInfo:", E);
                return new Result<Privonex.MainSDK.Models.ResGetInfo> { status = ResutStatus.failed, head = new ResultHeader() { des = "系统错误", s = 3 } };
            }
        }


        /// <summary>
        /// Transfers accounts as described by aAccount. The branches work the same way as in
        /// AddAccountV2.
        /// </summary>
        private static Result TransferAccountsV2(Privonex.MainSDK.V2.MyModels.User.Transfer aAccount)
        {
            try
            {
                UserService _api = new UserService();
                Result _result = _api.Transfer(aAccount);

                if (_result.status == ResutStatus.success)
                {
                    return _result;
                }

                if (_result.status == ResutStatus.net_error)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error("TransferAccountsV2 网络异常:" + MyJson.SerializeObject(_result));
                    return new Result() { status = ResutStatus.net_error, head = new ResultHeader() { des = "网络错误请检查本地网络" } };
                }

                Pro.Custom.Log.MyLog.Log.Print.Error("TransferAccountsV2:" + _result.head.des);
                return _result;
            }
            catch (Exception E)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(@"TransferAccountsV2:", E);
                return new Result() { status = ResutStatus.failed, head = new ResultHeader() { des = "系统错误", s = 3 } };
            }
        }

        /// <summary>
        /// Activates a product permission through PerService rather than UserService. Otherwise it
        /// follows the same normalization as the other V2 methods.
        /// </summary>
        private static Result UserPerActive(UserPerActive aActive)
        {
            try
            {
                PerService _api = new PerService();
                Result _result = _api.UserPerActive(aActive);


                if (_result.status == ResutStatus.success)
                {
                    return _result;
                }

                if (_result.status == ResutStatus.net_error)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error("UserPerActive 网络异常:" + MyJson.SerializeObject(_result));
                    return new Result() { status = ResutStatus.net_error, head = new ResultHeader() { des = "网络错误请检查本地网络" } };
                }

                Pro.Custom.Log.MyLog.Log.Print.Error("UserPerActive:" + _result.head.des);
                return _result;
            }
            catch (Exception E)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(@"UserPerActive:", E);
                return new Result() { status = ResutStatus.failed, head = new ResultHeader() { des = "系统错误", s = 3 } };
            }
        }
        #endregion

        #region V1 wrappers
        /// <summary>
        /// Check if the account is banned
        /// </summary>
        /// <param name="aAccountID">Account id</param>
        /// <returns></returns>
        internal static bool BanedCheck(long aAccountID)
        {
            return false;
        }
        internal static Privonex.MainSDK.Result<List<ResGetAccList>> GetAccountsHistory()
        {
            return null;
        }

        /// <summary>
        /// Add account
        /// </summary>
        /// <param name="aData"></param>
        /// <returns></returns>
        internal static Privonex.MainSDK.Result<Object> AddAccount(Privonex.MainSDK.V2.MyModels.User.AccAdd aData)
        {
            // Each wrapper from here on only forwards to its V2 method and converts the result.
            // All logging and exception handling has already happened there.
            return ConvertResult<Object>.ConvertToV1(AddAccountV2(aData));
        }

        /// <summary>
        /// Add agent account
        /// </summary>
        /// <param name="aData"></param>
        /// <returns></returns>
        internal static Privonex.MainSDK.Result<Privonex.MainSDK.V2.MyModels.User.ResAccAdds> AddAgentAccount(Privonex.MainSDK.V2.MyModels.User.AccAdds aData)
        {
            return ConvertResult<Privonex.MainSDK.V2.MyModels.User.ResAccAdds>.ConvertToV1(AddAgentAccountV2(aData));
        }

        /// <summary>
        /// Delete the sub account
        /// </summary>
        /// <returns></returns>
        internal static Privonex.MainSDK.Result<Object> DeleteAccounts(Privonex.MainSDK.V2.MyModels.User.AccDelete aData)
        {
            return ConvertResult<Object>.ConvertToV1(DeleteAccountsV2(aData));
        }

        /// <summary>
        /// Get account information
        /// </summary>
        /// <returns></returns>
        internal static Privonex.MainSDK.Result<List<ResGetAccList>> GetAccounts()
        {
            return ConvertResult<List<ResGetAccList>>.ConvertToV1(GetAccountsV2());
        }
        /// <summary>
        /// Get account information
        /// </summary>
        /// <returns></returns>
        internal static Privonex.MainSDK.Result<List<ResGetAccList>> GetBidAccounts()
        {
            return ConvertResult<List<ResGetAccList>>.ConvertToV1(GetBidAccountsV2());
        }
        /// <summary>
        /// Get account permissions
        /// </summary>
        /// <returns></returns>
        internal static Privonex.MainSDK.Result<List<ResPermissions>> GetPermissions(params EProduct[] aData)
        {
            // The product list is forwarded as is. An empty call passes an empty Proids array to
            // the SDK.
            return ConvertResult<List<ResPermissions>>.ConvertToV1(GetPermissionsV2(aData));
        }

        /// <summary>
        /// Get the login user information
        /// </summary>
        /// <returns></returns>
        internal static Privonex.MainSDK.Result<Privonex.MainSDK.Models.ResGetInfo> GetUserInfo()
        {
            return ConvertResult<Privonex.MainSDK.Models.ResGetInfo>.ConvertToV1(GetUserInfoV2());
        }

        /// <summary>
        /// Transfer of the sub user
        /// </summary>
        /// <returns></returns>
        internal static Privonex.MainSDK.Result<Object> TransferAccount(Privonex.MainSDK.V2.MyModels.User.Transfer aData)
        {
            return ConvertResult<Object>.ConvertToV1(TransferAccountsV2(aData));
        }
        /// <summary>
        /// Active product permissions
        /// </summary>
        /// <returns></returns>
        internal static Privonex.MainSDK.Result<Object> UserPerActive()
        {
            // This parameterless overload builds the request from Config.ProductConfig.EditType,
            // cast to int. It calls the private overload that takes the UserPerActive model.
            return ConvertResult<Object>.ConvertToV1(UserPerActive(new Privonex.MainSDK.V2.MyModels.Per.UserPerActive() { Proid = (int)Config.ProductConfig.EditType }));
        }
        #endregion
    }
}
