using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalSQLite;
using Editor.Domain.Config;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Documents;
using System.Data.SQLite;
using Editor.Domain.Common;
using Editor.BLL.EditorDB;
using App.Logging;
namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        #region 工作任务相关

        #region 文本编辑

        /// <summary>
        /// 根据公共文本进行改写
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ApplyWordEdits(Domain.EditorDB.MMobileShortSublinks aSource, Domain.Common.WordCommonEditModel aModel)
        {
            // The result becomes true as soon as any column changes and never goes back to false.
            bool result = false;
            try
            {
                // Each requested column is edited on its own. Names not in the Text1 to Text10 or
                // Url1 to Url10 set fall through to the default and are ignored.
                foreach (var item in aModel.Coloums)
                {
                    WordEditResult _result = new WordEditResult();
                    switch (item)
                    {
                        case "Text1":
                            // With IsSkipNull set, null or empty fields are left as they are.
                            // Without it, they are passed to the edit helper.
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text1))
                            {
                                break;
                            }
                            // Text columns use the plain text edit. URL columns below use the HTTP
                            // variant of the same common rule.
                            _result = WordEditHelper.WordEditCommon(aSource.Text1, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Text1 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Text2":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text2))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommon(aSource.Text2, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Text2 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Text3":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text3))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommon(aSource.Text3, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Text3 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Text4":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text4))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommon(aSource.Text4, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Text4 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Text5":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text5))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommon(aSource.Text5, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Text5 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Text6":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text6))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommon(aSource.Text6, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Text6 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Text7":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text7))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommon(aSource.Text7, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Text7 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Text8":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text8))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommon(aSource.Text8, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Text8 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Text9":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text9))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommon(aSource.Text9, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Text9 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Text10":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Text10))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommon(aSource.Text10, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Text10 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url1":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url1))
                            {
                                break;
                            }
                            // URL fields go through the HTTP-specific common edit rather than the
                            // plain text one.
                            _result = WordEditHelper.WordEditCommonHttp(aSource.Url1, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Url1 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url2":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url2))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommonHttp(aSource.Url2, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Url2 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url3":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url3))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommonHttp(aSource.Url3, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Url3 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url4":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url4))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommonHttp(aSource.Url4, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Url4 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url5":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url5))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommonHttp(aSource.Url5, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Url5 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url6":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url6))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommonHttp(aSource.Url6, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Url6 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url7":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url7))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommonHttp(aSource.Url7, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Url7 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url8":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url8))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommonHttp(aSource.Url8, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Url8 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url9":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url9))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommonHttp(aSource.Url9, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Url9 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url10":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url10))
                            {
                                break;
                            }
                            _result = WordEditHelper.WordEditCommonHttp(aSource.Url10, aModel.CommonString);
                            if (_result.Result)
                            {
                                aSource.Url10 = _result.NewValue;
                                result = true;
                            }
                            break;
                        default:
                            break;
                    }

                }
                return result;
            }
            catch (Exception ex)
            {
                //插入日志
                LogContext.GetLogger().Print.Error(ex);
                // If an exception occurs, edits already applied to aSource stay in place. The
                // result still reflects the changes made before the failure.
                return result;
            }


        }
        #endregion
        #region 字段URL编辑
        // TrackURL is written on another product's framework (EDB, MTreeEditStatus, TaskCommand.UpdateProgressBar/
        // UpdateLabRunning, AddObjFactory/CreateUpdateFactory, DBHelper.ExecSql/DBTransaction): out of the build.
