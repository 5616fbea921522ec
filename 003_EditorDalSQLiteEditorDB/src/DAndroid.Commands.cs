using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System.Text;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Android数据操作类: the conflict, default-tag, copy and delete-re-add commands that BAndroid.EditAndValidate/.DeletePaste run and that no
    /// piece of DAndroid holds.
    /// </summary>
    public partial class DAndroid
    {
        /// <summary>
        /// 冲突验证命令: Android rows have no conflict check (as guides and lists), so there is no command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        /// <summary>
        /// 默认标签: each updated row of aIndexs whose values all equal their downloaded (Bak) values
        /// goes back to the Default tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            List<string> names = new List<string>();
            for (int i = 0; i < aIndexs.Count; i++)
            {
                names.Add("@UUID" + i);
                oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID" + i, Value = aIndexs[i] });
            }
            oRst.CommandText = "UPDATE " + JW_Android.TableName + " SET Tag=@DefaultTag WHERE UUID IN (" + (names.Count == 0 ? "NULL" : string.Join(",", names)) + ") AND Tag=@UpdateTag"
                + " AND AppnameH1 IS AppnameH1Bak AND PicImg IS PicImgBak AND AndroiddownloadUrl IS AndroiddownloadUrlBak AND AndroiddetailUrl IS AndroiddetailUrlBak"
                + " AND PackageNameH1 IS PackageNameH1Bak AND PackageVersionH1 IS PackageVersionH1Bak AND Pause IS PauseBak AND Repeat IS RepeatBak"
                + " AND ImageLibRelations IS ImageLibRelationsBak AND AppLibRelations IS AppLibRelationsBak AND PhoneLibRelations IS PhoneLibRelationsBak;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }

        private const string CopyColumns = "ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,TagBak,AppnameH1,AppnameH1Bak,PicImg,PicImgBak,AndroiddownloadUrl,AndroiddownloadUrlBak,AndroiddetailUrl,AndroiddetailUrlBak,PackageNameH1,PackageNameH1Bak,PackageVersionH1,PackageVersionH1Bak,Pause,PauseBak,Repeat,RepeatBak,ImageLibRelations,ImageLibRelationsBak,AppLibRelations,AppLibRelationsBak,PhoneLibRelations,PhoneLibRelationsBak,Reason,LastUpdateTime";

        /// <summary>
        /// 获取删除重加命令: the row aSUUID is added again as a new row (as GetCopyCommand).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            return GetCopyCommand(aConn, aSUUID, aPlanUUID, aPlanID, aGroupUUID, aGroupID, aUUID);
        }

        /// <summary>
        /// 获取复制命令: the row aSUUID is copied as a new row (UUID aUUID, no online ID, tag Add)
        /// under the given plan and group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "INSERT INTO " + JW_Android.TableName + "(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,Tag," + CopyColumns + ")"
                + " SELECT @UUID,0,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@AddTag," + CopyColumns + " FROM " + JW_Android.TableName + " WHERE UUID=@SUUID;";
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
        /// 获取联合查询命令: the Android rows with their plan's name (ProName, PlanName) and group's name (GroupName).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionComm(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT " + JW_Android.TableName + ".*," + JW_Plan.TableName + ".Name AS " + JW_Android.__Cols.ProName + "," + JW_Plan.TableName + ".Name AS " + JW_Android.__Cols.PlanName + "," + JW_Group.TableName + ".Name AS " + JW_Android.__Cols.GroupName + " FROM " + JW_Android.TableName);
            sbCmd.Append(" LEFT JOIN " + JW_Plan.TableName + " ON " + JW_Plan.TableName + ".UUID=" + JW_Android.TableName + ".PlanUUID");
            sbCmd.Append(" LEFT JOIN " + JW_Group.TableName + " ON " + JW_Group.TableName + ".UUID=" + JW_Android.TableName + ".GroupUUID ");
            if (aWhere != null)
            {
                foreach (SqlWhere oWhere in aWhere)
                {
                    if (string.IsNullOrEmpty(oWhere.TableName))
                    {
                        oWhere.TableName = JW_Android.TableName;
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
        /// 获取默认标签命令(按UUID): as the list form, for one row; the UUID is rebound with SetParameter(aComm, "UUID", uuid).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = GetDefaultTagCommand(aConn, new List<long>() { aUuid });
            oRst.CommandText = oRst.CommandText.Replace("UUID IN (@UUID0)", "UUID=@UUID");
            oRst.Parameters.RemoveAt(0);
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            return oRst;
        }
    }
}
