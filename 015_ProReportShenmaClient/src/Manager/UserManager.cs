/*
 * Holds the signed-in session's data in public static fields that other code reads: permissions,
 * the account list, about-us entries and QR code images. ToInitialization is the entry point and
 * does its work once. It loads permissions first and accounts only if that succeeded. It then
 * loads about-us data and runs three QR loaders in parallel, caching the combined outcome in
 * InitResult. Loaders log their own exceptions and report them as a Result with status Exception
 * and the message as a failure, rather than throwing. The QR loaders read CurrrentUser.Id, so
 * CurrrentUser must already be set, for example by InitUserInfo, which ToInitialization does not
 * call.
 */
using Privonex.MainSDK;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.Models.DetailPermission;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.Soft;
using LogHelpers;
using Pro.Common;
using Pro.ReportShenmaClient.Config;
using Privonex.MQSDK;
using Report.Model.Common;
using SystemInfo;
using UserAccountServices;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
namespace Pro.ReportShenmaClient.Manager
{
    public class UserManager
    {
        /*当前登录用户信息*/

        public static ResGetInfo CurrrentUser { get; set; }

        /// <summary>
        /// Appends the cloud account list to UserAccounts and reports Success. A failure from
        /// InitAccountCloud is passed on with its status and header. Nothing compares new entries
        /// with those already in the list, so each successful call adds the full list again.
        /// </summary>
        public static Result<object> InitAccounts()
        {
            try
            {
                // Starts as Mess and becomes Success only after the accounts have been appended;
                // the failure and exception paths return other objects.
                Result<object> result = new Result<object>() { Status = EResutStatus.Mess };
                Dictionary<long, ResGetAccList> record = new Dictionary<long, ResGetAccList>();
                var GetUnavailableAccounts = InitAccountCloud();
                if (GetUnavailableAccounts.Status != EResutStatus.Success)
                {
                    return new Result<object> { Status = GetUnavailableAccounts.Status, Header = GetUnavailableAccounts.Header };
                }
                // The account lists are public and could have been set to null elsewhere, so they
                // are re-created here before AddRange runs.
                if (UserAccounts == null)
                {
                    UserAccounts = new List<ResGetAccList>();
                }
                if (IgnoreAccounts == null)
                {
                    IgnoreAccounts = new List<ResGetAccList>();
                }
                if (GetUnavailableAccounts.Body != null
                    && GetUnavailableAccounts.Body.Count > 0)
                {
                    // Keyed by AccID, so a repeated ID keeps the last item in this map, while
                    // AddRange below still adds every item, repeats included.
                    foreach (var item in GetUnavailableAccounts.Body)
                    {
                        record[item.AccID] = item;
                    }
                    UserAccounts.AddRange(GetUnavailableAccounts.Body);
                }
                result.Status = EResutStatus.Success;
                return result;
            }
            catch (Exception ee)
            {
                AppLogger.Log.Print.Error(MethodBase.GetCurrentMethod().Name, ee);
                // Same failure shape used throughout this class: status Exception and a single
                // failure entry carrying the exception message.
                return new Result<object>
                    {
                        Status = EResutStatus.Exception,
                        Header = new ResutHeader
                        {
                            Falures = new ResutHeader.ResutFalure[] { 
                    new ResutHeader.ResutFalure { Mess = ee.Message } 
                }
                        }
                    };
            }
        }

        /*获取账户信息*/

