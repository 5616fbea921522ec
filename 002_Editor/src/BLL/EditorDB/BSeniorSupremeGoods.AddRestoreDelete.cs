using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSupremeGoods
    {
#if SUPREMEGOODS_SORT_COUNT // a Sort column the supreme-goods table lacks and URLConfigAgent (no part holds it); the DelTrackPara that BatchTrackPara calls is BSeniorSupremeGoods.TrackPara.cs
        /// <summary>
        /// 批量删除树(探索追踪物品)参数
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <returns></returns>
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // The writer taken by BeginTransaction is released in the finally block on every path,
            // including the early cancel return below and the failure paths.
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel) { return false; }
                SqlColumn[] _SelectColumn = new SqlColumn[]
                {
                    new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.TargetUrl), TableName = JW_SeniorSupremeGoods.TableName },
                    new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.ProUrl1), TableName = JW_SeniorSupremeGoods.TableName },
                    new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.ProUrl2), TableName = JW_SeniorSupremeGoods.TableName },
                    new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.UUID), TableName = JW_SeniorSupremeGoods.TableName },
                    new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.GroupUUID), TableName = JW_SeniorSupremeGoods.TableName },
                    new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.Tag), TableName = JW_SeniorSupremeGoods.TableName },
                    new SqlColumn () { ColumnName = JW_SeniorSupremeGoods.Attribute.Sort, TableName = JW_SeniorSupremeGoods.TableName },
                };
                string[] _UpdateColumn = new string[]
                {
                    nameof(JW_SeniorSupremeGoods.TargetUrl),
                    nameof(JW_SeniorSupremeGoods.ProUrl1),
                    nameof(JW_SeniorSupremeGoods.ProUrl2),
                    nameof(JW_SeniorSupremeGoods.Tag),
                    JW_SeniorSupremeGoods.Attribute.Sort,
                    nameof(JW_SeniorSupremeGoods.LastUpdateTime),
                };
                List<string> _ValidColumns = new List<string>
                {                    
                    nameof(JW_SeniorSupremeGoods.TargetUrl),
                    nameof(JW_SeniorSupremeGoods.ProUrl1),
                    nameof(JW_SeniorSupremeGoods.ProUrl2),
                };
                DateTime _UpdateTime = DateTime.Now;
                Int32 _TaskTotalCount = aUUIDs.Count;
                Int32 _TaskCurrentCount = 0;
                Boolean _TaskResult = true;

                //UUID拆分
                List<List<long>> _SplitCollection = TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount);
                ParallelOptions _Options = new ParallelOptions { MaxDegreeOfParallelism = 8 };
                // Each batch of UUIDs gets its own select and update command on the shared
                // connection, and at most 8 batches run at once. The batch size comes from
                // EditorConfig.TaskCount.
                Parallel.ForEach(_SplitCollection, _Options, _SelectUuids =>
                {
                    DbConnection _Conn = _DBHelper.Conn;

                    // The update command is built with a placeholder UUID of 0 and is rebound to
                    // each row's UUID before it runs.
                    using (DbCommand _Command = DAL.GetSelectCommand(_Conn, DAL.GetWhereIn(ESqlConnectionSign.OR, nameof(JW_SeniorSupremeGoods.UUID), _SelectUuids), null, null, _SelectColumn))
                    using (DbCommand _UpdateCommand = DAL.GetUpdateCommand(_Conn, DAL.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorSupremeGoods.UUID), 0), _UpdateColumn))
                    using (DbDataReader _Reader = DAL.ExecuteReader(_Command))
                    {
                        if (_Reader == null) { return; }
                        while (_Reader.Read())
                        {
                            #region 超载判断
                            // A cancel request or a failed task only ends this batch's loop. The
                            // batch still reports progress, and the rollback decision is made once
                            // every batch has finished.
                            lock (aCommand) { if (aCommand.IsCancel) { break; } }
                            lock (_Reader) { if (!_TaskResult) { break; } }
                            #endregion

                            MSeniorSupremeGoods _Model = new MSeniorSupremeGoods();
                            ReaderToModel(_Reader, _Model, _SelectColumn);

                            #region 处理内容
                            // A row is written only when at least one of its URL columns was
                            // rewritten. URLs whose rewrite reports no result keep their old
                            // value.
                            Boolean _Result = DelTrackParaValid(_Model, _ValidColumns);
                            if (_Result)
                            {
                                // Every row changed in this call gets the same timestamp, taken
                                // once before the batches start.
                                _Model.LastUpdateTime = _UpdateTime;
                                _Model.Tag = ETagType.Update;
                            }

                            #endregion

                            #region 保存
                            if (_Result)
                            {
                                DAL.SetParameter(_UpdateCommand, nameof(JW_SeniorSupremeGoods.UUID), _Model.UUID);
                                DAL.SetParameter(_UpdateCommand, _Model, _UpdateColumn);

                                DAL.ExecuteNonQuery(_UpdateCommand);
                            }
                            #endregion
                        }
                    }
                    // Progress advances once per finished batch, not once per row, and uses
                    // integer division. With an empty list there are no batches, so the division
                    // never runs.
                    lock (aCommand)
                    {
                        aCommand.Progress = (++_TaskCurrentCount * 100) / _TaskTotalCount;
                    }
                });

                #region 事务
                // The transaction is committed only when no cancel was requested and no batch
                // reported a failure.
                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    // The database is committed before the tree edit status, so the status only
                    // advances after the rows are durable.
                    _DBHelper.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
                #endregion
            }
            catch (Exception _Ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("批量删除树参数错误:", _Ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 删除验证
        /// </summary>
        /// <param name="aModel"></param>
        /// <param name="aValidColumns"></param>
        /// <returns></returns>
        private static Boolean DelTrackParaValid(MSeniorSupremeGoods aModel, List<string> aValidColumns)
        {
            try
            {
                Boolean _Result = false;
                if (aModel is null) { return false; }
                foreach (var _ValidColumn in aValidColumns)
                {
                    // Columns not handled by a case are ignored. Each case moves on to the next
                    // column whether or not its rewrite succeeded.
                    switch (_ValidColumn)
                    {
                        case nameof(JW_SeniorSupremeGoods.TargetUrl):
                            URLEditResult _TUrl = URLConfigAgent.GetNewUrlBussiness(aModel.TargetUrl);
                            if (!_TUrl.Result) { continue; }
                            aModel.TargetUrl = _TUrl.NewValue;
                            _Result = true;
                            continue;
                        case nameof(JW_SeniorSupremeGoods.ProUrl1):
                            URLEditResult _PUrl1 = URLConfigAgent.GetNewUrlBussiness(aModel.ProUrl1);
                            if (!_PUrl1.Result) { continue; }
                            aModel.ProUrl1 = _PUrl1.NewValue;
                            _Result = true;
                            continue;
                        case nameof(JW_SeniorSupremeGoods.ProUrl2):
                            URLEditResult _PUrl2 = URLConfigAgent.GetNewUrlBussiness(aModel.ProUrl2);
                            if (!_PUrl2.Result) { continue; }
                            aModel.ProUrl2 = _PUrl2.NewValue;
                            _Result = true;
                            continue;

                    }
                }
                return _Result;
            }
            catch (Exception _Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("批量删除树参数错误:", _Ex);
                return false;
            }
        }
#endif
        #region 增删改

#if SUPREMEGOODS_SORT_COUNT // JW_Group Count/ShowTag columns, Sort/Rowid, GetAddCommand/GetMaxUUID, GridIndexFactory.GetCounter, EditorConfig.UpdateType: no part holds them; nothing calls Add
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aParents"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static Boolean Add(TaskCommand aComm, DBKey aKey, List<Int64> aParents, MSeniorSupremeGoods aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) { return false; }
                SqlColumn[] _ParentSelectColumns = new SqlColumn[]
                {
                    new SqlColumn () { ColumnName = JW_Group.Attribute.UUID, TableName = JW_Group.TableName },
                    new SqlColumn () { ColumnName = JW_Group.Attribute.Count, TableName = JW_Group.TableName },
                    new SqlColumn () { ColumnName = JW_Group.Attribute.Tag, TableName = JW_Group.TableName },
                    new SqlColumn () { ColumnName = JW_Group.Attribute.ShowTag, TableName = JW_Group.TableName },
                };

                //总数量
                Int32 _TaskTotalCount = aParents.Count;
                Int32 _TaskCurrentCount = 0;
                //任务是否成功
                Boolean _TaskResult = true;

                #region 父UUID拆分
                List<List<long>> _SplitCollection = TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount);
                // Batches here run with the default degree of parallelism, unlike DelTrackPara,
                // which is capped at 8.
                Parallel.ForEach(_SplitCollection, _SelectUuids =>
                {
                    DbConnection _Conn = _DBHelper.Conn;
                    using (DbCommand _Command = DAL.GetSelectCommand(_Conn, DAL.GetWhereIn(ESqlConnectionSign.OR, JW_Group.Attribute.UUID, _SelectUuids), null, null, _ParentSelectColumns))
                    using (DbCommand _AddCommand = DAL.GetAddCommand(_Conn))
                    using (DbDataReader _Reader = DAL.ExecuteReader(_Command))
                    {
                        if (_Reader == null) { return; }

                        #region 生成父内容
                        List<MSeniorSupremeGoods> _LoopData = new List<MSeniorSupremeGoods>();
                        while (_Reader.Read())
                        {
                            #region 超载判断
                            lock (aComm) { if (aComm.IsCancel) { break; } }
                            lock (_Reader) { if (!_TaskResult) { break; } }
                            #endregion

                            MGroup _ParentModel = new MGroup();
                            ReaderToModel(_Reader, _ParentModel, _ParentSelectColumns);
                            // The lock is needed because every batch mutates and inserts the same
                            // shared aData object. Without it, the sort, group and UUID of one
                            // insert could mix with another's.
                            lock (aData)
                            {
                                //新增
                                aData.Sort = ++_ParentModel.Count;
                                aData.GroupUUID = _ParentModel.UUID;
                                aData.LastUpdateTime = DateTime.Now;
                                // The UUID is taken from the grid counter for this data type. The
                                // inserted key is then registered with the grid index using the
                                // table's max UUID.
                                aData.UUID = _GridAgent.GetCounter(EDataType.SeniorSupremeGoods);
                                aData.Rowid += 1;
                                aData.Tag = EditorConfig.UpdateType;
                                Int32 _Result = DAL.ExecuteNonQuery(_AddCommand, aData);
                                //添加新生的ID以及状态
                                if (_Result > 0)
                                {
                                    _GridAgent.Add(EDataType.SeniorSupremeGoods, DAL.GetMaxUUID(_Conn));
                                    _TreeStatus.Add(EDataType.SeniorSupremeGoods, aData.GroupUUID);
                                }
                                else
                                {
                                    // A failed insert marks the whole task as failed. Other
                                    // batches stop at their next row, and the transaction is
                                    // rolled back at the end.
                                    _TaskResult = false;
                                    aComm.Error = "ADD FAILED";
                                }
                            }

                            //更新父内容
                            using (DbCommand _UpadteCommand = DAL.GetUpdateCommand(_Conn, DAL.GetWhereEqual(ESqlConnectionSign.And, JW_Group.Attribute.UUID, 0), JW_Group.Attribute.Count,JW_Group.Attribute.ShowTag))
                            {
                                //----进度赋值
                                DAL.SetParameter(_UpadteCommand, JW_Group.Attribute.UUID, _ParentModel.UUID);
                                DAL.SetParameter(_UpadteCommand, _ParentModel, JW_Group.Attribute.Count,JW_Group.Attribute.ShowTag);
                                DAL.ExecuteNonQuery(_UpadteCommand);
                            }
                        }
                        #endregion

                    }
                    lock (aComm)
                    {
                        aComm.Progress = (++_TaskCurrentCount * 100) / _TaskTotalCount;
                    }
                });
                #endregion
                #region 事务
                // On cancel or failure, only the database is rolled back. The grid index and tree
                // status are committed only on success, after the database commit.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
                #endregion
            }
            catch (Exception _Ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(_Ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }

        }
