/*
 * Reads and writes rows of the negative-word table, whose columns are UUID and Word, through one
 * INegativeWord data-access object that every static method shares. Write methods build a single
 * DbCommand, rebind its parameters for each model, execute it and add up the affected rows. Read
 * methods build a select command from where, sort and group lists and copy each reader row into an
 * MNegativeWord through ReaderToModel. Most methods catch any exception, log it and return a
 * sentinel instead: -1 for writes, null for lists and models, 0 for counts. Callers must therefore
 * check return values rather than rely on exceptions. Overloads take either an open DbConnection
 * or a DBKey, from which a DBHelper supplies the connection, and the DBKey SaveNegativeWord
 * overload wraps Replace in a transaction on that helper.
 */
using Editor.Domain.EditorDB;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using Editor.Domain.Common;
using Pro.Common;
using Editor.BLL.Factory;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 屏蔽词表数据访问
    /// </summary>
    public class BNegativeWord
    {
        #region 成员

        /// <summary>
        /// Resolved once when the class is first used and shared by every method below, so each
        /// command it hands out is bound to whichever connection the caller passes in.
        /// </summary>
        private static INegativeWord aBll = DalFactory.EditorDB.NegativeWord;

        #endregion

        #region 公共方法

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="aConn">Sql数据库连接</param>
        /// <param name="aList">数据列表</param>
        /// <returns>影响的数据行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MNegativeWord> aList)
        {
            // Any exception, including one partway through the list, yields -1, and the count of
            // rows already inserted is lost even though those rows stay written.
            try
            {
                int aResult = 0;
                // One insert command is built and reused for the whole list, and SetParameter
                // overwrites its values for each model before it runs. For example, three models
                // that each insert one row return 3, and an empty list returns 0 without executing
                // anything.
                DbCommand aComm = aBll.GetInsertCommand(aConn);
                foreach (MNegativeWord aModel in aList)
                {
                    aBll.SetParameter(aComm, aModel);
                    int aRowResult = aBll.ExecuteNonQuery(aComm);
                    aResult += aRowResult;
                }
                return aResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 覆盖数据
        /// </summary>
        /// <param name="aConn">Sql数据库连接</param>
        /// <param name="aList">数据列表</param>
        /// <returns>影响的数据行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MNegativeWord> aList)
        {
            try
            {
                int aResult = 0;
                // Follows the same reuse-and-sum loop as Insert but with the replace command, so
                // the total is whatever row counts the database reports for each replace.
                DbCommand aComm = aBll.GetReplaceCommand(aConn);
                foreach (MNegativeWord aModel in aList)
                {
                    aBll.SetParameter(aComm, aModel);
                    int aRowResult = aBll.ExecuteNonQuery(aComm);
                    aResult += aRowResult;
                }
                return aResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="aConn">Sql数据库连接</param>
        /// <param name="aWheres">删除的条件</param>
        /// <returns>影响的数据行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // All conditions in aWheres go into one statement, so the result is the single row
                // count reported for that statement.
                DbCommand aComm = aBll.GetDeleteCommand(aConn, aWheres);
                return aBll.ExecuteNonQuery(aComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="aConn">Sql数据库连接</param>
        /// <param name="aWheres">修改数据的条件</param>
        /// <param name="aValueList">数据列表</param>
        /// <param name="aValueColumns">修改的列名称，数组</param>
        /// <returns>影响的数据行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MNegativeWord> aValueList, params string[] aValueColumns)
        {
            try
            {
                int aResult = 0;
                // The where clause is built once and stays fixed, and SetParameter rebinds only
                // the listed columns from each model. Every model therefore writes to the same
                // matched rows and the last one wins. If two models each match 5 rows, the sum is
                // 10.
                DbCommand aComm = aBll.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MNegativeWord aModel in aValueList)
                {
                    aBll.SetParameter(aComm, aModel, aValueColumns);
                    int aRowResult = aBll.ExecuteNonQuery(aComm);
                    aResult += aRowResult;
                }
                return aResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="aConn">Sql数据库连接</param>
        /// <param name="aWheres">修改数据的条件</param>
        /// <param name="aValue">数据值</param>
        /// <param name="aValueColumn">修改的列名称</param>
        /// <returns>影响的数据行数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // The single column is wrapped in an array so the same command builder serves, and
                // SetParameter binds aValue by that column name.
                DbCommand aComm = aBll.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                aBll.SetParameter(aComm, aValueColumn, aValue);
                return aBll.ExecuteNonQuery(aComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="aConn">Sql数据库连接</param>
        /// <param name="aIndexs">数据主键</param>
        /// <param name="aValue">数据值</param>
        /// <param name="aValueColumn">修改的列名称</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                List<SqlWhere> aWheres = new List<SqlWhere>();
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // One key uses an equality condition and several keys use a contain condition
                    // over the whole list. For example, [7] gives UUID equal to 7, while [7, 9]
                    // gives one condition covering both.
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere aWhere = aBll.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_NegativeWord.UUID), aIndexs[0]);
                        aWheres.Add(aWhere);
                    }
                    else
                    {
                        SqlWhere aWhere = aBll.GetWhereContain(ESqlConnectionSign.And, nameof(JW_NegativeWord.UUID), aIndexs);
                        aWheres.Add(aWhere);
                    }
                }
                else
                {
                    return 0;
                }
                // The command is only built once a where condition exists, so this update never
                // runs without a key filter.
                DbCommand aComm = aBll.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                aBll.SetParameter(aComm, aValueColumn, aValue);
                return aBll.ExecuteNonQuery(aComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="aConn">Sql数据库连接</param>
        /// <param name="aIndex">数据主键</param>
        /// <param name="aValue">数据值</param>
        /// <param name="aValueColumn">修改的列名称</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> aWheres = new List<SqlWhere>();
                // A single key always gives one equality condition on UUID, and the result is the
                // row count for that key: 0 if it does not exist, -1 on an exception.
                SqlWhere aWhere = aBll.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_NegativeWord.UUID), aIndex);
                aWheres.Add(aWhere);
                DbCommand aComm = aBll.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                aBll.SetParameter(aComm, aValueColumn, aValue);
                return aBll.ExecuteNonQuery(aComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 根据数据主键和数据库访问接口，加载数据库中数据
        /// </summary>
        /// <param name="aConn">Sql数据库连接</param>
        /// <param name="aUUID">数据主键</param>
        /// <param name="aColumns">查询的列</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MNegativeWord GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> aWheres = new List<SqlWhere>();

                // Sort and group are passed as null. The requested columns pass through to both
                // the select and ReaderToModel, so only those fields get filled.
                SqlWhere aWhere = aBll.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_NegativeWord.UUID), aUUID);
                aWheres.Add(aWhere);
                List<MNegativeWord> aModelList = new List<MNegativeWord>();
                DbCommand aComm = aBll.GetSelectCommand(aConn, aWheres, null, null, aColumns);
                using (DbDataReader aReader = aBll.ExecuteReader(aComm))
                {
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            MNegativeWord aModel = new MNegativeWord();
                            ReaderToModel(aReader, aModel, aColumns);
                            aModelList.Add(aModel);
                            // The loop stops after the first row, so at most one model is built.
                            // Any further rows are left unread, and the using block disposes the
                            // reader.
                            break;
                        }
                    }
                }
                // Null comes back both when no row matches and when the reader is null. An
                // exception also gives null, so callers cannot tell a missing key from a failure.
                if (aModelList.Count > 0)
                {
                    return aModelList[0];
                }
                else
                {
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
        /// 获取数量
        /// </summary>
        /// <param name="aConn">Sql数据库连接</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <returns>数量</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The count is taken from a Count(*) scalar, and any failure is
                // reported as 0, which cannot be told apart from an empty table.
                DbCommand aComm = aBll.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "Count(*)" });
                return MyConvert.ToInt(aBll.ExecuteScalar(aComm));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aConn">Sql数据库连接</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aSorts">排序条件集合</param>
        /// <param name="aGroups">分组条件集合</param>
        /// <param name="aColumns">查询的列</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MNegativeWord> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // An empty list means the query ran and found no rows, or the reader was null.
                // Null is returned only when an exception was caught.
                List<MNegativeWord> aModelList = new List<MNegativeWord>();
                DbCommand aComm = aBll.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader aReader = aBll.ExecuteReader(aComm))
                {
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            MNegativeWord aModel = new MNegativeWord();
                            // ReaderToModel logs its own errors, so a row that fails to map is
                            // still added as a partly filled model.
                            ReaderToModel(aReader, aModel, aColumns);
                            aModelList.Add(aModel);
                        }
                    }
                }
                return aModelList;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="aConn">Sql数据库连接</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aSorts">排序条件集合</param>
        /// <param name="aGroups">分组条件集合</param>
        /// <param name="aColumns">查询的列</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand aComm = aBll.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The raw scalar is returned unconverted and the caller casts it. Null here can
                // also mean an exception was logged.
                return aBll.ExecuteScalar(aComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 用委托函数加载数据
        /// </summary>
        /// <param name="aConn">Sql数据库连接</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aSorts">排序条件集合</param>
        /// <param name="aGroups">分组条件集合</param>
        /// <param name="aCallback">委托函数</param>
        /// <param name="aColumns">查询的列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {

            try
            {
                // The callback receives the open reader exactly once and must run its own Read
                // loop. The reader is disposed as soon as the callback returns, so the callback
                // must not keep it.
                DbCommand aComm = aBll.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader aReader = aBll.ExecuteReader(aComm))
                {
                    if (aReader != null)
                    {
                        // An exception thrown inside the callback is caught and logged here, and
                        // this void method gives the caller no failure signal.
                        aCallback(aReader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 用委托函数加载数据
        /// </summary>
        /// <param name="_Comm">Sql命令行</param>
        /// <param name="aCallback">委托函数</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // The caller's command runs as supplied, and the same single-callback and
                // dispose-after-return rules apply as in the overload above.
                using (DbDataReader aReader = aBll.ExecuteReader(_Comm))
                {
                    if (aReader != null)
                    {
                        aCallback(aReader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 加载数据到目标模型中
        /// </summary>
        /// <param name="aReader">数据读取</param>
        /// <param name="aTargetModel">目标模型</param>
        /// <param name="aColumns">查询的列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MNegativeWord aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target returns quietly without touching the reader.
                if (aTargetModel == null)
                {
                    return;
                }
                // With no column list, both UUID and Word are read by name, so the result set must
                // contain both columns.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SqlSetUUID(aReader[nameof(JW_NegativeWord.UUID)]);
                    aTargetModel.SqlSetWord(aReader[nameof(JW_NegativeWord.Word)]);
                }
                else
                {
                    // Each listed column is read from the reader before the switch, so a listed
                    // name that is absent from the result throws. That exception is logged, and
                    // the fields set before it remain. Names that are neither UUID nor Word, such
                    // as an aggregate, are read but ignored. For example, columns [Word] fill only
                    // Word and leave UUID at its default.
                    foreach (SqlColumn aColumn in aColumns)
                    {
                        object aValue = null;
                        aValue = aReader[aColumn.ColumnName];

                        switch (aColumn.ColumnName)
                        {
                            case nameof(JW_NegativeWord.UUID):
                                aTargetModel.SqlSetUUID(aValue);
                                break;
                            case nameof(JW_NegativeWord.Word):
                                aTargetModel.SqlSetWord(aValue);
                                break;
                            default:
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
        /// 数据库增加的方法
        /// </summary>
        /// <param name="aKey">数据库级别</param>
        /// <param name="aSource">需要保存在数据库的模型</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MNegativeWord aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // A new key comes from GuidFactory for the given DBKey, and Word is reset to
                    // an empty string. A null source is ignored.
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    aSource.Word = string.Empty;// 屏蔽词
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary> 
        /// 更新数据
        /// </summary>
        /// <param name="aSource">旧数据</param>
        /// <param name="aValue">新数据</param>
        /// <param name="aValueColumns">新数据包含的列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MNegativeWord aSource, MNegativeWord aValue, params string[] aValueColumns)
        {
            try
            {
                if (aSource != null && aValue != null)
                {
                    // Only the named columns are copied from aValue onto aSource, and unknown
                    // names are skipped. For example, Edit(a, b, "Word") copies b.Word and leaves
                    // a.UUID unchanged, while calling it with no column names changes nothing.
                    foreach (string aValueColumn in aValueColumns)
                    {
                        switch (aValueColumn)
                        {
                            case nameof(JW_NegativeWord.UUID):
                                aSource.UUID = aValue.UUID;
                                break;
                            case nameof(JW_NegativeWord.Word):
                                aSource.Word = aValue.Word;
                                break;
                            default:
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
        /// 修改数据之前备份数据
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MNegativeWord aSource)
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
        /// 回滚数据
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MNegativeWord aSource)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }


        #endregion

        #region 新的数据库操作

        /// <summary>
        /// 获取列表---新的数据库访问
        /// </summary>
        /// <param name="aKey">数据库级别</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aSorts">排序条件集合</param>
        /// <param name="aGroups">分组条件集合</param>
        /// <param name="aColumns">查询的列</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MNegativeWord> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MNegativeWord> aModelList = new List<MNegativeWord>();
                // A DBHelper is created from the key on each call, and its connection backs the
                // select. Everything after that mirrors the connection overload of GetList.
                DBHelper aHelper = new DBHelper(aKey);
                DbCommand aComm = aBll.GetSelectCommand(aHelper.Conn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader aReader = aBll.ExecuteReader(aComm))
                {
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            MNegativeWord aModel = new MNegativeWord();
                            ReaderToModel(aReader, aModel, aColumns);
                            aModelList.Add(aModel);
                        }
                    }
                }
                // As in the connection overload, an empty list means no rows and null means a
                // caught exception.
                return aModelList;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion

        #region 给其他添加数据

        /// <summary>用数据主键序列查找合适的数据</summary> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MNegativeWord> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // No ids gives a new empty list without querying, not null, so null still means
                // only failure.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MNegativeWord>();
                }
                List<SqlWhere> aWheres = new List<SqlWhere>();
                // The same equality-or-contain choice is used as in the key-list Update overload.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere aWhere = aBll.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_NegativeWord.UUID), aUUIDs[0]);
                    aWheres.Add(aWhere);
                }
                else
                {
                    SqlWhere aWhere = aBll.GetWhereContain(ESqlConnectionSign.And, nameof(JW_NegativeWord.UUID), aUUIDs);
                    aWheres.Add(aWhere);
                }
                // The DBKey list overload logs its own errors and returns null, and that null
                // passes straight through.
                return GetList(aKey, aWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>用数据主键序列查找合适的数据</summary> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MNegativeWord> GetList(DbConnection aConn, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // No ids gives an empty list without touching the connection.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MNegativeWord>();
                }
                List<SqlWhere> aWheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere aWhere = aBll.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_NegativeWord.UUID), aUUIDs[0]);
                    aWheres.Add(aWhere);
                }
                else
                {
                    SqlWhere aWhere = aBll.GetWhereContain(ESqlConnectionSign.And, nameof(JW_NegativeWord.UUID), aUUIDs);
                    aWheres.Add(aWhere);
                }
                // The connection overload of GetList performs the query and mapping, so its
                // empty-versus-null results carry through unchanged.
                return GetList(aConn, aWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 用委托函数加载数据
        /// </summary>
        /// <param name="aKey">数据库级别</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aSorts">排序条件集合</param>
        /// <param name="aGroups">分组条件集合</param>
        /// <param name="aCallback">委托函数</param>
        /// <param name="aColumns">查询的列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {

            try
            {
                // The inner GetDataReader catches and logs its own errors, so this catch only sees
                // failures from building the helper or reading its connection.
                DBHelper aHelper = new DBHelper(aKey);
                GetDataReader(aHelper.Conn, aWheres, aSorts, aGroups, aCallback, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 屏蔽词处理

        /// <summary> 
        /// 保存使用过的敏感词
        /// </summary>
        /// <param name="aWordIndex">敏感词</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SaveNegativeWord(DbConnection aConn,DBKey aKey, List<long> aWordIndex)
        {
            try
            {
                // An empty or null id list counts as success with nothing written.
                if (aWordIndex == null || aWordIndex.Count == 0)
                {
                    return true;
                }
                // One replace command is reused for every word, with parameters rebound on each
                // pass.
                DbCommand aComm = aBll.GetReplaceCommand(aConn);
                // Duplicate ids are dropped first so each word is replaced once. For example, [5,
                // 5, 8] leads to two replace executions, one for 5 and one for 8.
                List<long> aDistWordIDs = aWordIndex.Distinct().ToList();
                foreach (long aWordID in aDistWordIDs)
                {
                    string aWord = "";
                    // The word text is looked up by DBKey and id through NegativeWordFactory. Ids
                    // it cannot resolve are skipped without any error.
                    if (NegativeWordFactory.GetNegativeWord(aKey, aWordID, out aWord))
                    {
                        MNegativeWord aNegativeWord = new MNegativeWord();
                        aNegativeWord.UUID = aWordID;
                        aNegativeWord.Word = aWord;
                        aBll.SetParameter(aComm, aNegativeWord);
                        // Row counts are not collected, so true means only that no exception
                        // occurred, not that any row changed.
                        aBll.ExecuteNonQuery(aComm);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }            
        }

        /// <summary> 
        /// 保存使用过的敏感词
        /// </summary>
        /// <param name="aWords">敏感词</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SaveNegativeWord(DBKey aKey, List<MNegativeWord> aWords)
        {
            // The helper and its transaction are created before the try, so a failure there
            // reaches the caller instead of returning false.
            DBHelper aHelper = new DBHelper(aKey);
            aHelper.BeginTransaction();
            try
            {
                // Replace runs on the helper's connection, so its writes belong to the transaction
                // that is committed next.
                BNegativeWord.Replace(aHelper.Conn, aWords);
                aHelper.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // On an exception after the transaction began, it is rolled back before logging,
                // and the method returns false.
                aHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The helper's writer is released on every path, after either the commit or the
                // rollback.
                aHelper.ReleaseWriter();
            }
        }
        #endregion
    }
}
