using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Report.DataInterface.ReportDB.Basic;
using Report.DataSqlite.Base;
using Report.Model;
using Report.Model.Common;
using Report.Model.ReportDB;
using SqlClauseBuilders;

namespace Report.DataSqlite.ReportDB.Base {
    /// <summary>
    /// 地域报告表 (MAccountRegion) 数据访问
    /// </summary>
    public class DAccountRegion : DBasic, IAccountRegion {
        private readonly string sTable = "";

        public DAccountRegion() {
            sTable = MAccountRegion.TableName;
        }

        /// <summary>
        /// When aWhere adds no condition, the statement has no WHERE clause.
        /// </summary>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere) {
            var aSql = new StringBuilder();
            aSql.Append("DELETE FROM [" + MAccountRegion.TableName + "] ");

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
        /// This deletes by RegionID, so every row of that item is removed, one for each date and type.
        /// </summary>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid) {
            var aSql = new StringBuilder();
            aSql.Append("DELETE FROM [" + MAccountRegion.TableName + "] ");

            var aParam = new List<SQLiteParameter>();

            aSql.Append("WHERE " + "RegionID" + " = ");
            aSql.Append(":" + "RegionID" + "");
            aSql.Append(";");
            aParam.Add(new SQLiteParameter {
                ParameterName = "RegionID",
                Value = aUuid
            });

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            aComm.Parameters.AddRange(aParam.ToArray());
            return aComm;
        }

        /// <summary>
        /// ID is left to SQLite (an alias of the row id), so the command names every other column.
        /// The command carries no parameters; SetParameter fills them before it runs.
        /// </summary>
        public DbCommand GetInsertCommand(DbConnection aConn) {
            var aSql = new StringBuilder();
            aSql.Append("INSERT INTO [" + MAccountRegion.TableName + "] ");
            aSql.Append("(");
            aSql.Append("RegionID");
            aSql.Append(",");
            aSql.Append("RegionName");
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
            aSql.Append("RCtr");
            aSql.Append(",");
            aSql.Append("RCpc");
            aSql.Append(") ");
            aSql.Append("VALUES (");
            aSql.Append(":" + "RegionID" + "");
            aSql.Append(",");
            aSql.Append(":" + "RegionName" + "");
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
            aSql.Append(":" + "RCtr" + "");
            aSql.Append(",");
            aSql.Append(":" + "RCpc" + "");
            aSql.Append(") ");

            aSql.Append(";");

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            return aComm;
        }

