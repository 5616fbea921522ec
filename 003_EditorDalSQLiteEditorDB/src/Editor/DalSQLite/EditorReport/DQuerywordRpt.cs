/*
 * Builds SQLite commands and query fragments for the JW_QuerywordRpt table. The delete, select and
 * update commands carry the parameters their where parts need, and the by-rowid forms bind @rowid.
 * The insert, replace and update commands carry only SQL text for the data columns; a caller then
 * fills those "@Column" placeholders with one of the SetParameter overloads before running the
 * command. The where, sort, group and column helpers tag each fragment with the table name held in
 * TheTable. Those fragments are meant to be passed back into GetSelectCommand, GetUpdateCommand or
 * GetDeleteCommand.
 */
namespace Editor.DalSQLite.EditorReport
{
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Text;

    using Editor.DalInterface.EditorReport;
    using Editor.DalSQLite.Basic;
    using Editor.Domain.EditorReport;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Model;

    using Pro.Common;
    using Sql;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Derives from DBasic, which supplies the GetWhere, GetSort, GetGroup, GetColumn, SetParameter
    /// and ExecuteScalar helpers used below, and implements IQuerywordRpt.
    /// </summary>
    public class DQuerywordRpt : DBasic, IQuerywordRpt
    {
        /// <summary>
        /// Holds JW_QuerywordRpt.TableName, set once in the constructor. GetMax and the fragment
        /// helpers use it, while the command builders read JW_QuerywordRpt.TableName directly.
        /// </summary>
        private readonly string TheTable;

        #region basic

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder aSql = new();
            aSql.Append("delete from ");
            aSql.Append(JW_QuerywordRpt.TableName);
            // The where text (AppendWhere writes its own " WHERE ") and its parameters come from
            // aWhere. The parameters are attached only after the SQL text is complete.
            aSql.Append(" ");

            List<SQLiteParameter> aParas = new();
            SqlClauseBuilder.AppendWhere(aSql, aWhere, aParas);
            aSql.Append(";");

            // The command is bound to the caller's connection, but nothing here opens, disposes or
            // runs it; the caller owns both the connection and the returned command.
            DbCommand aComm = (DbCommand)new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            // Only the parameters produced by AppendWhere are attached, so every placeholder in
            // the where text has a value as soon as the command is returned.
            aComm.Parameters.AddRange(aParas.ToArray());
            return aComm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder aSql = new();
            aSql.Append("delete from ");
            aSql.Append(JW_QuerywordRpt.TableName);
            aSql.Append(" where ");

            List<SQLiteParameter> aParas = new();
            // Deletes the single row whose SQLite rowid equals aUuid, for example "delete from
            // <table> where rowid = @rowid;" with @rowid bound to 42.
            aSql.Append("rowid = @rowid");
            aSql.Append(";");
            aParas.Add(new SQLiteParameter { ParameterName = "@rowid", Value = aUuid });
            DbCommand aComm = (DbCommand)new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            aComm.Parameters.AddRange(aParas.ToArray());
            return aComm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder aSql = new();
            // Lists the 17 data columns and a matching "@Column" placeholder for each, in the same
            // order. No parameters are attached here, so call SetParameter(aComm, aData) before
            // executing; otherwise the placeholders have no values.
            aSql.Append("insert into ").Append(JW_QuerywordRpt.TableName).Append("(");
            aSql.Append("Queryword").Append(",");
            aSql.Append("Keyword").Append(",");
            aSql.Append("TriggerType").Append(",");
            aSql.Append("PlanID").Append(",");
            aSql.Append("PlanName").Append(",");
            aSql.Append("GroupID").Append(",");
            aSql.Append("GroupName").Append(",");
            aSql.Append("IdeaID").Append(",");
            aSql.Append("IdeaTitle").Append(",");
            aSql.Append("Click").Append(",");
            aSql.Append("Cost").Append(",");
            aSql.Append("Impression").Append(",");
            aSql.Append("Cpc").Append(",");
            aSql.Append("Ctr").Append(",");
            aSql.Append("ReportDate").Append(",");
            aSql.Append("DeviceType").Append(",");
            aSql.Append("LastUpdateTime");
            aSql.Append(") values (");
            // Each placeholder name must match the name used in SetParameter exactly, or that
            // value will not reach this column.
            aSql.Append("@Queryword").Append(",");
            aSql.Append("@Keyword").Append(",");
            aSql.Append("@TriggerType").Append(",");
            aSql.Append("@PlanID").Append(",");
            aSql.Append("@PlanName").Append(",");
            aSql.Append("@GroupID").Append(",");
            aSql.Append("@GroupName").Append(",");
            aSql.Append("@IdeaID").Append(",");
            aSql.Append("@IdeaTitle").Append(",");
            aSql.Append("@Click").Append(",");
            aSql.Append("@Cost").Append(",");
            aSql.Append("@Impression").Append(",");
            aSql.Append("@Cpc").Append(",");
            aSql.Append("@Ctr").Append(",");
            aSql.Append("@ReportDate").Append(",");
            aSql.Append("@DeviceType").Append(",");
            aSql.Append("@LastUpdateTime");
            aSql.Append(");");

