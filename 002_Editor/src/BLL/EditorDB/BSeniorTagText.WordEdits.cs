using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagText
    {
        #region 批量替换字符

        /// <summary>
        /// 批量替换关键字
        /// </summary>
        /// <param name="item">广告数据对象</param>
        /// <param name="regex">替换字符的正则表达式</param>
        /// <param name="data">需要替换的内容对象</param>
        /// <returns>替换关键词的结果（如果没有匹配则false)</returns>
        private static bool WordReplace(MSeniorTagText item, Regex regex, WordReplaceEditModel data)
        {
            // True if at least one selected column was changed. A column whose pattern finds no
            // match leaves the item and the result as they are.
            var result = false;
            var replaceStr = data.ReplaceString;
            try
            {
                // Columns are handled in the order the request lists them. A column name not
                // listed in the switch is ignored.
                foreach (var field in data.Coloums)
                {
                    switch (field)
                    {
                        case nameof(JW_SeniorTagText.Title):
                            {
                                var editresult = WordEditHelper.WordEditReplace(item.Title, replaceStr, regex);
                                if (editresult.Result)
                                {
                                    item.Title = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.DescText):
                            {
                                var editresult = WordEditHelper.WordEditReplace(item.DescText, replaceStr, regex);
                                if (editresult.Result)
                                {
                                    item.DescText = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.ShowUrl):
                            {
                                var editresult = WordEditHelper.WordEditReplace(item.ShowUrl, replaceStr, regex);
                                if (editresult.Result)
                                {
                                    item.ShowUrl = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.TargetUrl):
                            {
                                // URL fields go through the Http variant of the helper, not the
                                // plain text one. The same split applies to proUrl1 to proUrl3.
                                var editresult = WordEditHelper.WordEditReplaceHttp(item.TargetUrl, replaceStr, regex);
                                if (editresult.Result)
                                {
                                    item.TargetUrl = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.Tag1H1):
                            {
                                var editresult = WordEditHelper.WordEditReplace(item.Tag1H1, replaceStr, regex);
                                if (editresult.Result)
                                {
                                    item.Tag1H1 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.Text1):
                            {
                                var editresult = WordEditHelper.WordEditReplace(item.Text1, replaceStr, regex);
                                if (editresult.Result)
                                {
                                    item.Text1 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.ProUrl1):
                            {
                                var editresult = WordEditHelper.WordEditReplaceHttp(item.ProUrl1, replaceStr, regex);
                                if (editresult.Result)
                                {
                                    item.ProUrl1 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.Tag2H1):
                            {
                                var editresult = WordEditHelper.WordEditReplace(item.Tag2H1, replaceStr, regex);
                                if (editresult.Result)
                                {
                                    item.Tag2H1 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.Text2):
                            {
                                var editresult = WordEditHelper.WordEditReplace(item.Text2, replaceStr, regex);
                                if (editresult.Result)
                                {
                                    item.Text2 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.ProUrl2):
                            {
                                var editresult = WordEditHelper.WordEditReplaceHttp(item.ProUrl2, replaceStr, regex);
                                if (editresult.Result)
                                {
                                    item.ProUrl2 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.Tag3H1):
                            {
                                var editresult = WordEditHelper.WordEditReplace(item.Tag3H1, replaceStr, regex);
                                if (editresult.Result)
                                {
                                    item.Tag3H1 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.Text3):
                            {
                                var editresult = WordEditHelper.WordEditReplace(item.Text3, replaceStr, regex);
                                if (editresult.Result)
                                {
                                    item.Text3 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.ProUrl3):
                            {
                                var editresult = WordEditHelper.WordEditReplaceHttp(item.ProUrl3, replaceStr, regex);
                                if (editresult.Result)
                                {
                                    item.ProUrl3 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.PicImg):
                            {
                                var editresult = WordEditHelper.WordEditReplace(item.PicImg, replaceStr, regex);
                                if (editresult.Result)
                                {
                                    item.PicImg = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and not rethrown. Fields replaced before it keep their
                // new values, and the return value reports whether any of them changed.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return result;
        }

#if TAGTEXT_DABASE_RX // DABase, RxJW_SeniorTagText/RJW_SeniorTagText records, DBHelper.SeniorTagText, AdvEditHelper, TaskCommand.ClientName/EditGuid, NodeCacheGuid: no part holds them; nothing calls these entries
        /// <summary>
        /// 批量插入关键字
        /// </summary>
        /// <param name="aComm">当前任务命令</param>
        /// <param name="aKey">编辑的文件路径</param>
        /// <param name="aSelectedUuid">需要编辑的节点</param>
        /// <param name="aData">编辑的请求对象</param>
        /// <returns>编辑结果</returns>
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            //编辑公共参数
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                // Cancellation is checked before any row is read, so a task cancelled before it
                // starts returns false without touching data.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Every update writes the audit columns LastDate, LastUser and EditGuid, plus the
                // columns the user chose to edit.
                List<string> _UpdateColumns = new()
                {
                    DABase.LastDate,
                    DABase.LastUser,
                    DABase.EditGuid
                };
                _UpdateColumns.AddRange(aData.Coloums);
                //编辑时间
                var _UpdateTime = DateTime.Now;

                // 设置任务总量
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Splits the selection into batches of EditorConfig.TaskCount ids. Batches run in
                // parallel, and each one writes its own update list at its end.
                List<List<long>> splitJobLists = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                // All batches share one DBHelper, one transaction and the backup and tree-status
                // factories. Nothing is committed until every batch has finished.
                Parallel.ForEach(splitJobLists, pageJobLists =>
                {
                    List<RxJW_SeniorTagText> _UpdateItems = new();
                    foreach (long uuid in pageJobLists)
                    {
                        RxJW_SeniorTagText _UpdateItem = new()
                        {
                            UUID = uuid,
                            ChangeLog = new List<string>()
                        };
                        // Rows are read one at a time by id inside the transaction. A missing row
                        // is passed over without error.
                        RJW_SeniorTagText rItem = _DBHelper.SeniorTagText.JW.SelectSeniorTagTextItem(uuid);
                        if (rItem == null)
                        {
                            continue;
                        }

                        // Only rows that load as MSeniorTagText are edited. Any other type still
                        // advances the progress count.
                        if (rItem is MSeniorTagText item)
                        {
                            _UpdateItem.LastDate = _UpdateTime;
                            _UpdateItem.LastUser = aComm.ClientName;
                            _UpdateItem.EditGuid = aComm.EditGuid.ToString();
                            // The snapshot is taken before InsertObjValue changes the item, so the
                            // change log holds the values from before the edit.
                            _UpdateItem.ChangeLog.Add(AdvEditHelper.SaveItem(item));
                            // A row goes into the update list only when at least one selected
                            // field changed. Rows with no change are counted for progress but
                            // never written.
                            if (InsertObjValue(item, aData))
                            {
                                _UpdateItems.Add(_UpdateItem);
                            }
                        }

                        // 用任务的累计评率进度值
                        Interlocked.Increment(ref _TaskCurrentCount);
                        // Percentage of all selected ids seen so far, across every batch. For
                        // example, 37 of 200 gives (int)18.5, which is 18. Ids that are not found
                        // are skipped by the continue above and do not advance it.
                        aComm.ProcessValue = (int)(((float)_TaskCurrentCount) / ((float)_TaskTotalCount) * 100);
                        // Adds one to the result's running count for each id processed, whether or
                        // not the row changed.
                        _EditResult.CurrentReset(1);

                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            // This return leaves only the current batch's lambda. The other
                            // batches may still run, and the cancel check after Parallel.ForEach
                            // decides the outcome.
                            return;
                        }
                    }

                    // A batch writes only if no batch has yet reported cancel or failure. Batches
                    // that finished earlier may already have written into the open transaction.
                    if (_TaskResult)
                    {
                        // A failed batch write clears the shared flag, and no later batch sets it
                        // back.
                        if (!_DBHelper.SeniorTagText.JW.UpdateSeniorTagTexts(_UpdateItems, _UpdateColumns.ToArray()))
                        {
                            _TaskResult = false;
                        }
                        if (aData.NeedBackup)
                        {
                            // The backup copy is written under the task's EditGuid with the same
                            // columns as the main update.
                            _GridAgent.SeniorTagText.JW.UpdateSeniorTagTexts(aComm.EditGuid, _UpdateItems, _UpdateColumns);
                        }
                        // Tree edit status is updated for the ids in this batch's list, which
                        // holds only rows where a field changed.
                        _TreeStatus.TagSeniorView.UpSeniorTagEditStatus(aData.NodeCacheGuid, _UpdateItems);
                    }
                });
                // Any cancel or failed batch rolls back the whole transaction, so nothing from the
                // run is kept.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();

                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The database commits first. The backup and tree status are committed only after
                // it, and never when the edit was rolled back.
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);

                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Runs on every exit path, including the early cancel return, so the writer taken
                // with the DBHelper is always released.
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// 批量插入关键字
        /// </summary>
        /// <param name="item">广告数据对象</param>
        /// <param name="data">需要插入的数据对象</param>
        /// <returns>插入的结果</returns>
        private static bool InsertObjValue(MSeniorTagText item, WordInsertEditModel data)
        {
            // True if any selected column received the insert string. With IsSkipNull set, null or
            // empty fields are left as they are.
            var result = false;
            try
            {
                // Columns are handled in request order. Names outside the switch, including
                // picImg, are ignored for inserts.
                foreach (var field in data.Coloums)
                {
                    switch (field)
                    {
                        case nameof(JW_SeniorTagText.Title):
                            {
                                if (data.IsSkipNull && string.IsNullOrEmpty(item.Title))
                                {
                                    // Inside the switch, continue moves to the next selected
                                    // column, so an empty field is left as it is and does not
                                    // count as a change.
                                    continue;
                                }
                                // data.Post is passed straight to the helper, which decides where
                                // in the value the string is placed.
                                var editresult = WordEditHelper.WordEditInsert(item.Title, data.InsertString, data.Post);
                                if (editresult.Result)
                                {
                                    item.Title = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.DescText):
                            {
                                if (data.IsSkipNull && string.IsNullOrEmpty(item.DescText))
                                {
                                    continue;
                                }
                                var editresult = WordEditHelper.WordEditInsert(item.DescText, data.InsertString, data.Post);
                                if (editresult.Result)
                                {
                                    item.DescText = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.Tag1H1):
                            {
                                if (data.IsSkipNull && string.IsNullOrEmpty(item.Tag1H1))
                                {
                                    continue;
                                }
                                var editresult = WordEditHelper.WordEditInsert(item.Tag1H1, data.InsertString, data.Post);
                                if (editresult.Result)
                                {
                                    item.Tag1H1 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.Text1):
                            {
                                if (data.IsSkipNull && string.IsNullOrEmpty(item.Text1))
                                {
                                    continue;
                                }
                                var editresult = WordEditHelper.WordEditInsert(item.Text1, data.InsertString, data.Post);
                                if (editresult.Result)
                                {
                                    item.Text1 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.Tag2H1):
                            {
                                if (data.IsSkipNull && string.IsNullOrEmpty(item.Tag2H1))
                                {
                                    continue;
                                }
                                var editresult = WordEditHelper.WordEditInsert(item.Tag2H1, data.InsertString, data.Post);
                                if (editresult.Result)
                                {
                                    item.Tag2H1 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.Text2):
                            {
                                if (data.IsSkipNull && string.IsNullOrEmpty(item.Text2))
                                {
                                    continue;
                                }
                                var editresult = WordEditHelper.WordEditInsert(item.Text2, data.InsertString, data.Post);
                                if (editresult.Result)
                                {
                                    item.Text2 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.Tag3H1):
                            {
                                if (data.IsSkipNull && string.IsNullOrEmpty(item.Tag3H1))
                                {
                                    continue;
                                }
                                var editresult = WordEditHelper.WordEditInsert(item.Tag3H1, data.InsertString, data.Post);
                                if (editresult.Result)
                                {
                                    item.Tag3H1 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.Text3):
                            {
                                if (data.IsSkipNull && string.IsNullOrEmpty(item.Text3))
                                {
                                    continue;
                                }
                                var editresult = WordEditHelper.WordEditInsert(item.Text3, data.InsertString, data.Post);
                                if (editresult.Result)
                                {
                                    item.Text3 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.ProUrl1):
                            {
                                if (data.IsSkipNull && string.IsNullOrEmpty(item.ProUrl1))
                                {
                                    continue;
                                }
                                var editresult = WordEditHelper.WordEditInsertHttp(item.ProUrl1, data.InsertString, data.Post);
                                if (editresult.Result)
                                {
                                    item.ProUrl1 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.ProUrl2):
                            {
                                if (data.IsSkipNull && string.IsNullOrEmpty(item.ProUrl2))
                                {
                                    continue;
                                }
                                var editresult = WordEditHelper.WordEditInsertHttp(item.ProUrl2, data.InsertString, data.Post);
                                if (editresult.Result)
                                {
                                    item.ProUrl2 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.ProUrl3):
                            {
                                if (data.IsSkipNull && string.IsNullOrEmpty(item.ProUrl3))
                                {
                                    continue;
                                }
                                var editresult = WordEditHelper.WordEditInsertHttp(item.ProUrl3, data.InsertString, data.Post);
                                if (editresult.Result)
                                {
                                    item.ProUrl3 = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.ShowUrl):
                            {
                                if (data.IsSkipNull && string.IsNullOrEmpty(item.ShowUrl))
                                {
                                    continue;
                                }
                                var editresult = WordEditHelper.WordEditInsert(item.ShowUrl, data.InsertString, data.Post);
                                if (editresult.Result)
                                {
                                    item.ShowUrl = editresult.NewValue;
                                    result = true;
                                }
                                break;
                            }
                        case nameof(JW_SeniorTagText.TargetUrl):
                            {
                                // Same rule as the other fields, written the other way round:
                                // insert unless skipping empty values is on and TargetUrl is null
                                // or empty.
                                if (!data.IsSkipNull || !string.IsNullOrEmpty(item.TargetUrl))
                                {
                                    var editresult = WordEditHelper.WordEditInsertHttp(item.TargetUrl, data.InsertString, data.Post);
                                    if (editresult.Result)
                                    {
                                        item.TargetUrl = editresult.NewValue;
                                        result = true;
                                    }
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // As with replace, an error is logged and swallowed. Fields already changed on the
                // item stay changed, and the return value reflects them.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return result;
        }

        #endregion
        #region 批量删除字符

#if TAGTEXT_DABASE_RX // DABase, RxJW_SeniorTagText/RJW_SeniorTagText records, DBHelper.SeniorTagText, AdvEditHelper, TaskCommand.ClientName/EditGuid, NodeCacheGuid: no part holds them; nothing calls these entries
        /// <summary>
        /// 批量删除关键字
        /// </summary>
        /// <param name="aComm">当前任务命令</param>
        /// <param name="aKey">编辑的文件路径</param>
        /// <param name="aSelectedUuid">需要编辑的节点</param>
        /// <param name="aData">编辑的请求对象</param>
        /// <returns>编辑结果</returns>
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            //编辑公共参数
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                List<string> _UpdateColumns = new()
                {
                    DABase.LastDate,
                    DABase.LastUser,
                    DABase.EditGuid
                };
                // The deleted columns are written together with the three audit columns on every
                // changed row.
                _UpdateColumns.AddRange(aData.Coloums);

                //编辑时间
                var _UpdateTime = DateTime.Now;

                // 设置任务总量
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Batches are sized by EditorConfig.TaskCount. The last batch may be smaller.
                List<List<long>> splitJobLists = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                Parallel.ForEach(splitJobLists, pageJobLists =>
                {
                    List<RxJW_SeniorTagText> _UpdateItems = new();
                    foreach (long uuid in pageJobLists)
                    {
                        //1. 获取指定源
                        RJW_SeniorTagText rItem = _DBHelper.SeniorTagText.JW.SelectSeniorTagTextItem(uuid);
                        // In delete, the missing-row check comes before the update object is
                        // created. A missing id is skipped without advancing progress.
                        if (rItem == null)
                        {
                            continue;
                        }

                        RxJW_SeniorTagText _UpdateItem = new()
                        {
                            UUID = uuid,
                            ChangeLog = new List<string>()
                        };
                        if (rItem is MSeniorTagText item)
                        {
                            _UpdateItem.LastDate = _UpdateTime;
                            _UpdateItem.LastUser = aComm.ClientName;
                            _UpdateItem.EditGuid = aComm.EditGuid.ToString();
                            // Captures the row before DelObjValue removes anything, so the change
                            // log keeps the earlier text.
                            _UpdateItem.ChangeLog.Add(AdvEditHelper.SaveItem(item));
                            // Only rows where at least one field lost text are queued for writing.
                            if (DelObjValue(item, aData))
                            { 
                                _UpdateItems.Add(_UpdateItem);
                            }
                        }

                        // 用任务的累计评率进度值
                        Interlocked.Increment(ref _TaskCurrentCount);
                        // Same progress formula as insert: the shared count over the total
                        // selected, as a whole percent.
                        aComm.ProcessValue = (int)(((float)_TaskCurrentCount) / ((float)_TaskTotalCount) * 100);
                        _EditResult.CurrentReset(1);

                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            // Ends this batch only. The shared flag then stops later batches from
                            // writing, and the check after the loop rolls everything back.
                            return;
                        }
                    }

                    if (_TaskResult)
                    {
                        // A failed batch write clears the shared flag. Any false result leads
                        // to a full rollback below.
                        if (!_DBHelper.SeniorTagText.JW.UpdateSeniorTagTexts(_UpdateItems, _UpdateColumns.ToArray()))
                        {
                            _TaskResult = false;
                        }
                        if (aData.NeedBackup)
                        {
                            _GridAgent.SeniorTagText.JW.UpdateSeniorTagTexts(aComm.EditGuid, _UpdateItems, _UpdateColumns);
                        }
                        _TreeStatus.TagSeniorView.UpSeniorTagEditStatus(aData.NodeCacheGuid, _UpdateItems);
                    }
                });

                // Rolls back when the task was cancelled at any point or a batch write reported
                // failure.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();

                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Commit order matches insert: the database first, then the optional backup, then
                // tree status.
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);

                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Always releases the writer, including after an early cancel or an exception.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        #endregion
    }
}
