using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Report.DataInterface.ReportDB.Basic;
using Report.Model;
using Report.Model.Common;
using Report.Model.ReportDB;
using Report.DataSqlite.Base;
using SqlClauseBuilders;

namespace Report.DataSqlite.ReportDB.Base {
    /// <summary>
    /// 模板创意报告表 (MTemplate) 数据访问: the template table names its columns with an F prefix (FTemIdeaID, FRDate, ...) and its row id IID, as BTemplate reads them.
    /// </summary>
    public class DTemplate : DBasic, ITemplate {
        private readonly string sTable = "";

        public DTemplate() {
            sTable = MTemplate.TableName;
        }

        /// <summary>
        /// When aWhere adds no condition, the statement has no WHERE clause.
        /// </summary>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere) {
            var aSql = new StringBuilder();
            aSql.Append("DELETE FROM [" + sTable + "] ");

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
        /// This deletes by the row id IID.
        /// </summary>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid) {
            var aSql = new StringBuilder();
            aSql.Append("DELETE FROM [" + sTable + "] ");

            var aParam = new List<SQLiteParameter>();

            aSql.Append("WHERE " + "IID" + " = ");
            aSql.Append(":" + "IID" + "");
            aSql.Append(";");
            aParam.Add(new SQLiteParameter {
                ParameterName = "IID",
                Value = aUuid
            });

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            aComm.Parameters.AddRange(aParam.ToArray());
            return aComm;
        }

        /// <summary>
        /// The command carries no parameters; SetParameter fills them before it runs.
        /// </summary>
        public DbCommand GetInsertCommand(DbConnection aConn) {
            var aSql = new StringBuilder();
            aSql.Append("INSERT INTO [" + sTable + "] ");
            aSql.Append("(");
            aSql.Append("FTemplateID");
            aSql.Append(",");
            aSql.Append("FTemIdeaID");
            aSql.Append(",");
            aSql.Append("FTemIdeaDes");
            aSql.Append(",");
            aSql.Append("FPlanID");
            aSql.Append(",");
            aSql.Append("FPlanName");
            aSql.Append(",");
            aSql.Append("FGroupID");
            aSql.Append(",");
            aSql.Append("FGroupName");
            aSql.Append(",");
            aSql.Append("FRDate");
            aSql.Append(",");
            aSql.Append("FRCost");
            aSql.Append(",");
            aSql.Append("FRImpression");
            aSql.Append(",");
            aSql.Append("FRClick");
            aSql.Append(",");
            aSql.Append("FRCpc");
            aSql.Append(",");
            aSql.Append("FRCtr");
            aSql.Append(") ");
            aSql.Append("VALUES (");
            aSql.Append(":" + "FTemplateID" + "");
            aSql.Append(",");
            aSql.Append(":" + "FTemIdeaID" + "");
            aSql.Append(",");
            aSql.Append(":" + "FTemIdeaDes" + "");
            aSql.Append(",");
            aSql.Append(":" + "FPlanID" + "");
            aSql.Append(",");
            aSql.Append(":" + "FPlanName" + "");
            aSql.Append(",");
            aSql.Append(":" + "FGroupID" + "");
            aSql.Append(",");
            aSql.Append(":" + "FGroupName" + "");
            aSql.Append(",");
            aSql.Append(":" + "FRDate" + "");
            aSql.Append(",");
            aSql.Append(":" + "FRCost" + "");
            aSql.Append(",");
            aSql.Append(":" + "FRImpression" + "");
            aSql.Append(",");
            aSql.Append(":" + "FRClick" + "");
            aSql.Append(",");
            aSql.Append(":" + "FRCpc" + "");
            aSql.Append(",");
            aSql.Append(":" + "FRCtr" + "");
            aSql.Append(") ");

            aSql.Append(";");

            DbCommand aComm = new SQLiteCommand();
            aComm.Connection = aConn;
            aComm.CommandText = aSql.ToString();
            return aComm;
        }