            DbCommand aComm = (DbCommand)new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            return aComm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder aSql = new();
            // Same column and placeholder list as the insert command, but SQLite's REPLACE first
            // deletes any existing row that would violate a uniqueness constraint and then inserts
            // the new row. Parameters must still be filled with SetParameter(aComm, aData).
            aSql.Append("replace into ").Append(JW_QuerywordRpt.TableName).Append("(");
            aSql.Append("Queryword").Append(",");
            aSql.Append("Keyword").Append(",");
            aSql.Append("TriggerType").Append(",");
            aSql.Append("PlanID").Append(",");
            aSql.Append("PlanName").Append(",");
            aSql.Append("GroupID").Append(",");
            aSql.Append("GroupName").Append(",");
            aSql.Append("IdeaID").Append(",");
            aSql.Append("IdeaTitle").Append(",");
            aSql.Append("Click").Append(",");
            aSql.Append("Cost").Append(",");
            aSql.Append("Impression").Append(",");
            aSql.Append("Cpc").Append(",");
            aSql.Append("Ctr").Append(",");
            aSql.Append("ReportDate").Append(",");
            aSql.Append("DeviceType").Append(",");
            aSql.Append("LastUpdateTime");
            aSql.Append(") values (");
            aSql.Append("@Queryword").Append(",");
            aSql.Append("@Keyword").Append(",");
            aSql.Append("@TriggerType").Append(",");
            aSql.Append("@PlanID").Append(",");
            aSql.Append("@PlanName").Append(",");
            aSql.Append("@GroupID").Append(",");
            aSql.Append("@GroupName").Append(",");
            aSql.Append("@IdeaID").Append(",");
            aSql.Append("@IdeaTitle").Append(",");
            aSql.Append("@Click").Append(",");
            aSql.Append("@Cost").Append(",");
            aSql.Append("@Impression").Append(",");
            aSql.Append("@Cpc").Append(",");
            aSql.Append("@Ctr").Append(",");
            aSql.Append("@ReportDate").Append(",");
            aSql.Append("@DeviceType").Append(",");
            aSql.Append("@LastUpdateTime");
            aSql.Append(");");

            DbCommand aComm = (DbCommand)new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            return aComm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder aSql = new();
            List<SQLiteParameter> aParas = new();
            aSql.Append("select ");

