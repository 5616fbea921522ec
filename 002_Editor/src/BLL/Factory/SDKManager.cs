/*
 * Adapts the editor's request and result models to the V4 SDK. Each method takes a request model,
 * maps it onto an SDK call (account patch, usage record, trial, event tracking, operation logs,
 * permission data, reports) and turns the SDK result back into the editor's Result or Result<T>.
 * Account-based calls first look up the local list from AccountManager by Aid, then send that
 * entry's Id to the SDK. Most methods catch exceptions, log them through LogContext and return
 * Error with only the exception message, while SDK failures carry the SDK error code and first
 * error message. The class keeps no instance state, so its methods need no particular call order.
 */
using App.Logging;
using Jw.SDK.Xiaolu.V4;
using Jw.SDK.Xiaolu.V4.TrackReport;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Editor.BLL.Factory
{
    using Jw.Common;
    using EPlatform = Jw.Common.EPlatform;
    using Privonex.MainSDK.V2;
    using Privonex.MainSDK.V2.MyEnums;
    using Privonex.MainSDK.V2.MyModels;
    using Privonex.MainSDK.V2.MyModels.Acc;
    using Privonex.MainSDK.V2.MyModels.Goods;
    using Privonex.MainSDK.V2.MyModels.Per;
    using Privonex.MainSDK.V2.MyModels.Soft;
    using Privonex.MainSDK.V2.MyModels.State;
    using Privonex.MainSDK.V2.MyModels.Track;
    using Privonex.MainSDK.V2.MyModels.User;

    /// <summary>
    /// The only member data is a constant, so instances are interchangeable and carry nothing
    /// between calls.
    /// </summary>
    public class SDKManager
    {
        /// <summary>
        /// Permission data type that PlanPerList requests from the SDK, and also the type each
        /// returned item must carry to be kept; changing it changes both the request and the
        /// filter.
        /// </summary>
        private const int AccountPermissionDataType = 5;

        /// <summary>
        /// Sets the note of one account: resolves the caller's Accid against the local account
        /// list, then patches the SDK account by that entry's Id with Descript set to the note.
        /// </summary>
        public Result AccNote(AccNote accNote)
        {
            Result r = null;
            try
            {
                // Accid is matched against Aid, but the SDK is sent acc.Id, a separate field, so a
                // note for Aid 7 goes to whatever Id the local entry for Aid 7 holds.
                ResAccList acc = AccountManager.GetAccountList().Find(c => c.Aid == accNote.Accid);
                if (acc == null)
                {
                    // An unknown account gives Error with no header, so callers see no code or
                    // message for this case.
                    r = new Result {status = ResutStatus.Error };
                    return r;
                }

                // A one-element id array, so the patch only touches this single account.
                Jw.SDK.Xiaolu.V4.Account.PatchModel _ = new Jw.SDK.Xiaolu.V4.Account.PatchModel 
                {   AccountIds = new long[] {acc.Id},
                    Descript = accNote.Note,
                };

                Jw.SDK.Xiaolu.V4.Result sr = Jw.SDK.Xiaolu.V4.Account.Patch(_);

                // Only ResutStatus.成功 counts as success; any other SDK status becomes Error with
                // the SDK error code in s and its first error message in des.
                if (sr.Status == Jw.SDK.Xiaolu.V4.ResutStatus.成功)
                {
                    r = new Result { status = ResutStatus.Success };
                }
                else
                {
                    r = new Result 
                    { 
                        status = ResutStatus.Error,
                        head = new ResultHeader
                        {
                            s = sr.GetErroCode(),
                            des = sr.GetFirstErroMsg()
                        }
                    };
                }
            }
            catch (Exception e)
            {
                // Exceptions from the lookup or the SDK call are logged and turned into Error with
                // only des set, so s keeps its default.
                LogContext.GetLogger().Print.Error("", e);
                r = new Result
                {
                    status = ResutStatus.Error,
                    head = new ResultHeader 
                    { 
                        des = e.Message,
                    }
                };
            }
            return r;
        }

        /// <summary>
        /// Lists the current SDK user's accounts, filtered to the editor's configured product
        /// platform only.
        /// </summary>
        public Result<List<ResAccSimpleList>> AccSimpleList(AccSimpleList postData)
        {
            try
            {
                List<Jw.SDK.Xiaolu.V4.Account.AccItem> list = Jw.SDK.Xiaolu.V4.Account.GetAccListByCurrentUser(new EPlatform[] { Domain.Config.EditorConfig.ProductPlarform });
                // A null or empty list still returns Success, but body is left unset rather than
                // empty, so callers must handle a null body.
                if (list == null || list.Count == 0)
                {
                    return new Result<List<ResAccSimpleList>>() { status = ResutStatus.Success, };
                }

                List<ResAccSimpleList> datas = new List<ResAccSimpleList>();
                foreach (var item in list)
                {
                    // Items whose Plat is EPlatform.所以平台 are reported with default(EPlatform); the
                    // SDK item itself is changed in place before copying.
                    if (item.Plat == EPlatform.所以平台)
                    {
                        item.Plat = default(EPlatform);
                    }
                    datas.Add(new ResAccSimpleList
                    {
                        Aid = item.Aid.ToLong(),
                        AName = item.AName,
                        ANote = item.ANote,
                        Plat = item.Plat,
                    });
                }
                return new Result<List<ResAccSimpleList>>() { status = ResutStatus.Success, body = datas };
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("", e);
                return new Result<List<ResAccSimpleList>>()
                {
                    status = ResutStatus.Error,
                    head = new ResultHeader
                    {
                        des = e.Message,
                    }
                };
            }
        }

        /// <summary>
        /// Callers receive Success with no body or header for any dataCount.
        /// </summary>
        public Result AccData(AccData dataCount)
        {
            try
            {
                return new Result { status = ResutStatus.Success };
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("", e);
                return new Result
                {
                    status = ResutStatus.Error,
                    head = new ResultHeader { des = e.Message },
                };
            }
        }

        /// <summary>
        /// Callers receive Error with no header, whatever the goods request holds.
        /// </summary>
        public Result<List<ResGoodsList>> GetList(GetList goods)
        {
            try
            {
                return new Result<List<ResGoodsList>> { status = ResutStatus.Error };
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("", e);
                return new Result<List<ResGoodsList>>
                {
                    status = ResutStatus.Error,
                    head = new ResultHeader { des = e.Message }
                };
            }
        }

        /// <summary>
        /// Records that product Proid used an account: resolves Accid to the local account entry
        /// and posts the product and that entry's Id to the SDK's account usage record.
        /// </summary>
        public Result RecordUsing(RecordUsing aRecord)
        {
            try
            {
                ResAccList acc = AccountManager.GetAccountList().Find(c => c.Aid == aRecord.Accid);
                if (acc == null)
                {
                    // Unknown account gives Error without a header, as in AccNote.
                    return new Result { status = ResutStatus.Error };
                }

                // Proid is narrowed to int for the SDK; in an unchecked context a value outside
                // int range wraps instead of throwing.
                Jw.SDK.Xiaolu.V4.Result r = Jw.SDK.Xiaolu.V4.UserRecord.Account.Post((int)aRecord.Proid, acc.Id);

                if (r.Status == Jw.SDK.Xiaolu.V4.ResutStatus.成功)
                {
                    return new Result() { status = ResutStatus.Success };
                }

                return new Result 
                { 
                    status = ResutStatus.Error,
                    head = new ResultHeader 
                    {
                        s = r.GetErroCode(),
                        des = r.GetFirstErroMsg(),
                    },
                };
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("", e);
                return new Result
                {
                    status = ResutStatus.Error,
                    head = new ResultHeader { des = e.Message },
                };
            }
        }

        /// <summary>
        /// Registers a trial request by forwarding product id, name, source product id and phone
        /// number to the SDK trial endpoint.
        /// </summary>
        public Result Trial(MUserTrialReq aReq)
        {
            try
            {
                Jw.SDK.Xiaolu.V4.Result r = Jw.SDK.Xiaolu.V4.UserTrial.Post(new Jw.SDK.Xiaolu.V4.UserTrial.PostModel 
                {   AppId = (int)aReq.ProductId,
                    Name = aReq.Name,
                    SourceAppId = (int)aReq.SourceProductId,
                    Tel = aReq.Tel,
                });
                // Unlike the other SDK failures here, this one also copies the header's Opr into
                // opr, using 0 when the SDK result has no header.
                if (r.Status != Jw.SDK.Xiaolu.V4.ResutStatus.成功)
                {
                    return new Result
                    {
                        status = ResutStatus.Error,
                        head = new ResultHeader 
                        {
                            s = r.GetErroCode(),
                            des = r.GetFirstErroMsg(),
                            opr = r.Header?.Opr ?? 0,
                        },    
                    };
                }

                return new Result { status = ResutStatus.Success };
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("", e);
                return new Result
                {
                    status = ResutStatus.Error,
                    head = new ResultHeader { des = e.Message },
                };
            }
        }

        /// <summary>
        /// Nothing is returned and any exception is logged and swallowed, so callers cannot tell
        /// whether the event reached the SDK.
        /// </summary>
        public void EventSyn(SoftEvent model)
        {
            try
            {
                // Only the event name is translated, through ToTrackEventName; pid, pnum, et and
                // ed pass through unchanged.
                Jw.SDK.Xiaolu.V4.Track.EventSyn(new Jw.SDK.Xiaolu.V4.Track.Event.Model 
                {
                    pid = model.pid,
                    pnum = model.pnum,
                    en = ToTrackEventName(model.en),
                    et = model.et,
                    ed = model.ed,
                });
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("", e);
            }
        }

        /// <summary>
        /// Uploads a batch of software operation log entries in a single SDK post.
        /// </summary>
        public Result setSoftOpLog(List<SetSoftOpLogReq> upLoads)
        {
            try
            {
                // A null or empty batch reports Success without calling the SDK.
                if (upLoads == null || upLoads.Count == 0)
                {
                    return new Result 
                    { 
                        status = ResutStatus.Success,
                    };
                }


                List<Jw.SDK.Xiaolu.V4.SoftLog.Logs.PostModelData> posts = new List<Jw.SDK.Xiaolu.V4.SoftLog.Logs.PostModelData>();
                foreach (var item in upLoads)
                {
                    // Each entry is flattened into the SDK's shape: aid and opdt become strings
                    // via ToString, opt, plat and proid are cast to int, and tags is serialized
                    // with SerializeObject.
                    posts.Add(new Jw.SDK.Xiaolu.V4.SoftLog.Logs.PostModelData 
                    {
                        aid = item.aid.ToString(),
                        an = item.an,
                        des = item.des,
                        op = item.op,
                        opc = item.opc,
                        opdt = item.opdt.ToString(),
                        opt = (int)item.opt,
                        plat = (int)item.plat,
                        proid = (int)item.proid,
                        tags = item.tags.SerializeObject("")
                    });
                }

                // One request carries the whole batch, so the SDK result applies to all entries
                // together with no per-entry status.
                Jw.SDK.Xiaolu.V4.Result r = Jw.SDK.Xiaolu.V4.SoftLog.Logs.Post(new Jw.SDK.Xiaolu.V4.SoftLog.Logs.PostModel
                {
                    Datas = posts.ToArray()
                });

                if (r.Status == Jw.SDK.Xiaolu.V4.ResutStatus.成功)
                {
                    return new Result
                    {
                        status = ResutStatus.Success,
                    };
                }
                else
                {
                    // Failure carries the SDK's first error message and error code.
                    return new Result 
                    {
                        status = ResutStatus.Error,
                        head = new ResultHeader 
                        {
                            des = r.GetFirstErroMsg(),
                            s = r.GetErroCode(),
                        },
                    };
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("", e);
                return new Result
                {
                    status = ResutStatus.Error,
                    head = new ResultHeader { des = e.Message },
                };
            }
        }

        /// <summary>
        /// Queries operation logs and returns one page of them together with the SDK's paging info.
        /// </summary>
        public Result<dsSearchData<SoftOpLogItemRsp>> getSoftOpLog(SoftOpLogReq softOpLogReq)
        {
            try
            {
                // A null request returns Success with no body rather than an error.
                if (softOpLogReq == null)
                {
                    return new Result<dsSearchData<SoftOpLogItemRsp>>()
                    {
                        status = ResutStatus.Success,
                    };
                }

                // Starts as an empty list, so a null paids dictionary still serializes as an empty
                // account key list.
                List<long> paids = new List<long>();
                softOpLogReq.paids?.TryGetValue(EPlatform.百度, out paids);
                // List filters travel as serialized strings: proids and opts are cast to int
                // arrays first, so two opts enum values become an int[] of their numeric values
                // before SerializeObject; the platform filter is always the fixed list holding 1.
                Jw.SDK.Xiaolu.V4.Result<Jw.SDK.Xiaolu.V4.ResultSearch<Jw.SDK.Xiaolu.V4.SoftLog.Logs.GetData>> r = Jw.SDK.Xiaolu.V4.SoftLog.Logs.Get(new Jw.SDK.Xiaolu.V4.SoftLog.Logs.GetModel
                {
                    UserId = softOpLogReq.uid,
                    AppIds = (softOpLogReq.proids?.Select(s => (int)s)?.ToArray()).SerializeObject(""),
                    Opts = (softOpLogReq.opts?.Select(s => (int)s)?.ToArray()).SerializeObject(""),
                    AccountKeys = paids.SerializeObject(""),
                    Plats = new List<int> { 1 }.SerializeObject(""),
                    StartDate = softOpLogReq.dts,
                    EndDate = softOpLogReq.dte,
                });

                // A non-success status returns Error before r.Data is read, so the copy below runs
                // only on success.
                if (r.Status != Jw.SDK.Xiaolu.V4.ResutStatus.成功)
                {
                    return new Result<dsSearchData<SoftOpLogItemRsp>>()
                    {
                        status = ResutStatus.Error,
                        head = new ResultHeader
                        {
                            s = r.GetErroCode(),
                            des = r.GetFirstErroMsg(),
                        }
                    };
                }

                List<SoftOpLogItemRsp> items = new List<SoftOpLogItemRsp>();
                // Each SDK item is mapped back: opt is cast to ESoftOpLogType, tags goes through
                // Deserialize with an empty string list passed in, and aid is converted with
                // ToLong.
                foreach (var item in r.Data.Items)
                {
                    items.Add(new SoftOpLogItemRsp {
                        cmp = item.cmp,
                        cmpid = item.cmpid,
                        des = item.des,
                        op = item.op,
                        opc = item.opc,
                        opdt = item.opdt,
                        opt = (ESoftOpLogType)item.opt,
                        plat = item.plat,
                        proid = item.proid,
                        tags = item.tags.Deserialize(new List< string > { }),
                        aid = item.aid.ToLong(),
                        an = item.an,
                        guid = item.guid,
                    });
                }

                // Page number, page size and total are copied from the SDK page as they are, so
                // items.Count can be below total_number when more pages exist.
                return new Result<dsSearchData<SoftOpLogItemRsp>>
                {
                    status = ResutStatus.Success,
                    body = new dsSearchData<SoftOpLogItemRsp>
                    {
                        page_info = new dsPageInfo
                        {
                            page = r.Data.Page.Page,
                            page_size = r.Data.Page.PageSize,
                            total_number = r.Data.Page.Total,
                        },
                        list = items,
                    }
                };
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("", e);
                return new Result<dsSearchData<SoftOpLogItemRsp>>()
                {
                    status = ResutStatus.Error,
                    head = new ResultHeader { des = e.Message }
                };
            }
        }

        /// <summary>
        /// Always returns Error with no body or header.
        /// </summary>
        public Result<getBdAppRsp> getBdApp()
        {
            return new Result<getBdAppRsp>()
            {
                status = ResutStatus.Error,
            };
        }
        /// <summary>
        /// Like getBdApp, returns Error with no body regardless of the request.
        /// </summary>
        public Result<getBdAppPageRsp> getBdAppPage(getBdAppPageReq getBdAppPageReq)
        {
            return new Result<getBdAppPageRsp>()
            {
                status = ResutStatus.Error,
            };
        }

        /// <summary>
        /// Lists account permissions of type AccountPermissionDataType that match a local account,
        /// each reported under one fixed EPlatform value with the permission's DataValue as AccId.
        /// </summary>
        public Result<List<PlanPerItemRsp>> PlanPerList(PlanPerListReq planPerListReq)
        {
            try
            {
                Jw.SDK.Xiaolu.V4.Result<List<Jw.SDK.Xiaolu.V4.PermissionData.Data>> pr = Jw.SDK.Xiaolu.V4.Permission.GetPermissionData(new int[] { AccountPermissionDataType });
                List<Privonex.MainSDK.V2.MyModels.User.ResAccList> localAccs = AccountManager.GetAccountList();
                // A failed SDK call, missing data or an empty local account list all give Error,
                // and the header is taken from pr in every case, including when the cause is the
                // local list.
                if (pr.Status != Jw.SDK.Xiaolu.V4.ResutStatus.成功 || pr.Data == null || localAccs == null || localAccs.Count == 0)
                {
                    return new Result<List<PlanPerItemRsp>>
                    {
                        status = ResutStatus.Error,
                        head = new ResultHeader { des = pr.GetFirstErroMsg(), s = pr.GetErroCode(), },
                    };
                }

                List<PlanPerItemRsp> datas = new List<PlanPerItemRsp>();
                foreach (var item in pr.Data)
                {
                    // The type is checked again per item, so entries of any other type the SDK
                    // returns are dropped.
                    if (item.DataType == AccountPermissionDataType)
                    {
                        // DataValue is compared with the local Aid; permissions for accounts
                        // absent from the local list are left out, so the result is the overlap of
                        // both lists.
                        ResAccList ra = localAccs.Find(c => c.Aid == item.DataValue);
                        if (ra != null)
                        {
                            datas.Add(new PlanPerItemRsp
                            {
                                Platform = EPlatform.百度,
                                AccId = item.DataValue,
                            });
                        }
                    }
                }
                return new Result<List<PlanPerItemRsp>>() { status = ResutStatus.Success, body = datas };
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("", e);
                return new Result<List<PlanPerItemRsp>>
                {
                    status = ResutStatus.Error,
                    head = new ResultHeader { des = e.Message }
                };
            };
        }

        /// <summary>
        /// Returns Success for any request without contacting the SDK.
        /// </summary>
        internal Result AddPlanPer(PlanPerAddReq c)
        {
            try
            {
                return new Result { status = ResutStatus.Success };
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("", e);
                return new Result
                {
                    status = ResutStatus.Error,
                    head = new ResultHeader { des = e.Message }
                };
            };
        }

        /// <summary>
        /// As with AddPlanPer, returns Success for any request.
        /// </summary>
        internal Result DeletePlanPer(PlanPerDelReq c)
        {
            try
            {
                return new Result { status = ResutStatus.Success };
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("", e);
                return new Result
                {
                    status = ResutStatus.Error,
                    head = new ResultHeader { des = e.Message }
                };
            };
        }

        /// <summary>
        /// Returns Success with no body for any queue status request.
        /// </summary>
        public Result<ResQueueStatus> QueueStatus(QueueStatus queueStatus)
        {
            try
            {
                return new Result<ResQueueStatus> 
                { status = ResutStatus.Success };
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("", e);
                return new Result<ResQueueStatus> 
                { 
                    status = ResutStatus.Error,
                    head = new ResultHeader { des = e.Message },
                };
            }
        }

        /// <summary>
        /// Always Error, and unlike most methods the catch branch adds no header either.
        /// </summary>
        internal Result<QHRegionIPData> GetRegionIpData(QHRegionIPDataReq c)
        {
            try
            {
                return new Result<QHRegionIPData> { status = ResutStatus.Error, };
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("", e);
                return new Result<QHRegionIPData> { status = ResutStatus.Error, };
            }
        }

        /// <summary>
        /// Passes the build report model straight to the SDK and returns the SDK's own result type;
        /// exceptions become a result with status ResutStatus.失败 and the message in Header.Msg, so
        /// callers check one shape either way.
        /// </summary>
        internal Jw.SDK.Xiaolu.V4.Result<Jw.SDK.Xiaolu.V4.TrackReport.BuildReport.PostData> PostBuildReport(Jw.SDK.Xiaolu.V4.TrackReport.BuildReport.PostModel c)
        {
            try
            {
                return Jw.SDK.Xiaolu.V4.TrackReport.BuildReport.Post(c);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("", e);
                return new Jw.SDK.Xiaolu.V4.Result<Jw.SDK.Xiaolu.V4.TrackReport.BuildReport.PostData> 
                {
                    Status = Jw.SDK.Xiaolu.V4.ResutStatus.失败,
                    Header = new Jw.SDK.Xiaolu.V4.ResultHeader { Msg = e.Message },
                };
            }
        }

        /// <summary>
        /// Same pattern as PostBuildReport, for the generate report endpoint.
        /// </summary>
        internal Jw.SDK.Xiaolu.V4.Result<Jw.SDK.Xiaolu.V4.TrackReport.GenerateReport.PostData> PostGenerateReport(Jw.SDK.Xiaolu.V4.TrackReport.GenerateReport.PostModel c)
        {
            try
            {
                return Jw.SDK.Xiaolu.V4.TrackReport.GenerateReport.Post(c);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("", e);
                return new Jw.SDK.Xiaolu.V4.Result<Jw.SDK.Xiaolu.V4.TrackReport.GenerateReport.PostData> 
                {
                    Status = Jw.SDK.Xiaolu.V4.ResutStatus.失败,
                    Header = new Jw.SDK.Xiaolu.V4.ResultHeader { Msg = e.Message },
                };
            }
        }

        /// <summary>
        /// Has no catch, so an exception from the SDK reaches the caller instead of becoming a
        /// failed result.
        /// </summary>
        internal Jw.SDK.Xiaolu.V4.Result<object> PostPermissionReport(Jw.SDK.Xiaolu.V4.TrackReport.Permission.PostModel c)
        {
            return Jw.SDK.Xiaolu.V4.TrackReport.Permission.Post(c);
        }

        /// <summary>
        /// Maps each of the editor's six known EventName values to its own SDK track event name.
        /// </summary>
        Jw.SDK.Xiaolu.V4.Track.EventName ToTrackEventName(EventName c)
        {
            switch (c)
            {
                case EventName.SoftStar:
                    return Jw.SDK.Xiaolu.V4.Track.EventName.启动;
                case EventName.Ad:
                    return Jw.SDK.Xiaolu.V4.Track.EventName.上刊;
                case EventName.Heart:
                    return Jw.SDK.Xiaolu.V4.Track.EventName.心跳;
                case EventName.GUID:
                    return Jw.SDK.Xiaolu.V4.Track.EventName.激活;
                case EventName.OprErr:
                    return Jw.SDK.Xiaolu.V4.Track.EventName.报错;
                case EventName.FnUse:
                    return Jw.SDK.Xiaolu.V4.Track.EventName.功能;
                // Any other value maps to the same name as SoftStar, so an unmapped event is
                // reported as that event instead of failing.
                default:
                    return Jw.SDK.Xiaolu.V4.Track.EventName.启动;
            }
        }

        /// <summary>
        /// Needs no setup, since every method gets its data from arguments, the account list or the
        /// SDK.
        /// </summary>
        public SDKManager()
        {
        }
    }

    
}
