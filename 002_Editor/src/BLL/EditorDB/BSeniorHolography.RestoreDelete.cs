using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHolography
    {
        #region 还原
        /// <summary>
        /// 还原组
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Restore(Editor.Domain.Common.TaskCommand aComm, Editor.Domain.Common.DBKey aKey, List<long> aSelectUuids)
        {
            Editor.BLL.Factory.DBHelper _DBHelper = new Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();
            Editor.BLL.Factory.GridIndexFactory _GridAgent = new Factory.GridIndexFactory(aKey);
            Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus = new Factory.TreeEditStatusFactory(aKey);
            try
            {
                // Cancelling before the batches start returns without a Rollback call; nothing
                // has been written yet.
                if (aComm.IsCancel) { return false; }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                   {
                     new SqlColumn(){ ColumnName = SqlColumn.UUID.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                     new SqlColumn(){ ColumnName = SqlColumn.GroupUUID.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                    new SqlColumn(){ ColumnName = SqlColumn.Tag.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, Editor.Domain.Config.EditorConfig.TaskCount),
                  (_TaskUUIDs) =>
                  {
                      try
                      {
                          // A cancelled batch returns early but still counts as finished in the
                          // finally block; the cancel check after the loop then rolls everything
                          // back.
                          if (aComm.IsCancel) { return; }
                          using (DbCommand cmdSelect = dal.GetSelectCommand(_DBHelper.Conn, new List<SqlWhere> { dal.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, SqlColumn.UUID.ColumnName, _TaskUUIDs) }, null, null, _SelectColumns))
                          using (DbCommand cmdRestore = dal.GetRestoreCommand(_DBHelper.Conn, 0))
                          using (DbCommand cmdDelete = dal.GetDeleteCommand(_DBHelper.Conn, 0))
                          using (DbDataReader readerSql = dal.ExecuteReader(cmdSelect))
                          {
                              if (readerSql != null)
                              {
                                  while (readerSql.Read())
                                  {
                                      // Cancelling mid-batch leaves earlier rows of this batch
                                      // written; they are undone by the rollback after the loop.
                                      if (aComm.IsCancel) { return; }
                                      Editor.Domain.EditorDB.MSeniorHolography _Data = new Domain.EditorDB.MSeniorHolography();
                                      ReaderToModel(readerSql, _Data, _SelectColumns);
                                      //新增数据，还原即物理删除
                                      if (_Data.Tag == Editor.Domain.CommEnum.ETagType.Add)
                                      {
                                          // A record still tagged Add has never been uploaded, so
                                          // restoring it means removing the row and its grid index
                                          // entry rather than clearing a tag.
                                          _GridAgent.Delete(Editor.Domain.CommEnum.EDataType.SeniorHolography, _Data.UUID);
                                          ((Editor.DalInterface.Basic.IBasic)dal).SetParameter(cmdDelete, SqlColumn.UUID.ColumnName, _Data.UUID);
                                          dal.ExecuteNonQuery(cmdDelete);
                                      }
                                      //其余数据还原
                                      else
                                      {
                                          ((Editor.DalInterface.Basic.IBasic)dal).SetParameter(cmdRestore, SqlColumn.UUID.ColumnName, _Data.UUID);
                                          dal.ExecuteNonQuery(cmdRestore);
                                      }
                                      //组
                                      _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
                                      // The group is marked as edited so it is picked up later for
                                      // upload.
                                      _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorHolography, _Data.GroupUUID);
                                  }
                              }
                          }
                      }
                      catch (Exception ex)
                      {
                          // A failing batch only clears the flag; the other batches keep running,
                          // and the whole transaction is rolled back afterwards instead of being
                          // committed.
                          _TaskResult = false;
                          App.Logging.LogContext.GetLogger().Print.Error(ex);
                      }
                      finally
                      {
                          // The counter and the report are shared by all parallel batches, so both
                          // are updated under the command's lock.
                          lock (aComm)
                          {
                              _TaskCurrentCount++;
                              // Percent is by finished batch, not by record: with 250 uuids split
                              // into 3 batches, each batch still adds 1 to _TaskCurrentCount, so
                              // progress reads 1/250, 2/250, 3/250 and stops at 2%. It only
                              // reaches 100 when each batch holds one uuid.
                              int _PreValue = (int)Math.Ceiling(_TaskCurrentCount / (_TaskTotalCount * 1.0) * 100);
                              // A report is sent only when the rounded percent rises, or when no
                              // message has been reported yet, so parallel batches finishing in
                              // any order never move the bar backwards.
                              if (_PreValue > aComm.CurrrentValue || aComm.Content == null) { aComm.SendMessage(String.Format("正在删除,请稍等！{0}/{1}", _TaskCurrentCount, _TaskTotalCount), _PreValue); }
                          }
                      }
                  });
                // The duplicate recheck runs before the cancel/failure check, so it runs even when
                // the whole transaction is about to be rolled back; its writes share the same
                // connection and are undone with it.
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0
                  && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }
                //结果检查
                if (aComm.IsCancel || !_TaskResult) { _DBHelper.Rollback(); return false; }
                //提交
                _DBHelper.Commit();
                // The grid index and tree status are committed only after the database commit
                // succeeds, so a rollback leaves them uncommitted as well.
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception aEx)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(aEx);
                return false;
            }
            finally
            {
                // Runs on every path, including the early return on cancel before any work, so the
                // writer is always released.
                _DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        /// 还原父辈
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentRestore(Editor.Domain.Common.TaskCommand aComm, DbConnection aConn, Editor.Domain.Common.DBKey aKey, Factory.GridIndexFactory aGridAgent, Factory.TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            // Runs inside the caller's transaction on the caller's connection: it never commits or
            // rolls back, and a false result leaves that decision to the caller.
            try
            {
                if (aComm.IsCancel) { return false; }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                   {
                     new SqlColumn(){ ColumnName = SqlColumn.UUID.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                     new SqlColumn(){ ColumnName = SqlColumn.GroupUUID.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                     new SqlColumn(){ ColumnName = SqlColumn.Tag.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                 };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // Takes every record of one group (aUUID is a group id), so it restores all
                // children of a restored parent.
                SqlWhere _SqlWhere = dal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, SqlColumn.GroupUUID.ColumnName, aUUID);
                _Wheres.Add(_SqlWhere);
                using (DbCommand cmdSelect = dal.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
                using (DbCommand cmdRestore = dal.GetRestoreCommand(aConn, 0))
                using (DbCommand cmdDelete = dal.GetDeleteCommand(aConn, 0))
                using (DbDataReader readerSql = dal.ExecuteReader(cmdSelect))
                {
                    if (readerSql != null)
                    {
                        while (readerSql.Read())
                        {
                            // Returning on cancel leaves rows already handled in the caller's open
                            // transaction.
                            if (aComm.IsCancel) { return false; }
                            Editor.Domain.EditorDB.MSeniorHolography _Data = new Domain.EditorDB.MSeniorHolography();
                            ReaderToModel(readerSql, _Data, _SelectColumns);
                            //新增数据，还原即物理删除
                            if (_Data.Tag == Editor.Domain.CommEnum.ETagType.Add)
                            {
                                aGridAgent.Delete(Editor.Domain.CommEnum.EDataType.SeniorHolography, _Data.UUID);
                                ((Editor.DalInterface.Basic.IBasic)dal).SetParameter(cmdDelete, SqlColumn.UUID.ColumnName, _Data.UUID);
                                dal.ExecuteNonQuery(cmdDelete);
                            }
                            //其余数据还原
                            else
                            {
                                ((Editor.DalInterface.Basic.IBasic)dal).SetParameter(cmdRestore, SqlColumn.UUID.ColumnName, _Data.UUID);
                                dal.ExecuteNonQuery(cmdRestore);
                            }
                            //组
                            _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
                            aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorHolography, _Data.GroupUUID);
                        }
                    }
                }
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0
                  && _ParentDic.Count > 0)
                {
                    // Rechecks duplicates for the group just handled; this always holds at most
                    // the one group aUUID.
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception aEx)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aEx);
                return false;
            }
        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Delete(Editor.Domain.Common.TaskCommand aComm, Editor.Domain.Common.DBKey aKey, List<long> aSelectUuids)
        {
            Editor.BLL.Factory.DBHelper _DBHelper = new Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();
            Editor.BLL.Factory.GridIndexFactory _GridAgent = new Factory.GridIndexFactory(aKey);
            Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus = new Factory.TreeEditStatusFactory(aKey);
            try
            {
                // Cancelling before the batches start returns without a Rollback call; nothing
                // has been written yet.
                if (aComm.IsCancel) { return false; }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                 {
                     new SqlColumn(){ ColumnName = SqlColumn.UUID.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                     new SqlColumn(){ ColumnName = SqlColumn.GroupUUID.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                     new SqlColumn(){ ColumnName = SqlColumn.Tag.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                 };
                string[] _UpdateColumns = new string[]
                {
                    SqlColumn.LastUpdateTime.ColumnName,
                    SqlColumn.Tag.ColumnName
                };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, Editor.Domain.Config.EditorConfig.TaskCount),
                  (_TaskUUIDs) =>
                  {
                      try
                      {
                          if (aComm.IsCancel) { return; }
                          using (DbCommand cmdSelect = dal.GetSelectCommand(_DBHelper.Conn, new List<SqlWhere> { dal.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, SqlColumn.UUID.ColumnName, _TaskUUIDs) }, null, null, _SelectColumns))
                          using (DbCommand cmdUpdate = dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                          using (DbCommand cmdDelete = dal.GetDeleteCommand(_DBHelper.Conn, 0))
                          using (DbDataReader readerSql = dal.ExecuteReader(cmdSelect))
                          {
                              if (readerSql != null)
                              {
                                  while (readerSql.Read())
                                  {
                                      if (aComm.IsCancel) { return; }
                                      Editor.Domain.EditorDB.MSeniorHolography _Data = new Domain.EditorDB.MSeniorHolography();
                                      ReaderToModel(readerSql, _Data, _SelectColumns);
                                      //新增数据，直接物理删除
                                      if (_Data.Tag == Editor.Domain.CommEnum.ETagType.Add)
                                      {
                                          _GridAgent.Delete(Editor.Domain.CommEnum.EDataType.SeniorHolography, _Data.UUID);
                                          ((Editor.DalInterface.Basic.IBasic)dal).SetParameter(cmdDelete, SqlColumn.UUID.ColumnName, _Data.UUID);
                                          dal.ExecuteNonQuery(cmdDelete);
                                      }
                                      else
                                      {
                                          _Data.Tag = Editor.Domain.CommEnum.ETagType.Delete;
                                          _Data.LastUpdateTime = DateTime.Now;
                                          ((Editor.DalInterface.Basic.IBasic)dal).SetParameter(cmdUpdate, SqlColumn.UUID.ColumnName, _Data.UUID);
                                          // Only LastUpdateTime and Tag are written from the
                                          // model; the uuid parameter picks the row.
                                          dal.SetParameter(cmdUpdate, _Data, _UpdateColumns);
                                          dal.ExecuteNonQuery(cmdUpdate);
                                      }
                                      _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
                                      _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorHolography, _Data.GroupUUID);
                                  }
                              }
                          }
                      }
                      catch (Exception ex)
                      {
                          _TaskResult = false;
                          App.Logging.LogContext.GetLogger().Print.Error(ex);
                      }
                      finally
                      {
                          lock (aComm)
                          {
                              _TaskCurrentCount++;
                              int _PreValue = (int)Math.Ceiling(_TaskCurrentCount / (_TaskTotalCount * 1.0) * 100);
                              // Same batch-based progress as in Restore: each finished batch adds
                              // one step against the record count.
                              if (_PreValue > aComm.CurrrentValue || aComm.Content == null) { aComm.SendMessage(String.Format("正在删除,请稍等！{0}/{1}", _TaskCurrentCount, _TaskTotalCount), _PreValue); }
                          }
                      }
                  });
                // The recheck runs before the cancel/failure check, so its writes fall under the
                // same commit or rollback.
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0
                  && _ParentDic.Count > 0
                  )
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }
                //结果检查
                if (aComm.IsCancel || !_TaskResult) { _DBHelper.Rollback(); return false; }
                //提交
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception aEx)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(aEx);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        /// 删除父辈
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ParentDelete(Editor.Domain.Common.TaskCommand aComm, DbConnection aConn, Editor.Domain.Common.DBKey aKey, Factory.GridIndexFactory aGridAgent, Factory.TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            // Runs inside the caller's transaction and connection; it neither commits nor rolls
            // back.
            try
            {
                if (aComm.IsCancel) { return false; }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                   {
                     new SqlColumn(){ ColumnName = SqlColumn.UUID.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                     new SqlColumn(){ ColumnName = SqlColumn.GroupUUID.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                     new SqlColumn(){ ColumnName = SqlColumn.Tag.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
              };
                string[] _UpdateColumns = new string[]
                 {
                    SqlColumn.LastUpdateTime.ColumnName,
                    SqlColumn.Tag.ColumnName
                 };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // Every record of group aUUID is deleted along with its parent.
                SqlWhere _SqlWhere = dal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, SqlColumn.GroupUUID.ColumnName, aUUID);
                _Wheres.Add(_SqlWhere);
                using (DbCommand cmdSelect = dal.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
                using (DbCommand cmdUpdate = dal.GetUpdateCommand(aConn, 0, _UpdateColumns))
                using (DbCommand cmdDelete = dal.GetDeleteCommand(aConn, 0))
                using (DbDataReader readerSql = dal.ExecuteReader(cmdSelect))
                {
                    if (readerSql != null)
                    {
                        while (readerSql.Read())
                        {
                            if (aComm.IsCancel) { return false; }
                            Editor.Domain.EditorDB.MSeniorHolography _Data = new Domain.EditorDB.MSeniorHolography();
                            ReaderToModel(readerSql, _Data, _SelectColumns);
                            //新增数据，直接物理删除
                            if (_Data.Tag == Editor.Domain.CommEnum.ETagType.Add)
                            {
                                aGridAgent.Delete(Editor.Domain.CommEnum.EDataType.SeniorHolography, _Data.UUID);
                                ((Editor.DalInterface.Basic.IBasic)dal).SetParameter(cmdDelete, SqlColumn.UUID.ColumnName, _Data.UUID);
                                dal.ExecuteNonQuery(cmdDelete);
                            }
                            else
                            {
                                _Data.Tag = Editor.Domain.CommEnum.ETagType.Delete;
                                _Data.LastUpdateTime = DateTime.Now;
                                ((Editor.DalInterface.Basic.IBasic)dal).SetParameter(cmdUpdate, SqlColumn.UUID.ColumnName, _Data.UUID);
                                dal.SetParameter(cmdUpdate, _Data, _UpdateColumns);
                                dal.ExecuteNonQuery(cmdUpdate);
                            }
                            _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
                            aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorHolography, _Data.GroupUUID);
                        }
                    }
                }
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0
                  && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                // The same recheck runs a second time on the same groups.
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0
                  && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception aEx)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aEx);
                return false;
            }
        }
        #endregion
        #region 删除覆盖
        /// <summary>
        /// 删除覆盖入库
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(Editor.Domain.Common.TaskCommand aComm, Editor.Domain.Common.DBKey aKey, List<long> aSelectUuids)
        {
            Editor.BLL.Factory.DBHelper _DBHelper = new Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();
            Editor.BLL.Factory.GridIndexFactory _GridAgent = new Factory.GridIndexFactory(aKey);
            Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus = new Factory.TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) { return false; }
                // PlanUUID and PlanGroupUUID are also read here, though the loop below only uses
                // the tag and uuid.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                  {
                     new SqlColumn(){ ColumnName = SqlColumn.UUID.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                     new SqlColumn(){ ColumnName = SqlColumn.PlanUUID.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                     new SqlColumn(){ ColumnName = SqlColumn.GroupUUID.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                     new SqlColumn(){ ColumnName = SqlColumn.GroupUUID.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                     new SqlColumn(){ ColumnName = SqlColumn.Tag.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                  };
                string[] _UpdateColumns = new string[]
       {
          SqlColumn.LastUpdateTime.ColumnName,
          SqlColumn.Tag.ColumnName
       };
                // Unlike Delete, this method gathers no groups: no tree status is added and no
                // duplicate recheck is run.
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, Editor.Domain.Config.EditorConfig.TaskCount),
                  (_TaskUUIDs) =>
                  {
                      try
                      {
                          if (aComm.IsCancel) { return; }
                          using (DbCommand cmdSelect = dal.GetSelectCommand(_DBHelper.Conn, new List<SqlWhere> { dal.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, SqlColumn.UUID.ColumnName, _TaskUUIDs) }, null, null, _SelectColumns))
                          using (DbCommand cmdUpdate = dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                          using (DbCommand cmdDelete = dal.GetDeleteCommand(_DBHelper.Conn, 0))
                          using (DbDataReader readerSql = dal.ExecuteReader(cmdSelect))
                          {
                              if (readerSql != null)
                              {
                                  while (readerSql.Read())
                                  {
                                      if (aComm.IsCancel) { return; }
                                      Editor.Domain.EditorDB.MSeniorHolography _Data = new Domain.EditorDB.MSeniorHolography();
                                      ReaderToModel(readerSql, _Data, _SelectColumns);
                                      //新增数据，直接物理删除
                                      if (_Data.Tag == Editor.Domain.CommEnum.ETagType.Add)
                                      {
                                          _GridAgent.Delete(Editor.Domain.CommEnum.EDataType.SeniorHolography, _Data.UUID);
                                          ((Editor.DalInterface.Basic.IBasic)dal).SetParameter(cmdDelete, SqlColumn.UUID.ColumnName, _Data.UUID);
                                          dal.ExecuteNonQuery(cmdDelete);
                                      }
                                      else
                                      {
                                          _Data.Tag = Editor.Domain.CommEnum.ETagType.Delete;
                                          _Data.LastUpdateTime = DateTime.Now;
                                          ((Editor.DalInterface.Basic.IBasic)dal).SetParameter(cmdUpdate, SqlColumn.UUID.ColumnName, _Data.UUID);
                                          dal.SetParameter(cmdUpdate, _Data, _UpdateColumns);
                                          dal.ExecuteNonQuery(cmdUpdate);
                                      }
                                  }
                              }
                          }
                      }
                      catch (Exception ex)
                      {
                          _TaskResult = false;
                          App.Logging.LogContext.GetLogger().Print.Error(ex);
                      }
                      finally
                      {
                          lock (aComm)
                          {
                              _TaskCurrentCount++;
                              int _PreValue = (int)Math.Ceiling(_TaskCurrentCount / (_TaskTotalCount * 1.0) * 100);
                              if (_PreValue > aComm.CurrrentValue || aComm.Content == null) { aComm.SendMessage(String.Format("正在删除,请稍等！{0}/{1}", _TaskCurrentCount, _TaskTotalCount), _PreValue); }
                          }
                      }
                  });
                //结果检查
                if (aComm.IsCancel || !_TaskResult) { _DBHelper.Rollback(); return false; }
                //提交
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception aEx)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(aEx);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        /// 删除覆盖入库父辈
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(Editor.Domain.Common.TaskCommand aComm, DbConnection aConn, Editor.Domain.Common.DBKey aKey, Factory.GridIndexFactory aGridAgent, Factory.TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            // Runs inside the caller's transaction: every record of the old group is copied under
            // a new uuid into the new plan and group, then the old record is removed or tagged
            // Delete.
            try
            {
                if (aComm.IsCancel) { return false; }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                   {
                        new SqlColumn(){ ColumnName = SqlColumn.UUID.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                        new SqlColumn(){ ColumnName = SqlColumn.GroupUUID.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                        new SqlColumn(){ ColumnName = SqlColumn.Tag.ColumnName, TableName = Editor.Domain.EditorDB.JW_SeniorHolography.TableName},
                   };
                string[] _UpdateColumns = new string[]
                   {
                        SqlColumn.LastUpdateTime.ColumnName,
                        SqlColumn.Tag.ColumnName
                   };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _SqlWhere = dal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, SqlColumn.GroupUUID.ColumnName, aOldGroupUUID);
                _Wheres.Add(_SqlWhere);
                using (DbCommand cmdSelect = dal.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
                using (DbCommand cmdUpdate = dal.GetUpdateCommand(aConn, 0, _UpdateColumns))
                using (DbCommand cmdDelete = dal.GetDeleteCommand(aConn, 0))
                using (DbDataReader readerSql = dal.ExecuteReader(cmdSelect))
                {
                    if (readerSql != null)
                    {
                        while (readerSql.Read())
                        {
                            if (aComm.IsCancel) { return false; }
                            Editor.Domain.EditorDB.MSeniorHolography _Data = new Domain.EditorDB.MSeniorHolography();
                            ReaderToModel(readerSql, _Data, _SelectColumns);
                            // A fresh id per record, so the copy never collides with the old row,
                            // which stays in place until it is deleted or tagged below.
                            long _NewUUID = Editor.BLL.Factory.GuidFactory.GetGuid(aKey);
                            DbCommand CmdDeleteReAdd = dal.GetDeleteReAddCommand(aConn, _Data.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, _NewUUID);
                            dal.ExecuteNonQuery(CmdDeleteReAdd);
                            // The copy is indexed under the new group before the old entry is
                            // dropped.
                            aGridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorHolography, aNewGroupUUID, _NewUUID);
                            //删除旧数据
                            if (_Data.Tag == Editor.Domain.CommEnum.ETagType.Add)
                            {
                                //新增数据，直接物理删除
                                aGridAgent.Delete(Editor.Domain.CommEnum.EDataType.SeniorHolography, _Data.UUID);
                                ((Editor.DalInterface.Basic.IBasic)dal).SetParameter(cmdDelete, SqlColumn.UUID.ColumnName, _Data.UUID);
                                dal.ExecuteNonQuery(cmdDelete);
                            }
                            else
                            {
                                _Data.Tag = Editor.Domain.CommEnum.ETagType.Delete;
                                _Data.LastUpdateTime = DateTime.Now;
                                ((Editor.DalInterface.Basic.IBasic)dal).SetParameter(cmdUpdate, SqlColumn.UUID.ColumnName, _Data.UUID);
                                dal.SetParameter(cmdUpdate, _Data, _UpdateColumns);
                                dal.ExecuteNonQuery(cmdUpdate);
                            }
                            // Only the old group is marked edited and rechecked here; the new
                            // group is not added to the tree status.
                            _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
                            aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorHolography, _Data.GroupUUID);
                        }
                    }
                }
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0
                  && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception aEx)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aEx);
                return false;
            }
        }
        #endregion
        #region 复制剪切粘贴