        public static Result<List<ResGetAccList>> InitAccountCloud()
        {
            // The default is Mess, so a non-success service reply comes back as Mess with the
            // service's header, not with the service's own status. InitAccounts then forwards that
            // Mess.
            Result<List<ResGetAccList>> result = new Result<List<ResGetAccList>>() { Status = EResutStatus.Mess };
            try
            {
                Result<List<ResGetAccList>> listRes = UserServiceFacade.GetAccountListV1();
                if (listRes.Status != EResutStatus.Success)
                {
                    result.Header = listRes.Header;
                    return result;
                }
                List<ResGetAccList> list = listRes.Body;
                if (list != null && list.Count > 0)
                {
                    Dictionary<long, ResGetAccList> record = new Dictionary<long, ResGetAccList>();
                    List<long> IDList = new List<long>();
                    Dictionary<string, string> userNameValue = new Dictionary<string, string>();
                    // Splits the list by whether PA_Name is empty. Empty-name items have their
                    // AccID collected into IDList and are kept in record. Named items go into
                    // userNameValue with the name as both key and value, so a repeated name is
                    // stored once. These collections stay local, and the returned Body is the list
                    // as received.
                    foreach (var item in list)
                    {
                        if (string.IsNullOrEmpty(item.PA_Name))
                        {
                            IDList.Add(item.AccID);
                            record[item.AccID] = item;
                        }
                        else
                        {
                            userNameValue[item.PA_Name] = item.PA_Name;
                        }
                    }
                }
                // A null or empty list still ends in Success with that Body, so callers must
                // handle a null Body.
                result.Body = list;
                result.Status = EResutStatus.Success;
                return result;
            }
            catch (Exception ee)
            {
                AppLogger.Log.Print.Error(MethodBase.GetCurrentMethod().Name, ee);
                return new Result<List<ResGetAccList>>
                {
                    Status = EResutStatus.Exception,
                    Header = new ResutHeader
                    {
                        Falures = new ResutHeader.ResutFalure[] { 
                    new ResutHeader.ResutFalure { Mess = ee.Message } 
                }
                    }
                };
            }
        }

        /*用户权限*/
        public static ConcurrentDictionary<EProduct, ResPermissions> CurrrentPermission = null;

        /*获取用户权限*/

        public static Result<object> InitPermissions()
        {
            // Mess until the permission data has been stored; a failed service call returns Mess
            // with the service's header.
            Result<object> result = new Result<object>() { Status = EResutStatus.Mess };
            try
            {
                // Asks the service for permissions of this single product only.
                Result<List<ResPermissions>> listRes = UserServiceFacade.GetPermissionListV1(new EProduct[] { EProduct.神马报表工具 });
                if (listRes.Status != EResutStatus.Success)
                {
                    result.Header = listRes.Header;
                    return result;
                }
                // The dictionary and an empty ResPermissions under the product key are created
                // only on first use. Readers then find an entry even when the service returns no
                // matching permissions. On later calls with no match, the earlier entry is kept.
                if (CurrrentPermission == null)
                {
                    CurrrentPermission = new ConcurrentDictionary<EProduct, ResPermissions>();
                    CurrrentPermission[EProduct.神马报表工具] = new ResPermissions();
                }
                if (listRes.Body != null && listRes.Body.Count > 0)
                {
                    // Matches on ProId equal to the enum's integer value; a missing match leaves
                    // the dictionary entry untouched.
                    ResPermissions zhihuipai = listRes.Body.Find(c => c.ProId == ((int)EProduct.神马报表工具));
                    if (zhihuipai != null)
                    {
                        if (zhihuipai.Details != null)
                        {
                            // Details arrives loosely typed. It is turned into its string form and
                            // deserialized by MyJson into PermissionShenmaReport, which replaces
                            // the untyped value on the same object.
                            var tempObj = zhihuipai.Details.ToString();
                            zhihuipai.Details = MyJson.Deserialize<PermissionShenmaReport>(tempObj);
                        }
                        CurrrentPermission[EProduct.神马报表工具] = zhihuipai;
                    }
                }
                result.Status = EResutStatus.Success;
                return result;
            }
            catch (Exception ee)
            {
                AppLogger.Log.Print.Error(MethodBase.GetCurrentMethod().Name, ee);
                return new Result<object>
                {
                    Status = EResutStatus.Exception,
                    Header = new ResutHeader
                    {
                        Falures = new ResutHeader.ResutFalure[] { 
                    new ResutHeader.ResutFalure { Mess = ee.Message } 
                }
                    }
                };
            }
        }


        /*获取用户信息*/

        public static Result<object> InitUserInfo()
        {
            Result<object> result = new Result<object>() { Status = EResutStatus.Mess };
            try
            {
                // On success the reply Body becomes CurrrentUser, which the QR loaders need for
                // their uid field.
                Result<ResGetInfo> listRes = UserServiceFacade.GetUserInfoV1();
                if (listRes.Status != EResutStatus.Success)
                {
                    result.Header = listRes.Header;
                    return result;
                }
                CurrrentUser = listRes.Body;
                result.Status = EResutStatus.Success;
                return result;
            }
            catch (Exception ee)
            {
                AppLogger.Log.Print.Error(MethodBase.GetCurrentMethod().Name, ee);
                return new Result<object>
                {
                    Status = EResutStatus.Exception,
                    Header = new ResutHeader
                    {
                        Falures = new ResutHeader.ResutFalure[] { 
                    new ResutHeader.ResutFalure { Mess = ee.Message } 
                }
                    }
                };
            }
        }
        /// <summary>
        /// Public cache of the initialization outcome. It stays Mess until the first
        /// ToInitialization call finishes, and every later call returns it.
        /// </summary>
        public static Result<object> InitResult = new Result<object>() { Status = EResutStatus.Mess };
        /// <summary>
        /// Set at the start of the first ToInitialization call and never cleared.
        /// </summary>
        private static bool _isInit = false;
        /*初始化用户信息*/

