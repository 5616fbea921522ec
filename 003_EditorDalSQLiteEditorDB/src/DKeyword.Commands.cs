using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;

using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Keyword数据操作类: the insert, replace, select and tag commands that BKeyword calls through
    /// IKeyword and that no other piece of DKeyword holds (DKeyword.cs holds the deletes; its insert names
    /// columns the keyword table does not have). Each only builds a command on the given connection; values
    /// travel as parameters, set with SetParameter. Columns: the values JW_Keyword hands to SQL.
    /// </summary>
    public partial class DKeyword
    {
        private const string InsertColumns = "UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,MobileOnlineStatus,LocalStatus,Tag,TagBak,Pause,PauseBak,Repeat,RepeatBak,Word,WordBak,WordLength,WordLengthBak,PinYin,PinYinBak,Price,PriceBak,VisitUrl,VisitUrlBak,MatchType,MatchTypeBak,MobileVisitUrl,MobileVisitUrlBak,Quality,MobileQuality,PCLowestPrice,MobileLowestPrice,LeftLowestPrice,LastUpdateTime,RankMobile,RankPC,PCLeftThreePrice,PCLeftPrice,RankTime,RankRegion,Tab,Tabs,OnlineTabs,OnlineTabsBak";
        private const string InsertValues = "@UUID,@ID,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@ConflictsStatus,@RepeatStatus,@OnlineStatus,@MobileOnlineStatus,@LocalStatus,@Tag,@TagBak,@Pause,@PauseBak,@Repeat,@RepeatBak,@Word,@WordBak,@WordLength,@WordLengthBak,@PinYin,@PinYinBak,@Price,@PriceBak,@VisitUrl,@VisitUrlBak,@MatchType,@MatchTypeBak,@MobileVisitUrl,@MobileVisitUrlBak,@Quality,@MobileQuality,@PCLowestPrice,@MobileLowestPrice,@LeftLowestPrice,@LastUpdateTime,@RankMobile,@RankPC,@PCLeftThreePrice,@PCLeftPrice,@RankTime,@RankRegion,@Tab,@Tabs,@OnlineTabs,@OnlineTabsBak";

        /// <summary>
        /// 获取新增命令; the values are set afterwards with SetParameter(aComm, aModel).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "INSERT INTO " + JW_Keyword.TableName + "(" + InsertColumns + ") VALUES (" + InsertValues + ");";
            return oRst;
        }

        /// <summary>
        /// 获取新增修改命令: a row with the same UUID is replaced whole.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "REPLACE INTO " + JW_Keyword.TableName + "(" + InsertColumns + ") VALUES (" + InsertValues + ");";
            return oRst;
        }

        /// <summary>
        /// 获取查询命令; no columns selects every column of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                sbCmd.Append(JW_Keyword.TableName + ".*");
            }
            else
            {
                foreach (SqlColumn oColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(oColumn.TableName))
                    {
                        sbCmd.Append(oColumn.ColumnName + ",");
                        continue;
                    }
                    sbCmd.Append(oColumn.TableName + "." + oColumn.ColumnName + ",");
                }
                sbCmd.Remove(sbCmd.Length - 1, 1);
            }
            sbCmd.Append(" FROM " + JW_Keyword.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }

        /// <summary>
        /// 获取默认标签命令: after an edit, a row tagged Update whose every edited column is back at its
        /// online value (the Bak column) is tagged Default again; New and Delete rows keep their tag.
        /// The UUID is bound afterwards with SetParameter(aComm, "UUID", uuid).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder sbCmd = new StringBuilder();
            sbCmd.Append("UPDATE " + JW_Keyword.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag");
            sbCmd.Append(" AND Pause IS PauseBak AND Repeat IS RepeatBak AND Word IS WordBak AND WordLength IS WordLengthBak AND PinYin IS PinYinBak AND Price IS PriceBak AND VisitUrl IS VisitUrlBak AND MatchType IS MatchTypeBak AND MobileVisitUrl IS MobileVisitUrlBak AND OnlineTabs IS OnlineTabsBak;");
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }

        /// <summary>
        /// 获取联合查询命令: the keywords with their plan's name (GName) and group's name (PName).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionComm(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT " + JW_Keyword.TableName + ".*," + JW_Plan.TableName + ".Name AS GName," + JW_Group.TableName + ".Name AS PName FROM " + JW_Keyword.TableName);
            sbCmd.Append(" LEFT JOIN " + JW_Plan.TableName + " ON " + JW_Plan.TableName + ".UUID=" + JW_Keyword.TableName + ".PlanUUID");
            sbCmd.Append(" LEFT JOIN " + JW_Group.TableName + " ON " + JW_Group.TableName + ".UUID=" + JW_Keyword.TableName + ".GroupUUID ");
            // the joined tables share column names: a filter without a table is the keyword's
            if (aWhere != null)
            {
                foreach (SqlWhere oWhere in aWhere)
                {
                    if (string.IsNullOrEmpty(oWhere.TableName))
                    {
                        oWhere.TableName = JW_Keyword.TableName;
                    }
                }
            }
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }
    
        /// <summary>
        /// 获取联合查询命令(指定列): the given keyword columns, where GName/PName are the plan's and group's
        /// names and GPrice the group's price (the bid of a keyword without its own); no columns
        /// selects every keyword column with the three.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbCols = new StringBuilder();
            if (aColumns == null || aColumns.Length == 0)
            {
                aColumns = new SqlColumn[] { JW_Keyword.TableName + ".*", "GName", "PName", "GPrice" };
            }
            foreach (SqlColumn oColumn in aColumns)
            {
                switch (oColumn.ColumnName)
                {
                    case "GName": sbCols.Append(JW_Plan.TableName + ".Name AS GName,"); break;
                    case "PName": sbCols.Append(JW_Group.TableName + ".Name AS PName,"); break;
                    case "GPrice": sbCols.Append(JW_Group.TableName + ".Price AS GPrice,"); break;
                    default:
                        sbCols.Append((string.IsNullOrEmpty(oColumn.TableName) ? JW_Keyword.TableName : oColumn.TableName) + (oColumn.ColumnName.StartsWith(JW_Keyword.TableName + ".") ? oColumn.ColumnName.Substring(JW_Keyword.TableName.Length) : "." + oColumn.ColumnName) + ",");
                        break;
                }
            }
            sbCols.Remove(sbCols.Length - 1, 1);
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT " + sbCols + " FROM " + JW_Keyword.TableName);
            sbCmd.Append(" LEFT JOIN " + JW_Plan.TableName + " ON " + JW_Plan.TableName + ".UUID=" + JW_Keyword.TableName + ".PlanUUID");
            sbCmd.Append(" LEFT JOIN " + JW_Group.TableName + " ON " + JW_Group.TableName + ".UUID=" + JW_Keyword.TableName + ".GroupUUID ");
            if (aWhere != null)
            {
                foreach (SqlWhere oWhere in aWhere)
                {
                    if (string.IsNullOrEmpty(oWhere.TableName))
                    {
                        oWhere.TableName = JW_Keyword.TableName;
                    }
                }
            }
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }

        /// <summary>
        /// 获取联合查询命令(各批UUID): the keywords of all the batches in one select.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<List<long>> aUuids, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            List<long> oUuids = new List<long>();
            if (aUuids != null)
            {
                aUuids.ForEach(p => oUuids.AddRange(p));
            }
            List<SqlWhere> oWheres = new List<SqlWhere>() { GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", oUuids) };
            return GetSelectUnionCommand(aConn, oWheres, aSorts, aGroups, aColumns);
        }

        /// <summary>
        /// 设置校验结果参数: the values go to the parameters of those names that the command's text holds.
        /// </summary>
        public void SetParameter(DbCommand aComm, string LocalStatus, string StatusDesc, ETagType Tag, System.DateTime LastUpdateTime)
        {
            object[] oValues = { LocalStatus, StatusDesc, (short)Tag, LastUpdateTime };
            string[] oNames = { "LocalStatus", "StatusDesc", "Tag", "LastUpdateTime" };
            for (int i = 0; i < oNames.Length; i++)
            {
                if (aComm.CommandText.Contains("@" + oNames[i]))
                {
                    SetParameter(aComm, oNames[i], oValues[i]);
                }
            }
        }
    }
}
