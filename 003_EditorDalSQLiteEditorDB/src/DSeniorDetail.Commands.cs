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
    /// Commands that the entity logic calls and that no first-commit piece of DSeniorDetail holds for this
    /// table's columns (the pieces that name them write another table's columns).
    /// </summary>
    public partial class DSeniorDetail
    {
        private const string CopyColumns = "ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,TagBak,Title,TitleBak,DescText,DescTextBak,ShowUrl,ShowUrlBak,TargetUrl,TargetUrlBak,PicImg,PicImgBak,SubpathH11,SubpathH11Bak,SubpathH1Des1,SubpathH1Des1Bak,SubpathH12,SubpathH12Bak,SubpathH1Des2,SubpathH1Des2Bak,SubpathH13,SubpathH13Bak,SubpathH1Des3,SubpathH1Des3Bak,SubpathUrl,SubpathUrlBak,Pause,PauseBak,Repeat,RepeatBak,Reason,PhoneLibRelationsBak,PhoneLibRelations,AppLibRelationsBak,AppLibRelations,ImageLibRelationsBak,ImageLibRelations,LastUpdateTime";
        private const string BakPairs = "Title,DescText,ShowUrl,TargetUrl,PicImg,SubpathH11,SubpathH1Des1,SubpathH12,SubpathH1Des2,SubpathH13,SubpathH1Des3,SubpathUrl,Pause,Repeat,PhoneLibRelations,AppLibRelations,ImageLibRelations";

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
            oRst.CommandText = "UPDATE " + JW_SeniorDetail.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND " + string.Join(" AND ", oSame) + ";";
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
            oRst.CommandText = "INSERT INTO " + JW_SeniorDetail.TableName + "(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,Tag," + CopyColumns + ")"
                + " SELECT @UUID,0,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@AddTag," + CopyColumns + " FROM " + JW_SeniorDetail.TableName + " WHERE UUID=@SUUID;";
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
        /// The default-tag update for several rows: each row whose columns equal their backups
        /// again goes back to the Default tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            List<string> oSame = new List<string>();
            foreach (string sColumn in BakPairs.Split(','))
            {
                oSame.Add(sColumn + " IS " + sColumn + "Bak");
            }
            List<string> oIds = new List<string>();
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            for (int i = 0; i < aIndexs.Count; i++)
            {
                oIds.Add("@UUID" + i);
                oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID" + i, Value = aIndexs[i] });
            }
            oRst.CommandText = "UPDATE " + JW_SeniorDetail.TableName + " SET Tag=@DefaultTag WHERE UUID IN (" + string.Join(",", oIds) + ") AND Tag=@UpdateTag AND " + string.Join(" AND ", oSame) + ";";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }

        /// <summary>
        /// 获取冲突验证命令：as the other components' pieces, no conflict check is run for this
        /// table (null).
        /// </summary>
        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        /// <summary>
        /// Replaces a whole row (every column of the table, bound by SetParameter(aComm, aModel)).
        /// </summary>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "REPLACE INTO " + JW_SeniorDetail.TableName + "(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,Tag,TagBak,Title,TitleBak,DescText,DescTextBak,ShowUrl,ShowUrlBak,TargetUrl,TargetUrlBak,PicImg,PicImgBak,SubpathH11,SubpathH11Bak,SubpathH1Des1,SubpathH1Des1Bak,SubpathH12,SubpathH12Bak,SubpathH1Des2,SubpathH1Des2Bak,SubpathH13,SubpathH13Bak,SubpathH1Des3,SubpathH1Des3Bak,SubpathUrl,SubpathUrlBak,Pause,PauseBak,Repeat,RepeatBak,Reason,PhoneLibRelationsBak,PhoneLibRelations,AppLibRelationsBak,AppLibRelations,ImageLibRelationsBak,ImageLibRelations,LastUpdateTime) VALUES (@UUID,@ID,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@ConflictsStatus,@RepeatStatus,@OnlineStatus,@LocalStatus,@Tag,@TagBak,@Title,@TitleBak,@DescText,@DescTextBak,@ShowUrl,@ShowUrlBak,@TargetUrl,@TargetUrlBak,@PicImg,@PicImgBak,@SubpathH11,@SubpathH11Bak,@SubpathH1Des1,@SubpathH1Des1Bak,@SubpathH12,@SubpathH12Bak,@SubpathH1Des2,@SubpathH1Des2Bak,@SubpathH13,@SubpathH13Bak,@SubpathH1Des3,@SubpathH1Des3Bak,@SubpathUrl,@SubpathUrlBak,@Pause,@PauseBak,@Repeat,@RepeatBak,@Reason,@PhoneLibRelationsBak,@PhoneLibRelations,@AppLibRelationsBak,@AppLibRelations,@ImageLibRelationsBak,@ImageLibRelations,@LastUpdateTime);";
            return oRst;
        }
    }
}
