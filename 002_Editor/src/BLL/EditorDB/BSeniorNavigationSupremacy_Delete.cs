using System;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorNavigationSupremacy
    {
        #region Word编辑方法
        /// <summary>
        /// Applies aData.InsertString to each field named in aData.Coloums, at the position given
        /// by aData.Post. The method returns true if at least one field actually changed. Names
        /// that match no known field are ignored.
        /// </summary>
        private static Boolean WordEditSupportDb(MSeniorNavigationSupremacy aModel, WordInsertEditModel aData)
        {
            // Stays false when no field changed, for example when every chosen field was skipped
            // as empty or the helper reported no change.
            Boolean result = false;
            try
            {
                foreach (string sItem in aData.Coloums)
                {
                    if (sItem == nameof(JW_SeniorNavigationSupremacy.Title))
                    {
                        // When IsSkipNull is set, a null or empty field is left exactly as it is.
                        // Without the flag, the insert is still attempted on the empty value.
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Title))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsert(aModel.Title, aData.InsertString, aData.Post);
                        // The field is overwritten only when the helper reports success. A failed
                        // insert leaves the old text in place and does not set the result to true.
                        if (objTemp.Result)
                        {
                            aModel.Title = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.DescText))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.DescText))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsert(aModel.DescText, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.DescText = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.PicImg1Title))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.PicImg1Title))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsert(aModel.PicImg1Title, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.PicImg1Title = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.PicImg2Title))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.PicImg2Title))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsert(aModel.PicImg2Title, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.PicImg2Title = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.PicImg3Title))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.PicImg3Title))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsert(aModel.PicImg3Title, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.PicImg3Title = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.H11))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.H11))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsert(aModel.H11, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.H11 = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.H12))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.H12))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsert(aModel.H12, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.H12 = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.H13))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.H13))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsert(aModel.H13, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.H13 = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.H14))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.H14))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsert(aModel.H14, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.H14 = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.H21))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.H21))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsert(aModel.H21, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.H21 = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.H22))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.H22))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsert(aModel.H22, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.H22 = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.H23))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.H23))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsert(aModel.H23, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.H23 = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.H24))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.H24))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsert(aModel.H24, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.H24 = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.More))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.More))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsert(aModel.More, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.More = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.TargetUrl1))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.TargetUrl1))
                        {
                            continue;
                        }
                        // TargetUrl1, TargetUrl2 and TargetUrl go through WordEditInsertHttp.
                        // ShowUrl, although it holds a URL, goes through the plain WordEditInsert
                        // like the text fields.
                        WordEditResult objTemp = WordEditHelper.WordEditInsertHttp(aModel.TargetUrl1, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.TargetUrl1 = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.TargetUrl2))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.TargetUrl2))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsertHttp(aModel.TargetUrl2, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.TargetUrl2 = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.ShowUrl))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.ShowUrl))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsert(aModel.ShowUrl, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.ShowUrl = objTemp.NewValue;
                            result = true;
                        }
                    }
                    else if (sItem == nameof(JW_SeniorNavigationSupremacy.TargetUrl))
                    {
                        if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.TargetUrl))
                        {
                            continue;
                        }
                        WordEditResult objTemp = WordEditHelper.WordEditInsertHttp(aModel.TargetUrl, aData.InsertString, aData.Post);
                        if (objTemp.Result)
                        {
                            aModel.TargetUrl = objTemp.NewValue;
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed. Fields already changed before the
                // exception stay changed on aModel, and the method returns whatever result had
                // been reached by then.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return result;
        }
        #endregion

#if NAVIGATIONSUPREMACY_NODEINDEX // WordDelete writes Uuid/NodeIndex/NodeParentIndex, which no navigation table or model holds, over class-wide state and an OnTask batch worker that no piece declares; nothing calls it
        /// <summary>
        /// 零散字符删除
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, WordDeleteEditModel aData)
        {
            _DBHelper = new DBHelper(aKey);
            // The transaction opens before the cancel check. An early return for cancellation
            // therefore still reaches the finally block, which releases the writer.
            _DBHelper.BeginTransaction();
            _GridAgent = new GridIndexFactory(aKey);
            _TreeStatus = new TreeEditStatusFactory(aKey);
            _EditResult = new AdvEditResult();
            try
            {
                // Cancellation requested before any work returns a failed result without calling
                // Rollback. The transaction has been opened, but no rows have been touched yet.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // Uuid, NodeIndex and NodeParentIndex are always written, in addition to the
                // chosen fields. This keeps each record's identity and tree position in the
                // update, even when only one text column is selected.
                _UpdateColumns = new List<string>() { nameof(MSeniorNavigationSupremacy.Uuid), nameof(MSeniorNavigationSupremacy.NodeIndex), nameof(MSeniorNavigationSupremacy.NodeParentIndex) };
                // A column that is listed in aData.Coloums and is also one of the three fixed
                // columns ends up in the list twice.
                _UpdateColumns.AddRange(aData.Coloums);
                // One timestamp is taken for the whole run, so every record updated by this call
                // carries the same update time.
                _UpdateTime = DateTime.Now;

                // The progress total is the number of selected ids, and the current count is reset
                // to zero for each run. With an empty selection, no batches run and the empty
                // transaction is committed as a success.
                _TaskTotalCount = aSelectedUuid.Count;
                _TaskCurrentCount = 0;

                // Starts as true so that any single batch reporting failure can clear it. The
                // check after the parallel loop then rolls back the whole transaction, not just
                // the failing batch.
                _TaskResult = true;
                // Selected ids are split into chunks sized by EditorConfig.TaskCount and processed
                // concurrently by OnTask. All workers share the static _DBHelper, _UpdateColumns,
                // _UpdateTime and counters, so these fields must be fully set before this call and
                // must not be reassigned while it runs.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), OnTask);

                // The cancel flag is checked again after all batches finish. A cancel that arrives
                // mid-run still discards every change made so far, because nothing has been
                // committed yet.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database commit comes before the grid and tree status commits. If the
                // database commit throws, the catch rolls back and neither the backup nor the tree
                // state is committed for a change that did not persist.
                _DBHelper.Commit();
                // Grid index changes are committed only when a backup was requested. Without
                // NeedBackup, whatever _GridAgent gathered during the batches is simply not
                // committed.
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
                // Any exception outside the batches undoes every change made in this call's
                // transaction.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally { _DBHelper.ReleaseWriter(); }
        }
#endif
    }
}
