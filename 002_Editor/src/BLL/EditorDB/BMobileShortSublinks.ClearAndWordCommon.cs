using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using log4net;
using System.Runtime.CompilerServices;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {

        /// <summary>
        /// Sets each named Text or Url column on the model to "" when it holds a value. Returns
        /// true only if at least one column actually changed, so a record that is already empty is
        /// not rewritten. Unknown names are ignored. Any exception is logged and returns whatever
        /// had been cleared up to that point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ClearDeletedColumns(MMobileShortSublinks model, WordDeleteEditModel aData)
        {
            bool rResult = false;
            try
            {
                foreach (var _Col in aData.Coloums)
                {
                    switch (_Col)
                    {
                        case nameof(JW_MobileShortSublinks.Text1):
                            // This cast throws for a model that is not JW_MobileShortSublinks. The
                            // catch below then returns false, so that record is treated as
                            // unchanged.
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Text1))
                            {
                                ((JW_MobileShortSublinks)model).Text1 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Text2):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Text2))
                            {
                                ((JW_MobileShortSublinks)model).Text2 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Text3):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Text3))
                            {
                                ((JW_MobileShortSublinks)model).Text3 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Text4):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Text4))
                            {
                                ((JW_MobileShortSublinks)model).Text4 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Text5):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Text5))
                            {
                                ((JW_MobileShortSublinks)model).Text5 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Text6):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Text6))
                            {
                                ((JW_MobileShortSublinks)model).Text6 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Text7):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Text7))
                            {
                                ((JW_MobileShortSublinks)model).Text7 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Text8):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Text8))
                            {
                                ((JW_MobileShortSublinks)model).Text8 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Text9):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Text9))
                            {
                                ((JW_MobileShortSublinks)model).Text9 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Text10):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Text10))
                            {
                                ((JW_MobileShortSublinks)model).Text10 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Url1):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Url1))
                            {
                                ((JW_MobileShortSublinks)model).Url1 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Url2):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Url2))
                            {
                                ((JW_MobileShortSublinks)model).Url2 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Url3):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Url3))
                            {
                                ((JW_MobileShortSublinks)model).Url3 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Url4):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Url4))
                            {
                                ((JW_MobileShortSublinks)model).Url4 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Url5):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Url5))
                            {
                                ((JW_MobileShortSublinks)model).Url5 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Url6):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Url6))
                            {
                                ((JW_MobileShortSublinks)model).Url6 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Url7):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Url7))
                            {
                                ((JW_MobileShortSublinks)model).Url7 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Url8):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Url8))
                            {
                                ((JW_MobileShortSublinks)model).Url8 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Url9):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Url9))
                            {
                                ((JW_MobileShortSublinks)model).Url9 = "";
                                rResult = true;
                            }
                            break;
                        case nameof(JW_MobileShortSublinks.Url10):
                            if (!string.IsNullOrEmpty(((JW_MobileShortSublinks)model).Url10))
                            {
                                ((JW_MobileShortSublinks)model).Url10 = "";
                                rResult = true;
                            }
                            break;
                        default:
                            break;

                    }
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return rResult;
        }


        // WordCommon is written on another product's framework (IDBHelper, AGridEditAgent, ITreeEditStatus, BusinessDataFactory,
        // ArticleStatus, BRepeatHelper, columns ArticleId/Status/UpdateTime/ParentUuid): out of the build.
