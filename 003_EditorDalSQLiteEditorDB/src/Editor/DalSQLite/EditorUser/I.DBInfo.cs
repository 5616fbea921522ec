/*
 * Builds SQLite commands for the JW_DBInfo table, whose rows this code writes as a version value
 * and a last-update time, and makes the filter, sort, group and column objects those commands
 * take. Callers make SqlWhere, SqlSort and SqlGroup objects with the helper methods and pass them
 * to a Get...Command method. SqlClauseBuilder turns those into SQL text and bound parameters on a
 * command tied to the caller's connection. Insert, replace and column-update commands carry only
 * placeholders, so the caller must call SetParameter on the returned command before running it.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;

using Pro.Common;

using Editor.DalInterface;
using Editor.DalInterface.EditorReport;
using Editor.DalSQLite.Basic;

using Editor.Domain;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorUser;
using Editor.Domain.EditorUser.TableColumn;

using Sql;
using JW_DBInfo = Editor.Domain.EditorReport.JW_DBInfo;


namespace Editor.DalSQLite.EditorUser
{
    /// <summary>
    /// Data-access class for the JW_DBInfo table that builds commands from text and leaves running
    /// them to the caller, except GetMax, which runs its own query through the base class.
    /// </summary>
    public class DDBInfo : DBasic, IDBInfo
    {
        /// <summary>
        /// Table name cached at construction; the where, sort, group, column and MAX helpers
        /// qualify names with it, while the command builders read JW_DBInfo.TableName directly.
        /// </summary>
        private readonly string mTableName;


        public DDBInfo()
        {
            mTableName = JW_DBInfo.TableName;
        }


        /// <summary>
        /// Deletes every row matching the filter list; the text and its parameters are built
        /// together, so the parameter list only holds what AppendWhere adds for these filters.
        /// </summary>
        public System.Data.Common.DbCommand GetDeleteCommand(System.Data.Common.DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder lCmdText = new StringBuilder();

            #region inert
            lCmdText.Append("DELETE FROM " + JW_DBInfo.TableName + " ");

            List<SQLiteParameter> lParaList = new List<SQLiteParameter>();

            // AppendWhere writes the filter clause into the text and adds each bound value to
            // lParaList in the same pass, which is why the list exists before the call.
            SqlClauseBuilder.AppendWhere(lCmdText, aWhere, lParaList);
            #endregion

            lCmdText.Append(";");

            System.Data.Common.DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lCmdText.ToString();
            lCmd.Parameters.AddRange(lParaList.ToArray());
            return lCmd;
        }


        /// <summary>
        /// Deletes by a single key value, which is compared against the Version column rather than
        /// a separate id column.
        /// </summary>
        public System.Data.Common.DbCommand GetDeleteCommand(System.Data.Common.DbConnection aConn, long aUuid)
        {
            StringBuilder lCmdText = new StringBuilder();

            #region inert
            lCmdText.Append("DELETE FROM " + JW_DBInfo.TableName + " ");

            List<SQLiteParameter> lParaList = new List<SQLiteParameter>();

            lCmdText.Append("WHERE " + CDBInfo.Version + " = @version ");
            #endregion

            lCmdText.Append(";");
            // The value is bound under the name CDBInfo.Version, while the text refers to
            // @version.
            lParaList.Add(new SQLiteParameter() { ParameterName = CDBInfo.Version, Value = aUuid });

            System.Data.Common.DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lCmdText.ToString();
            lCmd.Parameters.AddRange(lParaList.ToArray());
            return lCmd;
        }


        public System.Data.Common.DbCommand GetInsertCommand(System.Data.Common.DbConnection aConn)
        {
            StringBuilder lCmdText = new StringBuilder();

            #region insert 
            lCmdText.Append("insert into " + JW_DBInfo.TableName + " (");
            lCmdText.Append(CDBInfo.Version);
            lCmdText.Append(",");
            lCmdText.Append(CDBInfo.LastUpdateTime);
            lCmdText.Append(") values (");

            lCmdText.Append("@version ");
            lCmdText.Append(",");
            lCmdText.Append("@dt ");

            lCmdText.Append(")");
            #endregion

            lCmdText.Append(";");

            System.Data.Common.DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lCmdText.ToString();

            return lCmd;
        }


        /// <summary>
        /// Same text as the insert but with REPLACE, so in SQLite a row that conflicts on a unique
        /// key is deleted and the new row inserted in its place; parameters still come from
        /// SetParameter.
        /// </summary>
        public System.Data.Common.DbCommand GetReplaceCommand(System.Data.Common.DbConnection aConn)
        {
            StringBuilder lCmdText = new StringBuilder();

            #region insert 
            lCmdText.Append("Replace into " + JW_DBInfo.TableName + " (");
            lCmdText.Append(CDBInfo.Version);
            lCmdText.Append(",");
            lCmdText.Append(CDBInfo.LastUpdateTime);
            lCmdText.Append(") values (");

            lCmdText.Append("@version ");
            lCmdText.Append(",");
            lCmdText.Append("@dt ");

            lCmdText.Append(")");
            #endregion

            lCmdText.Append(";");

            System.Data.Common.DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lCmdText.ToString();

            return lCmd;
        }


        /// <summary>
        /// Builds a SELECT on this table; any null or empty column list selects every column, and
        /// any null filter, group or sort list is passed to SqlClauseBuilder as is.
        /// </summary>
        public System.Data.Common.DbCommand GetSelectCommand(System.Data.Common.DbConnection aConn,
            List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            StringBuilder lCmdText = new StringBuilder();
            List<SQLiteParameter> lParaList = new List<SQLiteParameter>();

            #region insert cmdText
            lCmdText.Append("SELECT ");

            // GetColumns returns null for no names, which lands here and becomes table.* instead
            // of an empty select list.
            if (aColumns == null || aColumns.Length == 0)
            {
                lCmdText.Append(JW_DBInfo.TableName + ".* ");
            }
            else
            {
                foreach (SqlColumn lSqlColumn in aColumns)
                {
                    if (String.IsNullOrEmpty(lSqlColumn.TableName))
                    {
                        lCmdText.Append(lSqlColumn.ColumnName + " ,");
                    }
                    else
                    {
                        lCmdText.Append(lSqlColumn.TableName + "." + lSqlColumn.ColumnName + " ,");
                    }
                }
                // Each column was written with a trailing " ,"; removing the last character drops
                // only the final comma. For columns a and t.b the text becomes "SELECT a ,t.b "
                // before " FROM".
                lCmdText.Remove(lCmdText.Length - 1, 1);
            }

            lCmdText.Append(" FROM " + JW_DBInfo.TableName + " ");

            // The clauses are added in this order: filter, then group, then sort. Only the filter
            // adds parameters.
            SqlClauseBuilder.AppendWhere(lCmdText, aWhere, lParaList);
            SqlClauseBuilder.AppendGroupBy(lCmdText, aGroups);
            SqlClauseBuilder.AppendOrderBy(lCmdText, aSorts);
            #endregion

            lCmdText.Append(";");

            System.Data.Common.DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lCmdText.ToString();
            lCmd.Parameters.AddRange(lParaList.ToArray());
            return lCmd;
        }


        /// <summary>
        /// Updates the named columns on every row matching the filters; the SET values are
        /// placeholders named after the columns, so SetParameter with the same column names must
        /// fill them.
        /// </summary>
        public System.Data.Common.DbCommand GetUpdateCommand(System.Data.Common.DbConnection aConn,
            List<SqlWhere> aWhere, params String[] aColumns)
        {
            // With no columns the method returns a command whose text is only ";", so running it
            // changes nothing; the cast means a connection that is not a SQLiteConnection throws
            // InvalidCastException here.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };
            } 

            StringBuilder lCmdText = new StringBuilder();

            List<SQLiteParameter> lParaList = new List<SQLiteParameter>();

            #region insert cmdText
            lCmdText.Append("update " + JW_DBInfo.TableName + " set " );

            foreach (String lColumn in aColumns)
            {
                // Each column becomes "name = @name,"; for A and B the text is "update T set A =
                // @A,B = @B," and the next step strips the last comma.
                lCmdText.Append(lColumn + " = @"+ lColumn + ",");
            }

            lCmdText.Remove(lCmdText.Length - 1, 1);

            SqlClauseBuilder.AppendWhere(lCmdText, aWhere, lParaList);
            #endregion

            lCmdText.Append(";");

            System.Data.Common.DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lCmdText.ToString();
            lCmd.Parameters.AddRange(lParaList.ToArray());
            return lCmd;
        }


        /// <summary>
        /// Same as the filter overload, but the row is chosen by comparing the Version column with
        /// aUuid.
        /// </summary>
        public System.Data.Common.DbCommand GetUpdateCommand(System.Data.Common.DbConnection aConn,
            long aUuid, params String[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };
            }

            StringBuilder lCmdText = new StringBuilder();

            List<SQLiteParameter> lParaList = new List<SQLiteParameter>();

            #region insert cmdText
            lCmdText.Append("update " + JW_DBInfo.TableName + " set ");

            foreach (String lColumn in aColumns)
            {
                lCmdText.Append(lColumn + " = @" + lColumn + ",");
            }

            lCmdText.Remove(lCmdText.Length - 1, 1);

            // The key value is added as a parameter here, while the SET values are still left for
            // SetParameter.
            lCmdText.Append(" WHERE " + CDBInfo.Version + " = @version ");

            lParaList.Add(new SQLiteParameter() { ParameterName = CDBInfo.Version, Value = aUuid });
            #endregion

            lCmdText.Append(";");

            System.Data.Common.DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lCmdText.ToString();
            lCmd.Parameters.AddRange(lParaList.ToArray());
            return lCmd;
        }


        /// <summary>
        /// Runs SELECT MAX over the column right away through the base ExecuteScalar and turns the
        /// scalar into a long with MyConvert.ToLong; the column name is put into the text, not
        /// bound.
        /// </summary>
        public long GetMax(System.Data.Common.DbConnection aConn, String aColumn)
        {
            string lCmdStr = String.Format("Select MAX(" + "{0}" + ") As myValue FROM " + "{1}" + " ", aColumn, mTableName);
            return MyConvert.ToLong(ExecuteScalar(aConn, lCmdStr));
        }


        /// <summary>
        /// Each GetWhere... helper hands the table name, column, search sign and value to the base
        /// GetWhere, with false and an empty tag unless the helper takes a tag.
        /// </summary>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, String aColumnName, Object aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, String aColumnName, Object aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false, "");
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, String aColumnName, long aLeft, long aRight)
        {
            Object[] lValue = new Object[2] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lValue, false, "");
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, String aColumnName, String aLeft, String aRight)
        {
            Object[] lValue = new Object[2] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lValue, false, "");
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, String aColumnName, int aLeft, int aRight)
        {
            Object[] lValue = new Object[2] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lValue, false, "");
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, String aColumnName, double aLeft, double aRight)
        {
            Object[] lValue = new Object[2] { aLeft, aRight };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lValue, false, "");
        }

        /// <summary>
        /// Dates go in as text: the left bound is formatted with FormatDate and the right bound
        /// with FormatDateTime.
        /// </summary>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, String aColumnName, DateTime aLeft, DateTime aRight)
        {
            Object[] lValue = new Object[2] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, lValue, false, "");
        }

        /// <summary>
        /// The list is copied into an array for the value; a null list throws
        /// NullReferenceException before GetWhere is called.
        /// </summary>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, String aColumnName, List<long> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, String aColumnName, List<int> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, String aColumnName, List<String> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, String aColumnName, List<int> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, String aColumnName, List<long> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, String aColumnName, List<String> aValue)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// This overload passes no value and gives the condition through aTag instead of a list.
        /// </summary>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, String aColumnName, String aTag)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }

        /// <summary>
        /// Custom filters have no column; the whole condition is carried by aTag.
        /// </summary>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, String aTag)
        {
            return GetWhere(mTableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        /// <summary>
        /// The trimmed value is wrapped in % on both sides for a substring match: "  ab " becomes
        /// "%ab%". A null value throws on Trim.
        /// </summary>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, String aColumnName, String aValue)
        {
            String lValue = "%" + aValue.Trim() + "%";
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, lValue, false, "");
        }

        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, String aColumnName, String aTag)
        {
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, String aColumnName, String aValue)
        {
            String lValue = "%" + aValue.Trim() + "%";
            return GetWhere(mTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, lValue, false, "");
        }

        public SqlSort GetSort(String aColumnName, ESqlOrder aOrder)
        {
            return GetSort(mTableName, aColumnName, aOrder);
        }

        public SqlGroup GetGroup(String aColumnName)
        {
            return GetGroup(mTableName, aColumnName);
        }

        /// <summary>
        /// Qualifies each name with this table; null or empty input gives null, which
        /// GetSelectCommand reads as select all.
        /// </summary>
        public SqlColumn[] GetColumns(params String[] aColumnName)
        {
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }

            List<SqlColumn> lSqlColums = new List<SqlColumn>();

            foreach (String lColumnName in aColumnName)
            {
                SqlColumn lColumn = GetColumn(mTableName, lColumnName);
                lSqlColums.Add(lColumn);
            }

            return lSqlColums.ToArray();
        }


        /// <summary>
        /// Fills both columns used by the insert and replace commands from the model, through the
        /// base SetParameter keyed by column name.
        /// </summary>
        public void SetParameter(System.Data.Common.DbCommand aComm, JW_DBInfo aData)
        {
            base.SetParameter(aComm, CDBInfo.Version, aData.SqlGetVersion());
            base.SetParameter(aComm, CDBInfo.LastUpdateTime, aData.SqlGetLastUpdateTime());
        }


        /// <summary>
        /// Fills only the named columns, matching the update commands built with the same names;
        /// names other than Version and LastUpdateTime are skipped without error.
        /// </summary>
        public void SetParameter(System.Data.Common.DbCommand aComm, JW_DBInfo aModel,
            params string[] aColumns)
        {
            // Comparison is exact string equality, so a name that differs only in case from a
            // CDBInfo constant is skipped and its placeholder gets no value here.
            foreach (String lColumn in aColumns)
            {
                if (lColumn == CDBInfo.Version)
                {
                    base.SetParameter(aComm, CDBInfo.Version, aModel.SqlGetVersion());
                }
                else if (lColumn == CDBInfo.LastUpdateTime)
                {
                    base.SetParameter(aComm, CDBInfo.LastUpdateTime, aModel.SqlGetLastUpdateTime());
                }
            }
        }
    }
}
