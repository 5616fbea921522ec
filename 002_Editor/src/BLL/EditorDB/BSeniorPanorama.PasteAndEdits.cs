using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;
using Editor.Domain;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Config;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级全景图层
    /// 业务逻辑
    /// </summary>
    public partial class BSeniorPanorama
    {
        #region 粘贴时处理方法
        /// <summary>
        /// 粘贴到子平面(增加记录,保留GroupUUID,不同正式库和新建图层)
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="aTargetKey">复制目标数据库Key</param>
        /// <param name="aSourceKey">原数据库Key</param>
        /// <param name="aGridAgent">GRID状态工厂</param>
        /// <param name="aTreeStatus">树状态状态工厂</param>
        /// <param name="aOldGroupUUID">原分组UUID</param>
        /// <param name="aNewPlanUUID">复制对象平面UUID</param>
        /// <param name="aNewPlanID">复制对象平面ID</param>
        /// <param name="aNewGroupUUID">复制对象分组UUID</param>
        /// <param name="aNewGroupID">复制对象分组ID</param>
        /// <returns>增加记录是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm
            , DBKey aTargetKey, DBKey aSourceKey
            , GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus
            , long aOldGroupUUID
            , long aNewPlanUUID, long aNewPlanID
            , long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                //能取消时退出
                if (aComm.IsCancel)
                {
                    // A cancel before any work returns false and writes nothing.
                    return false;
                }
                //获取源DB连接对象
                DBHelper _SourceDBHelper = new DBHelper(aSourceKey);
                //获取目标DB连接对象
                DBHelper _TargetDBHelper = new DBHelper(aTargetKey);
                // TargetUrl is passed to UpdateTrackPara as a column to skip, so its tracking
                // parameters are not rewritten during a cross-database copy.
                List<string> _SkipCopyColumns = new List<string>
                {
                    Domain.EditorDB.TableColumn.CSeniorPanorama.TargetUrl,
                };
                // The default tracking parameter is formatted with the target key. A copied row
                // gets tracking values that belong to the target database, not to the source.
                string _DefaultXLPara = String.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key);
                // This set of touched group UUIDs is deduplicated by key. Here it only ever holds
                // the new group, and it stays empty when the source group has no rows, which skips
                // the duplicate check.
                ConcurrentDictionary<long, long> DicGroupUUIDs = new ConcurrentDictionary<long, long>();

                //写入数据到目标数据源命令
                DbCommand _InserCommand = iDao.GetInsertCommand(_TargetDBHelper.Conn);
                //查询条件列表
                List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                //判断条件
                var _SqlWhereGrouUUID = iDao.GetWhereEqual(ESqlConnectionSign.And
                    , Domain.EditorDB.TableColumn.CSeniorPanorama.GroupUUID, aOldGroupUUID);
                _SqlWheres.Add(_SqlWhereGrouUUID);
                //遍历指定UUID数据
                using (DbCommand _SelectCommand = iDao.GetSelectCommand(_SourceDBHelper.Conn, _SqlWheres, null, null))
                {
                    using (DbDataReader _DataReader = iDao.ExecuteReader(_SelectCommand))
                    {
                        if (_DataReader != null)
                        {
                            while (_DataReader.Read())
                            {
                                //能取消时退出
                                if (aComm.IsCancel)
                                {
                                    // A cancel in the middle of the loop returns false, but rows
                                    // already inserted stay in the target. This method opens no
                                    // transaction of its own.
                                    return false;
                                }

                                MSeniorPanorama _EditRow = new MSeniorPanorama();
                                
                                //IRowReader转实体
                                ReaderToModel(_DataReader, _EditRow, null);
                                
                                // The group and plan ids and UUIDs must be replaced before
                                // SetAddDefault and validation run, so defaults and checks see the
                                // row in its new location.
                                _EditRow.GroupID = aNewGroupID;
                                _EditRow.GroupUUID = aNewGroupUUID;
                                _EditRow.PlanID = aNewPlanID;
                                _EditRow.PlanUUID = aNewPlanUUID;

                                //默认值设置
                                SetAddDefault(aTargetKey, _EditRow);
                                //需要校验的列
                                List<string> _ParameterColumns = new List<string>
                                {
                                    Domain.EditorDB.TableColumn.CSeniorPanorama.TargetUrl, 
                                    Domain.EditorDB.TableColumn.CSeniorPanorama.ShowUrl, 
                                };
                                // Only the two link columns are validated here, because they are
                                // the values that depend on the target database. The other columns
                                // are taken from the source row as they are.
                                List<ValidResult> _LsValidResult = ToValid(aTargetKey, _EditRow, _ParameterColumns,true);

                                List<LocalStatusModel> _Locals = new List<LocalStatusModel>();
                                if (_LsValidResult != null && _LsValidResult.Count > 0)
                                {
                                    foreach (var valid in _LsValidResult)
                                    {
                                        LocalStatusModel aRow = new LocalStatusModel();
                                        aRow.ColumnName = valid.ColumnName;
                                        aRow.ErrorCode = valid.ErrorCode;
                                        _Locals.Add(aRow);
                                    }
                                }
                                // LocalStatus arrives from the source row as a JSON list of column
                                // and error-code pairs. It is merged rather than overwritten, so
                                // errors on columns outside this check survive the copy.
                                var _Json = JsonHelper.Deserialize<List<LocalStatusModel>>(_EditRow.LocalStatus);
                                if (_Locals != null && _Locals.Count > 0)
                                {
                                    if (_Json == null)
                                    {
                                        _Json = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        // An existing entry for a checked column is dropped before
                                        // the fresh results are added, so each of TargetUrl and
                                        // ShowUrl carries at most the errors from this validation
                                        // and never a stale entry from the source database.
                                        _Json.RemoveAll(x => _ParameterColumns.Contains(x.ColumnName));
                                    }
                                    _Json.AddRange(_Locals);
                                }
                                else if (_Json != null)
                                {
                                    // With no new errors, any old entries for the checked columns
                                    // are cleared while entries for other columns are kept, so a
                                    // row that now passes is no longer flagged for those two
                                    // links.
                                    _Json.RemoveAll(x => _ParameterColumns.Contains(x.ColumnName));
                                }
                                // An empty list is stored as an empty string rather than "[]", so
                                // a row without local errors keeps the same blank status as one
                                // that was never validated.
                                if (_Json == null || _Json.Count == 0)
                                {
                                    _EditRow.LocalStatus = "";
                                }
                                else
                                {
                                    _EditRow.LocalStatus = JsonHelper.SerializeObject(_Json);
                                }

                                //更新参数
                                UpdateTrackPara(aTargetKey, _EditRow, _SkipCopyColumns, _DefaultXLPara);

                                //Insert参数
                                iDao.SetParameter(_InserCommand, _EditRow);
                                //执行操作
                                iDao.ExecuteNonQuery(_InserCommand);
                                //插入GRID更新状态记录
                                aGridAgent.Add(EDataType.SeniorPanorama, aNewGroupUUID, _EditRow.UUID);
                                //插入树状图更新状态记录
                                aTreeStatus.Add(EDataType.SeniorPanorama, aNewGroupUUID);
                                //所在组为脏组
                                DicGroupUUIDs[aNewGroupUUID] = aNewGroupUUID;

                            }
                        }
                    }
                }
                //能取消时退出
                if (aComm.IsCancel)
                {
                    // A cancel after the loop returns false and skips the duplicate check,
                    // although all rows have been inserted.
                    return false;
                }
                // The duplicate check runs once, after every row is inserted, over the set of
                // touched groups. Running it inside the loop would repeat it for every row of the
                // same group.
                if (EditorConfig.IgnoreRepeatCheck == 0 && DicGroupUUIDs.Count > 0)
                {
                    // 重码检查
                    RepeatValid(_TargetDBHelper.Conn, DicGroupUUIDs.Keys.ToList());
                }
                
                //执行成功
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Any exception is logged and turned into false, so the caller cannot tell a
                // cancel from a failure.
                return false;
            }
        }


        /// <summary>
        /// 粘贴到子平面(同一数据库内复制记录,生成新UUID)
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">数据库Key</param>
        /// <param name="aGridAgent">GRID状态工厂</param>
        /// <param name="aTreeStatus">树状态状态工厂</param>
        /// <param name="aOldGroupUUID">原分组UUID</param>
        /// <param name="aNewPlanUUID">复制对象平面UUID</param>
        /// <param name="aNewPlanID">复制对象平面ID</param>
        /// <param name="aNewGroupUUID">复制对象分组UUID</param>
        /// <param name="aNewGroupID">复制对象分组ID</param>
        /// <returns>增加记录是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Copy_SameKey(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID
            , long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                //能取消时退出
                if (aComm.IsCancel)
                {
                    return false;
                }
                //要查询的列
                SqlColumn[] _DelColumns = new SqlColumn[]{
                    new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorPanorama.UUID, TableName = JW_SeniorPanorama.TableName},
                };
                ConcurrentDictionary<long, long> DicGroupUUIDs = new ConcurrentDictionary<long, long>();

                //查询条件列表
                List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                //判断条件
                var _SqlWhereGrouUUID = iDao.GetWhereEqual(ESqlConnectionSign.And
                    , Domain.EditorDB.TableColumn.CSeniorPanorama.GroupUUID, aOldGroupUUID);
                _SqlWheres.Add(_SqlWhereGrouUUID);
                //遍历指定UUID数据
                using (DbCommand _SelectCommand = iDao.GetSelectCommand(aConn, _SqlWheres, null, null, _DelColumns))
                {
                    using (DbDataReader _DataReader = iDao.ExecuteReader(_SelectCommand))
                    {
                        if (_DataReader != null)
                        {
                            while (_DataReader.Read())
                            {
                                //能取消时退出
                                if (aComm.IsCancel)
                                {
                                    return false;
                                }

                                MSeniorPanorama _EditRow = new MSeniorPanorama();
                                // Only the UUID column is read. The copy itself is made inside the
                                // database by the copy command, from the old UUID, so the full row
                                // is never loaded into memory.
                                ReaderToModel(_DataReader, _EditRow, _DelColumns);

                                //创建新UUID
                                long _UUID = GuidFactory.GetGuid(aKey);
                                //写入数据到目标数据源命令
                                DbCommand _InserCommand = iDao.GetCopyCommand(aConn
                                    , _EditRow.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _UUID);
                                //执行操作
                                iDao.ExecuteNonQuery(_InserCommand);
                                //插入GRID更新状态记录
                                aGridAgent.Add(EDataType.SeniorPanorama, aNewGroupUUID, _UUID);
                                //插入树状图更新状态记录
                                aTreeStatus.Add(EDataType.SeniorPanorama, aNewGroupUUID);
                                // Only the destination group is marked dirty here, because a copy
                                // leaves the source group unchanged.
                                DicGroupUUIDs[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                //能取消时退出
                if (aComm.IsCancel)
                {
                    return false;
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && DicGroupUUIDs.Count > 0)
                {
                    RepeatValid(aConn, DicGroupUUIDs.Keys.ToList());
                }

                //执行成功
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 粘贴到子平面(同一数据库内复制记录生成新UUID,并删除或标记原记录)
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">数据库Key</param>
        /// <param name="aGridAgent">GRID状态工厂</param>
        /// <param name="aTreeStatus">树状态状态工厂</param>
        /// <param name="aOldGroupUUID">原分组UUID</param>
        /// <param name="aNewPlanUUID">复制对象平面UUID</param>
        /// <param name="aNewPlanID">复制对象平面ID</param>
        /// <param name="aNewGroupUUID">复制对象分组UUID</param>
        /// <param name="aNewGroupID">复制对象分组ID</param>
        /// <returns>增加记录是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParentPaste_Cut_SameKey(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID
            , long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                //能取消时退出
                if (aComm.IsCancel)
                {
                    return false;
                }
                //要查询的列
                SqlColumn[] _DelColumns = new SqlColumn[]{
                    new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorPanorama.UUID, TableName = JW_SeniorPanorama.TableName},
                    new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorPanorama.PlanUUID, TableName = JW_SeniorPanorama.TableName},
                    new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorPanorama.PlanID, TableName = JW_SeniorPanorama.TableName},
                    new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorPanorama.GroupUUID, TableName = JW_SeniorPanorama.TableName},
                    new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorPanorama.GroupID, TableName = JW_SeniorPanorama.TableName},
                    new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorPanorama.LastUpdateTime, TableName = JW_SeniorPanorama.TableName},
                    new SqlColumn{ ColumnName = Domain.EditorDB.TableColumn.CSeniorPanorama.Tag, TableName = JW_SeniorPanorama.TableName},
                };
                string[] _ParaColumns = new string[]
                {
                    Domain.EditorDB.TableColumn.CSeniorPanorama.LastUpdateTime,
                    Domain.EditorDB.TableColumn.CSeniorPanorama.Tag,
                };
                ConcurrentDictionary<long, long> DicGroupUUIDs = new ConcurrentDictionary<long, long>();

                //查询条件列表
                List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                //判断条件
                var _SqlWhereGrouUUID = iDao.GetWhereEqual(ESqlConnectionSign.And
                    , Domain.EditorDB.TableColumn.CSeniorPanorama.GroupUUID, aOldGroupUUID);
                _SqlWheres.Add(_SqlWhereGrouUUID);
                //遍历指定数据
                using (DbCommand _SelectCommand = iDao.GetSelectCommand(aConn, _SqlWheres, null, null, _DelColumns))
                {
                    //创建Update数据库连接
                    using (DbCommand _UpdateCommand = iDao.GetUpdateCommand(aConn, 0, _ParaColumns))
                    {
                        //创建删除数据库连接
                        using (DbCommand _DeleteCommand = iDao.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader _DataReader = iDao.ExecuteReader(_SelectCommand))
                            {
                                if (_DataReader != null)
                                {
                                    while (_DataReader.Read())
                                    {
                                        //能取消时退出
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }

                                        MSeniorPanorama _EditRow = new MSeniorPanorama();
                                        // The group and plan columns are read so that the source
                                        // group can be marked dirty after the row leaves it, and
                                        // Tag decides below whether to delete the row or mark it.
                                        ReaderToModel(_DataReader, _EditRow, _DelColumns);

                                        //创建新UUID
                                        long _UUID = GuidFactory.GetGuid(aKey);
                                        //写入数据到目标数据源命令
                                        DbCommand _InserCommand = iDao.GetCopyCommand(aConn,
                                             _EditRow.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _UUID);
                                        //执行操作
                                        iDao.ExecuteNonQuery(_InserCommand);
                                        //插入GRID更新状态记录
                                        aGridAgent.Add(EDataType.SeniorPanorama, aNewGroupUUID, _UUID);
                                        //插入树状图更新状态记录
                                        aTreeStatus.Add(EDataType.SeniorPanorama, aNewGroupUUID);
                                        DicGroupUUIDs[aNewGroupUUID] = aNewGroupUUID;

                                        //需要删除
                                        if (_EditRow.Tag == ETagType.Add)
                                        {
                                            //更新GRID更新状态记录
                                            aGridAgent.Delete(EDataType.SeniorPanorama, _EditRow.UUID);
                                            //删除命令参数
                                            iDao.SetParameter(_DeleteCommand, Domain.EditorDB.TableColumn.CSeniorPanorama.UUID, _EditRow.UUID);
                                            //执行删除
                                            iDao.ExecuteNonQuery(_DeleteCommand);
                                        }
                                        //需要修改本地状态
                                        else
                                        {
                                            // Tag and LastUpdateTime are set on the model before
                                            // the parameters are bound, because the update writes
                                            // only the columns in _ParaColumns taken from this
                                            // model.
                                            _EditRow.Tag = ETagType.Delete;
                                            _EditRow.LastUpdateTime = DateTime.Now;
                                            //更新命令参数
                                            iDao.SetParameter(_UpdateCommand, Domain.EditorDB.TableColumn.CSeniorPanorama.UUID, _EditRow.UUID);
                                            iDao.SetParameter(_UpdateCommand, _EditRow, _ParaColumns);
                                            //执行修改
                                            iDao.ExecuteNonQuery(_UpdateCommand);
                                        }

                                        //插入树状图更新状态记录
                                        aTreeStatus.Add(EDataType.SeniorPanorama, _EditRow.GroupUUID);
                                        // The source group is marked dirty as well as the
                                        // destination, since a cut changes both. The duplicate
                                        // check then covers both groups.
                                        DicGroupUUIDs[_EditRow.GroupUUID] = _EditRow.GroupUUID;
                                    }
                                }
                            }
                        }
                    }
                }
                //能取消时退出
                if (aComm.IsCancel)
                {
                    return false;
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && DicGroupUUIDs.Count > 0)
                {
                    RepeatValid(aConn, DicGroupUUIDs.Keys.ToList());
                }

                //执行成功
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion

        #region URL修改

