/*
 * Wraps the account and permission calls of the SDK's UserService in static methods that each
 * return the SDK's Result type with a normalised status. Each method creates a fresh UserService,
 * makes one call, and passes a Success result back untouched. A NetError result is replaced by a
 * new one with a fixed network message. Any other status becomes Error, carrying the first
 * failure's code and either its message or a per-method default text. Exceptions become a Crash
 * result holding the exception message. No state is kept between calls, so the methods can be
 * called in any order.
 */
using Privonex.MainSDK;
using Privonex.MainSDK.Api;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2.MyEnums;
using System;
using System.Collections.Generic;

namespace Pro.EditorSogouEnterprise.Manager
{
    /// <summary>
    /// 用法：ServiceManagerV1.Method();
    /// </summary>
    class ServiceManagerV1
    {
        /// <summary>
        /// 获取账户信息
        /// </summary>
        internal static Result<ResGetInfo> GetUserInfo()
        {
            // The SDK call sits inside the try so that anything it throws is logged and turned
            // into a Crash result rather than propagating to the caller.
            try
            {
                // A new UserService is created for this call alone; no instance is shared with the
                // other methods in this class.
                Result<ResGetInfo> res = new UserService().GetInfo();
                if (res.Status == EResutStatus.Success)
                {
                    // On success the SDK's own result object is returned as is, with its data and
                    // header unchanged.
                    return res;
                }

                // A network failure is answered with a fixed message, and the SDK header is not
                // copied, so any server code or text it held is not passed on.
                if (res.Status == EResutStatus.NetError)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error("网络错误请检查本地网络");
                    return new Result<ResGetInfo>() { Status = EResutStatus.NetError, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = "网络错误请检查本地网络" } } } };
                }

                // Any status that is neither Success nor NetError ends up as Error below; this
                // default text is kept when the SDK supplies no failure entry or an empty message.
                string mess = "获取账户信息失败";
                // The code stays 0 when there is no failure entry to read it from.
                long code = 0;
                // Only the first failure entry is read and any others are dropped. The null and
                // length checks let a missing header or an empty array fall through with code 0
                // and the default text; for example, a null Header gives Error, Code 0 and the
                // default message.
                if (res.Header != null && res.Header.Falures != null && res.Header.Falures.Length > 0)
                {
                    code = res.Header.Falures[0].Code;
                    // An empty server message keeps the default text, but the server code read
                    // just above is still returned.
                    if (!string.IsNullOrEmpty(res.Header.Falures[0].Mess))
                    {
                        mess = res.Header.Falures[0].Mess;
                    }
                }
                Pro.Custom.Log.MyLog.Log.Print.Error(mess);
                // Every result built in this method carries exactly one failure entry, so
                // Falures[0] can be read without a length check.
                return new Result<ResGetInfo>() { Status = EResutStatus.Error, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = mess, Code = code } } } };
            }
            catch (Exception ex)
            {
                // The full exception goes to the log; the returned result keeps only its Message
                // and sets no Code.
                Pro.Custom.Log.MyLog.Log.Print.Error("GetUserInfo", ex);
                return new Result<ResGetInfo>() { Status = EResutStatus.Crash, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = ex.Message } } } };
            }
        }

        /// <summary>
        /// 获取权限
        /// </summary>
        internal static Result<List<ResPermissions>> GetPermissions(params EProduct[] aProductList)
        {
            try
            {
                // aProductList is passed straight through. Called with no arguments, params
                // supplies an empty array rather than null.
                Result<List<ResPermissions>> res = new UserService().GetPermissions(aProductList);
                if (res.Status == EResutStatus.Success)
                {
                    return res;
                }

                if (res.Status == EResutStatus.NetError)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error("获取权限失败:网络错误请检查本地网络");
                    return new Result<List<ResPermissions>>() { Status = EResutStatus.NetError, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = "网络错误请检查本地网络" } } } };
                }

                // The default message here is empty, so a failure without server text logs only
                // the prefix and returns an empty Mess together with whatever code the server
                // sent.
                string mess = "";
                long code = 0;
                if (res.Header != null && res.Header.Falures != null && res.Header.Falures.Length > 0)
                {
                    code = res.Header.Falures[0].Code;
                    if (!string.IsNullOrEmpty(res.Header.Falures[0].Mess))
                    {
                        mess = res.Header.Falures[0].Mess;
                    }
                }
                // The prefix is added only in the log; the Mess in the returned result has no
                // prefix.
                Pro.Custom.Log.MyLog.Log.Print.Error($"获取权限失败:{mess}");
                return new Result<List<ResPermissions>>() { Status = EResutStatus.Error, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = mess, Code = code } } } };
            }
            catch (Exception ex)
            {
                // The exception is logged with the same prefix, while the result carries only the
                // bare exception message.
                Pro.Custom.Log.MyLog.Log.Print.Error("获取权限失败:", ex);
                return new Result<List<ResPermissions>>() { Status = EResutStatus.Crash, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = ex.Message } } } };
            }
        }

        /// <summary>
        /// 获取账户
        /// </summary>
        internal static Result<List<ResGetAccList>> GetAccounts()
        {
            try
            {
                // The platform is fixed to Sogou; the method takes no parameter to select another
                // one.
                Result<List<ResGetAccList>> res = new UserService().GetAccList(EPlatform.Sogou);
                if (res.Status == EResutStatus.Success)
                {
                    return res;
                }

                // The else branch holds the same mapping as in GetUserInfo; only the default text
                // differs.
                if (res.Status == EResutStatus.NetError)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error("网络错误请检查本地网络");
                    return new Result<List<ResGetAccList>>() { Status = EResutStatus.NetError, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = "网络错误请检查本地网络" } } } };
                }
                else
                {

                    // Used when the first failure entry is missing or has an empty message.
                    string mess = "获取账户列表失败";
                    long code = 0;
                    if (res.Header != null && res.Header.Falures != null && res.Header.Falures.Length > 0)
                    {
                        code = res.Header.Falures[0].Code;
                        if (!string.IsNullOrEmpty(res.Header.Falures[0].Mess))
                        {
                            mess = res.Header.Falures[0].Mess;
                        }
                    }
                    Pro.Custom.Log.MyLog.Log.Print.Error(mess);
                    // A Status other than Success or NetError coming from the SDK is reported to
                    // the caller as Error.
                    return new Result<List<ResGetAccList>>() { Status = EResutStatus.Error, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = mess, Code = code } } } };
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("GetAccounts", ex);
                return new Result<List<ResGetAccList>>() { Status = EResutStatus.Crash, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = ex.Message } } } };
            }
        }
        /// <summary>
        /// 获取历史账户
        /// </summary>
        internal static Result<List<ResGetAccList>> GetAccountsHistory()
        {
            try
            {
                // Same flow as GetAccounts but against the history list, also fixed to Sogou.
                Result<List<ResGetAccList>> res = new UserService().GetAccListHistory(EPlatform.Sogou);
                if (res.Status == EResutStatus.Success)
                {
                    return res;
                }

                if (res.Status == EResutStatus.NetError)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error("网络错误请检查本地网络");
                    return new Result<List<ResGetAccList>>() { Status = EResutStatus.NetError, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = "网络错误请检查本地网络" } } } };
                }
                else
                {

                    // Default text for the history call, kept when the server sends no usable
                    // message.
                    string mess = "获取历史账户列表失败";
                    long code = 0;
                    if (res.Header != null && res.Header.Falures != null && res.Header.Falures.Length > 0)
                    {
                        code = res.Header.Falures[0].Code;
                        if (!string.IsNullOrEmpty(res.Header.Falures[0].Mess))
                        {
                            mess = res.Header.Falures[0].Mess;
                        }
                    }
                    Pro.Custom.Log.MyLog.Log.Print.Error(mess);
                    // One failure entry, with code 0 when the SDK header had none.
                    return new Result<List<ResGetAccList>>() { Status = EResutStatus.Error, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = mess, Code = code } } } };
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("GetAccountsHistory", ex);
                return new Result<List<ResGetAccList>>() { Status = EResutStatus.Crash, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = ex.Message } } } };
            }
        }


        /// <summary>
        /// 新增账户
        /// </summary>
        internal static Result<ResGetAccList> AddAccount(UserAccAdd aAccount)
        {
            try
            {
                // aAccount is handed over without any local check; problems with it can only come
                // back from the SDK as a non-success status.
                Result<ResGetAccList> res = new UserService().AccAdd(aAccount);
                if (res.Status == EResutStatus.Success)
                {
                    return res;
                }

                if (res.Status == EResutStatus.NetError)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error("网络错误请检查本地网络");
                    return new Result<ResGetAccList>() { Status = EResutStatus.NetError, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = "网络错误请检查本地网络" } } } };
                }
                else
                {

                    string mess = "绑定账户失败";
                    long code = 0;
                    if (res.Header != null && res.Header.Falures != null && res.Header.Falures.Length > 0)
                    {
                        // The raw code is stored before the switch, so even when the message is
                        // replaced below, the returned code still matches what the server sent.
                        code = res.Header.Falures[0].Code;
                        // Two codes get a fixed local message that overrides any server text,
                        // while every other code keeps the server text when it is non-empty. For
                        // example, Code 90401 with server text "x" returns Error, Code 90401 and
                        // the fixed message from the 90401 case, not "x".
                        switch (res.Header.Falures[0].Code)
                        {
                            case 10007:
                                mess = "账户数量达到上限";
                                break;
                            case 90401:
                                mess = "配额不足,请联系客服先添加配额";
                                break;
                            default:
                                if (!string.IsNullOrEmpty(res.Header.Falures[0].Mess))
                                {
                                    mess = res.Header.Falures[0].Mess;
                                }
                                break;
                        }

                    }
                    Pro.Custom.Log.MyLog.Log.Print.Error(mess);
                    // The caller receives the mapped message and the original server code side by
                    // side.
                    return new Result<ResGetAccList>() { Status = EResutStatus.Error, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = mess, Code = code } } } };
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("AddAccount", ex);
                return new Result<ResGetAccList>() { Status = EResutStatus.Crash, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = ex.Message } } } };
            }
        }

        /// <summary>
        /// 批量绑定账户
        /// </summary>
        internal static Result<List<ResGetAccList>> AddAgentAccount(UserAccAdds aAccount)
        {
            try
            {
                // The whole UserAccAdds batch goes out in one call, and the outcome is a single
                // status for the batch.
                Result<List<ResGetAccList>> res = new UserService().AccAdds(aAccount);
                if (res.Status == EResutStatus.Success)
                {
                    return res;
                }

                if (res.Status == EResutStatus.NetError)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error("网络错误请检查本地网络");
                    return new Result<List<ResGetAccList>>() { Status = EResutStatus.NetError, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = "网络错误请检查本地网络" } } } };
                }
                else
                {

                    string mess = "绑定账户失败";
                    long code = 0;
                    if (res.Header != null && res.Header.Falures != null && res.Header.Falures.Length > 0)
                    {
                        code = res.Header.Falures[0].Code;
                        // Only 10007 is mapped here; 90401 and all other codes fall through to the
                        // server text or the default.
                        switch (res.Header.Falures[0].Code)
                        {
                            case 10007:
                                mess = "账户数量达到上限";
                                break;
                            default:
                                if (!string.IsNullOrEmpty(res.Header.Falures[0].Mess))
                                {
                                    mess = res.Header.Falures[0].Mess;
                                }
                                break;
                        }
                    }
                    Pro.Custom.Log.MyLog.Log.Print.Error(mess);
                    // Even for a batch, a failure is reduced to the single first entry, so the
                    // per-item failures beyond it are not returned.
                    return new Result<List<ResGetAccList>>() { Status = EResutStatus.Error, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = mess, Code = code } } } };
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("AddAgentAccount", ex);
                return new Result<List<ResGetAccList>>() { Status = EResutStatus.Crash, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = ex.Message } } } };
            }
        }

        /// <summary>
        /// 修改账户
        /// </summary>
        internal static Result<object> EditAccount(UserAccEdit aAccount)
        {
            try
            {
                // The result is typed as object; in this method only Status and Header are
                // inspected and the payload is passed through unchanged on success.
                Result<object> res = new UserService().AccEdit(aAccount);
                if (res.Status == EResutStatus.Success)
                {
                    return res;
                }

                if (res.Status == EResutStatus.NetError)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error("网络错误请检查本地网络");
                    return new Result<object>() { Status = EResutStatus.NetError, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = "网络错误请检查本地网络" } } } };
                }
                else
                {

                    // Default text used when the server gives no message for the edit.
                    string mess = "修改账户失败";
                    long code = 0;
                    if (res.Header != null && res.Header.Falures != null && res.Header.Falures.Length > 0)
                    {
                        code = res.Header.Falures[0].Code;
                        if (!string.IsNullOrEmpty(res.Header.Falures[0].Mess))
                        {
                            mess = res.Header.Falures[0].Mess;
                        }
                    }
                    Pro.Custom.Log.MyLog.Log.Print.Error(mess);
                    // The same Error shape as the other methods, with one failure entry.
                    return new Result<object>() { Status = EResutStatus.Error, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = mess, Code = code } } } };
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("EditAccount", ex);
                return new Result<object>() { Status = EResutStatus.Crash, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = ex.Message } } } };
            }
        }

        /// <summary>
        /// 删除账户
        /// </summary>
        internal static Result<object> DeleteAccounts(UserAccDeletes aAccount)
        {
            try
            {
                // All accounts listed in aAccount are sent in one call, and the outcome is a
                // single status.
                Result<object> res = new UserService().AccDeletes(aAccount);
                if (res.Status == EResutStatus.Success)
                {
                    return res;
                }

                if (res.Status == EResutStatus.NetError)
                {
                    Pro.Custom.Log.MyLog.Log.Print.Error("网络错误请检查本地网络");
                    return new Result<object>() { Status = EResutStatus.NetError, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = "网络错误请检查本地网络" } } } };
                }
                else
                {

                    string mess = "解绑账户失败";
                    long code = 0;
                    // Here the first failure's message must also be non-empty before anything is
                    // copied. A failure with a code but empty text therefore returns code 0 and
                    // the default message; for example, a failure with Code 500 and an empty Mess
                    // gives Error, Code 0 and the default text.
                    if (res.Header != null && res.Header.Falures != null && res.Header.Falures.Length > 0 && !string.IsNullOrEmpty(res.Header.Falures[0].Mess))
                    {
                        code = res.Header.Falures[0].Code;
                        // With only a default branch, the switch always takes the server text,
                        // which the guard above already requires to be non-empty.
                        switch (res.Header.Falures[0].Code)
                        {
                            default:
                                if (!string.IsNullOrEmpty(res.Header.Falures[0].Mess))
                                {
                                    mess = res.Header.Falures[0].Mess;
                                }
                                break;
                        }
                    }
                    Pro.Custom.Log.MyLog.Log.Print.Error(mess);
                    // Status is Error whichever non-network failure the SDK reported.
                    return new Result<object>() { Status = EResutStatus.Error, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = mess, Code = code } } } };
                }
            }
            catch (Exception ex)
            {
                // Logged under the method name, with only the exception message returned in the
                // Crash result.
                Pro.Custom.Log.MyLog.Log.Print.Error("DeleteAccounts", ex);
                return new Result<object>() { Status = EResutStatus.Crash, Header = new ResutHeader() { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure() { Mess = ex.Message } } } };
            }
        }
    }
}
