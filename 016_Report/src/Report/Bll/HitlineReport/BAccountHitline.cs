/*
 * Wraps a data-access object for the account hitline table in static methods that build a command,
 * bind values and run it, returning row counts, model lists or a scalar. Each database call
 * resolves a connection from a DBKey through GetConnection, asks s_dal for an insert, replace,
 * update, delete or select command, binds parameters and executes it. Exceptions are caught,
 * logged through BllLog and turned into sentinel results: -1 for writes, null for reads, and
 * nothing for the void methods. ReaderToModel maps a reader row onto a model and is shared by
 * GetByIndex and GetList. SetAddDefault and Edit change models in memory only, and the only shared
 * state is s_dal, set once in the static constructor.
 */
namespace Report.Bll.HitlineReport
{
    using Report.Bll.BLLManager;
    using Report.Model.ReportDB.TableColumn;
    using Report.Bll.Log;
    using Report.DataInterface.ReportDB.Basic;
    using Report.Model.Common;
    using Editor.Domain.Common;
    using Report.Model.MHitline;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Model;
    using System;
    using System.Data.Common;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 编辑AccountHit业务实体层
    /// </summary> 
    public class BAccountHitline
    {
        /// <summary>
        /// 数据访问对象
        /// </summary>
        private static IAccountHitline s_dal;

        /// <summary>
        /// 静态构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static BAccountHitline()
        {
            // Runs once before any static member is used, so every method in the class works
            // through this single data-access instance for the life of the process.
            s_dal = BLLFactory.AccountHitline;
        } 
 
        #region 访问数据库操作

        /// <summary>
        /// 获取数据库连接 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DbConnection  GetConnection(DBKey  aKey)
        {
            // Each public method calls this once per call, so all items of a batch in Insert,
            // Replace or Update go through the same connection.
            return  BLLFactory.DBManager.DbCon.GetConn(aKey);
        }  

        /// <summary>
        /// 插入数据,数据源是数据对象。直接生成插入语句
        /// </summary> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DBKey aKey, List<MAccountHitline> aList)
        { 
            try
            {
                // Running sum of the per-item counts; an empty list skips the loop and returns 0,
                // and three items affecting one row each return 3.
                int _total = 0;
                DbConnection  _conn = GetConnection(aKey);  
                // The command is built once and reused, so each iteration must overwrite its
                // parameters with SetParameter before executing it.
                DbCommand _comm = s_dal.GetInsertCommand(_conn);  
                foreach (MAccountHitline _item in aList)
                {
                    // Binds this item's values into the shared command, replacing the previous
                    // item's values.
                    s_dal.SetParameter(_comm, _item);
                    int _count = s_dal.ExecuteNonQuery(_comm);
                    _total = _total + _count;
                }
                return _total; 
            }
            catch (System.Exception _ex)
            {
                BllLog.Bll.Print.Error(_ex); 
                // -1 separates failure from "zero rows affected", but items already executed
                // before the exception are not rolled back here and are not counted.
                return -1;
            }
        } 

        /// <summary>
        /// 插入数据,替换数据重复则执行替换操作，数据源是数据对象。直接生成插入语句
        /// </summary>
        /// <param name="aKey">操作类型</param>
        /// <param name="aList">数据集合</param> 
        /// <returns>返回影响记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DBKey aKey, List<MAccountHitline> aList)
        { 
            try
            {
                int _total = 0;
                DbConnection _conn = GetConnection(aKey); 
                // 获取语句 
                DbCommand _comm = s_dal.GetReplaceCommand(_conn);
                // Same per-item bind-and-execute loop as Insert; only the command obtained from
                // s_dal differs.
                foreach (MAccountHitline _item in aList)
                {
                    s_dal.SetParameter(_comm, _item);
                    int _count = s_dal.ExecuteNonQuery(_comm);
                    _total = _total + _count;
                }
                // Sum of the counts returned for every item, or 0 for an empty list.
                return _total;
            }
            catch (System.Exception _ex)
            {
                BllLog.Bll.Print.Error(_ex); 
                return -1;
            }
        } 