        public static Result<object> ToInitialization()
        {
            Result<object> result = new Result<object>() { Status = EResutStatus.Mess };
            try
            {
                // The flag is raised before any loading, so every later call returns the cached
                // InitResult without a retry. A call arriving while the first is still running
                // gets the initial Mess value.
                if (_isInit)
                {
                    return InitResult;
                }
                _isInit = true;
                result = InitPermissions();
                if (result.Status == EResutStatus.Success)
                {
                    // Accounts load only when permissions succeeded; otherwise the permission
                    // result is what gets cached.
                    result = InitAccounts();
                }
                // Both steps run whatever the earlier status is, and their outcomes never change
                // the result. InitTask blocks until all three QR loaders finish, each waiting at
                // most about two seconds for its service call.
                InitSoftAboutUs();
                InitTask();
                if (result.Status == EResutStatus.Success)
                {
                    // A fresh Success object replaces the one from InitAccounts, so no header is
                    // carried into InitResult.
                    result = new Result<object> { Status = EResutStatus.Success };
                }
                InitResult = result;
                return InitResult;
            }
            catch (Exception ee)
            {
                // Logged without the method name, unlike the other handlers here.
                AppLogger.Log.Print.Error(ee);
                return new Result<object>
                {
                    Status = EResutStatus.Exception,
                    Header = new ResutHeader
                    {
                        Falures = new ResutHeader.ResutFalure[] { 
                    new ResutHeader.ResutFalure { Mess = ee.Message } 
                }
                    }
                };
            }
        }

        /*关于我们*/
        public static List<AboutData> SoftAboutUs = null;
        /// <summary>
        /// Fetches about-us entries for ProductConfig.ProductType into SoftAboutUs, clearing the
        /// field when the service reports anything but Success. On an exception SoftAboutUs keeps
        /// its earlier value and the initial Mess result is returned.
        /// </summary>
        public static Privonex.MainSDK.V2.Result<List<AboutData>> InitSoftAboutUs()
        {
            Privonex.MainSDK.V2.Result<List<AboutData>> result = new Privonex.MainSDK.V2.Result<List<AboutData>>() { status = ResutStatus.Mess };
            try
            {
                result = new SoftService().About(new About { proid = ProductConfig.ProductType });
                if (result.status == ResutStatus.Success)
                {
                    SoftAboutUs = result.body;
                }
                else
                {
                    SoftAboutUs = null;
                }
                return result;
            }
            catch (Exception ee)
            {
                AppLogger.Log.Print.Error(MethodBase.GetCurrentMethod().Name, ee);
                return result;
            }
        }

        /*异步获取信息*/

        private static void InitTask()
        {
            try
            {
                // Runs the three QR loaders at the same time and returns when all have ended. Each
                // loader catches its own exceptions, so this handler only sees errors raised by
                // Parallel.Invoke itself.
                Parallel.Invoke(() =>
                {
                    PrimessageServiceEn();
                }, () =>
                {
                    PrimessageServiceCn();
                }, () =>
                {
                    PrimessageServiceCms();
                });
            }
            catch (Exception ee)
            {
                AppLogger.Log.Print.Error(MethodBase.GetCurrentMethod().Name, ee);
            }
        }

        /*客服中心-微信图片*/

