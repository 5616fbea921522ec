using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Report.DataInterface.ReportDB.Basic;
using Report.Model.ReportDB.Base;
using Report.DataSqlite.Base;
using SqlClauseBuilders;

namespace Report.DataSqlite.ReportDB.Base {
    /// <summary>
    /// 关键词质量度表 (MQuality) 数据访问
    /// </summary>
    public class DQuality : DBasic, IQuality {
        private readonly string sTable = "";

        public DQuality() {
            sTable = MQuality.TableName;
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
        /// This deletes by KeywordID, the table's key.
        /// </summary>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid) {
            var aSql = new StringBuilder();
            aSql.Append("DELETE FROM [" + sTable + "] ");

            var aParam = new List<SQLiteParameter>();

            aSql.Append("WHERE " + "KeywordID" + " = ");
            aSql.Append(":" + "KeywordID" + "");
            aSql.Append(";");
            aParam.Add(new SQLiteParameter {
                ParameterName = "KeywordID",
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
            aSql.Append("KeywordID");
            aSql.Append(",");
            aSql.Append("KeywordName");
            aSql.Append(",");
            aSql.Append("PlanID");
            aSql.Append(",");
            aSql.Append("PlanName");
            aSql.Append(",");
            aSql.Append("GroupID");
            aSql.Append(",");
            aSql.Append("GroupName");
            aSql.Append(",");
            aSql.Append("Quality");
            aSql.Append(",");
            aSql.Append("MobileQuality");
            aSql.Append(",");
            aSql.Append("UpdateTime");
            aSql.Append(") ");
            aSql.Append("VALUES (");
            aSql.Append(":" + "KeywordID" + "");
            aSql.Append(",");
            aSql.Append(":" + "KeywordName" + "");
            aSql.Append(",");
            aSql.Append(":" + "PlanID" + "");
            aSql.Append(",");
            aSql.Append(":" + "PlanName" + "");
            aSql.Append(",");
            aSql.Append(":" + "GroupID" + "");
            aSql.Append(",");
            aSql.Append(":" + "GroupName" + "");
            aSql.Append(",");
            aSql.Append(":" + "Quality" + "");
            aSql.Append(",");
            aSql.Append(":" + "MobileQuality" + "");
            aSql.Append(",");
            aSql.Append(":" + "UpdateTime" + "");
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
            aSql.Append("KeywordID");
            aSql.Append(",");
            aSql.Append("KeywordName");
            aSql.Append(",");
            aSql.Append("PlanID");
            aSql.Append(",");
            aSql.Append("PlanName");
            aSql.Append(",");
            aSql.Append("GroupID");
            aSql.Append(",");
            aSql.Append("GroupName");
            aSql.Append(",");
            aSql.Append("Quality");
            aSql.Append(",");
            aSql.Append("MobileQuality");
            aSql.Append(",");
            aSql.Append("UpdateTime");
            aSql.Append(") ");
            aSql.Append("VALUES (");
            aSql.Append(":" + "KeywordID" + "");
            aSql.Append(",");
            aSql.Append(":" + "KeywordName" + "");
            aSql.Append(",");
            aSql.Append(":" + "PlanID" + "");
            aSql.Append(",");
            aSql.Append(":" + "PlanName" + "");
            aSql.Append(",");
            aSql.Append(":" + "GroupID" + "");
            aSql.Append(",");
            aSql.Append(":" + "GroupName" + "");
            aSql.Append(",");
            aSql.Append(":" + "Quality" + "");
            aSql.Append(",");
            aSql.Append(":" + "MobileQuality" + "");
            aSql.Append(",");
            aSql.Append(":" + "UpdateTime" + "");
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
        /// This updates by KeywordID, the table's key.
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
            aSql.Append(" WHERE " + "KeywordID" + " = ");
            aSql.Append(":" + "KeywordID" + "");
            aSql.Append(";");
            aParam.Add(new SQLiteParameter {
                ParameterName = "KeywordID",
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

        public void SetParameter(DbCommand aComm, MQuality aData) {
            SetParameter(aComm, "KeywordID", aData.GetKeywordID());
            SetParameter(aComm, "KeywordName", aData.GetKeywordName());
            SetParameter(aComm, "PlanID", aData.GetPlanID());
            SetParameter(aComm, "PlanName", aData.GetPlanName());
            SetParameter(aComm, "GroupID", aData.GetGroupID());
            SetParameter(aComm, "GroupName", aData.GetGroupName());
            SetParameter(aComm, "Quality", aData.GetQuality());
            SetParameter(aComm, "MobileQuality", aData.GetMobileQuality());
            SetParameter(aComm, "UpdateTime", aData.GetUpdateTime());
        }

        /// <summary>
        /// Names not in the switch are silently skipped, leaving their parameters unset.
        /// </summary>
        public void SetParameter(DbCommand aComm, MQuality aModel, params string[] aColumns) {
            foreach (var _s in aColumns) {
                switch (_s) {
                    case "KeywordID": {
                            SetParameter(aComm, "KeywordID", aModel.GetKeywordID());
                            break;
                        }

                    case "KeywordName": {
                            SetParameter(aComm, "KeywordName", aModel.GetKeywordName());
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

                    case "Quality": {
                            SetParameter(aComm, "Quality", aModel.GetQuality());
                            break;
                        }

                    case "MobileQuality": {
                            SetParameter(aComm, "MobileQuality", aModel.GetMobileQuality());
                            break;
                        }

                    case "UpdateTime": {
                            SetParameter(aComm, "UpdateTime", aModel.GetUpdateTime());
                            break;
                        }

                    default:
                        break;
                }
            }
        }
    }
}