        /// <summary>
        /// 删除数据库数据
        /// </summary>
        /// <param name="aKey">操作类型</param>
        /// <param name="aWheres">删除的条件</param> 
        /// <returns>返回影响记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DBKey aKey, List<SqlWhere> aWheres)
        { 
            try
            {  
                // 获取数据库连接
                DbConnection _conn = GetConnection(aKey);
                // The conditions are fixed into the command when it is built, so one execution
                // covers every matching row and nothing is bound per item.
                DbCommand _comm = s_dal.GetDeleteCommand(_conn, aWheres);

                // The count comes straight from the single execution, with no loop or summing.
                return s_dal.ExecuteNonQuery(_comm);
            }
            catch (System.Exception _ex)
            {
                BllLog.Bll.Print.Error(_ex); 
                return -1;
            }
        }

        /// <summary>
        /// 更新数据库数据
        /// </summary>
        /// <param name="aKey">操作类型</param> 
        /// <param name="aWheres">更新的条件</param>
        /// <param name="aValueList">需要更新的数据列表</param>
        /// <param name="aValueColumns">需要更新的列名</param>
        /// <returns>返回影响记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, List<MAccountHitline> aValueList, params string[] aValueColumns)
        {
            try
            {
                int _total = 0;
                DbConnection  _conn = GetConnection(aKey);
                // The command's set part is limited to aValueColumns and its conditions come from
                // aWheres; both stay the same for every item in the loop below.
                DbCommand _comm = s_dal.GetUpdateCommand(_conn, aWheres, aValueColumns);
                foreach (MAccountHitline _item in aValueList)
                {
                    // Passing aValueColumns makes only those columns' values be read from each
                    // item, so other fields of the model are ignored.
                    s_dal.SetParameter(_comm, _item, aValueColumns);
                    // aWheres is given only when the command is built, so each iteration runs
                    // against the same conditions with the next item's values.
                    int _count = s_dal.ExecuteNonQuery(_comm);
                    _total = _total + _count;
                }
                return _total;
            }
            catch (System.Exception _ex)
            {
                BllLog.Bll.Print.Error(_ex); 
                return -1;
            }
        }   

        /// <summary>
        /// 更新数据库数据
        /// </summary>
        /// <param name="aKey">操作类型</param> 
        /// <param name="aWheres">更新的条件</param>
        /// <param name="aValue">更新的数据</param>
        /// <param name="aValueColumn">列名</param>
        /// <returns>返回影响记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                DbConnection _conn = GetConnection(aKey); 
                // Wraps the single column name in an array so the same command builder as the
                // multi-column overload can be used.
                DbCommand _comm = s_dal.GetUpdateCommand(_conn, aWheres, new string[] { aValueColumn });
                // Binds the raw value by column name rather than taking it from a model.
                s_dal.SetParameter(_comm, aValueColumn, aValue);

