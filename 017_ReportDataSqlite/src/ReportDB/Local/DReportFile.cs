using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Report.DataInterface.ReportDB.Local;
using Report.Model;
using Report.Model.MReportClient;
using Report.DataSqlite.Base;
using SqlClauseBuilders;

namespace Report.DataSqlite.ReportDB.Local {
    /// <summary>
    /// 报告文件表 (MReportFile) 数据访问
    /// </summary>
    public class DReportFile : DBasic, IReportFile {
        private readonly string sTable = "";

        public DReportFile() {
            sTable = MReportFile.TableName;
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
        /// The file table is keyed by the text FileUuid, so a number names the rowid of SQLite here.
        /// </summary>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid) {
            var aSql = new StringBuilder();
            aSql.Append("DELETE FROM [" + sTable + "] ");

            var aParam = new List<SQLiteParameter>();

            aSql.Append("WHERE " + "rowid" + " = ");
            aSql.Append(":" + "rowid" + "");
            aSql.Append(";");
            aParam.Add(new SQLiteParameter {
                ParameterName = "rowid",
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
            aSql.Append(MReportFile.FILEUUID);
            aSql.Append(",");
            aSql.Append(MReportFile.ACCOUNTID);
            aSql.Append(",");
            aSql.Append(MReportFile.ACCOUNTNAME);
            aSql.Append(",");
            aSql.Append(MReportFile.DEVICETYPE);
            aSql.Append(",");
            aSql.Append(MReportFile.REPORTSTARTDATE);
            aSql.Append(",");
            aSql.Append(MReportFile.REPORTENDDATE);
            aSql.Append(",");
            aSql.Append(MReportFile.REPORTTYPE);
            aSql.Append(",");
            aSql.Append(MReportFile.REPORTDETAILS);
            aSql.Append(",");
            aSql.Append(MReportFile.FILENAME);
            aSql.Append(",");
            aSql.Append(MReportFile.FILEEXTENSION);
            aSql.Append(",");
            aSql.Append(MReportFile.FILECREATETIME);
            aSql.Append(",");
            aSql.Append(MReportFile.FILESTATUS);
            aSql.Append(",");
            aSql.Append(MReportFile.FILESENDTIME);
            aSql.Append(",");
            aSql.Append(MReportFile.FILESENDDETAILS);
            aSql.Append(",");
            aSql.Append(MReportFile.REMARK);
            aSql.Append(") ");
            aSql.Append("VALUES (");
            aSql.Append(":" + MReportFile.FILEUUID);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.ACCOUNTID);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.ACCOUNTNAME);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.DEVICETYPE);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.REPORTSTARTDATE);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.REPORTENDDATE);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.REPORTTYPE);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.REPORTDETAILS);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.FILENAME);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.FILEEXTENSION);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.FILECREATETIME);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.FILESTATUS);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.FILESENDTIME);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.FILESENDDETAILS);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.REMARK);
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
            aSql.Append(MReportFile.FILEUUID);
            aSql.Append(",");
            aSql.Append(MReportFile.ACCOUNTID);
            aSql.Append(",");
            aSql.Append(MReportFile.ACCOUNTNAME);
            aSql.Append(",");
            aSql.Append(MReportFile.DEVICETYPE);
            aSql.Append(",");
            aSql.Append(MReportFile.REPORTSTARTDATE);
            aSql.Append(",");
            aSql.Append(MReportFile.REPORTENDDATE);
            aSql.Append(",");
            aSql.Append(MReportFile.REPORTTYPE);
            aSql.Append(",");
            aSql.Append(MReportFile.REPORTDETAILS);
            aSql.Append(",");
            aSql.Append(MReportFile.FILENAME);
            aSql.Append(",");
            aSql.Append(MReportFile.FILEEXTENSION);
            aSql.Append(",");
            aSql.Append(MReportFile.FILECREATETIME);
            aSql.Append(",");
            aSql.Append(MReportFile.FILESTATUS);
            aSql.Append(",");
            aSql.Append(MReportFile.FILESENDTIME);
            aSql.Append(",");
            aSql.Append(MReportFile.FILESENDDETAILS);
            aSql.Append(",");
            aSql.Append(MReportFile.REMARK);
            aSql.Append(") ");
            aSql.Append("VALUES (");
            aSql.Append(":" + MReportFile.FILEUUID);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.ACCOUNTID);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.ACCOUNTNAME);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.DEVICETYPE);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.REPORTSTARTDATE);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.REPORTENDDATE);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.REPORTTYPE);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.REPORTDETAILS);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.FILENAME);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.FILEEXTENSION);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.FILECREATETIME);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.FILESTATUS);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.FILESENDTIME);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.FILESENDDETAILS);
            aSql.Append(",");
            aSql.Append(":" + MReportFile.REMARK);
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
        /// The file table is keyed by the text FileUuid, so a number names the rowid of SQLite here.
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
            aSql.Append(" WHERE " + "rowid" + " = ");
            aSql.Append(":" + "rowid" + "");
            aSql.Append(";");
            aParam.Add(new SQLiteParameter {
                ParameterName = "rowid",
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

        public void SetParameter(DbCommand aComm, MReportFile aData) {
            SetParameter(aComm, MReportFile.FILEUUID, aData.GetFileUuid());
            SetParameter(aComm, MReportFile.ACCOUNTID, aData.GetAccountID());
            SetParameter(aComm, MReportFile.ACCOUNTNAME, aData.GetAccountName());
            SetParameter(aComm, MReportFile.DEVICETYPE, aData.GetDeviceType());
            SetParameter(aComm, MReportFile.REPORTSTARTDATE, aData.GetReportStartDate());
            SetParameter(aComm, MReportFile.REPORTENDDATE, aData.GetReportEndDate());
            SetParameter(aComm, MReportFile.REPORTTYPE, aData.GetReportType());
            SetParameter(aComm, MReportFile.REPORTDETAILS, aData.GetReportDetails());
            SetParameter(aComm, MReportFile.FILENAME, aData.GetFileName());
            SetParameter(aComm, MReportFile.FILEEXTENSION, aData.GetFileExtension());
            SetParameter(aComm, MReportFile.FILECREATETIME, aData.GetFileCreateTime());
            SetParameter(aComm, MReportFile.FILESTATUS, aData.GetFileStatus());
            SetParameter(aComm, MReportFile.FILESENDTIME, aData.GetFileSendTime());
            SetParameter(aComm, MReportFile.FILESENDDETAILS, aData.GetFileSendDetails());
            SetParameter(aComm, MReportFile.REMARK, aData.GetRemark());
        }

        /// <summary>
        /// Names not in the switch are silently skipped, leaving their parameters unset.
        /// </summary>
        public void SetParameter(DbCommand aComm, MReportFile aModel, params string[] aColumns) {
            foreach (var _s in aColumns) {
                switch (_s) {
                    case MReportFile.FILEUUID: {
                            SetParameter(aComm, MReportFile.FILEUUID, aModel.GetFileUuid());
                            break;
                        }

                    case MReportFile.ACCOUNTID: {
                            SetParameter(aComm, MReportFile.ACCOUNTID, aModel.GetAccountID());
                            break;
                        }

                    case MReportFile.ACCOUNTNAME: {
                            SetParameter(aComm, MReportFile.ACCOUNTNAME, aModel.GetAccountName());
                            break;
                        }

                    case MReportFile.DEVICETYPE: {
                            SetParameter(aComm, MReportFile.DEVICETYPE, aModel.GetDeviceType());
                            break;
                        }

                    case MReportFile.REPORTSTARTDATE: {
                            SetParameter(aComm, MReportFile.REPORTSTARTDATE, aModel.GetReportStartDate());
                            break;
                        }

                    case MReportFile.REPORTENDDATE: {
                            SetParameter(aComm, MReportFile.REPORTENDDATE, aModel.GetReportEndDate());
                            break;
                        }

                    case MReportFile.REPORTTYPE: {
                            SetParameter(aComm, MReportFile.REPORTTYPE, aModel.GetReportType());
                            break;
                        }

                    case MReportFile.REPORTDETAILS: {
                            SetParameter(aComm, MReportFile.REPORTDETAILS, aModel.GetReportDetails());
                            break;
                        }

                    case MReportFile.FILENAME: {
                            SetParameter(aComm, MReportFile.FILENAME, aModel.GetFileName());
                            break;
                        }

                    case MReportFile.FILEEXTENSION: {
                            SetParameter(aComm, MReportFile.FILEEXTENSION, aModel.GetFileExtension());
                            break;
                        }

                    case MReportFile.FILECREATETIME: {
                            SetParameter(aComm, MReportFile.FILECREATETIME, aModel.GetFileCreateTime());
                            break;
                        }

                    case MReportFile.FILESTATUS: {
                            SetParameter(aComm, MReportFile.FILESTATUS, aModel.GetFileStatus());
                            break;
                        }

                    case MReportFile.FILESENDTIME: {
                            SetParameter(aComm, MReportFile.FILESENDTIME, aModel.GetFileSendTime());
                            break;
                        }

                    case MReportFile.FILESENDDETAILS: {
                            SetParameter(aComm, MReportFile.FILESENDDETAILS, aModel.GetFileSendDetails());
                            break;
                        }

                    case MReportFile.REMARK: {
                            SetParameter(aComm, MReportFile.REMARK, aModel.GetRemark());
                            break;
                        }

                    default:
                        break;
                }
            }
        }

        #region Select Custom

        /// <summary>
        /// 报告文件查询: the files of a device type and report type whose report dates fall in the
        /// range; DeviceType.all and ReportCatagory.None add no condition. The dates are bound as
        /// parameters.
        /// </summary>
        public DbCommand GetSelectFullCommand(DbConnection aConn, DeviceType aDeviceType, ReportCatagory aReportType, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups) {
            var aWhereT = new List<SqlWhere>();
            if (aDeviceType != DeviceType.all) {
                aWhereT.Add(GetWhereEqual(ESqlConnectionSign.And, MReportFile.DEVICETYPE, (int)aDeviceType));
            }
            if (aReportType != ReportCatagory.None) {
                aWhereT.Add(GetWhereEqual(ESqlConnectionSign.And, MReportFile.REPORTTYPE, (int)aReportType));
            }
            aWhereT.Add(GetWhereBetweenAnd(ESqlConnectionSign.And, MReportFile.REPORTSTARTDATE, aStartDate, aEndDate));
            aWhereT.Add(GetWhereBetweenAnd(ESqlConnectionSign.And, MReportFile.REPORTENDDATE, aStartDate, aEndDate));
            if (aWheres != null) {
                aWhereT.AddRange(aWheres);
            }
            return GetSelectCommand(aConn, aWhereT, aSorts, aGroups);
        }

        #endregion
    }
}
