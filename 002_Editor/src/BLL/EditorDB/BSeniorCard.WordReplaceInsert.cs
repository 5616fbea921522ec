using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Editor.Domain.Config;
using Editor.BLL.Factory;
using System.Text.RegularExpressions;
using Prilarix.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级卡片
    /// </summary>
    public partial class BSeniorCard
    {
        #region 文字替换
        /// <summary>
        /// Excel方式替换文字
        /// </summary>
        /// <param name="aData"></param>
        /// <param name="ragex"></param>
        /// <param name="aData2"></param>
        /// <returns></returns>
        private static bool WordReplaceValue(MSeniorCard aData,Regex ragex, WordReplaceEditModel aData2)
        {
            // True once any chosen column has been changed. If an exception is thrown, it is
            // logged and swallowed. Columns already changed stay changed on aData, and the flag
            // keeps whatever value it had reached.
            var IsUpdateValue = false;
            ragex.ToString();

            var InsertString = aData2.ReplaceString;

            try
            {
                // Columns are applied in the order they were chosen. A column with no case below
                // falls to default and is left unchanged.
                foreach (var a in aData2.Coloums)
                {
                        switch (a)
                        {
                            case nameof(MSeniorCard.Title):
                                {
                                    // A field is overwritten only when the helper reports Result
                                    // true. Otherwise the stored value stays exactly as it was
                                    // read.
                                    var r= WordEditHelper.WordEditReplace(aData.Title, InsertString, ragex);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.Title = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.DescText):
                                {
                                    var r= WordEditHelper.WordEditReplace(aData.DescText, InsertString, ragex);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.DescText = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ShowUrl):
                                {
                                    var r= WordEditHelper.WordEditReplace(aData.ShowUrl, InsertString, ragex);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ShowUrl = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.TargetUrl):
                                {
                                    // URL columns go through the Http variant of the helper, while
                                    // plain text columns use WordEditReplace.
                                    var r= WordEditHelper.WordEditReplaceHttp(aData.TargetUrl, InsertString, ragex);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.TargetUrl = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ProTitle1):
                                {
                                    var r= WordEditHelper.WordEditReplace(aData.ProTitle1, InsertString, ragex);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ProTitle1 = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ProDesc1):
                                {
                                    var r= WordEditHelper.WordEditReplace(aData.ProDesc1, InsertString, ragex);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ProDesc1 = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ProPrice1):
                                {
                                    var r= WordEditHelper.WordEditReplace(aData.ProPrice1, InsertString, ragex);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ProPrice1 = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ProUrl1):
                                {
                                    var r= WordEditHelper.WordEditReplaceHttp(aData.ProUrl1, InsertString, ragex);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ProUrl1 = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ProTitle2):
                                {
                                    var r= WordEditHelper.WordEditReplace(aData.ProTitle2, InsertString, ragex);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ProTitle2 = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ProDesc2):
                                {
                                    var r= WordEditHelper.WordEditReplace(aData.ProDesc2, InsertString, ragex);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ProDesc2 = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ProPrice2):
                                {
                                    var r= WordEditHelper.WordEditReplace(aData.ProPrice2, InsertString, ragex);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ProPrice2 = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ProUrl2):
                                {
                                    var r= WordEditHelper.WordEditReplaceHttp(aData.ProUrl2, InsertString, ragex);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ProUrl2 = r.NewValue;
                                    }
                                }
                                break;

                            default:
                                break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Logging here rather than rethrowing means one bad field does not abort the card.
                // The caller still gets the flag computed so far.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

            return IsUpdateValue;
        }
        #endregion

        #region 文字插入
#if SENIORCARD_SID_UNDOREDO // SID column, UndoRedoFactory, DBHelper.ExecuteModel, CUtilityDataSQL, BCommonEdit/EditOper, NeedUndo/NeedRecordDoChange: no part holds them; nothing calls these entries
        /// <summary>
        /// 文字插入
        /// </summary>
        /// <returns>当前编辑的值,是否编辑成功</returns>
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            // The helper is created and the transaction opened before the try block. Every later
            // read and write in this call, including the parallel ones, runs inside this single
            // transaction.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
           
            try
            {
                //任务是否被取消
                if (aComm.IsCancel)
                {
                    // Cancelled before any work, so nothing has been written. The finally block
                    // still releases the writer.
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The three audit columns are always included with the user's chosen columns.
                // These are the only columns handed to InsertOrUpdateSQL for each card.
                List<string> _UpdateColumns = new List<string> { "CREATE_TIME", "CREATE_USER", "UPDATE_TIME" };
                _UpdateColumns.AddRange(aData.Coloums);

                // One timestamp is taken for the whole run. Every card and every change-log entry
                // in this call shares it, so the batch can be recognised as one edit.
                DateTime _UpdateTime = DateTime.Now;
                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                // The selected ids are split into chunks using EditorConfig.TaskCount. Chunks run
                // in parallel, and ids within one chunk run one after another on the same worker.
                var lis = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);

                //并行编辑任务
                Parallel.ForEach(lis, (_TaskCollection) =>
                {
                    foreach (var item in _TaskCollection)
                    {
                        // Each card is re-read by SID inside the transaction, so the edit starts
                        // from the stored row rather than any copy held by the grid.
                        MSeniorCard _Data = (MSeniorCard)_DBHelper.ExecuteModel<JW_SeniorCard>($@"
SELECT JW_SeniorCard.* 
FROM JW_SeniorCard 
WHERE SID = @SID", new { SID = item });

                        //写入Undo数据
                        if (aData.NeedUndo)
                        {
                            // The undo record is taken before WordInsertValue changes _Data, so it
                            // holds the pre-edit values. Because it comes before the skip check,
                            // cards that end up unchanged also get an undo record.
                            var _UndoAgent = new UndoRedoFactory(aKey);
                            _UndoAgent.SetOldDataRecord(aComm, _Data.SID.ToString());
                        }

                        //更新数据
                        aData.UpdateTime = _UpdateTime;

                        #region 生成SQL
                        // Cards where no chosen column changed are skipped. They get no write, no
                        // backup record, no edit-status mark and no change-log entry.
                        if (!WordInsertValue(_Data, aData))
                        {
                            continue;
                        }

                        // The write uses the edited model but only the listed columns.
                        _DBHelper.ExecuteNonQuery(CUtilityDataSQL.InsertOrUpdateSQL<JW_SeniorCard>(_Data, _UpdateColumns));
                        #endregion

                        if (aData.NeedBackup)
                        {
                            // The backup record is made after the row is written and only for
                            // cards that actually changed. It is committed separately after the
                            // database commit.
                            _GridAgent.SetOldDataRecord(aComm, _Data.SID.ToString());
                        }

                        // Every changed card is marked as edited in the tree status. This mark is
                        // committed only when the whole run succeeds.
                        _TreeStatus.SetUsedRocord(aComm, _Data.SID.ToString());

                        if (aData.NeedRecordDoChange)
                        {
                            // The change-log row is written through the same helper, so it is part
                            // of the transaction and is rolled back together with the card
                            // updates.
                            _DBHelper.ExecuteNonQuery(BCommonEdit.CreateInsertDoLog(EditOper.WordInsert, _UpdateTime, item));
                        }
                    }
                });

                // Cancellation is checked only after every chunk has finished. A cancel requested
                // mid-run therefore still lets the loop complete, and then discards all its writes
                // in one rollback.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The database commit comes first. If it throws, the catch block rolls back, and
                // the backup and edit-status commits below never run, so they cannot refer to data
                // that was not saved.
                _DBHelper.Commit();

                if (aData.NeedBackup)
                {
                    // Backup records are committed only when they were requested, matching the
                    // condition under which they were collected.
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();

                _EditResult.Result = true;

                return _EditResult;
            }
            catch (Exception ex)
            {
                // Rolling back here undoes every card written so far by any worker. A failure on
                // one card cancels the whole run.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);

                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every path, including the early cancel return and the
                // exception path.
                _DBHelper.ReleaseWriter();
            }
        }

#endif
        /// <summary>
        /// Excel方式插入文字
        /// </summary>
        /// <param name="aData"></param>
        /// <param name="StringEditData"></param>
        /// <returns></returns>
        private static bool WordInsertValue(MSeniorCard aData, WordInsertEditModel StringEditData)
        {
            // True once any chosen column has been changed. Exceptions are logged and swallowed,
            // and columns edited before the failure keep their new values.
            var IsUpdateValue = false;

            try
            {
                foreach (var a in StringEditData.Coloums)
                {
                        switch (a)
                        {
                            case nameof(MSeniorCard.Title):
                                {
                                    // With IsSkipNull set, a null or empty field is left
                                    // untouched. This break leaves only the switch, so the
                                    // remaining columns are still processed.
                                    if (StringEditData.IsSkipNull && String.IsNullOrEmpty(aData.Title))
                                        break;

                                    // Post is passed straight to the helper, which decides where
                                    // InsertString is placed. The field is updated only when the
                                    // helper reports Result true.
                                    var r= WordEditHelper.WordEditInsert(aData.Title, StringEditData.InsertString, StringEditData.Post);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.Title = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.DescText):
                                {
                                    if (StringEditData.IsSkipNull && String.IsNullOrEmpty(aData.DescText))
                                        break;

                                    var r= WordEditHelper.WordEditInsert(aData.DescText, StringEditData.InsertString, StringEditData.Post);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.DescText = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ShowUrl):
                                {
                                    if (StringEditData.IsSkipNull && String.IsNullOrEmpty(aData.ShowUrl))
                                        break;

                                    var r= WordEditHelper.WordEditInsert(aData.ShowUrl, StringEditData.InsertString, StringEditData.Post);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ShowUrl = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.TargetUrl):
                                {
                                    if (StringEditData.IsSkipNull && String.IsNullOrEmpty(aData.TargetUrl))
                                        break;

                                    // URL columns use the Http variant of the insert helper.
                                    var r= WordEditHelper.WordEditInsertHttp(aData.TargetUrl, StringEditData.InsertString, StringEditData.Post);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.TargetUrl = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ProTitle1):
                                {
                                    if (StringEditData.IsSkipNull && String.IsNullOrEmpty(aData.ProTitle1))
                                        break;

                                    var r= WordEditHelper.WordEditInsert(aData.ProTitle1, StringEditData.InsertString, StringEditData.Post);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ProTitle1 = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ProDesc1):
                                {
                                    if (StringEditData.IsSkipNull && String.IsNullOrEmpty(aData.ProDesc1))
                                        break;

                                    var r= WordEditHelper.WordEditInsert(aData.ProDesc1, StringEditData.InsertString, StringEditData.Post);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ProDesc1 = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ProUrl1):
                                {
                                    if (StringEditData.IsSkipNull && String.IsNullOrEmpty(aData.ProUrl1))
                                        break;

                                    var r= WordEditHelper.WordEditInsertHttp(aData.ProUrl1, StringEditData.InsertString, StringEditData.Post);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ProUrl1 = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ProPrice1):
                                {
                                    if (StringEditData.IsSkipNull && String.IsNullOrEmpty(aData.ProPrice1))
                                        break;

                                    // The price columns here use the plain text insert helper.
                                    var r= WordEditHelper.WordEditInsert(aData.ProPrice1, StringEditData.InsertString, StringEditData.Post);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ProPrice1 = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ProTitle2):
                                {
                                    if (StringEditData.IsSkipNull && String.IsNullOrEmpty(aData.ProTitle2))
                                        break;

                                    var r= WordEditHelper.WordEditInsert(aData.ProTitle2, StringEditData.InsertString, StringEditData.Post);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ProTitle2 = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ProDesc2):
                                {
                                    if (StringEditData.IsSkipNull && String.IsNullOrEmpty(aData.ProDesc2))
                                        break;

                                    var r= WordEditHelper.WordEditInsert(aData.ProDesc2, StringEditData.InsertString, StringEditData.Post);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ProDesc2 = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ProUrl2):
                                {
                                    if (StringEditData.IsSkipNull && String.IsNullOrEmpty(aData.ProUrl2))
                                        break;

                                    var r= WordEditHelper.WordEditInsertHttp(aData.ProUrl2, StringEditData.InsertString, StringEditData.Post);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ProUrl2 = r.NewValue;
                                    }
                                }
                                break;
                            case nameof(MSeniorCard.ProPrice2):
                                {
                                    if (StringEditData.IsSkipNull && String.IsNullOrEmpty(aData.ProPrice2))
                                        break;

                                    var r= WordEditHelper.WordEditInsert(aData.ProPrice2, StringEditData.InsertString, StringEditData.Post);
                                    if (r.Result)
                                    {
                                        IsUpdateValue = true;
                                        aData.ProPrice2 = r.NewValue;
                                    }
                                }
                                break;
                            

                            default:
                                break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Logged rather than rethrown, so the caller decides from the returned flag
                // whether to write the card.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

            return IsUpdateValue;
        }
        #endregion

        #region 文字删除
#if SENIORCARD_SID_UNDOREDO // SID column, UndoRedoFactory, DBHelper.ExecuteModel, CUtilityDataSQL, BCommonEdit/EditOper, NeedUndo/NeedRecordDoChange: no part holds them; nothing calls these entries
        /// <summary>
        /// 文字删除
        /// </summary>
        /// <returns>当前编辑的值,是否编辑成功</returns>
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            // As with insert, the transaction is opened before the try block, and all parallel
            // reads and writes below share it.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
           
            try
            {
                //任务是否被取消
                if (aComm.IsCancel)
                {
                    // Nothing has been written yet. The finally block still releases the writer.
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The three audit columns are always written with the chosen columns, and no other
                // column is passed to the update.
                List<string> _UpdateColumns = new List<string> { "CREATE_TIME", "CREATE_USER", "UPDATE_TIME" };
                _UpdateColumns.AddRange(aData.Coloums);

                // A single timestamp is used for every card and every log entry in this delete
                // run.
                DateTime _UpdateTime = DateTime.Now;
                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                // Chunk size comes from EditorConfig.TaskCount. Chunks run in parallel, and each
                // chunk is processed sequentially.
                var lis = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);

                //并行编辑任务
                Parallel.ForEach(lis, (_TaskCollection) =>
                {
                    foreach (var item in _TaskCollection)
                    {
                        MSeniorCard _Data = (MSeniorCard)_DBHelper.ExecuteModel<JW_SeniorCard>($@"
SELECT JW_SeniorCard.* 
FROM JW_SeniorCard 
WHERE SID = @SID", new { SID = item });

                        //写入Undo数据
                        if (aData.NeedUndo)
                        {
                            // The undo record is captured before WordDeleteValue changes _Data, so
                            // it keeps the original text. Because it comes before the skip check,
                            // it is also taken for cards that end up unchanged.
                            var _UndoAgent = new UndoRedoFactory(aKey);
                            _UndoAgent.SetOldDataRecord(aComm, _Data.SID.ToString());
                        }

                        //更新数据
                        aData.UpdateTime = _UpdateTime;

                        #region 生成SQL
                        // Cards that WordDeleteValue reports as unchanged get no write, backup,
                        // status mark or log entry.
                        if (!WordDeleteValue(_Data, aData))
                        {
                            continue;
                        }

                        _DBHelper.ExecuteNonQuery(CUtilityDataSQL.InsertOrUpdateSQL<JW_SeniorCard>(_Data, _UpdateColumns));
                        #endregion

                        if (aData.NeedBackup)
                        {
                            _GridAgent.SetOldDataRecord(aComm, _Data.SID.ToString());
                        }

                        _TreeStatus.SetUsedRocord(aComm, _Data.SID.ToString());

                        if (aData.NeedRecordDoChange)
                        {
                            // The log entry shares the transaction, so a rollback removes it
                            // together with the updates.
                            _DBHelper.ExecuteNonQuery(BCommonEdit.CreateInsertDoLog(EditOper.WordDelete, _UpdateTime, item));
                        }
                    }
                });

                // Checked only after all chunks finish. A cancel at any point before this still
                // discards the whole run.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The database is committed before backup and edit status, so those are committed
                // only for data that was actually saved.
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
                // One failing card rolls back every card in the run.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);

                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Released on every exit path, including the early cancel return.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        #endregion
    }
}
