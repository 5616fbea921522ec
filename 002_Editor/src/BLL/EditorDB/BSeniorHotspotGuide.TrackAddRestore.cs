using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 业务接口实现：高级热点
    /// </summary>
    public partial class BSeniorHotspotGuide
    {
        #region 添加/删除渠道跟踪参数

        /// <summary>
        /// 添加跟踪参数
        /// </summary>
        /// <param name="aCommand">任务</param>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <returns></returns>
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel) { return false; }

                SqlColumn[] _SelectColumn = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl,TableName = JW_SeniorHotspotGuide.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl1,TableName = JW_SeniorHotspotGuide.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl2,TableName = JW_SeniorHotspotGuide.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl3,TableName = JW_SeniorHotspotGuide.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID,TableName = JW_SeniorHotspotGuide.TableName},
#if HOTSPOTGUIDE_NAME_DATASOURCE
                    // Name and DataSource are columns no hotspot-guide table holds (the run reads no Name).
                    new SqlColumn(){ColumnName = JW_SeniorHotspotGuide.FieldName,TableName = JW_SeniorHotspotGuide.TableName},
#endif
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.GroupUUID,TableName = JW_SeniorHotspotGuide.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag,TableName = JW_SeniorHotspotGuide.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.LastUpdateTime,TableName = JW_SeniorHotspotGuide.TableName}
                };
                string[] _UpdateColumn = new string[]
                {
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl1,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl2,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl3,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.LastUpdateTime,
#if HOTSPOTGUIDE_NAME_DATASOURCE
                    JW_SeniorHotspotGuide.FieldDataSource
#endif
                };
                List<string> _ValidColumns = new List<string>()
                {
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl1,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl2,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl3
                };

                // Only the first entry of the allowed-domain list is read; an empty list throws
                // here and the catch below rolls back and returns false.
                var _DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                // The tracking parameter text is built once from the account key and shared by
                // every row and every URL field in this run.
                string _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);

                // One timestamp is taken before the loop so every row touched in this run gets the
                // same update time.
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                void _TaskAddOne()
                {
                    Interlocked.Increment(ref _TaskCurrentCount);
                }

                //拆分列表
                //按分组数处理
                List<List<long>> _GroupUUIDs = TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount);
                // Each batch reads and writes on the same connection of the single open
                // transaction, so all batches commit or roll back together; at most eight batches
                // run at once.
                Parallel.ForEach(_GroupUUIDs, new ParallelOptions() { MaxDegreeOfParallelism = 8 }, _Action =>
                {
                    DbConnection _Conn = _DBHelper.Conn;

                    using (DbCommand _SelectCommand = IDB.GetSelectCommand(_Conn, new List<SqlWhere>()
                    {
                        IDB.GetWhereIn(ESqlConnectionSign.OR,Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, _Action.ToArray())
                    }, new List<SqlSort>()
                    {
                        new SqlSort(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID,Order = ESqlOrder.Asc }
                    }, null, _SelectColumn))
                    using (DbCommand _UpdateCommand = IDB.GetUpdateCommand(_Conn, new List<SqlWhere>()
                    {
                        IDB.GetWhereEqual(ESqlConnectionSign.OR,Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, 0)
                    }, _UpdateColumn))
                    using (DbDataReader _Reader = IDB.ExecuteReader(_SelectCommand))
                    {
                        // A null reader means the batch query gave nothing back; that batch is
                        // skipped without marking the task as failed.
                        if (_Reader == null) { return; }
                        // Cancellation is checked per row; a row already written stays written
                        // until the rollback after the parallel loop undoes it.
                        while (_Reader.Read())
                        {
                            //任务中断
                            if (aCommand.IsCancel) { break; }
                            MSeniorHotspotGuide _Model = new MSeniorHotspotGuide();
                            ReaderToModel(_Reader, _Model, _SelectColumn);

                            // Rows where no URL field changed are not written, not marked in the
                            // tree status and not counted.
                            if (!DealSpotTrackUrl(_Model, _ValidColumns, _Para)) { continue; }

                            // The update command is built once per batch and reused, so every
                            // parameter, including the UUID in its WHERE clause, must be set again
                            // for each row before it runs.
                            IDB.SetParameter(_UpdateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.LastUpdateTime, _UpdateTime);
#if HOTSPOTGUIDE_NAME_DATASOURCE
                            // DataSource is set to 1 on every row this method changes.
                            IDB.SetParameter(_UpdateCommand, JW_SeniorHotspotGuide.FieldDataSource, 1);
#endif
                            IDB.SetParameter(_UpdateCommand, _Model, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID);
                            IDB.SetParameter(_UpdateCommand, _Model, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl);
                            IDB.SetParameter(_UpdateCommand, _Model, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl1);
                            IDB.SetParameter(_UpdateCommand, _Model, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl2);
                            IDB.SetParameter(_UpdateCommand, _Model, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl3);
                            IDB.SetParameter(_UpdateCommand, _Model, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag);

#if HOTSPOTGUIDE_NAME_DATASOURCE
                            // The model came from a select that has no DataSource column, so
                            // DataSource is supplied as a literal above rather than taken from the
                            // model.
#endif
                            IDB.ExecuteNonQuery(_UpdateCommand);

                            //加入父节点处理判定
                            _TreeStatus.Add(EDataType.SeniorHotspotGuide, _Model.GroupUUID);
                            //加入本事处理判定
                            _TreeStatus.Add(EDataType.SeniorHotspotGuide, _Model.UUID);

                            //任务数+1
                            _TaskAddOne();
                        }
                    }
                });

                //任务结束返回
                if (aCommand.IsCancel || !_TaskResult)
                {
                    // Cancellation seen after the parallel loop discards every batch's writes,
                    // including batches that had already finished.
                    _DBHelper.Rollback();
                    return false;
                }

                // The database commit comes first so the tree edit marks are only committed for
                // changes that were actually stored.
                _DBHelper.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception er)
            {
                // Any exception from any batch ends up here through Parallel.ForEach, and the
                // whole transaction is undone.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(MsgResourceManager.GetMessageInfo(ResourceType.Frame, EditorResources.Editor_BLL_BSeniorHotspotGuide_04), er);
                return false;
            }
            finally
            {
                // The writer is released on every path, including the early return when the task
                // is already cancelled.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 添加跟踪参数
        /// </summary>
        /// <param name="aData"></param>
        /// <param name="checkList"></param>
        /// <param name="aPara"></param>
        /// <returns></returns>
        private static bool DealSpotTrackUrl(MSeniorHotspotGuide aData, List<string> checkList, string aPara)
        {
            try
            {
                bool result = false;
                // A null model counts as unchanged, so the caller skips it.
                if (aData == null) { return false; }

                // Every listed field is tried even after one succeeds; the result is true if at
                // least one field was changed.
                foreach (var item in checkList)
                {
                    switch (item)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl:
                            // The model is changed in place only when the append reports success;
                            // on failure the field keeps its old value.
                            URLEditResult _TempUrl = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aData.TargetUrl, aPara);
                            if (_TempUrl.Result)
                            {
                                aData.TargetUrl = _TempUrl.NewValue;
                                result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl1:
                            URLEditResult _TempUrl1 = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aData.TargetUrl1, aPara);
                            if (_TempUrl1.Result)
                            {
                                aData.TargetUrl1 = _TempUrl1.NewValue;
                                result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl2:
                            URLEditResult _TempUrl2 = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aData.TargetUrl2, aPara);
                            if (_TempUrl2.Result)
                            {
                                aData.TargetUrl2 = _TempUrl2.NewValue;
                                result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl3:
                            URLEditResult _TempUrl3 = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aData.TargetUrl3, aPara);
                            if (_TempUrl3.Result)
                            {
                                aData.TargetUrl3 = _TempUrl3.NewValue;
                                result = true;
                            }
                            break;
                    }
                    //switch
                }
                //foreach
                return result;
            }
            catch (Exception er)
            {
                // An exception in any field ends the loop and reports no change, so the caller
                // does not write the row; fields already changed in memory are dropped with the
                // model.
                App.Logging.LogContext.GetLogger().Print.Error(MsgResourceManager.GetMessageInfo(ResourceType.Frame, EditorResources.Editor_BLL_BSeniorHotspotGuide_06), er);
                return false;
            }
        }

        #region 高级热点-移除渠道跟踪参数

        /// <summary>
        /// 移除跟踪参数
        /// </summary>
        /// <param name="aData"></param>
        /// <param name="checkList"></param>
        /// <returns></returns>
        private static bool DealSpotTrackLocalUrl(MSeniorHotspotGuide aData, List<string> checkList)
        {
            try
            {
                bool result = false;
                // A null model counts as unchanged, so the caller skips it.
                if (aData == null) { return false; }

                // As with adding, every field is tried, and one successful removal is enough to
                // make the row be written.
                foreach (var item in checkList)
                {
                    switch (item)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl:
                            URLEditResult _TempUrl = UrlParameterEditing.UrlParameterEditor.RemoveUrlParameter(aData.TargetUrl);
                            if (_TempUrl.Result)
                            {
                                aData.TargetUrl = _TempUrl.NewValue;
                                result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl1:
                            URLEditResult _TempUrl1 = UrlParameterEditing.UrlParameterEditor.RemoveUrlParameter(aData.TargetUrl1);
                            if (_TempUrl1.Result)
                            {
                                aData.TargetUrl1 = _TempUrl1.NewValue;
                                result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl2:
                            URLEditResult _TempUrl2 = UrlParameterEditing.UrlParameterEditor.RemoveUrlParameter(aData.TargetUrl2);
                            if (_TempUrl2.Result)
                            {
                                aData.TargetUrl2 = _TempUrl2.NewValue;
                                result = true;
                            }
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl3:
                            URLEditResult _TempUrl3 = UrlParameterEditing.UrlParameterEditor.RemoveUrlParameter(aData.TargetUrl3);
                            if (_TempUrl3.Result)
                            {
                                aData.TargetUrl3 = _TempUrl3.NewValue;
                                result = true;
                            }
                            break;
                    }
                    //switch
                }
                //foreach
                return result;
            }
            catch (Exception er)
            {
                // An exception reports no change, so the row is skipped and not saved.
                App.Logging.LogContext.GetLogger().Print.Error(MsgResourceManager.GetMessageInfo(ResourceType.Frame, EditorResources.Editor_BLL_BSeniorHotspotGuide_07), er);
                return false;
            }
        }

        #endregion 高级热点-移除渠道跟踪参数

        /// <summary>
        /// 移除渠道跟踪参数
        /// </summary>
        /// <param name="aCommand">任务</param>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <returns></returns>
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel) { return false; }

                SqlColumn[] _SelectColumn = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl,TableName = JW_SeniorHotspotGuide.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl1,TableName = JW_SeniorHotspotGuide.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl2,TableName = JW_SeniorHotspotGuide.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl3,TableName = JW_SeniorHotspotGuide.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID,TableName = JW_SeniorHotspotGuide.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.GroupUUID,TableName = JW_SeniorHotspotGuide.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag,TableName = JW_SeniorHotspotGuide.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.LastUpdateTime,TableName = JW_SeniorHotspotGuide.TableName}
                };
                string[] _UpdateColumn = new string[]
                {
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl1,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl2,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl3,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.LastUpdateTime,
#if HOTSPOTGUIDE_NAME_DATASOURCE
                    JW_SeniorHotspotGuide.FieldDataSource
#endif
                };
                List<string> _ValidColumns = new List<string>()
                {
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl1,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl2,
                    Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl3
                };

                // One timestamp is shared by every row changed in this run.
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                void _TaskAddOne()
                {
                    Interlocked.Increment(ref _TaskCurrentCount);
                }
                
                //拆分列表
                //按分组数处理
                List<List<long>> _GroupUUIDs = TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount);
                // Same layout as adding: batches share one connection and one transaction, with at
                // most eight running at once.
                Parallel.ForEach(_GroupUUIDs, new ParallelOptions() { MaxDegreeOfParallelism = 8 }, _Action =>
                {
                    DbConnection _Conn = _DBHelper.Conn;

                    using (DbCommand _SelectCommand = IDB.GetSelectCommand(_Conn, new List<SqlWhere>()
                    {
                        IDB.GetWhereIn(ESqlConnectionSign.OR,Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, _Action.ToArray())
                    }, new List<SqlSort>()
                    {
                        new SqlSort(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID,Order = ESqlOrder.Asc }
                    }, null, _SelectColumn))
                    using (DbCommand _UpdateCommand = IDB.GetUpdateCommand(_Conn, new List<SqlWhere>()
                    {
                        IDB.GetWhereEqual(ESqlConnectionSign.OR,Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, 0)
                    }, _UpdateColumn))
                    using (DbDataReader _Reader = IDB.ExecuteReader(_SelectCommand))
                    {
                        // A null reader skips only this batch and does not fail the task.
                        if (_Reader == null) { return; }
                        // Cancellation is checked per row; rows already written are undone by the
                        // rollback after the loop.
                        while (_Reader.Read())
                        {
                            //任务中断
                            if (aCommand.IsCancel) { break; }
                            MSeniorHotspotGuide _Model = new MSeniorHotspotGuide();
                            ReaderToModel(_Reader, _Model, _SelectColumn);

                            // Rows with no tracking parameter removed are not updated, marked or
                            // counted.
                            if (!DealSpotTrackLocalUrl(_Model, _ValidColumns)) { continue; }

                            // The reused update command needs every parameter set again for each
                            // row, including the UUID used in its WHERE clause.
                            IDB.SetParameter(_UpdateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.LastUpdateTime, _UpdateTime);
#if HOTSPOTGUIDE_NAME_DATASOURCE
                            IDB.SetParameter(_UpdateCommand, JW_SeniorHotspotGuide.FieldDataSource, 1);
#endif
                            IDB.SetParameter(_UpdateCommand, _Model, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID);
                            IDB.SetParameter(_UpdateCommand, _Model, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl);
                            IDB.SetParameter(_UpdateCommand, _Model, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl1);
                            IDB.SetParameter(_UpdateCommand, _Model, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl2);
                            IDB.SetParameter(_UpdateCommand, _Model, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.TargetUrl3);
                            IDB.SetParameter(_UpdateCommand, _Model, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag);

                            IDB.ExecuteNonQuery(_UpdateCommand);

                            //加入父节点处理判定
                            _TreeStatus.Add(EDataType.SeniorHotspotGuide, _Model.GroupUUID);
                            //加入本事处理判定
                            _TreeStatus.Add(EDataType.SeniorHotspotGuide, _Model.UUID);

                            //任务数+1
                            _TaskAddOne();
                        }
                        //find
                    }
                    //db find
                });

                //任务结束返回
                if (aCommand.IsCancel || !_TaskResult)
                {
                    // Any cancellation discards the whole run, including batches that had already
                    // finished.
                    _DBHelper.Rollback();
                    return false;
                }

                // The database commit comes before the tree status commit so marks only follow
                // stored changes.
                _DBHelper.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception er)
            {
                // An exception in any batch rolls back every batch.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(MsgResourceManager.GetMessageInfo(ResourceType.Frame, EditorResources.Editor_BLL_BSeniorHotspotGuide_08), er);
                return false;
            }
            finally
            {
                // The writer is released on every path, including the early cancel return.
                _DBHelper.ReleaseWriter();
            }
        }

        #endregion 添加/删除渠道跟踪参数

