/*
 * Loads the signed-in user's data once per session and keeps it in static fields for the rest of
 * the client to read: permissions, advertising accounts with their access tokens and company
 * names, the about-software list, and QR-code images. ToInitialization is the single entry point.
 * It loads permissions first, loads accounts only if that succeeded, then always loads the about
 * data and the images, and caches the combined outcome in InitResult. InitUserInfo runs separately
 * and must have filled CurrrentUser beforehand, because all three image loaders read
 * CurrrentUser.Id. Most methods catch their own exceptions, log them and report through a Result
 * status, so callers branch on Status rather than catching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Privonex.MainSDK.Models;
using Pro.ReportQH360Client.Common;
using Pro.PlatformQH360;
using Pro.QH360API.Model.Response;
using Privonex.MainSDK;
using Privonex.MainSDK.V2.MyEnums;
using System.Collections.Concurrent;
using System.Windows.Media.Imaging;

namespace Pro.ReportQH360Client.Manager
{
    /// <summary>
    /// Static holder only; all state lives in the static fields below and is shared by every caller
    /// in the process.
    /// </summary>
    public class UserManager
    {
        #region 用户属性

        /// <summary>
        /// Set only when InitUserInfo gets an OK response; it stays null until then, and the image
        /// loaders dereference it.
        /// </summary>
        public static ResGetInfo CurrrentUser { get; set; }

        /// <summary>
        /// Stays null until InitPermissions gets an OK response, which then creates it with an
        /// empty ResPermissions under QH360_REPORT as the default entry.
        /// </summary>
        public static ConcurrentDictionary<EProduct, ResPermissions> CurrrentPermission = null;

        /// <summary>
        /// InitAccounts appends to this list and never clears it, so the same accounts would appear
        /// twice if InitAccounts ran twice. ToInitialization's flag normally keeps it to one run.
        /// </summary>
        public static List<ResGetAccList> UserAccounts = new List<ResGetAccList>();

        /// <summary>
        /// Keyed by PA_ID and filled by GetAccounts with the name and password used for the manager
        /// login. A later account with the same PA_ID overwrites the earlier one.
        /// </summary>
        public static Dictionary<long, AgentAccountModel> AgentAccounts = new Dictionary<long, AgentAccountModel>();

        /// <summary>
        /// Keyed by the request's mid and fid strings concatenated. Each image loader first stores
        /// a placeholder and then replaces it with a generated QR code.
        /// </summary>
        public static ConcurrentDictionary<string, BitmapImage> CurrntWeixinCode;

        /// <summary>
        /// Null until InitSoftAboutUs gets an OK response, and reset to null on any non-OK
        /// response.
        /// </summary>
        public static List<Privonex.MainSDK.V2.MyModels.Soft.AboutData> SoftAboutUs = null;

        /// <summary>
        /// Starts as BUSSINESS_ERROR, so a caller that reaches ToInitialization after the flag is
        /// set but before the first run finishes gets this error value. If the first run throws,
        /// the value stays as it is.
        /// </summary>
        public static Result<object> InitResult = new Result<object>() { Status = EResutStatus.BUSSINESS_ERROR };

        /// <summary>
        /// Set to true before any loading starts, so even a failed or interrupted first run is
        /// never retried by ToInitialization.
        /// </summary>
        private static bool _hasInitialization = false;

        /// <summary>
        /// One service instance shared by the three image loaders, which Parallel.Invoke runs at
        /// the same time.
        /// </summary>
        private static Privonex.MainSDK.V2.Api.SoftService _softService = new Privonex.MainSDK.V2.Api.SoftService();

        /// <summary>
        /// Read once when the type initializes and sent as sv in every QR-link request.
        /// </summary>
        private static string _clientVersion = L3.Untiy.Entity.Version();

        #endregion

        #region 服务器数据

        /// <summary>
        /// Wraps GetAccounts and stores its account list in UserAccounts. A non-OK inner result is
        /// passed on with its Status and Header, and any exception becomes FAILURE with the
        /// exception message.
        /// </summary>
        public static Result<object> InitAccounts()
        {
            try
            {
                var result = new Result<object>() { Status = EResutStatus.BUSSINESS_ERROR };

                var dicAccs = new Dictionary<long, ResGetAccList>();

                var dianjingAccoutnRes = GetAccounts();
                // On failure nothing is added to UserAccounts, and the caller gets the inner
                // status rather than BUSSINESS_ERROR.
                if (dianjingAccoutnRes.Status != EResutStatus.OK)
                {
                    return new Result<object>() { Status = dianjingAccoutnRes.Status, Header = dianjingAccoutnRes.Header };
                }

                // Recreates the list if another piece of code has set it to null, so the AddRange
                // below cannot throw.
                if (UserManager.UserAccounts == null)
                {
                    UserManager.UserAccounts = new List<ResGetAccList>();
                }

                if (dianjingAccoutnRes.Body != null && dianjingAccoutnRes.Body.Count > 0)
                {
                    foreach (var item in dianjingAccoutnRes.Body)
                    {
                        dicAccs[item.AccID] = item;
                    }
                    // Only direct accounts arrive here, because GetAccounts moves agent accounts
                    // into AgentAccounts instead of the returned list.
                    UserManager.UserAccounts.AddRange(dianjingAccoutnRes.Body);
                }

                result.Status = EResutStatus.OK;

                return result;
            }
            catch (Exception ex)
            {
                // The message is logged, and its text is also returned in the failure header for
                // display.
                Logging.AppLogger.Log.Print.Error("获取推广账户数据异常！", ex);
                var falureResult = new Result<object>();
                falureResult.Status = EResutStatus.FAILURE;
                falureResult.Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = ex.Message } } };
                return falureResult;
            }
        }




        /// <summary>
        /// Builds the direct-account list in three stages. It splits the raw accounts into agent
        /// and direct ones, logs in with each agent account to copy access tokens onto matching
        /// direct accounts, then fetches company names for all direct accounts in one batch call.
        /// If the token or company-name stages fail, they are skipped without error, so the list
        /// can come back OK with some tokens or names unset.
        /// </summary>
        private static Result<List<ResGetAccList>> GetAccounts()
        {
            Result<List<ResGetAccList>> result = new Result<List<ResGetAccList>>() { Status = EResutStatus.BUSSINESS_ERROR };

            try
            {
                //直客账户集合
                 var directAccountRes = AccountServiceAuth.Current.GetAccounts();
                // Only a failure of the base account query fails this method; it returns
                // BUSSINESS_ERROR with that query's header.
                if (directAccountRes.Status != EResutStatus.OK)
                {
                    result.Header = directAccountRes.Header;
                    return result;
                }

                var directAccounts = directAccountRes.Body;

                var infos = new List<ResGetAccList>();
                
                if (directAccounts != null && directAccounts.Count > 0)
                {
                    //直客账户集合的字典
                    var directAccountDad = new Dictionary<long, Privonex.MainSDK.Models.ResGetAccList>();

                    foreach (var acc in directAccounts)
                    {
                        //经理账户
                        if (acc.ARole == Privonex.MainSDK.Models.AccRole.AGENT)
                        {
                            // Agent accounts are kept only for the manager login and are left out
                            // of infos, so callers never see them in the result.
                            AgentAccounts[acc.PA_ID] = new AgentAccountModel() { ID = acc.Id, Name = acc.AccName, Pwd = acc.Pwd };
                        }
                        else
                        {
                            //直客账户的集合
                            infos.Add(acc);
                            //直客账户集合的字典，设置AccessToken属性使用
                            directAccountDad[acc.AccID] = acc;
                        }
                    }

                    //代理账户的数量大于0
                    if (AgentAccounts != null && AgentAccounts.Count > 0)
                    {
                        foreach (var item in AgentAccounts.Values)
                        {
                            Pro.QH360API.Model.Response.AccountResponse.ManagerLoginType managerLogin = null;
                            // A failed login for one agent is skipped, and the remaining agents
                            // are still tried. managerLogin is read only when the status is OK.
                            if (LoginHelper.ManagerLogin(item.Name, item.Pwd, out managerLogin).Status == Pro.QH360API.Common.ResultStatus.OK)
                            {
                                if (managerLogin.customerList != null && managerLogin.customerList != null && managerLogin.customerList.Count > 0)
                                {
                                    foreach (var mitem in managerLogin.customerList)
                                    {
                                        // Customers that are not among this user's direct accounts
                                        // are ignored. If two agents list the same uid, the token
                                        // from the later agent wins.
                                        if (directAccountDad.ContainsKey(mitem.uid))
                                        {
                                            directAccountDad[mitem.uid].AccessToken = mitem.accessToken;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (infos != null && infos.Count > 0)
                    {
                        // A single batch request covers every direct account. For example, direct
                        // accounts with AccIDs 11 and 12 send accids [11, 12], and each returned
                        // item sets CompanyName on the account whose AccID equals its uid.
                        var getSpreadInfoRes = new Privonex.MainSDK.V2.Api.AccService().GetInfosDianjing(new Privonex.MainSDK.V2.MyModels.Acc.GetInfosDianjing()
                        {
                            accids = infos.Select(c => c.AccID).ToList()
                        });
                        // If this call fails, the accounts are still returned, just without
                        // company names.
                        if (getSpreadInfoRes.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.OK && getSpreadInfoRes.body != null)
                        {
                            foreach (var item in getSpreadInfoRes.body)
                            {
                                if (directAccountDad.ContainsKey(item.uid))
                                {
                                    directAccountDad[item.uid].QH360Data.CompanyName = item.cn;
                                }
                            }
                        }
                    }
                }

                // infos may be empty when the user has only agent accounts or none at all, and
                // that still counts as OK.
                result.Body = infos;
                result.Status = EResutStatus.OK;
                return result;
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("获取账户数据接口异常", ex);
                Result<List<ResGetAccList>> falureResult = new Result<List<ResGetAccList>>();
                falureResult.Status = EResutStatus.FAILURE;
                falureResult.Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = ex.Message } } };
                return falureResult;
            }
        }


        /// <summary>
        /// Asks the permission service for the QH360_REPORT product and stores the first entry
        /// whose ProId is 133 under QH360_REPORT. If the response is not OK, CurrrentPermission is
        /// left unchanged and the service header is returned with BUSSINESS_ERROR.
        /// </summary>
        public static Result<object> InitPermissions()
        {
            var result = new Result<object>() { Status = EResutStatus.BUSSINESS_ERROR };
            try
            {
                var proids = new EProduct[] { EProduct.QH360_REPORT };
                var perRes = Api.PermissionService.Current.Permissions(proids);
                if (perRes.Status != EResutStatus.OK)
                {
                    result.Header = perRes.Header;
                    return result;
                }

                if (CurrrentPermission == null)
                {
                    CurrrentPermission = new ConcurrentDictionary<EProduct, ResPermissions>();
                    // The default entry means readers find a value under QH360_REPORT even when
                    // the response has no matching item.
                    CurrrentPermission[EProduct.QH360_REPORT] = new ResPermissions();
                }

                if (perRes.Body != null && perRes.Body.Count > 0)
                {
                    // When the list has several entries with this ProId, Find takes the first;
                    // when it has none, the default entry set above stays in place.
                    var firstQH360ReportPermiss = perRes.Body.Find(c => (int)c.ProId == 133);
                    if (firstQH360ReportPermiss != null)
                    {
                        if (firstQH360ReportPermiss.Details != null)
                        {
                            // Details arrives as a loosely typed value. It is rendered to a JSON
                            // string and deserialized into PermissionQH360Report, so readers can
                            // cast Details to that type.
                            var jsonStr = firstQH360ReportPermiss.Details.ToString();
                            firstQH360ReportPermiss.Details = Pro.Common.MyJson.Deserialize<Privonex.MainSDK.Models.DetailPermission.PermissionQH360Report>(jsonStr);
                        }
                        CurrrentPermission[EProduct.QH360_REPORT] = firstQH360ReportPermiss;
                    }
                }

                result.Status = EResutStatus.OK;
                return result;
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("获取权限接口异常", ex);
                Result<object> falureResult = new Result<object>();
                falureResult.Status = EResutStatus.FAILURE;
                falureResult.Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = ex.Message } } };
                return falureResult;
            }
        }

        #endregion

        /// <summary>
        /// Fetches the signed-in user's info and stores it in CurrrentUser only when the response
        /// is OK. A non-OK response returns BUSSINESS_ERROR with the service header and leaves
        /// CurrrentUser as it was.
        /// </summary>
        public static Result<object> InitUserInfo()
        {
            var result = new Result<object>() { Status = EResutStatus.BUSSINESS_ERROR };

            try
            {
                var budgetRes = Pro.PlatformQH360.Api.AuthorityService.Current.UserInfoGet();
                if (budgetRes.Status != EResutStatus.OK)
                {
                    result.Header = budgetRes.Header;
                    return result;
                }

                CurrrentUser = budgetRes.Body;

                result.Status = EResutStatus.OK;

                return result;
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("获取权限接口异常", ex);
                Result<object> falureResult = new Result<object>();
                falureResult.Status = EResutStatus.FAILURE;
                falureResult.Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = ex.Message } } };
                return falureResult;
            }
        }

        /// <summary>
        /// One-shot startup sequence. Only the first call does any work, and every later call
        /// returns the cached InitResult.
        /// </summary>
        public static Result<object> ToInitialization()
        {
            var result = new Result<object>() { Status = EResutStatus.BUSSINESS_ERROR };
            try
            {
                if (_hasInitialization)
                {
                    return InitResult;
                }

                _hasInitialization = true;
                // Accounts depend on permissions succeeding. If permissions fail, that failure is
                // the final result and InitAccounts is not called.
                result = InitPermissions();

                if (result.Status == EResutStatus.OK)
                {
                    result = InitAccounts();
                }

                // About data and images load whatever the earlier steps returned, and their
                // outcomes do not affect the returned result.
                InitSoftAboutUs();

                InitImage();

                if (result.Status == EResutStatus.OK)
                {
                    // On success the result is replaced by a fresh OK, so callers get no Header or
                    // Body from the inner steps.
                    result = new Result<object>() { Status = EResutStatus.OK };
                }
                InitResult = result;

                return InitResult;
            }
            catch (Exception ex)
            {
                // An exception here returns FAILURE without updating InitResult, so later calls
                // return whatever InitResult held before.
                Logging.AppLogger.Log.Print.Error(ex);
                var falureResult = new Result<object>();
                falureResult.Status = EResutStatus.FAILURE;
                falureResult.Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = ex.Message } } };
                return falureResult;
            }
        }

        /// <summary>
        /// Requests the about-software list for the configured product and mirrors it into
        /// SoftAboutUs. If the call throws, the exception is logged and the preset BUSSINESS_ERROR
        /// result is returned while SoftAboutUs keeps its previous value.
        /// </summary>
        public static Privonex.MainSDK.V2.Result<System.Collections.Generic.List<Privonex.MainSDK.V2.MyModels.Soft.AboutData>> InitSoftAboutUs()
        {
            var result = new Privonex.MainSDK.V2.Result<System.Collections.Generic.List<Privonex.MainSDK.V2.MyModels.Soft.AboutData>>();
            result.status = Privonex.MainSDK.V2.MyEnums.ResutStatus.BUSSINESS_ERROR;
            try
            {
                result = new Privonex.MainSDK.V2.Api.SoftService().About(new Privonex.MainSDK.V2.MyModels.Soft.About() { proid = Pro.ReportQH360Client.Config.ProductConfig.ProductType });
                if (result.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.OK)
                {
                    SoftAboutUs = result.body;
                }
                else
                {
                    SoftAboutUs = null;
                }
                return result;
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("获取关于软件异常！", ex);
            }
            return result;

        }

        /// <summary>
        /// Runs the three image loaders at the same time. Parallel.Invoke blocks until all three
        /// finish, so each one can hold this thread for at least its 2-second wait.
        /// </summary>
        private static void InitImage()
        {
            try
            {
                var arr = new Action[]{
                    ()=>{
                        GetGongZhongHaoImage();
                    },
                    ()=>{
                        GetQiYeHaoImage();
                    },()=>{
                        Get360MobileImage();
                    }
                };

                // Each loader catches its own exceptions, so one failing loader does not stop the
                // others.
                Parallel.Invoke(arr);
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("获取公众号图片异常！", ex);
            }
        }

        /// <summary>
        /// 直客账户获取公众号图片
        /// </summary>
        private static void GetGongZhongHaoImage()
        {
            // The same pattern is repeated in all three loaders. A placeholder image is stored
            // first so the key always has an image; the QR link is then fetched with up to two
            // attempts, and the placeholder is swapped for a generated QR code only if a link
            // arrives in time.
            try
            {
                // uid reads CurrrentUser.Id, so if InitUserInfo has not set CurrrentUser, the
                // exception is caught below and only the placeholder remains.
                var getQrCodeGZHReq = new Privonex.MainSDK.V2.MyModels.Soft.getWeixinCodeLinkReq()
                {
                    uid = CurrrentUser.Id,
                    pid = Pro.ReportQH360Client.Config.ProductConfig.ProductType,
                    mid = 300.ToString(),
                    fid = "-1",
                    cid = Privonex.MainSDK.V2.Common.ApiConfigSet.GetComputerKeySyn(),
                    osid = Privonex.MainSDK.V2.Common.ApiConfigSet.GetOSKey(),
                    sv = _clientVersion,
                };

                if (CurrntWeixinCode == null)
                {
                    CurrntWeixinCode = new ConcurrentDictionary<string, BitmapImage>();
                }

                // String concatenation, not addition: "300" + "-1" gives the key "300-1".
                var key = getQrCodeGZHReq.mid + getQrCodeGZHReq.fid;

                // The placeholder BitmapImage is created and stored through InvokeHelper.Invoke at
                // Normal dispatcher priority, the same way the final image is built.
                Report.Model.Common.InvokeHelper.Invoke(null, () =>
                {
                    CurrntWeixinCode[key] = new BitmapImage(new Uri(@"pack://application:,,,/Pro.ReportQH360Client;component/Image/qiyehao.jpg", UriKind.Absolute));
                }, System.Windows.Threading.DispatcherPriority.Normal);

                Privonex.MainSDK.V2.Result<Privonex.MainSDK.V2.MyModels.Soft.getWeixinCodeLinkRsp> getQrCodeGZHRes = null;

                Action actionGetGongZhongHaoImage = () =>
                {
                    // Makes at most two attempts and stops at the first OK status. getQrCodeGZHRes
                    // keeps the last response either way.
                    for (int i = 0; i < 2; i++)
                    {
                        getQrCodeGZHRes = _softService.getWeixinImage(getQrCodeGZHReq);
                        if (getQrCodeGZHRes.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.OK)
                        {
                            break;
                        }
                    }
                };
                // Waits at most 2000 ms. If the task has not finished by then, isEnd is false and
                // the placeholder stays, while the task may keep running in the background.
                var isEnd = System.Threading.Tasks.Task.Factory.StartNew(actionGetGongZhongHaoImage).Wait(2000);

                // isEnd is checked first, so getQrCodeGZHRes is not read when the wait timed out.
                if (isEnd == true && getQrCodeGZHRes.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.OK && getQrCodeGZHRes.body != null)
                {
                    // If GetImageByZXing returns null, the placeholder is overwritten with null.
                    var image = GetImageByZXing(getQrCodeGZHRes.body.url);
                    CurrntWeixinCode[key] = image;
                }
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("获取公众号图片异常！", ex);
            }
        }

        /// <summary>
        /// 直客账户获取企业号的图片
        /// </summary>
        private static void GetQiYeHaoImage()
        {
            try
            {
                // Same flow as the previous loader, with only mid and fid changed.
                var getQrCodeGZHReq = new Privonex.MainSDK.V2.MyModels.Soft.getWeixinCodeLinkReq()
                {
                    uid = CurrrentUser.Id,
                    pid = Pro.ReportQH360Client.Config.ProductConfig.ProductType,
                    mid = 10000.ToString(),
                    fid = 10500.ToString(),
                    cid = Privonex.MainSDK.V2.Common.ApiConfigSet.GetComputerKeySyn(),
                    osid = Privonex.MainSDK.V2.Common.ApiConfigSet.GetOSKey(),
                    sv = _clientVersion,
                };

                if (CurrntWeixinCode == null)
                {
                    CurrntWeixinCode = new ConcurrentDictionary<string, BitmapImage>();
                }

                // "10000" + "10500" gives the key "1000010500".
                var key = getQrCodeGZHReq.mid + getQrCodeGZHReq.fid;

                Report.Model.Common.InvokeHelper.Invoke(null, () =>
                {
                    CurrntWeixinCode[key] = new BitmapImage(new Uri(@"pack://application:,,,/Pro.ReportQH360Client;component/Image/qiyehao.jpg", UriKind.Absolute));
                }, System.Windows.Threading.DispatcherPriority.Normal);

                Privonex.MainSDK.V2.Result<Privonex.MainSDK.V2.MyModels.Soft.getWeixinCodeLinkRsp> getQrCodeGZHRes = null;

                Action actionGetGongZhongHaoImage = () =>
                {
                    for (int i = 0; i < 2; i++)
                    {
                        getQrCodeGZHRes = _softService.getWeixinImage(getQrCodeGZHReq);
                        if (getQrCodeGZHRes.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.OK)
                        {
                            break;
                        }
                    }
                };

                // The same 2000 ms limit applies, and on timeout the placeholder remains.
                var isEnd = System.Threading.Tasks.Task.Factory.StartNew(actionGetGongZhongHaoImage).Wait(2000);

                if (isEnd == true && getQrCodeGZHRes.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.OK && getQrCodeGZHRes.body != null)
                {
                    var image = GetImageByZXing(getQrCodeGZHRes.body.url);
                    CurrntWeixinCode[key] = image;
                }
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("获取企业号图片异常！", ex);
            }
        }

        /// <summary>
        /// 直客账户获取360手机报活软件
        /// </summary>
        private static void Get360MobileImage()
        {

            try
            {
                // Same flow again, with mid "10000" and fid "20300".
                var getQrCodeGZHReq = new Privonex.MainSDK.V2.MyModels.Soft.getWeixinCodeLinkReq()
                {
                    uid = CurrrentUser.Id,
                    pid = Pro.ReportQH360Client.Config.ProductConfig.ProductType,
                    mid = 10000.ToString(),
                    fid = 20300.ToString(),
                    cid = Privonex.MainSDK.V2.Common.ApiConfigSet.GetComputerKeySyn(),
                    osid = Privonex.MainSDK.V2.Common.ApiConfigSet.GetOSKey(),
                    sv = _clientVersion,
                };

                if (CurrntWeixinCode == null)
                {
                    CurrntWeixinCode = new ConcurrentDictionary<string, BitmapImage>();
                }

                // "10000" + "20300" gives the key "1000020300".
                var key = getQrCodeGZHReq.mid + getQrCodeGZHReq.fid;

                Report.Model.Common.InvokeHelper.Invoke(null, () =>
                {
                    CurrntWeixinCode[key] = new BitmapImage(new Uri(@"pack://application:,,,/Pro.ReportQH360Client;component/Image/qiyehao.jpg", UriKind.Absolute));
                }, System.Windows.Threading.DispatcherPriority.Normal);

                Privonex.MainSDK.V2.Result<Privonex.MainSDK.V2.MyModels.Soft.getWeixinCodeLinkRsp> getQrCodeGZHRes = null;

                Action actionGetGongZhongHaoImage = () =>
                {
                    for (int i = 0; i < 2; i++)
                    {
                        getQrCodeGZHRes = _softService.getWeixinImage(getQrCodeGZHReq);
                        if (getQrCodeGZHRes.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.OK)
                        {
                            break;
                        }
                    }
                };

                // On timeout or a non-OK response the key keeps the placeholder image.
                var isEnd = System.Threading.Tasks.Task.Factory.StartNew(actionGetGongZhongHaoImage).Wait(2000);

                if (isEnd == true && getQrCodeGZHRes.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.OK && getQrCodeGZHRes.body != null)
                {
                    var image = GetImageByZXing(getQrCodeGZHRes.body.url);
                    CurrntWeixinCode[key] = image;
                }
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("获取360手机报客户端活动异常！", ex);
            }
        }

        /// <summary>
        /// Encodes aText as a 100 by 100 pixel QR code with no margin and returns it as a WPF
        /// BitmapImage, or null on failure.
        /// </summary>
        private static BitmapImage GetImageByZXing(string aText)
        {
            BitmapImage _iamge = null;
            try
            {
                // _iamge is assigned inside the delegate, so the method returns the image only if
                // InvokeHelper.Invoke has run the delegate before returning; otherwise it returns
                // null.
                Report.Model.Common.InvokeHelper.Invoke(null, () =>
                {
                    var barcodeWriter = new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.QR_CODE, Options = new ZXing.Common.EncodingOptions { Width = 100, Height = 100, Margin = 0 } };

                    System.Drawing.Bitmap btm = barcodeWriter.Write(aText);

                    _iamge = BitMapToBitmapImage(btm);

                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("生成二维码图片异常！", ex);
                _iamge = null;
            }
            return _iamge;
        }

        /// <summary>
        /// Converts a System.Drawing bitmap to a WPF BitmapImage by writing it to memory as BMP and
        /// decoding it from there. Returns null if either step throws.
        /// </summary>
        private static BitmapImage BitMapToBitmapImage(System.Drawing.Bitmap btm)
        {
            try
            {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    btm.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                    // The Save call leaves the stream positioned at its end, so it is rewound so
                    // the decoder reads from the first byte.
                    ms.Position = 0;
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.StreamSource = ms;
                    // OnLoad makes EndInit read the whole stream right away, so the image stays
                    // usable after the using block disposes the stream.
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.EndInit();
                    return bitmapImage;
                }
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("生成二维码转化成BitMap异常！", ex);
            }
            return null;
        }
    }
}
