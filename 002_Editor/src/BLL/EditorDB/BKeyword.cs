/*
 * Reads and writes keyword rows (MKeyword) through the shared keywordDal. Each method has the DAL
 * build a DbCommand on the caller's connection, binds values, runs it, and then returns a row
 * count, a scalar or mapped models, or hands the open reader to a callback. The write methods
 * reuse one command across a list, binding each model's values before running it, and add up the
 * affected-row counts. Every method catches any exception, logs it and returns a sentinel (-1, 0,
 * null or nothing) instead of throwing, so callers must check results. No method here opens or
 * closes aConn.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Pro.Common;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BKeyword
    {
        /// <summary>
        /// Resolved once, when the class is first used, and then shared by every method and every
        /// caller thread. All SQL building, parameter binding and execution in this class goes
        /// through it.
        /// </summary>
        static Editor.DalInterface.EditorDB.IKeyword keywordDal = Editor.BLL.Factory.DalFactory.EditorDB.Keyword;

        public static bool IsRefresh = false;
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aList"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<Editor.Domain.EditorDB.MKeyword> aList)
        {
            try
            {
                int result = 0;
                // The command is built once before the loop and reused for every model.
                // SetParameter binds the current model's values, so it must run before each
                // ExecuteNonQuery, or the previous item's values would be sent again.
                DbCommand mCommand = keywordDal.GetInsertCommand(aConn);
                foreach (Editor.Domain.EditorDB.MKeyword mTempModel in aList)
                {
                    keywordDal.SetParameter(mCommand, mTempModel);
                    int tempI = keywordDal.ExecuteNonQuery(mCommand);
                    // Per-item counts are summed. For example, three models that each affect one
                    // row give 3, and an empty list skips the loop and returns 0.
                    result += tempI;
                }
                return result;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // -1 also covers a failure partway through the list. This method does not undo
                // rows already written for earlier items, and their count is discarded.
                return -1;
            }
        }

        /// <summary>
        /// 替换方法
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aList"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<Editor.Domain.EditorDB.MKeyword> aList)
        {
            try
            {
                int result = 0;
                // Same loop as Insert, but runs the DAL's replace command. Each model is bound and
                // executed in turn, and the counts are summed.
                DbCommand mCommand = keywordDal.GetReplaceCommand(aConn);
                foreach (Editor.Domain.EditorDB.MKeyword mTempModel in aList)
                {
                    keywordDal.SetParameter(mCommand, mTempModel);
                    int tempI = keywordDal.ExecuteNonQuery(mCommand);
                    result += tempI;
                }
                return result;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 逻辑删除
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The where list goes to the DAL unchanged. The result is the DAL's affected-row
                // count, or -1 if building or running the command throws.
                DbCommand mCommand = keywordDal.GetDeleteCommand(aConn, aWheres);
                return keywordDal.ExecuteNonQuery(mCommand);
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        #region Update
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aValueList"></param>
        /// <param name="aValueColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<Editor.Domain.EditorDB.MKeyword> aValueList, params string[] aValueColumns)
        {
            try
            {
                int result = 0;
                // aValueColumns is used both to build the SET part of the command and to pick
                // which values SetParameter reads from each model, so both steps see the same
                // column list. Every model is applied under the same where conditions.
                DbCommand mCommand = keywordDal.GetUpdateCommand(aConn, aWheres, aValueColumns);

                foreach (Editor.Domain.EditorDB.MKeyword mTempModel in aValueList)
                {
                    keywordDal.SetParameter(mCommand, mTempModel, aValueColumns);
                    int tempI = keywordDal.ExecuteNonQuery(mCommand);
                    // Counts add up across models. For example, two models whose updates each
                    // match four rows return 8.
                    result += tempI;
                }
                return result;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }

        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumn"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Only the one column named by aValueColumn is set. The same name is then used to
                // bind aValue to that column's parameter.
                DbCommand mCommand = keywordDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                keywordDal.SetParameter(mCommand, aValueColumn, aValue);
                return keywordDal.ExecuteNonQuery(mCommand);
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aIndexs"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumn"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> mWheres = new List<SqlWhere>();
                // A null or empty aIndexs matches no rows, so nothing is updated and 0 is returned.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // One id gives an equality condition on UUID_DESC_EDITOR_PROJ, and several ids
                    // give a contain condition over the whole list. For example, [5] compares with
                    // 5, while [5, 7] matches either value.
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere tempWhere = keywordDal.GetWhereEqual(ESqlConnectionSign.And, UUID_DESC_EDITOR_PROJ, aIndexs[0]);
                        mWheres.Add(tempWhere);
                    }
                    else
                    {
                        SqlWhere tempWhere = keywordDal.GetWhereContain(ESqlConnectionSign.And, UUID_DESC_EDITOR_PROJ, aIndexs);
                        mWheres.Add(tempWhere);
                    }
                }
                else
                {
                    return 0;
                }

                // Once the condition is chosen, the rest works like the single-value Update: one
                // column is set to aValue and the affected-row count is returned.
                DbCommand mCommand = keywordDal.GetUpdateCommand(aConn, mWheres, aValueColumn);
                keywordDal.SetParameter(mCommand, aValueColumn, aValue);
                return keywordDal.ExecuteNonQuery(mCommand);
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 单值更新
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aIndex"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumn"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> mWheres = new List<SqlWhere>();
                // Matches a single id by equality on UUID_DESC_EDITOR_PROJ, the same column the
                // list overload uses.
                SqlWhere tempWhere = keywordDal.GetWhereEqual(ESqlConnectionSign.And, UUID_DESC_EDITOR_PROJ, aIndex);
                mWheres.Add(tempWhere);

                DbCommand mCommand = keywordDal.GetUpdateCommand(aConn, mWheres, aValueColumn);
                keywordDal.SetParameter(mCommand, aValueColumn, aValue);
                return keywordDal.ExecuteNonQuery(mCommand);
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        #endregion
        #region Get
        #region GetByIndex
        /// <summary>
        /// 根据Index获取实体
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aUUID"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Editor.Domain.EditorDB.MKeyword GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> mWheres = new List<SqlWhere>();
                // The lookup key is compared by equality against UUID_DESC_EDITOR_PROJ.
                SqlWhere tempWhere = keywordDal.GetWhereEqual(ESqlConnectionSign.And, UUID_DESC_EDITOR_PROJ, aUUID);
                mWheres.Add(tempWhere);

                List<Editor.Domain.EditorDB.MKeyword> mList = new List<Editor.Domain.EditorDB.MKeyword>();
                // No sorting or grouping is applied. aColumns is passed both to the select and to
                // ReaderToModel, so the mapping is told which columns the query returned.
                DbCommand mCommand = keywordDal.GetSelectCommand(aConn, mWheres, null, null, aColumns);
                using (DbDataReader mReader = keywordDal.ExecuteReader(mCommand))
                {
                    // A null reader is treated like an empty result, and the method then returns
                    // null.
                    if (mReader != null)
                    {
                        while (mReader.Read())
                        {
                            Editor.Domain.EditorDB.MKeyword mTempModel = new Editor.Domain.EditorDB.MKeyword();
                            ReaderToModel(mReader, mTempModel, aColumns);//将数据读取到对应的实体中
                            mList.Add(mTempModel);
                            // The loop stops after the first row, so if several rows match, only
                            // the first one the reader yields is returned.
                            break;
                        }
                    }
                }
                // Null here means either no matching row or an exception that was caught and
                // logged.
                if (mList.Count != 0)
                    return mList[0];
                else
                    return null;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion
        #region GetCount
        /// <summary>
        /// 返回条目数
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // "Count(*)" is passed as the column name, so the select yields a single count
                // that ExecuteScalar reads. MyConvert.ToInt turns that object into an int.
                DbCommand mCommand = keywordDal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn { ColumnName = "Count(*)" });
                return MyConvert.ToInt(keywordDal.ExecuteScalar(mCommand));
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Returns 0 on failure, which callers cannot tell apart from a query that matched
                // no rows.
                return 0;
            }
        }
        #endregion
        #region GetList
        /// <summary>
        /// 返回实体数组
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Editor.Domain.EditorDB.MKeyword> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // The list is created before the query runs. No matching rows therefore gives an
                // empty list, while a failure gives null.
                List<Editor.Domain.EditorDB.MKeyword> mList = new List<Editor.Domain.EditorDB.MKeyword>();
                DbCommand mCommand = keywordDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader mReader = keywordDal.ExecuteReader(mCommand))
                {
                    if (mReader != null)
                    {
                        while (mReader.Read())
                        {
                            Editor.Domain.EditorDB.MKeyword mTempModel = new Editor.Domain.EditorDB.MKeyword();
                            ReaderToModel(mReader, mTempModel, aColumns);//将数据读取到对应的实体中
                            mList.Add(mTempModel);
                        }
                    }
                }
                return mList;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion
        #region GetScalar
        /// <summary>
        /// 返回标量
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand mCommand = keywordDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // Returns the raw first value with no conversion, and null if an exception is
                // caught.
                return keywordDal.ExecuteScalar(mCommand);
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion
        #region GetDataReader
        /// <summary>
        /// 通过读取器获取数据
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWheres"></param>
        /// <param name="aColumns"></param>
        /// <param name="aCallback"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand mCommand = keywordDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader mReader = keywordDal.ExecuteReader(mCommand))
                {
                    if (mReader != null)
                    {
                        // The callback gets the reader while it is still open. The using block
                        // disposes it once Invoke returns, so the callback must finish reading
                        // before returning and must not keep the reader. Exceptions thrown by the
                        // callback are caught and logged here.
                        aCallback.Invoke(mReader);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Nothing is returned, so a failure is visible only in the log.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 通过读取器获取数据
        /// </summary>
        /// <param name="_Comm"></param>
        /// <param name="aCallback"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback)
        {
            try
            {
                // Runs a command the caller has already built; keywordDal only executes it and
                // supplies the reader.
                using (DbDataReader mReader = keywordDal.ExecuteReader(_Comm))
                {
                    if (mReader != null)
                    {
                        aCallback.Invoke(mReader);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // As in the other overload, the reader is disposed after the callback, and any
                // exception from execution or the callback is only logged.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        #endregion
    }
}
