using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHeaderAtlas
    {
        #region 移除后恢复

        /// <summary>
        /// 移除后恢复
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aUUID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentRestore(
            TaskCommand aComm,
            DbConnection aConn,
            DBKey aKey,
            GridIndexFactory aGridAgent,
            TreeEditStatusFactory aTreeStatus,
            long aUUID)
        {
            // Works on the caller's connection, grid agent and tree status, and never commits or
            // rolls back. On cancel or on an error it returns false and leaves the rows already
            // changed to the caller's transaction. Every sheet whose group UUID equals aUUID is
            // read, whatever its tag.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] selectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID  ,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.GroupUUID  ,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag  ,TableName = JW_SeniorHeaderAtlas.TableName},
                };

                var parentDic = new ConcurrentDictionary<long, long>();

                List<SqlWhere> sqlWheres = new List<SqlWhere>();

                var where = dal.GetWhereEqual(
                  ESqlConnectionSign.And,
                  Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.GroupUUID,
                  aUUID);

                sqlWheres.Add(where);

                using (DbCommand selCmd = dal.GetSelectCommand(
                    aConn,
                    sqlWheres,
                    null,
                    null,
                    selectColumns))
                {
                    using (DbCommand undeleteCmd = dal.GetRestoreCommand(
                        aConn,
                        0))
                    {
                        using (DbCommand deleteCmd = dal.GetDeleteCommand(
                            aConn,
                            0))
                        {
                            // If no reader is returned, nothing is changed, the duplicate check is
                            // skipped and the method returns true.
                            using (DbDataReader reader = dal.ExecuteReader(selCmd))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // Cancel is checked before each row. Returning from here
                                        // disposes the reader and all three commands on the way
                                        // out.
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }

                                        MSeniorHeaderAtlas data = new MSeniorHeaderAtlas();
                                        ReaderToModel(reader, data, selectColumns);

                                        // Restoring does not bring back C-tagged rows. They are
                                        // deleted and dropped from the grid index, and only rows
                                        // with any other tag go through the restore command.
                                        if (data.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorAtlas, data.UUID);

                                            // The delete and restore commands are built once and
                                            // rebound to each row's UUID before they execute.
                                            dal.SetParameter(deleteCmd, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, data.UUID);
                                            dal.ExecuteNonQuery(deleteCmd);
                                        }
                                        else
                                        {
                                            dal.SetParameter(undeleteCmd, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, data.UUID);
                                            dal.ExecuteNonQuery(undeleteCmd);
                                        }

                                        // Key and value are both the group UUID, so repeated
                                        // groups collapse into one entry.
                                        parentDic[data.GroupUUID] = data.GroupUUID;

                                        aTreeStatus.Add(EDataType.SeniorAtlas, data.GroupUUID);

                                    }
                                }
                            }
                        }
                    }
                }

                // The duplicate check runs only when the setting is Valid and at least one row was
                // read. An empty group skips it.
                if (EditorConfig.IgnoreRepeatCheck == (int)EIgnoreRepeatType.Valid && parentDic.Count > 0)
                {
                    RepeatValid(aConn, parentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }

        }
        #endregion 移除后恢复