        /// <summary>
        /// REPLACE INTO is SQLite's INSERT OR REPLACE: a row conflicting on the table's unique key is deleted and the new row is inserted.
        /// </summary>
        public DbCommand GetReplaceCommand(DbConnection aConn) {
            var aSql = new StringBuilder();
            aSql.Append("REPLACE INTO [" + sTable + "] ");
            aSql.Append("(");
            aSql.Append("FTemplateID");
            aSql.Append(",");
            aSql.Append("FTemIdeaID");
            aSql.Append(",");
            aSql.Append("FTemIdeaDes");
            aSql.Append(",");
            aSql.Append("FPlanID");
            aSql.Append(",");
            aSql.Append("FPlanName");
            aSql.Append(",");
            aSql.Append("FGroupID");
            aSql.Append(",");
            aSql.Append("FGroupName");
            aSql.Append(",");
            aSql.Append("FRDate");
            aSql.Append(",");
            aSql.Append("FRCost");
            aSql.Append(",");
            aSql.Append("FRImpression");
            aSql.Append(",");
            aSql.Append("FRClick");
            aSql.Append(",");
            aSql.Append("FRCpc");
            aSql.Append(",");
            aSql.Append("FRCtr");
            aSql.Append(") ");
            aSql.Append("VALUES (");
            aSql.Append(":" + "FTemplateID" + "");
            aSql.Append(",");
            aSql.Append(":" + "FTemIdeaID" + "");
            aSql.Append(",");
            aSql.Append(":" + "FTemIdeaDes" + "");
            aSql.Append(",");
            aSql.Append(":" + "FPlanID" + "");
            aSql.Append(",");
            aSql.Append(":" + "FPlanName" + "");
            aSql.Append(",");
            aSql.Append(":" + "FGroupID" + "");
            aSql.Append(",");
            aSql.Append(":" + "FGroupName" + "");
            aSql.Append(",");
            aSql.Append(":" + "FRDate" + "");
            aSql.Append(",");
            aSql.Append(":" + "FRCost" + "");
            aSql.Append(",");
            aSql.Append(":" + "FRImpression" + "");
            aSql.Append(",");
            aSql.Append(":" + "FRClick" + "");
            aSql.Append(",");
            aSql.Append(":" + "FRCpc" + "");
            aSql.Append(",");
            aSql.Append(":" + "FRCtr" + "");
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
                aSql.Append("[" + sTable + "].* ");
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

            aSql.Append(" FROM [" + sTable + "] ");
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

            aSql.Append("UPDATE [" + sTable + "] SET ");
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
        /// This updates by the row id IID.
        /// </summary>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns) {
            if (aColumns == null || aColumns.Length == 0) {
                return new SQLiteCommand {Connection = (SQLiteConnection) aConn, CommandText = ";"};
            }

            var aSql = new StringBuilder();
            var aParam = new List<SQLiteParameter>();

            aSql.Append("UPDATE [" + sTable + "] SET ");
            foreach (var _Col in aColumns) {
                aSql.Append(_Col + "=:" + _Col + ",");
            }

            aSql.Remove(aSql.Length - 1, 1);
            aSql.Append(" WHERE " + "IID" + " = ");
            aSql.Append(":" + "IID" + "");
            aSql.Append(";");
            aParam.Add(new SQLiteParameter {
                ParameterName = "IID",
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

        public void SetParameter(DbCommand aComm, MTemplate aData) {
            SetParameter(aComm, "FTemplateID", aData.GetTemplateID());
            SetParameter(aComm, "FTemIdeaID", aData.GetTemIdeaID());
            SetParameter(aComm, "FTemIdeaDes", aData.GetTemIdeaDes());
            SetParameter(aComm, "FPlanID", aData.GetPlanID());
            SetParameter(aComm, "FPlanName", aData.GetPlanName());
            SetParameter(aComm, "FGroupID", aData.GetGroupID());
            SetParameter(aComm, "FGroupName", aData.GetGroupName());
            SetParameter(aComm, "FRDate", aData.GetRDate());
            SetParameter(aComm, "FRCost", aData.GetRCost());
            SetParameter(aComm, "FRImpression", aData.GetRImpression());
            SetParameter(aComm, "FRClick", aData.GetRClick());
            SetParameter(aComm, "FRCpc", aData.GetRCpc());
            SetParameter(aComm, "FRCtr", aData.GetRCtr());
        }

        /// <summary>
        /// Names not in the switch are silently skipped, leaving their parameters unset.
        /// </summary>
        public void SetParameter(DbCommand aComm, MTemplate aModel, params string[] aColumns) {
            foreach (var _s in aColumns) {
                switch (_s) {
                    case "FTemplateID": {
                            SetParameter(aComm, "FTemplateID", aModel.GetTemplateID());
                            break;
                        }

                    case "FTemIdeaID": {
                            SetParameter(aComm, "FTemIdeaID", aModel.GetTemIdeaID());
                            break;
                        }

                    case "FTemIdeaDes": {
                            SetParameter(aComm, "FTemIdeaDes", aModel.GetTemIdeaDes());
                            break;
                        }

                    case "FPlanID": {
                            SetParameter(aComm, "FPlanID", aModel.GetPlanID());
                            break;
                        }

                    case "FPlanName": {
                            SetParameter(aComm, "FPlanName", aModel.GetPlanName());
                            break;
                        }

                    case "FGroupID": {
                            SetParameter(aComm, "FGroupID", aModel.GetGroupID());
                            break;
                        }

                    case "FGroupName": {
                            SetParameter(aComm, "FGroupName", aModel.GetGroupName());
                            break;
                        }

                    case "FRDate": {
                            SetParameter(aComm, "FRDate", aModel.GetRDate());
                            break;
                        }

                    case "FRCost": {
                            SetParameter(aComm, "FRCost", aModel.GetRCost());
                            break;
                        }

                    case "FRImpression": {
                            SetParameter(aComm, "FRImpression", aModel.GetRImpression());
                            break;
                        }

                    case "FRClick": {
                            SetParameter(aComm, "FRClick", aModel.GetRClick());
                            break;
                        }

                    case "FRCpc": {
                            SetParameter(aComm, "FRCpc", aModel.GetRCpc());
                            break;
                        }

                    case "FRCtr": {
                            SetParameter(aComm, "FRCtr", aModel.GetRCtr());
                            break;
                        }

                    default:
                        break;
                }
            }
        }

        #region Select Custom

        /// <summary>
        /// 拼接 rpt 查询语句: the figures of each template idea (FTemIdeaID) summed over the
        /// filter's date range (and per day when fileFilter.IsSingleDay), joined back to one row of
        /// the group for the text columns. The template rows carry no device type.
        /// </summary>
        public DbCommand GetSelectSingleCommand(DbConnection aConn, BaseReportFileFilter fileFilter, List<long> IDs,
            List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
            var aParam = new List<SQLiteParameter>();

            var table = "[" + MTemplate.TableName + "]";

            var sumClick = "SUM(" + table + "." + "FRClick" + ")";
            var sumCost = "SUM(" + table + "." + "FRCost" + ")";
            var sumImpression = "SUM(" + table + "." + "FRImpression" + ")";

            var tmpTable = "[tmpTable]";

            var aSql = new StringBuilder();
            aSql.Append("SELECT ");
            aSql.Append(sumClick + " as " + "FRClick");
            aSql.Append(",");
            aSql.Append(sumCost + " as " + "FRCost");
            aSql.Append(",");
            aSql.Append(sumImpression + " as " + "FRImpression");
            aSql.Append(",");
            // FRCtr is a whole number in the model (the rate times CtrMultiples).
            aSql.Append("CAST(" + sumClick + "*" + MyTools.CtrMultiples.ToString() + " / (" + sumImpression + " + 0.00) AS INTEGER) as " + "FRCtr");
            aSql.Append(",");
            aSql.Append(sumCost + " / (" + sumClick + " + 0.00) as " + "FRCpc");
            aSql.Append(",");
            aSql.Append("MAX(" + table + ".IID) as IID");
            aSql.Append(" ");
            aSql.Append(" FROM " + table + " ");
            var aWhereT = new List<SqlWhere>();

            var aGroupT = new List<SqlGroup>();
            aGroupT.Add(new SqlGroup { ColumnName = "FTemIdeaID", TableName = MTemplate.TableName });
            if (fileFilter.IsSingleDay) {
                aGroupT.Add(new SqlGroup { ColumnName = "FRDate", TableName = MTemplate.TableName });
            }

            aWhereT.Add(GetWhereBetweenAnd(ESqlConnectionSign.And, "FRDate", fileFilter.StartDate, fileFilter.EndDate));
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
            aSqlT.Append(table + ".IID");
            foreach (var _Name in new[] { "FTemplateID", "FTemIdeaID", "FTemIdeaDes", "FPlanID", "FPlanName", "FGroupID", "FGroupName", "FRDate" }) {
                aSqlT.Append("," + table + "." + _Name);
            }
            // The figures come from the summed subquery.
            foreach (var _Name in new[] { "FRCost", "FRImpression", "FRClick", "FRCpc", "FRCtr" }) {
                aSqlT.Append("," + tmpTable + "." + _Name + " as " + _Name);
            }
            aSqlT.Append(" ");
            aSqlT.Append(" FROM " + table + " ");
            aSqlT.Append(" JOIN (" + aSql + ") AS " + tmpTable + " ");
            aSqlT.Append(" ON " + table + ".IID = " + tmpTable + ".IID ");
            // A null or empty IDs list adds no filter, so every template idea is returned.
            if (IDs != null && IDs.Count > 0) {
                var aWhereIDs = new List<SqlWhere>();
                aWhereIDs.Add(GetWhereContain(ESqlConnectionSign.And, "FTemIdeaID", IDs));
                SqlClauseBuilder.AppendWhereClause(aSqlT, aWhereIDs, aParam);
            }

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
