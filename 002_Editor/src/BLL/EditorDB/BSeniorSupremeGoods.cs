/*
 * Static wrapper methods that build commands through the shared DAL object, run them on a
 * connection the caller supplies, and turn the results into MSeniorSupremeGoods models, counts or
 * scalars. Write methods reuse one command per call, rebind its parameters for each model and add
 * up the affected-row counts. Read methods map rows with ReaderToModel, or hand the open reader to
 * a callback. No method here opens or closes the connection. Every method catches any exception
 * and logs it, then returns -1 for writes, null for model, list and scalar reads, 0 for counts,
 * and nothing for the callback readers.
 */
using System;
using System.Collections.Generic;

using System.Data.Common;

using Editor.Domain.EditorDB;

using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.DalInterface.Basic;
using Editor.Domain;

using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSupremeGoods
    {
        /// <summary>
        /// Resolved once from the factory when the type initializes, and shared by every method, so
        /// all calls go through the same data-access object.
        /// </summary>
        private static ISeniorSupremeGoods DAL = Editor.BLL.Factory.DalFactory.EditorDB.SeniorSupremeGoods;

        /// <summary>
        /// 高级至尊物品-插入模型列表(已处理参数)
        /// </summary>
        public static System.Int32 Insert(DbConnection aConn, List<MSeniorSupremeGoods> aList)
        {
            try
            {
                System.Int32 tResult = 0;
                // One command is built for the whole list, and each pass only overwrites its
                // parameters with the next model's values.
                DbCommand tComm = DAL.GetInsertCommand(aConn);
                foreach(MSeniorSupremeGoods tModel in aList)
                {
                    DAL.SetParameter(tComm, tModel);
                    System.Int32 tResult2 = DAL.ExecuteNonQuery(tComm);
                    // Affected rows are summed across models, so three models that each insert one
                    // row give 3.
                    tResult += tResult2;
                }
                // An empty list skips the loop and returns 0 without executing anything.
                return tResult;
            }
            catch(System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Rows written before the failing model are not undone here, and the caller sees
                // only -1, not how many succeeded.
                return -1;
            }
        }
        /// <summary>
        /// 高级至尊物品-替换模型列表(已处理参数)
        /// </summary>
        public static System.Int32 Replace(DbConnection aConn, List<MSeniorSupremeGoods> aList)
        {
            try
            {
                System.Int32 tResult = 0;
                // Same per-model loop as Insert, but on the replace command.
                DbCommand tComm = DAL.GetReplaceCommand(aConn);
                foreach(MSeniorSupremeGoods tModel in aList)
                {
                    DAL.SetParameter(tComm, tModel);
                    System.Int32 tResult2 = DAL.ExecuteNonQuery(tComm);
                    tResult += tResult2;
                }
                return tResult;
            }
            catch(System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 高级至尊物品-移除模型列表(已处理参数)
        /// </summary>
        public static System.Int32 Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The where list is passed through unchanged, so the DAL's handling of it alone
                // decides which rows are deleted.
                DbCommand tComm = DAL.GetDeleteCommand(aConn, aWheres);
                return DAL.ExecuteNonQuery(tComm);
            }
            catch(System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 高级至尊物品-更新模型列表(已处理参数)
        /// </summary>
        public static System.Int32 Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorSupremeGoods> aValueList, params string[] aValueColumns)
        {
            try
            {
                System.Int32 tResult = 0;
                // The where clause is fixed when the command is built, so every model in the list
                // updates the same matched rows. Only the columns named in aValueColumns are bound
                // from each model.
                DbCommand tComm = DAL.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach(MSeniorSupremeGoods tModel in aValueList)
                {
                    DAL.SetParameter(tComm, tModel, aValueColumns);
                    System.Int32 tResult2 = DAL.ExecuteNonQuery(tComm);
                    // Because each execution hits the same rows, two models that each match four
                    // rows give 8, and the rows end up holding the last model's values.
                    tResult += tResult2;
                }
                return tResult;
            }
            catch(System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 高级至尊物品-更新模型列表(已处理参数)
        /// </summary>
        public static System.Int32 Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                DbCommand tComm = DAL.GetUpdateCommand(aConn, aWheres, aValueColumn);
                // A single value is bound to the one named column, so all rows matched by aWheres
                // get that same value.
                DAL.SetParameter(tComm, aValueColumn, aValue);
                return DAL.ExecuteNonQuery(tComm);
            }
            catch(System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        
        /// <summary>
        /// 高级至尊物品-更新模型(已处理参数)
        /// </summary>
        public static System.Int32 Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                List<SqlWhere> tWheres = new List<SqlWhere>();
                if((aIndexs != null) && (aIndexs.Count > 0))
                {
                    // One index becomes an equality test on UUID, for example UUID equal to 5 for
                    // [5]; more indexes, such as [5, 7], become one contain condition on UUID.
                    if(aIndexs.Count == 1)
                    {
                        SqlWhere tWhere = DAL.GetWhereEqual(ESqlConnectionSign.And, nameof(MSeniorSupremeGoods.UUID), aIndexs[0]);
                        tWheres.Add(tWhere);
                    }
                    else
                    {
                        SqlWhere tWhere = DAL.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorSupremeGoods.UUID), aIndexs);
                        tWheres.Add(tWhere);
                    }
                }
                else
                {
                    // Returning before any command is built means a null or empty list can never
                    // produce an update without a where clause.
                    return 0;
                }
                DbCommand tComm = DAL.GetUpdateCommand(aConn, tWheres, aValueColumn);
                DAL.SetParameter(tComm, aValueColumn, aValue);
                return DAL.ExecuteNonQuery(tComm);
            }
            catch(System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 高级至尊物品-更新模型(已处理参数)
        /// </summary>
        public static System.Int32 Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> tWheres = new List<SqlWhere>();
                {
                    SqlWhere tWhere = DAL.GetWhereEqual(ESqlConnectionSign.And, nameof(MSeniorSupremeGoods.UUID), aIndex);
                    tWheres.Add(tWhere);
                }
                DbCommand tComm = DAL.GetUpdateCommand(aConn, tWheres, aValueColumn);
                DAL.SetParameter(tComm, aValueColumn, aValue);
                return DAL.ExecuteNonQuery(tComm);
            }
            catch(System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        
        
        /// <summary>
        /// 获取高级至尊物品Model，根据UUID(已处理参数)
        /// </summary>
        public static MSeniorSupremeGoods GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> tWheres = new List<SqlWhere>();
                SqlWhere tWhere = DAL.GetWhereEqual(ESqlConnectionSign.And, nameof(MSeniorSupremeGoods.UUID), aUUID);
                tWheres.Add(tWhere);

                List<MSeniorSupremeGoods> tList = new List<MSeniorSupremeGoods>();
                // Sorts and groups are null because at most one row is needed. The same aColumns
                // goes to ReaderToModel, so the mapping reads the columns that were selected.
                DbCommand tComm = DAL.GetSelectCommand(aConn, tWheres, null, null, aColumns);
                using(DbDataReader tReader = DAL.ExecuteReader(tComm))
                {
                    if(tReader != null)
                    {
                        while(tReader.Read())
                        {
                            MSeniorSupremeGoods tModel = new MSeniorSupremeGoods();
                            ReaderToModel(tReader, tModel, aColumns);
                            tList.Add(tModel);
                            // The loop stops after the first row, so if several rows share the
                            // UUID only the first one read is returned.
                            break;
                        }
                    }
                }
                // Null is returned both when no row matches and when an exception was caught, so
                // callers cannot tell the two apart.
                return (tList.Count == 0) ? null : tList[0];
            }
            catch(System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取高级至尊物品数量(已处理参数)
        /// </summary>
        public static System.Int32 GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The single selected column is the COUNT(*) expression, so the scalar result is
                // the number of rows matching aWheres.
                DbCommand tComm = DAL.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn{ ColumnName = "COUNT(*)" });
                // MyConvert.ToInt turns the provider's scalar object into an int.
                return MyConvert.ToInt(DAL.ExecuteScalar(tComm));
            }
            catch(System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // A failure returns 0, which looks the same as a query that matched no rows.
                return 0;
            }
        }
        /// <summary>
        /// 获取高级至尊物品列表(已处理参数)
        /// </summary>
        public static List<MSeniorSupremeGoods> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorSupremeGoods> tList = new List<MSeniorSupremeGoods>();
                DbCommand tComm = DAL.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using(DbDataReader tReader = DAL.ExecuteReader(tComm))
                {
                    if(tReader != null)
                    {
                        while(tReader.Read())
                        {
                            // Each row gets a fresh model, so list entries never share an
                            // instance.
                            MSeniorSupremeGoods tModel = new MSeniorSupremeGoods();
                            ReaderToModel(tReader, tModel, aColumns);
                            tList.Add(tModel);
                        }
                    }
                }
                // When no rows match, an empty list is returned, unlike the null returned on
                // failure.
                return tList;
            }
            catch(System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null here signals an exception, so callers should check for null before
                // iterating.
                return null;
            }
        }
        /// <summary>
        /// 获取高级至尊物品表Scalar(已处理参数)
        /// </summary>
        public static System.Object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand tComm = DAL.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The object is returned as the DAL gives it, with no conversion; null can mean
                // either a failure or a database null.
                return DAL.ExecuteScalar(tComm);
            }
            catch(System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取高级至尊物品表DataReader，根据CallBack函数读取(已处理参数)
        /// </summary>
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                // The callback receives the reader before any row is read, so it must call Read
                // itself.
                DbCommand tComm = DAL.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed as soon as the callback returns, so the callback must not
                // keep it or use it later.
                using(System.Data.Common.DbDataReader tReader = DAL.ExecuteReader(tComm))
                {
                    if(tReader != null)
                    {
                        aCallback(tReader);
                    }
                }
            }
            catch(System.Exception ex)
            {
                // Exceptions thrown inside the callback are also caught and logged here, and the
                // caller gets no signal that reading stopped early.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 获取高级至尊物品表DataReader，根据CallBack函数读取(已处理参数)
        /// </summary>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // The caller builds this command, so its where, sort and column choices come from
                // outside and are executed as given.
                using(System.Data.Common.DbDataReader tReader = DAL.ExecuteReader(_Comm))
                {
                    if(tReader != null)
                    {
                        // The callback runs only when the DAL returns a reader; otherwise the
                        // method ends silently.
                        aCallback(tReader);
                    }
                }
            }
            catch(System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