#if BSENIORHOTSPOTGUIDE_FIELDGROUP
        // Another data layer's add: the group's JW_Group.FieldUUID/FieldName/FieldPath/FieldDataType, GuidHelper,
        // EditorConfig.UIDType, DealParentInfo and a model Insert through ISeniorHotspotGuide, none of which any part
        // holds; nothing in the first commit calls it.
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aParents"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorHotspotGuide aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // Returning here still reaches the finally block, so the writer is released and
                // the open transaction rolled back.
                if (aComm.IsCancel) { return false; }

                SqlColumn[] _ParentSelectColumns = new Domain.SQL.Model.SqlColumn[]
                {
                        new Domain.SQL.Model.SqlColumn(){ColumnName = JW_Group.FieldUUID,TableName = JW_Group.TableName},
                        new Domain.SQL.Model.SqlColumn(){ColumnName = JW_Group.FieldName,TableName = JW_Group.TableName},
                        new Domain.SQL.Model.SqlColumn(){ColumnName = JW_Group.FieldPath,TableName = JW_Group.TableName},
                        new Domain.SQL.Model.SqlColumn(){ColumnName = JW_Group.FieldDataType,TableName = JW_Group.TableName}
                };

                //拆分列表
                //按父节点数处理
                int _TaskTotalCount = aParents.Count;
                // The task counter goes up once per batch of parents, not once per entry created.
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                void _TaskAddOne()
                {
                    Interlocked.Increment(ref _TaskCurrentCount);
                }

                List<List<long>> _Parents = TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount);
                // This loop runs with the default degree of parallelism, unlike the eight-way
                // limit used in the tracking methods.
                Parallel.ForEach(_Parents, _Action =>
                {
                    foreach (var item in _Action)
                    {
                        // A failure in another batch stops this batch before its next parent;
                        // writes already made are undone by the rollback below.
                        if (aComm.IsCancel || !_TaskResult) { break; }

                        // Each parent gets its own clone with a new UUID, so the caller's model is
                        // never changed and no two created entries share an id.
                        MSeniorHotspotGuide dat = (MSeniorHotspotGuide)aData.Clone();
                        dat.UUID = GuidHelper.IDGuid();
                        dat.GroupUUID = item;

                        // If the parent group cannot be resolved, the whole add fails and nothing
                        // is kept.
                        if (!DealParentInfo(_DBHelper.Conn, dat)) { _TaskResult = false; break; }

                        // The UIDType setting decides where the entry is stored; for any value
                        // other than 0 or 1 nothing is inserted, but the group is still marked as
                        // edited.
                        switch (EditorConfig.UIDType)
                        {
                            case 1:
                                _GridAgent.Add(EDataType.SeniorHotspotGuide, dat);
                                break;
                            case 0:
                                IDB.Insert(_DBHelper.Conn, dat);
                                break;
                        }

                        _TreeStatus.Add(EDataType.Group, dat.GroupUUID);
                    }
                    //foreach

                    _TaskAddOne();
                });

                // Cancellation or any failed parent rolls back every entry created in this call.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database commits first, then the grid index and the tree status, so those
                // two only record rows that were stored.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception er)
            {
                // Any exception from the parallel loop undoes every insert.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(er);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// 恢复到父节点
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aSelectUuids"></param>
        /// <returns></returns>
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // Returning here still reaches the finally block, so the writer is released and
                // the transaction rolled back.
                if (aComm.IsCancel) { return false; }

                SqlColumn[] _SelectColumns = new Domain.SQL.Model.SqlColumn[]
                {
                    new Domain.SQL.Model.SqlColumn(){TableName=MSeniorHotspotGuide.TableName,ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID},
                    new Domain.SQL.Model.SqlColumn(){TableName=MSeniorHotspotGuide.TableName,ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.GroupUUID},
                    new Domain.SQL.Model.SqlColumn(){TableName=MSeniorHotspotGuide.TableName,ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag}
                };

                // Keys are the parent group UUIDs touched; the dictionary removes duplicates when
                // several entries share a group.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                void _TaskAddOne()
                {
                    Interlocked.Increment(ref _TaskCurrentCount);
                }

                //按数据对象处理
                List<List<long>> _SelectData = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);
                // This loop runs with the default degree of parallelism on the shared transaction
                // connection.
                Parallel.ForEach(_SelectData, _Action =>
                {
                    DbConnection _Conn = _DBHelper.Conn;

                    using (DbCommand _SelectCommand = IDB.GetSelectCommand(_Conn, new List<SqlWhere>()
                    {
                        IDB.GetWhereIn(ESqlConnectionSign.OR, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, _Action.ToArray())
                    }, null, null, _SelectColumns))
                    using (DbCommand _RestoreUpdateCommand = IDB.GetRestoreCommand(_Conn, 0))
                    using (DbCommand _DeleteCommand = IDB.GetDeleteCommand(_Conn, 0))
                    using (DbDataReader _Reader = IDB.ExecuteReader(_SelectCommand))
                    {
                        // A null reader skips only this batch.
                        if (_Reader == null) { return; }
                        while (_Reader.Read())
                        {
                            // A cancel stops reading; the rollback below undoes rows already
                            // restored or deleted.
                            if (aComm.IsCancel || !_TaskResult) { break; }

                            MSeniorHotspotGuide _Data = new MSeniorHotspotGuide();
                            ReaderToModel(_Reader, _Data, _SelectColumns);

                            // Entries still tagged Add (never uploaded) are dropped from the grid index and
                            // removed from the database rather than restored; every other tag is reset by
                            // the restore command.
                            if (_Data.Tag == ETagType.Add)
                            {
                                _GridAgent.Delete(EDataType.SeniorHotspotGuide, _Data.UUID);

                                IDB.SetParameter(_DeleteCommand, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, _Data.UUID);
                                IDB.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                IDB.SetParameter(_RestoreUpdateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, _Data.UUID);
                                IDB.ExecuteNonQuery(_RestoreUpdateCommand);
                            }
                            // The parent is recorded whichever branch ran, so the duplicate check
                            // below covers groups that lost entries as well as groups that got
                            // them back.
                            _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;
                            _TreeStatus.Add(EDataType.SeniorHotspotGuide, _Data.GroupUUID);

                            _TaskAddOne();
                        }
                        //find
                    }
                    //db find
                });

                //如果存在重复内容，那么进行重复验证
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    // The duplicate check runs before the cancel check, so a cancelled restore
                    // still pays for the check before it rolls back.
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // Cancellation rolls back both the restores and the deletions.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database commits before the grid index and tree status so they never record
                // changes that were undone.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception er)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(er);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 父节点存在的处理
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aUUID"></param>
        /// <returns></returns>
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            // Runs on the caller's connection and transaction; it never commits or rolls back,
            // which is left to the caller.
            try
            {
                if (aComm.IsCancel) { return false; }
                //按数据对象处理
                SqlColumn[] _SelectColumns = new Domain.SQL.Model.SqlColumn[]
                {
                    new Domain.SQL.Model.SqlColumn(){TableName=MSeniorHotspotGuide.TableName,ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID},
                    new Domain.SQL.Model.SqlColumn(){TableName=MSeniorHotspotGuide.TableName,ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.GroupUUID},
                    new Domain.SQL.Model.SqlColumn(){TableName=MSeniorHotspotGuide.TableName,ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.Tag}
                };
                ConcurrentDictionary<long, long> _PuuidDic = new ConcurrentDictionary<long, long>();

                List<SqlWhere> _SelectWhere = new List<Domain.SQL.Model.SqlWhere>();
                // Every child of the given group is chosen, without a UUID filter.
                SqlWhere _groupUUd = IDB.GetWhereEqual(ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.GroupUUID, aUUID);
                _SelectWhere.Add(_groupUUd);

                using (DbCommand _SelectCommand = IDB.GetSelectCommand(aConn, _SelectWhere, null, null, _SelectColumns))
                using (DbCommand _RestoreUpdateCommand = IDB.GetRestoreCommand(aConn, 0))
                using (DbCommand _DeleteCommand = IDB.GetDeleteCommand(aConn, 0))
                using (DbDataReader _Reader = IDB.ExecuteReader(_SelectCommand))
                {
                    // A null reader is treated as a group with no children, and the method still
                    // returns true.
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            // Cancelling part way returns false with earlier rows already changed;
                            // the caller's transaction decides whether they stay.
                            if (aComm.IsCancel) { return false; }

                            MSeniorHotspotGuide _Data = new MSeniorHotspotGuide();
                            ReaderToModel(_Reader, _Data, _SelectColumns);

                            // Entries still tagged Add are removed from the grid index and the
                            // database; all others are reset by the restore command.
                            if (_Data.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.SeniorHotspotGuide, _Data.UUID);

                                IDB.SetParameter(_DeleteCommand, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, _Data.UUID);
                                IDB.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                IDB.SetParameter(_RestoreUpdateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, _Data.UUID);
                                IDB.ExecuteNonQuery(_RestoreUpdateCommand);
                            }
                            _PuuidDic[_Data.GroupUUID] = _Data.GroupUUID;
                            aTreeStatus.Add(EDataType.SeniorHotspotGuide, _Data.GroupUUID);
                        }
                    }
                }
                //db find

                //如果存在重复内容，那么进行重复验证
                if (EditorConfig.IgnoreRepeatCheck == 0 && _PuuidDic.Count > 0)
                {
                    // The duplicate check only runs when the config does not ignore it and at
                    // least one child was processed.
                    RepeatValid(aConn, _PuuidDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception er)
            {
                // Errors are logged and turned into false, so the caller has to roll back its own
                // transaction.
                App.Logging.LogContext.GetLogger().Print.Error(er);
                return false;
            }
        }
    }
}
