/*
 * Wraps the SDK's V2 user service calls for adding, deleting and listing tool accounts, reading
 * permissions and reading login info, and hands results to callers in the older V1 result form.
 * Each private method creates a new UserService, makes the call and maps the outcome into a V2
 * Result. On success the body passes through or is copied into local model types. A Repeat status
 * is logged and replaced by a fresh result with a fixed description, other failures are logged and
 * returned with the service's header, and any exception becomes a NetWorkErr result. The internal
 * V1 methods are the entry points; each calls one private method and passes its result through
 * ConvertResult<T>.ConvertToV1, keeping no state between calls.
 */
using System;
using System.Collections.Generic;
using Privonex.MainSDK;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2.Api;

using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.MainSDK.V2.MyEnums;
using LogHelpers;
using Pro.Common;
using Pro.ReportShenmaClient.Config;
using Privonex.MainSDK.Common;

namespace UserAccountServices
{
    internal class UserServiceFacade
    {
        internal static bool HasFeature(long featureId)
        {
            return false;
        }
        /// <summary>
        /// Returns the service result unchanged on success and on ordinary failure. Only on Repeat
        /// is the original result logged as JSON and swapped for a new one whose header carries
        /// just the fixed description, so any body or other header fields from the service are
        /// dropped.
        /// </summary>
        static Privonex.MainSDK.V2.Result AddAccount(AccAdd aData)
        {
            try
            {
                var result = new Privonex.MainSDK.V2.Api.UserService().AccAdd(aData);
                if (result.status == ResutStatus.Success)
                {
                    return result;
                }
                else if(result.status==ResutStatus.Repeat)
                {
                    AppLogger.Log.Print.Error("重复授权创建工具账号:" + MyJson.SerializeObject(result));
                    return new Privonex.MainSDK.V2.Result() { 
                    status= ResutStatus.Repeat,
                        head=new ResultHeader(){
                    des="重复授权账号"                   
                        }
                    };
                }
                else
                {
                    // Reads result.head.des; if head is null, the exception lands in the catch
                    // below and the caller sees NetWorkErr instead of the service's status.
                    AppLogger.Log.Print.Error(string.Format("工具账号创建失败{0}", result.head.des));
                    return result;
                }
            }
            catch (Exception err)
            {
                AppLogger.Log.Print.Error("工具账号创建失败", err);
                // Every exception, whether from the service call or from logging, ends here; the
                // result carries status NetWorkErr and a header built locally, not one from the
                // service.
                return new Privonex.MainSDK.V2.Result() { status = ResutStatus.NetWorkErr, head = new ResultHeader() { des = "网络错误", s = 3 } };
            }
        } 
        /// <summary>
        /// Batch form of AddAccount with the same status handling; on success the typed ResAccAdds
        /// body comes back as the service sent it, while the Repeat and exception paths return no
        /// body.
        /// </summary>
        static Privonex.MainSDK.V2.Result<ResAccAdds> AddAccounts(AccAdds aData)
        {
            try
            {
                var result = new Privonex.MainSDK.V2.Api.UserService().AccAdds(aData);
                if (result.status == ResutStatus.Success)
                {
                    return result;
                }
                else if(result.status==ResutStatus.Repeat)
                {
                    AppLogger.Log.Print.Error("重复授权创建工具账号:" + MyJson.SerializeObject(result));
                    return new Privonex.MainSDK.V2.Result<ResAccAdds>() { 
                    status= ResutStatus.Repeat,
                        head=new ResultHeader(){
                    des="重复授权账号"                   
                        }
                    };
                }
                else
                {
                    AppLogger.Log.Print.Error(string.Format("工具账号创建失败{0}", result.head.des));
                    return result;
                }
            }
            catch (Exception err)
            {
                AppLogger.Log.Print.Error("工具账号创建失败", err);
                return new Privonex.MainSDK.V2.Result<ResAccAdds>() { status = ResutStatus.NetWorkErr, head = new ResultHeader() { des = "网络错误", s = 3 } };
            }
        } 
        /// <summary>
        /// Same flow as AddAccount, for removal: success and plain failures return the service
        /// result as is, Repeat is logged and replaced, and exceptions become NetWorkErr.
        /// </summary>
        static Privonex.MainSDK.V2.Result DeleteAccount(AccDelete aData)
        {
            try
            {
                var result = new Privonex.MainSDK.V2.Api.UserService().AccDelete(aData);
                if (result.status == ResutStatus.Success)
                {
                    return result;
                }
                else if(result.status==ResutStatus.Repeat)
                {
                    AppLogger.Log.Print.Error("重复授权删除工具账号:" + MyJson.SerializeObject(result));
                    return new Privonex.MainSDK.V2.Result() { 
                    status= ResutStatus.Repeat,
                        head=new ResultHeader(){
                    des="重复授权账号"                   
                        }
                    };
                }
                else
                {
                    AppLogger.Log.Print.Error(string.Format("工具账号删除失败{0}", result.head.des));
                    return result;
                }
            }
            catch (Exception err)
            {
                AppLogger.Log.Print.Error("工具账号删除失败", err);
                return new Privonex.MainSDK.V2.Result() { status = ResutStatus.NetWorkErr, head = new ResultHeader() { des = "网络错误", s = 3 } };
            }
        }
        /// <summary>
        /// Asks for accounts of one platform, taken from ProductConfig.ProductPlatform, and one
        /// product, ReportSHENMA, then copies each returned item into a ResGetAccList.
        /// </summary>
        static Privonex.MainSDK.V2.Result<List<ResGetAccList>> GetAccountList()
        {
            try
            {
                var USERVICE = new Privonex.MainSDK.V2.Api.UserService();
                var mAccList=new Privonex.MainSDK.V2.MyModels.User.AccList()
                {
                    Plats =new List<EPlatform>(){ ProductConfig.ProductPlatform },
                    Proids = new List<EProduct> { EProduct.ReportSHENMA }
                };
                var result = USERVICE.AccList(mAccList);

                if (result.status == ResutStatus.Success)
                {
                    // On success the body is never null: a null or empty service list yields an
                    // empty list, whereas the failure branch below returns body null, so callers
                    // can tell the two apart.
                    var list = new List<ResGetAccList>();
                    if (result.body != null && result.body.Count > 0)
                    {
                        foreach (var item in result.body)
                        {
                            var ac = new ResGetAccList();
                            ac.AccessToken = item.AToken;
                            ac.AccID = item.Aid;
                            ac.AccName = item.AName;
                            ac.Id = item.Id;
                            ac.LName = item.LName;
                            ac.PA_ID = item.ParId;
                            ac.PA_Name = item.ParName;
                            ac.Platform = item.Plat;
                            // The role is not read from the item; every copied account is marked
                            // Admin.
                            ac.ARole = AccRole.Admin;
                            ac.ProType = item.Proid;
                            ac.Pwd = item.LPwd;
                            list.Add(ac);
                        }
                    }
                    // The service header and status are kept, so a success result still carries
                    // whatever description the service sent.
                    return new Privonex.MainSDK.V2.Result<List<ResGetAccList>>()
                    {
                        body = list,
                        head = result.head,
                        status = result.status
                    };
                }
                else if (result.status == ResutStatus.Repeat)
                {
                    // Unlike the add and delete paths, only the header is serialized into the log
                    // here.
                    AppLogger.Log.Print.Error("重复授权工具账户列表:" + MyJson.SerializeObject(result.head));
                    return new Privonex.MainSDK.V2.Result<List<ResGetAccList>>() { 
                    status= ResutStatus.Repeat,
                        head=new ResultHeader(){
                    des="重复授权账号"                   
                        }
                    };
                }
                else
                {
                    AppLogger.Log.Print.Error(string.Format("工具账户列表获取失败，有错误{0}",result.head.des));
                    return new Privonex.MainSDK.V2.Result<List<ResGetAccList>>(){ body=null,head=result.head,status=result.status};
                }
            }
            catch (Exception err)
            {
                AppLogger.Log.Print.Error("工具账户列表获取失败，有错误", err);
                return new Privonex.MainSDK.V2.Result<List<ResGetAccList>>() { status = ResutStatus.NetWorkErr, head = new ResultHeader() { des = "网络错误", s = 3 } };
            }
        }
        /// <summary>
        /// aProductList is passed straight through as the product filter; called with no arguments,
        /// params makes it an empty array, not null.
        /// </summary>
        static Privonex.MainSDK.V2.Result<List<ResPermissions>> GetPermissionList(params EProduct[] aProductList)
        {
            try
            {
                var USERVICE = new Privonex.MainSDK.V2.Api.UserService();
                var p = new Privonex.MainSDK.V2.MyModels.User.GetPers();
                p.Proids = aProductList;
                var result = USERVICE.GetPermissions(p);
                if (result.status == ResutStatus.Success)
                {                   
                    var listResPers = new List<ResPermissions>();
                    // The body is not null-checked here, unlike in GetAccountList: a Success
                    // result with a null body throws inside the try and is reported as NetWorkErr.
                    foreach (var item in result.body)
                    {
                        var pers = new ResPermissions();
                        pers.BDate = item.BDate;
                        pers.CDate = item.CDate;
                        pers.Details = item.Details;
                        pers.EDate = item.EDate;
                        pers.PerId = item.PerId;
                        pers.PerName = item.PerName;
                        // Maps the V2 PerType onto EPerType case by case; a value outside these
                        // four cases leaves pers.PerType at whatever default ResPermissions holds.
                        switch (item.PerType)
                        {
                            case Privonex.MainSDK.V2.MyEnums.PerType.Error:
                                pers.PerType = Privonex.MainSDK.EPerType.Error;
                                break;
                            case Privonex.MainSDK.V2.MyEnums.PerType.Deadline:
                                pers.PerType = Privonex.MainSDK.EPerType.Deadline;
                                break;
                            case Privonex.MainSDK.V2.MyEnums.PerType.Normal:
                                pers.PerType = Privonex.MainSDK.EPerType.Normal;
                                break;
                            case Privonex.MainSDK.V2.MyEnums.PerType.DeadSoon:
                                pers.PerType = Privonex.MainSDK.EPerType.DeadSoon;
                                break;
                        }
                        pers.PName = item.ProName;
                        // The product enum is cast to int, so ResPermissions stores its numeric
                        // value.
                        pers.ProId = (int)item.ProId;
                        // Same case-by-case mapping for user type; values other than Normal,
                        // Monomer and Enterprise leave UT unset.
                        switch (item.UType)
                        {
                            case UserType.Normal:
                                pers.UT = EUserType.Normal;
                                break;
                            case UserType.Monomer:
                                pers.UT = EUserType.Monomer;
                                break;
                            case UserType.Enterprise:
                                pers.UT = EUserType.Enterprise;
                                break;
                        }
                        listResPers.Add(pers);
                    }
                    return new Privonex.MainSDK.V2.Result<List<ResPermissions>>()
                    {
                        body = listResPers,
                        head = result.head,
                        status = result.status
                    };
                }
                else if (result.status == ResutStatus.Repeat)
                {
                    AppLogger.Log.Print.Error("重复授权账户权限:" + MyJson.SerializeObject(result));
                    return new Privonex.MainSDK.V2.Result<List<ResPermissions>>() { 
                    status= ResutStatus.Repeat,
                        head=new ResultHeader(){
                    des="重复授权账号"                   
                        }
                    };
                }
                else
                {
                    AppLogger.Log.Print.Error(string.Format("获取账户权限，有错误{0}",result.head.des));
                    return new Privonex.MainSDK.V2.Result<List<ResPermissions>>()
                    {
                        body = null,
                        head = result.head,
                        status = result.status
                    };
                }
            }
            catch (Exception err)
            {
                AppLogger.Log.Print.Error("获取账户权限，有错误", err);
                return new Privonex.MainSDK.V2.Result<List<ResPermissions>>() { status = ResutStatus.NetWorkErr, head = new ResultHeader() { des = "网络错误", s = 3 } };
            }
        }
        /// <summary>
        /// Needs two calls in order, Info and then GetUser, and builds ResGetInfo from both bodies;
        /// the second call is made only if the first succeeds.
        /// </summary>
        static Privonex.MainSDK.V2.Result<ResGetInfo> GetUserInfo()
        {           
            try
            {
                var db = new Privonex.MainSDK.V2.Api.UserService();
                var AccountV = db.Info();
                // Any non-Success status, Repeat included, is reported as Failure with the header
                // of the call that failed; these cases are not logged, only exceptions are.
                if (AccountV.status != Privonex.MainSDK.V2.MyEnums.ResutStatus.Success)
                {
                    return new Privonex.MainSDK.V2.Result<ResGetInfo>()
                    {
                        status = Privonex.MainSDK.V2.MyEnums.ResutStatus.Failure,
                        head = AccountV.head
                    };
                }
                var User = db.GetUser();
                if (User.status != Privonex.MainSDK.V2.MyEnums.ResutStatus.Success)
                {
                    return new Privonex.MainSDK.V2.Result<ResGetInfo>()
                    {
                        status = Privonex.MainSDK.V2.MyEnums.ResutStatus.Failure,
                        head = User.head
                    };
                }
                var info = new ResGetInfo(AccountV.body,User.body);
                // The success result sets no header.
                return new Privonex.MainSDK.V2.Result<ResGetInfo>()
                {
                    status = Privonex.MainSDK.V2.MyEnums.ResutStatus.Success,
                    body=info
                };
            }
            catch (Exception err)
            {
                AppLogger.Log.Print.Error("获取登录信息，有错误", err);
                return new Privonex.MainSDK.V2.Result<ResGetInfo>() { status = ResutStatus.NetWorkErr, head = new ResultHeader() { des = "网络错误", s = 3 } };
            }
        }