#if MOBILESHORTSUBLINKS_OBJ_FACTORY
        /// <summary>
        /// 字段URL编辑
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="UUIDs"></param>
        /// <param name="aTemplate"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            // The transaction starts before the cancellation check, so even a run that is
            // cancelled at once still reaches the finally block and releases the writer.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // Cancellation here reports completion with zero processed records and returns
                // before any row is read.
                if (aComm.IsCancel)
                {
                    aComm.Complate(null, null, "任务已经取消!", 0);
                    _EditResult.Result = false;
                    return _EditResult;
                }
                //需要修改的列
                List<string> _UpdateColumns = new List<string>() { "UUID", "ParentID", "Status" };
                // A template without URL columns still writes the three base columns for each
                // changed record. In practice URLTrackFun changes nothing in that case, so no rows
                // are written.
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                //记录本次更新时间
                DateTime _UpdateTime = DateTime.Now;
                //统计总数
                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Records are handled in chunks of EditorConfig.TaskCount UUIDs, each chunk on its
                // own worker. For example, 250 UUIDs with a TaskCount of 100 give chunks of 100,
                // 100 and 50. All workers write through the one shared transaction in _DBHelper,
                // so every change commits or rolls back together.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), (split) =>
                {
                    // A chunk that starts after cancellation or after another chunk has failed
                    // does no work. Chunks that are already running stop at their next record.
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    //获取分割后的数据
                    var _list = EDB.BMobileShortSublinks.GetListPager(" uuid in (" + string.Join(",", split.ToArray()) + ")  ", "uuid asc",
                        1, BMobileShortSublinks.GetCount("uuid in (" + string.Join(",", split.ToArray()) + ")"), _DBHelper.DBTransaction);
                    // Status entries are gathered per chunk and written in one batch when the
                    // chunk's loop ends.
                    List<MTreeEditStatus> _status = new List<MTreeEditStatus>();
                    foreach (var item in _list)
                    {
                        // Leaving here ends the whole chunk lambda, so the batch write after the
                        // loop is skipped for this chunk. Nothing in the chunk is flushed once
                        // cancellation or failure has been seen.
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        // The counter is shared by all workers. The lock keeps the increment and
                        // the progress update together, so progress values are not lost between
                        // threads.
                        lock (_EditResult)
                        {
                            _TaskCurrentCount += 1;
                            aComm.UpdateProgressBar(_TaskCurrentCount, _TaskTotalCount);
                        }
                        // This reads the shared counter outside the lock, so the label can show a
                        // value that another worker has already moved past.
                        aComm.UpdateLabRunning("正在字段URL编辑:" + _TaskCurrentCount);
                        try
                        {
                            // Only records where at least one URL column really changed are logged
                            // and written. Unchanged records are counted for progress but produce
                            // no SQL.
                            if (URLTrackFun(item, aTemplate))
                            {
                                // The edit-status entry must be recorded before the update runs.
                                // If it cannot be added, the record is not written and the whole
                                // task is marked failed.
                                if (new BMobileShortSublinks().AddObjFactory("MobileShortSublinks", item.UUID, (int)TreeEditStatusEnum.Update, aKey, _status))
                                {
                                    // Each UPDATE covers UUID, ParentID and Status plus the URL
                                    // columns chosen in the template, all stamped with the single
                                    // time taken at the start. Every record in the run therefore
                                    // gets the same update time.
                                    string _UpSql = CreateUpdateFactory(item, _UpdateColumns, _UpdateTime);
                                    _DBHelper.ExecSql(_UpSql);
                                }
                                else
                                {
                                    // Setting this flag stops the other workers at their next
                                    // check and leads to a rollback of the whole transaction.
                                    _TaskResult = false;
                                    break;
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            //插入日志
                            LogContext.GetLogger().Print.Error(ex);
                            // A failure on one record fails the whole run. The flag makes the
                            // outer check roll everything back.
                            _TaskResult = false;
                            break;
                        }

                    }
                    // This runs only when the loop ends by break or by finishing. The early return
                    // on cancellation or failure skips it.
                    new BMobileShortSublinks().AddObjFactoryBatch(_status, aKey);
                });
                //判断是否未结束 
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database transaction is committed first, then the tree edit status. If the
                // first commit throws, the catch rolls back and the tree status is never
                // committed.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Any exception outside the per-record catch, including one raised while reading a
                // chunk, lands here and discards every change made in this run.
                _DBHelper.Rollback();
                //插入日志
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every path, including the early return when the task
                // was already cancelled before any work began.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        /// <summary>
        /// Adds URL tracking parameters to each URL column named in the template. It returns true
        /// only when at least one column was changed. Unlike ApplyWordEdits there is no skip for
        /// empty values, so null or empty URLs are passed to URLEditHttp as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLTrackFun(Domain.EditorDB.MMobileShortSublinks aSource, Domain.Common.MConditionTemplate aModel)
        {
            bool result = false;
            try
            {
                // The URL column list is read directly, so a null list raises an exception here.
                // The catch logs it and returns false, which the caller treats as "no change".
                foreach (var item in aModel.URLModel.Coloums)
                {
                    URLEditResult _result = new URLEditResult();
                    // Column names must match exactly and are case-sensitive. Any name other than
                    // Url1 to Url10 is ignored.
                    switch (item)
                    {
                        case "Url1":
                            _result = URLEditHelper.URLEditHttp(aSource.Url1, aModel);
                            if (_result.Result)
                            {
                                aSource.Url1 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url2":
                            _result = URLEditHelper.URLEditHttp(aSource.Url2, aModel);
                            if (_result.Result)
                            {
                                aSource.Url2 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url3":
                            _result = URLEditHelper.URLEditHttp(aSource.Url3, aModel);
                            if (_result.Result)
                            {
                                aSource.Url3 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url4":
                            _result = URLEditHelper.URLEditHttp(aSource.Url4, aModel);
                            if (_result.Result)
                            {
                                aSource.Url4 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url5":
                            _result = URLEditHelper.URLEditHttp(aSource.Url5, aModel);
                            if (_result.Result)
                            {
                                aSource.Url5 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url6":
                            _result = URLEditHelper.URLEditHttp(aSource.Url6, aModel);
                            if (_result.Result)
                            {
                                aSource.Url6 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url7":
                            _result = URLEditHelper.URLEditHttp(aSource.Url7, aModel);
                            if (_result.Result)
                            {
                                aSource.Url7 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url8":
                            _result = URLEditHelper.URLEditHttp(aSource.Url8, aModel);
                            if (_result.Result)
                            {
                                aSource.Url8 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url9":
                            _result = URLEditHelper.URLEditHttp(aSource.Url9, aModel);
                            if (_result.Result)
                            {
                                aSource.Url9 = _result.NewValue;
                                result = true;
                            }
                            break;
                        case "Url10":
                            _result = URLEditHelper.URLEditHttp(aSource.Url10, aModel);
                            if (_result.Result)
                            {
                                aSource.Url10 = _result.NewValue;
                                result = true;
                            }

                            break;
                    }
                }
                return result;

            }
            catch (Exception ex)
            {
                //插入日志
                LogContext.GetLogger().Print.Error(ex);
                // Columns changed before the exception keep their new values on aSource. The
                // result returned is the one at the moment of failure.
                return result;
            }
        }
        #endregion
        #endregion
    }

}
