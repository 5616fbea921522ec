/*
 * Wraps calls to the Jw.SDK.Xiaolu.V4 SDK behind methods that return Privonex.MainSDK.V2 result
 * models, so callers see one status enum and one set of body types. Each method that calls the SDK
 * catches every exception, logs it under "Report.App.BLL" and returns an Err status instead of
 * throwing; EventSyn returns nothing. The static _Plat value scopes account and token lookups to
 * the Report platform. RecordUsing relies on AccountManager.GetAccountList to turn the caller's
 * Aid into the SDK's inner account Id before posting. AccAdd, AccAdds, AccDelete and
 * TransferAccount return an Err result directly, with no SDK call.
 */
using Jw.Common;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.MyModels.Track;
using Privonex.MainSDK.V2.MyModels.User;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using MyLog = Report.Model.Log.MyLog;
using MyEnums = Privonex.MainSDK.V2.MyEnums;

namespace Report.Bll.BLLManager
{
    /// <summary>
    /// SDK管理器 - 统一封装所有SDK调用
    /// </summary>
    public class SDKManager
    {
        #region  私有字段

        /// <summary>
        /// Platform sent to the SDK for account listing and token lookup; being static, it is
        /// shared by every SDKManager instance.
        /// </summary>
        private static EPlatform _Plat = EPlatform.Report;
        /// <summary>
        /// Static field initializers run in textual order, so _Plat must stay declared above this
        /// line; moved below, the key would be default(EPlatform) rather than Report.
        /// </summary>
        private static readonly Dictionary<EPlatform, bool> DebugList = new Dictionary<EPlatform, bool>() { { _Plat, true } };
        #endregion

        #region  账号-User

