/*
 * Builds SQLite commands and query fragments for the JW_RegionRpt table, on top of DBasic and
 * behind IRegionRpt. The command builders return DbCommand objects that are attached to the
 * caller's connection but not executed. Delete, select and where-based update commands already
 * carry the parameters that SqlClauseBuilder produces from SqlWhere conditions. Insert, replace
 * and the set lists of updates carry only @-placeholders, which a SetParameter overload fills from
 * a JW_RegionRpt model, so callers build the command first and bind values second. The GetWhere*,
 * GetSort, GetGroup and GetColumns helpers wrap the DBasic factories with this table's name to
 * produce the lists those builders accept, and GetMax is the only member that runs SQL itself.
 */
using Editor.DalInterface.EditorReport;
using Editor.Domain.EditorReport;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text;
using System.Data.SQLite;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.Basic;
using Sql;
#pragma warning disable CS1591

namespace Editor.DalSQLite.EditorReport
{
    /// <summary>
    /// 数据表 JW_RegionRpt 的数据库访问操作.
    /// </summary>
    public class DRegionRpt : DBasic, IRegionRpt
    {
        /// <summary>
        /// Holds the same value as JW_RegionRpt.TableName, which the command builders read
        /// directly; GetMax and the where, sort, group and column helpers pass this field to DBasic
        /// instead.
        /// </summary>
        readonly string _tableName = JW_RegionRpt.TableName;


        /// <summary>
        /// Deletes every row matching aWhere. AppendWhere writes the clause text into xBuilder and
        /// its values into xParam in one pass, so placeholders and values stay paired. This method
        /// has no guard of its own, so a null or empty condition list is rendered however
        /// AppendWhere renders it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder xBuilder = new StringBuilder();
            xBuilder.Append("delete from " + JW_RegionRpt.TableName + " ");

            List<SQLiteParameter> xParam = new List<SQLiteParameter>();
            SqlClauseBuilder.AppendWhere(xBuilder, aWhere, xParam);

            xBuilder.Append(";");

            // The command is only built: the connection is assigned but not opened, and running
            // and disposing the command are left to the caller.
            DbCommand xComm = new SQLiteCommand();
            xComm.Connection = aConn;
            xComm.CommandText = xBuilder.ToString();
            xComm.Parameters.AddRange(xParam.ToArray());

            return xComm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder xBuilder = new StringBuilder();
            xBuilder.Append("delete from " + JW_RegionRpt.TableName + " ");

            List<SQLiteParameter> xParam = new List<SQLiteParameter>();

            xBuilder.Append("where [RegionID]=@RegionID ");
            xBuilder.Append(";");

            xParam.Add(new SQLiteParameter() { ParameterName = "RegionID", Value = aUuid });

            DbCommand xComm = new SQLiteCommand();
            xComm.Connection = aConn;
            xComm.CommandText = xBuilder.ToString();
            xComm.Parameters.AddRange(xParam.ToArray());

            return xComm;
        }