            // A null or empty column list selects every column as "<table>.*". GetColumns returns
            // null when given no names, so its result can be passed straight through.
            if (aColumns == null || aColumns.Length == 0)
            {
                aSql.Append(JW_QuerywordRpt.TableName + ".* ");
            }
            else
            {
                foreach (SqlColumn aCol in aColumns)
                {
                    // A column without a table name is written bare; otherwise it is qualified.
                    // For example, Click (no table) and Cost with table T give "Click,T.Cost,".
                    if (string.IsNullOrEmpty(aCol.TableName))
                    {
                        aSql.Append(aCol.ColumnName + ",");
                    }
                    else
                    {
                        aSql.Append(aCol.TableName + "." + aCol.ColumnName + ",");
                    }
                }
                // Drops the trailing comma left by the loop, so "Click,T.Cost," becomes
                // "Click,T.Cost". The loop appends a comma after every column, so this is correct
                // whenever at least one column was given.
                aSql.Remove(aSql.Length - 1, 1);
            }

            // The trailing space separates the table name from whatever AppendWhere, AppendGroupBy
            // or AppendOrderBy write next.
            aSql.Append(" from ").Append(JW_QuerywordRpt.TableName).Append(" ");

            // The clauses are appended in the order SQL grammar requires: where, then group by,
            // then order by. Reordering these calls would produce invalid SQL.
            SqlClauseBuilder.AppendWhere(aSql, aWhere, aParas);

            SqlClauseBuilder.AppendGroupBy(aSql, aGroups);

            SqlClauseBuilder.AppendOrderBy(aSql, aSorts);

            aSql.Append(";");

            DbCommand aComm = (DbCommand)new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            // Only where-clause values become parameters. Group, sort and column names are written
            // into the text as given.
            aComm.Parameters.AddRange(aParas.ToArray());
            return aComm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns to set, the method returns a command whose text is only ";". This
            // path casts aConn to SQLiteConnection, so the connection must be of that type here.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            StringBuilder aSql = new();
            List<SQLiteParameter> aParas = new();
            aSql.Append("update ").Append(JW_QuerywordRpt.TableName).Append(" set ");
            foreach (string aColumn in aColumns)
            {
                // Each column name is written both as the target and as its parameter name. For
                // example, Click and Cost give "Click = @Click,Cost = @Cost,". The values must
                // then be bound with SetParameter(aComm, model, columns) using the same names.
                aSql.Append(aColumn + " = @" + aColumn + ",");
            }

            // Removes the final comma after the last "column = @column" pair before the where text
            // is added.
            aSql.Remove(aSql.Length - 1, 1);

            // aParas receives only the where-clause parameters. The set-clause parameters are
            // bound later by SetParameter.
            SqlClauseBuilder.AppendWhere(aSql, aWhere, aParas);

            aSql.Append(";");

