/*
 * Builds SQLite commands and query fragments for the report account table, which always has the
 * table name from MReportAccount. Insert, replace and update commands contain named placeholders
 * but no values; the caller fills them with one of the SetParameter overloads before running the
 * command. Callers build filters, sorts, groups and column lists with the GetWhere..., GetSort,
 * GetGroup and GetColumns helpers and pass them to the select, update or delete builders.
 * SqlClauseBuilder renders those into SQL text and collects the where-clause parameters, which are
 * then attached to the returned command.
 */
using Report.DataInterface.ReportDB.Local;
using Report.DataSqlite.Base;
using Report.Model.MReportClient;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using SqlClauseBuilders;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

namespace Report.DataSqlite.ReportDB.Local
{
    /// <summary>
    /// Data access for the report account table. It inherits the shared helpers (GetWhere, GetSort,
    /// GetGroup, GetColumn, SetParameter, ExecuteScalar) from DBasic and implements IReportAccount.
    /// </summary>
    public class DReportAccount : DBasic, IReportAccount
    {
        /// <summary>
        /// Table name set once in the constructor. GetMax and the GetSql helpers use it, while the
        /// command builders read MReportAccount.TableName directly, so both refer to the same
        /// table.
        /// </summary>
        private readonly string fTableName;

        #region ====Command====

        /// <summary>
        /// 取得刪除Command
        /// </summary>
        /// <param name="aConn">資料庫連線</param>
        /// <param name="aWhere">條件式</param>
        /// <returns></returns>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder vSql = new StringBuilder();
            // The table name is wrapped in square brackets, which SQLite accepts as identifier
            // quoting.
            vSql.Append("DELETE FROM [" + MReportAccount.TableName + "] ");

            List<SQLiteParameter> vParameters = new List<SQLiteParameter>();
            // SqlClauseBuilder writes the WHERE text from aWhere into vSql and adds any values it
            // needs to vParameters. These are then attached to the command, so the SQL text and
            // its parameters stay in step.
            SqlClauseBuilder.AppendWhereClause(vSql, aWhere, vParameters);

            vSql.Append(";");
            DbCommand vResult = new SQLiteCommand();
            vResult.Connection = aConn;
            vResult.CommandText = vSql.ToString();
            // The parameters are attached after the text is final. The command is returned
            // unexecuted, and the caller runs it on aConn.
            vResult.Parameters.AddRange(vParameters.ToArray());

            return vResult;
        }

        /// <summary>
        /// 取得刪除Command
        /// </summary>
        /// <param name="aConn">資料庫連線</param>
        /// <param name="aUuid">編號</param>
        /// <returns></returns>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder vSql = new StringBuilder();
            vSql.Append("DELETE FROM [" + MReportAccount.TableName + "] ");

            List<SQLiteParameter> vParameters = new List<SQLiteParameter>();
            // The row is chosen by its UUID key. For example, aUuid 42 gives "DELETE FROM [table]
            // WHERE (UUID=@UUID) ;" with @UUID bound to 42.
            vSql.Append("WHERE (UUID=@UUID) ");
            vSql.Append(";");
            vParameters.Add(new SQLiteParameter()
            {
                ParameterName = "@UUID",
                Value = aUuid
            });
            DbCommand vResult = new SQLiteCommand();
            vResult.Connection = aConn;
            vResult.CommandText = vSql.ToString();
            vResult.Parameters.AddRange(vParameters.ToArray());

