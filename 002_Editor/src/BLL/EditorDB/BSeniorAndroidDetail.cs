/*
 * Static helpers that read and write MSeniorAndroidDetail records over an open DbConnection that
 * the caller supplies. Every method asks the shared fDal object to build a DbCommand for its
 * operation, binds any values, runs it and returns the outcome. Batch writes build one command and
 * rebind it for each entity, adding up the affected rows. Every method catches any exception, logs
 * it and returns a fixed value instead: -1 for writes, 0 for counts, null for entity, list and
 * scalar reads, and nothing for the reader callbacks. Row reads turn each row into an entity
 * through ReaderToModel.
 */
using System;
using System.Collections.Generic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Data.Common;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidDetail
    {
        /// <summary>
        /// One data-access instance, read from the factory when the class is first used. Every
        /// command below is built, bound and run through it.
        /// </summary>
        private static ISeniorAndroidDetail fDal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorAndroidDetail;

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aList">要插入的实体列表</param>
        /// <returns>受影响的条数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MSeniorAndroidDetail> aList)
        {
            try
            {
                // The total starts at 0, so an empty list returns 0 without running anything. A
                // null list throws inside the foreach, which is caught, so the method returns -1.
                int lRet = 0;
                // The insert command is built once, before the loop. Each entity then overwrites
                // its parameters, so one statement serves the whole batch.
                DbCommand lCommand = fDal.GetInsertCommand(aConn);
                foreach (MSeniorAndroidDetail lValue in aList)
                {
                    fDal.SetParameter(lCommand, lValue);
                    // Each entity runs on its own, and the results add up. For example, three
                    // entities that affect one row each give 3. This method starts no transaction,
                    // so rows written before a failure stay written unless the caller's connection
                    // is inside one.
                    int lAffected = fDal.ExecuteNonQuery(lCommand);
                    lRet += lAffected;
                }

                return lRet;
            }
            catch (Exception lEx)
            {
                App.Logging.LogContext.GetLogger().Print.Error(lEx);
                // -1 tells a failure apart from a batch that legitimately affected 0 rows. The
                // partial total reached before the exception is not returned.
                return -1;
            }
        }

        /// <summary>
        /// 插入或替换数据
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aList">要插入或替换的实体列表，主键相同则替换，不相同则插入</param>
        /// <returns>受影响的条数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MSeniorAndroidDetail> aList)
        {
            try
            {
                int lRet = 0;
                // This follows the same one-command, rebind-per-entity pattern as Insert, using
                // the replace command instead.
                DbCommand lCommand = fDal.GetReplaceCommand(aConn);
                foreach (MSeniorAndroidDetail lValue in aList)
                {
                    fDal.SetParameter(lCommand, lValue);
                    // Like Insert, the affected counts are summed per entity, and an empty list
                    // gives 0.
                    int lAffected = fDal.ExecuteNonQuery(lCommand);
                    lRet += lAffected;
                }

                return lRet;
            }
            catch (Exception lEx)
            {
                App.Logging.LogContext.GetLogger().Print.Error(lEx);
                return -1;
            }
        }

        /// <summary>
        /// 按条件删除
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <returns>受影响的条数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The conditions are built into the command and it runs once. The result is the
                // database's affected-row count.
                DbCommand lCommand = fDal.GetDeleteCommand(aConn, aWheres);
                return fDal.ExecuteNonQuery(lCommand);
            }
            catch (Exception lEx)
            {
                App.Logging.LogContext.GetLogger().Print.Error(lEx);
                // -1 for failure, kept apart from a delete that matched 0 rows.
                return -1;
            }
        }

        /// <summary>
        /// 按条件更新
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aValueList">要更新的内容列表</param>
        /// <param name="aValueColumns">要更新的列</param>
        /// <returns>受影响的条数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorAndroidDetail> aValueList, params string[] aValueColumns)
        {
            try
            {
                int lRet = 0;
                // The conditions and the column list are fixed when the command is built, before
                // the loop. Every entity therefore targets the rows picked by the same aWheres.
                DbCommand lCommand = fDal.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MSeniorAndroidDetail lValue in aValueList)
                {
                    // Passing aValueColumns again binds only those columns from each entity. Other
                    // properties of the entity are not written.
                    fDal.SetParameter(lCommand, lValue, aValueColumns);
                    int lAffected = fDal.ExecuteNonQuery(lCommand);
                    // As in Insert, the per-entity affected counts are summed. An empty aValueList
                    // returns 0 without executing.
                    lRet += lAffected;
                }

                return lRet;
            }
            catch (Exception lEx)
            {
                App.Logging.LogContext.GetLogger().Print.Error(lEx);
                return -1;
            }
        }

        /// <summary>
        /// 更新单个值，按条件，性能高
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aValue">要更新的值</param>
        /// <param name="aValueColumn">要更新的列名称</param>
        /// <returns>受影响的条数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // The command sets only one column. One value is bound to it and it runs once,
                // with no entity involved.
                DbCommand lCommand = fDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                // The value is bound under the same column name the command was built with. The
                // two names must match for the parameter to be found.
                fDal.SetParameter(lCommand, aValueColumn, aValue);
                return fDal.ExecuteNonQuery(lCommand);
            }
            catch (Exception lEx)
            {
                App.Logging.LogContext.GetLogger().Print.Error(lEx);
                return -1;
            }
        }

        /// <summary>
        /// 更新单个值，按主键，性能高
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aIndexs">要更新的实体主键列表</param>
        /// <param name="aValue">要更新的值</param>
        /// <param name="aValueColumn">要更新的列名称</param>
        /// <returns>受影响的条数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                List<SqlWhere> aWheres = new List<SqlWhere>();
                // One key is matched by equality and two or more by a single containment
                // condition.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    if (aIndexs.Count == 1)
                    {
                        // "UUID" is the key column that every key-based method in this class
                        // matches on.
                        SqlWhere lWhere = fDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndexs[0]);
                        aWheres.Add(lWhere);
                    }
                    else
                    {
                        // The whole key list becomes one condition, so a single statement updates
                        // every listed key. For example, keys 5, 9 and 12 make one execution that
                        // can affect up to 3 rows.
                        SqlWhere lWhere = fDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aIndexs);
                        aWheres.Add(lWhere);
                    }
                }
                else
                {
                    // The method leaves before any command is built, so no statement reaches the
                    // database. This 0 is the same value a statement matching no rows would
                    // return.
                    return 0;
                }
                // From here on it works exactly like the condition-based single-column Update,
                // using the key condition built above.
                DbCommand lCommand = fDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                fDal.SetParameter(lCommand, aValueColumn, aValue);
                return fDal.ExecuteNonQuery(lCommand);
            }
            catch (Exception lEx)
            {
                App.Logging.LogContext.GetLogger().Print.Error(lEx);
                return -1;
            }
        }

        /// <summary>
        /// 更新单个值，按主键，性能高
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aIndex">要更新的实体主键</param>
        /// <param name="aValue">要更新的值</param>
        /// <param name="aValueColumn">要更新的列名称</param>
        /// <returns>受影响的条数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                // The inner braces only limit the scope of lWhere. The list always holds exactly
                // one equality condition on the key.
                List<SqlWhere> aWheres = new List<SqlWhere>();
                {
                    SqlWhere lWhere = fDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndex);
                    aWheres.Add(lWhere);
                }
                // The command builds, binds and runs once. A key that does not exist yields 0,
                // while an exception yields -1.
                DbCommand lCommand = fDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                fDal.SetParameter(lCommand, aValueColumn, aValue);
                return fDal.ExecuteNonQuery(lCommand);
            }
            catch (Exception lEx)
            {
                App.Logging.LogContext.GetLogger().Print.Error(lEx);
                return -1;
            }
        }

        /// <summary>
        /// 按主键查询
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aUUID">主键</param>
        /// <param name="aColumns">返回列的列表，为空则返回全部列</param>
        /// <returns>实体</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorAndroidDetail GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> aWheres = new List<SqlWhere>();
                SqlWhere lWhere = fDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUID);
                aWheres.Add(lWhere);

                List<MSeniorAndroidDetail> lList = new List<MSeniorAndroidDetail>();
                // Sorts and groups are null, so only the key condition and the requested columns
                // shape the select.
                DbCommand lCommand__ = fDal.GetSelectCommand(aConn, aWheres, null, null, aColumns);
                using (DbDataReader lDataReader = fDal.ExecuteReader(lCommand__))
                {
                    // If ExecuteReader returns null, using disposes nothing and lList stays empty,
                    // so the method returns null.
                    if (lDataReader != null)
                    {
                        while (lDataReader.Read())
                        {
                            MSeniorAndroidDetail lItem = new MSeniorAndroidDetail();
                            // aColumns goes to the mapper as well, so that it fills only the
                            // columns that were selected.
                            ReaderToModel(lDataReader, lItem, aColumns);
                            lList.Add(lItem);
                            // The loop stops after the first row, so only one entity is built even
                            // if several rows share the key.
                            break;
                        }
                    }
                }


                // null means either that no row was found or, from the catch below, that the read
                // failed. Callers cannot tell these two cases apart from the return value.
                return lList.Count == 0 ? null : lList[0];
            }
            catch (Exception lEx)
            {
                App.Logging.LogContext.GetLogger().Print.Error(lEx);
                return null;
            }
        }

        /// <summary>
        /// 获取记录条数
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <returns>记录条数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The count expression is passed as a raw column name, so the select returns a
                // single value aliased Total. Sorts and groups are not applied.
                DbCommand lCommand = fDal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "count(*) as Total" });
                // ExecuteScalar gives the first column of the first row, and MyConvert.ToInt turns
                // it into an int.
                return MyConvert.ToInt(fDal.ExecuteScalar(lCommand));
            }
            catch (Exception lEx)
            {
                App.Logging.LogContext.GetLogger().Print.Error(lEx);
                // A failure returns 0, the same as a query that matched no rows.
                return 0;
            }
        }

        /// <summary>
        /// 按条件查询
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">分组列表</param>
        /// <param name="aColumns">返回列的列表，为空则返回全部列</param>
        /// <returns>实体结果列表</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroidDetail> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // The list starts empty, so a query with no matches returns an empty list. null
                // comes only from the catch, which lets callers spot a failure.
                List<MSeniorAndroidDetail> lList = new List<MSeniorAndroidDetail>();
                DbCommand lCommand = fDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader lDataReader = fDal.ExecuteReader(lCommand))
                {
                    if (lDataReader != null)
                    {
                        while (lDataReader.Read())
                        {
                            MSeniorAndroidDetail lItem = new MSeniorAndroidDetail();
                            // Each row becomes a new entity, filled only with the selected columns
                            // when aColumns is given.
                            ReaderToModel(lDataReader, lItem, aColumns);
                            lList.Add(lItem);
                        }
                    }
                }
                return lList;
            }
            catch (Exception lEx)
            {
                App.Logging.LogContext.GetLogger().Print.Error(lEx);
                return null;
            }
        }

        /// <summary>
        /// 查询，返回首行首列数据
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">分组列表</param>
        /// <param name="aColumns">返回列的列表，为空则返回全部列</param>
        /// <returns>首行首列对象,需自行转换</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Whatever the select returns, only its first column of the first row is handed
                // back. With several columns or rows, the rest are dropped.
                DbCommand lCommand = fDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return fDal.ExecuteScalar(lCommand);
            }
            catch (Exception lEx)
            {
                App.Logging.LogContext.GetLogger().Print.Error(lEx);
                // null is returned on failure. It can also be the value of a query that found no
                // row.
                return null;
            }
        }

        /// <summary>
        /// 按条件查询并获取Command的Data对象
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">分组列表</param>
        /// <param name="aCallback">回调函数</param>
        /// <param name="aColumns">返回列的列表，为空则返回全部列</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand lCommand = fDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The reader exists only inside this using block. The callback must finish all
                // reading before it returns, because the reader is disposed right afterwards.
                using (DbDataReader lDataReader = fDal.ExecuteReader(lCommand))
                {
                    if (lDataReader != null)
                    {
                        // The callback runs once with the open reader and is responsible for
                        // calling Read itself. A null callback or an exception inside it is caught
                        // below and only logged.
                        aCallback(lDataReader);
                    }
                }
            }
            catch (Exception lEx)
            {
                // Nothing is returned, so a caller learns of a failure only through the log or
                // through state that its callback never set.
                App.Logging.LogContext.GetLogger().Print.Error(lEx);
            }
        }

        /// <summary>
        /// 按条件查询并获取Command的Data对象(按自定义的Select语句)
        /// </summary>
        /// <param name="_Comm">自定义的Select语句的命令对象</param>
        /// <param name="aCallback">回调函数</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // The caller builds _Comm and keeps ownership of it. This method disposes only the
                // reader it opens from that command.
                using (DbDataReader lDataReader = fDal.ExecuteReader(_Comm))
                {
                    if (lDataReader != null)
                    {
                        // As in the other overload, all reading has to happen inside the callback,
                        // before the using block disposes the reader.
                        aCallback(lDataReader);
                    }
                }
            }
            catch (Exception lEx)
            {
                // Errors from running the caller's command or from the callback are logged and
                // swallowed here.
                App.Logging.LogContext.GetLogger().Print.Error(lEx);
            }
        }
    }
}
