/*
 * Static data access for report account records. Each operation gets a connection by DBKey from
 * the factory's connection manager, has the shared IReportAccount object build a command, binds
 * values and runs it. Writes and deletes return an affected-row count, or -1 after logging an
 * exception. Reads return models or a scalar (null on failure) or hand an open reader to a
 * callback. Seven column names, loaded once from the string lookup, drive the ID conditions, the
 * mapping of reader columns into MReportAccount in ReaderToModel, and the field copying in Edit.
 */
using Report.Bll.Log;
using Report.DataInterface.Basic;
using Report.DataInterface.ReportDB.Local;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.MReportClient;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Pro.Common;

namespace Report.Bll.BReportClient
{
    public class BReportAccount
    {
        /// <summary>
        /// Shared command builder and executor used by every method below; it stays null until the
        /// static constructor assigns it.
        /// </summary>
        private static IReportAccount mDB = null;

        /// <summary>
        /// Column names are resolved once, at type initialisation, from the string lookup. The same
        /// strings are used to build WHERE conditions and are compared with == in ReaderToModel and
        /// Edit. A column name must therefore match one of these exactly, including case, to be
        /// mapped or copied.
        /// </summary>
        private static readonly string ColCrmAdwordsID = StringResources.StringLookup.Get(72002);
        private static readonly string ColCompanyName = StringResources.StringLookup.Get(72030);
        private static readonly string ColIsSendSms = StringResources.StringLookup.Get(72056);
        private static readonly string ColEmailTemplate = StringResources.StringLookup.Get(72078);
        private static readonly string ColIsIgnore = StringResources.StringLookup.Get(72108);
        private static readonly string ColStatus = StringResources.StringLookup.Get(72128);
        private static readonly string ColRemark = StringResources.StringLookup.Get(72144);

        /// <summary>
        /// Runs before the first static member is used, so mDB is bound to the factory's
        /// ReportAccount object before any query or write is issued.
        /// </summary>
        static BReportAccount()
        {
            mDB = BLLManager.BLLFactory.ReportAccount;
        }
        #region 创建连接


        /// <summary>
        /// 取得连接
        /// </summary>
        /// <returns></returns>
        private static DbConnection CreateConn(DBKey aKey)
        {
            // Resolves the connection for the given key through the factory's connection manager;
            // every DBKey-based method gets its connection here.
            return BLLManager.BLLFactory.DBManager.DbCon.GetConn(aKey);
        }
        #endregion

        #region 添加数据

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aList"></param>
        /// <returns></returns>
        public static int Insert(DBKey aKey, List<MReportAccount> aList)
        {
            try
            {
                // Running total of rows reported by each execution; for example, three models each
                // reporting 1 give 3.
                int result = 0;
                DbConnection conn = CreateConn(aKey);
                // One insert command is built for the whole batch and reused, with each model's
                // values rebound before it runs.
                DbCommand comm = mDB.GetInsertCommand(conn);

                foreach (MReportAccount list in aList)
                {
                    mDB.SetParameter(comm, list);
                    int temp = mDB.ExecuteNonQuery(comm);
                    result += temp;
                }
                return result;
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                // -1 marks failure and replaces any partial count gathered before the exception,
                // so callers cannot tell how many models were written.
                return -1;
            }
        }


        /// <summary>
        /// 添加 或者 替换
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aList"></param>
        /// <returns></returns>
        public static int Replace(DBKey aKey, List<MReportAccount> aList)
        {
            try
            {
                int result = 0;
                DbConnection conn = CreateConn(aKey);
                // Same flow as Insert, but using the replace command; the total is the sum of
                // whatever counts the executor reports per model.
                DbCommand comm = mDB.GetReplaceCommand(conn);

                foreach (MReportAccount list in aList)
                {
                    mDB.SetParameter(comm, list);
                    int temp = mDB.ExecuteNonQuery(comm);
                    result += temp;
                }
                return result;
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                // Failure is reported the same way as Insert: the exception is logged and -1 is
                // returned in place of the running total.
                return -1;
            }
        }
        #endregion