#if BSENIORHOLOGRAPHY_PASTE
        // Its workers CopparaPaste/CopyPaste/CutPaste stand in BSeniorHolography.ParentPaste as SameDB2TargetDB/
        // OriginDB2TargetDB/NoOriginDB2TargetDB, which stays out (column names by a hidden index through
        // JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn, another DAL's GetCopyCommand/SetValueByDB over DBKey.Path
        // and EDataType.TGType); nothing in the first commit calls Paste.
        /// <summary>
        /// Picks the paste kind: a copy into the same database (matching key) and a copy from
        /// another database take different paths; a cut always takes one path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Paste(Editor.Domain.Common.TaskCommand aComm, Editor.Domain.Common.DBKey aKey, List<long> aNewGroupUUIDList, Editor.Domain.Common.CopyCutPasteModel aData)
        {
            try
            {
                if (aComm.IsCancel) { return false; }
                //粘贴
                switch (aData.EditType)
                {
                    case Editor.Domain.Common.CopyCutPasteType.Copy:
                        if (aData.Key.Key == aKey.Key)
                        {
                            return CopparaPaste(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                        else
                        {
                            return CopyPaste(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    case Editor.Domain.Common.CopyCutPasteType.Cut:
                        return CutPaste(aComm, aKey, aNewGroupUUIDList, aData);
                    // Any other edit type does nothing and still reports success.
                    default:
                        break;
                }
                return true;
            }
            catch (Exception aEx)
            {
                App.Logging.LogContext.GetLogger().Print.Error(aEx);
                return false;
            }
        }
#endif
        #endregion
    }
}