        public static ConcurrentDictionary<string, System.Windows.Media.Imaging.BitmapImage> CurrntWeixinCode = null;
        /// <summary>
        /// One SoftService instance shared by the three loaders that InitTask runs in parallel.
        /// </summary>
        private static SoftService SService = new SoftService();
        /// <summary>
        /// Builds a request for one QR code, stores a bundled placeholder image under its key, then
        /// tries to replace it with a code generated from the returned URL. With mid "301", the key
        /// is "301" followed by the PrimessageEn enum name. If CurrrentUser is null, the exception
        /// is logged before any image is stored.
        /// </summary>
        private static void PrimessageServiceEn()
        {
            try
            {
                var rep = new getWeixinCodeLinkReq();
                rep.uid = UserManager.CurrrentUser.Id;
                rep.pid = ProductConfig.ProductType;
                rep.mid = "301";
                rep.fid = EModule.PrimessageEn.ToString();
                rep.cid = ApiConfigSet.GetComputerKeySyn();
                rep.osid = ApiConfigSet.GetOSKey();
                rep.sv = SoftVersion;
                if (CurrntWeixinCode == null)
                {
                    CurrntWeixinCode = new ConcurrentDictionary<string, System.Windows.Media.Imaging.BitmapImage>();
                }
                string key = rep.mid + rep.fid;
                // The placeholder is created through InvokeHelper at Normal dispatcher priority,
                // the same route TextToImage uses for its images. The key therefore has an image
                // even when the service is slow or fails.
                System.Action action = () =>
                {
                    CurrntWeixinCode[key] = new BitmapImage(new Uri("Resources/QRCode.png", UriKind.Relative));
                };
                InvokeHelper.Invoke(null, action, System.Windows.Threading.DispatcherPriority.Normal);
                Privonex.MainSDK.V2.Result<getWeixinCodeLinkRsp> _result = null;
                System.Action task = () =>
                {
                    // At most two service calls; the loop stops at the first Success.
                    for (int i = 0; i < 2; i++)
                    {
                        _result = SService.getWeixinImage(rep);
                        if (_result.status == ResutStatus.Success)
                        {
                            break;
                        }
                    }
                };
                Task taskItem = Task.Factory.StartNew(task);
                // Waits up to 2000 ms. On timeout the placeholder stays, and the background task
                // keeps running, but its result is no longer read here.
                if (taskItem.Wait(2000))
                {
                    if (_result.status == ResutStatus.Success && _result.body != null)
                    {
                        // TextToImage can return null, and in that case null replaces the
                        // placeholder under this key.
                        BitmapImage Image = TextToImage(_result.body.url);
                        CurrntWeixinCode[key] = Image;
                    }
                }
            }
            catch (Exception ee)
            {
                AppLogger.Log.Print.Error(MethodBase.GetCurrentMethod().Name, ee);
            }
        }
        /// <summary>
        /// Same flow as PrimessageServiceEn, with a different fixed mid and fid. The key is "10000"
        /// + "10500" = "1000010500".
        /// </summary>
        private static void PrimessageServiceCn()
        {
            try
            {
                var rep = new getWeixinCodeLinkReq();
                rep.uid = UserManager.CurrrentUser.Id;
                rep.pid = ProductConfig.ProductType;
                rep.mid = "10000";
                rep.fid = "10500";
                rep.cid = ApiConfigSet.GetComputerKeySyn();
                rep.osid = ApiConfigSet.GetOSKey();
                rep.sv = SoftVersion;
                if (CurrntWeixinCode == null)
                {
                    CurrntWeixinCode = new ConcurrentDictionary<string, System.Windows.Media.Imaging.BitmapImage>();
                }
                string key = rep.mid + rep.fid;
                System.Action action = () =>
                {
                    CurrntWeixinCode[key] = new BitmapImage(new Uri("Resources/QRCode.png", UriKind.Relative));
                };
                InvokeHelper.Invoke(null, action, System.Windows.Threading.DispatcherPriority.Normal);
                Privonex.MainSDK.V2.Result<getWeixinCodeLinkRsp> _result = null;
                System.Action task = () =>
                {
                    for (int i = 0; i < 2; i++)
                    {
                        _result = SService.getWeixinImage(rep);
                        if (_result.status == ResutStatus.Success)
                        {
                            break;
                        }
                    }
                };
                Task taskItem = Task.Factory.StartNew(task);
                // Same 2000 ms limit as the other loaders; the placeholder stays on timeout or
                // failure.
                if (taskItem.Wait(2000))
                {
                    if (_result.status == ResutStatus.Success && _result.body != null)
                    {
                        BitmapImage Image = TextToImage(_result.body.url);
                        CurrntWeixinCode[key] = Image;
                    }
                }
            }
            catch (Exception ee)
            {
                AppLogger.Log.Print.Error(MethodBase.GetCurrentMethod().Name, ee);
            }
        }