#if HEADERATLAS_LATLNG_TABLE
        // Delete selects from the table 经纬度图面 (经纬度图面UUID/经纬度图组UUID), which no part holds, through a
        // command-text data layer (SQLiteHelper.ListToStr, ISeniorHeaderAtlas.GetDeleteCommandText/
        // GetUpdateCommandText, TaskParallel.ReportProgress) that no part holds; nothing calls it.
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSelectUuids"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            #region 对象声明
            // The transaction begins before the try block, so every return path passes through the
            // finally below.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            SqlColumn[] _SelectColumns = null;
            string[] _UpdateColumns = null;
            ConcurrentDictionary<long, long> _ParentDic = null;
            int _TaskTotalCount = 0;
            int _TaskCurrentCount = 0;
            Boolean _TaskResult = true;
             
            #endregion 对象声明

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                #region 对象实例化

                _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID  ,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.GroupUUID  ,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag  ,TableName = JW_SeniorHeaderAtlas.TableName},
                };
                _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.LastUpdateTime };
                _ParentDic = new ConcurrentDictionary<long, long>();
                _TaskTotalCount = aSelectUuids.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;

                #endregion 对象实例化

                #region 数据层查询数据

                // The ids are split into batches by EditorConfig.TaskCount. Every batch creates
                // its commands on the same _DBHelper, so all writes belong to the one transaction
                // begun above.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), ids =>
                {
                    // The IN list is built from long values only. An id that is no longer in the
                    // table simply yields no row.
                    string lSqlId = SQLiteHelper.ListToStr<long>(ids, true, ",");
                    string sql = "select 经纬度图面UUID,经纬度图组UUID,Tag from 经纬度图面 where 经纬度图面UUID in (" + lSqlId + ")";

                    using (DbCommand cmd = _DBHelper.CreateCommand(sql))
                    {
                        using (DbCommand deleteCmd = _DBHelper.CreateCommand(dal.GetDeleteCommandText()))
                        {
                            using (DbDataReader reader = dal.ExecuteReader(cmd))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            // Returning here ends only this batch.
                                            // Parallel.ForEach keeps running the other batches, so
                                            // this flag is what makes the check after the loop
                                            // roll the whole transaction back.
                                            _TaskResult = false;
                                            return;
                                        }

                                        MSeniorHeaderAtlas data = new MSeniorHeaderAtlas();
                                        ReaderToModel(reader, data, _SelectColumns);

                                        // A C-tagged row is removed outright and dropped from the
                                        // grid index. Every other row stays in the table and is
                                        // tagged D with the current local time.
                                        if (data.Tag == ETagType.Add)
                                        {
                                            _GridAgent.Delete(EDataType.SeniorAtlas, data.UUID);
                                            dal.SetParameter(deleteCmd, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, data.UUID);
                                            dal.ExecuteNonQuery(deleteCmd);
                                        }
                                        else
                                        {
                                            data.Tag = ETagType.Delete;
                                            data.LastUpdateTime = DateTime.Now;

                                            using (DbCommand updtaeCmd = _DBHelper.CreateCommand(dal.GetUpdateCommandText(_UpdateColumns)))
                                            {
                                                dal.SetParameter(updtaeCmd, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, data.UUID);
                                                dal.SetParameter(updtaeCmd, data, _UpdateColumns);
                                                dal.ExecuteNonQuery(updtaeCmd);
                                            }
                                        }

                                        // The dictionary serves as a set shared by all batches:
                                        // key and value are both the group UUID. A group with many
                                        // sheets therefore reaches RepeatValid only once.
                                        _ParentDic[data.GroupUUID] = data.GroupUUID;

                                        _TreeStatus.Add(EDataType.SeniorAtlas, data.GroupUUID);
                                    }
                                }
                            }
                        }
                    }

                    // Interlocked.Add returns the running total after this batch, so each report
                    // shows all work done so far, not this batch's own share. With 1000 ids, a
                    // batch that brings the total to 400 reports 400 * 100 / 1000 = 40.
                    // Multiplying before dividing keeps whole percents, and the product must fit
                    // in an int.
                    TaskParallel.ReportProgress<TaskCommand>(aComm, (Interlocked.Add(ref _TaskCurrentCount, ids.Count) * 100) / _TaskTotalCount, null);
                });

                #endregion 数据层查询数据

                // This runs inside the open transaction and before the cancel check, on the same
                // connection. It therefore sees this run's uncommitted deletes and tag changes.
                if (EditorConfig.IgnoreRepeatCheck == (int)EIgnoreRepeatType.Valid && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // A cancel seen only after the loop also rolls back, so no batch's deletes or tag
                // changes survive a cancelled run.
                if (aComm.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database commits first. The grid index and tree edit status are committed
                // only after that succeeds, so on a rollback or an exception neither of them is
                // committed.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // An exception thrown inside any batch reaches here wrapped in an
                // AggregateException once Parallel.ForEach ends, and the whole transaction is
                // rolled back.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // This runs on every exit. That includes the early cancel return, which happens
                // after BeginTransaction has already been called.
                _DBHelper.ReleaseWriter();
            }
        }
