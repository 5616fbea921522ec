/*
 * Static data-access helpers for MQuality records. Each operation picks a connection by DBKey
 * through GetConns, asks the shared _BQuality object to build a DbCommand, fills its parameters
 * and executes it. Insert, Replace, Delete and the Update overloads return an affected-row count,
 * summed over the list where one is given, or -1 after logging any exception. The read methods
 * either turn rows into MQuality models through ReaderToModel or pass the open reader to a
 * callback. ReaderToModel and Edit map the same nine ConstFieldName names onto the model, so a new
 * column has to be added to both switches.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Security.Cryptography;

namespace Report.Bll.ReportDB
{
    /// <summary>
    /// Every member is static and goes through the single _BQuality field. No instance is needed,
    /// and no state is kept between calls apart from that field.
    /// </summary>
    public class BQuality
    {
        #region -- Static --
        /// <summary>
        /// The field is resolved once, when the type is first used, and is then shared by every
        /// method and thread calling this class. It builds and runs the commands, and it also
        /// produces the where conditions.
        /// </summary>
        static Report.DataInterface.ReportDB.Basic.IQuality _BQuality = BLLManager.BLLFactory.Quality;
        #endregion

        #region -- Connection --
        /// <summary>
        /// 数据库链接
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static DbConnection GetConns(Editor.Domain.Common.DBKey aKey)
        {
            // The connection is looked up per call from the key, so one process can reach several
            // databases through the same helpers. GetByIndex skips this method because the caller
            // passes a connection in.
            return BLLManager.BLLFactory.DBManager.DbCon.GetConn(aKey);
        }
        #endregion

        #region -- Sql --
        /// <summary>
        /// sql 插入
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aList"></param>
        /// <returns>大于等于0正常 -1异常</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 Insert(Editor.Domain.Common.DBKey aKey, List<Model.ReportDB.Base.MQuality> aList)
        {
            // Any exception, including one thrown part-way through the loop, is logged and turned
            // into -1. Items executed before the failure are not rolled back here, and their
            // counts are lost from the return value.
            try
            {
                Int32 rVal = 0;
                Int32 DrAffect = 0;
                DbConnection _Conn = GetConns(aKey);
                // The insert command is built once, and the loop then rebinds its parameters for
                // each item. The command text does not depend on the item, only the parameter
                // values do.
                DbCommand _Comm = _BQuality.GetInsertCommand(_Conn);
                // An empty list runs no command and returns 0. A null list makes foreach throw
                // NullReferenceException, which the catch turns into -1.
                foreach (Model.ReportDB.Base.MQuality item in aList)
                {
                    _BQuality.SetParameter(_Comm, item);
                    DrAffect = _BQuality.ExecuteNonQuery(_Comm);
                    // The counts add up across items. For example, three items that each affect
                    // one row return 3.
                    rVal = rVal + DrAffect;
                }

                return rVal;
            }
            catch (Exception ex)
            {
                Log.BllLog.Bll.Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// sql 替换 (高并发不固定）
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aList"></param>
        /// <returns>大于等于0正常 -1异常</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 Replace(Editor.Domain.Common.DBKey aKey, List<Model.ReportDB.Base.MQuality> aList)
        {
            try
            {
                Int32 rVal = 0;
                Int32 DrAffect = 0;
                DbConnection _Conn = GetConns(aKey);
                // Replace follows the same rebind-per-item loop as Insert, but uses the replace
                // command. Its return value is still the sum of the per-item affected counts.
                DbCommand _Comm = _BQuality.GetReplaceCommand(_Conn);
                foreach (Model.ReportDB.Base.MQuality item in aList)
                {
                    _BQuality.SetParameter(_Comm, item);
                    DrAffect = _BQuality.ExecuteNonQuery(_Comm);
                    rVal = rVal + DrAffect;
                }

                return rVal;
            }
            catch (Exception ex)
            {
                Log.BllLog.Bll.Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// sql 删除
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <returns>大于等于0正常 -1异常</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 Delete(Editor.Domain.Common.DBKey aKey, List<Editor.Domain.SQL.Model.SqlWhere> aWheres)
        {
            try
            {
                DbConnection _Conn = GetConns(aKey);
                // The where list goes straight into building the delete command, and the statement
                // runs once. The result is that single execution's affected count, with no
                // per-item loop.
                DbCommand _Comm = _BQuality.GetDeleteCommand(_Conn, aWheres);
                return _BQuality.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                Log.BllLog.Bll.Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// sql 更新(根据List遍历)
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aValueList"></param>
        /// <returns>大于等于0正常 -1异常</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 Update(Editor.Domain.Common.DBKey aKey, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<Model.ReportDB.Base.MQuality> aValueList, params String[] aValueColumns)
        {
            try
            {
                Int32 rVal = 0;
                Int32 DrAffect = 0;
                DbConnection _Conn = GetConns(aKey);
                // The update command is built once, with only the columns in aValueColumns as SET
                // targets. The same aWheres list is applied to every item in the loop.
                DbCommand _Comm = _BQuality.GetUpdateCommand(_Conn, aWheres, aValueColumns);
                foreach (Model.ReportDB.Base.MQuality item in aValueList)
                {
                    // The column list is passed again so that only those values are bound from
                    // each item. The item's other fields are not written.
                    _BQuality.SetParameter(_Comm, item, aValueColumns);
                    DrAffect = _BQuality.ExecuteNonQuery(_Comm);
                    rVal = rVal + DrAffect;
                }

                // The result is the sum of affected rows across all items. An empty aValueList
                // runs nothing and returns 0.
                return rVal;
            }
            catch (Exception ex)
            {
                Log.BllLog.Bll.Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// sql 更新(根据Where)
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumn"></param>
        /// <returns>大于等于0正常 -1异常</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 Update(Editor.Domain.Common.DBKey aKey, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, Object aValue, String aValueColumn)
        {
            try
            {
                DbConnection _Conn = GetConns(aKey);
                // The single column name is wrapped in a one-element array so the same
                // multi-column command builder can be reused. Its value is then bound by name on
                // the following line.
                DbCommand _Comm = _BQuality.GetUpdateCommand(_Conn, aWheres, new string[] { aValueColumn });
                _BQuality.SetParameter(_Comm, aValueColumn, aValue);

                return _BQuality.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                Log.BllLog.Bll.Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// sql 更新(根据索引List)
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aIndexs"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumn"></param>
        /// <returns>大于等于0正常 -1异常</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 Update(Editor.Domain.Common.DBKey aKey, List<Int64> aIndexs, Object aValue, String aValueColumn)
        {
            try
            {
                List<Editor.Domain.SQL.Model.SqlWhere> aWheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                // A null or empty index list leaves aWheres empty. That empty list is still passed
                // on to GetUpdateCommand instead of returning early.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // A single id becomes an equality condition on KeywordID, and a longer list
                    // becomes a contain condition. For example, [5] gives KeywordID equal to 5,
                    // while [5, 7] gives a contain condition over both ids.
                    if (aIndexs.Count == 1)
                    {
                        Editor.Domain.SQL.Model.SqlWhere Where = _BQuality.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, ConstFieldName.KeywordID, aIndexs[0]);
                        aWheres.Add(Where);
                    }
                    else
                    {
                        Editor.Domain.SQL.Model.SqlWhere Where = _BQuality.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, ConstFieldName.KeywordID, aIndexs);
                        aWheres.Add(Where);
                    }
                }

                DbConnection _Conn = GetConns(aKey);
                DbCommand _Comm = _BQuality.GetUpdateCommand(_Conn, aWheres, new string[] { aValueColumn });
                _BQuality.SetParameter(_Comm, aValueColumn, aValue);

                return _BQuality.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                Log.BllLog.Bll.Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// sql 更新(根据索引)
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aIndex"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumn"></param>
        /// <returns>大于等于0正常 -1异常</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Int32 Update(Editor.Domain.Common.DBKey aKey, Int64 aIndex, Object aValue, String aValueColumn) 
        {
            try
            {
                List<Editor.Domain.SQL.Model.SqlWhere> _Wheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                // The one index is turned into a one-element where list on KeywordID. After that,
                // the flow matches the where-based overload.
                Editor.Domain.SQL.Model.SqlWhere Where = _BQuality.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, ConstFieldName.KeywordID, aIndex);
                _Wheres.Add(Where);

                DbConnection _Conn = GetConns(aKey);
                DbCommand _Comm = _BQuality.GetUpdateCommand(_Conn, _Wheres, new string[] { aValueColumn });
                _BQuality.SetParameter(_Comm, aValueColumn, aValue);

                return _BQuality.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                Log.BllLog.Bll.Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// sql 查询(根据索引)
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aKeywordID"></param>
        /// <param name="aColumns"></param>
        /// <returns>成功返回Model,null 异常</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Model.ReportDB.Base.MQuality GetByIndex(DbConnection aConn, Int64 aKeywordID, params Editor.Domain.SQL.Model.SqlColumn[] aColumns) 
        {
            try
            {
                // This overload uses the connection supplied by the caller instead of a DBKey. The
                // filter is an equality condition on KeywordID.
                List<Editor.Domain.SQL.Model.SqlWhere> _Wheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                Editor.Domain.SQL.Model.SqlWhere Where = _BQuality.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, ConstFieldName.KeywordID, aKeywordID);
                _Wheres.Add(Where);

                List<Model.ReportDB.Base.MQuality> _List = new List<Model.ReportDB.Base.MQuality>();
                // Passing null for sorts and groups asks for an unsorted, ungrouped select.
                // aColumns limits both the selected columns and which fields ReaderToModel fills.
                DbCommand _Comm = _BQuality.GetSelectCommand(aConn, _Wheres, null, null, aColumns);
                using (DbDataReader _Reader = _BQuality.ExecuteReader(_Comm))
                {
                    // A null reader is treated like an empty result, so the method falls through
                    // and returns null.
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            Model.ReportDB.Base.MQuality model = new Model.ReportDB.Base.MQuality();
                            ReaderToModel(_Reader, model, aColumns);
                            _List.Add(model);
                            // Only the first row read is turned into a model. The break ends the
                            // loop, so any further rows with the same KeywordID are ignored.
                            break;
                        }
                    }
                }

                // Null comes back both when no row matched and, through the catch, when an
                // exception occurred. Callers cannot tell these two cases apart from the return
                // value.
                if (_List.Count == 0) return null;
                return _List[0];
            }
            catch (Exception ex)
            {
                Log.BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// sql 查询（查询）
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns>成功返回List,null 异常</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<Model.ReportDB.Base.MQuality> GetList(Editor.Domain.Common.DBKey aKey, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<Editor.Domain.SQL.Model.SqlSort> aSorts,
            List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                List<Model.ReportDB.Base.MQuality> _List = new List<Model.ReportDB.Base.MQuality>();
                DbConnection _Conn = GetConns(aKey);
                // Wheres, sorts, groups and columns are all passed through to the select builder
                // unchanged. This method only adds the row-to-model mapping.
                DbCommand _Comm = _BQuality.GetSelectCommand(_Conn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _Reader = _BQuality.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        // Each row gets a fresh model filled by ReaderToModel. A field that is not
                        // in aColumns keeps whatever the MQuality constructor set.
                        while (_Reader.Read())
                        {
                            Model.ReportDB.Base.MQuality model = new Model.ReportDB.Base.MQuality();
                            ReaderToModel(_Reader, model, aColumns);
                            _List.Add(model);
                        }
                    }
                }

                // No matching rows gives an empty list, and an exception gives null. Callers
                // should check for null before using Count.
                return _List;
            }
            catch (Exception ex)
            {
                Log.BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// sql 查询(单一）
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Object GetScalar(Editor.Domain.Common.DBKey aKey, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<Editor.Domain.SQL.Model.SqlSort> aSorts,
            List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                DbConnection _Conn = GetConns(aKey);
                DbCommand _Comm = _BQuality.GetSelectCommand(_Conn, aWheres, aSorts, aGroups, aColumns);
                // The result is whatever ExecuteScalar returns, usually the first column of the
                // first row. On an exception null is returned, the same value a query with no rows
                // may produce.
                return _BQuality.ExecuteScalar(_Comm);
            }
            catch (Exception ex)
            {
                Log.BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// sql 查询（DbDataReader）
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(Editor.Domain.Common.DBKey aKey, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<Editor.Domain.SQL.Model.SqlSort> aSorts, 
            List<Editor.Domain.SQL.Model.SqlGroup> aGroups, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                DbConnection _Conn = GetConns(aKey);
                DbCommand _Comm = _BQuality.GetSelectCommand(_Conn, aWheres, aSorts, aGroups, aColumns);
                // The reader is open only while the callback runs and is disposed once the using
                // block ends. The callback must therefore consume all the rows it needs before
                // returning, and must not keep the reader.
                using (DbDataReader _Reader = _BQuality.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        // The callback is invoked inside the try, so an exception it throws is
                        // logged here and does not reach the caller.
                        aCallback(_Reader);
                    }
                }
            }
            catch (Exception e)
            {
                Log.BllLog.Bll.Print.Error(e);
            }
        }

        /// <summary>
        /// sql 查询(直接调用sql）
        /// </summary>
        /// <param name="_Comm"></param>
        /// <param name="aCallback"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback)
        {
            try
            {
                // 查询数据
                using (DbDataReader _Reader = _BQuality.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        aCallback(_Reader);
                    }
                }
            }
            catch (Exception e)
            {
                Log.BllLog.Bll.Print.Error(e);
            }
        }

        /// <summary>
        /// Copies the current reader row into aTargetModel through its Set methods, which take the
        /// raw object from the reader. Either all nine fields are copied, or only the columns
        /// requested. A null target returns without reading anything.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, Model.ReportDB.Base.MQuality aTargetModel, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                if (aTargetModel == null)
                {
                    return;
                }

                // With no column list, all nine fields are read by name. The row must then contain
                // every one of them, because the reader indexer throws for a name not in the
                // result, and the catch would log that and leave the model partly filled.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SetKeywordID(aReader[ConstFieldName.KeywordID]);
                    aTargetModel.SetKeywordName(aReader[ConstFieldName.KeywordName]);
                    aTargetModel.SetPlanID(aReader[ConstFieldName.PlanID]);
                    aTargetModel.SetPlanName(aReader[ConstFieldName.PlanName]);
                    aTargetModel.SetGroupID(aReader[ConstFieldName.GroupID]);
                    aTargetModel.SetGroupName(aReader[ConstFieldName.GroupName]);
                    aTargetModel.SetQuality(aReader[ConstFieldName.Quality]);
                    aTargetModel.SetMobileQuality(aReader[ConstFieldName.MobileQuality]);
                    aTargetModel.SetUpdateTime(aReader[ConstFieldName.UpdateTime]);
                    return;
                }

                foreach (Editor.Domain.SQL.Model.SqlColumn column in aColumns)
                {
                    Object _Value = null;
                    {
                        // The value is read before the switch, so a column name with no matching
                        // case is still looked up in the reader. That name must therefore exist in
                        // the result even though its value is discarded.
                        _Value = aReader[column.ColumnName];
                    }

                    switch (column.ColumnName)
                    {
                        case ConstFieldName.KeywordID:
                            aTargetModel.SetKeywordID(_Value);
                            break;

                        case ConstFieldName.KeywordName:
                            aTargetModel.SetKeywordName(_Value);
                            break;

                        case ConstFieldName.PlanID:
                            aTargetModel.SetPlanID(_Value);
                            break;

                        case ConstFieldName.PlanName:
                            aTargetModel.SetPlanName(_Value);
                            break;

                        case ConstFieldName.GroupID:
                            aTargetModel.SetGroupID(_Value);
                            break;

                        case ConstFieldName.GroupName:
                            aTargetModel.SetGroupName(_Value);
                            break;

                        case ConstFieldName.Quality:
                            aTargetModel.SetQuality(_Value);
                            break;

                        case ConstFieldName.MobileQuality:
                            aTargetModel.SetMobileQuality(_Value);
                            break;

                        case ConstFieldName.UpdateTime:
                            aTargetModel.SetUpdateTime(_Value);
                            break;

                        // Names that match no field are skipped without error. Duplicate names set
                        // the same field twice from the same row value.
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.BllLog.Bll.Print.Error(ex);
            }
        }
        #endregion

        #region -- Model --
        /// <summary>
        /// Model 添加默认值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefault(Editor.Domain.Common.DBKey aKey, Model.ReportDB.Base.MQuality aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // Resets the model for a new record: the key, names and counts go to their
                    // defaults, and UpdateTime to the current local time. PlanID and GroupID are
                    // not reset and keep whatever values they already had.
                    aSource.KeywordID = default(Int64);
                    aSource.KeywordName = String.Empty;
                    aSource.PlanName = String.Empty;
                    aSource.GroupName = String.Empty;
                    aSource.Quality = default(Int32);
                    aSource.MobileQuality = default(Int32);
                    aSource.UpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                Log.BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 编辑 属性（ModeEdit）
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumns"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Edit(Model.ReportDB.Base.MQuality aSource, Model.ReportDB.Base.MQuality aValue, params String[] aValueColumns)
        {
            try
            {
                // Nothing happens unless both models are present. The copy then goes one way, from
                // aValue into aSource, only for the named columns.
                if (aSource != null && aValue != null)
                {
                    // Column names are matched exactly against ConstFieldName, and unknown names
                    // are ignored. A null aValueColumns array makes foreach throw, and the catch
                    // logs it.
                    foreach (String column in aValueColumns)
                    {
                        switch (column)
                        {
                            case ConstFieldName.KeywordID:
                                aSource.KeywordID = aValue.KeywordID;
                                break;
                            case ConstFieldName.KeywordName:
                                aSource.KeywordName = aValue.KeywordName;
                                break;
                            case ConstFieldName.PlanID:
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case ConstFieldName.PlanName:
                                aSource.PlanName = aValue.PlanName;
                                break;
                            case ConstFieldName.GroupID:
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case ConstFieldName.GroupName:
                                aSource.GroupName = aValue.GroupName;
                                break;
                            case ConstFieldName.Quality:
                                aSource.Quality = aValue.Quality;
                                break;
                            case ConstFieldName.MobileQuality:
                                aSource.MobileQuality = aValue.MobileQuality;
                                break;
                            case ConstFieldName.UpdateTime:
                                aSource.UpdateTime = aValue.UpdateTime;
                                break;

                            default:
                                break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 备份数据
        /// </summary>
        /// <param name="aSource"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateBak(Model.ReportDB.Base.MQuality aSource)
        {
            try
            {

            }
            catch (Exception ex)
            {
                Log.BllLog.Bll.Print.Error(ex);
            }
        }

        /// <summary>
        /// 恢复备份数据
        /// </summary>
        /// <param name="aSource"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RestoreBak(Model.ReportDB.Base.MQuality aSource)
        {
            try
            {

            }
            catch (Exception ex)
            {
                Log.BllLog.Bll.Print.Error(ex);
            }
        }
        #endregion
    }
}
