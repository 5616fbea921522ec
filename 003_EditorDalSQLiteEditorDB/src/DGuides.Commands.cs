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
    /// Guides数据操作类: the replace, default-tag and list commands that BGuides' pieces run and that
    /// no piece of DGuides holds (DGuides.ChecksAndQueries's list commands join another product's columns).
    /// </summary>
    public partial class DGuides
    {
        /// <summary>
        /// 获取替换命令: the columns and parameter names that SetParameter binds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "REPLACE INTO " + JW_Guides.TableName + "(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,Tag,TagBak,Pause,PauseBak,Repeat,RepeatBak,Title1,Title1Bak,Text11,Text11Bak,Url11,Url11Bak,Text12,Text12Bak,Url12,Url12Bak,Text13,Text13Bak,Url13,Url13Bak,Text14,Text14Bak,Url14,Url14Bak,Text15,Text15Bak,Url15,Url15Bak,Text16,Text16Bak,Url16,Url16Bak,Text17,Text17Bak,Url17,Url17Bak,Text18,Text18Bak,Url18,Url18Bak,Text19,Text19Bak,Url19,Url19Bak,Text110,Text110Bak,Url110,Url110Bak,Title2,Title2Bak,Text21,Text21Bak,Url21,Url21Bak,Text22,Text22Bak,Url22,Url22Bak,Text23,Text23Bak,Url23,Url23Bak,Text24,Text24Bak,Url24,Url24Bak,Text25,Text25Bak,Url25,Url25Bak,Text26,Text26Bak,Url26,Url26Bak,Text27,Text27Bak,Url27,Url27Bak,Text28,Text28Bak,Url28,Url28Bak,Text29,Text29Bak,Url29,Url29Bak,Text210,Text210Bak,Url210,Url210Bak,Title3,Title3Bak,Text31,Text31Bak,Url31,Url31Bak,Text32,Text32Bak,Url32,Url32Bak,Text33,Text33Bak,Url33,Url33Bak,Text34,Text34Bak,Url34,Url34Bak,Text35,Text35Bak,Url35,Url35Bak,Text36,Text36Bak,Url36,Url36Bak,Text37,Text37Bak,Url37,Url37Bak,Text38,Text38Bak,Url38,Url38Bak,Text39,Text39Bak,Url39,Url39Bak,Text310,Text310Bak,Url310,Url310Bak,Cause,LastUpdateTime) VALUES (@UUID,@ID,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@ConflictsStatus,@RepeatStatus,@OnlineStatus,@LocalStatus,@Tag,@TagBak,@Pause,@PauseBak,@Repeat,@RepeatBak,@Title1,@Title1Bak,@Text11,@Text11Bak,@Url11,@Url11Bak,@Text12,@Text12Bak,@Url12,@Url12Bak,@Text13,@Text13Bak,@Url13,@Url13Bak,@Text14,@Text14Bak,@Url14,@Url14Bak,@Text15,@Text15Bak,@Url15,@Url15Bak,@Text16,@Text16Bak,@Url16,@Url16Bak,@Text17,@Text17Bak,@Url17,@Url17Bak,@Text18,@Text18Bak,@Url18,@Url18Bak,@Text19,@Text19Bak,@Url19,@Url19Bak,@Text110,@Text110Bak,@Url110,@Url110Bak,@Title2,@Title2Bak,@Text21,@Text21Bak,@Url21,@Url21Bak,@Text22,@Text22Bak,@Url22,@Url22Bak,@Text23,@Text23Bak,@Url23,@Url23Bak,@Text24,@Text24Bak,@Url24,@Url24Bak,@Text25,@Text25Bak,@Url25,@Url25Bak,@Text26,@Text26Bak,@Url26,@Url26Bak,@Text27,@Text27Bak,@Url27,@Url27Bak,@Text28,@Text28Bak,@Url28,@Url28Bak,@Text29,@Text29Bak,@Url29,@Url29Bak,@Text210,@Text210Bak,@Url210,@Url210Bak,@Title3,@Title3Bak,@Text31,@Text31Bak,@Url31,@Url31Bak,@Text32,@Text32Bak,@Url32,@Url32Bak,@Text33,@Text33Bak,@Url33,@Url33Bak,@Text34,@Text34Bak,@Url34,@Url34Bak,@Text35,@Text35Bak,@Url35,@Url35Bak,@Text36,@Text36Bak,@Url36,@Url36Bak,@Text37,@Text37Bak,@Url37,@Url37Bak,@Text38,@Text38Bak,@Url38,@Url38Bak,@Text39,@Text39Bak,@Url39,@Url39Bak,@Text310,@Text310Bak,@Url310,@Url310Bak,@Cause,@LastUpdateTime);";
            return oRst;
        }

        /// <summary>
        /// 设置参数(全部列): every column that the replace command names, through DGuides.SetParameter's SetParameter.
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_Guides aModel)
        {
            SetParameter(aComm, aModel, mAllColumns);
        }

        private static readonly string[] mAllColumns = { "UUID","ID","PlanUUID","PlanID","GroupUUID","GroupID","ConflictsStatus","RepeatStatus","OnlineStatus","LocalStatus","Tag","TagBak","Pause","PauseBak","Repeat","RepeatBak","Title1","Title1Bak","Text11","Text11Bak","Url11","Url11Bak","Text12","Text12Bak","Url12","Url12Bak","Text13","Text13Bak","Url13","Url13Bak","Text14","Text14Bak","Url14","Url14Bak","Text15","Text15Bak","Url15","Url15Bak","Text16","Text16Bak","Url16","Url16Bak","Text17","Text17Bak","Url17","Url17Bak","Text18","Text18Bak","Url18","Url18Bak","Text19","Text19Bak","Url19","Url19Bak","Text110","Text110Bak","Url110","Url110Bak","Title2","Title2Bak","Text21","Text21Bak","Url21","Url21Bak","Text22","Text22Bak","Url22","Url22Bak","Text23","Text23Bak","Url23","Url23Bak","Text24","Text24Bak","Url24","Url24Bak","Text25","Text25Bak","Url25","Url25Bak","Text26","Text26Bak","Url26","Url26Bak","Text27","Text27Bak","Url27","Url27Bak","Text28","Text28Bak","Url28","Url28Bak","Text29","Text29Bak","Url29","Url29Bak","Text210","Text210Bak","Url210","Url210Bak","Title3","Title3Bak","Text31","Text31Bak","Url31","Url31Bak","Text32","Text32Bak","Url32","Url32Bak","Text33","Text33Bak","Url33","Url33Bak","Text34","Text34Bak","Url34","Url34Bak","Text35","Text35Bak","Url35","Url35Bak","Text36","Text36Bak","Url36","Url36Bak","Text37","Text37Bak","Url37","Url37Bak","Text38","Text38Bak","Url38","Url38Bak","Text39","Text39Bak","Url39","Url39Bak","Text310","Text310Bak","Url310","Url310Bak","Cause","LastUpdateTime" };

        /// <summary>
        /// 获取默认标签命令: an updated guide whose values all equal their downloaded (Bak) values
        /// goes back to the Default tag. The UUID can be rebound with SetParameter(aComm, "UUID", uuid).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + JW_Guides.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag"
                + " AND Pause IS PauseBak AND Repeat IS RepeatBak AND Title1 IS Title1Bak AND Text11 IS Text11Bak AND Url11 IS Url11Bak AND Text12 IS Text12Bak AND Url12 IS Url12Bak AND Text13 IS Text13Bak AND Url13 IS Url13Bak AND Text14 IS Text14Bak AND Url14 IS Url14Bak AND Text15 IS Text15Bak AND Url15 IS Url15Bak AND Text16 IS Text16Bak AND Url16 IS Url16Bak AND Text17 IS Text17Bak AND Url17 IS Url17Bak AND Text18 IS Text18Bak AND Url18 IS Url18Bak AND Text19 IS Text19Bak AND Url19 IS Url19Bak AND Text110 IS Text110Bak AND Url110 IS Url110Bak AND Title2 IS Title2Bak AND Text21 IS Text21Bak AND Url21 IS Url21Bak AND Text22 IS Text22Bak AND Url22 IS Url22Bak AND Text23 IS Text23Bak AND Url23 IS Url23Bak AND Text24 IS Text24Bak AND Url24 IS Url24Bak AND Text25 IS Text25Bak AND Url25 IS Url25Bak AND Text26 IS Text26Bak AND Url26 IS Url26Bak AND Text27 IS Text27Bak AND Url27 IS Url27Bak AND Text28 IS Text28Bak AND Url28 IS Url28Bak AND Text29 IS Text29Bak AND Url29 IS Url29Bak AND Text210 IS Text210Bak AND Url210 IS Url210Bak AND Title3 IS Title3Bak AND Text31 IS Text31Bak AND Url31 IS Url31Bak AND Text32 IS Text32Bak AND Url32 IS Url32Bak AND Text33 IS Text33Bak AND Url33 IS Url33Bak AND Text34 IS Text34Bak AND Url34 IS Url34Bak AND Text35 IS Text35Bak AND Url35 IS Url35Bak AND Text36 IS Text36Bak AND Url36 IS Url36Bak AND Text37 IS Text37Bak AND Url37 IS Url37Bak AND Text38 IS Text38Bak AND Url38 IS Url38Bak AND Text39 IS Text39Bak AND Url39 IS Url39Bak AND Text310 IS Text310Bak AND Url310 IS Url310Bak;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }

        /// <summary>
        /// 获取默认标签命令(多个): as the single-UUID command, for every UUID listed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aUuids)
        {
            DbCommand oRst = GetDefaultTagCommand(aConn, 0L);
            oRst.Parameters.RemoveAt("UUID");
            var lNames = new List<string>();
            for (int i = 0; i < aUuids.Count; i++)
            {
                lNames.Add("@UUID_" + i);
                oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID_" + i, Value = aUuids[i] });
            }
            oRst.CommandText = oRst.CommandText.Replace("UUID=@UUID", "UUID IN (" + (lNames.Count == 0 ? "NULL" : string.Join(",", lNames)) + ")");
            return oRst;
        }

        /// <summary>
        /// 默认标签: runs the default-tag command for each UUID; returns the rows set back to Default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateDefaultTag(DbConnection aConn, List<long> aUuids)
        {
            int iResult = 0;
            foreach (long lUuid in aUuids)
            {
                using (DbCommand oComm = GetDefaultTagCommand(aConn, lUuid))
                {
                    iResult += ExecuteNonQuery(oComm);
                }
            }
            return iResult;
        }

        /// <summary>
        /// 联合查询: the guides with the name, pause and online status of their plan and group
        /// (planName, planPause, planOnlineStatus, groupName, groupPause, groupOnlineStatus); a guide
        /// without its plan or group row keeps nulls there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var oPars = new List<SQLiteParameter>();
            var sbCmd = new StringBuilder();
            AppendUnionSelect(sbCmd, aColumns);
            sbCmd.Append(" FROM " + JW_Guides.TableName);
            AppendUnionJoins(sbCmd);
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            return Command(aConn, sbCmd, oPars);
        }

        /// <summary>
        /// 完整查询: as GetSelectUnionCommand, with each guide's report figures summed over the
        /// dates from aStartDate to aEndDate (and the device type, unless All): Click, Impression,
        /// Cost, Ctr (clicks times MyTools.CtrMultiples over impressions) and Cpc (cost over clicks).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var oPars = new List<SQLiteParameter>
            {
                new SQLiteParameter { ParameterName = "RptStart", Value = aStartDate.Date },
                new SQLiteParameter { ParameterName = "RptEnd", Value = aEndDate.Date.AddDays(1) },
            };
            var sbRpt = new StringBuilder();
            sbRpt.Append("SELECT ID, SUM(Click) AS Click, SUM(Impression) AS Impression, SUM(Cost) AS Cost FROM " + JW_GuidesRpt.TableName);
            sbRpt.Append(" WHERE ReportDate >= @RptStart AND ReportDate < @RptEnd");
            if (aDeviceType != EDeviceType.All)
            {
                sbRpt.Append(" AND DeviceType = @RptDevice");
                oPars.Add(new SQLiteParameter { ParameterName = "RptDevice", Value = (short)aDeviceType });
            }
            sbRpt.Append(" GROUP BY ID");

            var sbCmd = new StringBuilder();
            AppendUnionSelect(sbCmd, aColumns);
            sbCmd.Append(", Rpt.Click AS Click, Rpt.Impression AS Impression, Rpt.Cost AS Cost");
            sbCmd.Append(", CASE WHEN Rpt.Impression > 0 THEN Rpt.Click * " + Pro.Common.MyTools.CtrMultiples.ToString(System.Globalization.CultureInfo.InvariantCulture) + " * 1.0 / Rpt.Impression ELSE 0 END AS Ctr");
            sbCmd.Append(", CASE WHEN Rpt.Click > 0 THEN Rpt.Cost * 1.0 / Rpt.Click ELSE 0 END AS Cpc");
            sbCmd.Append(" FROM " + JW_Guides.TableName);
            AppendUnionJoins(sbCmd);
            sbCmd.Append(" LEFT JOIN (" + sbRpt + ") Rpt ON Rpt.ID = " + JW_Guides.TableName + ".ID");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            return Command(aConn, sbCmd, oPars);
        }

        private static void AppendUnionSelect(StringBuilder aCmd, SqlColumn[] aColumns)
        {
            aCmd.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                aCmd.Append(JW_Guides.TableName + ".*");
            }
            else
            {
                var lColumns = new List<string>();
                foreach (SqlColumn oColumn in aColumns)
                {
                    lColumns.Add(string.IsNullOrEmpty(oColumn.TableName) ? oColumn.ColumnName : oColumn.TableName + "." + oColumn.ColumnName);
                }
                aCmd.Append(string.Join(",", lColumns));
            }
            string sPlan = JW_Plan.TableName, sGroup = JW_Group.TableName;
            aCmd.Append(", " + sPlan + ".Name AS planName, " + sPlan + ".Pause AS planPause, " + sPlan + ".OnlineStatus AS planOnlineStatus");
            aCmd.Append(", " + sGroup + ".Name AS groupName, " + sGroup + ".Pause AS groupPause, " + sGroup + ".OnlineStatus AS groupOnlineStatus");
        }

        private static void AppendUnionJoins(StringBuilder aCmd)
        {
            aCmd.Append(" LEFT JOIN " + JW_Plan.TableName + " ON " + JW_Plan.TableName + ".UUID = " + JW_Guides.TableName + ".PlanUUID");
            aCmd.Append(" LEFT JOIN " + JW_Group.TableName + " ON " + JW_Group.TableName + ".UUID = " + JW_Guides.TableName + ".GroupUUID");
        }

        private static DbCommand Command(DbConnection aConn, StringBuilder aCmd, List<SQLiteParameter> aPars)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = aCmd.ToString();
            oRst.Parameters.AddRange(aPars.ToArray());
            return oRst;
        }
    }
}
