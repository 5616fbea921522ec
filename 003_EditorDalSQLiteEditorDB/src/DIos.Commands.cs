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
    /// Ios数据操作类: the union select and the default-tag command that the iOS tracking worker
    /// (BIos.AdvUpdatePhoneState) calls through IIos (as DAndroid.Commands).
    /// </summary>
    public partial class DIos
    {
        /// <summary>
        /// 获取联合查询命令: the iOS rows with their plan's name (PName) and group's name (GName).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionComm(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT " + JW_Ios.TableName + ".*," + JW_Plan.TableName + ".Name AS PName," + JW_Group.TableName + ".Name AS GName FROM " + JW_Ios.TableName);
            sbCmd.Append(" LEFT JOIN " + JW_Plan.TableName + " ON " + JW_Plan.TableName + ".UUID=" + JW_Ios.TableName + ".PlanUUID");
            sbCmd.Append(" LEFT JOIN " + JW_Group.TableName + " ON " + JW_Group.TableName + ".UUID=" + JW_Ios.TableName + ".GroupUUID ");
            if (aWhere != null)
            {
                foreach (SqlWhere oWhere in aWhere)
                {
                    if (string.IsNullOrEmpty(oWhere.TableName))
                    {
                        oWhere.TableName = JW_Ios.TableName;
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
        /// 获取默认标签命令: an Update-tagged row whose values all equal their online (Bak) values is tagged
        /// Default again; the UUID is rebound with SetParameter(aComm, "UUID", uuid).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + JW_Ios.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag"
                + " AND AppnameH1 IS AppnameH1Bak AND PicImg IS PicImgBak AND IosdownloadUrl IS IosdownloadUrlBak AND Pause IS PauseBak AND Repeat IS RepeatBak"
                + " AND PhoneLibRelations IS PhoneLibRelationsBak AND AppLibRelations IS AppLibRelationsBak AND ImageLibRelations IS ImageLibRelationsBak;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }
    
        /// <summary>
        /// 获取还原命令: the row's values go back to their online (Bak) values, its status is emptied and its tag is Default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + JW_Ios.TableName + " SET AppnameH1=AppnameH1Bak,PicImg=PicImgBak,IosdownloadUrl=IosdownloadUrlBak,Pause=PauseBak,Repeat=RepeatBak,"
                + "PhoneLibRelations=PhoneLibRelationsBak,AppLibRelations=AppLibRelationsBak,ImageLibRelations=ImageLibRelationsBak,Tag=@DefaultTag,LocalStatus='' WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            return oRst;
        }

        private const string CopyColumns = "ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,TagBak,AppnameH1,AppnameH1Bak,PicImg,PicImgBak,IosdownloadUrl,IosdownloadUrlBak,Pause,PauseBak,Repeat,RepeatBak,Reason,PhoneLibRelationsBak,PhoneLibRelations,AppLibRelationsBak,AppLibRelations,ImageLibRelationsBak,ImageLibRelations,LastUpdateTime";

        /// <summary>
        /// 获取删除重加命令: the row aSUUID is added again as a new row (UUID aUUID, no online ID, tag Add) under the given plan and group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "INSERT INTO " + JW_Ios.TableName + "(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,Tag," + CopyColumns + ")"
                + " SELECT @UUID,0,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@AddTag," + CopyColumns + " FROM " + JW_Ios.TableName + " WHERE UUID=@SUUID;";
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
        /// 获取复制命令: the row aSUUID copied as a new row under the given plan and group (the same insert as GetDeleteReAddCommand).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            return GetDeleteReAddCommand(aConn, aSUUID, aPlanUUID, aPlanID, aGroupUUID, aGroupID, aUUID);
        }
    }
}
