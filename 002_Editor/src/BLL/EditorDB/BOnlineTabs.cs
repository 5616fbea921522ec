/*
 * Wraps the data-access object for the online tab table in static helpers that log exceptions and
 * return a fallback value (-1, 0 or null) instead of throwing, and adds routines that keep local
 * tabs in step with a remote tag service. Each CRUD method builds one command from the shared
 * _Dal. The list forms reuse that command, resetting its parameters for each model and summing the
 * affected rows. Reads map each row onto an MOnlineTabs through ReaderToModel. The sync methods
 * get an auth header for the DBKey, call the tag service, and write to the local database only
 * what the service accepted, reaching it through DBHelper. When they get that far, they then call
 * OnlineTabsFactory.Load with the same key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using Editor.Domain.Common;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Editor.BLL.Factory;
using App.Logging;
using static Editor.Domain.EditorDB.JW_OnlineTabs;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 在线标签表：用户自建分类标签，与云端标签同步
    /// </summary>
    public class BOnlineTabs
    {
        // The online-tab table's column names (ID, Name, IsImportant) as this class names them.
        private const string Colid = "ID";
        /// <summary>
        /// ReaderToModel and Edit switch on these constants, so a column name passed to them is
        /// only copied when it matches one exactly, case included; any other name is skipped.
        /// </summary>
        private const string Colname = "Name";
        private const string Colis_important = "IsImportant";

        /// <summary>
        /// DAL 访问操作对象
        /// </summary>
        private static IOnlineTabs _Dal = DalFactory.EditorDB.OnlineTabs;

        #region 增删改查

        /// <summary>
        /// 插入：在线标签
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aList">模型列表</param>
        /// <returns>大于 0 成功</returns>
        public static int Insert(DbConnection aConn, List<MOnlineTabs> aList)
        {
            try
            {
                int _Result = 0;
                // One insert command is built once and reused, and SetParameter overwrites its
                // values for each model before it runs. Example: three models that insert one row
                // each give 3. An empty list returns 0 without executing anything, and a null list
                // throws, which is logged and becomes -1.
                DbCommand _Comm = _Dal.GetInsertCommand(aConn);
                foreach (MOnlineTabs _Model in aList)
                {
                    _Dal.SetParameter(_Comm, _Model);
                    int _R = _Dal.ExecuteNonQuery(_Comm);
                    _Result += _R;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // No transaction is used here, so rows already inserted before an exception stay
                // written even though the caller gets -1 rather than the partial count.
                return -1;
            }
        }

        /// <summary>
        /// 替换：在线标签
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aList">模型列表</param>
        /// <returns>大于 0 成功</returns>
        public static int Replace(DbConnection aConn, List<MOnlineTabs> aList)
        {
            try
            {
                int _Result = 0;
                // Same flow as Insert, only with the replace command: the per-model affected
                // counts are summed, and any exception turns the whole result into -1.
                DbCommand _Comm = _Dal.GetReplaceCommand(aConn);
                foreach (MOnlineTabs _Model in aList)
                {
                    _Dal.SetParameter(_Comm, _Model);
                    int _R = _Dal.ExecuteNonQuery(_Comm);
                    _Result += _R;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 删除：在线标签
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件数组</param>
        /// <returns>大于 -1 成功</returns>
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                DbCommand _Comm = _Dal.GetDeleteCommand(aConn, aWheres);
                // The result is the affected-row count, so 0 means no row matched the conditions;
                // -1 comes back after a logged exception.
                return _Dal.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新：在线标签
        /// 依据条件
        /// </summary>
        /// <param name="aConn">数据库对象</param>
        /// <param name="aWheres">条件数组</param>
        /// <param name="aValueList">模型列表</param>
        /// <param name="aValueColumns">需要更新的列</param>
        /// <returns>大于 -1 成功</returns>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MOnlineTabs> aValueList, params string[] aValueColumns)
        {
            try
            {
                int _Result = 0;

                // The value columns and the conditions in aWheres are fixed into the command once,
                // before the loop. Each model then only supplies values for the columns named in
                // aValueColumns.
                DbCommand _Comm = _Dal.GetUpdateCommand(aConn, aWheres, aValueColumns);

                foreach (MOnlineTabs _Model in aValueList)
                {
                    _Dal.SetParameter(_Comm, _Model, aValueColumns);
                    int _R = _Dal.ExecuteNonQuery(_Comm);
                    _Result += _R;
                }

                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新：在线标签
        /// 依据条件
        /// </summary>
        /// <param name="aConn">数据库对象</param>
        /// <param name="aWheres">条件数组</param>
        /// <param name="aValue">值</param>
        /// <param name="aValueColumn">需要更新的列</param>
        /// <returns>大于 -1 成功</returns>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Builds a command that sets the single column aValueColumn on every row matching
                // aWheres; the value is bound under that column's name on the next line.
                DbCommand _Comm = _Dal.GetUpdateCommand(aConn, aWheres, aValueColumn);

                _Dal.SetParameter(_Comm, aValueColumn, aValue);

                int _Result = _Dal.ExecuteNonQuery(_Comm);

                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新：在线标签
        /// 依据指定列表
        /// </summary>
        /// <param name="aConn">数据库对象</param>
        /// <param name="aIndexs">索引</param>
        /// <param name="aValue">值</param>
        /// <param name="aValueColumn">需要更新的列</param>
        /// <returns>大于 -1 成功</returns>
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // A null or empty index list updates no row. A single index uses an equality
                // test, and several use a contain test.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    if(aIndexs.Count == 1)
                    {
                        SqlWhere _Where = _Dal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, Colid, aIndexs[0]);
                        _Wheres.Add(_Where);
                    }
                    else
                    {
                        // Example: [5] goes through the equality branch above and gives ID = 5;
                        // [5, 8, 9] gives one contain condition on ID over all three values.
                        SqlWhere _Where = _Dal.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, Colid, aIndexs);
                        _Wheres.Add(_Where);
                    }
                }
                else
                {
                    return 0;
                }

                DbCommand _Comm = _Dal.GetUpdateCommand(aConn, _Wheres, aValueColumn);

                _Dal.SetParameter(_Comm, aValueColumn, aValue);

                int _Result = _Dal.ExecuteNonQuery(_Comm);

                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新：在线标签
        /// 依据索引
        /// </summary>
        /// <param name="aConn">数据库对象</param>
        /// <param name="aIndex">索引</param>
        /// <param name="aValue">值</param>
        /// <param name="aValueColumn">需要更新的列</param>
        /// <returns>大于 -1 成功</returns>
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // Same single-column update as the overload above, with the condition fixed to ID
                // equal to aIndex; 0 is returned when no row has that ID.
                SqlWhere _Where = _Dal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, Colid, aIndex);
                _Wheres.Add(_Where);
                DbCommand _Comm = _Dal.GetUpdateCommand(aConn, _Wheres, aValueColumn);

                _Dal.SetParameter(_Comm, aValueColumn, aValue);

                int _Result = _Dal.ExecuteNonQuery(_Comm);

                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 获取：在线标签 - 使用 ID 获取
        /// </summary>
        /// <param name="aConn">数据库对象</param>
        /// <param name="aID">ID</param>
        /// <param name="aColumns">指定列，为空则为所有列</param>
        /// <returns>模型</returns>
        public static MOnlineTabs GetByIndex(DbConnection aConn, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _Where = _Dal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, Colid, aID);
                _Wheres.Add(_Where);

                List<MOnlineTabs> _DataList = new List<MOnlineTabs>();
                // Sorts and groups are passed as null. When aColumns is null or empty,
                // ReaderToModel reads all three columns, so the select must return them.
                DbCommand _Comm = _Dal.GetSelectCommand(aConn, _Wheres, null, null, aColumns);

                using (DbDataReader _Reader = _Dal.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            MOnlineTabs _Model = new MOnlineTabs();
                            ReaderToModel(_Reader, _Model, aColumns);
                            _DataList.Add(_Model);
                            // Only the first returned row is mapped, even if the ID condition
                            // matched more than one.
                            break;
                        }
                    }
                }
                if (_DataList.Count > 0)
                {
                    return _DataList[0];
                }
                else
                {
                    // null is returned both when no row matches and after a logged exception, so
                    // callers cannot tell the two cases apart.
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取记录条数：在线标签
        /// </summary>
        /// <param name="aConn">数据库对象</param>
        /// <param name="aWheres">条件数组</param>
        /// <returns>记录条数</returns>
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // Passes a single SqlColumn whose name is GlobalTag.Count as the selected column,
                // then reads the scalar. MyConvert.ToInt turns it into an int, and a failure
                // returns 0, the same as an empty match.
                DbCommand _Comm = _Dal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn()
                {
                    ColumnName = Editor.Domain.GlobalTag.Count
                }); ;
                return MyConvert.ToInt(_Dal.ExecuteScalar(_Comm));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// 获取：在线标签表列表
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">获取的列</param>
        /// <returns>在线标签表列表</returns>
        public static List<MOnlineTabs> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MOnlineTabs> _DataList = new List<MOnlineTabs>();
                // Sorts, groups and columns go straight to the DAL. With no columns given, every
                // row must carry all three columns for ReaderToModel to read.
                DbCommand _Comm = _Dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader _Reader = _Dal.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            MOnlineTabs _Model = new MOnlineTabs();
                            ReaderToModel(_Reader, _Model, aColumns);
                            _DataList.Add(_Model);
                        }
                    }
                }

                // An empty list comes back when nothing matches or the reader is null. After a
                // logged exception the result is null instead, so callers must check for null
                // before iterating.
                return _DataList;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取单值：在线标签
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aColumns">要查询的列</param>
        /// <returns>值</returns>
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = _Dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The result is whatever ExecuteScalar gives for the first column of the first
                // row, or null after a logged exception.
                return _Dal.ExecuteScalar(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取记录：在线标签
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aCallback">回调</param>
        /// <param name="aColumns">要查询的列</param>
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = _Dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed as soon as the callback returns, so the callback has to
                // finish all its reading within the call and must not keep the reader. Exceptions
                // thrown inside the callback are caught and logged here.
                using (DbDataReader _Reader = _Dal.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        aCallback(_Reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取记录：在线标签
        /// </summary>
        /// <param name="_Comm">数据库命令</param>
        /// <param name="aCallback">回调</param>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // The caller builds and keeps the command; only the reader opened from it is
                // disposed here, once the callback returns.
                using (DbDataReader _Reader = _Dal.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        aCallback(_Reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 从 DbDataReader 读取数据到模型
        /// </summary>
        /// <param name="aReader">DbDataReader</param>
        /// <param name="aTargetModel">目标模型</param>
        /// <param name="aColumns">指定的列</param>
        public static void ReaderToModel(DbDataReader aReader, MOnlineTabs aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                if (aTargetModel == null)
                {
                    return;
                }
                // With no columns given, all three columns are read by name. If the query did not
                // select one of them, the indexer throws, the model is left partly filled and the
                // error is logged.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SqlSetID(aReader[Colid]);
                    aTargetModel.SqlSetName(aReader[Colname]);
                    aTargetModel.SqlSetIsImportant(aReader[Colis_important]);
                }
                else
                {
                    foreach (SqlColumn _Column in aColumns)
                    {
                        object _Obj = null;
                        // The value is fetched before the switch, so a requested column missing
                        // from the reader throws even when its name is not one of the three
                        // handled below. A name that matches no constant is read but ignored.
                        _Obj = aReader[_Column.ColumnName];
                        switch (_Column.ColumnName)
                        {
                            case Colid:
                                aTargetModel.SqlSetID(_Obj);
                                break;
                            case Colname:
                                aTargetModel.SqlSetName(_Obj);
                                break;
                            case Colis_important:
                                aTargetModel.SqlSetIsImportant(_Obj);
                                break;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 获取

        /// <summary>
        /// 设置默认值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        public static void SetAddDefaultBase(DBKey aKey, MOnlineTabs aSource)
        {
            try
            {
                if (aSource == null)
                {
                    return;
                }
                // aKey is not used here; the model is reset to ID 0, an empty name and IsImportant
                // 0.
                aSource.ID = 0;
				aSource.Name = string.Empty;
				aSource.IsImportant = 0;

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumns"></param>
        public static void Edit(MOnlineTabs aSource, MOnlineTabs aValue, params string[] aValueColumns)
        {
            try
            {
                if (aSource != null && aValue != null)
                {
                    // Copies only the named columns from aValue into aSource, and unknown names
                    // are ignored. A null aValueColumns array throws in the foreach and is logged,
                    // leaving aSource unchanged.
                    foreach (string _Column in aValueColumns)
                    {
                        switch (_Column)
                        {
                            case Colid:
                                aSource.ID = aValue.ID;
                                break;
                            case Colname:
                                aSource.Name = aValue.Name;
                                break;
                            case Colis_important:
                                aSource.IsImportant = aValue.IsImportant;
                                break;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 备份更新信息
        /// </summary>
        /// <param name="aSource"></param>
        public static void UpdateBak(MOnlineTabs aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 恢复备份信息
        /// </summary>
        /// <param name="aSource"></param>
        public static void RestoreBak(MOnlineTabs aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新标签名称
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aChangedTabs"></param>
        public static void UpdateTabName(DBKey aKey, List<MOnlineTabs> aChangedTabs)
        {
            try
            {
                // Without an auth header for aKey.Key, nothing is sent to the service, nothing is
                // written and Load is not called.
                var _Auth = AuthHeaderFactory.GetAuthHeaderByID(aKey.Key);

                if (_Auth == null)
                {
                    return;
                }

                var _TagService = new Privonex.qh360api.Api.TagService(_Auth);

                List<Privonex.qh360api.Model.MTagInfo.UpdateTagItem> _ApiTabs = ConvertApiTabs(aChangedTabs);
                // A null list means ConvertApiTabs logged an exception, and an empty list means
                // there were no tabs. Either way the call ends before the service is contacted.
                if (_ApiTabs == null || _ApiTabs.Count == 0)
                {
                    return;
                }
                var _Result = _TagService.batchupdate(_ApiTabs);
                if (_Result != null && _Result.body != null && _Result.body.affectedRecords != null)
                {
                    // Only tabs whose ID appears in the service's affectedRecords get their new
                    // name stored locally; the rest keep their current local name.
                    var _OKTabs = aChangedTabs.FindAll(x => _Result.body.affectedRecords.Contains(x.ID));
                    UpdateName(aKey, _OKTabs);
                }
                // Load runs whenever no exception was thrown, including when the service result or
                // its body was null.
                OnlineTabsFactory.Load(aKey);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("更新标签名称", ex);
            }
        }

        /// <summary>
        /// 转换更换的标签列表
        /// </summary>
        /// <param name="aChangedTabs"></param>
        /// <returns></returns>
        static List<Privonex.qh360api.Model.MTagInfo.UpdateTagItem> ConvertApiTabs(List<MOnlineTabs> aChangedTabs)
        {
            try
            {
                List<Privonex.qh360api.Model.MTagInfo.UpdateTagItem> _Result = new List<Privonex.qh360api.Model.MTagInfo.UpdateTagItem>();
                foreach (var _Iter in aChangedTabs)
                {
                    Privonex.qh360api.Model.MTagInfo.UpdateTagItem _Item = new Privonex.qh360api.Model.MTagInfo.UpdateTagItem();
                    // The service takes the ID as a string and the name as title. A null input
                    // list throws, which is logged, and null is returned.
                    _Item.id = _Iter.ID.ToString();
                    _Item.title = _Iter.Name;
                    _Result.Add(_Item);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("转换更换的标签列表", ex);
                return null;
            }
        }

        /// <summary>
        /// 更新名称
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aModels"></param>
        public static void UpdateName(DBKey aKey, List<MOnlineTabs> aModels)
        {
            try
            {
                string[] _Columns = new string[] { Colname };
                var _DBHelp = new DBHelper(aKey);
                // The update command is built once, with 0 as its second argument and Name as its
                // only value column. For each model, the ID is bound under the ID column name and
                // the name value is set before the command runs. The affected counts are not
                // checked.
                using (DbCommand _Comm = _Dal.GetUpdateCommand(_DBHelp.Conn, 0, _Columns))
                {
                    foreach (var _Model in aModels)
                    {
                        _Dal.SetParameter(_Comm, Colid, _Model.ID);
                        _Dal.SetParameter(_Comm, _Model, _Columns);
                        _Dal.ExecuteNonQuery(_Comm);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("更新他们", ex);
            }
        }

        /// <summary>
        /// 添加标签
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aNewTabs"></param>
        /// <param name="aSelectTabs"></param>
        public static void AddTabs(DBKey aKey, List<MOnlineTabs> aNewTabs, List<long> aSelectTabs = null)
        {
            try
            {
                var _Auth = AuthHeaderFactory.GetAuthHeaderByID(aKey.Key);

                if (_Auth == null)
                {
                    return;
                }

                var _DBHelp = new DBHelper(aKey);

                var _TagService = new Privonex.qh360api.Api.TagService(_Auth);

                List<MOnlineTabs> _OKTabs = new List<MOnlineTabs>();

                // _OldID keeps the tab's local ID from before it is replaced by the ID the service
                // returns, so that the selection list can be remapped.
                long _OldID = 0;
                foreach (MOnlineTabs _Old in aNewTabs)
                {
                    // Each tab is sent on its own. A tab the service rejects is skipped, and the
                    // loop goes on with the next one.
                    var _Result = _TagService.@add(_Old.Name);
                    if (_Result.status == Privonex.qh360api.Common.ResultStatus.Success && _Result.body != null)
                    {
                        _OldID = _Old.ID;
                        // This changes the caller's model: afterwards the object in aNewTabs
                        // carries the service ID, whether or not the local insert below succeeds.
                        _Old.ID = _Result.body.id;
                        _OKTabs.Add(_Old);
                        if (aSelectTabs != null)
                        {
                            // Example: with aSelectTabs [3, 7], if tab 7 gets service ID 120 the
                            // list becomes [3, 120]. The new ID is appended at the end, so the
                            // position of the remapped entry is not kept.
                            if (aSelectTabs.Contains(_OldID))
                            {
                                aSelectTabs.Remove(_OldID);
                                aSelectTabs.Add(_Old.ID);
                            }
                        }
                    }
                }

                // If the service accepted no tab, nothing is inserted locally and Load is not
                // called.
                if (_OKTabs.Count == 0)
                {
                    return;
                }

                // The rows are inserted with the service IDs, so the local IDs match the remote
                // ones. The insert results are not checked.
                using (DbCommand _Comm = _Dal.GetInsertCommand(_DBHelp.Conn))
                {
                    foreach (MOnlineTabs _OK in _OKTabs)
                    {
                        _Dal.SetParameter(_Comm, _OK);
                        _Dal.ExecuteNonQuery(_Comm);
                    }
                }
                OnlineTabsFactory.Load(aKey);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("添加标签", ex);
            }
        }

        /// <summary>
        /// 删除标签
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aDelTabUuid"></param>
        /// <param name="aSelectTabs"></param>
        public static void DelTabs(DBKey aKey, List<long> aDelTabUuid, List<long> aSelectTabs = null)
        {
            try
            {
                var _Auth = AuthHeaderFactory.GetAuthHeaderByID(aKey.Key);

                if (_Auth == null)
                {
                    return;
                }

                var _TagService = new Privonex.qh360api.Api.TagService(_Auth);

                List<int> _DelIDs = new List<int>();
                foreach (long _UUID in aDelTabUuid)
                {
                    // Each ID is converted to int through MyConvert.ToInt, because batchdelete
                    // takes a list of ints.
                    _DelIDs.Add(MyConvert.ToInt(_UUID));
                }
                var _Result = _TagService.batchdelete(_DelIDs);
                // If the service does not report success, neither aSelectTabs nor the local table
                // is changed, and Load is not called.
                if (_Result.status != Privonex.qh360api.Common.ResultStatus.Success)
                {
                    return;
                }
                if (aSelectTabs != null)
                {
                    //移除被删除的
                    foreach (int _IDI in _DelIDs)
                    {
                        // The int is widened to long for Contains and Remove. Remove drops only
                        // the first matching entry, so a duplicate ID in aSelectTabs would stay.
                        if (aSelectTabs.Contains(_IDI))
                        {
                            aSelectTabs.Remove(_IDI);
                        }
                    }
                }

                var _DBHelp = new DBHelper(aKey);

                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // The local rows are deleted in one statement whose contain condition covers all
                // the converted IDs.
                SqlWhere _Where = _Dal.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, Colid, _DelIDs);
                _Wheres.Add(_Where);

                using (DbCommand _Comm = _Dal.GetDeleteCommand(_DBHelp.Conn, _Wheres))
                {
                    _Dal.ExecuteNonQuery(_Comm);
                }
                OnlineTabsFactory.Load(aKey);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("删除标签", ex);
            }
        }

        /// <summary>
        /// 转换标签
        /// </summary>
        /// <param name="aKey">站点信息</param>
        /// <param name="aTabs">待转换的本地标签</param>
        /// <returns>转换结果 key - 旧uuid，value - 在线 id</returns>
        public static Dictionary<long, long> ConvertTabs(DBKey aKey, List<MTabs> aTabs)
        {
            try
            {
                // Returns an empty map when there is no auth header, a partial map when some adds
                // fail, and null after a logged exception.
                Dictionary<long, long> _Result = new Dictionary<long, long>();
                var _Auth = AuthHeaderFactory.GetAuthHeaderByID(aKey.Key);
                if (_Auth == null)
                {
                    return _Result;
                }
                var _DBHelp = new DBHelper(aKey);
                var _TagService = new Privonex.qh360api.Api.TagService(_Auth);

                Privonex.qh360api.Common.APIResult<Privonex.qh360api.Model.MTagInfo.AddTagRsp> _Rel = null;
                foreach (MTabs _Old in aTabs)
                {
                    _Rel = _TagService.@add(_Old.TabsName);
                    if (_Rel.status == Privonex.qh360api.Common.ResultStatus.Success && _Rel.body != null)
                    {
                        var _Tab = new MOnlineTabs();
                        _Tab.ID = _Rel.body.id;
                        _Tab.Name = _Old.TabsName;
                        // Each accepted tab is written through the public Insert, which logs and
                        // returns -1 on failure. Its result is not checked, so the map entry below
                        // is added either way.
                        Insert(_DBHelp.Conn, new List<MOnlineTabs>  { _Tab });

                        // Example: a local tab with UUID 42 that gets service ID 900 gives
                        // _Result[42] = 900. If the same UUID appears twice, the last ID returned
                        // wins.
                        _Result[_Old.UUID] = _Rel.body.id;
                    }
                }

                // Load is called once after all tabs have been processed, even when none was
                // accepted.
                OnlineTabsFactory.Load(aKey);
                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("转换标签", ex);
                return null;
            }
        }
        #endregion
    }
}