#endif
        #endregion

        /// <summary>
        /// 还原
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectUuids"></param>
        /// <returns></returns>
        public static Boolean Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            SqlColumn[] _SelectColumns = new SqlColumn[]
            {
                new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.UUID), TableName = JW_SeniorSupremeGoods.TableName },
                new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.GroupUUID), TableName = JW_SeniorSupremeGoods.TableName },
                new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.Tag), TableName = JW_SeniorSupremeGoods.TableName },
            };
            // Collects each touched group once, whatever the number of items in it, so that the
            // repeat check runs once per group.
            ConcurrentDictionary<Int64, Int64> _ParentDic = new ConcurrentDictionary<Int64, Int64>();
            try
            {
                if (aComm.IsCancel) { return false; }

                #region UUID拆分
                //总数量
                Int32 _TaskTotalCount = aSelectUuids.Count;
                Int32 _TaskCurrentCount = 0;
                //任务是否成功
                Boolean _TaskResult = true;

                List<List<long>> _SplitCollection = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);
                Parallel.ForEach(_SplitCollection, _SelectUuids =>
                {

                    DbConnection _Conn = _DBHelper.Conn;
                    using (DbCommand _Command = DAL.GetSelectCommand(_Conn, new List<SqlWhere> { DAL.GetWhereIn(ESqlConnectionSign.OR, nameof(JW_SeniorSupremeGoods.UUID), _SelectUuids) }, null, null, _SelectColumns))
                    using (DbCommand _RestoreCommand = DAL.GetRestoreCommand(_Conn, 0L))
                    using (DbCommand _DeleteCommand = DAL.GetDeleteCommand(_Conn, 0L))
                    using (DbDataReader _Reader = DAL.ExecuteReader(_Command))
                    {
                        if (_Reader == null) { return; }
                        while (_Reader.Read())
                        {
                            #region 超载判断
                            lock (aComm) { if (aComm.IsCancel) { break; } }
                            lock (_Reader) { if (!_TaskResult) { break; } }
                            #endregion

                            MSeniorSupremeGoods _Model = new MSeniorSupremeGoods();
                            ReaderToModel(_Reader, _Model, _SelectColumns);

                            #region 处理内容
                            //恢复删除
                            if (_Model.Tag == ETagType.Add)
                            {
                                _GridAgent.Delete(EDataType.SeniorSupremeGoods, _Model.UUID);
                                DAL.SetParameter(_DeleteCommand, nameof(JW_SeniorSupremeGoods.UUID), _Model.UUID);
                                DAL.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                DAL.SetParameter(_RestoreCommand, nameof(JW_SeniorSupremeGoods.UUID), _Model.UUID);
                                DAL.ExecuteNonQuery(_RestoreCommand);
                            }
                            _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                            _TreeStatus.Add(EDataType.SeniorSupremeGoods, _Model.GroupUUID);
                            #endregion

                        }
                    }
                    lock (aComm)
                    {
                        aComm.Progress = (++_TaskCurrentCount * 100) / _TaskTotalCount;
                    }
                });

                #endregion

                // The repeat check runs inside the open transaction, before the commit, and only
                // when EditorConfig.IgnoreRepeatCheck is 0.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                #region 事务
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
                #endregion
            }
            catch (Exception _Ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(_Ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 父还原子代码
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aUUID"></param>
        /// <returns></returns>
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                if (aComm.IsCancel) { return false; }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.UUID), TableName = JW_SeniorSupremeGoods.TableName },
                    new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.GroupUUID), TableName = JW_SeniorSupremeGoods.TableName },
                    new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.Tag), TableName = JW_SeniorSupremeGoods.TableName },
                };
                ConcurrentDictionary<Int64, Int64> _ParentDic = new ConcurrentDictionary<Int64, Int64>();


                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _Where = DAL.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorSupremeGoods.GroupUUID), aUUID);
                _Wheres.Add(_Where);

                using (DbCommand _Command = DAL.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
                using (DbCommand _RestoreCommand = DAL.GetRestoreCommand(aConn, 0L))
                using (DbCommand _DeleteCommand = DAL.GetDeleteCommand(aConn, 0L))
                using (DbDataReader _Reader = DAL.ExecuteReader(_Command))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            #region 超载判断
                            // Returning on cancel leaves the rows already handled changed within
                            // the caller's transaction. The caller must roll back.
                            if (aComm.IsCancel) { return false; }
                            #endregion

                            MSeniorSupremeGoods _Model = new MSeniorSupremeGoods();
                            ReaderToModel(_Reader, _Model, _SelectColumns);
                            #region 处理内容
                            //恢复删除
                            if (_Model.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.SeniorSupremeGoods, _Model.UUID);
                                DAL.SetParameter(_DeleteCommand, nameof(JW_SeniorSupremeGoods.UUID), _Model.UUID);
                                DAL.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                DAL.SetParameter(_RestoreCommand, nameof(JW_SeniorSupremeGoods.UUID), _Model.UUID);
                                DAL.ExecuteNonQuery(_RestoreCommand);
                            }
                            _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                            aTreeStatus.Add(EDataType.SeniorSupremeGoods, _Model.GroupUUID);
                            #endregion
                        }
                    }
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception _Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_Ex);
                return false;
            }

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectUuids"></param>
        /// <returns></returns>
        public static Boolean Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            SqlColumn[] _SelectColumns = new SqlColumn[]
            {
                new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.UUID), TableName = JW_SeniorSupremeGoods.TableName },
                new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.GroupUUID), TableName = JW_SeniorSupremeGoods.TableName },
                new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.Tag), TableName = JW_SeniorSupremeGoods.TableName },
            };
            string[] _UpdateColumns = new string[]
            {
                nameof(JW_SeniorSupremeGoods.Tag),
                nameof(JW_SeniorSupremeGoods.LastUpdateTime),
            };
            ConcurrentDictionary<Int64, Int64> _ParentDic = new ConcurrentDictionary<Int64, Int64>();
            try
            {
                if (aComm.IsCancel) { return false; }

                #region UUID拆分
                //总数量
                Int32 _TaskTotalCount = aSelectUuids.Count;
                Int32 _TaskCurrentCount = 0;
                //任务是否成功
                Boolean _TaskResult = true;

                List<List<long>> _SplitCollection = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);
                Parallel.ForEach(_SplitCollection, _SelectUuids =>
                {
                    DbConnection _Conn = _DBHelper.Conn;
                    using (DbCommand _Command = DAL.GetSelectCommand(_Conn, new List<SqlWhere> { DAL.GetWhereIn(ESqlConnectionSign.OR, nameof(JW_SeniorSupremeGoods.UUID), _SelectUuids) }, null, null, _SelectColumns))
                    using (DbCommand _UpdateCommand = DAL.GetUpdateCommand(_Conn, 0L, _UpdateColumns))
                    using (DbCommand _DeleteCommand = DAL.GetDeleteCommand(_Conn, 0L))
                    using (DbDataReader _Reader = DAL.ExecuteReader(_Command))
                    {
                        if (_Reader == null) { return; }
                        while (_Reader.Read())
                        {
                            #region 超载判断
                            lock (aComm) { if (aComm.IsCancel) { break; } }
                            lock (_Reader) { if (!_TaskResult) { break; } }
                            #endregion

                            MSeniorSupremeGoods _Model = new MSeniorSupremeGoods();
                            ReaderToModel(_Reader, _Model, _SelectColumns);

                            #region 处理内容
                            //删除
                            if (_Model.Tag == ETagType.Add)
                            {
                                _GridAgent.Delete(EDataType.SeniorSupremeGoods, _Model.UUID);
                                DAL.SetParameter(_DeleteCommand, nameof(JW_SeniorSupremeGoods.UUID), _Model.UUID);
                                DAL.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                // Each soft-deleted row gets its own current time as
                                // LastUpdateTime, unlike the single shared timestamp used in
                                // DelTrackPara.
                                _Model.Tag = ETagType.Delete;
                                _Model.LastUpdateTime = DateTime.Now;
                                DAL.SetParameter(_UpdateCommand, nameof(JW_SeniorSupremeGoods.UUID), _Model.UUID);
                                DAL.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                DAL.ExecuteNonQuery(_UpdateCommand);
                            }
                            _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                            _TreeStatus.Add(EDataType.SeniorSupremeGoods, _Model.GroupUUID);
                            #endregion

                        }
                    }
                    lock (aComm)
                    {
                        aComm.Progress = (++_TaskCurrentCount * 100) / _TaskTotalCount;
                    }
                });

                #endregion

                // The check runs only for groups that actually had rows in the selection. An empty
                // result skips it.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }
                #region 事务
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
                #endregion
            }
            catch (Exception _Ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(_Ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 删除子
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aUUID"></param>
        /// <returns></returns>
        internal static bool ParentDelete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                if (aComm.IsCancel) { return false; }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.UUID), TableName = JW_SeniorSupremeGoods.TableName },
                    new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.GroupUUID), TableName = JW_SeniorSupremeGoods.TableName },
                    new SqlColumn () { ColumnName = nameof(JW_SeniorSupremeGoods.Tag), TableName = JW_SeniorSupremeGoods.TableName },
                };
                string[] _UpdateColumns = new string[]
                {
                    nameof(JW_SeniorSupremeGoods.Tag),
                    nameof(JW_SeniorSupremeGoods.LastUpdateTime),
                };
                ConcurrentDictionary<Int64, Int64> _ParentDic = new ConcurrentDictionary<Int64, Int64>();


                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _Where = DAL.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorSupremeGoods.GroupUUID), aUUID);
                _Wheres.Add(_Where);

                using (DbCommand _Command = DAL.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
                using (DbCommand _UpdateCommand = DAL.GetUpdateCommand(aConn, 0L, _UpdateColumns))
                using (DbCommand _DeleteCommand = DAL.GetDeleteCommand(aConn, 0L))
                using (DbDataReader _Reader = DAL.ExecuteReader(_Command))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            #region 超载判断
                            // A cancel ends the work without running the repeat check for groups
                            // already touched.
                            if (aComm.IsCancel) { return false; }
                            #endregion

                            MSeniorSupremeGoods _Model = new MSeniorSupremeGoods();
                            ReaderToModel(_Reader, _Model, _SelectColumns);

                            #region 处理内容
                            //删除
                            if (_Model.Tag == ETagType.Add)
                            {
                                // Rows tagged New are removed from the grid index and the table,
                                // and all other rows are soft-deleted, the same rule as in Delete.
                                aGridAgent.Delete(EDataType.SeniorSupremeGoods, _Model.UUID);
                                DAL.SetParameter(_DeleteCommand, nameof(JW_SeniorSupremeGoods.UUID), _Model.UUID);
                                DAL.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                _Model.Tag = ETagType.Delete;
                                _Model.LastUpdateTime = DateTime.Now;
                                DAL.SetParameter(_UpdateCommand, nameof(JW_SeniorSupremeGoods.UUID), _Model.UUID);
                                DAL.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                DAL.ExecuteNonQuery(_UpdateCommand);
                            }
                            _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                            aTreeStatus.Add(EDataType.SeniorSupremeGoods, _Model.GroupUUID);
                            #endregion

                        }
                    }
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception _Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_Ex);
                return false;
            }
        }
    }
}
