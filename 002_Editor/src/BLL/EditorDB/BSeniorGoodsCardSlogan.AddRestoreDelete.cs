#region
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Linq;
#endregion

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Senior卡片-标语
    /// </summary>
    public partial class BSeniorGoodsCardSlogan
    {
        #region [Services]

#if BSENIORGOODSCARDSLOGAN_LASTUPDATEUSER
        // DelTrackPara selects and writes a LastUpdateUser column that no goods card table holds (its
        // row state _Tag is read from nothing); the written DelTrackPara (BSeniorGoodsCardSlogan.TrackPara.cs)
        // stands. EditDataClick, a private URL-keyword step nothing calls, rests on BURLReplace (no part).
        /// <summary>
        /// 批量删除Parameter
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <returns></returns>
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            var _DBHelper = new DBHelper(aKey);

            // The transaction is opened before the try block. Every exit path below, including an
            // exception, still reaches ReleaseWriter in the finally block.
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _GridAgent = new GridIndexFactory(aKey);

            try
            {
                if (aCommand.IsCancel) return false;

                SqlColumn[] _SelectColumn  = new[]{ 
                    new SqlColumn
                    {
                        ColumnName = JW_SeniorGoodsCardSlogan.TargetUrl,
                        TableName = JW_SeniorGoodsCardSlogan.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = JW_SeniorGoodsCardSlogan.ProUrl1,
                        TableName = JW_SeniorGoodsCardSlogan.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = JW_SeniorGoodsCardSlogan.ProUrl2,
                        TableName = JW_SeniorGoodsCardSlogan.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = JW_SeniorGoodsCardSlogan.UUID,
                        TableName = JW_SeniorGoodsCardSlogan.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = JW_SeniorGoodsCardSlogan.GroupUUID,
                        TableName = JW_SeniorGoodsCardSlogan.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = JW_SeniorGoodsCardSlogan.Tag,
                        TableName = JW_SeniorGoodsCardSlogan.TableName
                    },
                    new SqlColumn
                    {
                        ColumnName = JW_SeniorGoodsCardSlogan.LastUpdateUser,
                        TableName = JW_SeniorGoodsCardSlogan.TableName
                    }};              
                
                string[] _UpdateColumn = new [] { JW_SeniorGoodsCardSlogan.TargetUrl, JW_SeniorGoodsCardSlogan.ProUrl1, JW_SeniorGoodsCardSlogan.ProUrl2, JW_SeniorGoodsCardSlogan.Tag, JW_SeniorGoodsCardSlogan.LastUpdateUser, JW_SeniorGoodsCardSlogan.LastUpdateTime};
                List<string> _ValidColumns = new List<string>();
                _ValidColumns.Add(JW_SeniorGoodsCardSlogan.TargetUrl);
                _ValidColumns.Add(JW_SeniorGoodsCardSlogan.ProUrl1);
                _ValidColumns.Add(JW_SeniorGoodsCardSlogan.ProUrl2);
                // One timestamp taken here is shared by every row in the batch.
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // The UUIDs are split into chunks by EditorConfig.TaskCount. Each chunk is one
                // unit of parallel work, and its items run one after another.
                var _Collections = TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount);

                Parallel.ForEach(_Collections,

                                  new ParallelOptions
                                  {
                                      MaxDegreeOfParallelism = 8
                                  },
                                  e =>
                                  {
                                      // _TaskResult is shared by all chunks. When one chunk clears
                                      // it, the others stop at their next check, so items already
                                      // in flight may still finish.
                                      if (_TaskResult == false) return;

                                      // Each chunk opens its own connection from _DBHelper, disposed
                                      // when the chunk ends. Grid index changes go to the shared
                                      // _GridAgent, committed after the database.
                                      using (var _Conn = _DBHelper.GetConnection())
                                      {
                                          {
                                              foreach (var b in e)
                                              {
                                                  if (_TaskResult == false) return;
                                                  // A cancel also clears _TaskResult, so a cancelled
                                                  // run ends in Rollback rather than Commit.
                                                  if (aCommand.IsCancel)
                                                  {
                                                      _TaskResult = false;
                                                      return;
                                                  }


                                                  if (_Tag == ETagType.Delete)
                                                  {
                                                      if (!Delete(_Conn, aCommand, aKey, _GridAgent, _TreeStatus, b))
                                                      {
                                                          _TaskResult = false;
                                                          return;
                                                      }
                                                  }
                                                  else
                                                  {
                                                      if (!ParentRestore(aCommand, _Conn, aKey, _GridAgent, _TreeStatus, b))
                                                      {
                                                          _TaskResult = false;
                                                          return;
                                                      }
                                                  }
                                              }
                                          }
                                      }
                                  });

              
                // Any failed item or a cancel discards the whole batch. No partial result is
                // committed.
                if (aCommand.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database commits first. The grid index and tree status are committed only
                // once that has succeeded. If Commit throws, the catch block rolls back instead.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception err)
            {
                // Any exception rolls back the whole transaction and returns false. The error is
                // logged, not rethrown.
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error("删除Parameter时发生错误", err);

                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        /// 替换卡片中各URL列的关键字
        /// </summary>
        /// <param name="model">卡片模型</param>
        /// <param name="aColumns">卡片模型对应的列信息</param>
        /// <returns>true有更改，false无更改</returns>

        #region [WebURL替换控制器]  
        private static bool EditDataClick(MSeniorGoodsCardSlogan model, List<string> aColumns)
        {
            // Only the column names passed in aColumns are examined, and unknown names are
            // ignored. The method returns true if at least one URL was rewritten. A null model
            // returns false.
            try
            {
                var _Result = false;
                if (model == null)
                {
                    return false;
                }
                foreach (string columnname in aColumns)
                {
                    switch (columnname)
                    {
                        case JW_SeniorGoodsCardSlogan.TargetUrl:
                            {
                                // The URL properties are read from the model directly. The field
                                // is replaced only when URLKeyWordReplace reports a change.
                                URLEditResult _IsExistHttp = BURLReplace.URLKeyWordReplace(model.TargetUrl);
                                if (_IsExistHttp.Result)
                                {
                                    model.TargetUrl = _IsExistHttp.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case JW_SeniorGoodsCardSlogan.ProUrl1:
                            {
                                URLEditResult _IsExistHttp = BURLReplace.URLKeyWordReplace(model.ProUrl1);
                                if (_IsExistHttp.Result)
                                {
                                    model.ProUrl1 = _IsExistHttp.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case JW_SeniorGoodsCardSlogan.ProUrl2:
                            {
                                URLEditResult _IsExistHttp = BURLReplace.URLKeyWordReplace(model.ProUrl2);
                                if (_IsExistHttp.Result)
                                {
                                    model.ProUrl2 = _IsExistHttp.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                return _Result;
            }
            catch (Exception err)
            {
                // On an exception the method returns false. Any columns already rewritten before
                // the error stay changed on the model.
                App.Logging.LogContext.GetLogger().Print.Error("发生了错误.", err);
                return false;
            }
        }
        #endregion
#endif

#if BSENIORGOODSCARDSLOGAN_LISTORDER
        // Add orders the new rows by the group's and the card's ListOrder/PathRela columns, which no table
        // holds under any name (GridIndexFactory.CollectGridIndex over them).
        /// <summary>
        /// 增加卡片-标语
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aParents"></param>
        /// <param name="aData">增加的数据</param>
        /// <returns></returns>
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorGoodsCardSlogan aData)
        {
            // This follows the same pattern as the other batch methods: one transaction, one grid
            // agent and one tree status. All three are committed together only on full success.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) return false;

                SqlColumn[] _ParentSelectColumns = new[]{
                    new SqlColumn{ColumnName = JW_Group.UUID, TableName = JW_Group.TableName},
                    new SqlColumn{ColumnName = JW_Group.Tag, TableName = JW_Group.TableName},
                    new SqlColumn{ColumnName = JW_Group.ListOrder, TableName = JW_Group.TableName},
                    new SqlColumn{ColumnName = JW_Group.PathRela, TableName = JW_Group.TableName},
                };
                //任务数量
                int _TaskTotalCount = aParents.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // In Add, the parallel loop has no degree limit, unlike DelTrackPara.
                var _Collections = TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount);
                Parallel.ForEach(_Collections, e =>
                {
                    foreach (var b in e)
                    {
                        if (_TaskResult == false) return;
                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            return;
                        }

                        // Registers an index entry for aData under each parent b. The last
                        // argument is true only when aData is tagged ADD.
                        _GridAgent.CollectGridIndex(_DBHelper, (int)EDataType.SeniorGoodsCardSlogan, b, aData.UUID, aData.ListOrder, (aData.Tag == ETagType.Add));
                    }
                });

                if (aComm.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // Order matters here: database first, then the grid index, then the tree status.
                // The in-memory parts are committed only after the database has accepted the
                // change.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception err)
            {
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(err);

                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// 复原数据
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectUuids"></param>
        /// <returns></returns>
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            var _GridAgent = new GridIndexFactory(aKey);

            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) return false;
                SqlColumn[] _SelectColumns = new[]{ new SqlColumn
                {
                    ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID,
                    TableName = JW_SeniorGoodsCardSlogan.TableName
                },
                new SqlColumn
                {
                    ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID,
                    TableName = JW_SeniorGoodsCardSlogan.TableName
                },
                new SqlColumn
                {
                    ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag,
                    TableName = JW_SeniorGoodsCardSlogan.TableName
                }};

                // This loop reaches the database through _DBHelper.Conn, which every chunk shares,
                // rather than a connection per chunk.
                var _ParentDic = new ConcurrentDictionary<long, long>();

                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                var _Collections = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);
                Parallel.ForEach(_Collections,

                                 e =>
                                 {
                                     if (_TaskResult == false) return;

                                     foreach (var b in e)
                                     {
                                         if (_TaskResult == false) return;
                                         if (aComm.IsCancel)
                                         {
                                             _TaskResult = false;
                                             return;
                                         }

                                         // Each UUID in aSelectUuids is handled as a parent group.
                                         // ParentRestore restores or drops every slogan under it.
                                         if (!ParentRestore(aComm, _DBHelper.Conn, aKey, _GridAgent, _TreeStatus, b))
                                         {
                                             _TaskResult = false;
                                             return;
                                         }
                                     }
                                 });

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Keys.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList<long>());
                }
                // The cancel and failure check comes after the repeat check. A late cancel still
                // rolls back everything, including that work.
                if (aComm.IsCancel||_TaskResult==false)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The commit order matches Add: database, then grid index, then tree status.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception err)
            {
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(err);

                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 父控件复原
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aUUID"></param>
        /// <returns></returns>
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                if (aComm.IsCancel) return false;

                SqlColumn[] _SelectColumns = new[]{ new SqlColumn
                {
                    ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID,
                    TableName = JW_SeniorGoodsCardSlogan.TableName
                },
                new SqlColumn
                {
                    ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID,
                    TableName = JW_SeniorGoodsCardSlogan.TableName
                },
                new SqlColumn
                {
                    ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag,
                    TableName = JW_SeniorGoodsCardSlogan.TableName
                }};
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                var _Wheres = new List<SqlWhere>();
                var _Where = _RDAL.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID, aUUID);
                _Wheres.Add(_Where);

                // The select, restore and delete commands are built once per group. They are
                // reused for every row read, and only the UUID parameter is reset each time.
                using (var _SelectCommand = _RDAL.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
                {
                    using (var _RestoreCommand = _RDAL.GetRestoreCommand(aConn, 0))
                    {
                        using (var _DelCommand = _RDAL.GetDeleteCommand(aConn,0))                             
                        {
                            using (var _Reader = _RDAL.ExecuteReader(_SelectCommand))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // A cancel seen mid-read returns false. The caller then
                                        // treats the whole batch as failed and rolls back.
                                        if (aComm.IsCancel) return false;

                                        MSeniorGoodsCardSlogan _Buttton = new MSeniorGoodsCardSlogan();
                                        ReaderToModel(_Reader, _Buttton, _SelectColumns);

                                        // Restoring an ADD row means dropping it: it leaves the
                                        // grid index and its row is deleted. Any other tag is put
                                        // back through the restore command. The same ADD rule
                                        // applies in Delete.
                                        if (_Buttton.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorGoodsCardSlogan, _Buttton.UUID);
                                            _RDAL.SetParameter(_DelCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, _Buttton.UUID);
                                            _RDAL.ExecuteNonQuery(_DelCommand);
                                        }
                                        else
                                        {
                                            _RDAL.SetParameter(_RestoreCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, _Buttton.UUID);
                                            _RDAL.ExecuteNonQuery(_RestoreCommand);
                                        }
                                        // Keyed by GroupUUID, so each group is recorded once
                                        // however many of its slogans were touched. RepeatValid
                                        // then checks each parent a single time.
                                        _ParentDic[_Buttton.GroupUUID] = _Buttton.GroupUUID;
                                        // Marks the parent group as edited in the tree. This is
                                        // only made final when the caller commits _TreeStatus.
                                        aTreeStatus.Add(EDataType.SeniorGoodsCardSlogan, _Buttton.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }

                //验证卡片名称
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Keys.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList<long>());
                }
                return true;
            }
            catch (Exception err)
            {
                // Errors are logged and turned into false. The caller's _TaskResult then makes the
                // outer method roll back.
                App.Logging.LogContext.GetLogger().Print.Error(err);
                return false;
            }

        }


        /// <summary>
        /// 批删
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectUuids"></param>
        /// <returns></returns>
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // Batch delete by parent group. Each UUID is passed to the per-group Delete overload
            // inside one shared transaction.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) return false;

                SqlColumn[] _SelectColumns = new[]{ new SqlColumn
                {
                    ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID,
                    TableName = JW_SeniorGoodsCardSlogan.TableName
                },
                new SqlColumn
                {
                    ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID,
                    TableName = JW_SeniorGoodsCardSlogan.TableName
                },
                new SqlColumn
                {
                    ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag,
                    TableName = JW_SeniorGoodsCardSlogan.TableName
                }};

                string[] _UpdateColumns = new [] { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LastUpdateTime };

                var _ParentDic = new ConcurrentDictionary<long, long>();

                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                var _Collections = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);

                Parallel.ForEach(_Collections,

                                   e =>
                                   {
                                       if (_TaskResult == false) return;

                                       foreach (var b in e)
                                       {
                                           if (_TaskResult == false) return;
                                           if (aComm.IsCancel)
                                           {
                                               _TaskResult = false;
                                               return;
                                           }
                                           // Any false result from a group stops further work and
                                           // forces a rollback of every group in the batch.
                                           if (!Delete(_DBHelper.Conn, aComm, aKey, _GridAgent, _TreeStatus, b))
                                           {
                                               _TaskResult = false;
                                               return;
                                           }

                                       }
                                   });


                //验证卡片名称
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Keys.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList<long>());
                }

                // Nothing is committed unless every group succeeded and no cancel arrived.
                if (aComm.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The grid index and tree status are committed only after the database commit, so
                // they never reflect rows that were rolled back.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception err)
            {
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(err);

                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Works on one parent group, aUUID. It is matched against GroupUUID, so it is a group id,
        /// not a slogan id. Every slogan under that group is handled. Rows tagged ADD are removed
        /// outright. All other rows are only re-tagged DEL, so ParentRestore can bring them back
        /// later.
        /// </summary>
        internal static bool Delete(DbConnection aConn, TaskCommand aComm, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                if (aComm.IsCancel) return false;

                SqlColumn[] _SelectColumns = new[]{ new SqlColumn
                {
                    ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID,
                    TableName = JW_SeniorGoodsCardSlogan.TableName
                },
                new SqlColumn
                {
                    ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID,
                    TableName = JW_SeniorGoodsCardSlogan.TableName
                },
                new SqlColumn
                {
                    ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag,
                    TableName = JW_SeniorGoodsCardSlogan.TableName
                }};
                string[] _UpdateColumns = new [] { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LastUpdateTime };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                var _Wheres = new List<SqlWhere>();
                var _Where = _RDAL.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID, aUUID);
                _Wheres.Add(_Where);

                // As in ParentRestore, the commands are built once and reused per row. The UUID
                // parameter is set again before each ExecuteNonQuery.
                using (var _SelectCommand = _RDAL.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
                {

                    using (var _UpdateCommand = _RDAL.GetUpdateCommand(aConn, 0 , _UpdateColumns))
                    {
                        using (var _DelCommand = _RDAL.GetDeleteCommand(aConn, 0))
                        {
                            using (var _Reader = _RDAL.ExecuteReader(_SelectCommand))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (aComm.IsCancel) return false;

                                        MSeniorGoodsCardSlogan _Button = new MSeniorGoodsCardSlogan();
                                        ReaderToModel(_Reader, _Button, _SelectColumns);

                                        // An ADD row is taken out of the grid index before its row
                                        // is deleted, so no index entry is left pointing at a
                                        // missing row.
                                        if (_Button.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorGoodsCardSlogan, _Button.UUID);
                                            _RDAL.SetParameter(_DelCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, _Button.UUID);
                                            _RDAL.ExecuteNonQuery(_DelCommand);
                                        }
                                        else
                                        {
                                            // Soft delete: only Tag and LastUpdateTime are
                                            // written, as listed in _UpdateColumns. The other
                                            // columns stay intact for a later restore.
                                            _Button.Tag = ETagType.Delete;
                                            _Button.LastUpdateTime = DateTime.Now;
                                            _RDAL.SetParameter(_UpdateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, _Button.UUID);
                                            _RDAL.SetParameter(_UpdateCommand, _Button, _UpdateColumns);
                                            _RDAL.ExecuteNonQuery(_UpdateCommand);
                                        }

                                        _ParentDic[_Button.GroupUUID] = _Button.GroupUUID;
                                        aTreeStatus.Add(EDataType.SeniorGoodsCardSlogan, _Button.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }

                //验证卡片名称
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Keys.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList<long>());
                }
                //验证卡片名称
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Keys.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList<long>());
                }
                return true;
            }
            catch (Exception err)
            {
                // As in ParentRestore, the exception is logged and reported as false so that the
                // batch owner can roll back.
                App.Logging.LogContext.GetLogger().Print.Error(err);
                return false;
            }
        }
        #endregion

    }
}