        /// <summary>
        /// Same flow as PrimessageServiceEn, with a different fixed mid and fid. The key is "10000"
        /// + "20300" = "1000020300".
        /// </summary>
        private static void PrimessageServiceCms()
        {
            try
            {
                var rep = new getWeixinCodeLinkReq();
                rep.uid = UserManager.CurrrentUser.Id;
                rep.pid = ProductConfig.ProductType;
                rep.mid = "10000";
                rep.fid = "20300";
                rep.cid = ApiConfigSet.GetComputerKeySyn();
                rep.osid = ApiConfigSet.GetOSKey();
                rep.sv = SoftVersion;
                if (CurrntWeixinCode == null)
                {
                    CurrntWeixinCode = new ConcurrentDictionary<string, System.Windows.Media.Imaging.BitmapImage>();
                }
                string key = rep.mid + rep.fid;
                System.Action action = () =>
                {
                    CurrntWeixinCode[key] = new BitmapImage(new Uri("Resources/QRCode.png", UriKind.Relative));
                };
                InvokeHelper.Invoke(null, action, System.Windows.Threading.DispatcherPriority.Normal);
                Privonex.MainSDK.V2.Result<getWeixinCodeLinkRsp> _result = null;
                System.Action task = () =>
                {
                    for (int i = 0; i < 2; i++)
                    {
                        _result = SService.getWeixinImage(rep);
                        if (_result.status == ResutStatus.Success)
                        {
                            break;
                        }
                    }
                };
                Task taskItem = Task.Factory.StartNew(task);
                // Same 2000 ms limit; only a successful reply with a body replaces the
                // placeholder.
                if (taskItem.Wait(2000))
                {
                    if (_result.status == ResutStatus.Success && _result.body != null)
                    {
                        BitmapImage Image = TextToImage(_result.body.url);
                        CurrntWeixinCode[key] = Image;
                    }
                }
            }
            catch (Exception ee)
            {
                AppLogger.Log.Print.Error(MethodBase.GetCurrentMethod().Name, ee);
            }
        }

        /// <summary>
        /// Read once when the type is initialized, before any loader runs, and sent as the sv field
        /// of each QR request.
        /// </summary>
        private static string SoftVersion = SystemInfoCollector.Version();
        /// <summary>
        /// Encodes aText as a 100 x 100 pixel QR code with no margin, using ZXing's BarcodeWriter.
        /// The resulting GDI bitmap is converted to a WPF BitmapImage inside the action passed to
        /// InvokeHelper. An exception that reaches this handler is logged and null is returned.
        /// </summary>
        private static BitmapImage TextToImage(string aText)
        {
            BitmapImage _iamge = null;
            System.Action action = () =>
            {
                _iamge = BitmapToBitmapImage(new ZXing.BarcodeWriter
                {
                    Format = ZXing.BarcodeFormat.QR_CODE,
                    Options = new ZXing.Common.EncodingOptions { Width = 100, Height = 100, Margin = 0 }
                }.Write(aText));
            };
            try
            {
                InvokeHelper.Invoke(null, action, System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception ee)
            {
                AppLogger.Log.Print.Error(MethodBase.GetCurrentMethod().Name, ee);
                _iamge = null;
            }
            return _iamge;

        }

        /// <summary>
        /// Converts a GDI bitmap by saving it as BMP into a memory stream and loading that stream
        /// into a BitmapImage. Any failure is logged and returns null.
        /// </summary>
        private static BitmapImage BitmapToBitmapImage(Bitmap bitmap)
        {
            try
            {
                using (System.IO.MemoryStream memory = new System.IO.MemoryStream())
                {
                    bitmap.Save(memory, System.Drawing.Imaging.ImageFormat.Bmp);
                    // Save leaves the stream position at the end, so it is rewound; otherwise the
                    // decoder would find no data to read.
                    memory.Position = 0;
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.StreamSource = memory;
                    // OnLoad makes EndInit read all pixel data at once. The image then stays
                    // usable after the using block disposes the stream.
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.EndInit();
                    return bitmapImage;
                }
            }
            catch (Exception ee)
            {
                AppLogger.Log.Print.Error(MethodBase.GetCurrentMethod().Name, ee);
                return null;
            }
        }

        /*获取本地账户数据*/
        public static List<ResGetAccList> UserAccounts = new List<ResGetAccList>();
        /// <summary>
        /// InitAccounts only makes sure this list is not null; no code here adds entries to it.
        /// </summary>
        public static List<ResGetAccList> IgnoreAccounts = new List<ResGetAccList>();
    }
}
