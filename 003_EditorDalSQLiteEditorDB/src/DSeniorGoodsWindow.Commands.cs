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
    /// Commands that the entity logic calls and that no first-commit piece of DSeniorGoodsWindow holds for this
    /// table's columns (the pieces that name them write another table's columns).
    /// </summary>
    public partial class DSeniorGoodsWindow
    {
        private const string CopyColumns = "ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,TagBak,Title,TitleBak,ShowUrl,ShowUrlBak,TargetUrl,TargetUrlBak,Goods1Title,Goods1TitleBak,Goods1Text,Goods1TextBak,Goods1Url,Goods1UrlBak,Goods2Title,Goods2TitleBak,Goods2Text,Goods2TextBak,Goods2Url,Goods2UrlBak,Goods3Title,Goods3TitleBak,Goods3Text,Goods3TextBak,Goods3Url,Goods3UrlBak,Goods4Title,Goods4TitleBak,Goods4Text,Goods4TextBak,Goods4Url,Goods4UrlBak,Goods1Pic,Goods1PicBak,Goods2Pic,Goods2PicBak,Goods3Pic,Goods3PicBak,Goods4Pic,Goods4PicBak,Pause,PauseBak,Repeat,RepeatBak,Reason,LastUpdateTime";
        private const string BakPairs = "Title,ShowUrl,TargetUrl,Goods1Title,Goods1Text,Goods1Url,Goods2Title,Goods2Text,Goods2Url,Goods3Title,Goods3Text,Goods3Url,Goods4Title,Goods4Text,Goods4Url,Goods1Pic,Goods2Pic,Goods3Pic,Goods4Pic,Pause,Repeat";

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
            oRst.CommandText = "UPDATE " + JW_SeniorGoodsWindow.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND " + string.Join(" AND ", oSame) + ";";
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
            oRst.CommandText = "INSERT INTO " + JW_SeniorGoodsWindow.TableName + "(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,Tag," + CopyColumns + ")"
                + " SELECT @UUID,0,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@AddTag," + CopyColumns + " FROM " + JW_SeniorGoodsWindow.TableName + " WHERE UUID=@SUUID;";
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
        /// The default-tag command of GetDefaultTagCommand(aConn, aUuid) over a list of rows (BSeniorGoodsWindow.ValidateAndFix's
        /// DealWithConflictUuid), each UUID a parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            List<string> oSame = new List<string>();
            foreach (string sColumn in BakPairs.Split(','))
            {
                oSame.Add(sColumn + " IS " + sColumn + "Bak");
            }
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            List<string> oIn = new List<string>();
            List<long> lIndexs = aIndexs ?? new List<long>();
            for (int i = 0; i < lIndexs.Count; i++)
            {
                oIn.Add("@UUID_" + i);
                oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID_" + i, Value = lIndexs[i] });
            }
            oRst.CommandText = "UPDATE " + JW_SeniorGoodsWindow.TableName + " SET Tag=@DefaultTag WHERE UUID IN (" + (oIn.Count == 0 ? "NULL" : string.Join(",", oIn)) + ") AND Tag=@UpdateTag AND " + string.Join(" AND ", oSame) + ";";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }
    }
}