#if MOBILESHORTSUBLINKS_BUSINESS_AGENT
        /// <summary>
        /// Clears the chosen columns on every selected record inside one shared transaction, split
        /// into batches that run in parallel. Returns Result false on cancel, on any failed update,
        /// or on an exception, and in each of those cases the transaction is rolled back. The
        /// writer is released on every path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            IDBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            AGridEditAgent _GridAgent = new GridIndexFactory(aKey);
            ITreeEditStatus _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
                // An early cancel still goes through finally, so the writer is released. The open
                // transaction is left neither committed nor rolled back.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                List<string> _UpdateColumns = new List<string> { nameof(JW_MobileShortSublinks.UpdateTime), nameof(JW_MobileShortSublinks.ArticleId), nameof(JW_MobileShortSublinks.Status) };
                bool _NeedRepeat = NeedRepeat(aData.Coloums);

                // ParentUuid is written whenever the duplicate check or the backup is enabled.
                if (_NeedRepeat || aData.NeedBackup) _UpdateColumns.Add(nameof(JW_MobileShortSublinks.ParentUuid));
                // The cleared columns themselves go last. Names that ClearDeletedColumns does not
                // know are still passed to the update.
                _UpdateColumns.AddRange(aData.Coloums);

                // A concurrent dictionary is used because batches add to it from several threads.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;


                // The selected uuids are cut into pieces according to EditorConfig.TaskCount. Each
                // piece runs on one thread with its own data agent and log manager, and all of
                // them share the same transaction.
                var _SplitUuidCollections = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                Parallel.ForEach(_SplitUuidCollections, _Collections =>
                {
                    using (IBusinessDataAgent _DataAgent = new BusinessDataFactory(aKey.WebSiteId, aKey.UserName, aKey.Password))
                    {
                        BMobileShortSublinksLogMgr _LogMgr = new BMobileShortSublinksLogMgr(aKey.WebSiteId);
                        bool _PLTaskResult = true;
                        foreach (long _ItemUuid in _Collections)
                        {
                            try
                            {
                                bool _IsModify = false;
                                MMobileShortSublinks _OrgiModel = E_DB_MobileShortSublinks.GetReaderBymUuid(_DBHelper.Reader, _ItemUuid);
                                if (_OrgiModel == null) continue;
                                // Records at DeleteAuto or above are skipped and not counted, so
                                // progress may stay below the total.
                                if (_OrgiModel.Status >= (int)ArticleStatus.DeleteAuto) continue;

                                // Edits go to a clone so that _OrgiModel keeps the old values for
                                // the backup log and for progress titles.
                                MMobileShortSublinks _UpdateModel = AopCloneHelper.Clone(_OrgiModel);

                                // Rows from DeleteReady up to DeleteAuto are still updated, but
                                // they are left out of the duplicate check.
                                bool _IsDelete = _UpdateModel.Status >= (int)ArticleStatus.DeleteReady;

                                switch (aComm.Type)
                                {
                                    case TaskCommandType.WordDelete:
                                        _IsModify = ClearDeletedColumns(_UpdateModel, (WordDeleteEditModel)aData);
                                        break;

                                };

                                if (!_IsModify)
                                {
                                    // Records with nothing to clear still count toward progress,
                                    // so the reported count can reach the total.
                                    Interlocked.Increment(ref _TaskCurrentCount);
                                    // Reading the shared count after Increment can miss a multiple
                                    // of 10 when threads run together, so progress reports are a
                                    // rough guide. For example, with 25 records, reports are sent
                                    // near 10 and 20.
                                    if (_TaskCurrentCount % 10 == 0)
                                    {
                                        aComm.Report(_TaskCurrentCount, _TaskTotalCount, _OrgiModel.Title);
                                    }
                                    continue;
                                }


                                if (_NeedRepeat && !_IsDelete)
                                {
                                  
                                    (bool IsParent, bool IsUpdateRepeatId) _RepeatResult = BRepeatHelper.RepeatFilter(aKey.WebSiteId, _UpdateModel);
                                    // Only uuids that RepeatFilter did not mark as parents are
                                    // collected, and the value 0 is never read. TryAdd ignores a
                                    // uuid that is already there, so a uuid selected twice is
                                    // checked once.
                                    if (_RepeatResult.IsParent == false) _ParentDic.TryAdd(_ItemUuid, 0);
                                    // 查重统一放在最后执行

                                }


                                if (aData.NeedBackup)
                                {

                                    // The backup log entry is written before the update, using the
                                    // batch's own data agent.
                                    _LogMgr.InsertLogForUpdateNewTrans(_OrgiModel, _UpdateModel, _DataAgent, _UpdateColumns);
                                }

                                // An update that affects no rows counts as a failure, and the
                                // whole transaction will be rolled back.
                                if (_DataAgent.Article_Update(_DBHelper.Trans, _UpdateModel, _UpdateColumns) <= 0)
                                {
                                    _PLTaskResult = false;
                                  
                                    LogContext.GetLogger().Business.Warn($"{nameof(BMobileShortSublinks)}.{nameof(WordCommon)}, 任务{(int)aComm.Type}({aComm.Type}), {_ItemUuid}, 内容编辑器更新数据失败！");
                                    break;
                                }

                                // The grid and tree are refreshed only for records already
                                // published, and only when backup is on. Their changes are
                                // committed only after the database commit succeeds.
                                if (aData.NeedBackup && _DataAgent.Assistant_ArticlePublish_Exist(aKey.WebSiteId, _ItemUuid, EnumArticle.ArticleType.MobileShortSublinks))
                                {
                                    _GridAgent.Update(_UpdateModel);
                                    _TreeStatus.UpdateGrid(_UpdateModel);
                                }

                                Interlocked.Increment(ref _TaskCurrentCount);
                                if (_TaskCurrentCount % 10 == 0)
                                {
                                    aComm.Report(_TaskCurrentCount, _TaskTotalCount, _OrgiModel.Title);
                                }

                            }
                            catch (Exception ex)
                            {
                                // A record that throws counts toward progress and fails its
                                // batch, so the whole transaction will be rolled back.
                                Interlocked.Increment(ref _TaskCurrentCount);
                                LogContext.GetLogger().Business.Error($"{nameof(BMobileShortSublinks)}.{nameof(WordCommon)}, 任务{(int)aComm.Type}({aComm.Type}), {aComm.Data.ToJson()}, {_ItemUuid}\n{ex}");
                                _PLTaskResult = false;
                                break;
                            }
                        }
                        // A batch stops at its first failed update, but the other batches run on.
                        // The flag is only ever set to false here, so one failing batch is enough
                        // to roll back the whole run.
                        if (!_PLTaskResult) _TaskResult = false;
                    }

                });

          
                // The duplicate check runs once, after every batch has finished, so that it sees
                // all the changed rows. It is skipped when IgnoreRepeatCheck is not 0 or when
                // nothing was collected.
                if (_NeedRepeat || aData.NeedBackup)
                {

                    if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                    {
                        var _ParentCollections = _ParentDic.Keys.ToList();
                        RepeatValid(_DBHelper.Conn, _ParentCollections);
                    }
                }
    
                // Cancel is checked only here and at the start, so a cancel during the parallel
                // loop still lets every batch finish its updates before they are all rolled back
                // together.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The grid and tree are committed after the database, so on rollback they never
                // receive this run's changes.
                _DBHelper.Commit();

                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();

                }

                // 树状态刷新
                _TreeStatus.Commit();



                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // If anything throws outside the per-record catch, the transaction is rolled back
                // here.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

    }
}
