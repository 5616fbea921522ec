/*
 * Runs bulk edits over a list of selected UUIDs inside one database transaction. WordDelete and
 * WordCommon each fill a context object with the command, key, edit model, DB helper and two
 * commit factories, and split the UUIDs into lists. Those lists are processed in parallel by the
 * context's DeleteWords or ApplyUpdates, and keys the workers gather in a shared concurrent
 * dictionary may then go through RepeatValid. The database commits, then the grid index (when
 * NeedBackup) and tree status; otherwise the transaction rolls back. ClearShortGuideFields blanks
 * requested text columns on one record and reports whether any value changed.
 */
using Editor.BLL.Factory;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Config;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BShortGuides
    {
        /// <summary>
        /// Returns an AdvEditResult whose Result is true only when the parallel work finished, no
        /// cancel was seen and every commit call returned. Any exception, including one from a
        /// worker, yields false after a rollback and a logged error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            // All state for the parallel workers lives on this context instance, so DeleteWords
            // reads the command, edit model, column list and counters from the same object the
            // caller filled in.
            WordDeleteContext _Context = new WordDeleteContext();
            _Context.aComm = aComm;
            _Context.aData = aData;
            _Context.aKey = aKey;
            _Context._DBHelper = new DBHelper(_Context.aKey);
            // The transaction opens before the try, so the early cancel return still reaches the
            // finally, which releases the writer and rolls the transaction back.
            _Context._DBHelper.BeginTransaction();
            // Both factories are built before the try, but their Commit calls run only after the
            // database commit below succeeds.
            _Context._GridAgent = new GridIndexFactory(_Context.aKey);
            _Context._TreeStatus = new TreeEditStatusFactory(_Context.aKey);
            _Context._EditResult = new AdvEditResult();
            try
            {
                // Cancellation is checked before any column list or worker is set up, so a command
                // cancelled up front does no work and reports false.
                if (_Context.aComm.IsCancel)
                {
                    _Context._EditResult.Result = false;
                    return _Context._EditResult;
                }

                // The base update columns are Tag, LastUpdateTime and UUID. For Coloums [Title1,
                // Url11] with no repeat need and no backup, the final list is [Tag,
                // LastUpdateTime, UUID, Title1, Url11].
                _Context._UpdateColumns = new List<string>() {Editor.Domain.EditorDB.TableColumn.CShortGuides.Tag, Editor.Domain.EditorDB.TableColumn.CShortGuides.LastUpdateTime, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID };
                // When NeedRepeat reports true for the requested columns, or a backup is asked
                // for, GroupUUID joins the update list and the repeat check below becomes
                // possible.
                _Context._NeedRepeat = NeedRepeat(_Context.aData.Coloums);
                if (_Context._NeedRepeat || _Context.aData.NeedBackup)
                {
                    _Context._UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CShortGuides.GroupUUID);
                }
                // The requested columns are appended without filtering, so a column already in the
                // base list would appear twice.
                _Context._UpdateColumns.AddRange(_Context.aData.Coloums);
                // Workers running in parallel share this dictionary, so it must stay a concurrent
                // type. Only its keys are read afterwards, as the input to RepeatValid.
                _Context._ParentDic = new ConcurrentDictionary<long, long>();
                // The timestamp is taken once, before the parallel loop, so every chunk reads the
                // same value from the context.
                _Context._UpdateTime = DateTime.Now;
                // Counters and the result flag are reset here, before any worker starts. A worker
                // that sets _TaskResult to false makes the whole edit roll back below.
                _Context._TaskTotalCount = aSelectedUuid.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;
                // Parallel.ForEach returns only after every list has been processed. An exception
                // inside DeleteWords surfaces here as an AggregateException and is handled by the
                // catch.
                Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _Context.DeleteWords);
                if (_Context._NeedRepeat || _Context.aData.NeedBackup)
                {
                    // The check runs only when IgnoreRepeatCheck is 0 and the workers recorded at
                    // least one key. With an empty dictionary it is skipped.
                    if (EditorConfig.IgnoreRepeatCheck == 0 && _Context._ParentDic.Count > 0)
                    {
                        // RepeatValid runs on the connection that holds the open transaction. It
                        // changes the outcome here only by throwing, which reaches the catch and
                        // rolls back.
                        RepeatValid(_Context._DBHelper.Conn, _Context._ParentDic.Keys.ToList());
                    }
                }
                // Cancellation is checked again because it can arrive while the parallel work is
                // running. A worker failure is handled the same way.
                if (_Context.aComm.IsCancel || !_Context._TaskResult)
                {
                    _Context._DBHelper.Rollback();
                    _Context._EditResult.Result = false;
                    return _Context._EditResult;
                }
                // The database commit comes first. If it throws, the catch rolls back and neither
                // factory is committed.
                _Context._DBHelper.Commit();
                // The grid index commit depends on NeedBackup alone, not on the repeat check.
                if (_Context.aData.NeedBackup)
                {
                    _Context._GridAgent.Commit();
                }
                // Tree status is committed on every successful path, after the grid index when
                // that applies.
                _Context._TreeStatus.Commit();
                _Context._EditResult.Result = true;
                return _Context._EditResult;
            }
            catch (Exception ex)
            {
                // Errors are logged after the rollback. The finally still releases the writer
                // afterwards.
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _Context._EditResult.Result = false;
                return _Context._EditResult;
            }
            finally
            {
                // Runs on every return path, including the early cancel return and the catch.
                _Context._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// For each name in aData.Coloums that matches one of the 36 Title, Text or Url columns,
        /// sets that field to an empty string if it holds text. Names outside the switch, such as
        /// Tag, are ignored. Returns true if at least one field was cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ClearShortGuideFields(MShortGuides aItem, WordDeleteEditModel aData)
        {
            // Stays false when every requested field was already null or empty. For example, with
            // Coloums [Title1, Text11], Title1 "abc" and Text11 null, only Title1 is cleared and
            // the result is true.
            bool _Changed = false;
            try
            {
                // The assignment needs MShortGuides to convert to JW_ShortGuides. Edits made
                // through _Item land on the object the caller passed in.
                JW_ShortGuides _Item = aItem;
                // A column listed twice is harmless: on the second pass the field is already
                // empty, so nothing changes.
                foreach (string mCol in aData.Coloums)
                {
                    switch (mCol)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Title1:
                            // Null and empty values are both left as they are, so a null field
                            // stays null rather than becoming an empty string.
                            if (!string.IsNullOrEmpty(_Item.Title1)) { _Item.Title1 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Title2:
                            if (!string.IsNullOrEmpty(_Item.Title2)) { _Item.Title2 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Title3:
                            if (!string.IsNullOrEmpty(_Item.Title3)) { _Item.Title3 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Title4:
                            if (!string.IsNullOrEmpty(_Item.Title4)) { _Item.Title4 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text11:
                            if (!string.IsNullOrEmpty(_Item.Text11)) { _Item.Text11 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text12:
                            if (!string.IsNullOrEmpty(_Item.Text12)) { _Item.Text12 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text13:
                            if (!string.IsNullOrEmpty(_Item.Text13)) { _Item.Text13 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text14:
                            if (!string.IsNullOrEmpty(_Item.Text14)) { _Item.Text14 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text21:
                            if (!string.IsNullOrEmpty(_Item.Text21)) { _Item.Text21 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text22:
                            if (!string.IsNullOrEmpty(_Item.Text22)) { _Item.Text22 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text23:
                            if (!string.IsNullOrEmpty(_Item.Text23)) { _Item.Text23 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text24:
                            if (!string.IsNullOrEmpty(_Item.Text24)) { _Item.Text24 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text31:
                            if (!string.IsNullOrEmpty(_Item.Text31)) { _Item.Text31 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text32:
                            if (!string.IsNullOrEmpty(_Item.Text32)) { _Item.Text32 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text33:
                            if (!string.IsNullOrEmpty(_Item.Text33)) { _Item.Text33 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text34:
                            if (!string.IsNullOrEmpty(_Item.Text34)) { _Item.Text34 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text41:
                            if (!string.IsNullOrEmpty(_Item.Text41)) { _Item.Text41 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text42:
                            if (!string.IsNullOrEmpty(_Item.Text42)) { _Item.Text42 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text43:
                            if (!string.IsNullOrEmpty(_Item.Text43)) { _Item.Text43 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text44:
                            if (!string.IsNullOrEmpty(_Item.Text44)) { _Item.Text44 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url11:
                            if (!string.IsNullOrEmpty(_Item.Url11)) { _Item.Url11 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url12:
                            if (!string.IsNullOrEmpty(_Item.Url12)) { _Item.Url12 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url13:
                            if (!string.IsNullOrEmpty(_Item.Url13)) { _Item.Url13 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url14:
                            if (!string.IsNullOrEmpty(_Item.Url14)) { _Item.Url14 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url21:
                            if (!string.IsNullOrEmpty(_Item.Url21)) { _Item.Url21 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url22:
                            if (!string.IsNullOrEmpty(_Item.Url22)) { _Item.Url22 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url23:
                            if (!string.IsNullOrEmpty(_Item.Url23)) { _Item.Url23 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url24:
                            if (!string.IsNullOrEmpty(_Item.Url24)) { _Item.Url24 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url31:
                            if (!string.IsNullOrEmpty(_Item.Url31)) { _Item.Url31 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url32:
                            if (!string.IsNullOrEmpty(_Item.Url32)) { _Item.Url32 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url33:
                            if (!string.IsNullOrEmpty(_Item.Url33)) { _Item.Url33 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url34:
                            if (!string.IsNullOrEmpty(_Item.Url34)) { _Item.Url34 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url41:
                            if (!string.IsNullOrEmpty(_Item.Url41)) { _Item.Url41 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url42:
                            if (!string.IsNullOrEmpty(_Item.Url42)) { _Item.Url42 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url43:
                            if (!string.IsNullOrEmpty(_Item.Url43)) { _Item.Url43 = ""; _Changed = true; }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url44:
                            if (!string.IsNullOrEmpty(_Item.Url44)) { _Item.Url44 = ""; _Changed = true; }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. Fields cleared before the failure stay
                // cleared, and the method returns the flag as it stood at that point.
                LogContext.GetLogger().Print.Error(ex);
            }
            return _Changed;
        }

        /// <summary>
        /// Uses the same transaction, column list, parallel split, repeat check and commit order as
        /// WordDelete. It differs only in its context type and edit model, and in handing each list
        /// to ApplyUpdates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            UpdateShortGuidesContext _Context = new UpdateShortGuidesContext();
            _Context.aComm = aComm;
            _Context.aData = aData;
            _Context.aKey = aKey;
            _Context._DBHelper = new DBHelper(_Context.aKey);
            // The transaction begins before the try, so the finally's ReleaseWriter runs for every
            // exit, including the early cancel return.
            _Context._DBHelper.BeginTransaction();
            _Context._GridAgent = new GridIndexFactory(_Context.aKey);
            _Context._TreeStatus = new TreeEditStatusFactory(_Context.aKey);
            _Context._EditResult = new AdvEditResult();
            try
            {
                if (_Context.aComm.IsCancel)
                {
                    _Context._EditResult.Result = false;
                    return _Context._EditResult;
                }

                // Tag, LastUpdateTime and UUID are always in the update list. GroupUUID is added
                // next when repeats or a backup are involved, then the requested columns follow.
                _Context._UpdateColumns = new List<string>() {Editor.Domain.EditorDB.TableColumn.CShortGuides.Tag, Editor.Domain.EditorDB.TableColumn.CShortGuides.LastUpdateTime, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID };
                _Context._NeedRepeat = NeedRepeat(_Context.aData.Coloums);
                if (_Context._NeedRepeat || _Context.aData.NeedBackup)
                {
                    _Context._UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CShortGuides.GroupUUID);
                }
                _Context._UpdateColumns.AddRange(_Context.aData.Coloums);
                _Context._ParentDic = new ConcurrentDictionary<long, long>();
                _Context._UpdateTime = DateTime.Now;
                _Context._TaskTotalCount = aSelectedUuid.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;
                // Each list from the split goes to ApplyUpdates on the shared context. The loop
                // blocks until every list is done.
                Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _Context.ApplyUpdates);
                if (_Context._NeedRepeat || _Context.aData.NeedBackup)
                {
                    // As in WordDelete, the repeat check is skipped when IgnoreRepeatCheck is
                    // nonzero or no keys were collected.
                    if (EditorConfig.IgnoreRepeatCheck == 0 && _Context._ParentDic.Count > 0)
                    {
                        RepeatValid(_Context._DBHelper.Conn, _Context._ParentDic.Keys.ToList());
                    }
                }
                // A cancel that arrives during the loop, or any worker that cleared _TaskResult,
                // discards all changes.
                if (_Context.aComm.IsCancel || !_Context._TaskResult)
                {
                    _Context._DBHelper.Rollback();
                    _Context._EditResult.Result = false;
                    return _Context._EditResult;
                }
                // The grid index and tree status are committed only after this succeeds, and the
                // grid index only when NeedBackup is set.
                _Context._DBHelper.Commit();
                if (_Context.aData.NeedBackup)
                {
                    _Context._GridAgent.Commit();
                }
                _Context._TreeStatus.Commit();
                _Context._EditResult.Result = true;
                return _Context._EditResult;
            }
            catch (Exception ex)
            {
                // Exceptions from the workers, RepeatValid or a commit all end here with a
                // rollback, a logged error and a false result.
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _Context._EditResult.Result = false;
                return _Context._EditResult;
            }
            finally
            {
                // Releases the writer after the try block's return value has been set, on every
                // path.
                _Context._DBHelper.ReleaseWriter();
            }
        }
    }
}