                return s_dal.ExecuteNonQuery(_comm);
            }
            catch (System.Exception _ex)
            {
                BllLog.Bll.Print.Error(_ex); 
                return -1;
            }
        }   

        /// <summary>
        /// 更新数据库数据
        /// </summary>
        /// <param name="aKey">操作类型</param>
        /// <param name="aIndexs">索引集合</param> 
        /// <param name="aValue">更新的数据</param>
        /// <param name="aValueColumn">列名</param>
        /// <returns>返回影响记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // 更新条件
                List<SqlWhere> _whereList = new List<SqlWhere>();
                // A null or empty id list matches no row, so nothing is updated.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // One id gives an equality condition and several ids give one contain
                    // condition over the whole list; for example [5] becomes AccountID equal to 5,
                    // and [5, 7, 9] becomes a single condition matching those three ids.
                    if(aIndexs.Count == 1)
                    {
                        SqlWhere _where = s_dal.GetWhereEqual(ESqlConnectionSign.And, EAccountHitline.AccountID, aIndexs[0]);
                        _whereList.Add(_where);
                    } else {
                        SqlWhere _where = s_dal.GetWhereContain(ESqlConnectionSign.And, EAccountHitline.AccountID, aIndexs);
                        _whereList.Add(_where);
                    }
                }
                else
                {
                    // Returns before any connection is requested, so an empty or null list costs
                    // no database round trip.
                    return 0;
                }
                // The rest matches the single-value overload, with the id conditions built above
                // in place of caller-supplied ones.
                DbConnection _conn = GetConnection(aKey); 
                DbCommand _comm = s_dal.GetUpdateCommand(_conn, _whereList, new string[] { aValueColumn });
                s_dal.SetParameter(_comm, aValueColumn, aValue);

                return s_dal.ExecuteNonQuery(_comm);
            }
            catch (System.Exception _ex)
            {
                BllLog.Bll.Print.Error(_ex); 
                return -1;
            }
        }  

        /// <summary>
        /// 更新数据库数据
        /// </summary>
        /// <param name="aKey">操作类型</param> 
        /// <param name="aIndex">索引</param>
        /// <param name="aValue">更新的数据</param>
        /// <param name="aValueColumn">列名</param>
        /// <returns>返回影响记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DBKey aKey, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                // 更新条件
                List<SqlWhere> _whereList = new List<SqlWhere>();
                // Same as the one-id branch of the list overload; no empty check is needed because
                // a long is always present.
                SqlWhere _where = s_dal.GetWhereEqual(ESqlConnectionSign.And, EAccountHitline.AccountID, aIndex);
                _whereList.Add(_where);
                DbConnection _conn = GetConnection(aKey); 
                DbCommand _comm = s_dal.GetUpdateCommand(_conn, _whereList, new string[] { aValueColumn });
                s_dal.SetParameter(_comm, aValueColumn, aValue);

                return s_dal.ExecuteNonQuery(_comm);
            }
            catch (System.Exception _ex)
            {
                BllLog.Bll.Print.Error(_ex); 
                return -1;
            }
        }

        /// <summary>
        /// 通过索引查找表中单行数据
        /// </summary>
        /// <param name="aConn">链接</param>
        /// <param name="aAccountID">索引</param>
        /// <param name="aColumns">需要返回数据库的列(可选参数)</param> 
        /// <returns>返回结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MAccountHitline GetByIndex(DbConnection aConn, long aAccountID, params SqlColumn[] aColumns)
        {
            // Unlike the other read methods, this one takes a ready connection from the caller
            // instead of a DBKey.
            try
            {
                // 查询条件
                List<SqlWhere> _whereList = new List<SqlWhere>();
                SqlWhere _where = s_dal.GetWhereEqual(ESqlConnectionSign.And, EAccountHitline.AccountID, aAccountID);
                _whereList.Add(_where);
                
                List<MAccountHitline> _list = new List<MAccountHitline>();
                // No sort or group is passed, so if several rows share the AccountID, which one
                // comes first depends on the database.
                DbCommand _comm = s_dal.GetSelectCommand(aConn, _whereList, null, null, aColumns);
                using (DbDataReader _reader = s_dal.ExecuteReader(_comm))
                {
                    // A null reader is handled like an empty result, so the method returns null.
                    if (_reader != null)
                    {
                        // 读取数据
                        while (_reader.Read())
                        {
                            MAccountHitline _model = new MAccountHitline();
                            // aColumns is passed on so only the selected columns are read; it must
                            // match the columns requested in the select above.
                            ReaderToModel(_reader, _model, aColumns); 
                            _list.Add(_model); 
                            // Stops after the first row, so at most one model is built whatever
                            // the row count.
                            break;
                        } 
                    }
                }
                if (_list.Count == 0)
                { 
                    // Null means no row was found; the catch below also returns null, so callers
                    // cannot tell "not found" from a failure.
                    return null;
                }  
                return _list[0]; 
            }
            catch (System.Exception _ex)
            {
                BllLog.Bll.Print.Error(_ex); 
                return null;
            }
        } 

        /// <summary>
        /// 根据查询条件返回结果集合
        /// </summary>
        /// <param name="aKey">操作类型</param>
        /// <param name="aWheres">查询条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">需要返回数据库的列(可选参数)</param> 
        /// <returns>返回结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MAccountHitline> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        { 
            try
            {
                // Created before the query so that a query with no rows returns an empty list,
                // while an exception returns null and the two cases can be told apart.
                List<MAccountHitline> _list = new List<MAccountHitline>();
                DbConnection _conn = GetConnection(aKey);
                DbCommand _comm = s_dal.GetSelectCommand(_conn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _reader = s_dal.ExecuteReader(_comm))
                {
                    if (_reader != null)
                    {
                        // 读取数据
                        while (_reader.Read())
                        {
                            MAccountHitline _model = new MAccountHitline();
                            // Builds one model per row; a failure inside ReaderToModel is logged
                            // there and the partly filled model is still added.
                            ReaderToModel(_reader, _model, aColumns); 
                            _list.Add(_model); 
                        } 
                    }
                }
                // Rows keep the order in which the reader returned them, which is controlled by
                // aSorts.
                return _list;
            }
            catch (System.Exception _ex)
            {
                BllLog.Bll.Print.Error(_ex); 
                return null;
            }
        }

        /// <summary>
        /// 返回查询语句的第一行第一列结果
        /// </summary>
        /// <param name="aKey">操作类型</param>
        /// <param name="aWheres">查询条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">需要返回数据库的列(可选参数)</param>
        /// <returns>返回结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        { 
            try
            {
                DbConnection _conn = GetConnection(aKey);
                DbCommand _comm = s_dal.GetSelectCommand(_conn, aWheres, aSorts, aGroups, aColumns);
                // Returns the first column of the first row of the built select, so aColumns and
                // aSorts decide which value that is; null here also stands for an exception.
                return s_dal.ExecuteScalar(_comm);
            }
            catch (System.Exception _ex)
            {
                BllLog.Bll.Print.Error(_ex); 
                return null;
            }
        }

        /// <summary>
        /// 返回DbDataReader流数据
        /// </summary>
        /// <param name="aKey">操作类型</param>
        /// <param name="aWheres">查询条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aCallback">查询结果回调处理</param>
        /// <param name="aColumns">需要返回数据库的列(可选参数)</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        { 
            try
            {
                DbConnection _conn = GetConnection(aKey);
                DbCommand _comm = s_dal.GetSelectCommand(_conn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _reader = s_dal.ExecuteReader(_comm))
                {
                    if (_reader != null)
                    {
                        // The callback runs while the reader is open, and the reader is disposed
                        // as soon as it returns, so the callback must consume the rows itself and
                        // not keep the reader. Exceptions thrown in the callback are caught and
                        // logged below rather than passed to the caller.
                        aCallback(_reader);
                    }
                }
            }
            catch (System.Exception _ex)
            {
                // On failure nothing is returned and the callback may not have run at all, so
                // callers cannot detect the error from this method.
                BllLog.Bll.Print.Error(_ex); 
            }
        } 

        /// <summary>
        /// 返回DbDataReader流数据
        /// </summary>
        /// <param name="_Comm">查询语句</param>
        /// <param name="aCallback">查询结果回调处理</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand  _Comm, IDbDataReaderCallBack aCallback)
        { 
            try
            {
                // The caller supplies the command, so its connection and SQL come entirely from
                // outside this class, and only the reader's lifetime is handled here.
                using (DbDataReader _reader = s_dal.ExecuteReader(_Comm))
                {
                    if (_reader != null)
                    {
                        aCallback(_reader);
                    }
                }
            }
            catch (System.Exception _ex)
            {
                BllLog.Bll.Print.Error(_ex); 
            }
        } 

        #endregion  

        #region 操作数据实体方法

        /// <summary>
        /// 数据库数据类型转模型
        /// </summary>
        /// <param name="aReader">数据库查询结果对象</param>
        /// <param name="aTargetModel">数据对象</param>
        /// <param name="aColumns">需要返回数据库的列(可选参数)</param> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MAccountHitline aTargetModel, params SqlColumn[] aColumns)
        { 
            try
            { 
                // A null target returns silently and leaves the reader where it is.
                if (aTargetModel == null)
                {
                    return;
                }
                // With no column list the row is expected to hold all three columns, which are
                // read by name.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // The Set methods receive the raw reader value, which may be DBNull, and
                    // convert it themselves. If a column is missing, the reader's name indexer
                    // throws, the catch below logs it, and the fields already set stay set.
                    aTargetModel.SetAccountID(aReader[EAccountHitline.AccountID]);
                    aTargetModel.SetQuota(aReader[EAccountHitline.Quota]);
                    aTargetModel.SetTime(aReader[EAccountHitline.Time]);
                }
                else
                {
                    foreach (SqlColumn _column in aColumns)
                    { 
                        object _obj = null;
                        // Every requested column is read from the reader before the switch, so a
                        // requested name absent from the result throws even if the switch would
                        // ignore it.
                        _obj = aReader[_column.ColumnName];
                        // 指定列
                        switch (_column.ColumnName)
                        {  
                            // Only these three names are mapped; any other requested column is
                            // read above but not stored on the model.
                            case EAccountHitline.AccountID:
                                aTargetModel.SetAccountID(_obj);
                                break;
                            case EAccountHitline.Quota:
                                aTargetModel.SetQuota(_obj);
                                break;
                            case EAccountHitline.Time:
                                aTargetModel.SetTime(_obj);
                                break;
                        }
                    }
                }
            }
            catch (System.Exception _ex)
            {
                BllLog.Bll.Print.Error(_ex);
            }
        }

        /// <summary>
        /// 设置新增数据默认值
        /// </summary>
        /// <param name="aKey">数据库操作类型</param>
        /// <param name="aSource">目标模型</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MAccountHitline aSource)
        {
            try
            {
                // A null model is ignored; otherwise all three fields are overwritten whatever
                // they held before.
                if (aSource != null)
                { 
                    aSource.AccountID = 0;//long
                    aSource.Quota = 0;//double
                    // Uses local time from DateTime.Now, not UTC.
                    aSource.Time = DateTime.Now;//DateTime
                }
            }
            catch (System.Exception _ex)
            {
                BllLog.Bll.Print.Error(_ex);
            }
        }

        /// <summary>
        /// 编辑对象值
        /// </summary>
        /// <param name="aSource">来源数据对象</param>
        /// <param name="aValue">目标数据对象</param> 
        /// <param name="aValueColumns">赋值的列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MAccountHitline  aSource, MAccountHitline aValue, params string[] aValueColumns)
        {
            try
            {
                // Copies only the listed columns from aValue into aSource; for example, passing
                // only EAccountHitline.Quota sets aSource.Quota from aValue.Quota and leaves
                // AccountID and Time unchanged.
                if (aSource != null && aValue != null)
                { 
                    // A null column array throws here and is logged by the catch below; an empty
                    // array copies nothing.
                    foreach (string _columnName in aValueColumns)
                    { 
                        // 指定列
                        switch (_columnName)
                        {  
                            // Names that do not match one of the three cases are skipped without
                            // error.
                            case EAccountHitline.AccountID:
                                aSource.AccountID = aValue.AccountID;//long
                                break;
                            case EAccountHitline.Quota:
                                aSource.Quota = aValue.Quota;//double
                                break;
                            case EAccountHitline.Time:
                                aSource.Time = aValue.Time;//DateTime
                                break;
                        }
                    }
                } 
            }
            catch (System.Exception _ex)
            {
                // Any failure is only logged, so fields copied before the failure keep their new
                // values.
                BllLog.Bll.Print.Error(_ex);
            }
        }

        /// <summary>
        /// 复制一份当前对象的备份，作后期对比数据发生改变用
        /// </summary>
        /// <param name="aSource">来源数据对象（即当前数据对象只需要指定需要更新的数据库列）</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MAccountHitline aSource)
        { 
            try
            {
            }
            catch (System.Exception _ex)
            {
                BllLog.Bll.Print.Error(_ex);
            }
        }

        /// <summary>
        /// 回滚备份数据
        /// </summary>
        /// <param name="aSource">来源数据对象（即当前数据对象只要指定更新的数据库列）</param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void RestoreBak(MAccountHitline aSource)
        { 
            try
            {
            }
            catch (System.Exception _ex)
            {
                BllLog.Bll.Print.Error(_ex);
            }
        }

        #endregion
    }
}