        /// <summary>
        /// Writes all thirteen columns followed by one @-placeholder per column, in the same order.
        /// No parameters are attached here, so SetParameter(aComm, aData) must be called on the
        /// result before it is executed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder xBuilder = new StringBuilder();
            xBuilder.Append("insert into " + JW_RegionRpt.TableName + " (");
            xBuilder.Append("RegionID");
            xBuilder.Append(",");
            xBuilder.Append("GroupName");
            xBuilder.Append(",");
            xBuilder.Append("GroupID");
            xBuilder.Append(",");
            xBuilder.Append("PlanName");
            xBuilder.Append(",");
            xBuilder.Append("PlanID");
            xBuilder.Append(",");
            xBuilder.Append("Click");
            xBuilder.Append(",");
            xBuilder.Append("Cost");
            xBuilder.Append(",");
            xBuilder.Append("Impression");
            xBuilder.Append(",");
            xBuilder.Append("CPC");
            xBuilder.Append(",");
            xBuilder.Append("CTR");
            xBuilder.Append(",");
            xBuilder.Append("ReportDate");
            xBuilder.Append(",");
            xBuilder.Append("DeviceType");
            xBuilder.Append(",");
            xBuilder.Append("LastUpdateTime");
            // The column list and the placeholder list must keep the same order and length. A new
            // column has to be added to both lists, to the same lists in GetReplaceCommand and to
            // both SetParameter overloads.
            xBuilder.Append(") values ( ");
            xBuilder.Append("@RegionID");
            xBuilder.Append(",");
            xBuilder.Append("@GroupName");
            xBuilder.Append(",");
            xBuilder.Append("@GroupID");
            xBuilder.Append(",");
            xBuilder.Append("@PlanName");
            xBuilder.Append(",");
            xBuilder.Append("@PlanID");
            xBuilder.Append(",");
            xBuilder.Append("@Click");
            xBuilder.Append(",");
            xBuilder.Append("@Cost");
            xBuilder.Append(",");
            xBuilder.Append("@Impression");
            xBuilder.Append(",");
            xBuilder.Append("@CPC");
            xBuilder.Append(",");
            xBuilder.Append("@CTR");
            xBuilder.Append(",");
            xBuilder.Append("@ReportDate");
            xBuilder.Append(",");
            xBuilder.Append("@DeviceType");
            xBuilder.Append(",");
            xBuilder.Append("@LastUpdateTime");
            xBuilder.Append(")");
            xBuilder.Append(";");

            DbCommand xComm = new SQLiteCommand();
            xComm.Connection = aConn;
            xComm.CommandText = xBuilder.ToString();