#endif


        #region 上级图组删除

        /// <summary>
        /// 上级图组删除
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aUUID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ParentDelete(
            TaskCommand aComm,
            DbConnection aConn,
            DBKey aKey,
            GridIndexFactory aGridAgent,
            TreeEditStatusFactory aTreeStatus,
            long aUUID)
        {
            // Works on the caller's connection and agents and never commits or rolls back. A false
            // result leaves the partial work to the caller. All sheets under aUUID are read, so
            // rows already tagged D get tagged D again with a new LastUpdateTime.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] selectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID  ,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.GroupUUID  ,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag  ,TableName = JW_SeniorHeaderAtlas.TableName},
                };
                string[] updateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.LastUpdateTime };

                var parentDic = new ConcurrentDictionary<long, long>();

                List<SqlWhere> sqlWheres = new List<SqlWhere>();

                var where = dal.GetWhereEqual(
                  ESqlConnectionSign.And,
                  Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.GroupUUID,
                  aUUID);

                sqlWheres.Add(where);

                using (DbCommand selCmd = dal.GetSelectCommand(
                    aConn,
                    sqlWheres,
                    null,
                    null,
                    selectColumns))
                {
                    using (DbCommand updateCmd = dal.GetUpdateCommand(aConn, 0, updateColumns))
                    {
                        using (DbCommand deleteCmd = dal.GetDeleteCommand(
                          aConn,
                          0))
                        {
                            using (DbDataReader reader = dal.ExecuteReader(selCmd))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }

                                        MSeniorHeaderAtlas data = new MSeniorHeaderAtlas();
                                        ReaderToModel(reader, data, selectColumns);

                                        // This follows the same rule as Delete: C-tagged rows are
                                        // removed together with their grid entry, and the others
                                        // are tagged D.
                                        if (data.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorAtlas, data.UUID);

                                            dal.SetParameter(deleteCmd, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, data.UUID);
                                            dal.ExecuteNonQuery(deleteCmd);
                                        }
                                        else
                                        {
                                            data.Tag = ETagType.Delete;
                                            data.LastUpdateTime = DateTime.Now;

                                            dal.SetParameter(updateCmd, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, data.UUID);
                                            dal.SetParameter(updateCmd, data, updateColumns);
                                            dal.ExecuteNonQuery(updateCmd);
                                        }

                                        parentDic[data.GroupUUID] = data.GroupUUID;

                                        aTreeStatus.Add(EDataType.SeniorAtlas, data.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }

                if (EditorConfig.IgnoreRepeatCheck == (int)EIgnoreRepeatType.Valid && parentDic.Count > 0)
                {
                    RepeatValid(aConn, parentDic.Keys.ToList());
                }

                if (EditorConfig.IgnoreRepeatCheck == (int)EIgnoreRepeatType.Valid && parentDic.Count > 0)
                {
                    RepeatValid(aConn, parentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion 上级图组删除

        #region 删除再添加
#if HEADERATLAS_ADDTYPE
        // DeleteReAdd reads the C_AddType/C_AddRelaType columns, which no part holds, through a command-text data
        // layer (SQLiteHelper.ListToStr, ISeniorHeaderAtlas.GetDeleteCommandText/GetUpdateCommandText,
        // TaskParallel.ReportProgress) that no part holds; nothing calls it.

        /// <summary>
        /// 删除再添加
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectUuids"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(
            TaskCommand aComm,
            DBKey aKey,
            List<long> aSelectUuids)
        {
            #region 对象声明
            // The transaction begins before the try block, and ReleaseWriter in the finally covers
            // every return.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            SqlColumn[] _SelectColumns = null;
            string[] _UpdateColumns = null;
            int _TaskTotalCount = 0;
            int _TaskCurrentCount = 0;
            Boolean _TaskResult = true;
            #endregion 对象声明
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                #region 对象实例化

                _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID  ,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.PlanUUID  ,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn(){ColumnName = JW_SeniorHeaderAtlas.C_AddType  ,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.GroupUUID  ,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn(){ColumnName = JW_SeniorHeaderAtlas.C_AddRelaType  ,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag  ,TableName = JW_SeniorHeaderAtlas.TableName},
                };
               

                _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.LastUpdateTime };
                _TaskTotalCount = aSelectUuids.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;

                #endregion 对象实例化

                #region 数据库中数据
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), ids =>
                {
                    string lSqlId = SQLiteHelper.ListToStr<long>(ids, true, ",");

                    string sql = "select " + string.Join(",", _SelectColumns.Select(c => c.ColumnName)) + " from " + JW_SeniorHeaderAtlas.TableName + " where " + Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID + " in (" + lSqlId + ")";

                    string sqlDelete = dal.GetDeleteCommandText();

                    using (DbCommand cmd = _DBHelper.CreateCommand(sql))
                    {
                        using (DbCommand deleteCmd = _DBHelper.CreateCommand(sqlDelete))
                        {
                            using (DbCommand updtaeCmd = _DBHelper.CreateCommand(dal.GetUpdateCommandText(_UpdateColumns)))
                            {
                                using (DbDataReader reader = dal.ExecuteReader(cmd))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            if (aComm.IsCancel)
                                            {
                                                _TaskResult = false;
                                                return;
                                            }

                                            MSeniorHeaderAtlas data = new MSeniorHeaderAtlas();
                                            ReaderToModel(reader, data, _SelectColumns);

                                            //数据层图组删除后再添加数据
                                            long lUUID = GuidFactory.GetGuid(aKey);

                                            // The insert is built from data.UUID and runs before
                                            // that row is deleted or tagged D. The command is
                                            // created for each row rather than reused.
                                            DbCommand insertCmd = dal.GetDeleteReAddCommand(
                                                 _DBHelper.Conn,
                                                 data.UUID,
                                                 0,
                                                 0,
                                                 data.GroupUUID,
                                                 0,
                                                 lUUID);

                                            dal.ExecuteNonQuery(insertCmd);
                                            _GridAgent.Add(EDataType.SeniorAtlas, data.GroupUUID, lUUID);

                                            // After the copy, the old row follows the same rule as
                                            // Delete: a C-tagged row is removed with its grid
                                            // entry, and any other row is tagged D.
                                            if (data.Tag == ETagType.Add)
                                            {
                                                _GridAgent.Delete(EDataType.SeniorAtlas, data.UUID);

                                                dal.SetParameter(deleteCmd, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, data.UUID);
                                                dal.ExecuteNonQuery(deleteCmd);
                                            }
                                            else
                                            {
                                                data.Tag = ETagType.Delete;
                                                data.LastUpdateTime = DateTime.Now;

                                                dal.SetParameter(updtaeCmd, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, data.UUID);
                                                dal.SetParameter(updtaeCmd, data, _UpdateColumns);
                                                dal.ExecuteNonQuery(updtaeCmd);
                                            }

                                            _TreeStatus.Add(EDataType.SeniorAtlas, data.GroupUUID);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The same running-total percentage as in Delete applies: 400 of 1000 ids done
                    // reports 40.
                    TaskParallel.ReportProgress<TaskCommand>(aComm, (Interlocked.Add(ref _TaskCurrentCount, ids.Count) * 100) / _TaskTotalCount, null);
                });
                #endregion 数据库中数据

                // A cancel, or a batch that stopped early, rolls back both the inserted copies and
                // the removals.
                if (aComm.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The grid index and tree status are committed only after the database commit
                // succeeds.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        #endregion 删除再添加

        #region 上级图组删除再添加

        /// <summary>
        /// 上级图组删除再添加
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aOldGroupUUID"></param>
        /// <param name="aNewPlanUUID"></param>
        /// <param name="aNewGroupUUID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(
            TaskCommand aComm,
            DbConnection aConn,
            DBKey aKey,
            GridIndexFactory aGridAgent,
            TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID,
            long aNewPlanUUID,
            long aNewGroupUUID)
        {
            // Works on the caller's connection and agents and never commits or rolls back. A false
            // result leaves the rows already inserted or removed to the caller. Every sheet under
            // aOldGroupUUID is read, whatever its tag.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] selectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID  ,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.GroupUUID  ,TableName = JW_SeniorHeaderAtlas.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag  ,TableName = JW_SeniorHeaderAtlas.TableName},
                };

                string[] updateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.LastUpdateTime };

                var parentDic = new ConcurrentDictionary<long, long>();

                List<SqlWhere> sqlWheres = new List<SqlWhere>();

                var where = dal.GetWhereEqual(
                  ESqlConnectionSign.And,
                  Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.GroupUUID,
                  aOldGroupUUID);

                sqlWheres.Add(where);

                using (DbCommand selectCmd = dal.GetSelectCommand(
                  aConn,
                  sqlWheres,
                  null,
                  null,
                  selectColumns))
                {
                    using (DbCommand updateCmd = dal.GetUpdateCommand(aConn, 0, updateColumns))
                    {
                        using (DbCommand deleteCmd = dal.GetDeleteCommand(
                          aConn,
                          0))
                        {
                            using (DbDataReader reader = dal.ExecuteReader(selectCmd))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }

                                        MSeniorHeaderAtlas data = new MSeniorHeaderAtlas();
                                        ReaderToModel(reader, data, selectColumns);

                                        //数据层图组删除后再添加数据
                                        long lUUID = GuidFactory.GetGuid(aKey);

                                        // The new rows get aNewPlanUUID and aNewGroupUUID, and the
                                        // grid entry is filed under aNewGroupUUID. Tree status and
                                        // the duplicate check below still use the old group read
                                        // from the row.
                                        DbCommand insertCmd = dal.GetDeleteReAddCommand(
                                             aConn,
                                             data.UUID,
                                             aNewPlanUUID,
                                             0,
                                             aNewGroupUUID,
                                             0,
                                             lUUID);

                                        dal.ExecuteNonQuery(insertCmd);
                                        aGridAgent.Add(EDataType.SeniorAtlas, aNewGroupUUID, lUUID);

                                        // The old row is handled as in Delete: a C-tagged row is
                                        // removed with its grid entry, and any other row is tagged
                                        // D with the current time.
                                        if (data.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorAtlas, data.UUID);
                                            dal.SetParameter(deleteCmd, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, data.UUID);
                                            dal.ExecuteNonQuery(deleteCmd);
                                        }
                                        else
                                        {
                                            data.Tag = ETagType.Delete;
                                            data.LastUpdateTime = DateTime.Now;

                                            dal.SetParameter(updateCmd, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, data.UUID);
                                            dal.SetParameter(updateCmd, data, updateColumns);
                                            dal.ExecuteNonQuery(updateCmd);
                                        }

                                        // This collects the old group UUIDs, so RepeatValid below
                                        // checks the groups the sheets came from.
                                        parentDic[data.GroupUUID] = data.GroupUUID;

                                        aTreeStatus.Add(EDataType.SeniorAtlas, data.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }

                if (EditorConfig.IgnoreRepeatCheck == (int)EIgnoreRepeatType.Valid && parentDic.Count > 0)
                {
                    RepeatValid(aConn, parentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion 上级图组删除再添加

#if HEADERATLAS_PASTE_WORKERS
        // Paste hands on to Copy, CopyFromOther and Cut (key, target groups, CopyCutPasteModel), which no piece of the
        // header atlas holds; nothing calls it (the group paste reaches the kinds by ParentPaste).
        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aNewGroupUUIDList"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Paste(
            TaskCommand aComm,
            DBKey aKey,
            List<long> aNewGroupUUIDList,
            CopyCutPasteModel aData)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                // Routing depends on the edit type and, for a copy, on whether the copied data
                // comes from the same database key.
                switch (aData.EditType)
                {
                    case CopyCutPasteType.Copy:
                        // A copy within the same database goes to Copy. A copy from a different
                        // database key goes to CopyFromOther.
                        if (aData.Key.Key == aKey.Key)
                        {
                            return Copy(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                        else
                        {
                            return CopyFromOther(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    // Cut always goes to Cut, whichever database the data came from.
                    case CopyCutPasteType.Cut:
                        return Cut(aComm, aKey, aNewGroupUUIDList, aData);
                    // Any other edit type changes nothing and reports success.
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                // Only exceptions thrown by the chosen handler itself arrive here. They are logged
                // and turned into false.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
#endif
    }
}
