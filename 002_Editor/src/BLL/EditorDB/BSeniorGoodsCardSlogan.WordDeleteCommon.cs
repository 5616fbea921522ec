/*
 * Applies one bulk edit to many SeniorGoodsCardSlogan records inside a single database
 * transaction: WordDelete empties the chosen text fields, and WordCommon rewrites them through
 * WordEditHelper using one shared string. Both public methods follow the same path: they split the
 * selected UUIDs into groups and process the groups in parallel. For each UUID they load the
 * record, clone it, let the private helper (_WordDelete or _WordCommon) edit the clone, and write
 * it back only when the helper reports a change. All groups share one DBHelper connection, one
 * GridIndexFactory, one TreeEditStatusFactory and one progress counter. The database is committed
 * first, then the optional backup index and the tree edit status. A cancel or an exception rolls
 * the transaction back and skips those commits, and the writer is released on every exit.
 */
using Editor.Domain.EditorDB;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Threading;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSlogan
    {
        #region 批量处理

        /// <summary>
        /// Returns an AdvEditResult whose Result is true only when the run is neither cancelled nor
        /// ends in an exception and the transaction commits. An empty aSelectedUuid list runs no
        /// iterations, still commits and returns true. Records that no longer load, or whose chosen
        /// fields were already empty, count toward progress but are not written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordDeleteEditModel aData)
        {

            // The helper's connection is shared by every parallel group below, for reads through
            // GetByIndex and writes through Update, so all edits belong to this one transaction.
            var _DBHelper = new DBHelper(aKey);

            // The transaction is opened before the cancel check. The early return below therefore
            // still passes through the finally block and its ReleaseWriter call.
            _DBHelper.BeginTransaction();

            // Collects backup index entries (record group and UUID) while the loop runs. They are
            // only persisted by Commit after the database commit, and only when NeedBackup is set.
            var _GridAgent = new GridIndexFactory(aKey);

            // Gathers the group UUIDs of records that were actually changed, so their tree edit
            // status can be marked once the data is committed.
            var _TreeStatus = new TreeEditStatusFactory(aKey);

            var _EditResult = new AdvEditResult();

            try
            {
                // Checked once before any work. The same flag is checked again for each UUID
                // inside the loop and once more after it.
                if (aComm.IsCancel)
                {
                    // Returns before any record is read or written; the finally block still
                    // releases the writer.
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Only the key and date columns plus the chosen columns go into the
                // update, so fields the user did not pick stay as stored.
                var _UpdateColumns = new List<string> { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LastUpdateTime };
                // Each entry of aData.Coloums is used both as an update column name and as a
                // property name in _WordDelete's switch. Entries matching no case there are
                // ignored by the switch but still listed in the update.
                _UpdateColumns.AddRange(aData.Coloums);

                var _UpdateTime = System.DateTime.Now;
                // Used as the denominator of the progress report. It equals the length of the
                // selection, including UUIDs whose record does not load.
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                // Checked by every group and again after the loop; a false value stops the
                // remaining UUIDs and leads to a rollback.
                bool _TaskResult = true;

                // Splits the selection into smaller lists according to EditorConfig.TaskCount.
                // Each list becomes one unit of work for Parallel.ForEach, and the UUIDs within a
                // list are handled one after another.
                var _TaskResouce = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                // Parallel.ForEach blocks until every group finishes. The checks and commits after
                // it therefore see all updates, the final counter value and every Add made to the
                // two factories.
                Parallel.ForEach(_TaskResouce, (oUuids) =>
                {
                    foreach (var oUuid in oUuids)
                    {
                        // break leaves only this group's loop. Other groups notice the cancel at
                        // their own next check, so a few more records may be updated; those
                        // updates are discarded by the rollback after the loop.
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            break;
                        }
                        // Loads the stored record by UUID. A UUID with no record yields null and
                        // is only counted for progress.
                        var _Module = GetByIndex(_DBHelper.Conn, oUuid);

                        if (_Module != null)
                        {
                            // Edits are made on the clone, leaving the object returned by
                            // GetByIndex untouched; the clone is what Update writes.
                            var oModule = _Module.Clone() as MSeniorGoodsCardSlogan;

                            if (aData.NeedBackup)
                            {
                                // The backup entry is registered before the edit, whether or not
                                // anything changes. With NeedBackup set, every loaded record in
                                // the selection is therefore indexed.
                                _GridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorGoodsCardSlogan, oModule.GroupUUID, oModule.UUID);
                            }
                            // Only records where at least one chosen field held text are written.
                            // Example: with Coloums {Title, ShowUrl}, Title "abc" and ShowUrl "",
                            // the call clears Title and returns true. The update then writes UUID,
                            // LastUpdateTime, Title and ShowUrl from the clone.
                            if (_WordDelete(oModule, aData))
                            {
                                // The WHERE clause matches the single record by UUID, and the
                                // column list limits the write to UUID, LastUpdateTime and the
                                // chosen columns. Chosen columns that did not change are rewritten
                                // with their current values.
                                Update(_DBHelper.Conn, new List<Editor.Domain.SQL.Model.SqlWhere> { _Basic.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, oModule.UUID) }, new List<MSeniorGoodsCardSlogan> { oModule }, _UpdateColumns.ToArray());

                                // Only groups containing at least one changed record are added to
                                // the tree status.
                                _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorGoodsCardSlogan, oModule.GroupUUID);

                            }
                        }
                        // Several groups bump this counter at once, so it must be incremented
                        // atomically.
                        Interlocked.Increment(ref _TaskCurrentCount);
                        // Reports progress after every UUID, including missing and unchanged ones,
                        // so the count reaches the total when no group stops early.
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    }
                });

                // Reached after all groups finish. A cancel at any point during the loop discards
                // every update made so far.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The database commit comes first, so the backup index and tree status are only
                // committed for data that is stored. If the commit throws, the catch rolls back
                // and neither factory is committed.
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
                // Any exception rolls the transaction back, is logged and becomes a false result
                // instead of propagating. This includes an exception from a group, which
                // Parallel.ForEach surfaces as an AggregateException, and one from a commit.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Runs on every exit path: the early cancel return, the rollback path, the success
                // path and the exception path.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Sets every column named in aData.Coloums that currently holds text on the given record
        /// to an empty string, and returns true when at least one field was cleared. Names matching
        /// no case are ignored. Null or empty fields are left as they are and do not count as a
        /// change. An exception is logged, and the method returns what it had found up to that
        /// point; fields cleared before it stay cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool _WordDelete(MSeniorGoodsCardSlogan aMSeniorGoodsCardSlogan, WordDeleteEditModel aData)
        {
            bool _hasFind = false;
            try
            {
                // Columns are processed in the order given. A name listed twice finds its field
                // already empty the second time and adds no change.
                foreach (var oColumn in aData.Coloums)
                {
                    switch (oColumn)
                    {
                        // Case labels use nameof on the JW_SeniorGoodsCardSlogan properties, so
                        // each incoming string must equal one of those property names exactly,
                        // including case.
                        case nameof(JW_SeniorGoodsCardSlogan.Title):
                            // The emptiness check keeps blank fields from counting as a change. A
                            // record whose chosen fields are all blank therefore returns false and
                            // is not written.
                            if (!String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.Title))
                            {
                                aMSeniorGoodsCardSlogan.Title = "";
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ShowUrl):
                            if (!String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ShowUrl))
                            {
                                aMSeniorGoodsCardSlogan.ShowUrl = "";
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.TargetUrl):
                            if (!String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.TargetUrl))
                            {
                                aMSeniorGoodsCardSlogan.TargetUrl = "";
                                _hasFind = true;
                            }
                            break;
                 
                        case nameof(JW_SeniorGoodsCardSlogan.ProTitle1):
                            if (!String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProTitle1))
                            {
                                aMSeniorGoodsCardSlogan.ProTitle1 = "";
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProDesc1):
                            if (!String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProDesc1))
                            {
                                aMSeniorGoodsCardSlogan.ProDesc1 = "";
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProH11):
                            if (!String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProH11))
                            {
                                aMSeniorGoodsCardSlogan.ProH11 = "";
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProH12):
                            if (!String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProH12))
                            {
                                aMSeniorGoodsCardSlogan.ProH12 = "";
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProPrice1):
                            if (!String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProPrice1))
                            {
                                aMSeniorGoodsCardSlogan.ProPrice1 = "";
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProUrl1):
                            if (!String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProUrl1))
                            {
                                aMSeniorGoodsCardSlogan.ProUrl1 = "";
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProTitle2):
                            if (!String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProTitle2))
                            {
                                aMSeniorGoodsCardSlogan.ProTitle2 = "";
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProDesc2):
                            if (!String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProDesc2))
                            {
                                aMSeniorGoodsCardSlogan.ProDesc2 = "";
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProH21):
                            if (!String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProH21))
                            {
                                aMSeniorGoodsCardSlogan.ProH21 = "";
                                _hasFind = true;
                            }
                                break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProH22):
                            if (!String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProH22))
                            {
                                aMSeniorGoodsCardSlogan.ProH22 = "";
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProPrice2):
                            if (!String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProPrice2))
                            {
                                aMSeniorGoodsCardSlogan.ProPrice2 = "";
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProUrl2):
                            if (!String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProUrl2))
                            {
                                aMSeniorGoodsCardSlogan.ProUrl2 = "";
                                _hasFind = true;
                            }
                            break;

                        // Any name outside these fifteen cases is skipped without error.
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and not rethrown. Fields cleared before the failure stay cleared, and the
                // caller still writes the record if any were.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // The caller uses this flag alone to decide whether to run Update and mark the group's
            // tree status.
            return _hasFind;
        }

        /// <summary>
        /// Follows the same transactional, parallel pipeline as WordDelete, but each record goes
        /// through _WordCommon with aData.CommonString instead of having fields cleared. Result is
        /// true only when the run is neither cancelled nor ends in an exception. An empty selection
        /// commits with nothing changed and returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {

            var _DBHelper = new DBHelper(aKey);

            // Opened before the cancel check, so every exit below passes through the finally
            // block's ReleaseWriter.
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

                // As in WordDelete, the update covers UUID, LastUpdateTime and every chosen
                // column, so fields outside aData.Coloums keep their stored values.
                var _UpdateColumns = new List<string> { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LastUpdateTime };
                _UpdateColumns.AddRange(aData.Coloums);

                var _UpdateTime = System.DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Same grouping by EditorConfig.TaskCount as in WordDelete; the groups run in
                // parallel over the shared connection and factories.
                var _TaskResouce = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                Parallel.ForEach(_TaskResouce, (oUuids) =>
                {
                    foreach (var oUuid in oUuids)
                    {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            break;
                        }
                        var _Module = GetByIndex(_DBHelper.Conn, oUuid);

                        if (_Module != null)
                        {
                            // The helper edits this clone, and the same clone is passed to Update.
                            var oModule = _Module.Clone() as MSeniorGoodsCardSlogan;

                            if (aData.NeedBackup)
                            {
                                // Registered before the edit whether or not the record changes, so
                                // every loaded record is indexed when NeedBackup is set.
                                _GridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorGoodsCardSlogan, oModule.GroupUUID, oModule.UUID);
                            }
                            // Writes back only when WordEditHelper reported a change for at least
                            // one chosen field. Records with no change are still counted and, with
                            // NeedBackup, still indexed.
                            if (_WordCommon(oModule, aData))
                            {
                                Update(_DBHelper.Conn, new List<Editor.Domain.SQL.Model.SqlWhere> { _Basic.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, oModule.UUID) }, new List<MSeniorGoodsCardSlogan> { oModule }, _UpdateColumns.ToArray());

                                _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorGoodsCardSlogan, oModule.GroupUUID);

                            }
                        }
                        // This counter is shared across groups, so it is incremented atomically.
                        Interlocked.Increment(ref _TaskCurrentCount);
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    }
                });

                // A cancel seen at any point during the parallel loop discards every update
                // through this rollback.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The database commit precedes the backup and tree status commits, so those are
                // only persisted for committed data.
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
                // Exceptions from any group or commit end here: the transaction is rolled back,
                // the error is logged and the result is false.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Runs WordEditHelper on each chosen field of the record with aData.CommonString and
        /// stores the helper's NewValue only when its Result is true; it returns true if any field
        /// was replaced. TargetUrl, ProUrl1 and ProUrl2 go through WordEditCommonHttp, and all
        /// other fields, ShowUrl included, go through WordEditCommon. With IsSkipNull set, null or
        /// empty fields are skipped without calling the helper. Unknown names are ignored, and an
        /// exception is logged and yields the changes made so far.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool _WordCommon(MSeniorGoodsCardSlogan aMSeniorGoodsCardSlogan, WordCommonEditModel aData)
        {
            bool _hasFind = false;
            try
            {
                // Fields are handled in the order of aData.Coloums, each with the same
                // CommonString.
                foreach (var oColumn in aData.Coloums)
                {
                    switch (oColumn)
                    {
                        case nameof(JW_SeniorGoodsCardSlogan.Title):
                            // Without IsSkipNull, a null or empty field is still passed to the
                            // helper, and whether it changes depends only on the helper's Result.
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.Title))
                            { break; }
                            // The field keeps its value unless the helper's Result is true; a
                            // false Result also leaves _hasFind unchanged.
                            var _Result0 = WordEditHelper.WordEditCommon(aMSeniorGoodsCardSlogan.Title, aData.CommonString);
                            if (_Result0.Result)
                            {
                                aMSeniorGoodsCardSlogan.Title = _Result0.NewValue;
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ShowUrl):
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ShowUrl))
                            { break; }
                            var _Result1 = WordEditHelper.WordEditCommon(aMSeniorGoodsCardSlogan.ShowUrl, aData.CommonString);
                            if (_Result1.Result)
                            {
                                aMSeniorGoodsCardSlogan.ShowUrl = _Result1.NewValue;
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.TargetUrl):
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.TargetUrl))
                            { break; }
                            // TargetUrl uses the Http variant of the helper, unlike ShowUrl above.
                            var _Result2 = WordEditHelper.WordEditCommonHttp(aMSeniorGoodsCardSlogan.TargetUrl, aData.CommonString);
                            if (_Result2.Result)
                            {
                                aMSeniorGoodsCardSlogan.TargetUrl = _Result2.NewValue;
                                _hasFind = true;
                            }
                            break;
                        
                        case nameof(JW_SeniorGoodsCardSlogan.ProTitle1):
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProTitle1))
                            { break; }
                            var _Result3 = WordEditHelper.WordEditCommon(aMSeniorGoodsCardSlogan.ProTitle1, aData.CommonString);
                            if (_Result3.Result)
                            {
                                aMSeniorGoodsCardSlogan.ProTitle1 = _Result3.NewValue;
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProDesc1):
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProDesc1))
                            { break; }
                            var _Result4 = WordEditHelper.WordEditCommon(aMSeniorGoodsCardSlogan.ProDesc1, aData.CommonString);
                            if (_Result4.Result)
                            {
                                aMSeniorGoodsCardSlogan.ProDesc1 = _Result4.NewValue;
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProH11):
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProH11))
                            { break; }
                            var _Result5 = WordEditHelper.WordEditCommon(aMSeniorGoodsCardSlogan.ProH11, aData.CommonString);
                            if (_Result5.Result)
                            {
                                aMSeniorGoodsCardSlogan.ProH11 = _Result5.NewValue;
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProH12):
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProH12))
                            { break; }
                            var _Result6 = WordEditHelper.WordEditCommon(aMSeniorGoodsCardSlogan.ProH12, aData.CommonString);
                            if (_Result6.Result)
                            {
                                aMSeniorGoodsCardSlogan.ProH12 = _Result6.NewValue;
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProPrice1):
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProPrice1))
                            { break; }
                            var _Result7 = WordEditHelper.WordEditCommon(aMSeniorGoodsCardSlogan.ProPrice1, aData.CommonString);
                            if (_Result7.Result)
                            {
                                aMSeniorGoodsCardSlogan.ProPrice1 = _Result7.NewValue;
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProUrl1):
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProUrl1))
                            { break; }
                            // ProUrl1 also goes through the Http variant.
                            var _Result8 = WordEditHelper.WordEditCommonHttp(aMSeniorGoodsCardSlogan.ProUrl1, aData.CommonString);
                            if (_Result8.Result)
                            {
                                aMSeniorGoodsCardSlogan.ProUrl1 = _Result8.NewValue;
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProTitle2):
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProTitle2))
                            { break; }
                            var _Result9 = WordEditHelper.WordEditCommon(aMSeniorGoodsCardSlogan.ProTitle2, aData.CommonString);
                            if (_Result9.Result)
                            {
                                aMSeniorGoodsCardSlogan.ProTitle2 = _Result9.NewValue;
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProDesc2):
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProDesc2))
                            { break; }
                            var _Result10 = WordEditHelper.WordEditCommon(aMSeniorGoodsCardSlogan.ProDesc2, aData.CommonString);
                            if (_Result10.Result)
                            {
                                aMSeniorGoodsCardSlogan.ProDesc2 = _Result10.NewValue;
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProH21):
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProH21))
                            { break; }
                            var _Result11 = WordEditHelper.WordEditCommon(aMSeniorGoodsCardSlogan.ProH21, aData.CommonString);
                            if (_Result11.Result)
                            {
                                aMSeniorGoodsCardSlogan.ProH21 = _Result11.NewValue;
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProH22):
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProH22))
                            { break; }
                            var _Result12 = WordEditHelper.WordEditCommon(aMSeniorGoodsCardSlogan.ProH22, aData.CommonString);
                            if (_Result12.Result)
                            {
                                aMSeniorGoodsCardSlogan.ProH22 = _Result12.NewValue;
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProPrice2):
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProPrice2))
                            { break; }
                            var _Result13 = WordEditHelper.WordEditCommon(aMSeniorGoodsCardSlogan.ProPrice2, aData.CommonString);
                            if (_Result13.Result)
                            {
                                aMSeniorGoodsCardSlogan.ProPrice2 = _Result13.NewValue;
                                _hasFind = true;
                            }
                            break;
                        case nameof(JW_SeniorGoodsCardSlogan.ProUrl2):
                            if (aData.IsSkipNull && String.IsNullOrEmpty(aMSeniorGoodsCardSlogan.ProUrl2))
                            { break; }
                            // ProUrl2 uses the Http variant as well, matching TargetUrl and
                            // ProUrl1.
                            var _Result14 = WordEditHelper.WordEditCommonHttp(aMSeniorGoodsCardSlogan.ProUrl2, aData.CommonString);
                            if (_Result14.Result)
                            {
                                aMSeniorGoodsCardSlogan.ProUrl2 = _Result14.NewValue;
                                _hasFind = true;
                            }
                            break;
                        // Any name outside these fifteen cases, for example one that only appears
                        // as an update column, is ignored here.
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed. Fields replaced before the exception remain on the record
                // and are reported through the return value.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // True if at least one field was replaced; the caller writes the record only then.
            return _hasFind;
        }

        #endregion
    }
}