        #region 删除

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <returns></returns>
        public static int Delete(DBKey aKey, List<SqlWhere> aWheres)
        {
            try
            {
                DbConnection conn = CreateConn(aKey);
                // The conditions in aWheres are handed straight to the command builder; this
                // method adds no conditions of its own.
                DbCommand comm = mDB.GetDeleteCommand(conn, aWheres);

                return mDB.ExecuteNonQuery(comm);
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                // Any exception, whether from getting the connection, building the command or
                // executing it, is logged and turned into -1.
                return -1;
            }
        }

        #endregion

        #region 修改

        /// <summary>
        /// 修改某列多个值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aValueList"></param>
        /// <param name="aValueColumns"></param>
        /// <returns></returns>
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, List<MReportAccount> aValueList, params string[] aValueColumns)
        {
            try
            {
                int result = 0;
                DbConnection conn = CreateConn(aKey);
                // The command and its conditions are built once from aWheres and the listed
                // columns. Each item in aValueList then has those columns bound and is executed
                // against the same conditions.
                DbCommand comm = mDB.GetUpdateCommand(conn, aWheres, aValueColumns);

                foreach (MReportAccount aValue in aValueList)
                {
                    // Only the columns named in aValueColumns are bound for each item.
                    mDB.SetParameter(comm, aValue, aValueColumns);

                    int temp = mDB.ExecuteNonQuery(comm);
                    // Counts are summed across items; for example, three items each reporting 2
                    // affected rows give 6.
                    result += temp;
                }

                return result;
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                return -1;
            }
        }