            DbCommand aComm = (DbCommand)new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            // The returned command has the where values bound but not the set values. Running it
            // before SetParameter leaves the "@column" placeholders unbound.
            aComm.Parameters.AddRange(aParas.ToArray());
            return aComm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                // Same empty-column shortcut as the where-based overload, with the same
                // SQLiteConnection cast.
                return new SQLiteCommand { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            StringBuilder aSql = new();
            List<SQLiteParameter> aParas = new();
            aSql.Append("update ").Append(JW_QuerywordRpt.TableName).Append(" set ");
            foreach (string aColumn in aColumns)
            {
                aSql.Append(aColumn + " = @" + aColumn + ",");
            }

            aSql.Remove(aSql.Length - 1, 1);

            // The rowid condition follows the last "column = @column" pair in a where clause.
            aSql.Append(" where ");
            aSql.Append("rowid = @rowid");
            aSql.Append(";");
            // The rowid is the only parameter bound here. For example, columns Cost with uuid 7
            // give "update <table> set Cost = @Cost where rowid = @rowid;" with @rowid = 7, and
            // @Cost still to be set.
            aParas.Add(new SQLiteParameter { ParameterName = "@rowid", Value = aUuid });

            DbCommand aComm = (DbCommand)new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            aComm.Parameters.AddRange(aParas.ToArray());
            return aComm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetMax(DbConnection aConn, string aColumn)
        {
            // The column name is placed directly into the SQL text rather than bound as a
            // parameter. The scalar result is then converted to long by MyConvert.ToLong,
            // including the case where SQLite's max() returns NULL on an empty table.
            string aSql = string.Format("select max({0}) from {1} ;", aColumn, TheTable);
            return MyConvert.ToLong(ExecuteScalar(aConn, aSql));
        }

        #endregion

        #region sql statement

        #region where

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Every where helper passes TheTable, so the fragments it returns are tied to this
            // table. The connection sign says how the condition joins the ones before it.
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // BetweenAnd values are always two-element arrays, lower bound first and upper bound
            // second. The long, string, int and double overloads differ only in the array's
            // element type.
            long[] aValue = new long[]
            {
                aLeft,
                aRight
            };
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            string[] aValue = new[]
            {
                aLeft,
                aRight
            };
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            int[] aValue = new[]
            {
                aLeft,
                aRight
            };
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            double[] aValue = new[]
            {
                aLeft,
                aRight
            };
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, System.DateTime aLeft, System.DateTime aRight)
        {
            // The two bounds are formatted by different helpers, FormatDate for the lower bound
            // and FormatDateTime for the upper, and both are passed on as strings.
            string[] aValue = new[]
            {
                SqlClauseBuilder.FormatDate(aLeft),
                SqlClauseBuilder.FormatDateTime(aRight)
            };
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // The list is copied to an array before being passed on. A null list throws here,
            // before GetWhere is reached.
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // This form and the NotExists and Custom forms pass no value and false as the sixth
            // argument, and hand over aTag as the seventh.
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // A Custom condition has an empty column name, so everything it contributes comes from
            // aTag.
            return GetWhere(TheTable, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // The value is trimmed and wrapped in wildcards on both sides, so " abc " becomes
            // "%abc%" and matches any text containing abc. A null aValue throws at Trim.
            string aLeftAndRight = "%" + aValue.Trim() + "%";
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.Like, aLeftAndRight);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Built the same way as the Like form: " abc " becomes "%abc%", but the search sign is
            // NotLike. A null aValue also throws here.
            string aLeftAndRight = "%" + aValue.Trim() + "%";
            return GetWhere(TheTable, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, aLeftAndRight);
        }

        #endregion where

        #region sort

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Calls the inherited three-argument GetSort with TheTable, giving a sort item for
            // GetSelectCommand's aSorts list.
            return GetSort(TheTable, aColumnName, aOrder);
        }

        #endregion sort

        #region group

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlGroup GetGroup(string aColumnName)
        {
            // Calls the inherited two-argument GetGroup with TheTable, giving a group item for
            // GetSelectCommand's aGroups list.
            return GetGroup(TheTable, aColumnName);
        }

        #endregion group

