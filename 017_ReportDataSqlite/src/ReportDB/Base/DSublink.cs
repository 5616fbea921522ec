/*
 * Builds SQLite commands for the sublink report table (the table named by MSublinkRpt.TableName)
 * and the condition, sort, group and column descriptors that feed them. Callers take a command
 * from one of the Get…Command methods and then bind row values with the SetParameter overloads;
 * insert and replace commands carry no parameters until that second step. Conditions, groups and
 * sorts built here are turned into SQL text by SqlClauseBuilder, which also collects the parameter
 * objects that each command attaches. GetSelectSingleCommand is the one report query: it sums the
 * metrics per sublink in a subquery, joins them back to one row of the table, and derives CTR and
 * CPC from the sums.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Report.DataInterface.ReportDB.Basic;
using Report.DataSqlite.Base;
using Report.Model;
using Report.Model.Common;
using Report.Model.ReportDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using SqlClauseBuilders;

namespace Report.DataSqlite.ReportDB.Base {
    public class DSublink : DBasic, ISublinkRpt {
        /// <summary>
        /// Table name handed to the inherited where, sort, group, column and MAX helpers; the
        /// constructor sets it to MSublinkRpt.TableName, the same name the command builders read
        /// directly.
        /// </summary>
        private readonly string sTable = "";

        public DSublink() {
            sTable = MSublinkRpt.TableName;
        }

        /// <summary>
        /// The WHERE text comes from SqlClauseBuilder, which adds to aParam any parameters it
        /// writes; these are attached to the command so the statement can run without further
        /// binding.
        /// </summary>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere) {
            var aSql = new StringBuilder();
            aSql.Append("DELETE FROM " + MSublinkRpt.TableName + " ");

            var aParam = new List<SQLiteParameter>();
            SqlClauseBuilder.AppendWhereClause(aSql, aWhere, aParam);

            aSql.Append(";");

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            aComm.Parameters.AddRange(aParam.ToArray());
            return aComm;
        }


        /// <summary>
        /// Matches on SublinkID, not ID, and removes every row with that value. With aUuid 42 the
        /// text is "DELETE FROM &lt;table&gt; WHERE SublinkID = :SublinkID;" and a single parameter
        /// SublinkID=42.
        /// </summary>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid) {
            var aSql = new StringBuilder();
            aSql.Append("DELETE FROM " + MSublinkRpt.TableName + " ");

            var aParam = new List<SQLiteParameter>();

            aSql.Append("WHERE " + "SublinkID" + " = ");
            aSql.Append(":" + "SublinkID" + "");
            aSql.Append(";");
            aParam.Add(new SQLiteParameter {
                ParameterName = "SublinkID",
                Value = aUuid
            });

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            aComm.Parameters.AddRange(aParam.ToArray());
            return aComm;
        }

        /// <summary>
        /// Writes all fourteen columns with a named placeholder each but attaches no parameters, so
        /// the caller must bind them before executing. The full SetParameter overload binds the
        /// thirteen columns other than ID; ID is bound only through the column-list overload with
        /// "ID".
        /// </summary>
        public DbCommand GetInsertCommand(DbConnection aConn) {
            var aSql = new StringBuilder();
            aSql.Append("INSERT INTO " + MSublinkRpt.TableName + " ");
            aSql.Append("(");
            aSql.Append("ID");
            aSql.Append(",");
            aSql.Append("SublinkID");
            aSql.Append(",");
            aSql.Append("Description");
            aSql.Append(",");
            aSql.Append("PlanID");
            aSql.Append(",");
            aSql.Append("PlanName");
            aSql.Append(",");
            aSql.Append("GroupID");
            aSql.Append(",");
            aSql.Append("GroupName");
            aSql.Append(",");
            aSql.Append("RDate");
            aSql.Append(",");
            aSql.Append("RType");
            aSql.Append(",");
            aSql.Append("RCost");
            aSql.Append(",");
            aSql.Append("RImpression");
            aSql.Append(",");
            aSql.Append("RClick");
            aSql.Append(",");
            aSql.Append("RCpc");
            aSql.Append(",");
            aSql.Append("RCtr");
            aSql.Append(") ");
            aSql.Append("VALUES (");
            // Placeholder order must match the column list above one for one; adding a column
            // means adding it in both lists and in both SetParameter overloads.
            aSql.Append(":" + "ID" + "");
            aSql.Append(",");
            aSql.Append(":" + "SublinkID" + "");
            aSql.Append(",");
            aSql.Append(":" + "Description" + "");
            aSql.Append(",");
            aSql.Append(":" + "PlanID" + "");
            aSql.Append(",");
            aSql.Append(":" + "PlanName" + "");
            aSql.Append(",");
            aSql.Append(":" + "GroupID" + "");
            aSql.Append(",");
            aSql.Append(":" + "GroupName" + "");
            aSql.Append(",");
            aSql.Append(":" + "RDate" + "");
            aSql.Append(",");
            aSql.Append(":" + "RType" + "");
            aSql.Append(",");
            aSql.Append(":" + "RCost" + "");
            aSql.Append(",");
            aSql.Append(":" + "RImpression" + "");
            aSql.Append(",");
            aSql.Append(":" + "RClick" + "");
            aSql.Append(",");
            aSql.Append(":" + "RCpc" + "");
            aSql.Append(",");
            aSql.Append(":" + "RCtr" + "");
            aSql.Append(") ");

            aSql.Append(";");

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            return aComm;
        }

        /// <summary>
        /// Same column and placeholder list as the insert, but SQLite's REPLACE first deletes any
        /// row that would break a uniqueness constraint and then inserts, so it serves as
        /// insert-or-overwrite. Parameters are bound afterwards in the same way as for the insert.
        /// </summary>
        public DbCommand GetReplaceCommand(DbConnection aConn) {
            var aSql = new StringBuilder();
            aSql.Append("REPLACE INTO " + MSublinkRpt.TableName + " ");
            aSql.Append("(");
            aSql.Append("ID");
            aSql.Append(",");
            aSql.Append("SublinkID");
            aSql.Append(",");
            aSql.Append("Description");
            aSql.Append(",");
            aSql.Append("PlanID");
            aSql.Append(",");
            aSql.Append("PlanName");
            aSql.Append(",");
            aSql.Append("GroupID");
            aSql.Append(",");
            aSql.Append("GroupName");
            aSql.Append(",");
            aSql.Append("RDate");
            aSql.Append(",");
            aSql.Append("RType");
            aSql.Append(",");
            aSql.Append("RCost");
            aSql.Append(",");
            aSql.Append("RImpression");
            aSql.Append(",");
            aSql.Append("RClick");
            aSql.Append(",");
            aSql.Append("RCpc");
            aSql.Append(",");
            aSql.Append("RCtr");
            aSql.Append(") ");
            aSql.Append("VALUES (");
            aSql.Append(":" + "ID" + "");
            aSql.Append(",");
            aSql.Append(":" + "SublinkID" + "");
            aSql.Append(",");
            aSql.Append(":" + "Description" + "");
            aSql.Append(",");
            aSql.Append(":" + "PlanID" + "");
            aSql.Append(",");
            aSql.Append(":" + "PlanName" + "");
            aSql.Append(",");
            aSql.Append(":" + "GroupID" + "");
            aSql.Append(",");
            aSql.Append(":" + "GroupName" + "");
            aSql.Append(",");
            aSql.Append(":" + "RDate" + "");
            aSql.Append(",");
            aSql.Append(":" + "RType" + "");
            aSql.Append(",");
            aSql.Append(":" + "RCost" + "");
            aSql.Append(",");
            aSql.Append(":" + "RImpression" + "");
            aSql.Append(",");
            aSql.Append(":" + "RClick" + "");
            aSql.Append(",");
            aSql.Append(":" + "RCpc" + "");
            aSql.Append(",");
            aSql.Append(":" + "RCtr" + "");
            aSql.Append(") ");

            aSql.Append(";");

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();

            return aComm;
        }

        /// <summary>
        /// With no columns it selects table.* (GetColumns returns null for an empty name list,
        /// which lands here); otherwise each column is written as given, prefixed with its table
        /// when TableName is set.
        /// </summary>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            params SqlColumn[] aColumns) {
            var aSql = new StringBuilder();
            var aParam = new List<SQLiteParameter>();

            aSql.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0) {
                aSql.Append(MSublinkRpt.TableName + ".* ");
            } else {
                foreach (var _Col in aColumns) {
                    if (string.IsNullOrEmpty(_Col.TableName)) {
                        aSql.Append(_Col.ColumnName + ",");
                    } else {
                        aSql.Append(_Col.TableName + "." + _Col.ColumnName + ",");
                    }
                }

                // Drops the comma left after the last column, e.g. "SELECT t.RCost,t.RClick,"
                // becomes "SELECT t.RCost,t.RClick".
                aSql.Remove(aSql.Length - 1, 1);
            }

            aSql.Append(" FROM " + MSublinkRpt.TableName + " ");
            SqlClauseBuilder.AppendWhereClause(aSql, aWhere, aParam);
            // GROUP BY is appended before ORDER BY, as SQLite requires when both sorts and groups
            // are given.
            SqlClauseBuilder.AppendGroupByClause(aSql, aGroups);
            SqlClauseBuilder.AppendOrderByClause(aSql, aSorts);

            aSql.Append(";");

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            aComm.Parameters.AddRange(aParam.ToArray());
            return aComm;
        }

        /// <summary>
        /// Only the WHERE parameters are attached here; the SET placeholders are named after the
        /// columns (RCost=:RCost) and must be bound afterwards, typically with SetParameter(aComm,
        /// model, sameColumns).
        /// </summary>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns) {
            // With nothing to set, a command whose text is just ";" is returned, so callers still
            // get a command object rather than malformed SQL.
            if (aColumns == null || aColumns.Length == 0) {
                return new SQLiteCommand {Connection = (SQLiteConnection) aConn, CommandText = ";"};
            }

            var aSql = new StringBuilder();
            var aParam = new List<SQLiteParameter>();

            aSql.Append("UPDATE " + MSublinkRpt.TableName + " SET ");
            foreach (var _Col in aColumns) {
                aSql.Append(_Col + "=:" + _Col + ",");
            }

            // Removes the trailing comma of the SET list, e.g. "SET RCost=:RCost,RClick=:RClick,"
            // loses its final comma before the WHERE clause.
            aSql.Remove(aSql.Length - 1, 1);
            SqlClauseBuilder.AppendWhereClause(aSql, aWhere, aParam);
            aSql.Append(";");

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            aComm.Parameters.AddRange(aParam.ToArray());
            return aComm;
        }

        /// <summary>
        /// Unlike the keyed delete, which matches SublinkID, this overload matches the ID column.
        /// With aUuid 7 and columns RCost, RClick the text is "UPDATE &lt;table&gt; SET
        /// RCost=:RCost,RClick=:RClick WHERE ID = :ID;" with only ID=7 attached.
        /// </summary>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns) {
            if (aColumns == null || aColumns.Length == 0) {
                return new SQLiteCommand {Connection = (SQLiteConnection) aConn, CommandText = ";"};
            }

            var aSql = new StringBuilder();
            var aParam = new List<SQLiteParameter>();

            aSql.Append("UPDATE " + MSublinkRpt.TableName + " SET ");
            foreach (var _Col in aColumns) {
                aSql.Append(_Col + "=:" + _Col + ",");
            }

            aSql.Remove(aSql.Length - 1, 1);
            aSql.Append(" WHERE " + "ID" + " = ");
            aSql.Append(":" + "ID" + "");
            aSql.Append(";");
            aParam.Add(new SQLiteParameter {
                ParameterName = "ID",
                Value = aUuid
            });

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            aComm.Parameters.AddRange(aParam.ToArray());
            return aComm;
        }

        /// <summary>
        /// The column name is placed into the SQL text as given, so it must be a real column of
        /// this table; the scalar result is converted by MyConvert.ToLong.
        /// </summary>
        public long GetMax(DbConnection aConn, string aColumn) {
            var sSql = string.Format("SELECT MAX({0}) FROM {1}", aColumn, sTable);
            return MyConvert.ToLong(ExecuteScalar(aConn, sSql));
        }

        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue) {
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
        }

        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue) {
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
        }

        /// <summary>
        /// Each BetweenAnd overload packs its two bounds into a two-element array, left bound
        /// first, which GetWhere receives as the condition value.
        /// </summary>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight) {
            var aValue = new[] {aLeft, aRight};
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft,
            string aRight) {
            var aValue = new[] {aLeft, aRight};
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight) {
            var aValue = new[] {aLeft, aRight};
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight) {
            var aValue = new[] {aLeft, aRight};
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight) {
            // The left bound keeps its time, while the right bound takes the whole of its day.
            var aValue = new[] { SqlClauseBuilder.FormatDateTimeValue(aLeft), SqlClauseBuilder.FormatDateValue(aRight) };
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        /// <summary>
        /// The list is copied into an array for GetWhere; a null list throws at ToArray before any
        /// condition is built.
        /// </summary>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue) {
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue) {
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue) {
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue) {
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue) {
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue) {
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// No column and no value are passed; the condition text comes from aTag alone.
        /// </summary>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag) {
            return GetWhere(sTable, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        /// <summary>
        /// Trims the input and wraps it in wildcards so it matches anywhere in the column: "  abc "
        /// becomes "%abc%". A null aValue throws at Trim.
        /// </summary>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue) {
            var aV = "%" + aValue.Trim() + "%";
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.Like, aV);
        }

        /// <summary>
        /// Passes a null value; the subquery or condition for NOT EXISTS is supplied through aTag.
        /// </summary>
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag) {
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        /// <summary>
        /// Same wildcard wrapping as GetWhereLike, with the negated comparison.
        /// </summary>
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue) {
            var aV = "%" + aValue.Trim() + "%";
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, aV);
        }

        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder) {
            return GetSort(sTable, aColumnName, aOrder);
        }

        public SqlGroup GetGroup(string aColumnName) {
            return GetGroup(sTable, aColumnName);
        }

        /// <summary>
        /// Returns null rather than an empty array when no names are given, so that
        /// GetSelectCommand falls back to selecting every column of the table.
        /// </summary>
        public SqlColumn[] GetColumns(params string[] aColumnName) {
            if (aColumnName == null || aColumnName.Length == 0) {
                return null;
            } else {
                var aResult = new List<SqlColumn>();
                foreach (var _Str in aColumnName) {
                    var aS = GetColumn(sTable, _Str);
                    aResult.Add(aS);
                }

                return aResult.ToArray();
            }
        }

        /// <summary>
        /// Binds thirteen named values from the model, every column of the insert list except ID.
        /// </summary>
        public void SetParameter(DbCommand aComm, MSublinkRpt aData) {
            SetParameter(aComm, "SublinkID", aData.GetSublinkID());
            SetParameter(aComm, "Description", aData.GetDescription());
            SetParameter(aComm, "PlanID", aData.GetPlanID());
            SetParameter(aComm, "PlanName", aData.GetPlanName());
            SetParameter(aComm, "GroupID", aData.GetGroupID());
            SetParameter(aComm, "GroupName", aData.GetGroupName());
            SetParameter(aComm, "RDate", aData.GetRDate());
            SetParameter(aComm, "RType", aData.GetRType());
            SetParameter(aComm, "RCost", aData.GetRCost());
            SetParameter(aComm, "RImpression", aData.GetRImpression());
            SetParameter(aComm, "RClick", aData.GetRClick());
            SetParameter(aComm, "RCpc", aData.GetRCpc());
            SetParameter(aComm, "RCtr", aData.GetRCtr());
        }

        /// <summary>
        /// Binds only the named columns, in any order; a name that matches no case falls through to
        /// default and binds nothing, so a misspelt column leaves its placeholder unbound.
        /// </summary>
        public void SetParameter(DbCommand aComm, MSublinkRpt aModel, params string[] aColumns) {
            foreach (var _s in aColumns) {
                switch (_s) {
                    case "ID": {
                            SetParameter(aComm, "ID", aModel.GetID());
                            break;
                        }

                    case "SublinkID": {
                            SetParameter(aComm, "SublinkID", aModel.GetSublinkID());
                            break;
                        }

                    case "Description": {
                            SetParameter(aComm, "Description", aModel.GetDescription());
                            break;
                        }

                    case "PlanID": {
                            SetParameter(aComm, "PlanID", aModel.GetPlanID());
                            break;
                        }

                    case "PlanName": {
                            SetParameter(aComm, "PlanName", aModel.GetPlanName());
                            break;
                        }

                    case "GroupID": {
                            SetParameter(aComm, "GroupID", aModel.GetGroupID());
                            break;
                        }

                    case "GroupName": {
                            SetParameter(aComm, "GroupName", aModel.GetGroupName());
                            break;
                        }

                    case "RDate": {
                            SetParameter(aComm, "RDate", aModel.GetRDate());
                            break;
                        }

                    case "RType": {
                            SetParameter(aComm, "RType", aModel.GetRType());
                            break;
                        }

                    case "RCost": {
                            SetParameter(aComm, "RCost", aModel.GetRCost());
                            break;
                        }

                    case "RImpression": {
                            SetParameter(aComm, "RImpression", aModel.GetRImpression());
                            break;
                        }

                    case "RClick": {
                            SetParameter(aComm, "RClick", aModel.GetRClick());
                            break;
                        }

                    case "RCpc": {
                            SetParameter(aComm, "RCpc", aModel.GetRCpc());
                            break;
                        }

                    case "RCtr": {
                            SetParameter(aComm, "RCtr", aModel.GetRCtr());
                            break;
                        }


                    default:
                        break;
                }
            }
        }

        # region Select Custom

        /// <summary>
        /// 拼接 rpt 查询语句
        /// </summary>
        public DbCommand GetSelectSingleCommand(DbConnection aConn, BaseReportFileFilter fileFilter, List<long> IDs,
            List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
            // Only the inner query's WHERE clause adds parameters here; they are attached to the
            // outer command because the inner SQL is embedded in its text.
            var aParam = new List<SQLiteParameter>();

            // Bracketed so the name is quoted wherever it appears in this query; the custom-column
            // branch below brackets its table names to match.
            var table = "[" + MSublinkRpt.TableName + "]";

            var sumClick = "SUM(" + table + "." + "RClick" + ")";
            var sumCost = "SUM(" + table + "." + "RCost" + ")";
            var sumImpression = "SUM(" + table + "." + "RImpression" + ")";

            // Alias of the aggregated subquery; the summed metrics are read through it in the
            // outer select.
            var tmpTable = "[tmpTable]";

            var aSql = new StringBuilder();
            aSql.Append("SELECT ");
            aSql.Append(sumClick + " as " + "RClick");
            aSql.Append(",");
            aSql.Append(sumCost + " as " + "RCost");
            aSql.Append(",");
            aSql.Append(sumImpression + " as " + "RImpression");
            aSql.Append(",");
            // Adding 0.00 makes the divisor a real number, so SQLite does not truncate with
            // integer division: 3 clicks over 200 impressions give 3*multiplier/200.00 with the
            // fraction kept.
            aSql.Append(sumClick + "*" + MyTools.CtrMultiples.ToString() + " / (" + sumImpression + " + 0.00) as " + "RCtr");
            aSql.Append(",");
            // SQLite returns NULL for division by zero, so a group with no clicks gets a NULL
            // RCpc.
            aSql.Append(sumCost + " / " + sumClick + " as " + "RCpc");
            aSql.Append(",");
            // ID is not aggregated; SQLite takes it from one row of each group, and the outer join
            // uses it to pick that row for the descriptive columns.
            aSql.Append("ID");
            aSql.Append(" ");
            aSql.Append(" FROM " + table + " ");
            var aWhereT = new List<SqlWhere>();

            // Groups by SublinkID, so each sublink yields one summed row; a single-day filter adds
            // RDate so the sums split per day.
            var aGroupT = new List<SqlGroup>();
            var aGroupT1 = new SqlGroup();
            aGroupT1.ColumnName = "SublinkID";
            aGroupT1.TableName = MSublinkRpt.TableName;
            aGroupT.Add(aGroupT1);

            if (fileFilter.IsSingleDay) {
                var aGroupT2 = new SqlGroup();
                aGroupT2.ColumnName = "RDate";
                aGroupT2.TableName = MSublinkRpt.TableName;
                aGroupT.Add(aGroupT2);
            }

            // A new instance is used only for its where builders, which target the same table
            // name.
            ISublinkRpt bl = new DSublink();
            // 查询当天计划，忽略时间
            if (fileFilter.StartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                var aWhereT1 = bl.GetWhereEqual(ESqlConnectionSign.And, "RDate", "[CURRENT_TIMESTAMP]");
                aWhereT.Add(aWhereT1);
            } else {
                // When the range ends today, today's rows are matched by an equal condition joined
                // with OR, and the range end moves to yesterday. Example: start three days ago,
                // end today gives RDate equal to the today value OR RDate between start and
                // yesterday's end of day.
                var eDate = fileFilter.EndDate;
                if (fileFilter.EndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                    var aWhereT0 = bl.GetWhereEqual(ESqlConnectionSign.OR, "RDate", "[CURRENT_TIMESTAMP]");
                    aWhereT.Add(aWhereT0);
                    eDate = DateTime.Now.AddDays(-1);
                }

                // The DateTime overload formats the left bound as a date-time and the right bound
                // as the end of its day.
                var aWhereT2 = bl.GetWhereBetweenAnd(ESqlConnectionSign.OR, "RDate", fileFilter.StartDate, eDate);
                aWhereT.Add(aWhereT2);
            }

            // Filters by device type only when the filter is not "all"; the enum is stored in
            // RType as its integer value.
            if (fileFilter.DeviceType != DeviceType.all) {
                var aWhereT2 = bl.GetWhereEqual(ESqlConnectionSign.And, "RType", (int)fileFilter.DeviceType);
                aWhereT.Add(aWhereT2);
            }

            // The inner query now reads SELECT sums, ID FROM table WHERE … GROUP BY SublinkID[,
            // RDate].
            SqlClauseBuilder.AppendWhereClause(aSql, aWhereT, aParam);
            SqlClauseBuilder.AppendGroupByClause(aSql, aGroupT);


            // The outer query joins the table to the aggregated rows so each result carries one
            // row's descriptive columns with the group's summed and derived metrics.
            var aSqlT = new StringBuilder();
            aSqlT.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0) {
                // Each branch leaves a trailing comma on purpose, because the fixed column list
                // follows it. The key columns are named one by one: with table.* the row's own
                // RCost, RClick, ... would come first and be read in place of the sums below.
                aSqlT.Append(table + ".ID," + table + ".SublinkID," + table + ".PlanID," + table + ".GroupID,");
            } else {
                // Caller columns are copied as given, qualified with a bracketed table name when
                // one is set; the trailing comma is again followed by the fixed list.
                foreach (var _Col in aColumns) {
                    if (string.IsNullOrEmpty(_Col.TableName)) {
                        aSqlT.Append(_Col.ColumnName + ",");
                    } else {
                        aSqlT.Append("[" + _Col.TableName + "]." + _Col.ColumnName + ",");
                    }
                }
            }

            // These names are left unqualified: the subquery exposes only ID and the five metric
            // aliases, so they resolve to the base table without ambiguity.
            aSqlT.Append("RDate");
            aSqlT.Append(",");
            aSqlT.Append("PlanName");
            aSqlT.Append(",");
            aSqlT.Append("GroupName");
            aSqlT.Append(",");
            aSqlT.Append("Description");
            aSqlT.Append(",");
            aSqlT.Append("RType");
            aSqlT.Append(",");
            aSqlT.Append(tmpTable + "." + "RCost" + " as " + "RCost");
            aSqlT.Append(",");
            aSqlT.Append(tmpTable + "." + "RImpression" + " as " + "RImpression");
            aSqlT.Append(",");
            aSqlT.Append(tmpTable + "." + "RClick" + " as " + "RClick");
            aSqlT.Append(",");
            aSqlT.Append(tmpTable + "." + "RCpc" + " as " + "RCpc");
            aSqlT.Append(",");
            aSqlT.Append(tmpTable + "." + "RCtr" + " as " + "RCtr");
            aSqlT.Append(" ");
            // Inner join: a table row appears only if its ID was the one chosen for some group in
            // the subquery.
            aSqlT.Append(" FROM " + table + " ");
            aSqlT.Append(" JOIN (" + aSql + ") AS " + tmpTable + " ");
            aSqlT.Append(" ON " + table + ".ID = " + tmpTable + ".ID ");
            // A null or empty IDs list applies no sublink filter. The IDs are written into the
            // text, not bound: one ID gives "WHERE SublinkID == 5" (SQLite accepts == as
            // equality), several give "WHERE SublinkID IN (5,9)".
            if (IDs != null && IDs.Count > 0) {
                if (IDs.Count == 1) {
                    aSqlT.Append(" WHERE " + "SublinkID" + " == " + IDs[0].ToString());
                } else {
                    var sTIDs = string.Empty;
                    for (var i0 = 0; i0 < IDs.Count; i0++) {
                        sTIDs += IDs[i0].ToString();
                        if (i0 < IDs.Count - 1)
                            sTIDs += ",";
                    }

                    aSqlT.Append(" WHERE " + "SublinkID" + " IN (" + sTIDs + ")");
                }
            }


            // Sorting applies to the outer, joined rows.
            SqlClauseBuilder.AppendOrderByClause(aSqlT, aSorts);

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSqlT.ToString();
            aComm.Parameters.AddRange(aParam.ToArray());
            return aComm;
        }

        #endregion
    }
}
