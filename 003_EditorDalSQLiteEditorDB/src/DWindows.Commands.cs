using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;

using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Windows数据操作类: the select, insert, replace and default-tag commands that BWindows'
    /// pieces run (the delete commands are DWindows.cs'; its insert names another product's columns).
    /// Columns: JW_Windows' (TableColumn.CWindows); values travel as parameters of the column's name.
    /// </summary>
    public partial class DWindows
    {
        private const string mColumns = "UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,Tag,TagBak,Pause,PauseBak,Repeat,RepeatBak,Title1,Title1Bak,Description1,Description1Bak,Url1,Url1Bak,Image1,Image1Bak,Title2,Title2Bak,Description2,Description2Bak,Url2,Url2Bak,Image2,Image2Bak,Title3,Title3Bak,Description3,Description3Bak,Url3,Url3Bak,Image3,Image3Bak,Title4,Title4Bak,Description4,Description4Bak,Url4,Url4Bak,Image4,Image4Bak,Cause,LastUpdateTime";

        /// <summary>
        /// 获取查询命令: the given columns (all when none) of the windows table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var sb = new StringBuilder("SELECT ");
            var para = new List<SQLiteParameter>();
            var names = new List<string>();
            if (aColumns != null)
            {
                foreach (SqlColumn sc in aColumns)
                {
                    names.Add(string.IsNullOrEmpty(sc.TableName) ? sc.ColumnName : sc.TableName + "." + sc.ColumnName);
                }
            }
            sb.Append(names.Count == 0 ? JW_Windows.TableName + ".*" : string.Join(",", names));
            sb.Append(" FROM " + JW_Windows.TableName + " ");
            SqlClauseBuilder.AppendWhere(sb, aWhere, para);
            SqlClauseBuilder.AppendGroupBy(sb, aGroups);
            SqlClauseBuilder.AppendOrderBy(sb, aSorts);
            sb.Append(";");
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sb.ToString();
            oRst.Parameters.AddRange(para.ToArray());
            return oRst;
        }

        /// <summary>
        /// 获取新增命令: every column, bound with SetParameter(aComm, aModel).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "INSERT INTO " + JW_Windows.TableName + "(" + mColumns + ") VALUES (@UUID,@ID,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@ConflictsStatus,@RepeatStatus,@OnlineStatus,@LocalStatus,@Tag,@TagBak,@Pause,@PauseBak,@Repeat,@RepeatBak,@Title1,@Title1Bak,@Description1,@Description1Bak,@Url1,@Url1Bak,@Image1,@Image1Bak,@Title2,@Title2Bak,@Description2,@Description2Bak,@Url2,@Url2Bak,@Image2,@Image2Bak,@Title3,@Title3Bak,@Description3,@Description3Bak,@Url3,@Url3Bak,@Image3,@Image3Bak,@Title4,@Title4Bak,@Description4,@Description4Bak,@Url4,@Url4Bak,@Image4,@Image4Bak,@Cause,@LastUpdateTime);";
            return oRst;
        }

        /// <summary>
        /// 获取替换命令: every column, bound with SetParameter(aComm, aModel).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            DbCommand oRst = GetInsertCommand(aConn);
            oRst.CommandText = "REPLACE" + oRst.CommandText.Substring("INSERT".Length);
            return oRst;
        }

        /// <summary>
        /// 设置参数(全部列): every column the insert and replace commands name, through DWindows.ParametersAndUnion's;
        /// that one binds ConflictsStatus under "LazyStatus" and Repeat under "`Repeat`", so these two
        /// are bound here under their column names.
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_Windows aModel)
        {
            SetParameter(aComm, aModel, mColumns.Split(','));
            base.SetParameter(aComm, "ConflictsStatus", aModel.SqlGetConflictsStatus());
            base.SetParameter(aComm, "Repeat", aModel.SqlGetRepeat());
        }

        /// <summary>
        /// 获取默认标签命令: an updated window whose values all equal their downloaded (Bak) values
        /// goes back to the Default tag. The UUID can be rebound with SetParameter(aComm, "UUID", uuid).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + JW_Windows.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag"
                + " AND Pause IS PauseBak AND Repeat IS RepeatBak AND Title1 IS Title1Bak AND Description1 IS Description1Bak AND Url1 IS Url1Bak AND Image1 IS Image1Bak AND Title2 IS Title2Bak AND Description2 IS Description2Bak AND Url2 IS Url2Bak AND Image2 IS Image2Bak AND Title3 IS Title3Bak AND Description3 IS Description3Bak AND Url3 IS Url3Bak AND Image3 IS Image3Bak AND Title4 IS Title4Bak AND Description4 IS Description4Bak AND Url4 IS Url4Bak AND Image4 IS Image4Bak;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }
        /// <summary>
        /// 获取还原命令: the window's values go back to their downloaded (Bak) values, its local
        /// status is emptied and its tag is Default. The UUID can be rebound with SetParameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            var sbCmd = new StringBuilder("UPDATE " + JW_Windows.TableName + " SET Tag=@DefaultTag, LocalStatus='', Pause=PauseBak, Repeat=RepeatBak");
            for (int i = 1; i <= 4; i++)
            {
                sbCmd.Append(", Title" + i + "=Title" + i + "Bak, Description" + i + "=Description" + i + "Bak, Url" + i + "=Url" + i + "Bak, Image" + i + "=Image" + i + "Bak");
            }
            sbCmd.Append(" WHERE UUID=@UUID;");
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            return oRst;
        }

        /// <summary>
        /// 完整查询: the windows with their plan's and group's name, pause and online status (PName, PPause,
        /// PPlanOnlineStatus, GName, GPause, GGroupOnlineStatus) and their report figures from aStartDate to
        /// aEndDate (of one device type unless All): RClick, RImpression, RCost, RCtr, RCpc, as BWindows.BackupAndList reads
        /// them (the first commit's, DWindows.SelectQueries, names another product's report columns).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, System.DateTime aStartDate, System.DateTime aEndDate, EDeviceType aDeviceType, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            string sTable = JW_Windows.TableName, sPlan = JW_Plan.TableName, sGroup = JW_Group.TableName;
            var para = new List<SQLiteParameter>
            {
                new SQLiteParameter { ParameterName = "RptStart", Value = aStartDate.Date },
                new SQLiteParameter { ParameterName = "RptEnd", Value = aEndDate.Date.AddDays(1) },
            };
            string sDevice = "";
            if (aDeviceType != EDeviceType.All)
            {
                sDevice = " AND DeviceType = @RptDevice";
                para.Add(new SQLiteParameter { ParameterName = "RptDevice", Value = (short)aDeviceType });
            }
            var names = new List<string>();
            if (aColumns != null)
            {
                foreach (SqlColumn sc in aColumns)
                {
                    names.Add((string.IsNullOrEmpty(sc.TableName) ? sTable : sc.TableName) + "." + sc.ColumnName);
                }
            }
            var sb = new StringBuilder("SELECT ");
            sb.Append(names.Count == 0 ? sTable + ".*" : string.Join(",", names));
            sb.Append(", " + sPlan + ".Name AS PName, " + sPlan + ".Pause AS PPause, " + sPlan + ".OnlineStatus AS PPlanOnlineStatus");
            sb.Append(", " + sGroup + ".Name AS GName, " + sGroup + ".Pause AS GPause, " + sGroup + ".OnlineStatus AS GGroupOnlineStatus");
            sb.Append(", IFNULL(Rpt.Click,0) AS RClick, IFNULL(Rpt.Impression,0) AS RImpression, IFNULL(Rpt.Cost,0) AS RCost");
            sb.Append(", CASE WHEN Rpt.Impression > 0 THEN Rpt.Click * " + Pro.Common.MyTools.CtrMultiples.ToString(System.Globalization.CultureInfo.InvariantCulture) + " * 1.0 / Rpt.Impression ELSE 0 END AS RCtr");
            sb.Append(", CASE WHEN Rpt.Click > 0 THEN Rpt.Cost * 1.0 / Rpt.Click ELSE 0 END AS RCpc");
            sb.Append(" FROM " + sTable);
            sb.Append(" LEFT JOIN " + sPlan + " ON " + sPlan + ".UUID = " + sTable + ".PlanUUID");
            sb.Append(" LEFT JOIN " + sGroup + " ON " + sGroup + ".UUID = " + sTable + ".GroupUUID");
            sb.Append(" LEFT JOIN (SELECT ID, SUM(Click) AS Click, SUM(Impression) AS Impression, SUM(Cost) AS Cost FROM " + JW_WindowsRpt.TableName
                + " WHERE ReportDate >= @RptStart AND ReportDate < @RptEnd" + sDevice + " GROUP BY ID) Rpt ON Rpt.ID = " + sTable + ".ID");
            if (aWhere != null)
            {
                foreach (SqlWhere oWhere in aWhere)
                {
                    if (string.IsNullOrEmpty(oWhere.TableName))
                    {
                        oWhere.TableName = sTable;
                    }
                }
            }
            SqlClauseBuilder.AppendWhere(sb, aWhere, para);
            SqlClauseBuilder.AppendGroupBy(sb, aGroups);
            SqlClauseBuilder.AppendOrderBy(sb, aSorts);
            sb.Append(";");
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sb.ToString();
            oRst.Parameters.AddRange(para.ToArray());
            return oRst;
        }
    }
}