        /// <summary>
        /// REPLACE INTO is SQLite's INSERT OR REPLACE: a row conflicting on the unique key
        /// (RegionID, PlanID, GroupID, RDate, RType) is deleted and the new row is inserted.
        /// </summary>
        public DbCommand GetReplaceCommand(DbConnection aConn) {
            var aSql = new StringBuilder();
            aSql.Append("REPLACE INTO [" + MAccountRegion.TableName + "] ");
            aSql.Append("(");
            aSql.Append("RegionID");
            aSql.Append(",");
            aSql.Append("RegionName");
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
            aSql.Append("RCtr");
            aSql.Append(",");
            aSql.Append("RCpc");
            aSql.Append(") ");
            aSql.Append("VALUES (");
            aSql.Append(":" + "RegionID" + "");
            aSql.Append(",");
            aSql.Append(":" + "RegionName" + "");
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
            aSql.Append(":" + "RCtr" + "");
            aSql.Append(",");
            aSql.Append(":" + "RCpc" + "");
            aSql.Append(") ");

            aSql.Append(";");

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            return aComm;
        }

        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            params SqlColumn[] aColumns) {
            var aSql = new StringBuilder();
            var aParam = new List<SQLiteParameter>();

            aSql.Append("SELECT ");
            // A null or empty column list selects every column of the table.
            if (aColumns == null || aColumns.Length == 0) {
                aSql.Append("[" + MAccountRegion.TableName + "].* ");
            } else {
                foreach (var _Col in aColumns) {
                    if (string.IsNullOrEmpty(_Col.TableName)) {
                        aSql.Append(_Col.ColumnName + ",");
                    } else {
                        aSql.Append("[" + _Col.TableName + "]." + _Col.ColumnName + ",");
                    }
                }

                aSql.Remove(aSql.Length - 1, 1);
            }

            aSql.Append(" FROM [" + MAccountRegion.TableName + "] ");
            SqlClauseBuilder.AppendWhereClause(aSql, aWhere, aParam);
            // GROUP BY must come before ORDER BY in SQL.
            SqlClauseBuilder.AppendGroupByClause(aSql, aGroups);
            SqlClauseBuilder.AppendOrderByClause(aSql, aSorts);

            aSql.Append(";");

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            aComm.Parameters.AddRange(aParam.ToArray());
            return aComm;
        }

        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns) {
            // With no columns, a command with a lone ";" is returned. Running it changes nothing.
            if (aColumns == null || aColumns.Length == 0) {
                return new SQLiteCommand {Connection = (SQLiteConnection) aConn, CommandText = ";"};
            }

            var aSql = new StringBuilder();
            var aParam = new List<SQLiteParameter>();

            aSql.Append("UPDATE [" + MAccountRegion.TableName + "] SET ");
            foreach (var _Col in aColumns) {
                aSql.Append(_Col + "=:" + _Col + ",");
            }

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
        /// This updates by the row ID.
        /// </summary>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns) {
            if (aColumns == null || aColumns.Length == 0) {
                return new SQLiteCommand {Connection = (SQLiteConnection) aConn, CommandText = ";"};
            }

            var aSql = new StringBuilder();
            var aParam = new List<SQLiteParameter>();

            aSql.Append("UPDATE [" + MAccountRegion.TableName + "] SET ");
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

        public long GetMax(DbConnection aConn, string aColumn) {
            // The column name is inserted into the SQL text unquoted, as identifiers cannot be bound.
            var sSql = string.Format("SELECT MAX({0}) FROM [{1}]", aColumn, sTable);
            return MyConvert.ToLong(ExecuteScalar(aConn, sSql));
        }

        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue) {
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
        }

        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue) {
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight) {
            var aValue = new[] {aLeft, aRight};
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight) {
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
            // Both bounds are text in the form the dates are stored in; the right bound takes the
            // whole of its last day.
            var aValue = new[] { SqlClauseBuilder.FormatDateTimeValue(aLeft.Date), SqlClauseBuilder.FormatDateValue(aRight) };
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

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

        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag) {
            // An empty column name is passed, so aTag supplies the whole condition text.
            return GetWhere(sTable, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue) {
            var aV = "%" + aValue.Trim() + "%";
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.Like, aV);
        }

        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag) {
            return GetWhere(sTable, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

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
        /// This returns null rather than an empty array when no names are given.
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
        /// ID is not set here; insert and replace leave it to SQLite.
        /// </summary>
        public void SetParameter(DbCommand aComm, MAccountRegion aData) {
            SetParameter(aComm, "RegionID", aData.GetRegionID());
            SetParameter(aComm, "RegionName", aData.GetRegionName());
            SetParameter(aComm, "PlanID", aData.GetPlanID());
            SetParameter(aComm, "PlanName", aData.GetPlanName());
            SetParameter(aComm, "GroupID", aData.GetGroupID());
            SetParameter(aComm, "GroupName", aData.GetGroupName());
            SetParameter(aComm, "RDate", aData.GetRDate());
            SetParameter(aComm, "RType", aData.GetRType());
            SetParameter(aComm, "RCost", aData.GetRCost());
            SetParameter(aComm, "RImpression", aData.GetRImpression());
            SetParameter(aComm, "RClick", aData.GetRClick());
            SetParameter(aComm, "RCtr", aData.GetRCtr());
            SetParameter(aComm, "RCpc", aData.GetRCpc());
        }

        /// <summary>
        /// Names not in the switch are silently skipped, leaving their parameters unset.
        /// </summary>
        public void SetParameter(DbCommand aComm, MAccountRegion aModel, params string[] aColumns) {
            foreach (var _s in aColumns) {
                switch (_s) {
                    case "ID": {
                            SetParameter(aComm, "ID", aModel.GetID());
                            break;
                        }

                    case "RegionID": {
                            SetParameter(aComm, "RegionID", aModel.GetRegionID());
                            break;
                        }

                    case "RegionName": {
                            SetParameter(aComm, "RegionName", aModel.GetRegionName());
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

                    case "RCtr": {
                            SetParameter(aComm, "RCtr", aModel.GetRCtr());
                            break;
                        }

                    case "RCpc": {
                            SetParameter(aComm, "RCpc", aModel.GetRCpc());
                            break;
                        }

                    default:
                        break;
                }
            }
        }

        #region Select Custom

        /// <summary>
        /// 拼接 rpt 查询语句: the figures of each RegionID summed over the filter's date range (and
        /// per day when fileFilter.IsSingleDay), joined back to one row of the group for the text
        /// columns.
        /// </summary>
        public DbCommand GetSelectSingleCommand(DbConnection aConn, BaseReportFileFilter fileFilter, List<long> IDs,
            List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
            var aParam = new List<SQLiteParameter>();

            var table = "[" + MAccountRegion.TableName + "]";

            var sumClick = "SUM(" + table + "." + "RClick" + ")";
            var sumCost = "SUM(" + table + "." + "RCost" + ")";
            var sumImpression = "SUM(" + table + "." + "RImpression" + ")";

            var tmpTable = "[tmpTable]";

            var aSql = new StringBuilder();
            aSql.Append("SELECT ");
            aSql.Append(sumClick + " as " + "RClick");
            aSql.Append(",");
            aSql.Append(sumCost + " as " + "RCost");
            aSql.Append(",");
            aSql.Append(sumImpression + " as " + "RImpression");
            aSql.Append(",");
            // RCtr is a whole number in the model (the rate times CtrMultiples), so the real
            // quotient is cut to an integer. With no impressions it is NULL.
            aSql.Append("CAST(" + sumClick + "*" + MyTools.CtrMultiples.ToString() + " / (" + sumImpression + " + 0.00) AS INTEGER) as " + "RCtr");
            aSql.Append(",");
            aSql.Append(sumCost + " / (" + sumClick + " + 0.00) as " + "RCpc");
            aSql.Append(",");
            // ID is neither aggregated nor grouped, so SQLite takes it from one row of each group;
            // the outer query joins on it to read the text columns.
            aSql.Append("MAX(" + table + ".ID) as ID");
            aSql.Append(" ");
            aSql.Append(" FROM " + table + " ");
            var aWhereT = new List<SqlWhere>();

            var aGroupT = new List<SqlGroup>();
            var aGroupT1 = new SqlGroup();
            aGroupT1.ColumnName = "RegionID";
            aGroupT1.TableName = MAccountRegion.TableName;
            aGroupT.Add(aGroupT1);

            // For a single-day report RDate is added to the grouping, which gives one row per item
            // per date instead of one per item.
            if (fileFilter.IsSingleDay) {
                var aGroupT2 = new SqlGroup();
                aGroupT2.ColumnName = "RDate";
                aGroupT2.TableName = MAccountRegion.TableName;
                aGroupT.Add(aGroupT2);
            }

            var aWhereT2 = GetWhereBetweenAnd(ESqlConnectionSign.And, "RDate", fileFilter.StartDate, fileFilter.EndDate);
            aWhereT.Add(aWhereT2);

            // Filtering by RType happens only for a specific device type. The all-devices value
            // adds no condition.
            if (fileFilter.DeviceType != DeviceType.all) {
                var aWhereT3 = GetWhereEqual(ESqlConnectionSign.And, "RType", (int)fileFilter.DeviceType);
                aWhereT.Add(aWhereT3);
            }
            if (aWhere != null) {
                aWhereT.AddRange(aWhere);
            }

            SqlClauseBuilder.AppendWhereClause(aSql, aWhereT, aParam);
            SqlClauseBuilder.AppendGroupByClause(aSql, aGroupT);

            var aSqlT = new StringBuilder();
            aSqlT.Append("SELECT ");
            if (aColumns != null && aColumns.Length > 0) {
                foreach (var _Col in aColumns) {
                    if (string.IsNullOrEmpty(_Col.TableName)) {
                        aSqlT.Append(_Col.ColumnName + ",");
                    } else {
                        aSqlT.Append("[" + _Col.TableName + "]." + _Col.ColumnName + ",");
                    }
                }
            }
            aSqlT.Append(table + ".ID");
            aSqlT.Append(",");
            aSqlT.Append(table + ".RegionID");
            aSqlT.Append(",");
            aSqlT.Append(table + ".RegionName");
            aSqlT.Append(",");
            aSqlT.Append(table + ".PlanID");
            aSqlT.Append(",");
            aSqlT.Append(table + ".PlanName");
            aSqlT.Append(",");
            aSqlT.Append(table + ".GroupID");
            aSqlT.Append(",");
            aSqlT.Append(table + ".GroupName");
            aSqlT.Append(",");
            aSqlT.Append(table + ".RDate");
            aSqlT.Append(",");
            aSqlT.Append(table + ".RType");
            aSqlT.Append(",");
            // The figures come from the summed subquery.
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
            aSqlT.Append(" FROM " + table + " ");
            aSqlT.Append(" JOIN (" + aSql + ") AS " + tmpTable + " ");
            aSqlT.Append(" ON " + table + ".ID = " + tmpTable + ".ID ");
            // A null or empty IDs list adds no filter, so every item is returned.
            if (IDs != null && IDs.Count > 0) {
                var aWhereIDs = new List<SqlWhere>();
                aWhereIDs.Add(GetWhereContain(ESqlConnectionSign.And, "RegionID", IDs));
                SqlClauseBuilder.AppendWhereClause(aSqlT, aWhereIDs, aParam);
            }

            // ORDER BY is applied to the outer query; a sort without a table name (or with
            // "tableprimary") sorts by the summed figures.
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
