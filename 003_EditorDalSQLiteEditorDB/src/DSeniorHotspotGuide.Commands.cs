using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Commands that the entity logic calls and that no first-commit piece of DSeniorHotspotGuide holds for this
    /// table's columns (the pieces that name them write another table's columns).
    /// </summary>
    public partial class DSeniorHotspotGuide
    {
        private const string CopyColumns = "ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,TagBak,Title,TitleBak,PicImg,PicImgBak,DescText,DescTextBak,ShowUrl,ShowUrlBak,TargetUrl,TargetUrlBak,H11,H11Bak,SubpathText11,SubpathText11Bak,SubpathText12,SubpathText12Bak,SubpathText13,SubpathText13Bak,TargetUrl1,TargetUrl1Bak,H21,H21Bak,SubpathText21,SubpathText21Bak,SubpathText22,SubpathText22Bak,SubpathText23,SubpathText23Bak,TargetUrl2,TargetUrl2Bak,H31,H31Bak,SubpathText31,SubpathText31Bak,SubpathText32,SubpathText32Bak,SubpathText33,SubpathText33Bak,TargetUrl3,TargetUrl3Bak,Pause,PauseBak,Repeat,RepeatBak,Reason,PhoneLibRelationsBak,PhoneLibRelations,AppLibRelationsBak,AppLibRelations,ImageLibRelationsBak,ImageLibRelations,LastUpdateTime";
        private const string BakPairs = "Title,PicImg,DescText,ShowUrl,TargetUrl,H11,SubpathText11,SubpathText12,SubpathText13,TargetUrl1,H21,SubpathText21,SubpathText22,SubpathText23,TargetUrl2,H31,SubpathText31,SubpathText32,SubpathText33,TargetUrl3,Pause,Repeat,PhoneLibRelations,AppLibRelations,ImageLibRelations";

        /// <summary>
        /// 还原: the rows' tag back to Default and each edited column back to its backup (BSeniorHotspotGuide.TrackAddRestore's
        /// restore).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("UPDATE " + JW_SeniorHotspotGuide.TableName + " SET Tag=@DefaultTag");
            foreach (string sColumn in BakPairs.Split(','))
            {
                sbCmd.Append("," + sColumn + "=" + sColumn + "Bak");
            }
            sbCmd.Append(" ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");
            oPars.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }

        /// <summary>
        /// The same for the row of aUuid (the UUID can also be set later through the parameter "UUID").
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder sbCmd = new StringBuilder();
            sbCmd.Append("UPDATE " + JW_SeniorHotspotGuide.TableName + " SET Tag=@DefaultTag");
            foreach (string sColumn in BakPairs.Split(','))
            {
                sbCmd.Append("," + sColumn + "=" + sColumn + "Bak");
            }
            sbCmd.Append(" WHERE UUID=@UUID;");
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            return oRst;
        }

        /// <summary>
        /// Sets the row's tag back to Default when it is marked Update and every edited column
        /// equals its backup again.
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
            oRst.CommandText = "UPDATE " + JW_SeniorHotspotGuide.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND " + string.Join(" AND ", oSame) + ";";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            return GetCopyCommand(aConn, aSUUID, aPlanUUID, aPlanID, aGroupUUID, aGroupID, aUUID);
        }

        /// <summary>
        /// Copies row aSUUID as a new row aUUID under the given plan and group, tagged Add.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "INSERT INTO " + JW_SeniorHotspotGuide.TableName + "(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,Tag," + CopyColumns + ")"
                + " SELECT @UUID,0,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@AddTag," + CopyColumns + " FROM " + JW_SeniorHotspotGuide.TableName + " WHERE UUID=@SUUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUUID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "SUUID", Value = aSUUID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "PlanUUID", Value = aPlanUUID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "PlanID", Value = aPlanID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "GroupUUID", Value = aGroupUUID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "GroupID", Value = aGroupID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "AddTag", Value = (short)ETagType.Add });
            return oRst;
        }

    }
}