        /// <summary>
        /// NoInlining keeps each SDK wrapper as its own frame, so stack traces and logged
        /// exceptions name the wrapper method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Result AccAdd(AccAdd aAccount)
        {
            return new Result() { status = MyEnums.ResutStatus.Err };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Result<ResAccAdds> AccAdds(AccAdds aAccount)
        {
            return new Result<ResAccAdds>() { status = MyEnums.ResutStatus.Err };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Result AccDelete(AccDelete aAccount)
        {
            return new Result() { status = MyEnums.ResutStatus.Err };
        }
        /// <summary>
        /// 获取账户列表
        /// </summary>
        /// <param name="postData">清单参数</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Result<List<ResAccList>> AccList(AccList postData)
        {
            try
            {
                // Asks the SDK for the current user's accounts, filtered to the single platform in
                // _Plat.
                var data = Jw.SDK.Xiaolu.V4.Account.GetAccListByCurrentUser(new EPlatform[] { _Plat });
                // A null and an empty list both give Err with no body, so callers cannot tell "no
                // accounts" from a failed lookup.
                if (data == null || data.Count == 0)
                {
                    return new Result<List<ResAccList>>() { status = MyEnums.ResutStatus.Err };
                }
                var newData = new List<ResAccList>();
                foreach (var item in data)
                {
                    // Items whose platform has numeric value 9 are rewritten to AcctPre before the
                    // cast to the V2 EPlatform below, so that value never reaches the caller.
                    if (item.Plat == (EPlatform)9)
                    {
                        item.Plat = EPlatform.AcctPre;
                    }
                    // One token lookup per account, made against _Plat rather than the item's own
                    // platform; a null token leaves TokenOpenId null through the ?. operator.
                    var Token = Jw.SDK.Xiaolu.V4.Auth.GetTokenData(_Plat, item.Aid);
                    newData.Add(new ResAccList()
                    {
                        Aid = MyConvert.ToLong(item.Aid),
                        Id = item.AInnerId,
                        AName = item.AName,
                        ANote = item.ANote,
                        Plat = (Privonex.MainSDK.V2.MyEnums.EPlatform)item.Plat,
                        TokenOpenId = Token?.OpenId
                    });
                }
                // The body keeps the SDK's order, one ResAccList per returned account.
                return new Result<List<ResAccList>>() { status = MyEnums.ResutStatus.Successd, body = newData };
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("Report.App.BLL", ex);
                return new Result<List<ResAccList>>() { status = MyEnums.ResutStatus.Err };
            }

        }
        #endregion

        #region  埋点 软件-Track

        /// <summary>
        /// 埋点
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EventSyn(SoftEvent model)
        {
            try
            {
                // Fire-and-forget: the event name is translated through ConvertMyModelToSdk, and
                // any SDK failure is only logged, never reported to the caller.
                Jw.SDK.Xiaolu.V4.Track.EventSyn(new Jw.SDK.Xiaolu.V4.Track.Event.Model()
                {
                    pid = model.pid,
                    pnum = model.pnum,
                    en = ConvertMyModelToSdk(model.en),
                    et = model.et,
                    ed = model.ed,
                });
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("Report.App.BLL", ex);
            }
        }

        #endregion

        #region  权限-Permission
        /// <summary>
        /// 获取权限
        /// </summary>
        /// <param name="a">权限查询参数</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Result<List<ResPers>> GetPersonPermissions(GetPers a)
        {
            try
            {
                // Only the first product id is queried. An empty or null Proids list throws here,
                // and the catch turns that into Err.
                var data = Jw.SDK.Xiaolu.V4.Permission.Get<string>((int)a.Proids[0]);
                // On success the body is always a one-element list built from the single
                // permission record.
                if (data.Status != Jw.SDK.Xiaolu.V4.ResutStatus.Successd || data.Data == null)
                {
                    return new Result<List<ResPers>>() { status = MyEnums.ResutStatus.Err };
                }
                var per = data.Data;
                return new Result<List<ResPers>>()
                {
                    status = MyEnums.ResutStatus.Successd,
                    body = new List<ResPers>()
                    {
                        new ResPers()
                        {
                            // AppId is cast straight to EProduct, so any numeric id passes through
                            // even if no enum member matches it.
                            ProId=(Privonex.MainSDK.V2.MyEnums.EProduct)per.AppId,
                            ProName=per.AppName,
                            PerId=per.DetailId,
                            PerName=per.PerName,
                            BDate=per.StartDate,
                            EDate=per.EndDate,
                            CDate=per.CurrentDate,
                            Details=per.Detail
                        }
                    }
                };
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("Report.App.BLL", ex);
                return new Result<List<ResPers>>() { status = MyEnums.ResutStatus.Err };
            }
        }
        #endregion

        #region  记录-UserRecord

        /// <summary>
        /// 记录 使用次数
        /// </summary>
        /// <param name="aRecord">记录</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Result RecordUsing(RecordUsing aRecord)
        {
            try
            {
                // The SDK records usage by inner account Id, so the caller's Aid is first matched
                // against the cached account list. For example, Accid 1001 matching an entry with
                // Aid 1001 and Id 7 posts with 7.
                var acc = AccountManager.GetAccountList.Invoke().Find(a => a.Aid == aRecord.Accid);
                if (acc == null)
                {
                    // No matching account gives Err with no header and no SDK call.
                    return new Result() { status = MyEnums.ResutStatus.Err };
                }
                var data = Jw.SDK.Xiaolu.V4.UserRecord.Account.Post((long)aRecord.Proid, acc.Id);
                if (data.Status == Jw.SDK.Xiaolu.V4.ResutStatus.Successd)
                {
                    return new Result() { status = MyEnums.ResutStatus.Successd };
                }
                else
                {
                    // Failure copies the SDK's error code into s and its first error message into
                    // des, so callers can show the reason.
                    return new Result() { status = MyEnums.ResutStatus.Err, head = new ResultHeader() { s = data.GetErroCode(), des = data.GetFirstErroMsg() } };
                }

            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("Report.App.BLL", ex);
                // The exception path fills only des with the exception message and leaves s unset.
                return new Result() { status = MyEnums.ResutStatus.Err, head = new ResultHeader() { des = ex.Message } };
            }
        }
        #endregion

        #region  模型转换
        /// <summary>
        /// 软件事件名 转 SDK事件名
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Jw.SDK.Xiaolu.V4.Track.EventName ConvertMyModelToSdk(Privonex.MainSDK.V2.EventName a)
        {
            // Each listed member maps to the SDK member of the same name. Any other value,
            // including values outside the enum, is sent as Startup.
            switch (a)
            {
                case Privonex.MainSDK.V2.EventName.Regist: return Jw.SDK.Xiaolu.V4.Track.EventName.Regist;
                case Privonex.MainSDK.V2.EventName.RemoveUser: return Jw.SDK.Xiaolu.V4.Track.EventName.RemoveUser;
                case Privonex.MainSDK.V2.EventName.LoginCount: return Jw.SDK.Xiaolu.V4.Track.EventName.LoginCount;
                case Privonex.MainSDK.V2.EventName.Startup: return Jw.SDK.Xiaolu.V4.Track.EventName.Startup;
                case Privonex.MainSDK.V2.EventName.SoftClose: return Jw.SDK.Xiaolu.V4.Track.EventName.SoftClose;
                case Privonex.MainSDK.V2.EventName.PerulDisable: return Jw.SDK.Xiaolu.V4.Track.EventName.PerulDisable;
                default: return Jw.SDK.Xiaolu.V4.Track.EventName.Startup;
            }
        }

        /// <summary>
        /// SDK用户 转 软件用户
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Result<MUserCache> GetUserCache()
        {
            try
            {
                // Reads the user currently signed in to the SDK; a non-success status or a missing
                // Data both give Err.
                var data = Jw.SDK.Xiaolu.V4.User.GetUser();
                if (data.Status != Jw.SDK.Xiaolu.V4.ResutStatus.Successd || data.Data == null)
                {
                    return new Result<MUserCache>() { status = MyEnums.ResutStatus.Err };
                }
                var user = data.Data;
                // Role is always set to Operator, whatever the SDK returns for this user.
                return new Result<MUserCache>()
                {
                    status = MyEnums.ResutStatus.Successd,
                    body = new MUserCache()
                    {
                        Gid = user.OrgId,
                        Uid = user.UserId,
                        UMid = user.UmId,
                        UName = user.UserName,
                        Role = UserRole.Operator
                    }
                };
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("Report.App.BLL", ex);
                return new Result<MUserCache>() { status = MyEnums.ResutStatus.Err };
            }
        }
        /// <summary>
        /// 流转账户
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Result TransferAccount(Transfer a)
        {
            return new Result() { status = MyEnums.ResutStatus.Err };
        }
        #endregion



    }
}