        #region column

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Returns null rather than an empty array when no names are given, which
            // GetSelectCommand turns into "<table>.*".
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }

            List<SqlColumn> aResult = new();
            foreach (string aColName in aColumnName)
            {
                // Each name becomes one SqlColumn tagged with TheTable, in the order given, so
                // select output keeps that column order.
                SqlColumn aSqlCol = GetColumn(TheTable, aColName);
                aResult.Add(aSqlCol);
            }
            return aResult.ToArray();
        }

        #endregion column

        #endregion sql statement

        #region SetParameter

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_QuerywordRpt aData)
        {
            // Binds all 17 placeholders written by GetInsertCommand and GetReplaceCommand, each
            // from the matching SqlGet accessor of aData. Use this overload for insert and replace
            // commands.
            base.SetParameter(aComm, "@Queryword", aData.SqlGetQueryword());
            base.SetParameter(aComm, "@Keyword", aData.SqlGetKeyword());
            base.SetParameter(aComm, "@TriggerType", aData.SqlGetTriggerType());
            base.SetParameter(aComm, "@PlanID", aData.SqlGetPlanID());
            base.SetParameter(aComm, "@PlanName", aData.SqlGetPlanName());
            base.SetParameter(aComm, "@GroupID", aData.SqlGetGroupID());
            base.SetParameter(aComm, "@GroupName", aData.SqlGetGroupName());
            base.SetParameter(aComm, "@IdeaID", aData.SqlGetIdeaID());
            base.SetParameter(aComm, "@IdeaTitle", aData.SqlGetIdeaTitle());
            base.SetParameter(aComm, "@Click", aData.SqlGetClick());
            base.SetParameter(aComm, "@Cost", aData.SqlGetCost());
            base.SetParameter(aComm, "@Impression", aData.SqlGetImpression());
            base.SetParameter(aComm, "@Cpc", aData.SqlGetCpc());
            base.SetParameter(aComm, "@Ctr", aData.SqlGetCtr());
            base.SetParameter(aComm, "@ReportDate", aData.SqlGetReportDate());
            base.SetParameter(aComm, "@DeviceType", aData.SqlGetDeviceType());
            base.SetParameter(aComm, "@LastUpdateTime", aData.SqlGetLastUpdateTime());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_QuerywordRpt aModel, params string[] aColumns)
        {
            // Binds only the named columns, so it pairs with the GetUpdateCommand overloads when
            // the same aColumns list is passed to both. Names are matched exactly and are
            // case-sensitive.
            foreach (string aColumn in aColumns)
            {
                // A name that matches no case is skipped without error. Its "@name" placeholder
                // from GetUpdateCommand then stays unbound.
                switch (aColumn)
                {
                    case "Queryword":
                        base.SetParameter(aComm, "@Queryword", aModel.SqlGetQueryword());
                        break;

                    case "Keyword":
                        base.SetParameter(aComm, "@Keyword", aModel.SqlGetKeyword());
                        break;

                    case "TriggerType":
                        base.SetParameter(aComm, "@TriggerType", aModel.SqlGetTriggerType());
                        break;

                    case "PlanID":
                        base.SetParameter(aComm, "@PlanID", aModel.SqlGetPlanID());
                        break;

                    case "PlanName":
                        base.SetParameter(aComm, "@PlanName", aModel.SqlGetPlanName());
                        break;

                    case "GroupID":
                        base.SetParameter(aComm, "@GroupID", aModel.SqlGetGroupID());
                        break;

                    case "GroupName":
                        base.SetParameter(aComm, "@GroupName", aModel.SqlGetGroupName());
                        break;

                    case "IdeaID":
                        base.SetParameter(aComm, "@IdeaID", aModel.SqlGetIdeaID());
                        break;

                    case "IdeaTitle":
                        base.SetParameter(aComm, "@IdeaTitle", aModel.SqlGetIdeaTitle());
                        break;

                    case "Click":
                        base.SetParameter(aComm, "@Click", aModel.SqlGetClick());
                        break;

                    case "Cost":
                        base.SetParameter(aComm, "@Cost", aModel.SqlGetCost());
                        break;

                    case "Impression":
                        base.SetParameter(aComm, "@Impression", aModel.SqlGetImpression());
                        break;

                    case "Cpc":
                        base.SetParameter(aComm, "@Cpc", aModel.SqlGetCpc());
                        break;

                    case "Ctr":
                        base.SetParameter(aComm, "@Ctr", aModel.SqlGetCtr());
                        break;

                    case "ReportDate":
                        base.SetParameter(aComm, "@ReportDate", aModel.SqlGetReportDate());
                        break;

                    case "DeviceType":
                        base.SetParameter(aComm, "@DeviceType", aModel.SqlGetDeviceType());
                        break;

                    case "LastUpdateTime":
                        base.SetParameter(aComm, "@LastUpdateTime", aModel.SqlGetLastUpdateTime());
                        break;
                }
            }
        }

        #endregion SetParameter

        #region init

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DQuerywordRpt()
            : base()
        {
            // Caches the table name used by GetMax and by every where, sort, group and column
            // helper.
            TheTable = JW_QuerywordRpt.TableName;
        }

        #endregion init
    }
}
