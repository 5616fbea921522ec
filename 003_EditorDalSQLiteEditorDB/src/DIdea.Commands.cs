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
    /// Idea数据操作类: the restore, default-tag and copy commands that BIdea calls through IIdea and
    /// that no piece of DIdea holds for this table (DIdea.ReplaceSelectUpdate.cs's restore names the columns of another
    /// table; its select and updates build). Each only builds a command on the given connection; values travel as
    /// parameters. Columns: those of JW_Idea.
    /// </summary>
    public partial class DIdea
    {
        private const string CopyColumns = "ConflictsStatus,RepeatStatus,OnlineStatus,MobileOnlineStatus,LocalStatus,TagBak,Title,TitleBak,Desc1,Desc1Bak,Desc2,Desc2Bak,MobileVisitUrl,MobileVisitUrlBak,VisitUrl,VisitUrlBak,MobileShowUrl,MobileShowUrlBak,ShowUrl,ShowUrlBak,Pause,PauseBak,Repeat,RepeatBak,LastUpdateTime,IsMedical,IsMedicalBak";
        private const string BakPairs = "Title,Desc1,Desc2,MobileVisitUrl,VisitUrl,MobileShowUrl,ShowUrl,Pause,Repeat,IsMedical";

        /// <summary>
        /// 获取还原命令: the idea takes back its downloaded (Bak) values, its local errors are
        /// cleared and its tag becomes Default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            List<string> oSets = new List<string>();
            foreach (string sColumn in BakPairs.Split(','))
            {
                oSets.Add(sColumn + "=" + sColumn + "Bak");
            }
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + JW_Idea.TableName + " SET " + string.Join(",", oSets) + ",LocalStatus='',Tag=@DefaultTag WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            return oRst;
        }

        /// <summary>
        /// 获取默认标签命令: an updated idea whose values all equal their downloaded (Bak) values
        /// goes back to the Default tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid)
        {
            List<string> oSame = new List<string>();
            foreach (string sColumn in BakPairs.Split(','))
            {
                oSame.Add(sColumn + " IS " + sColumn + "Bak");
            }
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + JW_Idea.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND " + string.Join(" AND ", oSame) + ";";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }

        /// <summary>
        /// 获取删除重新添加命令: the idea aSUUID is inserted again as a new idea (UUID aUUID, no online
        /// ID, tag Add) under the given plan and group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            return GetCopyCommand(aConn, aSUUID, aPlanUUID, aPlanID, aGroupUUID, aGroupID, aUUID);
        }

        /// <summary>
        /// 获取复制命令: the idea aSUUID is copied as a new idea (UUID aUUID, no online ID, tag Add)
        /// under the given plan and group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "INSERT INTO " + JW_Idea.TableName + "(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,Tag," + CopyColumns + ")"
                + " SELECT @UUID,0,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@AddTag," + CopyColumns + " FROM " + JW_Idea.TableName + " WHERE UUID=@SUUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUUID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "SUUID", Value = aSUUID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "PlanUUID", Value = aPlanUUID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "PlanID", Value = aPlanID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "GroupUUID", Value = aGroupUUID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "GroupID", Value = aGroupID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "AddTag", Value = (short)ETagType.Add });
            return oRst;
        }

        /// <summary>
        /// 获取联合查询命令: the ideas with their plan's name (GName) and group's name (PName).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionComm(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT " + JW_Idea.TableName + ".*," + JW_Plan.TableName + ".Name AS GName," + JW_Group.TableName + ".Name AS PName FROM " + JW_Idea.TableName);
            sbCmd.Append(" LEFT JOIN " + JW_Plan.TableName + " ON " + JW_Plan.TableName + ".UUID=" + JW_Idea.TableName + ".PlanUUID");
            sbCmd.Append(" LEFT JOIN " + JW_Group.TableName + " ON " + JW_Group.TableName + ".UUID=" + JW_Idea.TableName + ".GroupUUID ");
            // the joined tables share column names: a filter without a table is the idea's
            if (aWhere != null)
            {
                foreach (SqlWhere oWhere in aWhere)
                {
                    if (string.IsNullOrEmpty(oWhere.TableName))
                    {
                        oWhere.TableName = JW_Idea.TableName;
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
    }
}
