/*
 * Moves or duplicates SeniorSupremeGoods rows under a new plan and group, and applies bulk URL and
 * word edits to selected rows. Pastes within one database go through ParentPasteCutCore or
 * ParentPasteCopyCore. These read rows of the source group, and a DAL copy command clones each row
 * under a newly requested UUID. ParentPaste_Copy_DiffKey instead reads full rows from one
 * database, revalidates them and inserts them into another. Every paste path records touched
 * groups in the caller's grid index and tree status agents and, unless configuration turns it off,
 * ends with a duplicate check over those groups. URLEdit and WordReplace open one transaction,
 * split the selected UUIDs into chunks handled in parallel by a worker object, then commit or roll
 * back based on cancellation and the workers' shared flag; URLEditFun rewrites the URL fields of a
 * single model.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高端精品数据表（业务层）
    /// </summary>
    public partial class BSeniorSupremeGoods
    {
        #region 负责数据库复制
        /// <summary>
        /// 负责数据库复制
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPasteCutCore(Editor.Domain.Common.TaskCommand aComm, DbConnection aConn, Domain.Common.DBKey aKey,
            Factory.GridIndexFactory aGridAgent, Factory.TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // Cut-paste within one database: each row of aOldGroupUUID is cloned into the new plan
            // and group, then taken out of its source group, and groups on both sides are queued
            // for the duplicate check. It returns false on cancellation or on any exception, which
            // is logged. The method itself undoes nothing it has already written.
            try
            {
                //取消判断
                if (aComm.IsCancel)
                {
                    // Cancelled before any query runs: nothing has been read or written yet.
                    return false;
                }
                //需要查询的列
                Domain.SQL.Model.SqlColumn[] selectColumns = new Domain.SQL.Model.SqlColumn[]
                {
                    new Domain.SQL.Model.SqlColumn
                    {
                        // The reader returns only these six columns, and the same array is given
                        // to ReaderToModel to map them onto the model.
                        ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344),
                        TableName = Domain.EditorDB.JW_SeniorSupremeGoods.TableName
                    },
                    new Domain.SQL.Model.SqlColumn
                    {
                        ColumnName =lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122762),
                        TableName = Domain.EditorDB.JW_SeniorSupremeGoods.TableName
                    },
                    new Domain.SQL.Model.SqlColumn
                    {
                        ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928),
                        TableName = Domain.EditorDB.JW_SeniorSupremeGoods.TableName
                    },
                    new Domain.SQL.Model.SqlColumn
                    {
                        ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782),
                        TableName = Domain.EditorDB.JW_SeniorSupremeGoods.TableName
                    },
                    new Domain.SQL.Model.SqlColumn
                    {
                        ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910),
                        TableName = Domain.EditorDB.JW_SeniorSupremeGoods.TableName
                    },
                    new Domain.SQL.Model.SqlColumn
                    {
                        ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
                        TableName = Domain.EditorDB.JW_SeniorSupremeGoods.TableName
                    }
                };
                //需要更新的列
                string[] updateColumns = new string[]
                {
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762)
                };
                //需要进行重复验证的组集合
                ConcurrentDictionary<long, long> repeatGroups = new ConcurrentDictionary<long, long>();
                // The selection uses a single equality condition on aOldGroupUUID, so exactly the
                // rows of the source group are visited.
                List<Domain.SQL.Model.SqlWhere> wheres = new List<Domain.SQL.Model.SqlWhere>();
                //source分组
                Domain.SQL.Model.SqlWhere where = DAL.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And,
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), aOldGroupUUID);
                wheres.Add(where);

                //查询数据
                using (DbCommand selectCmd = DAL.GetSelectCommand(aConn, wheres, null, null, selectColumns))
                {
                    // The update and delete commands are built once, outside the row loop. For
                    // each row only their parameters are rebound before they execute.
                    using (DbCommand updateCmd = DAL.GetUpdateCommand(aConn, 0, updateColumns))
                    {
                        // The nested using blocks dispose all three commands and the reader when
                        // the loop ends, and also on the early return after cancellation.
                        using (DbCommand deleteCmd = DAL.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader reader = DAL.ExecuteReader(selectCmd))
                            {
                                // With a null reader no row is handled; repeatGroups stays empty,
                                // RepeatValid is skipped and the method returns true.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        //取消判断
                                        if (aComm.IsCancel)
                                        {
                                            // Cancelling mid-loop returns at once; rows copied and
                                            // removed in earlier iterations stay as written.
                                            return false;
                                        }
                                        //读取.source数据
                                        Domain.EditorDB.MSeniorSupremeGoods model = new Domain.EditorDB.MSeniorSupremeGoods();
                                        // A fresh model per row, so no value carries over from the
                                        // previous row.
                                        ReaderToModel(reader, model, selectColumns);
                                        //试算guid
                                        long newUuid = Factory.GuidFactory.GetGuid(aKey);
                                        //新增
                                        DbCommand copyCmd = DAL.GetCopyCommand(aConn, model.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, newUuid);
                                        // The clone comes from the command built from the source
                                        // row's UUID and the new plan, group and row identifiers;
                                        // apart from UUID, the loaded columns are not passed to
                                        // it. A new command object is made for every row.
                                        DAL.ExecuteNonQuery(copyCmd);
                                        //要重新生成行索引
                                        aGridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorSupremeGoods, aNewGroupUUID, newUuid);
                                        aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorSupremeGoods, aNewGroupUUID);
                                        // repeatGroups works as a set: key and value are both the
                                        // group UUID, so adding the same group once per row keeps
                                        // one entry. Cutting three rows from group 7 into group 9
                                        // leaves {9, 7}, and RepeatValid is called once with both.
                                        repeatGroups[aNewGroupUUID] = aNewGroupUUID;
                                        //复制生成副本
                                        if (model.Tag == Domain.CommEnum.ETagType.Add)
                                        {
                                            // A source row whose Tag is Add is removed outright:
                                            // its grid index entry is dropped and the delete
                                            // command runs with the row's UUID as its key
                                            // parameter.
                                            aGridAgent.Delete(Editor.Domain.CommEnum.EDataType.SeniorSupremeGoods, model.UUID);
                                            DAL.SetParameter(deleteCmd, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                            DAL.ExecuteNonQuery(deleteCmd);
                                        }
                                        //修改
                                        else
                                        {
                                            // Any other Tag keeps the row but marks it Delete with
                                            // the current time. These two assignments must come
                                            // before the SetParameter call that copies the
                                            // updateColumns values from the model, or the update
                                            // would write the old values.
                                            model.Tag = Domain.CommEnum.ETagType.Delete;
                                            model.LastUpdateTime = DateTime.Now;
                                            DAL.SetParameter(updateCmd, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                            DAL.SetParameter(updateCmd, model, updateColumns);
                                            DAL.ExecuteNonQuery(updateCmd);
                                        }
                                        //修改父分组值
                                        aTreeStatus.Add(Domain.CommEnum.EDataType.SeniorSupremeGoods, model.GroupUUID);
                                        // The source group lost a row, so it is also marked in the
                                        // tree status and checked for duplicates.
                                        repeatGroups[model.GroupUUID] = model.GroupUUID;
                                    }
                                }
                            }
                        }
                    }
                }
                //取消判断
                if (aComm.IsCancel)
                {
                    // A cancel after the loop skips the duplicate check and reports false, even
                    // though every row has already been moved.
                    return false;
                }
                //开始重复验证
                if (Domain.Config.EditorConfig.IgnoreRepeatCheck == 0)
                {
                    // An IgnoreRepeatCheck of 0 turns the check on and any other value skips it.
                    // The Count test avoids calling RepeatValid when the source group had no rows.
                    if (repeatGroups.Count > 0)
                    {
                        // The check runs on aConn, the same connection that carried the copies,
                        // deletes and updates above.
                        RepeatValid(aConn, repeatGroups.Keys.ToList());
                    }
                }
                // True only means the loop finished without cancellation or exception; an empty
                // source group also returns true.
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Any exception from the queries, the agents or RepeatValid ends here and is
                // reported as false.
                return false;
            }
        }
        #endregion

        #region 负责数据库复制
        /// <summary>
        /// 负责数据库复制
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPasteCopyCore(Editor.Domain.Common.TaskCommand aComm, DbConnection aConn, Domain.Common.DBKey aKey,
            Factory.GridIndexFactory aGridAgent, Factory.TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // Copy-paste within one database: the same clone step as the cut path, but the source
            // rows stay untouched, so only the target group is tracked and checked.
            try
            {
                //取消判断
                if (aComm.IsCancel)
                {
                    return false;
                }
                //需要查询的列
                Domain.SQL.Model.SqlColumn[] selectColumns = new Domain.SQL.Model.SqlColumn[]
                {
                    new Domain.SQL.Model.SqlColumn
                    {
                        // Only one column is read: the one the cut path binds to the row's UUID as
                        // its key. That is enough here, because the clone is built from model.UUID
                        // and the new identifiers alone.
                        ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344),
                        TableName = Domain.EditorDB.JW_SeniorSupremeGoods.TableName
                    }
                };
                //需要进行重复验证的组集合
                ConcurrentDictionary<long, long> repeatGroups = new ConcurrentDictionary<long, long>();
                List<Domain.SQL.Model.SqlWhere> wheres = new List<Domain.SQL.Model.SqlWhere>();
                //source分组
                Domain.SQL.Model.SqlWhere where = DAL.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And,
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), aOldGroupUUID);
                wheres.Add(where);

                //查询数据
                using (DbCommand selectCmd = DAL.GetSelectCommand(aConn, wheres, null, null, selectColumns))
                {
                    using (DbDataReader reader = DAL.ExecuteReader(selectCmd))
                    {
                        // A null reader leaves repeatGroups empty, so the method returns true
                        // without writing anything.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                //取消判断
                                if (aComm.IsCancel)
                                {
                                    // Rows cloned before the cancel stay in the target group.
                                    return false;
                                }
                                //读取.source数据
                                Domain.EditorDB.MSeniorSupremeGoods model = new Domain.EditorDB.MSeniorSupremeGoods();
                                ReaderToModel(reader, model, selectColumns);
                                //试算guid
                                long newUuid = Factory.GuidFactory.GetGuid(aKey);
                                //新增
                                DbCommand copyCmd = DAL.GetCopyCommand(aConn, model.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, newUuid);
                                // A new UUID is requested from GuidFactory for each row, and the
                                // row is cloned under it with the new plan and group values.
                                DAL.ExecuteNonQuery(copyCmd);
                                //要重新生成行索引
                                aGridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorSupremeGoods, aNewGroupUUID, newUuid);
                                aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorSupremeGoods, aNewGroupUUID);
                                // Only the target group enters the set; pasting five rows into
                                // group 9 leaves {9}.
                                repeatGroups[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                //取消判断
                if (aComm.IsCancel)
                {
                    // The duplicate check is skipped on a late cancel, although all clones are
                    // already written.
                    return false;
                }
                //开始重复验证
                if (Domain.Config.EditorConfig.IgnoreRepeatCheck == 0)
                {
                    if (repeatGroups.Count > 0)
                    {
                        RepeatValid(aConn, repeatGroups.Keys.ToList());
                    }
                }
                // True covers an empty source group as well as a full copy.
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // The exception is logged and false is returned; clones already inserted are not
                // removed here.
                return false;
            }
        }
        #endregion

        #region 父节点粘贴(复制)(不同数据库版本使用）
        /// <summary>
        /// 父节点粘贴(复制)(不同数据库版本使用）
        /// </summary>
        /// <param name="aComm">任务命令体</param>
        /// <param name="aTargetKey">目标数据库Key</param>
        /// <param name="aSourceKey">数据来源数据库Key</param>
        /// <param name="aGridAgent">行索引缓存代理</param>
        /// <param name="aTreeStatus">树状结构状态代理</param>
        /// <param name="aOldGroupUUID">数据提供分组，来源分组</param>
        /// <param name="aNewPlanUUID">方案UUID</param>
        /// <param name="aNewPlanID">方案ID</param>
        /// <param name="aNewGroupUUID">分组UUID</param>
        /// <param name="aNewGroupID">分组ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(Domain.Common.TaskCommand aComm, Domain.Common.DBKey aTargetKey, Domain.Common.DBKey aSourceKey,
            Factory.GridIndexFactory aGridAgent, Factory.TreeEditStatusFactory aTreeStatus, long aOldGroupUUID,
            long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // Copy-paste across two databases: rows of aOldGroupUUID are read in full from the
            // source key and re-keyed to the new plan and group. Each row then gets add-time
            // defaults for the target key, is revalidated, and is inserted alone into the target,
            // whose connection also runs the duplicate check.
            try
            {
                //取消判断
                if (aComm.IsCancel)
                {
                    // Cancelled before either database helper is created.
                    return false;
                }
                //来源数据库操作对象
                Factory.DBHelper sourceDb = new Factory.DBHelper(aSourceKey);
                //目标数据库操作对象
                Factory.DBHelper targetDb = new Factory.DBHelper(aTargetKey);
                //规则验证时默认跳过的列
                List<string> skipColumns = new List<string>
                {
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258),
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(510),
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(616)
                };
                //默认跟踪参数
                string trackPara = string.Format(Domain.Config.DafaultValueConfig.DefaultXLPara, aTargetKey.Key);
                //需要重复验证的分组
                ConcurrentDictionary<long, long> repeatGroups = new ConcurrentDictionary<long, long>();
                //新增
                DbCommand insertCmd = DAL.GetInsertCommand(targetDb.Conn);
                // skipColumns holds three of the four names later used as validColumns and is
                // passed only to UpdateTrackPara. trackPara is formatted once from DefaultXLPara
                // and the target key, so every inserted row gets the same value.
                List<Domain.SQL.Model.SqlWhere> wheres = new List<Domain.SQL.Model.SqlWhere>();
                //source分组
                Domain.SQL.Model.SqlWhere where = DAL.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And,
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), aOldGroupUUID);
                wheres.Add(where);
                // No column list is given here, and ReaderToModel is also called with null,
                // because the row is rebuilt in the target from the model rather than cloned by a
                // command.
                using (DbCommand selectCmd = DAL.GetSelectCommand(sourceDb.Conn, wheres, null, null))
                {
                    using (DbDataReader reader = DAL.ExecuteReader(selectCmd))
                    {
                        // A null reader means no inserts, an empty repeatGroups and a true result.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                //取消判断
                                if (aComm.IsCancel)
                                {
                                    // Rows already inserted into the target remain there after a
                                    // cancel.
                                    return false;
                                }
                                //读取.source数据
                                Domain.EditorDB.MSeniorSupremeGoods model = new Domain.EditorDB.MSeniorSupremeGoods();
                                // Plan and group are replaced right after reading, so everything
                                // below (defaults, validation, track update, insert) sees the new
                                // plan and group values.
                                ReaderToModel(reader, model, null);
                                //修改关键值
                                model.GroupID = aNewGroupID;
                                model.GroupUUID = aNewGroupUUID;
                                model.PlanID = aNewPlanID;
                                model.PlanUUID = aNewPlanUUID;
                                //保存之前
                                string localStatus = model.LocalStatus;
                                // SetAddDefault runs after the re-keying, so the target key's
                                // defaults apply to the moved row. model.UUID is read only later,
                                // when the row is inserted and added to the grid index.
                                SetAddDefault(aTargetKey, model);
                                //规则验证
                                List<string> validColumns = new List<string>
                                {
                                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258),
                                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(240),
                                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(510),
                                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(616)
                                };
                                //规则验证
                                List<Domain.Error.ValidResult> validResults = ToValid(aTargetKey, model, validColumns, true);
                                // newStatus receives one column/error-code pair per validation
                                // result; a null or empty validResults leaves it empty.
                                List<Editor.Domain.Common.LocalStatusModel> newStatus = new List<Domain.Common.LocalStatusModel>();
                                List<Editor.Domain.Common.LocalStatusModel> oldStatus;
                                //把本次规则验证的结构进行转换
                                if (validResults != null && validResults.Count > 0)
                                {
                                    foreach (Domain.Error.ValidResult result in validResults)
                                    {
                                        Domain.Common.LocalStatusModel status = new Domain.Common.LocalStatusModel();
                                        status.ColumnName = result.ColumnName;
                                        status.ErrorCode = result.ErrorCode;
                                        newStatus.Add(status);
                                    }
                                }
                                //反序列化原来的错误记录
                                oldStatus = Domain.Common.JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(model.LocalStatus);
                                // Merge rule: records for the checked columns are replaced by this
                                // run's results, and records for other columns are kept. If the
                                // stored list has entries for checked column A and unchecked
                                // column B, and validation reports A again, the result holds B
                                // plus the new A.
                                if (newStatus != null && newStatus.Count > 0)//有错误的情况
                                {
                                    //原来的记录为空，直接赋值
                                    if (oldStatus == null)
                                    {
                                        // When nothing was stored before, the new errors become
                                        // the whole list.
                                        oldStatus = new List<Domain.Common.LocalStatusModel>();
                                    }
                                    //移除掉跳过验证的列
                                    else
                                    {
                                        // Dropping every old record for a checked column before
                                        // appending means each such column carries only the errors
                                        // found in this run, with no duplicates from the source
                                        // row.
                                        oldStatus.RemoveAll(m => validColumns.Contains(m.ColumnName));
                                    }
                                    //写入新的结果
                                    oldStatus.AddRange(newStatus);
                                }
                                else if (oldStatus != null)//没有错误的情况
                                {
                                    // When this row has no new errors, the old records of the
                                    // columns checked here are dropped, as they now validate
                                    // cleanly; records of other columns stay.
                                    oldStatus.RemoveAll(m => validColumns.Contains(m.ColumnName));
                                }
                                //临时写法，防止空记录的时候写入成null字符串
                                if (oldStatus == null || oldStatus.Count == 0)
                                {
                                    // Both a missing list and one emptied by the removals end up
                                    // as an empty string. For example, old records only for
                                    // checked columns plus a clean validation give "".
                                    localStatus = "";
                                }
                                else
                                {
                                    localStatus = Domain.Common.JsonHelper.SerializeObject(oldStatus);
                                }
                                // The merged status is stored on the model before UpdateTrackPara
                                // and the insert read it.
                                model.LocalStatus = localStatus;
                                //保存时跟踪参数更新
                                UpdateTrackPara(aTargetKey, model, skipColumns, trackPara);
                                //新增单条数据
                                DAL.SetParameter(insertCmd, model);
                                // insertCmd is built once on the target connection before the loop
                                // and rebound with the whole model for each row.
                                DAL.ExecuteNonQuery(insertCmd);
                                //要重新生成行索引
                                aGridAgent.Add(Domain.CommEnum.EDataType.SeniorSupremeGoods, aNewGroupUUID, model.UUID);
                                //分组等情况变化
                                aTreeStatus.Add(Domain.CommEnum.EDataType.SeniorSupremeGoods, aNewGroupUUID);
                                //需要验证的分组
                                repeatGroups[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                //取消判断
                if (aComm.IsCancel)
                {
                    // A late cancel skips the duplicate check; the inserted rows stay in the
                    // target.
                    return false;
                }
                //开始重复验证
                if (Domain.Config.EditorConfig.IgnoreRepeatCheck == 0)
                {
                    // Same switch as the other paste paths: 0 runs the check, anything else skips
                    // it.
                    if (repeatGroups.Count > 0)
                    {
                        // The check runs against the target connection, where the pasted rows now
                        // live.
                        RepeatValid(targetDb.Conn, repeatGroups.Keys.ToList());
                    }
                }
                // True means every source row was handled without cancellation or exception.
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Any failure while reading, validating, inserting or checking is logged and
                // reported as false.
                return false;
            }
        }
        #endregion

        #region URL批量修改
        /// <summary>
        /// URL批量修改
        /// </summary>
        /// <param name="aComm">事务命令体</param>
        /// <param name="aKey">数据库Key</param>
        /// <param name="aSelectedUuid">需要修改的UUID集</param>
        /// <param name="aData">修改模型</param>
        /// <returns>执行结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Domain.Common.AdvEditResult URLEdit(Domain.Common.TaskCommand aComm, Domain.Common.DBKey aKey,
            List<long> aSelectedUuid, Domain.Common.URLEditModel aData)
        {
            //数据库操作类
            URLEditScope scope = new URLEditScope();
            // One scope is shared by every parallel batch: the command, the edit model, the key,
            // the single DBHelper whose transaction opens here, the tree status agent, and the
            // result object returned to the caller.
            scope.aComm = aComm;
            scope.aData = aData;
            scope.aKey = aKey;
            scope._DBHelper = new Factory.DBHelper(scope.aKey);
            // The transaction starts before the try block; every chunk writes through this one
            // helper, so a single commit or rollback covers all of them.
            scope._DBHelper.BeginTransaction();
            scope._TreeStatus = new Factory.TreeEditStatusFactory(scope.aKey);
            scope._EditResult = new Domain.Common.AdvEditResult();
            try
            {
                URLEditBatch batch = new URLEditBatch();
                batch.Scope = scope;
                //取消判断
                if (batch.Scope.aComm.IsCancel)
                {
                    // An early cancel returns false before any work. No rollback or commit is
                    // issued, but the finally block still releases the writer.
                    batch.Scope._EditResult.Result = false;
                    return batch.Scope._EditResult;
                }
                //需要修改的列配置
                batch._UpdateColumns = new List<string>
                {
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736),
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762)
                };
                // The three fixed columns come first and the user's chosen columns follow, so each
                // row update writes the fixed ones plus the edited URL fields.
                batch._UpdateColumns.AddRange(batch.Scope.aData.Coloums);
                //统一的更新日期
                batch._UpdateTime = DateTime.Now;
                //任务条数
                batch._TaskTotalCount = aSelectedUuid.Count;
                batch._TaskCurrentCount = 0;
                // _TaskResult starts true and is read once all chunks finish; a false value rolls
                // everything back. SplitCollectionsByPer cuts aSelectedUuid into chunks sized by
                // TaskCount, and Parallel.ForEach returns only after each chunk has gone through
                // UrlEditBatch. A null aSelectedUuid throws on Count and goes to the catch block.
                batch._TaskResult = true;
                //处理业务
                Parallel.ForEach(Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Domain.Config.EditorConfig.TaskCount), batch.UrlEditBatch);
                //取消判断
                if (batch.Scope.aComm.IsCancel || !batch._TaskResult)
                {
                    // Cancellation or a failed chunk rolls back the whole transaction, so no
                    // chunk's edits survive. Otherwise the database commits first and the tree
                    // status after it, so tree notifications follow committed data.
                    batch.Scope._DBHelper.Rollback();
                    batch.Scope._EditResult.Result = false;
                    return batch.Scope._EditResult;
                }
                //提交事务
                batch.Scope._DBHelper.Commit();
                //树状通知
                batch.Scope._TreeStatus.Commit();
                // Success is reported only after both commits have returned.
                batch.Scope._EditResult.Result = true;
                return batch.Scope._EditResult;
            }
            catch (Exception ex)
            {
                // Any exception, including one from a parallel chunk, rolls back the transaction,
                // is logged and yields a false result.
                scope._DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                scope._EditResult.Result = false;
                return scope._EditResult;
            }
            finally
            {
                // ReleaseWriter runs on every exit from the try block: early cancel, rollback,
                // commit or exception.
                scope._DBHelper.ReleaseWriter();
            }
        }
        #endregion

        #region URL批量修改
        /// <summary>
        /// URL批量修改
        /// </summary>
        /// <param name="aSource">字段值来源</param>
        /// <param name="aModel">修改模型</param>
        /// <returns>执行结果,true=有修改了</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLEditFun(Domain.EditorDB.MSeniorSupremeGoods aSource,
            Domain.Common.URLEditModel aModel)
        {
            //是否真正修改了
            bool changed = false;
            // Rewrites URL fields of aSource in place for each requested column and reports
            // whether any field got a new value. Names in Coloums that match none of the four
            // branches are ignored. The ShowUrl branch calls URLEditHelper.URLEdit, and the three
            // other branches call URLEditHttp.
            try
            {
                foreach (string column in aModel.Coloums)
                {
                    //修改ShowUrl
                    if (column == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(240))
                    {
                        //是否跳过空处理
                        if (aModel.IsSkipNull)
                        {
                            // With IsSkipNull set, a null or empty field is left as is and never
                            // passed to the helper. Without it, the helper also receives empty
                            // values.
                            if (string.IsNullOrEmpty(aSource.ShowUrl))
                            {
                                continue;
                            }
                        }
                        //URL链接操作
                        Domain.Common.URLEditResult result = Domain.Common.URLEditHelper.URLEdit(aSource.ShowUrl, aModel);
                        // A false Result from the helper leaves the field untouched and does not
                        // count as a change.
                        if (result.Result == false)
                        {
                            continue;
                        }
                        // changed only turns true, so one rewritten column is enough for a true
                        // result.
                        changed = true;
                        aSource.ShowUrl = result.NewValue;
                    }
                    //修改TargetUrl
                    else if (column == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258))
                    {
                        //是否跳过空处理
                        if (aModel.IsSkipNull)
                        {
                            // Same skip rule as above, applied to TargetUrl.
                            if (string.IsNullOrEmpty(aSource.TargetUrl))
                            {
                                continue;
                            }
                        }
                        //URL链接操作,HTTP前缀
                        Domain.Common.URLEditResult result = Domain.Common.URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                        if (result.Result == false)
                        {
                            continue;
                        }
                        changed = true;
                        // Only a successful helper result overwrites the field.
                        aSource.TargetUrl = result.NewValue;
                    }
                    //修改ProUrl1
                    else if (column == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(510))
                    {
                        //是否跳过空处理
                        if (aModel.IsSkipNull)
                        {
                            // Same skip rule, applied to ProUrl1.
                            if (string.IsNullOrEmpty(aSource.ProUrl1))
                            {
                                continue;
                            }
                        }
                        //URL链接操作,HTTP前缀
                        Domain.Common.URLEditResult result = Domain.Common.URLEditHelper.URLEditHttp(aSource.ProUrl1, aModel);
                        if (result.Result == false)
                        {
                            continue;
                        }
                        changed = true;
                        aSource.ProUrl1 = result.NewValue;
                    }
                    //修改ProUrl2
                    else if (column == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(616))
                    {
                        //是否跳过空处理
                        if (aModel.IsSkipNull)
                        {
                            // Same skip rule, applied to ProUrl2.
                            if (string.IsNullOrEmpty(aSource.ProUrl2))
                            {
                                continue;
                            }
                        }
                        //URL链接操作,HTTP前缀
                        Domain.Common.URLEditResult result = Domain.Common.URLEditHelper.URLEditHttp(aSource.ProUrl2, aModel);
                        if (result.Result == false)
                        {
                            continue;
                        }
                        changed = true;
                        aSource.ProUrl2 = result.NewValue;
                    }
                }

            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. Fields rewritten before it stay
                // changed on aSource, and changed still reports them: if the first column is
                // rewritten and the second throws, the result is true.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // The caller gets false when no requested column was actually rewritten.
            return changed;
        }
        #endregion

        #region 单词替换
        /// <summary>
        /// 单词替换
        /// </summary>
        /// <param name="aComm">事务命令体</param>
        /// <param name="aKey">数据库Key</param>
        /// <param name="aSelectedUuid">需要修改的UUID集</param>
        /// <param name="aData">修改模型</param>
        /// <returns>执行结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Domain.Common.AdvEditResult WordReplace(Domain.Common.TaskCommand aComm, Domain.Common.DBKey aKey,
            List<long> aSelectedUuid, Domain.Common.WordReplaceEditModel aData)
        {
            //数据库操作类
            WordReplaceContext scope = new WordReplaceContext();
            // Set up like URLEdit, with one more shared member: a grid index agent that is
            // committed only for backup edits.
            scope.aComm = aComm;
            scope.aData = aData;
            scope.aKey = aKey;
            scope._DBHelper = new Factory.DBHelper(scope.aKey);
            // One transaction covers every parallel chunk; it is opened before the try block.
            scope._DBHelper.BeginTransaction();
            // The grid index agent and the tree status agent are built from the same key as the
            // database helper.
            scope._GridAgent = new Factory.GridIndexFactory(scope.aKey);
            scope._TreeStatus = new Factory.TreeEditStatusFactory(scope.aKey);
            scope._EditResult = new Domain.Common.AdvEditResult();
            try
            {
                WordReplaceWorker batch = new WordReplaceWorker();
                batch.Context = scope;
                //取消判断
                if (batch.Context.aComm.IsCancel)
                {
                    // An early cancel returns false before the regex is built; the finally block
                    // still releases the writer.
                    batch.Context._EditResult.Result = false;
                    return batch.Context._EditResult;
                }
                //需要修改的列配置
                batch._UpdateColumns = new List<string>
                {
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736),
                    lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762)
                };
                // The three fixed columns come first and the user's chosen columns follow, so each
                // row update writes both.
                batch._UpdateColumns.AddRange(batch.Context.aData.Coloums);
                //正则表达式准备
                batch._Regex = null;
                // Escaping makes the find text match literally: "a.b" becomes a pattern that
                // matches only "a.b", not "axb". A null FindString makes Regex.Escape throw, which
                // the catch turns into a rollback and a false result.
                string pattern = Regex.Escape(batch.Context.aData.FindString);
                // IgnoreCase is the starting value, so an option not handled below keeps a
                // case-insensitive, unwrapped pattern.
                RegexOptions options = RegexOptions.IgnoreCase;
                switch (batch.Context.aData.ROpt)
                {
                    case Domain.CommEnum.EWordReplaceOpt.Normal:
                        // Normal matches case-sensitively, with no wrapping.
                        options = RegexOptions.None;
                        break;
                    case Domain.CommEnum.EWordReplaceOpt.FullWord:
                        {
                            // Whole-word modes wrap the user text in fixed prefix and suffix
                            // strings. The find text itself is escaped above, so it matches
                            // literally.
                            pattern = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(4778) + pattern + lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(4688);
                            break;
                        }
                    case Domain.CommEnum.EWordReplaceOpt.NVFullWord:
                        {
                            // NVFullWord uses the same wrapping as FullWord but matches
                            // case-sensitively; FullWord keeps the IgnoreCase default.
                            options = RegexOptions.None;
                            pattern = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(4778) + pattern + lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(4688);
                            break;
                        }
                    case Domain.CommEnum.EWordReplaceOpt.IgnoreCase:
                        // IgnoreCase sets the same value the default already holds.
                        options = RegexOptions.IgnoreCase;
                        break;
                }
                //正则表达式
                batch._Regex = new Regex(pattern, options);
                //统一的更新日期
                batch._UpdateTime = DateTime.Now;
                //任务条数
                batch._TaskTotalCount = aSelectedUuid.Count;
                batch._TaskCurrentCount = 0;
                // The regex is built once and shared by every chunk. Chunks come from
                // SplitCollectionsByPer with TaskCount, and Parallel.ForEach returns only after
                // every chunk has run batch.Execute. _TaskResult starts true and is read
                // afterwards.
                batch._TaskResult = true;
                //处理业务
                Parallel.ForEach(Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Domain.Config.EditorConfig.TaskCount), batch.Execute);
                //取消判断
                if (batch.Context.aComm.IsCancel || !batch._TaskResult)
                {
                    // Cancellation or a failed chunk rolls back the whole transaction, so no
                    // replacements survive.
                    batch.Context._DBHelper.Rollback();
                    batch.Context._EditResult.Result = false;
                    return batch.Context._EditResult;
                }
                //提交事务
                batch.Context._DBHelper.Commit();
                //要重新生成行索引
                if (batch.Context.aData.NeedBackup)
                {
                    // When NeedBackup is false, the grid index agent is created but never
                    // committed. The database commit comes first, so the index is only committed
                    // after the data is in place.
                    batch.Context._GridAgent.Commit();
                }
                //树状通知
                batch.Context._TreeStatus.Commit();
                // The tree status is committed last, and the result turns true only after all
                // commits.
                batch.Context._EditResult.Result = true;
                return batch.Context._EditResult;
            }
            catch (Exception ex)
            {
                // Any exception, including one from a parallel chunk or the regex setup, rolls
                // back, is logged and yields false.
                scope._DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                scope._EditResult.Result = false;
                return scope._EditResult;
            }
            finally
            {
                // The writer is released on every exit from the try block, including the early
                // cancel return.
                scope._DBHelper.ReleaseWriter();
            }
        }
        #endregion
    }
}
