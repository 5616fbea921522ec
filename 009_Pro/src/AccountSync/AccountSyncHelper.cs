using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyModels.Acc;
using Privonex.MainSDK.V2.MyModels.User;
using Pro.EditorQH360Enterprise.Common;
using Privonex.MainSDK.V2.MyModels.Soft;
using Privonex.qh360api.Model;
using Privonex.MainSDK.V2.MyModels.Per;
using Privonex.Loginapi.LoginQH360.Model;
using Pro.EditorQH360Enterprise.Config;

namespace AccountSync
{
    /// <summary>
    /// Static wrapper over the account, soft, acc and per services. Every call here catches its own
    /// exceptions, so callers always get a result object or a fallback value and never an
    /// exception.
    /// </summary>
    internal class AccountSyncHelper
    {
        #region 账户

        /// <summary>
        /// All methods in the account region follow one pattern. Success is passed through
        /// unchanged. ServerError is logged in full and replaced with a localized ServerError
        /// message. Any other status is logged and returned as is. An exception becomes NetError
        /// with head.s set to 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Privonex.MainSDK.V2.Result AddAccount(AccAdd aAdd)
        {
            try
            {
                var data = new UserService().AccAdd(aAdd);
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.Success)
                {
                    return data;
                }
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError)
                {
                    Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.AccAdd:" + Jw.Common.MyJson.SerializeObject(data,""));
                    // A fresh result is returned so the user sees the localized text rather than
                    // the server's raw des. The raw response is kept only in the log line above.
                    return new Privonex.MainSDK.V2.Result
                    {
                        status = Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError,
                        head = new Privonex.MainSDK.V2.ResultHeader
                        {
                            des = CommonHelper.GetNowLanguageById(ELanguageKey.ServerError)
                        }
                    };
                }
                // Any status other than Success or ServerError reaches here. Reading head.des
                // assumes the service always fills head. A null head throws and is turned into the
                // NetError result by the catch.
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.AccAdd" + data.head.des);
                return data;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.AccAdd", ex);
                // The s value 3 marks a client-side failure such as a network error or an
                // unexpected exception, as distinct from codes sent by the server. Every wrapper
                // in this class uses the same value.
                return new Privonex.MainSDK.V2.Result
                {
                    status = Privonex.MainSDK.V2.MyEnums.ResutStatus.NetError,
                    head = new Privonex.MainSDK.V2.ResultHeader
                    {
                        des = CommonHelper.GetNowLanguageById(ELanguageKey.NetError),
                        s = 3
                    }
                };
            }
        }

        /// <summary>
        /// Batch version of AddAccount with the same mapping. On a non-server failure the service's
        /// result, including any body it carries, is returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Privonex.MainSDK.V2.Result<ResAccAdds> AddAccounts(AccAdds aRes)
        {
            try
            {
                var data = new UserService().AccAdds(aRes);
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.Success)
                {
                    return data;
                }
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError)
                {
                    Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.AccAdds:" + Jw.Common.MyJson.SerializeObject(data, ""));
                    return new Privonex.MainSDK.V2.Result<ResAccAdds>
                    {
                        status = Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError,
                        head = new Privonex.MainSDK.V2.ResultHeader
                        {
                            des = CommonHelper.GetNowLanguageById(ELanguageKey.ServerError)
                        }
                    };
                }
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.AccAdds" + data.head.des);
                return data;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.AccAdds", ex);
                return new Privonex.MainSDK.V2.Result<ResAccAdds>
                {
                    status = Privonex.MainSDK.V2.MyEnums.ResutStatus.NetError,
                    head = new Privonex.MainSDK.V2.ResultHeader
                    {
                        des = CommonHelper.GetNowLanguageById(ELanguageKey.NetError),
                        s = 3
                    }
                };
            }
        }

        /// <summary>
        /// Same error mapping as AddAccount. A non-server failure returns the server's own des text
        /// to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Privonex.MainSDK.V2.Result AccDelete(AccDelete aDelete)
        {
            try
            {
                var data = new UserService().AccDelete(aDelete);
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.Success)
                {
                    return data;
                }
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError)
                {
                    Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.AccDelete:" + Jw.Common.MyJson.SerializeObject(data, ""));
                    return new Privonex.MainSDK.V2.Result
                    {
                        status = Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError,
                        head = new Privonex.MainSDK.V2.ResultHeader
                        {
                            des = CommonHelper.GetNowLanguageById(ELanguageKey.ServerError)
                        }
                    };
                }
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.AccDelete" + data.head.des);
                return data;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.AccDelete", ex);
                return new Privonex.MainSDK.V2.Result
                {
                    status = Privonex.MainSDK.V2.MyEnums.ResutStatus.NetError,
                    head = new Privonex.MainSDK.V2.ResultHeader
                    {
                        des = CommonHelper.GetNowLanguageById(ELanguageKey.NetError),
                        s = 3
                    }
                };
            }
        }

        /// <summary>
        /// Lists accounts for the configured platform and the product currently running. On any
        /// failure status other than ServerError, the result is rebuilt with a null body, so
        /// callers must check the status before using body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Privonex.MainSDK.V2.Result<List<ResAccList>> GetAccountList()
        {
            try
            {
                var _myguiapi = new UserService();
                var data = _myguiapi.AccList(new AccList()
                {
                    Plats = new List<Privonex.MainSDK.V2.MyEnums.EPlatform> { ProductConfig.ProductPlatform },
                    Proid = ProductConfig.ExecProductType
                });
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.Success)
                {
                    return data;
                }
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError)
                {
                    Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.AccList:" + Jw.Common.MyJson.SerializeObject(data, ""));
                    return new Privonex.MainSDK.V2.Result<List<ResAccList>>
                    {
                        status = Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError,
                        head = new Privonex.MainSDK.V2.ResultHeader
                        {
                            des = CommonHelper.GetNowLanguageById(ELanguageKey.ServerError)
                        }
                    };

                }
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.AccList" + data.head.des);
                // The server's head and status are kept but body is forced to null. Partial data
                // from a failed call can then never reach the caller.
                return new Privonex.MainSDK.V2.Result<List<ResAccList>>
                {
                    body = null,
                    head = data.head,
                    status = data.status
                };
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.AccList", ex);
                return new Privonex.MainSDK.V2.Result<List<ResAccList>>
                {
                    status = Privonex.MainSDK.V2.MyEnums.ResutStatus.NetError,
                    head = new Privonex.MainSDK.V2.ResultHeader
                    {
                        des = CommonHelper.GetNowLanguageById(ELanguageKey.NetError),
                        s = 3
                    }
                };
            }
        }

        /// <summary>
        /// Same as GetAccountList, except the product is fixed to the EProduct value below instead
        /// of ProductConfig.ExecProductType. Only the platform still follows configuration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Privonex.MainSDK.V2.Result<List<ResAccList>> GetAccountListForFixedProduct()
        {
            try
            {
                var _myguiapi = new UserService();
                var data = _myguiapi.AccList(new AccList()
                {
                    Plats = new List<Privonex.MainSDK.V2.MyEnums.EPlatform> { ProductConfig.ProductPlatform },
                    Proid = Privonex.MainSDK.V2.MyEnums.EProduct.奇汇充值账号密码维护系统
                });
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.Success)
                {
                    return data;
                }
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError)
                {
                    Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.AccList:" + Jw.Common.MyJson.SerializeObject(data, ""));
                    return new Privonex.MainSDK.V2.Result<List<ResAccList>>
                    {
                        status = Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError,
                        head = new Privonex.MainSDK.V2.ResultHeader
                        {
                            des = CommonHelper.GetNowLanguageById(ELanguageKey.ServerError)
                        }
                    };

                }
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.AccList" + data.head.des);
                return new Privonex.MainSDK.V2.Result<List<ResAccList>>
                {
                    body = null,
                    head = data.head,
                    status = data.status
                };
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.AccList", ex);
                return new Privonex.MainSDK.V2.Result<List<ResAccList>>
                {
                    status = Privonex.MainSDK.V2.MyEnums.ResutStatus.NetError,
                    head = new Privonex.MainSDK.V2.ResultHeader
                    {
                        des = CommonHelper.GetNowLanguageById(ELanguageKey.NetError),
                        s = 3
                    }
                };
            }
        }

        /// <summary>
        /// aProductList is passed to the service as given. Calling it with no arguments sends an
        /// empty array, and what the server returns for that is decided server-side.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Privonex.MainSDK.V2.Result<List<ResPers>> GetPermissionsForProducts(params Privonex.MainSDK.V2.MyEnums.EProduct[] aProductList)
        {
            try
            {
                var _myuserapi = new Privonex.MainSDK.V2.Api.UserService();
                var data = _myuserapi.GetPermissions(new GetPers
                {
                    Proids = aProductList
                });
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.Success)
                {
                    return data;
                }
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError)
                {
                    Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.GetPermissions:" + Jw.Common.MyJson.SerializeObject(data, ""));
                    return new Privonex.MainSDK.V2.Result<List<ResPers>>
                    {
                        status = Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError,
                        head = new Privonex.MainSDK.V2.ResultHeader
                        {
                            des = CommonHelper.GetNowLanguageById(ELanguageKey.ServerError)
                        }
                    };

                }
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.GetPermissions" + data.head.des);
                return new Privonex.MainSDK.V2.Result<List<ResPers>>
                {
                    body = null,
                    head = data.head,
                    status = data.status
                };
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.GetPermissions", ex);
                return new Privonex.MainSDK.V2.Result<List<ResPers>>
                {
                    status = Privonex.MainSDK.V2.MyEnums.ResutStatus.NetError,
                    head = new Privonex.MainSDK.V2.ResultHeader
                    {
                        des = CommonHelper.GetNowLanguageById(ELanguageKey.NetError),
                        s = 3
                    }
                };
            }
        }

        /// <summary>
        /// Unlike the other wrappers, every non-success status, including ServerError, becomes
        /// CustomError with the server's head kept. Nothing is logged on that path, only on
        /// exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Privonex.MainSDK.V2.Result<MUserCache> GetCurrentUser()
        {
            try
            {
                var _myuserapi = new UserService();
                var datatemp = _myuserapi.GetUser();

                if (datatemp.status != Privonex.MainSDK.V2.MyEnums.ResutStatus.Success)
                {
                    return new Privonex.MainSDK.V2.Result<MUserCache>
                    {
                        status = Privonex.MainSDK.V2.MyEnums.ResutStatus.CustomError,
                        head = datatemp.head
                    };
                }
                return datatemp;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.GetUser", ex);
                return new Privonex.MainSDK.V2.Result<MUserCache>
                {
                    status = Privonex.MainSDK.V2.MyEnums.ResutStatus.NetError,
                    head = new Privonex.MainSDK.V2.ResultHeader
                    {
                        des = CommonHelper.GetNowLanguageById(ELanguageKey.NetError),
                        s = 3
                    }
                };
            }
        }

        /// <summary>
        /// Same error mapping as AddAccount. A successful transfer returns the service result
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Privonex.MainSDK.V2.Result TransferAccount(Transfer aTransfer)
        {
            try
            {
                var _myuserapi = new UserService();
                var data = _myuserapi.Transfer(aTransfer);
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.Success)
                {
                    return data;
                }
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError)
                {
                    Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.Transfer:" + Jw.Common.MyJson.SerializeObject(data, ""));
                    return new Privonex.MainSDK.V2.Result
                    {
                        status = Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError,
                        head = new Privonex.MainSDK.V2.ResultHeader
                        {
                            des = CommonHelper.GetNowLanguageById(ELanguageKey.ServerError)
                        }
                    };
                }
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.Transfer" + data.head.des);
                return data;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.Transfer", ex);
                return new Privonex.MainSDK.V2.Result
                {
                    status = Privonex.MainSDK.V2.MyEnums.ResutStatus.NetError,
                    head = new Privonex.MainSDK.V2.ResultHeader
                    {
                        des = CommonHelper.GetNowLanguageById(ELanguageKey.NetError),
                        s = 3
                    }
                };
            }
        }
        #endregion

        #region 特殊



        /// <summary>
        /// Returns the server's current time. On ServerError, on any other failure status, on a
        /// success with a null body, or on an exception, it returns the local DateTime.Now instead.
        /// Callers therefore always get a usable value, but it may be the machine's own clock.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime CurrentTime()
        {
            try
            {
                var data = new SoftService().CurrentTime();
                // The body is checked as well as the status, because a success result with a null
                // body would otherwise throw when ct is read. That case falls through to the
                // local-time fallback.
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.Success && data.body != null)
                {
                    return data.body.ct;
                }
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError)
                {
                    Diagnostics.AppLog.Log.Print.Error("CurrentTime 服务器系统错误");
                    //tip 这里检查不用检查时间，返回当前时间
                }
                else
                {
                    // This assumes head is present on any non-success result. A result without a
                    // head throws here and is then caught, so the method still returns the local
                    // time.
                    Diagnostics.AppLog.Log.Print.Error("CurrentTime " + data.head.des);
                }
                return DateTime.Now;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("查看 常见问题 2448 当数据无法提交的时候需要确认网络连通性", ex);

                return DateTime.Now;
            }
        }

        /// <summary>
        /// 电竞客户端的联运账号信息，转换为后台保存的客户端数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean SyncChildrenTokens(MLoginQH360AccountRsp aAgentData,out string aMsg)
        {
            // aMsg is set before the try so that every early return and every exception path
            // leaves it with a localized failure text. Only the ServerError branch and the
            // other-failure branch overwrite it.
            aMsg = CommonHelper.GetNowLanguageById(ELanguageKey.OprFail);
            try
            {
                // With a null response, a null child list or an empty child list there is nothing
                // to upload. The method returns false without calling the service, and aMsg keeps
                // the generic OprFail text.
                if (aAgentData == null || aAgentData.ChildrenAccounts == null || aAgentData.ChildrenAccounts.Count == 0)
                {
                    return false;
                }
                // The server clock is read once, so every token in this upload carries the same ut
                // value. If the server cannot be reached, CurrentTime falls back to the local
                // clock and the upload still goes ahead.
                var agentTime = CurrentTime();
                var _data = new SetTokenDJA()
                {
                    Name = aAgentData.LoginName,
                    Tokens = new List<SetTokenDJ>(),
                    
                };
                foreach (var item in aAgentData.ChildrenAccounts)
                {
                    _data.Tokens.Add(new SetTokenDJ()
                    {
                        at = item.accessToken,
                        uid = item.accountId,
                  
                        un = item.accountName,
                        ut = agentTime
                    });
                }
                var aRes = new AccService().SetTokenDianjingAgent(_data);
                if (aRes.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.Success)
                {
                    return true;
                }
                else if (aRes.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError)
                {
                    aMsg = CommonHelper.GetNowLanguageById(ELanguageKey.ServerError);
                }
                else
                {
                    // For failures other than ServerError, the message shown is the localized text
                    // plus the server's head.s code, for example "<text>:12". This lets the user
                    // report the code.
                    aMsg = $"{CommonHelper.GetNowLanguageById(ELanguageKey.OprFailQH360Elect)}:{aRes.head.s}";
                    Diagnostics.AppLog.Log.Print.Error("接口调用异常" + aRes.head.des);
                }
                return false;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(@"vBatManagerDataElect.AccountQueryElectSync", ex);
                return false;
            }
        }

        /// <summary>
        /// 航点注册账号信息->存储到后台
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean SyncCustomerTokens(String aName,accountManagerLoginRsp aLoginType, out string aMsg)
        {
            // aMsg is set before the try so that every early return and every exception path
            // leaves it with a localized failure text. Only the ServerError branch and the
            // other-failure branch overwrite it.
            aMsg = CommonHelper.GetNowLanguageById(ELanguageKey.OprFail);
            try
            {
                // With a null response, a null customer list or an empty customer list nothing is
                // sent. The method returns false and aMsg keeps the OprFail text.
                if (aLoginType == null || aLoginType.customerList == null || aLoginType.customerList.Count == 0)
                {
                    return false;
                }
                // One server timestamp is shared by all tokens in the batch. If the server cannot
                // be reached, the local clock is used instead.
                var agentTime = CurrentTime();
                var _data = new SetTokenDJA()
                {
                    Name = aName,
                    Tokens = new List<SetTokenDJ>(),
            
                };
                foreach (var item in aLoginType.customerList)
                {
                    _data.Tokens.Add(new SetTokenDJ()
                    {
               
                        at = item.accessToken,
                        uid = item.uid,
                        un = item.userName,
                        ut = agentTime
                    });
                }

                var aRes = new AccService().SetTokenDianjingAgent(_data);
                if (aRes.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.Success)
                {
                    return true;
                }
                else if (aRes.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError)
                {
                    aMsg = CommonHelper.GetNowLanguageById(ELanguageKey.ServerError);
                }
                else
                {
                    // For non-ServerError failures, the server's head.s code is appended to the
                    // localized text so the failure can be identified.
                    aMsg = $"{CommonHelper.GetNowLanguageById(ELanguageKey.OprFailQH360Elect)}:{aRes.head.s}";
                    Diagnostics.AppLog.Log.Print.Error("接口调用异常" + aRes.head.des);
                }
                return false;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(@"vBatManagerDataElect.AccountQueryElectSync", ex);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SyncChildrenTokensInBackground(MLoginQH360AccountRsp aAgentData)
        {
            // The work runs on a pool thread and the result and message are discarded. Callers get
            // no success signal, and a failure shows up only in the log written by
            // SyncChildrenTokens.
            ThreadWorkHelper.Pool(() =>
            {
                string aMsg = "";
                SyncChildrenTokens(aAgentData, out aMsg);
            }, "");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SyncCustomerTokensInBackground(String aName,accountManagerLoginRsp aLoginType)
        {
            // Fire-and-forget: both the boolean result and aMsg are dropped, so a failure is
            // visible only in the log.
            ThreadWorkHelper.Pool(() =>
            {
                string aMsg = "";
                SyncCustomerTokens(aName,aLoginType, out aMsg);
            }, "");
        }
        #endregion


        #region 模块权限

        /// <summary>
        /// Despite the name, only the single product listed below is requested. Callers that need
        /// other products should use GetPermissionsForProducts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Privonex.MainSDK.V2.Result<List<ResPers>> GetPermissionsForAllProducts()
        {
            try
            {
                var _myuserapi = new UserService();
                var data = _myuserapi.GetPermissions(new GetPers
                {
                    Proids = new Privonex.MainSDK.V2.MyEnums.EProduct[] { Privonex.MainSDK.V2.MyEnums.EProduct.鲸犀J3主Web版 }
                });
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.Success)
                {
                    return data;
                }
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError)
                {
                    Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.GetPermissions:" + Jw.Common.MyJson.SerializeObject(data, ""));
                    return new Privonex.MainSDK.V2.Result<List<ResPers>>
                    {
                        status = Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError,
                        head = new Privonex.MainSDK.V2.ResultHeader
                        {
                            des = CommonHelper.GetNowLanguageById(ELanguageKey.ServerError)
                        }
                    };

                }
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.GetPermissions" + data.head.des);
                return new Privonex.MainSDK.V2.Result<List<ResPers>>
                {
                    body = null,
                    head = data.head,
                    status = data.status
                };
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.GetPermissions", ex);
                return new Privonex.MainSDK.V2.Result<List<ResPers>>
                {
                    status = Privonex.MainSDK.V2.MyEnums.ResutStatus.NetError,
                    head = new Privonex.MainSDK.V2.ResultHeader
                    {
                        des = CommonHelper.GetNowLanguageById(ELanguageKey.NetError),
                        s = 3
                    }
                };
            }
        }


        /// <summary>
        /// Requests plan permissions with UId set to 0 and the platform fixed to Win_Standalone,
        /// rather than the configured ProductConfig.ProductPlatform used by the account calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Privonex.MainSDK.V2.Result<List<PlanPerItemRsp>> GetPlanPermissions()
        {
            try
            {
                var _myplanperapi = new PerService();
                var data = _myplanperapi.PlanPerList(new PlanPerListReq()
                {
                    UId = 0,
                    Platform = Privonex.MainSDK.V2.MyEnums.EPlatform.Win_Standalone
                });
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.Success)
                {
                    return data;
                }
                if (data.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError)
                {
                    Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.PlanPerList:" + Jw.Common.MyJson.SerializeObject(data, ""));
                    return new Privonex.MainSDK.V2.Result<List<PlanPerItemRsp>>
                    {
                        status = Privonex.MainSDK.V2.MyEnums.ResutStatus.ServerError,
                        head = new Privonex.MainSDK.V2.ResultHeader
                        {
                            des = CommonHelper.GetNowLanguageById(ELanguageKey.ServerError)
                        }
                    };

                }
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.PlanPerList" + data.head.des);
                return new Privonex.MainSDK.V2.Result<List<PlanPerItemRsp>>
                {
                    body = null,
                    head = data.head,
                    status = data.status
                };
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("MBaseSDKApi.PlanPerList", ex);
                return new Privonex.MainSDK.V2.Result<List<PlanPerItemRsp>>
                {
                    status = Privonex.MainSDK.V2.MyEnums.ResutStatus.NetError,
                    head = new Privonex.MainSDK.V2.ResultHeader
                    {
                        des = CommonHelper.GetNowLanguageById(ELanguageKey.NetError),
                        s = 3
                    }
                };
            }
        }


        #endregion
    }
}