            return vResult;
        }

        /// <summary>
        /// 取得新增Command
        /// </summary>
        /// <param name="aConn">資料庫連線</param>
        /// <returns></returns>
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder vSql = new StringBuilder();
            // The statement writes seven columns, and UUID is not among them. The numbered
            // comments pair each column with its placeholder in the VALUES list, so both lists
            // must stay in the same order and have the same length.
            vSql.Append("INSERT INTO [" + MReportAccount.TableName + "] ");
            vSql.Append("(");
            vSql.Append("[CrmAdwordsID], ");//1
            vSql.Append("[CompanyName], ");//2
            vSql.Append("[IsSendSms], ");//3
            vSql.Append("[EmailTemplate], ");//4
            vSql.Append("[IsIgnore], ");//5
            vSql.Append("[Status], ");//6
            vSql.Append("[Remark] ");//7
            vSql.Append(") VALUES (");
            vSql.Append("@CrmAdwordsID, ");//1
            vSql.Append("@CompanyName, ");//2
            vSql.Append("@IsSendSms, ");//3
            vSql.Append("@EmailTemplate, ");//4
            vSql.Append("@IsIgnore, ");//5
            vSql.Append("@Status, ");//6
            vSql.Append("@Remark");//7
            vSql.Append(");");

            // No parameters are added here. The caller must call SetParameter(aComm, aData) to
            // bind all seven placeholders before executing.
            DbCommand vResult = new SQLiteCommand();
            vResult.Connection = aConn;
            vResult.CommandText = vSql.ToString();
            return vResult;
        }

        /// <summary>
        /// 取得新增或編輯Command
        /// </summary>
        /// <param name="aConn">資料庫連線</param>
        /// <returns></returns>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder vSql = new StringBuilder();
            // In SQLite, REPLACE INTO is INSERT OR REPLACE. A row that conflicts on a unique or
            // primary key constraint is deleted and this row is inserted in its place. The column
            // list matches GetInsertCommand.
            vSql.Append("REPLACE INTO [" + MReportAccount.TableName + "] ");
            vSql.Append("(");
            vSql.Append("[CrmAdwordsID], ");//1
            vSql.Append("[CompanyName], ");//2
            vSql.Append("[IsSendSms], ");//3
            vSql.Append("[EmailTemplate], ");//4
            vSql.Append("[IsIgnore], ");//5
            vSql.Append("[Status], ");//6
            vSql.Append("[Remark] ");//7
            vSql.Append(") VALUES (");
            vSql.Append("@CrmAdwordsID, ");//1
            vSql.Append("@CompanyName, ");//2
            vSql.Append("@IsSendSms, ");//3
            vSql.Append("@EmailTemplate, ");//4
            vSql.Append("@IsIgnore, ");//5
            vSql.Append("@Status, ");//6
            vSql.Append("@Remark");//7
            vSql.Append(");");

            // As with the insert command, values are bound afterwards through SetParameter(aComm,
            // aData).
            DbCommand vResult = new SQLiteCommand();
            vResult.Connection = aConn;
            vResult.CommandText = vSql.ToString();
            return vResult;
        }

        /// <summary>
        /// 取得查詢Command
        /// </summary>
        /// <param name="aConn">資料庫連線</param>
        /// <param name="aWhere">條件式</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">群組</param>
        /// <param name="aColumns">指定顯示欄位</param>
        /// <returns></returns>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder vSql = new StringBuilder();
            List<SQLiteParameter> vParameters = new List<SQLiteParameter>();
            vSql.Append("SELECT ");
            // A null or empty column list selects every column of the table. GetColumns returns
            // null when it gets no names, so passing its result straight in gives the same effect.
            if (aColumns == null || aColumns.Length == 0)
            {
                vSql.Append(MReportAccount.TableName + ".* ");
            }
            else
            {
                foreach (SqlColumn dbCol in aColumns)
                {
                    // A column without a table name is written bare, and otherwise as
                    // table.column. Neither form is bracketed.
                    if (string.IsNullOrEmpty(dbCol.TableName))
                    {
                        vSql.Append(dbCol.ColumnName + ", ");
                    }
                    else
                    {
                        vSql.Append(dbCol.TableName + "." + dbCol.ColumnName + ", ");
                    }
                }
                // This removes only the comma of the trailing ", " and keeps the space. For
                // example, columns A and B of table T give "SELECT T.A, T.B " before " FROM".
                vSql.Remove(vSql.Length - 2, 1);
            }
            vSql.Append(" FROM [" + MReportAccount.TableName + "] ");
            // The where parameters are collected into vParameters and added to the command at the
            // end, together with the finished text.
            SqlClauseBuilder.AppendWhereClause(vSql, aWhere, vParameters);
            // GROUP BY is appended before ORDER BY, as SQLite requires whenever both lists produce
            // a clause.
            SqlClauseBuilder.AppendGroupByClause(vSql, aGroups);
            SqlClauseBuilder.AppendOrderByClause(vSql, aSorts);

            vSql.Append(";");
            DbCommand vResult = new SQLiteCommand();
            vResult.Connection = aConn;
            vResult.CommandText = vSql.ToString();
            vResult.Parameters.AddRange(vParameters.ToArray());
            return vResult;
        }


        /// <summary>
        /// 取得修改Command
        /// </summary>
        /// <param name="aConn">資料庫連線</param>
        /// <param name="aWhere">條件式</param>
        /// <param name="aColumns">欄位名稱</param>
        /// <returns></returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns to set there is nothing to update, so a command whose text is only
            // ";" is returned. The cast requires aConn to be an SQLiteConnection; any other
            // DbConnection throws InvalidCastException.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };
            }
            StringBuilder vSql = new StringBuilder();
            List<SQLiteParameter> vParameters = new List<SQLiteParameter>();

            vSql.Append("UPDATE [" + MReportAccount.TableName + "] SET ");
            // Each column name is written verbatim, both as the column and as its parameter name.
            // For example, "Status" and "Remark" give "Status=@Status, Remark=@Remark, ", and the
            // next line drops the final comma.
            foreach (string dbCol in aColumns)
            {
                vSql.Append(dbCol + "=@" + dbCol + ", ");
            }
            vSql.Remove(vSql.Length - 2, 1);

            // Only the where-clause parameters are attached here. The SET values must be bound by
            // calling SetParameter(aComm, aModel, aColumns) with the same column names.
            SqlClauseBuilder.AppendWhereClause(vSql, aWhere, vParameters);
            vSql.Append(";");

            DbCommand vResult = new SQLiteCommand();
            vResult.Connection = aConn;
            vResult.CommandText = vSql.ToString();
            vResult.Parameters.AddRange(vParameters.ToArray());

            return vResult;
        }

        /// <summary>
        /// 取得修改Command
        /// </summary>
        /// <param name="aConn">資料庫連線</param>
        /// <param name="aUuid">編號</param>
        /// <param name="aColumns">欄位名稱</param>
        /// <returns></returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same no-op path as the where-based overload. An empty column list returns a ";"
            // command on aConn cast to SQLiteConnection.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };
            }
            StringBuilder vSql = new StringBuilder();
            List<SQLiteParameter> vParameters = new List<SQLiteParameter>();

            vSql.Append("UPDATE [" + MReportAccount.TableName + "] SET ");
            foreach (string dbCol in aColumns)
            {
                vSql.Append(dbCol + "=@" + dbCol + ", ");
            }
            // After the comma is dropped, the text ends with a space. The WHERE clause can
            // therefore be appended directly, for example "UPDATE [T] SET Remark=@Remark WHERE
            // (UUID=@UUID) ;".
            vSql.Remove(vSql.Length - 2, 1);
            vSql.Append("WHERE (UUID=@UUID) ");
            vSql.Append(";");

            // Only @UUID is bound here. The SET placeholders still need SetParameter(aComm,
            // aModel, aColumns) from the caller.
            vParameters.Add(new SQLiteParameter()
            {
                ParameterName = "@UUID",
                Value = aUuid
            });

            DbCommand vResult = new SQLiteCommand();
            vResult.Connection = aConn;
            vResult.CommandText = vSql.ToString();
            vResult.Parameters.AddRange(vParameters.ToArray());

            return vResult;
        }

        /// <summary>
        /// 取得最大值
        /// </summary>
        /// <param name="aConn">資料庫連線</param>
        /// <param name="aColumn">欄位名稱</param>
        /// <returns></returns>
        public long GetMax(DbConnection aConn, string aColumn)
        {
            // The column name is placed inside brackets in the SQL text, not passed as a
            // parameter. The alias repeats it, so the result column has the same name.
            string vSql = string.Format("SELECT MAX([{0}]) AS [{0}] FROM [{1}]", aColumn, fTableName);
            // ExecuteScalar from DBasic runs the query on aConn. On an empty table SQLite's MAX
            // returns NULL, and the value returned is whatever MyConvert.ToLong gives for that
            // result.
            return Pro.Common.MyConvert.ToLong(this.ExecuteScalar(aConn, vSql));
        }

        #endregion ====Command====

        #region ====GetSql====

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aValue">值</param>
        /// <returns></returns>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Each where helper below passes this table, the column, the connector to the previous
            // condition and a search sign to DBasic.GetWhere. The false flag and empty tag are
            // passed unchanged by all of them except the tag-based ones.
            return GetWhere(fTableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aValue">值</param>
        /// <returns></returns>
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Same as GetWhereEqual, but with ESqlSearchSign.UnEqual.
            return GetWhere(fTableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false, "");
        }

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aLeft">值</param>
        /// <param name="aRight">值</param>
        /// <returns></returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // The range is passed as a two-element array with the lower bound at index 0 and the
            // upper bound at index 1. The long, string, int and double overloads all follow this
            // layout.
            long[] vValue = new long[2];
            vValue[0] = aLeft;
            vValue[1] = aRight;
            return GetWhere(fTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vValue, false, "");
        }

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aLeft">值</param>
        /// <param name="aRight">值</param>
        /// <returns></returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            string[] vValue = new string[2];
            vValue[0] = aLeft;
            vValue[1] = aRight;
            // String bounds are passed as given, so any comparison between them follows SQLite's
            // text ordering.
            return GetWhere(fTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vValue, false, "");
        }

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aLeft">值</param>
        /// <param name="aRight">值</param>
        /// <returns></returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            int[] vValue = new int[2];
            vValue[0] = aLeft;
            vValue[1] = aRight;
            // Same two-element layout with int bounds.
            return GetWhere(fTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vValue, false, "");
        }

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aLeft">值</param>
        /// <param name="aRight">值</param>
        /// <returns></returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            double[] vValue = new double[2];
            vValue[0] = aLeft;
            vValue[1] = aRight;
            // Same two-element layout with double bounds.
            return GetWhere(fTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vValue, false, "");
        }

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aLeft">值</param>
        /// <param name="aRight">值</param>
        /// <returns></returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            // The lower bound is formatted with FormatDateTimeValue and the upper bound with
            // FormatDateValue, which gives the end of that day.
            string[] vValue = new string[2];
            // Both bounds become strings, so the stored column is compared as text produced by
            // these two formatters.
            vValue[0] = SqlClauseBuilder.FormatDateTimeValue(aLeft);
            vValue[1] = SqlClauseBuilder.FormatDateValue(aRight);
            return GetWhere(fTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vValue, false, "");
        }

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aValue">值</param>
        /// <returns></returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // The list is copied into an array for the Contain sign. A null list throws
            // NullReferenceException at ToArray.
            return GetWhere(fTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aValue">值</param>
        /// <returns></returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // Int list version of the Contain filter. The values are copied into an array the same
            // way.
            return GetWhere(fTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aValue">值</param>
        /// <returns></returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // String list version of the Contain filter.
            return GetWhere(fTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aValue">值</param>
        /// <returns></returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // NotContain works like Contain but with the opposite sign, and the list is copied
            // into an array the same way. A null list throws.
            return GetWhere(fTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aValue">值</param>
        /// <returns></returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // Long list version of the NotContain filter.
            return GetWhere(fTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aValue">值</param>
        /// <returns></returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // String list version of the NotContain filter.
            return GetWhere(fTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aTag">Sql標籤</param>
        /// <returns></returns>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // A custom condition has no column and no value. Its SQL comes from aTag, which is
            // passed in the tag slot that every other helper leaves empty.
            return GetWhere(fTableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aValue">值</param>
        /// <returns></returns>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // The value is trimmed and wrapped in % on both sides, so it matches anywhere in the
            // column. For example, "  abc " becomes "%abc%". A null aValue throws at Trim, and any
            // % or _ the caller passes still act as LIKE wildcards.
            string vValue = "%" + aValue.Trim() + "%";
            return GetWhere(fTableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, vValue, false, "");
        }

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aTag">Sql標籤</param>
        /// <returns></returns>
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // NotExists carries both a column name and the tag text. No value is passed.
            return GetWhere(fTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        /// <summary>
        /// 取得Where
        /// </summary>
        /// <param name="aConnectionSign">連結號</param>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aValue">值</param>
        /// <returns></returns>
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Same wrapping as GetWhereLike, for example "x" becomes "%x%", but with the NotLike
            // sign.
            string vValue = "%" + aValue.Trim() + "%";
            return GetWhere(fTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, vValue, false, "");
        }

        /// <summary>
        /// 取得SQLSort
        /// </summary>
        /// <param name="aColumnName">欄位名稱</param>
        /// <param name="aOrder">排序方式</param>
        /// <returns></returns>
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Binds the sort to this table. The resulting list goes to GetSelectCommand, where
            // ORDER BY is rendered.
            return GetSort(fTableName, aColumnName, aOrder);
        }

        /// <summary>
        /// 取得SQLGroup
        /// </summary>
        /// <param name="aColumnName">欄位名稱</param>
        /// <returns></returns>
        public SqlGroup GetGroup(string aColumnName)
        {
            // Binds the group to this table for the GROUP BY clause built in GetSelectCommand.
            return GetGroup(fTableName, aColumnName);
        }

        /// <summary>
        /// 取得SQLColumn by DBColumn
        /// </summary>
        /// <param name="aColumnName">欄位名稱</param>
        /// <returns></returns>
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Returning null here, and not an empty array, makes GetSelectCommand fall back to
            // selecting every column.
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }
            List<SqlColumn> vResult = new List<SqlColumn>();
            foreach (string dbCol in aColumnName)
            {
                // Each name becomes a column tied to this table, so GetSelectCommand writes it as
                // table.column.
                SqlColumn vCol = GetColumn(fTableName, dbCol);
                vResult.Add(vCol);
            }
            return vResult.ToArray();
        }

        #endregion ====GetSql====

        #region ====Parameter====

        /// <summary>
        /// 設定所有欄位參數
        /// </summary>
        /// <param name="aComm">command</param>
        /// <param name="aData">資料</param>
        public void SetParameter(DbCommand aComm, MReportAccount aData)
        {
            // The placeholder names must exactly match those written by GetInsertCommand and
            // GetReplaceCommand. Each value comes from the model's getter.
            base.SetParameter(aComm, "@CrmAdwordsID", aData.GetCrmAdwordsID());
            base.SetParameter(aComm, "@CompanyName", aData.GetCompanyName());
            base.SetParameter(aComm, "@IsSendSms", aData.GetIsSendSms());
            base.SetParameter(aComm, "@EmailTemplate", aData.GetEmailTemplate());
            base.SetParameter(aComm, "@IsIgnore", aData.GetIsIgnore());
            base.SetParameter(aComm, "@Status", aData.GetStatus());
            base.SetParameter(aComm, "@Remark", aData.GetRemark());
        }

        /// <summary>
        /// 設定指定欄位參數
        /// </summary>
        /// <param name="aComm">command</param>
        /// <param name="aModel">資料</param>
        /// <param name="aColumns">欄位名稱</param>
        public void SetParameter(DbCommand aComm, MReportAccount aModel, params string[] aColumns)
        {
            // A null aColumns throws when the loop starts. Names are matched case-sensitively
            // against the seven cases, and a name that matches none binds nothing.
            foreach (string dbCol in aColumns)
            {
                switch (dbCol)
                {
                    // The cases use bare column names, the same strings GetUpdateCommand turns
                    // into "@" + name placeholders. Passing the same column array to both keeps
                    // them aligned.
                    case "CrmAdwordsID":
                        base.SetParameter(aComm, "@CrmAdwordsID", aModel.GetCrmAdwordsID());
                        break;

                    case "CompanyName":
                        base.SetParameter(aComm, "@CompanyName", aModel.GetCompanyName());
                        break;

                    case "IsSendSms":
                        base.SetParameter(aComm, "@IsSendSms", aModel.GetIsSendSms());
                        break;

                    case "EmailTemplate":
                        base.SetParameter(aComm, "@EmailTemplate", aModel.GetEmailTemplate());
                        break;

                    case "IsIgnore":
                        base.SetParameter(aComm, "@IsIgnore", aModel.GetIsIgnore());
                        break;

                    case "Status":
                        base.SetParameter(aComm, "@Status", aModel.GetStatus());
                        break;

                    case "Remark":
                        base.SetParameter(aComm, "@Remark", aModel.GetRemark());
                        break;
                }
            }
        }

        #endregion ====Parameter====

        /// <summary>
        /// 建構子
        /// </summary>
        public DReportAccount()
        {
            // This runs once per instance and gives every table-scoped helper the same table name.
            this.fTableName = MReportAccount.TableName;
        }
    }
}