#if PANORAMA_SOURCEDATA // URLEdit: over a data-adapter access (ISeniorPanorama.BuildDBArray/CreateDataAdapter, DBKey.Conn, TableToModel, SetModDefault/SetModPara, OneTaskResultCallBack) and OldSourceData/SourceData/UpdateValue on the model, which no part holds; nothing calls it
        /// <summary>
        /// Url修改
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="aKey">数据库Key</param>
        /// <param name="aSelectedUuid">需要修改的数据UUID集合</param>
        /// <param name="aData">url修改设置信息</param>
        /// <returns>修改是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey
            , List<long> aSelectedUuid, URLEditModel aData)
        {
            //数据库连接对象
            DBHelper DBHelper = new DBHelper(aKey);
            //开启事务
            DBHelper.BeginTransaction();
            //必须放在链接开启后
            TreeEditStatusFactory TreeStatus = new TreeEditStatusFactory(aKey);

            //修改全局结果对象
            AdvEditResult EditResult = new AdvEditResult();

            try
            {
                //能取消时退出
                if (aComm.IsCancel)
                {
                    EditResult.Result = false;
                    return EditResult;
                }
                List<string> UpdateColumns = new List<string>()
                {
                    Domain.EditorDB.TableColumn.CSeniorPanorama.LastUpdateTime,
                    Domain.EditorDB.TableColumn.CSeniorPanorama.Tag,
                    Domain.EditorDB.TableColumn.CSeniorPanorama.LocalStatus,
                };
                // The fixed bookkeeping columns come first, followed by the columns the user chose
                // to edit. The update command is built from this combined list.
                UpdateColumns.AddRange(aData.Coloums);
                // One timestamp is taken for the whole batch, so every row edited in this run gets
                // the same LastUpdateTime.
                var _UpdateTime = DateTime.Now;
                //当前修改个数
                int _TaskCurrentCount = 0;

                //修改总个数
                int _TaskTotalCount = aSelectedUuid.Count;

                //修改成功标记
                bool _TaskResult = true;

                //多线程分批修改
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (ls) =>
                {

                    //线程修改命令状态
                    TaskCommand ThreadTaskCommand = new TaskCommand();
                    // Each task has its own command object. A failure sets its cancel flag, and
                    // the callback passes that flag on together with the error message.
                    ThreadTaskCommand.IsCancel = false;
                    long _OneTaskSuccCount = 0;
                    //异常信息
                    string _ErrMessage = "";
                    string _MethodName = $"={typeof(BSeniorPanorama).FullName}.URLEdit()";
                    try
                    {
                        //查询条件列表
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();

                        //uuids条件
                        var _DataArray = iDao.BuildDBArray(null, null, ls.ToArray());
                        var _SqlWhereUUID = iDao.GetWhereIn(ESqlConnectionSign.And
                            , Domain.EditorDB.TableColumn.CSeniorPanorama.UUID, _DataArray);
                        _SqlWheres.Add(_SqlWhereUUID);

                        //创建修改数据库连接
                        DbCommand _UpdateCommand = iDao.GetUpdateCommand(DBHelper.Conn, 0, UpdateColumns.ToArray());
                        //遍历指定数据
                        using (DbDataAdapter _DataAdapter = iDao.CreateDataAdapter())
                        {
                            using (DataTable _DataTable = new DataTable())
                            {
                                //创建查询命令
                                _DataAdapter.SelectCommand = iDao.GetSelectCommand(aKey.Conn, _SqlWheres);
                                _DataAdapter.Fill(_DataTable);
                                // The rows are walked from last to first. A cancel checked at the
                                // top of each row stops the chunk early, leaving the rest of the
                                // chunk untouched.
                                for (int i = _DataTable.Rows.Count - 1; i >= 0; i--)
                                {
                                    //能取消时退出
                                    if (aComm.IsCancel)
                                    {
                                        break;
                                    }
                                    DataRow _DataRow = _DataTable.Rows[i];
                                    //修改前先转化为Model
                                    MSeniorPanorama _EditRow = new MSeniorPanorama();
                                    TableToModel(_DataRow, _EditRow);

                                    //执行修改替换
                                    bool ret = URLEditFun(_EditRow, aData);
                                    // A row whose links did not change is skipped completely: it
                                    // is not revalidated, its timestamp is not updated and it is
                                    // not written.
                                    if (!ret) continue;

                                    //对改动行的源数据和数据特征重新赋值
                                    _EditRow.OldSourceData = JsonHelper.SerializeObject(_EditRow.SourceData);
                                    JediPanelFactory.SetModelDataFeature(aKey.Conn, _EditRow);

                                    //默认值设置
                                    SetModDefault(aKey, _EditRow);

                                    //更新旧值
                                    _EditRow.UpdateValue();

                                    List<ValidResult> _InValidResult = ToValid(aKey, _EditRow, UpdateColumns, true);
                                    //更新参数
                                    SetModPara(_UpdateCommand, _EditRow, _UpdateTime, _InValidResult);
                                    //执行修改
                                    int _AffectedCount = _UpdateCommand.ExecuteNonQuery();
                                    // A row whose update touched nothing is not counted, and its
                                    // group is not marked dirty in the tree.
                                    if (_AffectedCount < 1)
                                    {
                                        continue;
                                    }
                                    _OneTaskSuccCount += _AffectedCount;

                                    //插入树状图更新状态记录
                                    TreeStatus.Add(EDataType.SeniorPanorama, _EditRow.GroupUUID);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in a chunk clears the shared success flag. After all tasks
                        // end, that flag causes the whole transaction to roll back.
                        _TaskResult = false;
                        ThreadTaskCommand.IsCancel = true;
                        //异常消息
                        _ErrMessage = $" [{_MethodName}] : {ex.Message}";
                        LogContext.GetLogger().Print.Error(_ErrMessage, ex);
                    }
                    finally
                    {
                        // Progress is reported from the finally block, so each chunk counts toward
                        // the total whether it succeeded or failed.
                        OneTaskResultCallBack(aComm, _ErrMessage, ref _TaskCurrentCount
                            , ref _TaskTotalCount, ref _TaskResult, ThreadTaskCommand, _OneTaskSuccCount);
                    }
                });

                //返回状态异常
                if (aComm.IsCancel || !_TaskResult)
                {
                    DBHelper.Rollback();
                    EditResult.Result = false;
                    return EditResult;
                }
                //确定修改状态
                DBHelper.Commit();
                //更新树状态
                TreeStatus.Commit();
                //修改全局结果对象
                EditResult.Result = true;
                return EditResult;
            }
            catch (Exception ex)
            {
                DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                EditResult.Result = false;
                return EditResult;
            }
            finally
            {
                // The writer is released on every path, including the early return on cancel, so
                // the next edit can take it.
                DBHelper.ReleaseWriter();
            }
        }

#endif

        /// <summary>
        /// Url修改
        /// </summary>
        /// <param name="aSource">修改数据</param>
        /// <param name="aModel">Url替换信息</param>
        /// <returns>修改是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MSeniorPanorama aSource, URLEditModel aModel)
        {
            bool _IsEdit = false;
            try
            {
                foreach (var col in aModel.Coloums)
                {
                    switch (col)
                    {
                        case Domain.EditorDB.TableColumn.CSeniorPanorama.ShowUrl:
                            // When IsSkipNull is set, an empty ShowUrl is left as it is instead of
                            // receiving the replacement.
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
                            {
                                // In this switch, "continue" skips to the next column, just as
                                // "break" does. It leaves this column untouched without ending the
                                // loop.
                                continue;
                            }

                            var _Result = URLEditHelper.URLEdit(aSource.ShowUrl, aModel);
                            if (!_Result.Result)
                            {
                                continue;
                            }
                            aSource.ShowUrl = _Result.NewValue;
                            _IsEdit = true;
                            break;
                        case Domain.EditorDB.TableColumn.CSeniorPanorama.TargetUrl:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
                            {
                                continue;
                            }

                            // TargetUrl uses the HTTP-aware helper, while ShowUrl uses the plain
                            // one.
                            var _ResultHttp = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                            if (_ResultHttp.Result)
                            {
                                aSource.TargetUrl = _ResultHttp.NewValue;
                                _IsEdit = true;
                            }
                            break;
                        default:
                            // Columns other than the two link columns are ignored, even when the
                            // caller lists them.
                            continue;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and swallowed. Changes made to earlier columns stay on
                // the model, and true is returned if any of them changed.
                LogContext.GetLogger().Print.Error(ex);
            }
            return _IsEdit;
        }
        #endregion

        #region 图片修改

#if PANORAMA_SOURCEDATA // ImageEdit: over a data-adapter access (ISeniorPanorama.BuildDBArray/CreateDataAdapter, DBKey.Conn, TableToModel, SetModDefault/SetModPara, OneTaskResultCallBack) and OldSourceData/SourceData/UpdateValue on the model, which no part holds; nothing calls it
        /// <summary>
        /// 图片修改
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="aKey">数据库Key</param>
        /// <param name="aSelectedUuid">需要修改的数据UUID集合</param>
        /// <param name="aData">图片修改设置信息</param>
        /// <returns>修改是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult ImageEdit(TaskCommand aComm, DBKey aKey
            , List<long> aSelectedUuid, ImageEditModel aData)
        {
            //数据库连接对象
            DBHelper DBHelper = new DBHelper(aKey);
            //开启事务
            DBHelper.BeginTransaction();
            //必须放在链接开启后
            TreeEditStatusFactory TreeStatus = new TreeEditStatusFactory(aKey);

            //修改全局结果对象
            AdvEditResult EditResult = new AdvEditResult();

            try
            {
                //能取消时退出
                if (aComm.IsCancel)
                {
                    EditResult.Result = false;
                    return EditResult;
                }
                List<string> UpdateColumns = new List<string>()
                {
                    Domain.EditorDB.TableColumn.CSeniorPanorama.LastUpdateTime,
                    Domain.EditorDB.TableColumn.CSeniorPanorama.Tag,
                    Domain.EditorDB.TableColumn.CSeniorPanorama.LocalStatus,
                };
                UpdateColumns.AddRange(aData.Coloums);
                var _UpdateTime = DateTime.Now;
                //当前修改个数
                int _TaskCurrentCount = 0;

                //修改总个数
                int _TaskTotalCount = aSelectedUuid.Count;

                //修改成功标记
                bool _TaskResult = true;

                //多线程分批修改
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (ls) =>
                {

                    //线程修改命令状态
                    TaskCommand ThreadTaskCommand = new TaskCommand();
                    ThreadTaskCommand.IsCancel = false;
                    long _OneTaskSuccCount = 0;
                    //异常信息
                    string _ErrMessage = "";
                    string _MethodName = $"={typeof(BSeniorPanorama).FullName}.ImageEdit()";
                    try
                    {
                        //查询条件列表
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();

                        //uuids条件
                        var _DataArray = iDao.BuildDBArray(null, null, ls.ToArray());
                        var _SqlWhereUUID = iDao.GetWhereIn(ESqlConnectionSign.And
                            , Domain.EditorDB.TableColumn.CSeniorPanorama.UUID, _DataArray);
                        _SqlWheres.Add(_SqlWhereUUID);

                        //创建修改数据库连接
                        DbCommand _UpdateCommand = iDao.GetUpdateCommand(DBHelper.Conn, 0, UpdateColumns.ToArray());
                        //遍历指定数据
                        using (DbDataAdapter _DataAdapter = iDao.CreateDataAdapter())
                        {
                            using (DataTable _DataTable = new DataTable())
                            {
                                //创建查询命令
                                _DataAdapter.SelectCommand = iDao.GetSelectCommand(aKey.Conn, _SqlWheres);
                                _DataAdapter.Fill(_DataTable);
                                for (int i = _DataTable.Rows.Count - 1; i >= 0; i--)
                                {
                                    //能取消时退出
                                    if (aComm.IsCancel)
                                    {
                                        break;
                                    }
                                    DataRow _DataRow = _DataTable.Rows[i];
                                    //修改前先转化为Model
                                    MSeniorPanorama _EditRow = new MSeniorPanorama();
                                    TableToModel(_DataRow, _EditRow);

                                    //执行修改替换
                                    bool ret = ImageEditFun(_EditRow, aData);
                                    // Rows whose image is already set to the requested path are
                                    // skipped, so they are not rewritten or marked dirty.
                                    if (!ret) continue;

                                    //对改动行的源数据和数据特征重新赋值
                                    _EditRow.OldSourceData = JsonHelper.SerializeObject(_EditRow.SourceData);
                                    JediPanelFactory.SetModelDataFeature(aKey.Conn, _EditRow);

                                    //默认值设置
                                    SetModDefault(aKey, _EditRow);

                                    //更新旧值
                                    _EditRow.UpdateValue();

                                    List<ValidResult> _InValidResult = ToValid(aKey, _EditRow, UpdateColumns, true);
                                    //更新参数
                                    SetModPara(_UpdateCommand, _EditRow, _UpdateTime, _InValidResult);
                                    //执行修改
                                    int _AffectedCount = _UpdateCommand.ExecuteNonQuery();
                                    if (_AffectedCount < 1)
                                    {
                                        continue;
                                    }
                                    _OneTaskSuccCount += _AffectedCount;

                                    //插入树状图更新状态记录
                                    TreeStatus.Add(EDataType.SeniorPanorama, _EditRow.GroupUUID);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _TaskResult = false;
                        ThreadTaskCommand.IsCancel = true;
                        //异常消息
                        _ErrMessage = $" [{_MethodName}] : {ex.Message}";
                        LogContext.GetLogger().Print.Error(_ErrMessage, ex);
                    }
                    finally
                    {
                        OneTaskResultCallBack(aComm, _ErrMessage, ref _TaskCurrentCount
                            , ref _TaskTotalCount, ref _TaskResult, ThreadTaskCommand, _OneTaskSuccCount);
                    }
                });

                //返回状态异常
                if (aComm.IsCancel || !_TaskResult)
                {
                    DBHelper.Rollback();
                    EditResult.Result = false;
                    return EditResult;
                }
                //确定修改状态
                DBHelper.Commit();
                //更新树状态
                TreeStatus.Commit();
                //修改全局结果对象
                EditResult.Result = true;
                return EditResult;
            }
            catch (Exception ex)
            {
                DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                EditResult.Result = false;
                return EditResult;
            }
            finally
            {
                DBHelper.ReleaseWriter();
            }
        }

#endif

        /// <summary>
        /// 图片修改
        /// </summary>
        /// <param name="aSource">修改数据</param>
        /// <param name="aModel">替换信息</param>
        /// <returns>修改是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ImageEditFun(MSeniorPanorama aSource, ImageEditModel aModel)
        {
            bool _IsEdit = false;
            try
            {
                foreach (var col in aModel.Coloums)
                {
                    switch (col)
                    {
                        case Domain.EditorDB.TableColumn.CSeniorPanorama.PicImg:
                            // The image path is assigned only when it differs, so rows that
                            // already use this image count as unchanged and are skipped by the
                            // caller.
                            if (aSource.PicImg != aModel.ImagePath)
                            {
                                aSource.PicImg = aModel.ImagePath;
                                _IsEdit = true;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return _IsEdit;
        }
        #endregion

        #region 替换

#if PANORAMA_SOURCEDATA // WordReplace: over a data-adapter access (ISeniorPanorama.BuildDBArray/CreateDataAdapter, DBKey.Conn, TableToModel, SetModDefault/SetModPara, OneTaskResultCallBack) and OldSourceData/SourceData/UpdateValue on the model, which no part holds, and EWordReplaceOpt.OnlyOne/OnlyStart/OnlyEnd/Forever and a WordReplaceFun row step that no piece holds; nothing calls it
        /// <summary>
        /// 文字替换
        /// </summary>
        /// <param name="aComm">任务命令</param>
        /// <param name="aKey">数据库Key</param>
        /// <param name="aSelectedUuid">需要修改的数据UUID集合</param>
        /// <param name="aData">文字替换设置信息</param>
        /// <returns>修改是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey
            , List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            //数据库连接对象
            DBHelper DBHelper = new DBHelper(aKey);
            //开启事务
            DBHelper.BeginTransaction();
            //必须放在链接开启后
            GridIndexFactory GridAgent = new GridIndexFactory(aKey);
            // The grid factory is built after the transaction starts, like the tree factory,
            // because both use its connection.
            TreeEditStatusFactory TreeStatus = new TreeEditStatusFactory(aKey);

            //修改全局结果对象
            AdvEditResult EditResult = new AdvEditResult();

            try
            {
                //能取消时退出
                if (aComm.IsCancel)
                {
                    EditResult.Result = false;
                    return EditResult;
                }
                List<string> UpdateColumns = new List<string>()
                {
                    Domain.EditorDB.TableColumn.CSeniorPanorama.LastUpdateTime,
                    Domain.EditorDB.TableColumn.CSeniorPanorama.Tag,
                    Domain.EditorDB.TableColumn.CSeniorPanorama.LocalStatus,
                };
                UpdateColumns.AddRange(aData.Coloums);
                Regex _Regex = null;
                var findStr = Regex.Escape(aData.FindString);
                RegexOptions regexOpt = RegexOptions.IgnoreCase;
                // The find string is escaped, so it matches as literal text. Characters such as
                // "." or "(" in it match themselves.
                switch (aData.ROpt)
                {
                    case EWordReplaceOpt.OnlyOne:
                        // OnlyOne drops IgnoreCase, so this mode matches case-sensitively.
                        regexOpt = RegexOptions.None;
                        break;
                    case EWordReplaceOpt.OnlyStart:
                        // This prefix anchors the match at the start of the text and absorbs
                        // surrounding whitespace. The inline (?i) makes the match case-insensitive
                        // whatever the options say.
                        findStr = "(?i)^\\s*" + findStr + "\\s*";
                        break;
                    case EWordReplaceOpt.OnlyEnd:
                        regexOpt = RegexOptions.None;
                        findStr = "(?i)\\s*" + findStr + "\\s*$";
                        break;
                    case EWordReplaceOpt.Forever:
                        // Forever matches anywhere, ignoring case. Any value not listed here also
                        // ignores case, because IgnoreCase is the starting option.
                        regexOpt = RegexOptions.IgnoreCase;
                        break;
                }
                // The regex is built once and shared by every parallel task. Regex matching is
                // safe to call from several threads at once.
                _Regex = new Regex(findStr, regexOpt);
                var _UpdateTime = DateTime.Now;
                //当前修改个数
                int _TaskCurrentCount = 0;

                //修改总个数
                int _TaskTotalCount = aSelectedUuid.Count;

                //修改成功标记
                bool _TaskResult = true;

                //多线程分批修改
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (ls) =>
                {

                    //线程修改命令状态
                    TaskCommand ThreadTaskCommand = new TaskCommand();
                    ThreadTaskCommand.IsCancel = false;
                    long _OneTaskSuccCount = 0;
                    //异常信息
                    string _ErrMessage = "";
                    string _MethodName = $"={typeof(BSeniorPanorama).FullName}.WordReplace()";
                    try
                    {
                        //查询条件列表
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();

                        //uuids条件
                        var _DataArray = iDao.BuildDBArray(null, null, ls.ToArray());
                        var _SqlWhereUUID = iDao.GetWhereIn(ESqlConnectionSign.And
                            , Domain.EditorDB.TableColumn.CSeniorPanorama.UUID, _DataArray);
                        _SqlWheres.Add(_SqlWhereUUID);

                        //创建修改数据库连接
                        DbCommand _UpdateCommand = iDao.GetUpdateCommand(DBHelper.Conn, 0, UpdateColumns.ToArray());
                        //遍历指定数据
                        using (DbDataAdapter _DataAdapter = iDao.CreateDataAdapter())
                        {
                            using (DataTable _DataTable = new DataTable())
                            {
                                //创建查询命令
                                _DataAdapter.SelectCommand = iDao.GetSelectCommand(aKey.Conn, _SqlWheres);
                                _DataAdapter.Fill(_DataTable);
                                for (int i = _DataTable.Rows.Count - 1; i >= 0; i--)
                                {
                                    //能取消时退出
                                    if (aComm.IsCancel)
                                    {
                                        break;
                                    }
                                    DataRow _DataRow = _DataTable.Rows[i];
                                    //修改前先转化为Model
                                    MSeniorPanorama _EditRow = new MSeniorPanorama();
                                    TableToModel(_DataRow, _EditRow);

                                    //执行修改替换
                                    bool ret = WordReplaceFun(_EditRow, _Regex, aData);
                                    if (!ret) continue;

                                    //对改动行的源数据和数据特征重新赋值
                                    _EditRow.OldSourceData = JsonHelper.SerializeObject(_EditRow.SourceData);
                                    JediPanelFactory.SetModelDataFeature(aKey.Conn, _EditRow);

                                    //默认值设置
                                    SetModDefault(aKey, _EditRow);

                                    //更新旧值
                                    _EditRow.UpdateValue();

                                    List<ValidResult> _InValidResult = ToValid(aKey, _EditRow, UpdateColumns, true);
                                    //更新参数
                                    SetModPara(_UpdateCommand, _EditRow, _UpdateTime, _InValidResult);
                                    //执行修改
                                    int _AffectedCount = _UpdateCommand.ExecuteNonQuery();
                                    if (_AffectedCount < 1)
                                    {
                                        continue;
                                    }
                                    _OneTaskSuccCount += _AffectedCount;

                                    //插入树状图更新状态记录
                                    TreeStatus.Add(EDataType.SeniorPanorama, _EditRow.GroupUUID);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _TaskResult = false;
                        ThreadTaskCommand.IsCancel = true;
                        //异常消息
                        _ErrMessage = $" [{_MethodName}] : {ex.Message}";
                        LogContext.GetLogger().Print.Error(_ErrMessage, ex);
                    }
                    finally
                    {
                        OneTaskResultCallBack(aComm, _ErrMessage, ref _TaskCurrentCount
                            , ref _TaskTotalCount, ref _TaskResult, ThreadTaskCommand, _OneTaskSuccCount);
                    }
                });

                //返回状态异常
                if (aComm.IsCancel || !_TaskResult)
                {
                    // On a cancel or any chunk failure, the whole batch is rolled back, and
                    // neither the grid nor the tree is committed.
                    DBHelper.Rollback();
                    EditResult.Result = false;
                    return EditResult;
                }
                //确定修改状态
                DBHelper.Commit();
                //需要备份
                if (aData.NeedBackup)
                {
                    // The grid index is committed only when a backup was requested, and only after
                    // the database commit has succeeded.
                    GridAgent.Commit();
                }
                //更新树状态
                TreeStatus.Commit();
                //修改全局结果对象
                EditResult.Result = true;
                return EditResult;
            }
            catch (Exception ex)
            {
                DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                EditResult.Result = false;
                return EditResult;
            }
            finally
            {
                DBHelper.ReleaseWriter();
            }
        }
#endif
        #endregion

    }
}
