/*
 * Pastes senior goods window rows from one group into another and bulk-edits their URL columns.
 * ParentPaste routes a same-database copy or cut to a worker. That worker reads the old group's
 * rows through a data reader and writes one new copy per row under the target plan and group. A
 * separate entry copies rows across two databases by reading full rows from the source and
 * inserting them into the target. Every worker marks touched groups in the grid index and tree
 * edit status objects it is given, then runs RepeatValid over those groups when
 * EditorConfig.IgnoreRepeatCheck is 0. URLEdit runs URLEditFun over selected rows in parallel
 * inside one transaction and commits or rolls back the whole batch.
 */
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsWindow
    {
        #region 责任链模式节点
        /// <summary>
        /// Entry node that picks the paste worker by edit type. It opens nothing itself, so the
        /// connection and any transaction around it come from the caller. It returns false on
        /// cancel or on any exception. It returns true when the type is neither Copy nor Cut, so
        /// such a value counts as a finished step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm,  DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
             CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                // Cancellation is checked before any database work, so a cancelled command leaves
                // the tables untouched.
                if(aComm.IsCancel)
                {
                    return false;
                }
                switch (aEditType)
                {
                    case CopyCutPasteType.Copy:
                        // Copy leaves the source rows as they are; each copied row gets a new UUID
                        // in the same database.
                        return ParentPaste_Copy_SameKey(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case CopyCutPasteType.Cut:
                        // Cut copies the rows to the new group and then deletes or re-tags the
                        // originals.
                        return ParentPaste_Cut_SameUUID(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    default:
                        // Any other edit type writes nothing and still reports success to the
                        // caller.
                        return true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so the false result is the only signal the
                // caller gets.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Cut within one database. For each row of the old group, a copy with a fresh UUID is
        /// written under the new plan and group, and the original is then deleted or tagged Delete.
        /// Both the new and the old group end up in the tree status and in the repeat check, since
        /// one gained rows and the other lost them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Cut_SameUUID(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
             long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Only these six columns are read. UUID identifies the row to copy, Tag picks
                // delete or re-tag, and GroupUUID names the old group to mark.
                SqlColumn[] HashColumns = new SqlColumn[6] {
                new SqlColumn(){ ColumnName = nameof(JW_SeniorGoodsWindow.UUID), TableName = JW_SeniorGoodsWindow.TableName  },
                new SqlColumn(){ ColumnName = nameof(JW_SeniorGoodsWindow.GroupUUID), TableName = JW_SeniorGoodsWindow.TableName  },
                new SqlColumn(){ ColumnName = nameof(JW_SeniorGoodsWindow.GroupID), TableName = JW_SeniorGoodsWindow.TableName  },
                new SqlColumn(){ ColumnName = nameof(JW_SeniorGoodsWindow.PlanUUID), TableName = JW_SeniorGoodsWindow.TableName  },
                new SqlColumn(){ ColumnName = nameof(JW_SeniorGoodsWindow.PlanID), TableName = JW_SeniorGoodsWindow.TableName  },
                new SqlColumn(){ ColumnName = nameof(JW_SeniorGoodsWindow.Tag), TableName = JW_SeniorGoodsWindow.TableName  }
            };
                // Marking an original as deleted changes only its tag and timestamp.
                string[] UpdateColumns = new string[2] { nameof(JW_SeniorGoodsWindow.Tag), nameof(JW_SeniorGoodsWindow.LastUpdateTime) };
                // Used as a set of group UUIDs: key and value are equal, so repeated writes for
                // one group collapse. Example: cutting three rows from group 10 into group 20
                // leaves keys {20, 10}, and RepeatValid runs once over both.
                ConcurrentDictionary<long, long> tempgroupUUID = new ConcurrentDictionary<long, long>();
                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                // Selects every row whose GroupUUID equals the group being cut. An empty group
                // runs no writes and returns true.
                SqlWhere groupsqlWhere = iDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorGoodsWindow.GroupUUID), aOldGroupUUID);
                sqlWheres.Add(groupsqlWhere);
                using (DbCommand _Command = iDal.GetSelectCommand(aConn, sqlWheres, null, null, HashColumns))
                {
                    // The update and delete commands are built once and reused for each row with a
                    // fresh UUID parameter.
                    using (DbCommand UpdateCommand = iDal.GetUpdateCommand(aConn, 0, UpdateColumns))
                    {
                        using (DbCommand DeleteCommand = iDal.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader _DataReader = iDal.ExecuteReader(_Command))
                            {
                                // A null reader is treated like an empty result.
                                if (_DataReader != null)
                                {
                                    while (_DataReader.Read())
                                    {
                                        // Cancelling mid-loop returns false at once; rows already
                                        // handled keep their writes on this connection.
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        MSeniorGoodsWindow _Model = new MSeniorGoodsWindow();
                                        // Fills only the six listed columns of the model.
                                        ReaderToModel(_DataReader, _Model, HashColumns);

                                        // One new UUID per copied row, drawn from the generator
                                        // for this key.
                                        long SUUID = GuidFactory.GetGuid(aKey);
                                        // The copy command takes the source UUID plus the new
                                        // plan, group and UUID values.
                                        DbCommand _Update = iDal.GetCopyCommand(aConn, _Model.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, SUUID);
                                        iDal.ExecuteNonQuery(_Update);
                                        // Registers the new row under the target group in the grid
                                        // index and marks that group in the tree status.
                                        aGridAgent.Add(EDataType.SeniorGoodsWindow, aNewGroupUUID, SUUID);
                                        aTreeStatus.Add(EDataType.SeniorGoodsWindow, aNewGroupUUID);
                                        tempgroupUUID[aNewGroupUUID] = aNewGroupUUID;
                                        // Rows still tagged Add are removed from the grid index
                                        // and deleted outright. All other rows stay in the table,
                                        // tagged Delete with the current time as LastUpdateTime.
                                        if (_Model.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorGoodsWindow, _Model.UUID);
                                            iDal.SetParameter(DeleteCommand, nameof(JW_SeniorGoodsWindow.UUID), _Model.UUID);
                                            iDal.ExecuteNonQuery(DeleteCommand);
                                        }
                                        else
                                        {
                                            _Model.Tag = ETagType.Delete;
                                            _Model.LastUpdateTime = DateTime.Now;
                                            // Binds the UUID of the row to update, then Tag and
                                            // LastUpdateTime from the model.
                                            iDal.SetParameter(UpdateCommand, nameof(JW_SeniorGoodsWindow.UUID), _Model.UUID);
                                            iDal.SetParameter(UpdateCommand, _Model, UpdateColumns);
                                            iDal.ExecuteNonQuery(UpdateCommand);
                                        }
                                        // The old group is marked whichever branch ran, since it
                                        // lost the row either way.
                                        aTreeStatus.Add(EDataType.SeniorGoodsWindow, _Model.GroupUUID);
                                        tempgroupUUID[_Model.GroupUUID] = _Model.GroupUUID;
                                    }
                                }
                            }

                        }
                    }

                }
                // A cancel seen after the loop skips the repeat check and reports failure.
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Runs only when repeat checking is on and at least one row was processed.
                if (EditorConfig.IgnoreRepeatCheck == 0 && tempgroupUUID.Count > 0)
                {
                    RepeatValid(aConn, tempgroupUUID.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Copy within one database. It reads only the UUIDs of the old group's rows and writes
        /// each one as a new row with a fresh UUID under the new plan and group. Source rows are
        /// not modified, so only the target group is marked and checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Copy_SameKey(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
             long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Only UUID is needed because the copy command works from the source UUID.
                SqlColumn[] HashColumns = new SqlColumn[1] {
                new SqlColumn(){ ColumnName = nameof(JW_SeniorGoodsWindow.UUID), TableName = JW_SeniorGoodsWindow.TableName  }
            };

                // Set of affected groups; in this path it can only ever hold aNewGroupUUID.
                ConcurrentDictionary<long, long> tempgroupUUID = new ConcurrentDictionary<long, long>();

                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                SqlWhere groupsqlWhere = iDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorGoodsWindow.GroupUUID), aOldGroupUUID);
                sqlWheres.Add(groupsqlWhere);
                using (DbCommand _Command = iDal.GetSelectCommand(aConn, sqlWheres, null, null, HashColumns))
                {
                    using (DbDataReader _DataReader = iDal.ExecuteReader(_Command))
                    {
                        if (_DataReader != null)
                        {
                            while (_DataReader.Read())
                            {
                                // Same cancel behaviour as the cut path: copies already written
                                // stay in place.
                                if (aComm.IsCancel)
                                {
                                    return false;
                                }
                                MSeniorGoodsWindow _Model = new MSeniorGoodsWindow();
                                ReaderToModel(_DataReader, _Model, HashColumns);

                                // One new UUID per copied row, used both by the copy command and
                                // by the grid index entry.
                                long SUUID = GuidFactory.GetGuid(aKey);
                                DbCommand _Update = iDal.GetCopyCommand(aConn, _Model.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, SUUID);
                                iDal.ExecuteNonQuery(_Update);
                                aGridAgent.Add(EDataType.SeniorGoodsWindow, aNewGroupUUID, SUUID);
                                aTreeStatus.Add(EDataType.SeniorGoodsWindow, aNewGroupUUID);
                                // Repeated writes of the same key collapse to a single entry.
                                tempgroupUUID[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                if (aComm.IsCancel)
                {
                    return false;
                }
                // The repeat check covers just the new group, since the old one is unchanged.
                if (EditorConfig.IgnoreRepeatCheck == 0 && tempgroupUUID.Count > 0)
                {
                    RepeatValid(aConn, tempgroupUUID.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Copy between two databases. Full rows are read from the source key's database and moved
        /// to the new plan and group. Each row is prepared with the target's add defaults,
        /// URL-validated against the target key, and inserted into the target database. No rows in
        /// the source are changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
             long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Each database gets its own helper and connection. Reads go through the source;
                // inserts and the repeat check go through the target.
                DBHelper _SourceDBHelper = new DBHelper(aSourceKey);
                DBHelper _TargetDBHelper = new DBHelper(aTargetKey);
                // URL columns passed to UpdateTrackPara. ShowUrl is not among them, though it is
                // validated below.
                List<string> HashColumns = new List<string> { nameof(JW_SeniorGoodsWindow.TargetUrl), nameof(JW_SeniorGoodsWindow.Goods1Url), nameof(JW_SeniorGoodsWindow.Goods2Url), nameof(JW_SeniorGoodsWindow.Goods3Url), nameof(JW_SeniorGoodsWindow.Goods4Url) };

                // Tracking parameter key built from the default format and the target key's Key
                // value.
                string key = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key);

                ConcurrentDictionary<long, long> tempgroupUUID = new ConcurrentDictionary<long, long>();

                // One insert command on the target connection, reused for every row with new
                // parameter values.
                DbCommand _Update = iDal.GetInsertCommand(_TargetDBHelper.Conn);
                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                SqlWhere groupsqlWhere = iDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorGoodsWindow.GroupUUID), aOldGroupUUID);
                sqlWheres.Add(groupsqlWhere);
                // No column list is given, so every column is read. Each inserted row carries all
                // source values except those reset below.
                using (DbCommand _Command = iDal.GetSelectCommand(_SourceDBHelper.Conn, sqlWheres, null, null))
                {

                    using (DbDataReader _DataReader = iDal.ExecuteReader(_Command))
                    {
                        if (_DataReader != null)
                        {
                            // An empty or null result inserts nothing, and the method still
                            // returns true.
                            while (_DataReader.Read())
                            {
                                if (aComm.IsCancel)
                                {
                                    return false;
                                }
                                MSeniorGoodsWindow _Model = new MSeniorGoodsWindow();
                                ReaderToModel(_DataReader, _Model);
                                // Rehome the row under the target plan and group before defaults
                                // and validation run.
                                _Model.GroupID = aNewGroupID;
                                _Model.GroupUUID = aNewGroupUUID;
                                _Model.PlanID = aNewPlanID;
                                _Model.PlanUUID = aNewPlanUUID;
                                // SetAddDefault runs against the target key, before the model's
                                // UUID is used for the grid index below.
                                SetAddDefault(aTargetKey, _Model);
                                // Validation covers six URL columns. Its results replace stored
                                // LocalStatus entries for just these columns.
                                List<string> cols = new List<string>() { nameof(JW_SeniorGoodsWindow.TargetUrl), nameof(JW_SeniorGoodsWindow.ShowUrl), nameof(JW_SeniorGoodsWindow.Goods1Url), nameof(JW_SeniorGoodsWindow.Goods2Url), nameof(JW_SeniorGoodsWindow.Goods3Url), nameof(JW_SeniorGoodsWindow.Goods4Url) };
                                List<ValidResult> validResults = ToValid(aTargetKey, _Model, cols, true);
                                List<LocalStatusModel> localStatusModels = new List<LocalStatusModel>();
                                // Each validation failure becomes one status entry holding its
                                // column name and error code.
                                if (validResults != null && validResults.Count > 0)
                                {
                                    foreach (var validResult in validResults)
                                    {
                                        LocalStatusModel localStatusModel = new LocalStatusModel();
                                        localStatusModel.ColumnName = validResult.ColumnName;
                                        localStatusModel.ErrorCode = validResult.ErrorCode;
                                        localStatusModels.Add(localStatusModel);
                                    }
                                }
                                // LocalStatus holds a JSON list of status entries carried over
                                // from the source row.
                                List<LocalStatusModel> endLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                // Entries for the validated columns are dropped and the new
                                // failures appended; entries for other columns are kept. Example:
                                // stored [TargetUrl:e1, X:e2] plus a new Goods1Url:e3 failure
                                // gives [X:e2, Goods1Url:e3]. With no failures it gives [X:e2].
                                if (localStatusModels != null && localStatusModels.Count > 0)
                                {
                                    if (endLocalStatus == null)
                                    {
                                        // Nothing stored but new failures found: start a fresh
                                        // list for them.
                                        endLocalStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        endLocalStatus.RemoveAll(r => cols.Contains(r.ColumnName));
                                    }
                                    endLocalStatus.AddRange(localStatusModels);
                                }
                                else
                                {
                                    // No new failures: only clear the stale entries for the
                                    // validated columns.
                                    if (endLocalStatus != null)
                                    {
                                        endLocalStatus.RemoveAll(r => cols.Contains(r.ColumnName));
                                    }
                                }
                                // A missing or empty list is stored as an empty string. Example:
                                // stored [TargetUrl:e1] and no failures leaves an empty list, so
                                // LocalStatus becomes "".
                                if (endLocalStatus == null || endLocalStatus.Count == 0)
                                {
                                    _Model.LocalStatus = "";
                                }
                                else
                                {
                                    _Model.LocalStatus = JsonHelper.SerializeObject(endLocalStatus);
                                }
                                // Updates the tracking parameters of the five URL columns with the
                                // key built above, before the row is written.
                                UpdateTrackPara(aTargetKey, _Model, HashColumns, key);
                                // Binds every model value to the reused insert command.
                                iDal.SetParameter(_Update, _Model);
                                iDal.ExecuteNonQuery(_Update);
                                // The grid index gets whatever UUID the model holds after
                                // SetAddDefault.
                                aGridAgent.Add(EDataType.SeniorGoodsWindow, aNewGroupUUID, _Model.UUID);
                                aTreeStatus.Add(EDataType.SeniorGoodsWindow, aNewGroupUUID);
                                tempgroupUUID[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                if (aComm.IsCancel)
                {
                    return false;
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && tempgroupUUID.Count > 0)
                {
                    // The repeat check runs on the target connection, over the single new group.
                    RepeatValid(_TargetDBHelper.Conn, tempgroupUUID.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion

        #region 编辑器专用

        /// <summary>
        /// Applies one URL edit to every selected row inside a single transaction. Selected UUIDs
        /// are split into chunks that run in parallel on the same connection. Each changed row is
        /// written back and its group marked. Any cancel rolls the whole run back; only a run with
        /// no cancel commits both the database and the tree status.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction starts before any work, so a rollback undoes the writes of every
            // chunk.
            _DBHelper.BeginTransaction();
            // Tree status is local to this call and is committed only after the database commit.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // Tag, LastUpdateTime and LocalStatus are written along with the edited columns.
                // LocalStatus goes back with the value read from the row.
                List<string> _UpdateColumns = new List<string>() { nameof(JW_SeniorGoodsWindow.Tag), nameof(JW_SeniorGoodsWindow.LastUpdateTime), nameof(JW_SeniorGoodsWindow.LocalStatus) };
                _UpdateColumns.AddRange(aData.Coloums);
                // One timestamp for the whole run, so all rows edited together share the same
                // LastUpdateTime.
                DateTime UpdateTime = DateTime.Now;
                // Progress counts rows read, changed or not. Example: 250 selected UUIDs that all
                // exist report 1/250 up to 250/250.
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                // Shared by all chunks; once false, the other chunks stop at their next check.
                bool _TaskResult = true;
                // The UUID list is split using EditorConfig.TaskCount; each chunk is handled by
                // one call of the lambda.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aSubUuid =>
                 {
                     // Chunks that start after a cancel or stop do nothing.
                     if (aComm.IsCancel || !_TaskResult)
                     {
                         return;
                     }
                     // One select per chunk, with a contains condition over the chunk's UUIDs.
                     // UUIDs with no matching row are skipped without notice.
                     using (DbCommand _Select = iDal.GetSelectCommand(_DBHelper.Conn, new List<SqlWhere> { iDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorGoodsWindow.UUID), aSubUuid) }, null, null))
                     {
                         using (DbDataReader DataReader = iDal.ExecuteReader(_Select))
                         {
                             if (DataReader != null)
                             {
                                 while (DataReader.Read())
                                 {
                                     // Checked before each row, so a chunk already running stops
                                     // soon after a cancel or after another chunk stops the run.
                                     if (aComm.IsCancel || !_TaskResult)
                                     {
                                         return;
                                     }
                                     MSeniorGoodsWindow _Model = new MSeniorGoodsWindow();
                                     ReaderToModel(DataReader, _Model);
                                     List<SqlWhere> _UpdateWhere = new List<SqlWhere>();
                                     // Only rows that URLEditFun actually changed are written and
                                     // have their groups marked.
                                     if (URLEditFun(_Model, aData))
                                     {
                                         // Rows still tagged Add keep that tag; every other tag
                                         // becomes Update.
                                         _Model.Tag = _Model.Tag == ETagType.Add ? ETagType.Add : ETagType.Update;
                                         _Model.LastUpdateTime = UpdateTime;
                                         SqlWhere sqlWhere_1 = iDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorGoodsWindow.UUID), _Model.UUID);
                                         _UpdateWhere.Add(sqlWhere_1);
                                         // The update command is built per row and limited to this
                                         // UUID.
                                         using (DbCommand _Update = iDal.GetUpdateCommand(_DBHelper.Conn, _UpdateWhere, _UpdateColumns.ToArray()))
                                         {
                                             iDal.SetParameter(_Update, _Model, _UpdateColumns.ToArray());
                                             iDal.ExecuteNonQuery(_Update);
                                         }
                                         // The tree status object is shared by all chunks, so
                                         // additions are serialized with a lock.
                                         lock (_TreeStatus)
                                         {
                                             _TreeStatus.Add(EDataType.SeniorGoodsWindow, _Model.GroupUUID);
                                         }
                                     }
                                     // Interlocked keeps the count exact when several chunks
                                     // finish rows at the same moment.
                                     Interlocked.Add(ref _TaskCurrentCount, 1);
                                     // A cancel seen after the progress report stops the run. That
                                     // leads to a rollback once Parallel.ForEach finishes.
                                     aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                     if (aComm.IsCancel && _TaskResult)
                                     {
                                         _TaskResult = false;
                                         return;
                                     }
                                 }
                             }
                         }
                     }
                 });
                // Any cancel rolls back, even one seen after the last row.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                else
                {
                    _DBHelper.Commit();
                    // Tree status commits only once the database commit has run.
                    _TreeStatus.Commit();
                    _EditResult.Result = true;
                    return _EditResult;
                }
            }
            catch (Exception ex)
            {
                // An exception thrown inside any chunk surfaces here as an AggregateException
                // after Parallel.ForEach ends. The whole transaction is then rolled back.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // ReleaseWriter runs on every path, including the early cancel return before the
                // loop.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Applies the URL edit in aModel, in place, to each listed column of one row. Returns true
        /// if at least one column received a new value. Column names not matched by the switch are
        /// ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MSeniorGoodsWindow aSource, URLEditModel aModel)
        {
            // Stays false when every edit reports no result.
            bool change = false;
            try
            {
                // Columns are handled in list order, so a column listed twice is edited twice.
                foreach (string col in aModel.Coloums)
                {
                    switch (col)
                    {
                        case (nameof(JW_SeniorGoodsWindow.ShowUrl)):
                            // With IsSkipNull set, null or empty URLs stay as they are. Otherwise
                            // they are passed to the helper too.
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
                            {
                                break;
                            }
                            else
                            {
                                // ShowUrl uses the plain URLEdit helper, unlike the other five URL
                                // columns.
                                URLEditResult result = URLEditHelper.URLEdit(aSource.ShowUrl, aModel);
                                if (result.Result)
                                {
                                    aSource.ShowUrl = result.NewValue;
                                    change = true;
                                }
                            }
                            break;
                        // TargetUrl and the four goods URLs all go through URLEditHttp.
                        case (nameof(JW_SeniorGoodsWindow.TargetUrl)):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
                            {
                                break;
                            }
                            else
                            {
                                URLEditResult result = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                                if (result.Result)
                                {
                                    aSource.TargetUrl = result.NewValue;
                                    change = true;
                                }
                            }
                            break;
                        case (nameof(JW_SeniorGoodsWindow.Goods1Url)):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods1Url))
                            {
                                break;
                            }
                            else
                            {
                                URLEditResult result = URLEditHelper.URLEditHttp(aSource.Goods1Url, aModel);
                                if (result.Result)
                                {
                                    aSource.Goods1Url = result.NewValue;
                                    change = true;
                                }
                            }
                            break;
                        case (nameof(JW_SeniorGoodsWindow.Goods2Url)):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods2Url))
                            {
                                break;
                            }
                            else
                            {
                                URLEditResult result = URLEditHelper.URLEditHttp(aSource.Goods2Url, aModel);
                                if (result.Result)
                                {
                                    aSource.Goods2Url = result.NewValue;
                                    change = true;
                                }
                            }
                            break;
                        case (nameof(JW_SeniorGoodsWindow.Goods3Url)):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods3Url))
                            {
                                break;
                            }
                            else
                            {
                                URLEditResult result = URLEditHelper.URLEditHttp(aSource.Goods3Url, aModel);
                                if (result.Result)
                                {
                                    aSource.Goods3Url = result.NewValue;
                                    change = true;
                                }
                            }
                            break;
                        case (nameof(JW_SeniorGoodsWindow.Goods4Url)):
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Goods4Url))
                            {
                                break;
                            }
                            else
                            {
                                URLEditResult result = URLEditHelper.URLEditHttp(aSource.Goods4Url, aModel);
                                if (result.Result)
                                {
                                    aSource.Goods4Url = result.NewValue;
                                    change = true;
                                }
                            }
                            break;
                        // Other names in Coloums change nothing here, though URLEdit still adds
                        // them to its update column list.
                        default:
                            break;
                    }
                }
                return change;
            }
            catch (Exception ex)
            {
                // On an exception, edits already made to earlier columns stay on aSource and the
                // result reflects them. The caller may therefore still write a partial edit.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return change;
            }
        }
        #endregion
    }
}
