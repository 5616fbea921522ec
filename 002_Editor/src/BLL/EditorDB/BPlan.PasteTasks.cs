/*
 * Three nested task classes of BPlan each paste one batch of plan rows, chosen by a list of IDs,
 * and share one pattern: select the rows, then for each row check the failure flag and cancel
 * request, write the new row, record it in the grid, tree and tree-status factories, paste its
 * child groups through BGroup, and report progress. Cut and copy within one database clone each
 * source row under a fresh ID with a copy command. Cut then also removes the source plan or marks
 * it deleted. Cross-key copy reads full rows from a source database, adapts and validates them for
 * the target key, and inserts them into the target database. _TaskResult serves as a shared
 * success flag: any failure sets it false, and each later row or call then stops early.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using Pro.Common;
using System.Text;
using Editor.Domain.SQL.Enum;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BPlan
    {
        /// <summary>
        /// 单剪切。
        /// </summary>
        private sealed partial class CutPasteTask
        {
            /// <summary>
            /// Cuts every plan whose ID is in taskUuid. Each plan is first duplicated under a new
            /// ID together with its child groups. The original is then deleted if it was only ever
            /// added locally, or marked deleted otherwise.
            /// </summary>
            internal void ProcessCutPlans(List<long> taskUuid)
            {
                // Any exception is logged and turns _TaskResult false rather than propagating, so
                // the caller learns of failure only through that flag.
                try
                {
                    //任务线程监视
                    if (!_TaskResult)
                    {
                        //不往下执行
                        return;
                    }
                    //是否已取消
                    if (aComm.IsCancel)
                    {
                        //不往下执行。
                        return;
                    }

                    #region 查询
                    // A single contain condition selects all rows of the batch in one query; the
                    // column name comes from the string table and is reused below as the key
                    // parameter of update and delete.
                    List<SqlWhere> sqlWheres = new List<SqlWhere>()
                    {
                         planDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid)
                    };
                    #endregion

                    #region Reader
                    // The select, update and delete commands are built once per batch and reused
                    // for every row, with only their parameters changed per row.
                    using (DbCommand command = planDal.GetSelectCommand(_DBHelper.Conn, sqlWheres, null, null, _SelectColumns))
                    {
                        using (DbCommand update = planDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand delete = planDal.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                // The reader stays open while the copy, update and delete commands
                                // run on the same connection.
                                using (DbDataReader reader = planDal.ExecuteReader(command))
                                {
                                    // A null reader makes the batch a silent no-op: no rows are
                                    // pasted and progress is not advanced.
                                    if (reader != null)
                                    {
                                        // The flag and cancel checks repeat per row, so a failure
                                        // on an earlier row or a cancel request stops before the
                                        // next row; rows already processed stay written.
                                        while (reader.Read())
                                        {
                                            //任务线程监视
                                            if (!_TaskResult)
                                            {
                                                //不往下执行
                                                return;
                                            }
                                            //是否已取消
                                            if (aComm.IsCancel)
                                            {
                                                //不往下执行。
                                                return;
                                            }

                                            MPlan model = new MPlan();
                                            // Only the columns in _SelectColumns are loaded into
                                            // the model, and the update later writes back only
                                            // _UpdateColumns.
                                            ReaderToModel(reader, model, _SelectColumns);

                                            // The new ID is drawn from the generator of aKey, the
                                            // key this task pastes into.
                                            long newUUID = GuidFactory.GetGuid(aKey);

                                            // The copy command duplicates the source row under
                                            // newUUID on the same connection, so the clone is in
                                            // place before its child groups are pasted.
                                            DbCommand dgCommand= planDal.GetCopyCommand(_DBHelper.Conn, model.UUID, newUUID);
                                            planDal.ExecuteNonQuery(dgCommand);
                                            
                                            //记录网格索引
                                            _GridAgent.Add(EDataType.Plan, -1, newUUID);
                                            //记录左导航树索引
                                            _TreeAgent.Add(EDataType.Plan, -1, newUUID, 0, model.Name, EPause.enable);
                                            //左导航树状态。
                                            _TreeStatus.Add(EDataType.Plan, -1);

                                            // Child groups are pasted from the old plan ID to the
                                            // new one in Cut mode. A failure only clears
                                            // _TaskResult; this row still goes on to remove its
                                            // source, and the loop stops at the next row.
                                            if (!BGroup.ParentPaste(aComm, _DBHelper.Conn, aKey, _GridAgent, _TreeAgent, _TreeStatus, CopyCutPasteType.Cut, model.UUID, newUUID, 0))
                                            {
                                                _TaskResult = false;
                                            }

                                            // A plan tagged Add is removed outright from the
                                            // table, the grid index and the tree. Any other plan
                                            // gets the Delete tag and a fresh timestamp and stays
                                            // in the table as a marked row.
                                            if (model.Tag == ETagType.Add)
                                            {
                                                _GridAgent.Delete(EDataType.Plan, model.UUID);
                                                _TreeAgent.Remove(model.UUID);

                                                planDal.SetParameter(delete, StringTable.StringTable.GetString(27442), model.UUID);
                                                planDal.ExecuteNonQuery(delete);
                                            }
                                            else
                                            {
                                                model.Tag = ETagType.Delete;
                                                model.LastUpdateTime = DateTime.Now;

                                                planDal.SetParameter(update, StringTable.StringTable.GetString(27442), model.UUID);
                                                // The key parameter is set first, then the model's
                                                // values for _UpdateColumns, so the update touches
                                                // only those columns of the one source row.
                                                planDal.SetParameter(update, model, _UpdateColumns);
                                                planDal.ExecuteNonQuery(update);
                                            }

                                            //左导航树状态。
                                            _TreeStatus.Add(EDataType.Plan, -1);
                                            //执行完成，报告进度。
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            // Progress is counted per plan row, so _TaskTotalCount
                                            // must be counted in plan rows for the reported ratio
                                            // to reach its end.
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    //写日志
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 单复制。
        /// </summary>
        private sealed class CopyPasteTask
        {
            /// <summary>
            /// Every field is public and set by the code that builds the task; ProcessCopyPlans
            /// expects all of them to be in place before it runs.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeNodeFactory _TreeAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Must be true on entry, or ProcessCopyPlans returns without doing anything.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Columns loaded from each selected row; the copy itself is done by the copy command,
            /// so these feed only the model's ID and name.
            /// </summary>
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Passed by reference to the counter helper and reported with _TaskTotalCount after
            /// each row.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Copies every plan in taskUuid within the same database. It follows the same per-row
            /// steps as the cut path but leaves the source rows untouched.
            /// </summary>
            internal void ProcessCopyPlans(List<long> taskUuid)
            {
                try
                {
                    //任务线程监视
                    if (!_TaskResult)
                    {
                        //不往下执行
                        return;
                    }
                    //是否已取消
                    if (aComm.IsCancel)
                    {
                        //不往下执行。
                        return;
                    }

                    #region 查询
                    List<SqlWhere> sqlWheres = new List<SqlWhere>()
                    {
                         planDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid)
                    };
                    #endregion

                    #region Reader
                    using (DbCommand command = planDal.GetSelectCommand(_DBHelper.Conn, sqlWheres, null, null, _SelectColumns))
                    {
                        // Unlike the cut path, no update or delete command is needed, because the
                        // source rows are only read.
                        using (DbDataReader reader = planDal.ExecuteReader(command))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    //任务线程监视
                                    if (!_TaskResult)
                                    {
                                        //不往下执行
                                        return;
                                    }
                                    //是否已取消
                                    if (aComm.IsCancel)
                                    {
                                        //不往下执行。
                                        return;
                                    }

                                    MPlan model = new MPlan();
                                    ReaderToModel(reader, model, _SelectColumns);

                                    long newUUID = GuidFactory.GetGuid(aKey);

                                    // Clones the source row under newUUID before its child groups
                                    // are pasted to it.
                                    DbCommand dgCommand = planDal.GetCopyCommand(_DBHelper.Conn, model.UUID, newUUID);
                                    planDal.ExecuteNonQuery(dgCommand);

                                    //记录网格索引
                                    _GridAgent.Add(EDataType.Plan, -1, newUUID);
                                    //记录左导航树索引
                                    _TreeAgent.Add(EDataType.Plan, -1, newUUID, 0, model.Name, EPause.enable);

                                    // Copy mode pastes the child groups under the new plan. A
                                    // failure clears the flag, which stops the loop at the next
                                    // row.
                                    if (!BGroup.ParentPaste(aComm, _DBHelper.Conn, aKey, _GridAgent, _TreeAgent, _TreeStatus, CopyCutPasteType.Copy, model.UUID, newUUID, 0))
                                    {
                                        _TaskResult = false;
                                    }

                                    //左导航树状态。
                                    _TreeStatus.Add(EDataType.Plan, -1);
                                    //执行完成，报告进度。
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    //写日志
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 双跨库复制。
        /// </summary>
        private sealed class CopyAcrossKeysTask
        {
            public TaskCommand aComm;
            /// <summary>
            /// Inserts go through the target connection, and the select reads from the source
            /// connection.
            /// </summary>
            public DBHelper _TargetDBHelper;
            public DBHelper _SourceDBHelper;
            public DBKey aKey;
            /// <summary>
            /// aData.Key is the source key and aKey the target key; both are passed to the
            /// negative-word mapping and the group paste.
            /// </summary>
            public CopyCutPasteModel aData;
            public GridIndexFactory _GridAgent;
            public TreeNodeFactory _TreeAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Copies plans from another key's database into this one. Each row is read whole,
            /// reset with the target's add defaults, adapted and validated, then inserted.
            /// </summary>
            internal void ProcessCopyPlansToKey(List<long> taskUuid)
            {
                try
                {
                    //任务线程监视
                    if (!_TaskResult)
                    {
                        //不往下执行
                        return;
                    }
                    //是否已取消
                    if (aComm.IsCancel)
                    {
                        //不往下执行。
                        return;
                    }

                    // One insert command on the target connection is reused for every row, with
                    // its parameters set from each model.
                    DbCommand insert = planDal.GetInsertCommand(_TargetDBHelper.Conn);

                    #region 查询
                    List<SqlWhere> sqlWheres = new List<SqlWhere>()
                    {
                     planDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid)
                    };
                    #endregion

                    #region Reader
                    // Passing null columns here and to ReaderToModel loads every column, since the
                    // whole row is re-inserted rather than copied in place.
                    using (DbCommand command = planDal.GetSelectCommand(_SourceDBHelper.Conn, sqlWheres, null, null, null))
                    {
                        using (DbDataReader reader = planDal.ExecuteReader(command))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    //任务线程监视
                                    if (!_TaskResult)
                                    {
                                        //不往下执行
                                        return;
                                    }
                                    //是否已取消
                                    if (aComm.IsCancel)
                                    {
                                        //不往下执行。
                                        return;
                                    }

                                    MPlan model = new MPlan();
                                    ReaderToModel(reader, model, null);
                                    // SetAddDefault is applied with the target key; the model's
                                    // UUID and ID are then used as the new row's identity in the
                                    // grid and tree.
                                    SetAddDefault(aKey, model);

                                    // Negative and exact-negative words are mapped from the source
                                    // key to the target key. The counts are recomputed from the
                                    // mapped text, not copied from the source.
                                    model.Negative = GetNegativeWord(aData.Key, model.Negative, aKey);
                                    model.ExactNegative = GetNegativeWord(aData.Key, model.ExactNegative, aKey);
                                    model.NegativeCount = GetNegativeCount(model.Negative);
                                    model.ExactNegativeCount = GetNegativeCount(model.ExactNegative);

                                    // Validation runs against the target key. Each error is kept
                                    // as a column name and error code pair, so a row that fails
                                    // validation is still inserted, carrying its errors.
                                    List<ValidResult> valids = ToValid(aKey, model, null, true);
                                    List<LocalStatusModel> statuss = null;
                                    if (valids != null && valids.Count > 0)
                                    {
                                        statuss = new List<LocalStatusModel>();
                                        foreach (ValidResult valid in valids)
                                        {
                                            LocalStatusModel status = new LocalStatusModel();
                                            status.ColumnName = valid.ColumnName;
                                            status.ErrorCode = valid.ErrorCode;
                                            statuss.Add(status);
                                        }
                                    }
                                    // With no validation errors LocalStatus becomes an empty
                                    // string rather than an empty JSON list. For example, two
                                    // errors become a serialized list of two status objects.
                                    if (statuss == null || statuss.Count == 0)
                                    {
                                        model.LocalStatus = string.Empty;
                                    }
                                    else
                                    {
                                        model.LocalStatus = JsonHelper.SerializeObject(statuss);
                                    }

                                    planDal.SetParameter(insert, model);
                                    planDal.ExecuteNonQuery(insert);

                                    //记录网格索引
                                    _GridAgent.Add(EDataType.Plan, -1, model.UUID);
                                    //记录左导航树索引
                                    _TreeAgent.Add(EDataType.Plan, -1, model.UUID, model.ID, model.Name, EPause.enable);

                                    // The string-table column is read from the source row and
                                    // passed as the parent ID whose groups are pasted under the
                                    // newly inserted plan.
                                    long aParentId = MyConvert.ToLong(reader[StringTable.StringTable.GetString(27442)]);
                                    // Groups are pasted across keys from the source ID to the new
                                    // model.UUID. A false result clears the flag and ends the loop
                                    // at the next row.
                                    if (!BGroup.ParentPaste_Copy_DiffKey(aComm, aKey, aData.Key, _GridAgent, _TreeAgent, _TreeStatus, aParentId, model.UUID, 0))
                                    {
                                        _TaskResult = false;
                                    }

                                    //左导航树状态。
                                    _TreeStatus.Add(EDataType.Plan, -1);
                                    //执行完成，报告进度。
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    //写日志
                    LogContext.GetLogger().Print.Error(ex);
                    // Logged failures leave rows already inserted in the target in place; only the
                    // flag reports that the batch failed.
                    _TaskResult = false;
                }
            }
        }
    }
}
