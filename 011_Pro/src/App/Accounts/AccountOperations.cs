/*
 * Wraps the SDK's user and permission services so that each call returns a result object instead
 * of throwing. Every method builds a fresh service, sends one request and sorts the reply by
 * status. An ok reply passes through untouched, and a network failure is logged in full and
 * replaced with a bare result holding a generic message. Other failures are logged by their
 * description, and any exception becomes a localHandlerError result with its error code in head.s.
 * Callers only check status and head, and the methods share no state, so they can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.MainSDK.V2.MyModels.Per;
using Pro.EditorBaiduEnterprise.Config;
using static AppLogging.LogProvider;

namespace App.Accounts
{
    /// <summary>
    /// 账户相关请求
    /// </summary>
    internal class AccountOperations
    {
        #region -- 增加用户信息 --

        /// <summary>
        /// 增加用户信息
        /// </summary>       
        /// <param name="acc"></param>
        /// <returns></returns>
        public static Result UserAdd(AccAdd acc)
        {
            // Anything thrown by the service call or by the handling below ends in the catch, so
            // the caller always gets a Result. That includes a failing reply whose head is null,
            // because reading r.head.des then throws.
            try
            {
                // A new UserService is made on each call, and nothing is kept between calls.
                Result r = new UserService().AccAdd(acc);
                // An ok reply is returned as the same object, so the caller sees the server's head
                // and data unchanged.
                if (r.status == ResutStatus.ok)
                {
                    return r;
                }
                // A network reply is logged as the whole serialized result, because its head may
                // not carry a usable description.
                if (r.status == ResutStatus.network)
                {
                    Log.Print.Error("请求服务器出错," + Jw.Common.MyJson.SerializeObject(r, ""));

                    // The replacement keeps only the network status and a generic message. The
                    // server's original head, including any code in s, is dropped, so callers see
                    // every network failure the same way.
                    return new Result()
                    {
                        status = ResutStatus.network,
                        head = new ResultHeader() { des = "请求服务器出错！" }
                    };
                }
                else
                {
                    // For any status other than ok or network, the server's description is logged.
                    // The reply is then returned unchanged, so the caller can still show head.des.
                    Log.Print.Error("请求服务器出错," + r.head.des);
                    return r;
                }

            }
            catch (Exception ex)
            {
                Log.Print.Error("请求服务器出错", ex);
                // localHandlerError, together with the LocalHandlerError code in head.s, marks
                // failures raised on this side. Server-side errors instead keep the head the
                // server sent.
                return new Result()
                {
                    status = ResutStatus.localHandlerError,
                    head = new ResultHeader() { des = "请求服务器出错！", s = (long)Jw.Common.EError.LocalHandlerError }
                };
            }
        }
        #endregion

        #region -- 批量增加用户信息  --
        /// <summary>
        /// 批量增加用户信息 
        /// </summary>       
        /// <param name="acc"></param>
        /// <returns></returns>
        public static Result<ResAccAdds> AddAccounts(AccAdds acc)
        {
            try
            {
                // Handling is the same as in UserAdd, but the result is typed, so a successful
                // reply carries a ResAccAdds body for the batch.
                Result<ResAccAdds> r = new UserService().AccAdds(acc);
                if (r.status == ResutStatus.ok)
                {
                    return r;
                }
                if (r.status == ResutStatus.network)
                {
                    Log.Print.Error("请求服务器出错," + Jw.Common.MyJson.SerializeObject(r, ""));

                    return new Result<ResAccAdds>()
                    {
                        status = ResutStatus.network,
                        head = new ResultHeader() { des = "请求服务器出错！" }
                    };
                }
                else
                {
                    // A failing batch reply is returned as received, so whatever body the server
                    // sent with the error reaches the caller.
                    Log.Print.Error("批量增加用户出错," + r.head.des);
                    return r;
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error("批量增加用户出错", ex);
                // The body is left at its default, so callers should read status before touching
                // it.
                return new Result<ResAccAdds>()
                {
                    status = ResutStatus.localHandlerError,
                    head = new ResultHeader() { des = "请求服务器出错！", s = (long)Jw.Common.EError.LocalHandlerError }
                };
            }
        }
        #endregion

        #region -- 删除用户--
        /// <summary>
        /// 删除
        /// </summary>       
        /// <param name="acc"></param>
        /// <returns></returns>
        public static Result DeleteAccount(AccDelete acc)
        {
            try
            {
                // Deletion follows the same status handling as UserAdd, and a failing reply
                // reaches the caller unchanged.
                Result r = new UserService().AccDelete(acc);
                if (r.status == ResutStatus.ok)
                {
                    return r;
                }
                if (r.status == ResutStatus.network)
                {
                    Log.Print.Error("请求服务器出错," + Jw.Common.MyJson.SerializeObject(r, ""));

                    return new Result()
                    {
                        status = ResutStatus.network,
                        head = new ResultHeader() { des = "请求服务器出错！" }
                    };
                }
                else
                {
                    Log.Print.Error("请求服务器出错," + r.head.des);
                    // Unlike the list methods, this path does not rebuild the result, so the
                    // server's head and status come back exactly as sent.
                    return r;
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error("请求服务器出错", ex);
                return new Result()
                {
                    status = ResutStatus.localHandlerError,
                    head = new ResultHeader() { des = "请求服务器出错！", s = (long)Jw.Common.EError.LocalHandlerError }
                };
            }
        }
        #endregion

        #region -- 获取所有用户,子账户 --


        /// <summary>
        /// 获取所有用户,子账户
        /// </summary>
        /// <returns></returns>
        public static Result<List<ResAccList>> GetAccountList()
        {
            try
            {
                var ser = new UserService();
                // The filter is built from ProductConfig at call time. It names one platform,
                // ProductConfig.ProductPlatform, and the product id ProductConfig.ExecProductType,
                // so the returned list follows that configuration.
                var accList = new AccList()
                {
                    Plats = new List<EPlatform>() { ProductConfig.ProductPlatform },
                    Proid = ProductConfig.ExecProductType
                };
                // The service gets both filters in one request and returns a list of ResAccList
                // entries on success.
                Result<List<ResAccList>> r = ser.AccList(accList);

                if (r.status == ResutStatus.ok)
                {
                    return r;
                }
                else if (r.status == ResutStatus.network)
                {
                    Log.Print.Error("请求服务器出错," + Jw.Common.MyJson.SerializeObject(r, ""));

                    return new Result<List<ResAccList>>()
                    {
                        status = ResutStatus.network,
                        head = new ResultHeader() { des = "请求服务器出错！" }
                    };
                }
                else
                {
                    Log.Print.Error("加载列表出错," + r.head.des);
                    // A new result is built instead of returning r. It keeps the server's head and
                    // status but forces the body to null, so a failing reply never hands back a
                    // partial list.
                    return new Result<List<ResAccList>>()
                    {
                        body = null,
                        head = r.head,
                        status = r.status
                    };

                }
            }
            catch (Exception ex)
            {
                Log.Print.Error("加载列表出错", ex);
                // No body is set, so the list is null whenever status is localHandlerError.
                return new Result<List<ResAccList>>()
                {
                    status = ResutStatus.localHandlerError,
                    head = new ResultHeader() { des = "请求服务器出错！", s = (long)Jw.Common.EError.LocalHandlerError }
                };
            }
        }
        #endregion

        #region -- 获取所有用户,账户 --

        /// <summary>
        /// 获取所有用户,账户
        /// </summary>
        /// <returns></returns>
        public static Result<List<ResAccList>> GetAccountListForFixedProduct()
        {
            try
            {
                var ser = new UserService();
                // The request matches GetAccountList except that Proid is a fixed value cast to
                // EProduct rather than read from ProductConfig. The platform still comes from
                // ProductConfig.
                var accList = new AccList()
                {
                    Plats = new List<EPlatform>() { ProductConfig.ProductPlatform },
                    Proid = (EProduct)111 // 固定的产品ID
                };
                // Replies are handled exactly as in GetAccountList, so a failing reply again comes
                // back with a null body.
                Result<List<ResAccList>> r = ser.AccList(accList);

                if (r.status == ResutStatus.ok)
                {
                    return r;
                }
                else if (r.status == ResutStatus.network)
                {
                    Log.Print.Error("请求服务器出错," + Jw.Common.MyJson.SerializeObject(r, ""));

                    return new Result<List<ResAccList>>()
                    {
                        status = ResutStatus.network,
                        head = new ResultHeader() { des = "请求服务器出错！" }
                    };
                }
                else
                {
                    Log.Print.Error("加载列表出错," + r.head.des);
                    return new Result<List<ResAccList>>()
                    {
                        body = null,
                        head = r.head,
                        status = r.status
                    };

                }
            }
            catch (Exception ex)
            {
                Log.Print.Error("加载列表出错", ex);
                return new Result<List<ResAccList>>()
                {
                    status = ResutStatus.localHandlerError,
                    head = new ResultHeader() { des = "请求服务器出错！", s = (long)Jw.Common.EError.LocalHandlerError }
                };

            }
        }
        #endregion


        #region -- 获取权限--
        /// <summary>
        /// 获取权限, 
        /// </summary>
        /// <param name="aProductList">多个产品ID</param>
        /// <returns></returns>
        public static Result<List<ResPers>> GetPermissions(params EProduct[] aProductList)
        {
            try
            {
                var ser = new UserService();
                // aProductList goes straight into Proids. Calling with no arguments sends an empty
                // array, while passing null explicitly sends null.
                var getPers = new GetPers()
                {
                    Proids = aProductList
                };
                // One request covers every listed product, and the reply is a list of ResPers
                // entries.
                Result<List<ResPers>> r = ser.GetPermissions(getPers);

                if (r.status == ResutStatus.ok)
                {
                    return r;
                }
                else if (r.status == ResutStatus.network)
                {
                    Log.Print.Error("请求服务器出错," + Jw.Common.MyJson.SerializeObject(r, ""));

                    return new Result<List<ResPers>>()
                    {
                        status = ResutStatus.network,
                        head = new ResultHeader() { des = "请求服务器出错！" }
                    };
                }
                else
                {
                    Log.Print.Error("加载列表出错," + r.head.des);
                    // As with the account lists, the server's head and status are kept but the
                    // body is cleared on failure.
                    return new Result<List<ResPers>>()
                    {
                        body = null,
                        head = r.head,
                        status = r.status
                    };

                }
            }
            catch (Exception ex)
            {
                Log.Print.Error("加载列表出错", ex);
                return new Result<List<ResPers>>()
                {
                    status = ResutStatus.localHandlerError,
                    head = new ResultHeader() { des = "请求服务器出错！", s = (long)Jw.Common.EError.LocalHandlerError }
                };
            }
        }
        #endregion

        #region -- 获取账户--
        /// <summary>
        /// 获取账户
        /// </summary>       
        /// <returns></returns>
        public static Result<MUserCache> GetCurrentUser()
        {
            try
            {
                var ser = new UserService();
                // GetUser takes no request object. The user it returns is whatever the service
                // resolves for the current session.
                Result<MUserCache> r = ser.GetUser();
                if (r.status == ResutStatus.ok)
                {
                    return r;
                }
                else
                {
                    // Every non-ok status, network included, collapses into fail with the server's
                    // head copied. Unlike the other methods, nothing is logged here, and the body
                    // stays at its default.
                    return new Result<MUserCache>()
                    {
                        status = ResutStatus.fail,
                        head = r.head
                    };
                }
            }
            catch (Exception ex)
            {
                // Only exceptions are logged in this method. An ordinary fail reply from the
                // server leaves no log entry.
                Log.Print.Error("加载列表出错", ex);
                return new Result<MUserCache>()
                {
                    status = ResutStatus.localHandlerError,
                    head = new ResultHeader() { des = "请求服务器出错！", s = (long)Jw.Common.EError.LocalHandlerError }
                };
            }
        }
        #endregion

        #region -- 转账--

        /// <summary>
        /// 转账
        /// </summary>
        /// <param name="acc"></param>
        /// <returns></returns>
        public static Result TransferAccount(Privonex.MainSDK.V2.MyModels.User.Transfer acc)
        {
            try
            {
                // The transfer request is passed through unchanged, and replies are sorted the
                // same way as in UserAdd.
                Result r = new UserService().Transfer(acc);
                if (r.status == ResutStatus.ok)
                {
                    return r;
                }
                if (r.status == ResutStatus.network)
                {
                    Log.Print.Error("请求服务器出错," + Jw.Common.MyJson.SerializeObject(r, ""));

                    return new Result()
                    {
                        status = ResutStatus.network,
                        head = new ResultHeader() { des = "请求服务器出错！" }
                    };
                }
                else
                {
                    Log.Print.Error("请求服务器出错," + r.head.des);
                    // A refused transfer is returned as received, so the server's reason in
                    // head.des reaches the caller.
                    return r;
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error("请求服务器出错", ex);
                return new Result()
                {
                    status = ResutStatus.localHandlerError,
                    head = new ResultHeader() { des = "请求服务器出错！", s = (long)Jw.Common.EError.LocalHandlerError }
                };
            }
        }
        #endregion


        #region -- 获取高级权限--
        /// <summary>
        /// NoInlining keeps this method as its own frame on the call stack rather than letting it
        /// be merged into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Result<List<ResPers>> GetDefaultPermissions()
        {
            try
            {
                var ser = new UserService();
                // Proids is assigned after construction. The braces that follow only open a scope
                // and do not form an object initializer.
                var getPers = new GetPers();
                {
                    // Only one product id is requested here, whereas GetPermissions takes its ids
                    // from the caller.
                    getPers.Proids = new EProduct[] { EProduct.xyssd };     //填入所有需要用到的产品ID
                }
                // The reply is handled like GetPermissions: ok passes through, network is
                // replaced, and any other status loses its body.
                Result<List<ResPers>> r = ser.GetPermissions(getPers);

                if (r.status == ResutStatus.ok)
                {
                    return r;
                }
                else if (r.status == ResutStatus.network)
                {
                    Log.Print.Error("请求服务器出错," + Jw.Common.MyJson.SerializeObject(r, ""));
                    return new Result<List<ResPers>>()
                    {
                        status = ResutStatus.network,
                        head = new ResultHeader() { des = "请求服务器出错！" }
                    };
                }
                else
                {
                    Log.Print.Error("加载列表出错," + r.head.des);
                    return new Result<List<ResPers>>()
                    {
                        body = null,
                        head = r.head,
                        status = r.status
                    };
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error("加载列表出错", ex);
                return new Result<List<ResPers>>()
                {
                    status = ResutStatus.localHandlerError,
                    head = new ResultHeader() { des = "请求服务器出错！", s = (long)Jw.Common.EError.LocalHandlerError }
                };
            }
        }
        #endregion


        #region -- 获取推广计划权限--
        /// <summary>
        /// This method has the same NoInlining setting as GetDefaultPermissions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Result<List<PlanPerItemRsp>> GetPlanPermissionList()
        {
            try
            {
                // This call goes to PerService instead of UserService, although the status
                // handling stays the same.
                var ser = new PerService();
                // UId and Platform are both sent as 0. Unlike the account lists, nothing from
                // ProductConfig is used here.
                var getPers = new PlanPerListReq()
                {
                    UId = 0,
                    Platform = 0
                };
                Result<List<PlanPerItemRsp>> result = ser.PlanPerList(getPers);

                if (result.status == ResutStatus.ok)
                {
                    return result;
                }
                else if (result.status == ResutStatus.network)
                {
                    Log.Print.Error("请求服务器出错," + Jw.Common.MyJson.SerializeObject(result, ""));
                    return new Result<List<PlanPerItemRsp>>()
                    {
                        status = ResutStatus.network,
                        head = new ResultHeader() { des = "请求服务器出错！" }
                    };
                }
                else
                {
                    Log.Print.Error("加载列表出错," + result.head.des);
                    // The server's head and status are kept and the body is set to null, so
                    // callers cannot get a partial plan list.
                    return new Result<List<PlanPerItemRsp>>()
                    {
                        body = null,
                        head = result.head,
                        status = result.status
                    };
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error("加载列表出错", ex);
                // A local exception returns with the LocalHandlerError code in head.s and no body.
                return new Result<List<PlanPerItemRsp>>()
                {
                    status = ResutStatus.localHandlerError,
                    head = new ResultHeader() { des = "请求服务器出错！", s = (long)Jw.Common.EError.LocalHandlerError }
                };
            }
        }
        #endregion
    }
}