            return xComm;
        }

        /// <summary>
        /// Uses the same thirteen columns and placeholders as GetInsertCommand, but with SQLite's
        /// REPLACE INTO. When the new row conflicts with an existing row on a unique or primary key
        /// constraint, the old row is deleted before the insert. Every column is then written from
        /// the bound parameters and nothing is merged from the old row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder xBuilder = new StringBuilder();
            xBuilder.Append("replace into " + JW_RegionRpt.TableName + " (");
            xBuilder.Append("RegionID");
            xBuilder.Append(",");
            xBuilder.Append("GroupName");
            xBuilder.Append(",");
            xBuilder.Append("GroupID");
            xBuilder.Append(",");
            xBuilder.Append("PlanName");
            xBuilder.Append(",");
            xBuilder.Append("PlanID");
            xBuilder.Append(",");
            xBuilder.Append("Click");
            xBuilder.Append(",");
            xBuilder.Append("Cost");
            xBuilder.Append(",");
            xBuilder.Append("Impression");
            xBuilder.Append(",");
            xBuilder.Append("CPC");
            xBuilder.Append(",");
            xBuilder.Append("CTR");
            xBuilder.Append(",");
            xBuilder.Append("ReportDate");
            xBuilder.Append(",");
            xBuilder.Append("DeviceType");
            xBuilder.Append(",");
            xBuilder.Append("LastUpdateTime");
            xBuilder.Append(") values ( ");
            xBuilder.Append("@RegionID");
            xBuilder.Append(",");
            xBuilder.Append("@GroupName");
            xBuilder.Append(",");
            xBuilder.Append("@GroupID");
            xBuilder.Append(",");
            xBuilder.Append("@PlanName");
            xBuilder.Append(",");
            xBuilder.Append("@PlanID");
            xBuilder.Append(",");
            xBuilder.Append("@Click");
            xBuilder.Append(",");
            xBuilder.Append("@Cost");
            xBuilder.Append(",");
            xBuilder.Append("@Impression");
            xBuilder.Append(",");
            xBuilder.Append("@CPC");
            xBuilder.Append(",");
            xBuilder.Append("@CTR");
            xBuilder.Append(",");
            xBuilder.Append("@ReportDate");
            xBuilder.Append(",");
            xBuilder.Append("@DeviceType");
            xBuilder.Append(",");
            xBuilder.Append("@LastUpdateTime");
            xBuilder.Append(")");
            xBuilder.Append(";");

            DbCommand xComm = new SQLiteCommand();
            xComm.Connection = aConn;
            xComm.CommandText = xBuilder.ToString();

            return xComm;
        }

        /// <summary>
        /// Builds a select over this table only. A null or empty aColumns, which is also what
        /// GetColumns returns when given no names, reads every column through TableName.*.
        /// Otherwise each SqlColumn is written as TableName.ColumnName when it names a table, or as
        /// the bare ColumnName when it does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder xBuilder = new StringBuilder();
            List<SQLiteParameter> xParam = new List<SQLiteParameter>();

            xBuilder.Append("select ");
            if (aColumns == null || aColumns.Length == 0)
            {
                xBuilder.Append(JW_RegionRpt.TableName + ".* ");
            }
            else
            {
                // Example: Click with a table name and Cost without one give "select
                // TableName.Click,Cost," before the trailing comma is removed below.
                foreach (SqlColumn sc in aColumns)
                {
                    if (string.IsNullOrEmpty(sc.TableName))
                    {
                        xBuilder.Append(sc.ColumnName + ",");
                    }
                    else
                    {
                        xBuilder.Append(sc.TableName + "." + sc.ColumnName + ",");
                    }
                }
                // Removes the comma after the last column. The from clause appended next starts
                // with "from " and adds no leading space, so a space is appended here to keep
                // "select Click,Cost" apart from it.
                xBuilder.Remove(xBuilder.Length - 1, 1);
                xBuilder.Append(" ");
            }
            xBuilder.Append("from " + JW_RegionRpt.TableName + " ");

            // Where, group and order clauses are appended in this order, and the where parameters
            // are collected into xParam for binding below.
            SqlClauseBuilder.AppendWhere(xBuilder, aWhere, xParam);
            SqlClauseBuilder.AppendGroupBy(xBuilder, aGroups);
            SqlClauseBuilder.AppendOrderBy(xBuilder, aSorts);

            xBuilder.Append(";");

            DbCommand tempCmd = new SQLiteCommand();
            tempCmd.Connection = aConn;
            tempCmd.CommandText = xBuilder.ToString();
            tempCmd.Parameters.AddRange(xParam.ToArray());

            return tempCmd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns the method returns a command whose text is only ";" and builds no
            // update. On that path the connection is cast to SQLiteConnection, so a connection
            // from another provider throws InvalidCastException there.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            StringBuilder xBuilder = new StringBuilder();
            List<SQLiteParameter> xParam = new List<SQLiteParameter>();
            xBuilder.Append("update " + JW_RegionRpt.TableName + " set ");
            // Each name becomes name=@name, so Click and Cost give "Click=@Click,Cost=@Cost," and
            // the Remove below drops the last comma. Column names go into the SQL text as given;
            // only the values travel as parameters.
            foreach (string xItem in aColumns)
            {
                xBuilder.Append(xItem + "=@" + xItem + ",");
            }
            xBuilder.Remove(xBuilder.Length - 1, 1);

            // Only the where values are bound here. The set-list values are added afterwards with
            // SetParameter(aComm, aModel, aColumns), called with the same column names.
            SqlClauseBuilder.AppendWhere(xBuilder, aWhere, xParam);

            xBuilder.Append(";");

            DbCommand tempCmd = new SQLiteCommand();
            tempCmd.Connection = aConn;
            tempCmd.CommandText = xBuilder.ToString();
            tempCmd.Parameters.AddRange(xParam.ToArray());

            return tempCmd;
        }

        /// <summary>
        /// Builds the set list the same way as the where-based overload, but picks the row by
        /// RegionID = aUuid instead of a condition list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            StringBuilder xBuilder = new StringBuilder();
            List<SQLiteParameter> xParam = new List<SQLiteParameter>();
            xBuilder.Append("update " + JW_RegionRpt.TableName + " set ");
            foreach (string xItem in aColumns)
            {
                xBuilder.Append(xItem + "=@" + xItem + ",");
            }
            xBuilder.Remove(xBuilder.Length - 1, 1);

            // The Remove above leaves the text ending right after the last assignment, so this
            // space keeps it apart from "where".
            xBuilder.Append(" ");
            xBuilder.Append("where [RegionID]=@RegionID ");
            xBuilder.Append(";");

            // Only the key value is attached here; the set-list values still come from the
            // column-wise SetParameter.
            xParam.Add(new SQLiteParameter() { ParameterName = "RegionID", Value = aUuid });

            DbCommand tempCmd = new SQLiteCommand();
            tempCmd.Connection = aConn;
            tempCmd.CommandText = xBuilder.ToString();
            tempCmd.Parameters.AddRange(xParam.ToArray());

            return tempCmd;
        }

        /// <summary>
        /// Runs "select max(column) from table" at once through DBasic.ExecuteScalar and converts
        /// the scalar with MyConvert.ToLong. aColumn is formatted into the SQL text as given, so it
        /// has to be an existing column name. On an empty table SQLite's max yields NULL, and the
        /// result is whatever ToLong returns for that.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetMax(DbConnection aConn, string aColumn)
        {
            string sql = string.Format("select max({0}) from {1} ", aColumn, _tableName);
            object result = ExecuteScalar(aConn, sql);
            return Pro.Common.MyConvert.ToLong(result);
        }

        /// <summary>
        /// 构建等于的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Passes this table's name, ESqlSearchSign.Equal, the connection sign and aValue
            // unchanged to DBasic.GetWhere.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
        }

        /// <summary>
        /// 构建不等于的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Same as GetWhereEqual, with ESqlSearchSign.UnEqual.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
        }

        /// <summary>
        /// 构建between and的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // Packs the bounds into a two-element array in the order left, right, which is the
            // value GetWhere receives for BetweenAnd; 10 and 20 give [10, 20]. The bounds are not
            // swapped when aLeft exceeds aRight.
            long[] data = new[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, data);
        }

        /// <summary>
        /// 构建between and的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            // String bounds are packed in the same left, right order, unchanged and untrimmed.
            string[] data = new[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, data);
        }

        /// <summary>
        /// 构建between and的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            // Same packing as the long overload, for int bounds.
            int[] data = new[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, data);
        }

        /// <summary>
        /// 构建between and的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            // Same packing as the long overload, for double bounds.
            double[] data = new[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, data);
        }

        /// <summary>
        /// 构建between and的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            // Turns the dates into text before packing: the lower bound through
            // SqlClauseBuilder.FormatDate and the upper bound through FormatDateTime. The
            // condition therefore receives two strings, not DateTime values.
            string[] data = new[] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, data);
        }

        /// <summary>
        /// 构建in的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // Copies the list into an array as the Contain value. A null list throws
            // NullReferenceException here, and an empty list is passed on as an empty array for
            // GetWhere to handle.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// 构建in的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // Same as the long overload, for int values.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// 构建in的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // Same as the long overload; the strings are passed as they are, without trimming.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// 构建not in的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // The NotContain counterpart of the Contain overloads, with the same handling of null
            // and empty lists.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// 构建not in的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // Same as the int overload, for long values.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// 构建not in的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // Same as the int overload, for string values.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Passes no value list. Instead it sends null, false and aTag to GetWhere's trailing
            // parameters, so the condition carries the text in aTag rather than values.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // Uses an empty column name and ESqlSearchSign.Custom, with aTag passed the same way
            // as in the NotContain tag overload, so the condition's content comes from aTag alone.
            return GetWhere(_tableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }


        /// <summary>
        /// 构建模糊查询的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Trims the value and wraps it in % on both sides, so "  east " becomes "%east%" and
            // matches any value that contains "east". A null aValue throws at Trim.
            string tempValue = "%" + aValue.Trim() + "%";
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, tempValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Passes aTag the same way as the NotContain tag overload, with
            // ESqlSearchSign.NotExists and this table's name.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        /// <summary>
        /// 构建模糊查询的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Wraps the value exactly as GetWhereLike does, so "%east%" here excludes every value
            // that contains "east".
            string tempValue = "%" + aValue.Trim() + "%";
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, tempValue);
        }

        /// <summary>
        /// 构建排序的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Qualifies the sort column with this table's name; a list of these is what
            // GetSelectCommand passes to AppendOrderBy.
            return GetSort(_tableName, aColumnName, aOrder);
        }

        /// <summary>
        /// 构建分组的left sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlGroup GetGroup(string aColumnName)
        {
            // Qualifies the group column with this table's name for the aGroups list of
            // GetSelectCommand.
            return GetGroup(_tableName, aColumnName);
        }

        /// <summary>
        /// 构建SqlColumn
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Returns null rather than an empty array, and GetSelectCommand reads null as "select
            // every column".
            if (aColumnName == null || aColumnName.Length == 0) return null;

            List<SqlColumn> tempResult = new List<SqlColumn>();
            foreach (string xItem in aColumnName)
            {
                // Pairs each name with this table's name, so GetSelectCommand writes it as
                // TableName.Column.
                SqlColumn tempData = GetColumn(_tableName, xItem);
                tempResult.Add(tempData);
            }
            return tempResult.ToArray();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_RegionRpt aData)
        {
            // Binds all thirteen placeholders written by GetInsertCommand and GetReplaceCommand
            // from aData's SqlGet accessors. The names are passed without the @ prefix used in the
            // SQL text.
            base.SetParameter(aComm, "RegionID", aData.SqlGetRegionID());
            base.SetParameter(aComm, "GroupName", aData.SqlGetGroupName());
            base.SetParameter(aComm, "GroupID", aData.SqlGetGroupID());
            base.SetParameter(aComm, "PlanName", aData.SqlGetPlanName());
            base.SetParameter(aComm, "PlanID", aData.SqlGetPlanID());
            base.SetParameter(aComm, "Click", aData.SqlGetClick());
            base.SetParameter(aComm, "Cost", aData.SqlGetCost());
            base.SetParameter(aComm, "Impression", aData.SqlGetImpression());
            base.SetParameter(aComm, "CPC", aData.SqlGetCpc());
            base.SetParameter(aComm, "CTR", aData.SqlGetCtr());
            base.SetParameter(aComm, "ReportDate", aData.SqlGetReportDate());
            base.SetParameter(aComm, "DeviceType", aData.SqlGetDeviceType());
            base.SetParameter(aComm, "LastUpdateTime", aData.SqlGetLastUpdateTime());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_RegionRpt aModel, params string[] aColumns)
        {
            // Binds only the columns named in aColumns, matching the placeholders GetUpdateCommand
            // wrote for the same list. A null aColumns throws at the foreach.
            foreach (string aItem in aColumns)
            {
                // Matching is exact and case-sensitive. A name that is not one of the thirteen
                // columns, such as "click", falls through without binding anything and without
                // raising an error.
                switch (aItem)
                {
                    case "RegionID":
                        base.SetParameter(aComm, "RegionID", aModel.SqlGetRegionID());
                        break;
                    case "GroupName":
                        base.SetParameter(aComm, "GroupName", aModel.SqlGetGroupName());
                        break;
                    case "GroupID":
                        base.SetParameter(aComm, "GroupID", aModel.SqlGetGroupID());
                        break;
                    case "PlanName":
                        base.SetParameter(aComm, "PlanName", aModel.SqlGetPlanName());
                        break;
                    case "PlanID":
                        base.SetParameter(aComm, "PlanID", aModel.SqlGetPlanID());
                        break;
                    case "Click":
                        base.SetParameter(aComm, "Click", aModel.SqlGetClick());
                        break;
                    case "Cost":
                        base.SetParameter(aComm, "Cost", aModel.SqlGetCost());
                        break;
                    case "Impression":
                        base.SetParameter(aComm, "Impression", aModel.SqlGetImpression());
                        break;
                    case "CPC":
                        base.SetParameter(aComm, "CPC", aModel.SqlGetCpc());
                        break;
                    case "CTR":
                        base.SetParameter(aComm, "CTR", aModel.SqlGetCtr());
                        break;
                    case "ReportDate":
                        base.SetParameter(aComm, "ReportDate", aModel.SqlGetReportDate());
                        break;
                    case "DeviceType":
                        base.SetParameter(aComm, "DeviceType", aModel.SqlGetDeviceType());
                        break;
                    case "LastUpdateTime":
                        base.SetParameter(aComm, "LastUpdateTime", aModel.SqlGetLastUpdateTime());
                        break;
                }
            }
        }
    }
}
