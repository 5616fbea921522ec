using System;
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
    /// The mobile short sublinks' default-tag, union and full selects. The first commit's pieces that hold
    /// these (DMobileShortSublinks.TagUploadWhere's default tag, .SelectQueries's union) name another product's columns; these are
    /// written for JW_MobileShortSublinks, in the form of DGuides.Commands and DHighlight.Union.
    /// </summary>
    public partial class DMobileShortSublinks
    {
        /// <summary>
        /// 离线[默认]: an Update-tagged row whose values all equal their *Bak values goes back to Default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            var sbCmd = new StringBuilder("UPDATE " + JW_MobileShortSublinks.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND Pause IS PauseBak AND Repeat IS RepeatBak");
            for (int i = 1; i <= 10; i++)
            {
                sbCmd.Append(" AND Text" + i + " IS Text" + i + "Bak AND Url" + i + " IS Url" + i + "Bak");
            }
            sbCmd.Append(";");
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aIndex });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            DbCommand oRst = GetDefaultTagCommand(aConn, 0L);
            oRst.Parameters.RemoveAt("UUID");
            var lNames = new List<string>();
            for (int i = 0; i < aIndexs.Count; i++)
            {
                lNames.Add("@UUID_" + i);
                oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID_" + i, Value = aIndexs[i] });
            }
            oRst.CommandText = oRst.CommandText.Replace("UUID=@UUID", "UUID IN (" + (lNames.Count == 0 ? "NULL" : string.Join(",", lNames)) + ")");
            return oRst;
        }

        /// <summary>
        /// 还原: the row's values back from their *Bak values, LocalStatus emptied, tag Default (as the
        /// idea's restore; DMobileShortSublinks.SelectUpdateRestore's restore names another product's soft-delete columns).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            var sbCmd = new StringBuilder("UPDATE " + JW_MobileShortSublinks.TableName + " SET Tag=@DefaultTag, LocalStatus='', Pause=PauseBak, Repeat=RepeatBak");
            for (int i = 1; i <= 10; i++)
            {
                sbCmd.Append(", Text" + i + "=Text" + i + "Bak, Url" + i + "=Url" + i + "Bak");
            }
            sbCmd.Append(" WHERE UUID=@UUID;");
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            return oRst;
        }

        /// <summary>
        /// 删除后重新添加: a new row aUUID copied from row aSUUID under the given plan and group, with ID 0 and
        /// tag Add (as the idea's delete-re-add).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            var lColumns = new List<string> { "ConflictsStatus", "RepeatStatus", "OnlineStatus", "LocalStatus", "TagBak", "Pause", "PauseBak", "Repeat", "RepeatBak" };
            for (int i = 1; i <= 10; i++)
            {
                lColumns.AddRange(new[] { "Text" + i, "Text" + i + "Bak", "Url" + i, "Url" + i + "Bak" });
            }
            lColumns.AddRange(new[] { "Cause", "LastUpdateTime" });
            string sColumns = string.Join(",", lColumns);
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "INSERT INTO " + JW_MobileShortSublinks.TableName + " (UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,Tag," + sColumns + ")"
                + " SELECT @UUID,0,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@AddTag," + sColumns + " FROM " + JW_MobileShortSublinks.TableName + " WHERE UUID=@SUUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUUID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "PlanUUID", Value = aPlanUUID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "PlanID", Value = aPlanID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "GroupUUID", Value = aGroupUUID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "GroupID", Value = aGroupID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "AddTag", Value = (short)ETagType.Add });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "SUUID", Value = aSUUID });
            return oRst;
        }

        /// <summary>
        /// 剪切粘贴: row aUUID moves under group aGroupUUID (and that group's plan), with the plan and group IDs
        /// given (BMobileShortSublinks.DeletePaste's cut paste).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetCutPasteCommand(DbConnection aConn, long aUUID, long aPlanID, long aGroupID, long aGroupUUID)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + JW_MobileShortSublinks.TableName + " SET GroupUUID=@GroupUUID,GroupID=@GroupID,PlanID=@PlanID,"
                + "PlanUUID=(SELECT PlanUUID FROM " + JW_Group.TableName + " WHERE UUID=@GroupUUID) WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUUID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "PlanID", Value = aPlanID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "GroupID", Value = aGroupID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "GroupUUID", Value = aGroupUUID });
            return oRst;
        }

        /// <summary>
        /// 联合查询: the rows with their plan's and group's name, pause and online status (PName, PPause,
        /// PPlanOnlineStatus, GName, GPause, GGroupOnlineStatus, as BMobileShortSublinks.BackupAndList reads them).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var oPars = new List<SQLiteParameter>();
            var sbCmd = new StringBuilder();
            AppendUnionSelect(sbCmd, aColumns);
            sbCmd.Append(" FROM " + JW_MobileShortSublinks.TableName);
            AppendUnionJoins(sbCmd);
            AppendClauses(sbCmd, aWhere, aSorts, aGroups, oPars);
            return UnionCommand(aConn, sbCmd, oPars);
        }

        /// <summary>
        /// 完整查询: as GetSelectUnionCommand, with each row's report figures from aStartDate to aEndDate
        /// (of one device type unless All): RClick, RImpression, RCost, RCtr and RCpc.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var oPars = new List<SQLiteParameter>
            {
                new SQLiteParameter { ParameterName = "RptStart", Value = aStartDate.Date },
                new SQLiteParameter { ParameterName = "RptEnd", Value = aEndDate.Date.AddDays(1) },
            };
            string sDevice = "";
            if (aDeviceType != EDeviceType.All)
            {
                sDevice = " AND DeviceType = @RptDevice";
                oPars.Add(new SQLiteParameter { ParameterName = "RptDevice", Value = (short)aDeviceType });
            }
            var sbCmd = new StringBuilder();
            AppendUnionSelect(sbCmd, aColumns);
            sbCmd.Append(", IFNULL(Rpt.Click,0) AS RClick, IFNULL(Rpt.Impression,0) AS RImpression, IFNULL(Rpt.Cost,0) AS RCost");
            sbCmd.Append(", CASE WHEN Rpt.Impression > 0 THEN Rpt.Click * " + Pro.Common.MyTools.CtrMultiples.ToString(System.Globalization.CultureInfo.InvariantCulture) + " * 1.0 / Rpt.Impression ELSE 0 END AS RCtr");
            sbCmd.Append(", CASE WHEN Rpt.Click > 0 THEN Rpt.Cost * 1.0 / Rpt.Click ELSE 0 END AS RCpc");
            sbCmd.Append(" FROM " + JW_MobileShortSublinks.TableName);
            AppendUnionJoins(sbCmd);
            sbCmd.Append(" LEFT JOIN (SELECT ID, SUM(Click) AS Click, SUM(Impression) AS Impression, SUM(Cost) AS Cost FROM " + JW_MobileShortSublinksRpt.TableName
                + " WHERE ReportDate >= @RptStart AND ReportDate < @RptEnd" + sDevice + " GROUP BY ID) Rpt ON Rpt.ID = " + JW_MobileShortSublinks.TableName + ".ID");
            AppendClauses(sbCmd, aWhere, aSorts, aGroups, oPars);
            return UnionCommand(aConn, sbCmd, oPars);
        }

        private static void AppendUnionSelect(StringBuilder aCmd, SqlColumn[] aColumns)
        {
            aCmd.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                aCmd.Append(JW_MobileShortSublinks.TableName + ".*");
            }
            else
            {
                var lColumns = new List<string>();
                foreach (SqlColumn oColumn in aColumns)
                {
                    lColumns.Add(JW_MobileShortSublinks.TableName + "." + oColumn.ColumnName);
                }
                aCmd.Append(string.Join(",", lColumns));
            }
            string sPlan = JW_Plan.TableName, sGroup = JW_Group.TableName;
            aCmd.Append(", " + sPlan + ".Name AS PName, " + sPlan + ".Pause AS PPause, " + sPlan + ".OnlineStatus AS PPlanOnlineStatus");
            aCmd.Append(", " + sGroup + ".Name AS GName, " + sGroup + ".Pause AS GPause, " + sGroup + ".OnlineStatus AS GGroupOnlineStatus");
        }

        private static void AppendUnionJoins(StringBuilder aCmd)
        {
            aCmd.Append(" LEFT JOIN " + JW_Plan.TableName + " ON " + JW_Plan.TableName + ".UUID = " + JW_MobileShortSublinks.TableName + ".PlanUUID");
            aCmd.Append(" LEFT JOIN " + JW_Group.TableName + " ON " + JW_Group.TableName + ".UUID = " + JW_MobileShortSublinks.TableName + ".GroupUUID");
        }

        private static void AppendClauses(StringBuilder aCmd, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, List<SQLiteParameter> aPars)
        {
            // the joined tables share column names: a filter without a table is the sublink's
            if (aWhere != null)
            {
                foreach (SqlWhere oWhere in aWhere)
                {
                    if (string.IsNullOrEmpty(oWhere.TableName))
                    {
                        oWhere.TableName = JW_MobileShortSublinks.TableName;
                    }
                }
            }
            SqlClauseBuilder.AppendWhere(aCmd, aWhere, aPars);
            SqlClauseBuilder.AppendGroupBy(aCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(aCmd, aSorts);
            aCmd.Append(";");
        }

        private static DbCommand UnionCommand(DbConnection aConn, StringBuilder aCmd, List<SQLiteParameter> aPars)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = aCmd.ToString();
            oRst.Parameters.AddRange(aPars.ToArray());
            return oRst;
        }
    }
}
