using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using Pro.Common;
using Sql;
namespace Editor.DalSQLite.EditorDB
{
    public partial class DGuides : Basic.DBasic, IGuides
    {
        /// <summary>
        /// Returns null: this table has no duplicate check, so callers must handle a null command.
        /// </summary>
        public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }
        /// <summary>
        /// Returns null: this table has no conflict check, so callers must handle a null command.
        /// </summary>
        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }
        // The union and full selects join another product's tables and columns (T_ aliases, PlanPhase, GroupFilePaht, ZipFile,
        // RUUID, RRecordType ...) that no part has: they stay out of the build (DGuides.Commands holds this table's).
#if GUIDES_OTHER_PRODUCT_COLUMNS
        /// <summary>
        /// Lists guides with their plan and group fields; guides with no matching plan or group
        /// stay in the result with nulls in those fields.
        /// </summary>
        public DbCommand GetSelectUnionCommand( DbConnection aConn, List<SqlWhere> aWhere = null,
            List<SqlSort> aSorts = null, List<SqlGroup> aGroups = null, params SqlColumn[] aColumns)
        {
            StringBuilder sqlStr = new StringBuilder();
            List<SQLiteParameter> listParameters = new List<SQLiteParameter>();

            sqlStr.Append("Select ");
            if(aColumns==null||aColumns.Length==0)
            {
                sqlStr.Append( $" T_{JW_Guides.TableName}.*,");
            }
            else
            {
                foreach(var tmp in aColumns)
                {
                    if (string.IsNullOrEmpty( tmp.TableName))
                    {
                        sqlStr.Append($"{tmp.ColumnName},");
                    }
                    else
                    {
                        sqlStr.Append($" T_{tmp.TableName}.{tmp.ColumnName},");
                    }
                }
            }
            // These fixed columns follow straight after the caller's columns, which is why each
            // caller column ends with a comma; with no columns given the table's own columns are
            // selected instead, and end with a comma too.
            sqlStr.Append($" T_{JW_Plan.TableName}.{JW_Plan.PlanPhase} as {nameof(JW_Guides.Phase)}");
            sqlStr.Append($",");
            sqlStr.Append($" T_{JW_Plan.TableName}.{JW_Plan.Plan} as {nameof(JW_Guides.Plan)}");
            sqlStr.Append($",");
            sqlStr.Append($" T_{JW_Plan.TableName}.{JW_Plan.PlanFilePath}");
            sqlStr.Append($",");
            sqlStr.Append($" T_{JW_Group.TableName}.{JW_Group.Name} as {nameof(JW_Guides.GroupName)}");
            sqlStr.Append($",");
            sqlStr.Append($" T_{JW_Group.TableName}.{JW_Group.FilePath} as {nameof( JW_Guides.GroupFilePaht)}");
            sqlStr.Append($",");
            sqlStr.Append($" T_{JW_Group.TableName}.{JW_Group.ZipFile} ");
            sqlStr.Append($" from ");
            sqlStr.Append($" {JW_Guides.TableName} ");
            sqlStr.Append($" LEFT JOIN {JW_Plan.TableName} ");
            sqlStr.Append($" ON {JW_Guides.TableName}.{JW_Guides.UUIDPlan} = {JW_Plan.TableName}.{JW_Plan.UUID} ");
            sqlStr.Append($" LEFT JOIN {JW_Group.TableName} ");
            // The join takes the group id column name from JW_Plan but reads it on the guides
            // table, so that name must also exist as a column of the guides table.
            sqlStr.Append($" ON {JW_Guides.TableName}.{JW_Plan.UUIDGroup} = {JW_Group.TableName}.{JW_Group.UUID} ");


            // GROUP BY is appended before ORDER BY, the order SQLite requires when both aSorts
            // and aGroups are non-empty.
            SqlClauseBuilder.AppendWhere(sqlStr, aWhere, listParameters);
            SqlClauseBuilder.AppendGroupBy(sqlStr, aGroups);
            SqlClauseBuilder.AppendOrderBy(sqlStr, aSorts);

            sqlStr.Append(";");
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = sqlStr.ToString();
            dbCommand.Parameters.AddRange(listParameters.ToArray());
            return dbCommand;
        }
        /// <summary>
        /// Like GetSelectUnionCommand, but also joins one summarized report row per guide, filtered
        /// by date range and device type.
        /// </summary>
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType, List<SqlWhere> aWhere = null, List<SqlSort> aSorts = null, List<SqlGroup> aGroups = null, params SqlColumn[] aColumns)
        {
            List<SQLiteParameter> ListParameters = new List<SQLiteParameter>();
            StringBuilder sqlL1 = new StringBuilder();
            sqlL1.Append("Select ");
            var tableName = $" {JW_GuidesRpt.TableName}.{JW_GuidesRpt.UUID}";
            var joinName = $" {JW_GuidesRpt.TableName}.{JW_GuidesRpt.RRecordType}";
            var columnName = $" {JW_GuidesRpt.TableName}.{JW_GuidesRpt.RDate}";
            sqlL1.Append(tableName + $" as {JW_GuidesRpt.UUID}");
            sqlL1.Append(",");
            sqlL1.Append(joinName + $" as {JW_GuidesRpt.RRecordType}");
            sqlL1.Append(",");
            sqlL1.Append(columnName + $" as {JW_GuidesRpt.RDate}");
            sqlL1.Append(",");
            // Sort key per report row: the first column is scaled by MyTools.CtrMultiples and the
            // date column is added, so rows order by that column first and then by date.
            sqlL1.Append(tableName + " * " + Pro.Common.MyTools.CtrMultiples.ToString() + " + " + columnName + " as RptOrder");
            sqlL1.Append(",");
            sqlL1.Append(joinName + " + " + tableName + " as RptKey");
            sqlL1.Append(",");
            sqlL1.Append(JW_GuidesRpt.RUUID);
            sqlL1.Append(" from ");
            sqlL1.Append($" {JW_GuidesRpt.TableName} ");
            var dgui = new DGuidesRpt();
            List<SqlWhere> listL1Where = new List<SqlWhere>();
            // Dates are matched through ToShortDateString, so only the calendar day counts and the
            // time of day is ignored, in the current culture's format.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere tmp = dgui.GetWhereEqual(ESqlConnectionSign.And,
                    JW_GuidesRpt.RDate,
                   JW_GuidesRpt.UUID);
                listL1Where.Add(tmp);
            }
            else
            if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere tmp = dgui.GetWhereEqual( ESqlConnectionSign.And,
                    JW_GuidesRpt.RDate,
                   JW_GuidesRpt.UUID);
                listL1Where.Add(tmp);
                SqlWhere tmp1 = dgui.GetWhereBetweenAnd( ESqlConnectionSign.OR,
                    JW_GuidesRpt.RDate, aStartDate, aEndDate.AddDays(-1));
                listL1Where.Add(tmp1);
            }
            else
            {
                // Neither bound is today: only the BETWEEN runs, and its upper bound is aEndDate
                // minus one day, so with an end of the 10th the last day matched is the 9th.
                SqlWhere tmp1 = dgui.GetWhereBetweenAnd( ESqlConnectionSign.And,
                    JW_GuidesRpt.RDate, aStartDate, aEndDate.AddDays(-1));
                listL1Where.Add(tmp1);
            }
            // EDeviceType.All adds no device filter, so rows of every device are kept.
            if (aDeviceType != EDeviceType.All)
            {
                var tmp = dgui.GetWhereEqual( ESqlConnectionSign.And,
                    JW_GuidesRpt.RDevice, (int)aDeviceType);
                listL1Where.Add(tmp);
            }
            List<SqlGroup> listL1Sorts = new List<SqlGroup>();
            SqlGroup g = new SqlGroup();
            g.ColumnName = JW_GuidesRpt.RUUID;
            g.TableName = JW_GuidesRpt.TableName;
            listL1Sorts.Add(g);
            // The inner query is grouped by its per-guide id column, giving one report row per
            // guide, so the outer join does not multiply guide rows.
            SqlClauseBuilder.AppendWhere(sqlL1, listL1Where, ListParameters);
            SqlClauseBuilder.AppendGroupBy(sqlL1, listL1Sorts);



            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append("Select ");
            if (aColumns == null || aColumns.Length == 0)
            {
                sqlStr.Append($" T_{JW_Guides.TableName}.*,");
            }
            else
            {
                foreach (var tmp in aColumns)
                {
                    if (string.IsNullOrEmpty(tmp.TableName))
                    {
                        sqlStr.Append($"{tmp.ColumnName},");
                    }
                    else
                    {
                        sqlStr.Append($" T_{tmp.TableName}.{tmp.ColumnName},");
                    }
                }
            }
            sqlStr.Append($" T_{JW_Plan.TableName}.{JW_Plan.PlanPhase} as {nameof(JW_Guides.Phase)}");
            sqlStr.Append($",");
            sqlStr.Append($" T_{JW_Plan.TableName}.{JW_Plan.Plan} as {nameof(JW_Guides.Plan)}");
            sqlStr.Append($",");
            sqlStr.Append($" T_{JW_Plan.TableName}.{JW_Plan.PlanFilePath}");
            sqlStr.Append($",");
            sqlStr.Append($" T_{JW_Group.TableName}.{JW_Group.Name} as {nameof(JW_Guides.GroupName)}");
            sqlStr.Append($",");
            sqlStr.Append($" T_{JW_Group.TableName}.{JW_Group.FilePath} as {nameof(JW_Guides.GroupFilePaht)}");
            sqlStr.Append($",");
            sqlStr.Append($" T_{JW_Group.TableName}.{JW_Group.ZipFile} ");
            sqlStr.Append($",");
            sqlStr.Append($" T_L0.{JW_GuidesRpt.UUID}");
            sqlStr.Append($",");
            sqlStr.Append($" T_L0.{JW_GuidesRpt.RRecordType}");
            sqlStr.Append($",");
            sqlStr.Append($" T_L0.{JW_GuidesRpt.RDate}");
            sqlStr.Append($",");
            sqlStr.Append($" T_L0.RptOrder");
            sqlStr.Append($",");
            sqlStr.Append($" T_L0.RptKey");
            sqlStr.Append($" from ");
            sqlStr.Append($" {JW_Guides.TableName} ");
            sqlStr.Append($" LEFT JOIN {JW_Plan.TableName} ");
            sqlStr.Append($" ON {JW_Guides.TableName}.{JW_Guides.UUIDPlan} = {JW_Plan.TableName}.{JW_Plan.UUID} ");
            sqlStr.Append($" LEFT JOIN {JW_Group.TableName} ");
            sqlStr.Append($" ON {JW_Guides.TableName}.{JW_Plan.UUIDGroup} = {JW_Group.TableName}.{JW_Group.UUID} ");

            // This is an inner JOIN, unlike the two LEFT JOINs above it, so guides without a
            // report row inside the date and device filters are left out.
            sqlStr.Append($" JOIN ({sqlL1.ToString()}) as T_L0 ");
            sqlStr.Append($" ON {JW_Guides.TableName}.{JW_Guides.UUID} = T_L0.{JW_GuidesRpt.RUUID} ");

            // Inner and outer filters share one parameter list, so the inner parameters are added
            // before the caller's, in the same order as they appear in the SQL text.
            SqlClauseBuilder.AppendWhere(sqlStr, aWhere, ListParameters);
            SqlClauseBuilder.AppendGroupBy(sqlStr, aGroups);
            SqlClauseBuilder.AppendOrderBy(sqlStr, aSorts);

            sqlStr.Append(";");
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = sqlStr.ToString();
            dbCommand.Parameters.AddRange(ListParameters.ToArray());
            return dbCommand;
        }
#endif
        /// <summary>
        /// 表名: the guides table, set by the constructor.
        /// </summary>
        private string guidesTableName;
        public DGuides()
        {
            guidesTableName = JW_Guides.TableName;
        }
    }
}
