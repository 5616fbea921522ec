/*
 * Implements delete, restore, delete-and-re-add and find-and-replace on phone rows in the JW_Phone
 * table. Delete, DeleteReAdd and WordReplace each own a DBHelper transaction, a GridIndexFactory
 * and a TreeEditStatusFactory. Each splits the selected UUIDs with TaskSplitHelper and runs a
 * context worker over the chunks with Parallel.ForEach. It then commits the database before the
 * grid index and tree status, or rolls back on cancel, a false task result or an exception. The
 * Parent* methods work on every phone of one group through a connection, grid agent and tree
 * status supplied by the caller, and never commit. Most paths collect the touched group UUIDs and
 * pass them to RepeatValid unless EditorConfig.IgnoreRepeatCheck is nonzero.
 */
namespace Editor.BLL.EditorDB
{
    using App.Logging;
    using Editor.BLL.Factory;
    using Editor.DalInterface.EditorDB;
    using Editor.Domain.CommEnum;
    using Editor.Domain.Common;
    using Editor.Domain.Config;
    using Editor.Domain.EditorDB;
    using Editor.Domain.SQL.Model;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;

    public partial class BPhone
    {
        /// <summary>
        /// Walks every phone whose GroupUUID equals aUUID on the caller's connection. A row tagged
        /// Add loses its grid index entry and is deleted outright, while any other row goes through
        /// the restore command. Nothing is committed here. False means cancel or a logged
        /// exception, and the caller decides whether to commit or roll back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Only UUID, GroupUUID and Tag are read, which are the model fields the loop below
                // uses.
                SqlColumn[] _SelectColumns = new SqlColumn[] { 
                    new SqlColumn { ColumnName = "UUID", TableName = JW_Phone.TableName }, new SqlColumn { ColumnName = "GroupUUID", TableName = JW_Phone.TableName }, new SqlColumn { ColumnName = "Tag", TableName = JW_Phone.TableName }
                 };
                // Used as a set, with GroupUUID as both key and value. The query fixes GroupUUID
                // to aUUID, so it ends with at most one key.
                ConcurrentDictionary<long, long> dictionary = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere item = phoneAccess.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "GroupUUID", aUUID);
                _Wheres.Add(item);
                using (DbCommand command = phoneAccess.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
                {
                    // The restore and delete commands are built once before the loop. Each row
                    // only sets its UUID parameter and executes them again.
                    using (DbCommand command2 = phoneAccess.GetRestoreCommand(aConn, 0L))
                    {
                        using (DbCommand command3 = phoneAccess.GetDeleteCommand(aConn, 0L))
                        {
                            using (DbDataReader reader = phoneAccess.ExecuteReader(command))
                            {
                                // With a null reader no rows are processed, the dictionary stays
                                // empty, RepeatValid is skipped and the method still returns true.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // Cancel is checked per row. Changes already made for
                                        // earlier rows stay on the caller's connection, for the
                                        // caller to commit or roll back.
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        MPhone dominModel = new MPhone();
                                        ReaderToModel(reader, dominModel, _SelectColumns);
                                        if (dominModel.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.Phone, dominModel.UUID);
                                            phoneAccess.SetParameter(command3, "UUID", dominModel.UUID);
                                            phoneAccess.ExecuteNonQuery(command3);
                                        }
                                        else
                                        {
                                            phoneAccess.SetParameter(command2, "UUID", dominModel.UUID);
                                            phoneAccess.ExecuteNonQuery(command2);
                                        }
                                        // Repeated rows of the same group collapse to one
                                        // dictionary key, but tree status is still told once per
                                        // row.
                                        dictionary[dominModel.GroupUUID] = dominModel.GroupUUID;
                                        aTreeStatus.Add(EDataType.Phone, dominModel.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }
                // RepeatValid runs only when duplicate checking is enabled (setting 0) and at
                // least one row was read.
                if ((EditorConfig.IgnoreRepeatCheck == 0) && (dictionary.Count > 0))
                {
                    RepeatValid(aConn, dictionary.Keys.ToList<long>());
                }
                return true;
            }
            catch (Exception exception)
            {
                // The exception is logged and swallowed, so the caller sees only false.
                LogContext.GetLogger().Print.Error(exception);
                return false;
            }
        }

        /// <summary>
        /// Deletes the selected phones in one transaction. Everything ApplyDelete needs is stored
        /// on the shared DeleteContext before Parallel.ForEach, because the workers reach that
        /// state only through this single instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DeleteContext class2;
            class2 = new DeleteContext();
            class2.aComm = aComm;
            class2._DBHelper = new DBHelper(aKey);
            class2._DBHelper.BeginTransaction();
            class2._GridAgent = new GridIndexFactory(aKey);
            class2._TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (class2.aComm.IsCancel)
                {
                    return false;
                }
                class2._SelectColumns = new SqlColumn[] { new SqlColumn { ColumnName = "UUID", TableName = JW_Phone.TableName }, new SqlColumn { ColumnName = "GroupUUID", TableName = JW_Phone.TableName }, new SqlColumn { ColumnName = "Tag", TableName = JW_Phone.TableName } };
                class2._UpdateColumns = new string[] { "Tag", "LastUpdateTime" };
                // A ConcurrentDictionary because the context is shared by the parallel workers.
                // Its keys are read after the loop for RepeatValid.
                class2._ParentDic = new ConcurrentDictionary<long, long>();
                // Progress counters. For example, a selection of 250 UUIDs gives a total of 250
                // and a current count starting at 0.
                class2._TaskTotalCount = aSelectUuids.Count;
                class2._TaskCurrentCount = 0;
                // Starts true. After the loop, a false value sends the method down the rollback
                // path.
                class2._TaskResult = true;
                // Parallel.ForEach blocks until every chunk has finished, so the checks below see
                // the combined outcome of all workers.
                Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), new Action<List<long>>(class2.ApplyDelete));
                // RepeatValid runs on the transaction's connection before the outcome is decided,
                // so it happens even when the rollback below follows.
                if ((EditorConfig.IgnoreRepeatCheck == 0) && (class2._ParentDic.Count > 0))
                {
                    RepeatValid(class2._DBHelper.Conn, class2._ParentDic.Keys.ToList<long>());
                }
                if (class2.aComm.IsCancel || !class2._TaskResult)
                {
                    class2._DBHelper.Rollback();
                    return false;
                }
                // The database commits first. The grid index and tree status are committed only
                // after that, and neither is committed on the rollback paths.
                class2._DBHelper.Commit();
                class2._GridAgent.Commit();
                class2._TreeStatus.Commit();
                return true;
            }
            catch (Exception exception)
            {
                class2._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(exception);
                return false;
            }
            finally
            {
                // The writer is released on every path, including the early cancel return before
                // the try body's work. That return neither commits nor rolls back; the release
                // here rolls the transaction back.
                class2._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Marks every phone of group aUUID as deleted on the caller's connection. Add-tagged rows
        /// are removed from the grid index and deleted. Other rows get Tag Delete and the current
        /// time through the update command. No commit happens here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ParentSoftDelete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[] { 
                    new SqlColumn { ColumnName = "UUID", TableName = JW_Phone.TableName }, new SqlColumn { ColumnName = "GroupUUID", TableName = JW_Phone.TableName }, new SqlColumn { ColumnName = "Tag", TableName = JW_Phone.TableName }
                 };
                // These columns are the ones the update command writes and the model overload of
                // SetParameter fills.
                string[] _UpdateColumns = new string[] { "Tag", "LastUpdateTime" };
                ConcurrentDictionary<long, long> dictionary = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere item = phoneAccess.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "GroupUUID", aUUID);
                _Wheres.Add(item);
                using (DbCommand command = phoneAccess.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
                {
                    using (DbCommand command2 = phoneAccess.GetUpdateCommand(aConn, 0L, _UpdateColumns))
                    {
                        using (DbCommand command3 = phoneAccess.GetDeleteCommand(aConn, 0L))
                        {
                            using (DbDataReader reader = phoneAccess.ExecuteReader(command))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        MPhone dominModel = new MPhone();
                                        ReaderToModel(reader, dominModel, _SelectColumns);
                                        if (dominModel.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.Phone, dominModel.UUID);
                                            phoneAccess.SetParameter(command3, "UUID", dominModel.UUID);
                                            phoneAccess.ExecuteNonQuery(command3);
                                        }
                                        else
                                        {
                                            dominModel.Tag = ETagType.Delete;
                                            // Each row gets its own DateTime.Now, unlike
                                            // WordReplace, which stamps a whole run with one time.
                                            dominModel.LastUpdateTime = DateTime.Now;
                                            // The UUID parameter is set first, then the model
                                            // overload supplies the Tag and LastUpdateTime values
                                            // named in _UpdateColumns.
                                            phoneAccess.SetParameter(command2, "UUID", dominModel.UUID);
                                            phoneAccess.SetParameter(command2, dominModel, _UpdateColumns);
                                            phoneAccess.ExecuteNonQuery(command2);
                                        }
                                        dictionary[dominModel.GroupUUID] = dominModel.GroupUUID;
                                        aTreeStatus.Add(EDataType.Phone, dominModel.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }
                // The key collected is the group just processed, so RepeatValid receives at most
                // aUUID.
                if ((EditorConfig.IgnoreRepeatCheck == 0) && (dictionary.Count > 0))
                {
                    RepeatValid(aConn, dictionary.Keys.ToList<long>());
                }
                if ((EditorConfig.IgnoreRepeatCheck == 0) && (dictionary.Count > 0))
                {
                    RepeatValid(aConn, dictionary.Keys.ToList<long>());
                }
                return true;
            }
            catch (Exception exception)
            {
                LogContext.GetLogger().Print.Error(exception);
                return false;
            }
        }

        /// <summary>
        /// Runs ApplyDeleteReAdd over chunks of the selection in one transaction. Unlike Delete, it
        /// keeps no parent dictionary and calls no RepeatValid. aKey is kept on the context, where
        /// the workers can read it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DeleteReAddContext class2;
            class2 = new DeleteReAddContext();
            class2.aComm = aComm;
            class2.aKey = aKey;
            class2._DBHelper = new DBHelper(class2.aKey);
            class2._DBHelper.BeginTransaction();
            class2._GridAgent = new GridIndexFactory(class2.aKey);
            class2._TreeStatus = new TreeEditStatusFactory(class2.aKey);
            try
            {
                if (class2.aComm.IsCancel)
                {
                    return false;
                }
                // The plan UUID column is read too, so each row can be copied into its own plan
                // and group.
                class2._SelectColumns = new SqlColumn[] { new SqlColumn { ColumnName = "UUID", TableName = JW_Phone.TableName }, new SqlColumn { ColumnName = "PlanUUID", TableName = JW_Phone.TableName }, new SqlColumn { ColumnName = "GroupUUID", TableName = JW_Phone.TableName }, new SqlColumn { ColumnName = "Tag", TableName = JW_Phone.TableName } };
                class2._UpdateColumns = new string[] { "Tag", "LastUpdateTime" };
                class2._TaskTotalCount = aSelectUuids.Count;
                class2._TaskCurrentCount = 0;
                class2._TaskResult = true;
                Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), new Action<List<long>>(class2.ApplyDeleteReAdd));
                // Same outcome rule as Delete: cancel or a false task result rolls back, and the
                // grid and tree changes are then not committed.
                if (class2.aComm.IsCancel || !class2._TaskResult)
                {
                    class2._DBHelper.Rollback();
                    return false;
                }
                class2._DBHelper.Commit();
                class2._GridAgent.Commit();
                class2._TreeStatus.Commit();
                return true;
            }
            catch (Exception exception)
            {
                class2._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(exception);
                return false;
            }
            finally
            {
                class2._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// For every phone in aOldGroupUUID, runs the delete-re-add command with a fresh id under
        /// aNewPlanUUID and aNewGroupUUID, and adds that id to the grid index under the new group.
        /// The old row is then handled as in ParentSoftDelete. The caller's connection carries all
        /// the work, and nothing is committed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn { ColumnName = "UUID", TableName = JW_Phone.TableName }, new SqlColumn { ColumnName = "GroupUUID", TableName = JW_Phone.TableName }, new SqlColumn { ColumnName = "Tag", TableName = JW_Phone.TableName } };
                string[] _UpdateColumns = new string[] { "Tag", "LastUpdateTime" };
                // Keys are old group UUIDs, and the filter fixes them to aOldGroupUUID, so at most
                // one key is stored.
                ConcurrentDictionary<long, long> dictionary = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere item = phoneAccess.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "GroupUUID", aOldGroupUUID);
                _Wheres.Add(item);
                using (DbCommand command = phoneAccess.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
                {
                    using (DbCommand command2 = phoneAccess.GetUpdateCommand(aConn, 0L, _UpdateColumns))
                    {
                        using (DbCommand command3 = phoneAccess.GetDeleteCommand(aConn, 0L))
                        {
                            using (DbDataReader reader = phoneAccess.ExecuteReader(command))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        MPhone dominModel = new MPhone();
                                        ReaderToModel(reader, dominModel, _SelectColumns);
                                        // One fresh id per row, drawn for aKey. The command and
                                        // the grid entry below both use it.
                                        long guid = GuidFactory.GetGuid(aKey);
                                        // Built inside the loop because the ids differ per row,
                                        // unlike the update and delete commands, which are reused.
                                        DbCommand command4 = phoneAccess.GetDeleteReAddCommand(aConn, dominModel.UUID, aNewPlanUUID, 0L, aNewGroupUUID, 0L, guid);
                                        phoneAccess.ExecuteNonQuery(command4);
                                        aGridAgent.Add(EDataType.Phone, aNewGroupUUID, guid);
                                        // The old row is treated exactly as in ParentSoftDelete:
                                        // Add-tagged rows are deleted, and the rest are tagged
                                        // Delete.
                                        if (dominModel.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.Phone, dominModel.UUID);
                                            phoneAccess.SetParameter(command3, "UUID", dominModel.UUID);
                                            phoneAccess.ExecuteNonQuery(command3);
                                        }
                                        else
                                        {
                                            dominModel.Tag = ETagType.Delete;
                                            dominModel.LastUpdateTime = DateTime.Now;
                                            phoneAccess.SetParameter(command2, "UUID", dominModel.UUID);
                                            phoneAccess.SetParameter(command2, dominModel, _UpdateColumns);
                                            phoneAccess.ExecuteNonQuery(command2);
                                        }
                                        // Only the old group is recorded. The new group is not
                                        // passed to tree status or RepeatValid here.
                                        dictionary[dominModel.GroupUUID] = dominModel.GroupUUID;
                                        aTreeStatus.Add(EDataType.Phone, dominModel.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }
                if ((EditorConfig.IgnoreRepeatCheck == 0) && (dictionary.Count > 0))
                {
                    RepeatValid(aConn, dictionary.Keys.ToList<long>());
                }
                return true;
            }
            catch (Exception exception)
            {
                LogContext.GetLogger().Print.Error(exception);
                return false;
            }
        }

        /// <summary>
        /// Runs the replacement over the column names in aWordReplaceEdit.Coloums, but only "Num"
        /// is acted on, and other names are passed over. Returns true when WordEditHelper reports a
        /// change. An exception is logged and the flag as it stood is returned, so a change made
        /// before the failure still counts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ReplaceWordsInRow(MPhone aData, Regex aRegex, WordReplaceEditModel aWordReplaceEdit)
        {
            bool flag = false;
            aRegex.ToString();
            string replaceString = aWordReplaceEdit.ReplaceString;
            try
            {
                foreach (string str2 in aWordReplaceEdit.Coloums)
                {
                    if (str2 == "Num")
                    {
                        WordEditResult result = WordEditHelper.WordEditReplace(aData.Num, replaceString, aRegex);
                        if (result.Result)
                        {
                            // The model is changed in place. Persisting it is left to the caller.
                            aData.Num = result.NewValue;
                            flag = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogContext.GetLogger().Print.Error(exception);
            }
            return flag;
        }

        /// <summary>
        /// Find-and-replace over the selected phones in one transaction, returning an AdvEditResult
        /// whose Result mirrors the outcome. Inputs sit on UpdateEditContext, while run state lives
        /// on a RegexUpdatePhoneTask, whose ApplyRegexUpdate runs in parallel over chunks and
        /// reaches the inputs through task.Context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            UpdateEditContext class2;
            class2 = new UpdateEditContext();
            class2.aComm = aComm;
            class2.aData = aData;
            class2.aKey = aKey;
            class2._DBHelper = new DBHelper(class2.aKey);
            class2._DBHelper.BeginTransaction();
            class2._GridAgent = new GridIndexFactory(class2.aKey);
            class2._TreeStatus = new TreeEditStatusFactory(class2.aKey);
            class2._EditResult = new AdvEditResult();
            try
            {
                RegexUpdatePhoneTask task = new RegexUpdatePhoneTask();
                task.Context = class2;
                if (class2.aComm.IsCancel)
                {
                    // A cancel before any work returns Result false. The writer is still released
                    // in finally.
                    class2._EditResult.Result = false;
                    return class2._EditResult;
                }
                task._UpdateColumns = new List<string> { "Tag", "LastUpdateTime" };
                // NeedRepeat decides from the edited column names whether the duplicate key is
                // affected.
                task._NeedRepeat = NeedRepeat(class2.aData.Coloums);
                // Repeat (the repeat key) is written whenever the duplicate check applies or a
                // backup is requested. Otherwise only the tag, the timestamps and the edited columns are
                // updated.
                if (task._NeedRepeat || class2.aData.NeedBackup)
                {
                    task._UpdateColumns.Add("Repeat");
                }
                // Example: Coloums ["Num"] with the repeat check or a backup gives Tag,
                // LastUpdateTime, Repeat, Num. Without either, it gives Tag, LastUpdateTime, Num.
                task._UpdateColumns.AddRange(class2.aData.Coloums);
                task._ParentDic = new ConcurrentDictionary<long, long>();
                task._Regex = null;
                string pattern = class2.aData.FindString;
                RegexOptions options = RegexOptions.IgnoreCase;
                // There is no default branch, so an unlisted option keeps the unescaped pattern
                // with IgnoreCase.
                switch (class2.aData.ROpt)
                {
                    case EWordReplaceOpt.NVFullWord:
                        // NVFullWord keeps the find text as a live pattern but matches
                        // case-sensitively. FullWord is the same pattern with IgnoreCase.
                        options = RegexOptions.None;
                        break;

                    case EWordReplaceOpt.IgnoreCase:
                        // Regex.Escape makes the regex engine read the find text literally, so
                        // characters like '.', '+' or '(' in a phone number match themselves.
                        // IgnoreCase keeps the default IgnoreCase and Normal drops it.
                        pattern = Regex.Escape(pattern);
                        break;

                    case EWordReplaceOpt.Normal:
                        options = RegexOptions.None;
                        pattern = Regex.Escape(pattern);
                        break;

                    case EWordReplaceOpt.FullWord:
                        options = RegexOptions.IgnoreCase;
                        break;
                }
                // One Regex is built and shared by every worker. An invalid pattern from a
                // FullWord or NVFullWord option throws here, and the catch below rolls back and
                // returns Result false.
                task._Regex = new Regex(pattern, options);
                // A single timestamp for the whole run, so every updated row gets the same
                // LastUpdateTime.
                task._UpdateTime = DateTime.Now;
                task._TaskTotalCount = aSelectedUuid.Count;
                task._TaskCurrentCount = 0;
                task._TaskResult = true;
                Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new Action<List<long>>(task.ApplyRegexUpdate));
                // RepeatValid runs only when the Repeat column was in the update list, duplicate
                // checking is enabled and at least one parent was collected.
                if ((task._NeedRepeat || class2.aData.NeedBackup) && ((EditorConfig.IgnoreRepeatCheck == 0) && (task._ParentDic.Count > 0)))
                {
                    RepeatValid(class2._DBHelper.Conn, task._ParentDic.Keys.ToList<long>());
                }
                if (class2.aComm.IsCancel || !task._TaskResult)
                {
                    class2._DBHelper.Rollback();
                    class2._EditResult.Result = false;
                    return class2._EditResult;
                }
                class2._DBHelper.Commit();
                // The grid index is committed only for backup runs. Without a backup, its pending
                // changes are not committed by this method, while tree status always is.
                if (class2.aData.NeedBackup)
                {
                    class2._GridAgent.Commit();
                }
                class2._TreeStatus.Commit();
                class2._EditResult.Result = true;
                return class2._EditResult;
            }
            catch (Exception exception)
            {
                class2._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(exception);
                class2._EditResult.Result = false;
                // The exception is logged, not rethrown. Callers see only Result false on the
                // returned object.
                return class2._EditResult;
            }
            finally
            {
                class2._DBHelper.ReleaseWriter();
            }
        }
    }
}
