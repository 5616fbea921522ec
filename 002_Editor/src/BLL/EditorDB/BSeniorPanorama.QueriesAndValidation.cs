using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorPanorama
    {
        #region 增删改查

        /// <summary> 根据uuid获取详情
        /// <param name="aKey"></param>
        /// <param name="aID"></param>
        /// <param name="ColumnNames">为空时查询所有; 按需过滤</param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorPanorama GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
          {
              try
              {
                  // An id of 0 returns null without querying the database.
                  if (aID == 0L)
                      return null;

                  List<SqlWhere> list = new List<SqlWhere>();
                    SqlWhere swh = iDao.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.UUID), aID);
                    list.Add(swh);
                    // The lookup filters on the uuid column and takes the first row. Null means
                    // either no match or a logged failure.
                    List<MSeniorPanorama> _MList = GetList(new DBHelper(aKey).Conn, list, null, null, aColumns);

                  if (_MList != null && _MList.Count > 0)
                      return _MList[0];
                  else
                      return null;

              }
              catch (Exception ex)
              {
                  // Errors are logged and turned into null, so callers cannot tell a failure from
                  // a missing row.
                  App.Logging.LogContext.GetLogger().Print.Error(ex);
                  return null;
              }
        }

        /// <summary> 搜索(内连接)
        /// <param name="aKey"></param>
        /// <param name="aWheres">sql条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="ColumnNames">为空时查询所有; 按需过滤</param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorPanorama> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorPanorama> _MList = new List<MSeniorPanorama>();

                DBHelper _DBHelper = new DBHelper(aKey);
                using (DbCommand cmd = iDao.GetSelectUnionCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = iDao.ExecuteReader(cmd))
                    {
                        if (reader != null)
                            while (reader.Read())
                            {
                                MSeniorPanorama _Model = new MSeniorPanorama();
                                ReaderToModel(reader, _Model, aColumns);

                                #region 可扩展自定义查询字段

                                object _data = null;

                                // These aliases must be present in the union command's result.
                                // Indexing a DbDataReader by a missing name throws, and that makes
                                // the whole call return null.
                                _data = reader["PName"];
                                if (_data != DBNull.Value)
                                {
                                    _Model.PName = (string)_data;
                                }

                                _data = reader["PPause"];
                                if (_data != DBNull.Value)
                                {
                                    // Status columns are stored as integers and pass through a
                                    // short before the enum cast.
                                    _Model.PPause = (EPause)MyConvert.ToShort(_data);
                                }

                                _data = reader["GName"];
                                if (_data != DBNull.Value)
                                {
                                    _Model.GName = (string)_data;
                                }

                                _data = reader["GPause"];
                                if (_data != DBNull.Value)
                                {
                                    _Model.GPause = (EPause)MyConvert.ToShort(_data);
                                }

                                _data = reader["PPlanOnlineStatus"];
                                if (_data != DBNull.Value)
                                {
                                    _Model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(_data);
                                }

                                _data = reader["GGroupOnlineStatus"];
                                if (_data != DBNull.Value)
                                {
                                    _Model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(_data);
                                }                                                                                                

                                #endregion

                                // SetViewValue is called only after every field, including the
                                // joined ones, has been assigned.
                                _Model.SetViewValue();
                                _MList.Add(_Model);
                            }
                    }
                }

                return _MList;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null signals a failure. A query with no matching rows returns an empty list
                // instead.
                return null;
            }
        }

        /// <summary> 搜索(内连接)
        /// <param name="aKey"></param>
        /// <param name="aUUIDs">目标UUID集合</param>
        /// <param name="ColumnNames">为空时查询所有; 按需过滤</param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorPanorama> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // An empty or null uuid list returns an empty list and issues no query.
                if (aUUIDs == null || aUUIDs.Count == 0)
                    return new List<MSeniorPanorama>();

                List<SqlWhere> list = new List<SqlWhere>();
                // A single uuid uses an equality filter. Several uuids use a contain filter over
                // the whole list.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere swh = iDao.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.UUID), aUUIDs[0]);
                    list.Add(swh);
                }
                else
                {
                    SqlWhere swh = iDao.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.UUID), aUUIDs);
                    list.Add(swh);
                }

                return GetListUnion(aKey, list, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary> 搜索(联合外连接 + 报表参数)
        /// <param name="aKey"></param>
        /// <param name="aWheres">sql条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aRecordReportFilter">记录详情报表参数</param>
        /// <param name="ColumnNames">为空时查询所有; 按需过滤</param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorPanorama> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorPanorama> _MList = new List<MSeniorPanorama>();

                DBHelper _DBHelper = new DBHelper(aKey);
                // aRecordReportFilter must not be null. Its start and end dates bound the report
                // metrics that are joined in, and a null filter throws, so the call returns null.
                using (DbCommand cmd = iDao.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = iDao.ExecuteReader(cmd))
                    {
                        if (reader != null)
                            while (reader.Read())
                            {
                                MSeniorPanorama _Model = new MSeniorPanorama();
                                ReaderToModel(reader, _Model, aColumns);

                                #region 可扩展自定义查询字段

                                object _data = null;

                                _data = reader["PName"];
                                if (_data != DBNull.Value)
                                {
                                    _Model.PName = (string)_data;
                                }

                                _data = reader["PPause"];
                                if (_data != DBNull.Value)
                                {
                                    _Model.PPause = (EPause)MyConvert.ToShort(_data);
                                }

                                _data = reader["GName"];
                                if (_data != DBNull.Value)
                                {
                                    _Model.GName = (string)_data;
                                }

                                _data = reader["GPause"];
                                if (_data != DBNull.Value)
                                {
                                    _Model.GPause = (EPause)MyConvert.ToShort(_data);
                                }

                                _data = reader["PPlanOnlineStatus"];
                                if (_data != DBNull.Value)
                                {
                                    _Model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(_data);
                                }

                                _data = reader["GGroupOnlineStatus"];
                                if (_data != DBNull.Value)
                                {
                                    _Model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(_data);
                                }

                                // Metric columns can be DBNull when a record has no report data in
                                // the range. The model then keeps its default values.
                                _data = reader["RCtr"];
                                if (_data != DBNull.Value)
                                {
                                    _Model.RCtr = (double)MyConvert.ToDouble(_data);
                                }

                                _data = reader["RImpression"];
                                if (_data != DBNull.Value)
                                {
                                    // A direct unbox needs an Int64 from the provider, and
                                    // System.Data.SQLite returns Int64 for integer columns. Any
                                    // other type would throw InvalidCastException, and the whole
                                    // list would become null.
                                    _Model.RImpression = (long)_data;
                                }

                                _data = reader["RClick"];
                                if (_data != DBNull.Value)
                                {
                                    _Model.RClick = (long)_data;
                                }

                                _data = reader["RCpc"];
                                if (_data != DBNull.Value)
                                {
                                    _Model.RCpc = (double)MyConvert.ToDouble(_data);
                                }

                                _data = reader["RCost"];
                                if (_data != DBNull.Value)
                                {
                                    _Model.RCost = (double)MyConvert.ToDouble(_data);
                                }

                                #endregion

                                _Model.SetViewValue();
                                _MList.Add(_Model);
                            }
                    }
                }

                return _MList;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }

        }

        /// <summary> 搜索(联合外连接 + 报表参数)
        /// <param name="aKey"></param>
        /// <param name="aUUIDs">目标UUID集合</param>
        /// <param name="aRecordReportFilter">记录详情报表参数</param>
        /// <param name="ColumnNames">为空时查询所有; 按需过滤</param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorPanorama> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                    return new List<MSeniorPanorama>();

                List<SqlWhere> list = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere swh = iDao.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.UUID), aUUIDs[0]);
                    list.Add(swh);
                }
                else
                {
                    SqlWhere swh = iDao.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.UUID), aUUIDs);
                    list.Add(swh);
                }

                return GetListFull(aKey, list, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary> 流式搜索 (SqlDataReader)
        /// <param name="aKey"></param>
        /// <param name="aWheres">sql条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aCallback">回调 (DbDataReader)</param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                using (DbCommand cmd = iDao.GetSelectCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    // The callback runs while the command and its connection are still alive. The
                    // reader must not be kept after the callback returns.
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the callback may have seen some rows, all rows or
                // none.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary> 流式搜索(内连接) (DbDataReader)
        /// <param name="aKey"></param>
        /// <param name="aWheres">sql条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aCallback">回调 (DbDataReader)</param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                using (DbCommand cmd = iDao.GetSelectUnionCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary> 流式搜索(联合外连接 + 报表参数) (DbDataReader)
        /// <param name="aKey"></param>
        /// <param name="aWheres">sql条件</param>
        /// <param name="aRecordReportFilter">记录详情报表参数</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aCallback">回调 (DbDataReader)</param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                // The filter must not be null here either. Its dates bound the report columns in
                // the streamed rows.
                using (DbCommand cmd = iDao.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary> 按索引搜索 (uuid)
        /// <param name="aKey"></param>
        /// <param name="aUUID">目标uuid</param>
        /// <param name="ColumnNames">为空时查询所有; 按需过滤</param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorPanorama GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);

                // This overload only opens a connection for the key and delegates the lookup.
                return GetByIndex(_DBHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary> 添加基类的默认值
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorPanorama aSource)
        {
            try
            {
                // A null record is ignored.
                if (aSource == null)
                    return;

                SetAddDefaultBase(aKey, aSource);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// This always returns false for this record type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorPanorama aSource)
        {
        }


        #endregion

        #region 验证

        /// <summary> 单体验证
        /// <param name="aKey"></param>
        /// <param name="aItem"></param>
        /// <returns>空时,返回验证成功</returns>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorPanorama aItem)
        {
            // This checks the full default column set and validates regardless of whether anything
            // was actually modified.
            return ToValid(aKey, aItem, null, true);
        }  

#if PANORAMA_NAME_REFERSOURCE // ToValid over Name, AdvPlanOnlineStatus and ReferSource (JW_SeniorPanorama.sName/sAdvPlanOnlineStatus/sReferSource), which the panorama table lacks; the written ToValid (BSeniorPanorama.Defaults) checks the table's own columns
        /// <summary> 单体验证
        /// <param name="aKey"></param>
        /// <param name="aItem"></param>
        /// <param name="aColumns">为空时,验证所有(主键除外)</param>
        /// <param name="aValidAll">是否验证所有,无论是否有实质性修改</param>
        /// <returns>空时,返回验证成功</returns>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorPanorama aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> _ErrorList = new List<ValidResult>();

            try
            {
                #region 基本

                ////未开启验证
                if (EditorConfig.IgnoreValidate == 1)
                    return _ErrorList;

                //在专属前验证已完成(避免不必要的专属验证)
                if (aItem == null || aItem.Tag == ETagType.Delete)
                    return _ErrorList;

                #endregion

                #region 专属验证 (不能全文搜索就放开) 并行模式不能很好的验证

                // An empty or null column list falls back to the five columns listed here.
                if (aColumns == null || aColumns.Count == 0)
                    aColumns = new List<string>() { JW_SeniorPanorama.sName, JW_SeniorPanorama.sPause, JW_SeniorPanorama.sAdvPlanOnlineStatus, JW_SeniorPanorama.sGroupId, JW_SeniorPanorama.sReferSource };

                bool needBreak = false;
                // The columns are checked in parallel. _ErrorList is a plain List, so anything
                // added to it from this body has to be synchronized.
                Parallel.ForEach(aColumns, c =>
                {
                    switch (c)
                    {
                        case JW_SeniorPanorama.sName:
                            break;

                        case JW_SeniorPanorama.sPause:
                            break;

                        case JW_SeniorPanorama.sAdvPlanOnlineStatus:
                            break;

                        case JW_SeniorPanorama.sGroupId:
                            break;

                        case JW_SeniorPanorama.sReferSource:
                            break;

                        default:
                            break;
                    }

                    if (needBreak)
                    {
                        return;
                    }
                }); 

                #endregion
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

            // An empty list means the item passed. When an exception occurs, it is logged and the
            // list gathered so far is returned.
            return _ErrorList;
        }

#endif

        /// <summary> 重名验证
        /// <param name="aConn">数据库连接</param>
        /// <param name="aParentUuids">多个父级uuid</param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }

        /// <summary> 冲突验证
        /// <param name="aConn">数据库连接</param>
        /// <param name="aParentUuids">多个父级uuid</param>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                ////未开启验证
                if (EditorConfig.IgnoreValidate == 1)
                    return;

                //无数据
                if (aParentUuids == null || aParentUuids.Count == 0)
                    return;

                // This runs once per parent uuid, and only when validation is enabled and the list
                // is not empty.
                Parallel.ForEach(aParentUuids, p =>
                {
                    //重名关系要查询各个状态所以不能在当前方法
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region 默认值

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {

                // A null or empty index list returns before any query is built.
                if (aIndexs == null || aIndexs.Count == 0)
                    return;

                // Only rows whose tag is Normal are changed to Update. Rows already carrying
                // another tag keep it. The caller owns the connection and any transaction around
                // it.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), indexs =>
                {
                    int _TagUpdate = (int)ETagType.Update;

                    using (DbCommand cmd = iDao.GetSelectCommand(aConn, new List<SqlWhere> { iDao.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.UUID), indexs) }, null, null, new SqlColumn(nameof(JW_SeniorPanorama.Tag))))
                    {
                        using (DbDataReader reader = iDao.ExecuteReader(cmd))
                        {
                            if (reader != null)
                                while (reader.Read())
                                {
                                    ETagType _ETag = (ETagType)reader[nameof(JW_SeniorPanorama.Tag)];
                                    if (_ETag == ETagType.Default)
                                    {
                                        // The statement is built only from the enum's integer
                                        // value and an Int64 read from the row, so nothing textual
                                        // is interpolated.
                                        iDao.ExecuteNonQuery(cmd.Connection, $"UPDATE {JW_SeniorPanorama.TableName} SET {nameof(JW_SeniorPanorama.Tag)} = {_TagUpdate} where {nameof(JW_SeniorPanorama.UUID)} = {Convert.ToInt64(reader[nameof(JW_SeniorPanorama.UUID)])}");
                                    }
                                }
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region 批量修改

#if PANORAMA_NAME_REFERSOURCE // EditPause: writes GroupId as a 0/1 flag and LastEditTime (sGroupId/sLastEditTime), which the panorama table lacks, through ISeniorPanorama.Update(conn, uuid, columns, values), TreeEditStatusFactory.AddSeniorPanoramaIds and TaskCommand.RateCompletedDelegate, which no part holds; nothing calls it
        /// <summary> 批量修改 - 并行任务
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
        {
            // The transaction is opened before the try block, so the finally block can release the
            // writer on every path, including the early cancel return.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                    return false;

                SqlColumn[] _SelectColumns = new SqlColumn[] { new SqlColumn() { ColumnName = nameof(JW_SeniorPanorama.UUID), TableName = JW_SeniorPanorama.TableName }, new SqlColumn() { ColumnName = nameof(JW_SeniorPanorama.Tag), TableName = JW_SeniorPanorama.TableName }, new SqlColumn() { ColumnName = JW_SeniorPanorama.sGroupId, TableName = JW_SeniorPanorama.TableName } };
                string[] _UpdateColumns = new string[] { nameof(JW_SeniorPanorama.Tag), JW_SeniorPanorama.sGroupId, JW_SeniorPanorama.sLastEditTime };

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // The selection is split into chunks sized by EditorConfig.TaskCount. Each chunk
                // runs its own select on the same transaction connection, so all updates belong to
                // one commit or one rollback.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), uuids =>
                {
                    using (DbCommand cmd = iDao.GetSelectInCommand(_DBHelper.Conn, uuids, nameof(JW_SeniorPanorama.UUID), _SelectColumns))
                    {
                        using (DbDataReader reader = iDao.ExecuteReader(cmd))
                        {
                            if (reader != null)
                                while (reader.Read())
                                {
                                    // _TaskResult only ever moves from true to false. Once any
                                    // chunk fails, or a cancel is seen, every other chunk stops at
                                    // its next row.
                                    if (aComm.IsCancel || !_TaskResult)
                                    {
                                        _TaskResult = false;
                                        return;
                                    }

                                    // The values must line up with _UpdateColumns, in the order
                                    // Tag, GroupId, LastEditTime.
                                    object[] _Values = new object[_UpdateColumns.Length];

                                    // Only a Normal row is promoted to Update. Any other tag is
                                    // written back unchanged, so a row already marked with another
                                    // state keeps it.
                                    ETagType _ETag = (ETagType)reader[nameof(JW_SeniorPanorama.Tag)];
                                    if (_ETag == ETagType.Default)
                                        _ETag = ETagType.Update;
                                    _Values[0] = (int)_ETag;

                                    if ((long)reader[JW_SeniorPanorama.sGroupId] == 0L)
                                    {
                                        _Values[1] = 0L;
                                    }
                                    else
                                    {
                                        _Values[1] = 1L;
                                    }

                                    // One timestamp is taken before the loop, so every row in the
                                    // batch gets the same last-edit time.
                                    _Values[2] = _UpdateTime;

                                    // A write that affects no row counts as a failure and ends the
                                    // whole batch. The batch is then rolled back below.
                                    if (iDao.Update(_DBHelper.Conn, reader[nameof(JW_SeniorPanorama.UUID)], _UpdateColumns, _Values) <= 0)
                                    {
                                        _TaskResult = false;
                                        return;
                                    }

                                    //树状态
                                    _TreeStatus.AddSeniorPanoramaIds(new List<long>() { (long)reader[nameof(JW_SeniorPanorama.UUID)] });

                                    //更新进度
                                    lock (_Lock)
                                    {
                                        // The lock keeps the counter and the progress callback in
                                        // step across parallel chunks. With 200 selected rows the
                                        // callback receives (200, 1) up to (200, 200), in order,
                                        // if nothing fails.
                                        _TaskCurrentCount += 1;
                                        aComm.RateCompletedDelegate(_TaskTotalCount, _TaskCurrentCount, null);
                                    }
                                }
                        }
                    }
                });

                // The batch commits only if there was no cancel and every row was written. The
                // tree status is committed after the database commit, so a rolled-back batch
                // leaves no tree marks.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    _DBHelper.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from inside a parallel chunk, rolls back the whole
                // batch.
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

        #endregion
    }
}