        /// <summary>
        /// 修改 某列的所有值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumn"></param>
        /// <returns></returns>
        public static int Update(DBKey aKey, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                DbConnection conn = CreateConn(aKey);
                // Sets a single column, with one value, on every row the supplied conditions
                // select.
                DbCommand comm = mDB.GetUpdateCommand(conn, aWheres, aValueColumn);
                mDB.SetParameter(comm, aValueColumn, aValue);

                return mDB.ExecuteNonQuery(comm);
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                return -1;
            }
        }

        /// <summary>
        /// 根据id list更新某列的值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aIndexs"></param> 
        /// <param name="aValue">添加参数</param>
        /// <param name="aValueColumn">列名</param>
        /// <returns></returns>
		public static int Update(DBKey aKey, List<string> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // Conditions are built on the ID column from the given list.
                List<SqlWhere> wheres = new List<SqlWhere>();

                //Where
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // A single ID becomes an equality condition and several IDs become one contain
                    // condition. For example, ["A"] gives ID = A, while ["A","B"] gives one
                    // condition matching either value.
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere where = mDB.GetWhereEqual(ESqlConnectionSign.And, ColCrmAdwordsID, aIndexs[0]);
                        wheres.Add(where);
                    }
                    else
                    {
                        SqlWhere where = mDB.GetWhereContain(ESqlConnectionSign.And, ColCrmAdwordsID, aIndexs);
                        wheres.Add(where);
                    }
                }
                else
                {
                    // A null or empty ID list returns 0 before any connection or command is
                    // created, so nothing is updated.
                    return 0;
                }

                DbConnection conn = CreateConn(aKey);
                DbCommand comm = mDB.GetUpdateCommand(conn, wheres, aValueColumn);
                mDB.SetParameter(comm, aValueColumn, aValue);

                return mDB.ExecuteNonQuery(comm);
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                return -1;
            }
        }

        /// <summary>
        /// 根据主键更新某列的值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aIndex"></param> 
        /// <param name="aValue">添加参数</param>
        /// <param name="aValueColumn">列名</param>
        /// <returns></returns>
		public static int Update(DBKey aKey, string aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();
                // The one ID is turned into an equality condition on the ID column, then the value
                // is bound to the single named column.
                SqlWhere where = mDB.GetWhereEqual(ESqlConnectionSign.And, ColCrmAdwordsID, aIndex);
                wheres.Add(where);

                DbConnection conn = CreateConn(aKey);
                DbCommand comm = mDB.GetUpdateCommand(conn, wheres, aValueColumn);
                mDB.SetParameter(comm, aValueColumn, aValue);

                return mDB.ExecuteNonQuery(comm);
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                return -1;
            }
        }
        #endregion

        #region 查询


        /// <summary>
        /// 取得某列
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aCrmAdwordsID">索引ID</param>
        /// <param name="aColumns">查询列</param>
        /// <returns></returns>

        public static MReportAccount GetByIndex(DbConnection aConn, string aCrmAdwordsID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();

                //Where
                {
                    SqlWhere where = mDB.GetWhereEqual(ESqlConnectionSign.And, ColCrmAdwordsID, aCrmAdwordsID);
                    wheres.Add(where);
                }

                List<MReportAccount> list = new List<MReportAccount>();
                // No sort or grouping is passed. With no columns given, the select relies on the
                // builder's default column set, and ReaderToModel then reads all seven columns.
                DbCommand comm = mDB.GetSelectCommand(aConn, wheres, null, null, aColumns);
                using (DbDataReader reader = mDB.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MReportAccount model = new MReportAccount();
                            ReaderToModel(reader, model, aColumns);

                            list.Add(model);
                            // Stops after the first row, so when several rows share the ID, only
                            // the first one returned becomes the model.
                            break;
                        }
                    }
                }

                if (list.Count > 0)
                    return list[0];

                // Both a missing row and a failure end in null, so callers cannot tell the two
                // apart.
                return null;
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                return null;
            }
        }
        /// <summary>
        /// 取得列表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <returns></returns>
        public static List<MReportAccount> GetList(
            DBKey aKey,
            List<SqlWhere> aWheres,
            List<SqlSort> aSorts,
            List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            try
            {
                List<MReportAccount> list = new List<MReportAccount>();
                DbConnection conn = CreateConn(aKey);
                // Builds a select from the caller's conditions, sorts, groups and columns; each
                // row read becomes a new MReportAccount filled by ReaderToModel.
                DbCommand comm = mDB.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader reader = mDB.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MReportAccount model = new MReportAccount();
                            ReaderToModel(reader, model, aColumns);

                            list.Add(model);
                        }
                    }
                }
                // No matching rows (or a null reader) give an empty list, whereas an exception
                // gives null; callers can use this to tell the two cases apart.
                return list;
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// 取得单值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static object GetScalar(
          DBKey aKey,
          List<SqlWhere> aWheres,
          List<SqlSort> aSorts,
          List<SqlGroup> aGroups,
          params SqlColumn[] aColumns)
        {
            try
            {
                DbConnection conn = CreateConn(aKey);
                DbCommand comm = mDB.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);

                // Returns the executor's scalar result for the built select unchanged; null is
                // also what comes back after a logged exception.
                return mDB.ExecuteScalar(comm);
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// read 数据
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <returns></returns>
        public static void GetDataReader(
            DBKey aKey,
            List<SqlWhere> aWheres,
            List<SqlSort> aSorts,
            List<SqlGroup> aGroups,
            IDbDataReaderCallBack aCallback,
            params SqlColumn[] aColumns)
        {
            try
            {
                DbConnection conn = CreateConn(aKey);
                DbCommand comm = mDB.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);

                using (DbDataReader reader = mDB.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        // The callback runs while the reader is still open, and the reader is
                        // disposed as soon as the callback returns. All rows must therefore be
                        // consumed inside Invoke, and the reader must not be kept afterwards.
                        // Exceptions thrown by the callback are caught and logged here.
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
            }
        }

        /// <summary>
        /// Same as the overload above, except that it runs a command the caller has already built
        /// instead of building one from conditions.
        /// </summary>
        public static void GetDataReader(
            DbCommand _Comm,
            IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (DbDataReader reader = mDB.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
            }
        }
        #endregion

        #region 数据转换

        /// <summary>
        /// DataReader转为Model
        /// </summary>
        /// <param name="aReader"></param>
        /// <param name="aTargetModel"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static void ReaderToModel(DbDataReader aReader, MReportAccount aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target returns at once, without touching the reader.
                if (aTargetModel == null) return;
                // With no columns requested, all seven known columns are read by name. A missing
                // column makes the indexer throw, so the exception is logged and the model keeps
                // the fields already set.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SetCrmAdwordsID(aReader[ColCrmAdwordsID]);
                    aTargetModel.SetCompanyName(aReader[ColCompanyName]);
                    aTargetModel.SetIsSendSms(aReader[ColIsSendSms]);
                    aTargetModel.SetEmailTemplate(aReader[ColEmailTemplate]);
                    aTargetModel.SetIsIgnore(aReader[ColIsIgnore]);
                    aTargetModel.SetStatus(aReader[ColStatus]);
                    aTargetModel.SetRemark(aReader[ColRemark]);
                    return;
                }

                // Each requested column is read from the reader and routed to the matching setter.
                // A name that matches none of the seven is still read from the reader but
                // otherwise ignored.
                foreach (SqlColumn column in aColumns)
                {
                    object temp = null;
                    temp = aReader[column.ColumnName];

                    string name = column.ColumnName;
                    if (name == ColCrmAdwordsID)
                    {
                        aTargetModel.SetCrmAdwordsID(temp);
                    }
                    else if (name == ColCompanyName)
                    {
                        aTargetModel.SetCompanyName(temp);
                    }
                    else if (name == ColIsSendSms)
                    {
                        aTargetModel.SetIsSendSms(temp);
                    }
                    else if (name == ColEmailTemplate)
                    {
                        aTargetModel.SetEmailTemplate(temp);
                    }
                    else if (name == ColIsIgnore)
                    {
                        aTargetModel.SetIsIgnore(temp);
                    }
                    else if (name == ColStatus)
                    {
                        aTargetModel.SetStatus(temp);
                    }
                    else if (name == ColRemark)
                    {
                        aTargetModel.SetRemark(temp);
                    }
                }
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
            }
        }
        #endregion

        #region 其他

        /// <summary>
        /// 设置添加 默认值
        /// </summary>
        /// <param name="aSource"></param>
        /// <returns></returns>
        public static void SetAddDefault(DBKey aKey, MReportAccount aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // Defaults for a new record: every text field is empty, IsSendSms is true and
                    // Status is 0.
                    aSource.CrmAdwordsID = "";
                    aSource.CompanyName = "";
                    aSource.IsSendSms = true;
                    aSource.EmailTemplate = "";
                    aSource.IsIgnore = "";
                    aSource.Status = 0;
                    aSource.Remark = "";
                }
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumns"></param>
        /// <returns></returns>
        public static void Edit(MReportAccount aSource, MReportAccount aValue, params string[] aValueColumns)
        {
            try
            {
                // Copies only the named fields from aValue onto aSource. Unknown names are
                // skipped, and calling it with no column names changes nothing.
                if (aSource != null && aValue != null)
                {
                    foreach (string column in aValueColumns)
                    {
                        if (column == ColCrmAdwordsID)
                        {
                            aSource.CrmAdwordsID = aValue.CrmAdwordsID;
                        }
                        else if (column == ColCompanyName)
                        {
                            aSource.CompanyName = aValue.CompanyName;
                        }
                        else if (column == ColIsSendSms)
                        {
                            aSource.IsSendSms = aValue.IsSendSms;
                        }
                        else if (column == ColEmailTemplate)
                        {
                            aSource.EmailTemplate = aValue.EmailTemplate;
                        }
                        else if (column == ColIsIgnore)
                        {
                            aSource.IsIgnore = aValue.IsIgnore;
                        }
                        else if (column == ColStatus)
                        {
                            aSource.Status = aValue.Status;
                        }
                        else if (column == ColRemark)
                        {
                            aSource.Remark = aValue.Remark;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
            }
        }
        #endregion

        #region 备份

        /// <summary>
        /// 保存当前值
        /// </summary>
        /// <param name="aSource"></param>
        /// <returns></returns>
        public static void UpdateBak(MReportAccount aSource)
        {
            try
            {
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
            }
        }

        /// <summary>
        /// 当前值 更改为 之前值
        /// </summary>
        /// <param name="aSource"></param>
        public static void RestoreBak(MReportAccount aSource)
        {
            try
            {
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
            }
        }
        #endregion
    }
}