        internal static Privonex.MainSDK.Result<List<ResGetAccList>> GetAccountListPlaceholder()
        {
            return null;
        }

        /// <summary>
        /// AccAdd's V2 result has no body type, so it is converted with object as the V1 body type;
        /// DeleteAccountV1 does the same.
        /// </summary>
        internal static Privonex.MainSDK.Result<object> AddAccountV1(AccAdd aData)
        {
            return ConvertResult<object>.ConvertToV1(AddAccount(aData));
        }

        internal static Privonex.MainSDK.Result<ResAccAdds> AddAccountsV1(AccAdds aAdd)
        {
            return ConvertResult<ResAccAdds>.ConvertToV1(AddAccounts(aAdd));
        }

        internal static Privonex.MainSDK.Result<object> DeleteAccountV1(AccDelete aData)
        {
            return ConvertResult<object>.ConvertToV1(DeleteAccount(aData));
        }

        internal static Privonex.MainSDK.Result<List<ResGetAccList>> GetAccountListV1()
        {
            // The conversion receives body null on failure and an empty list when the call
            // succeeds with no accounts, as GetAccountList builds them.
            return ConvertResult<List<ResGetAccList>>.ConvertToV1(GetAccountList());
        }

        internal static Privonex.MainSDK.Result<List<ResPermissions>> GetPermissionListV1(params EProduct[] aData)
        {
            return ConvertResult<List<ResPermissions>>.ConvertToV1(GetPermissionList(aData));
        }

        internal static Privonex.MainSDK.Result<ResGetInfo> GetUserInfoV1()
        {
            return ConvertResult<ResGetInfo>.ConvertToV1(GetUserInfo());
        }
    }
}
