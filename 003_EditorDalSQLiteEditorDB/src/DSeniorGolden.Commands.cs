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
    /// Commands that the entity logic calls and that no first-commit piece of DSeniorGolden holds for this
    /// table's columns (the pieces that name them write another table's columns).
    /// </summary>
    public partial class DSeniorGolden
    {
        private const string CopyColumns = "ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,TagBak,Title,TitleBak,DescText,DescTextBak,PicImg,PicImgBak,ShowUrl,ShowUrlBak,TargetUrl,TargetUrlBak,H11,H11Bak,SubpathText11,SubpathText11Bak,SubpathUrl11,SubpathUrl11Bak,SubpathText12,SubpathText12Bak,SubpathUrl12,SubpathUrl12Bak,SubpathText13,SubpathText13Bak,SubpathUrl13,SubpathUrl13Bak,H12,H12Bak,SubpathText21,SubpathText21Bak,SubpathUrl21,SubpathUrl21Bak,SubpathText22,SubpathText22Bak,SubpathUrl22,SubpathUrl22Bak,SubpathText23,SubpathText23Bak,SubpathUrl23,SubpathUrl23Bak,H13,H13Bak,SubpathText31,SubpathText31Bak,SubpathUrl31,SubpathUrl31Bak,SubpathText32,SubpathText32Bak,SubpathUrl32,SubpathUrl32Bak,SubpathText33,SubpathText33Bak,SubpathUrl33,SubpathUrl33Bak,Pause,PauseBak,Repeat,RepeatBak,Reason,PhoneLibRelationsBak,PhoneLibRelations,AppLibRelationsBak,AppLibRelations,ImageLibRelationsBak,ImageLibRelations,LastUpdateTime";
        private const string BakPairs = "Title,DescText,PicImg,ShowUrl,TargetUrl,H11,SubpathText11,SubpathUrl11,SubpathText12,SubpathUrl12,SubpathText13,SubpathUrl13,H12,SubpathText21,SubpathUrl21,SubpathText22,SubpathUrl22,SubpathText23,SubpathUrl23,H13,SubpathText31,SubpathUrl31,SubpathText32,SubpathUrl32,SubpathText33,SubpathUrl33,Pause,Repeat,PhoneLibRelations,AppLibRelations,ImageLibRelations";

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
            oRst.CommandText = "UPDATE " + JW_SeniorGolden.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND " + string.Join(" AND ", oSame) + ";";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "REPLACE INTO " + JW_SeniorGolden.TableName + "(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,Tag,TagBak,Title,TitleBak,DescText,DescTextBak,PicImg,PicImgBak,ShowUrl,ShowUrlBak,TargetUrl,TargetUrlBak,H11,H11Bak,SubpathText11,SubpathText11Bak,SubpathUrl11,SubpathUrl11Bak,SubpathText12,SubpathText12Bak,SubpathUrl12,SubpathUrl12Bak,SubpathText13,SubpathText13Bak,SubpathUrl13,SubpathUrl13Bak,H12,H12Bak,SubpathText21,SubpathText21Bak,SubpathUrl21,SubpathUrl21Bak,SubpathText22,SubpathText22Bak,SubpathUrl22,SubpathUrl22Bak,SubpathText23,SubpathText23Bak,SubpathUrl23,SubpathUrl23Bak,H13,H13Bak,SubpathText31,SubpathText31Bak,SubpathUrl31,SubpathUrl31Bak,SubpathText32,SubpathText32Bak,SubpathUrl32,SubpathUrl32Bak,SubpathText33,SubpathText33Bak,SubpathUrl33,SubpathUrl33Bak,Pause,PauseBak,Repeat,RepeatBak,Reason,PhoneLibRelationsBak,PhoneLibRelations,AppLibRelationsBak,AppLibRelations,ImageLibRelationsBak,ImageLibRelations,LastUpdateTime) VALUES (@UUID,@ID,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@ConflictsStatus,@RepeatStatus,@OnlineStatus,@LocalStatus,@Tag,@TagBak,@Title,@TitleBak,@DescText,@DescTextBak,@PicImg,@PicImgBak,@ShowUrl,@ShowUrlBak,@TargetUrl,@TargetUrlBak,@H11,@H11Bak,@SubpathText11,@SubpathText11Bak,@SubpathUrl11,@SubpathUrl11Bak,@SubpathText12,@SubpathText12Bak,@SubpathUrl12,@SubpathUrl12Bak,@SubpathText13,@SubpathText13Bak,@SubpathUrl13,@SubpathUrl13Bak,@H12,@H12Bak,@SubpathText21,@SubpathText21Bak,@SubpathUrl21,@SubpathUrl21Bak,@SubpathText22,@SubpathText22Bak,@SubpathUrl22,@SubpathUrl22Bak,@SubpathText23,@SubpathText23Bak,@SubpathUrl23,@SubpathUrl23Bak,@H13,@H13Bak,@SubpathText31,@SubpathText31Bak,@SubpathUrl31,@SubpathUrl31Bak,@SubpathText32,@SubpathText32Bak,@SubpathUrl32,@SubpathUrl32Bak,@SubpathText33,@SubpathText33Bak,@SubpathUrl33,@SubpathUrl33Bak,@Pause,@PauseBak,@Repeat,@RepeatBak,@Reason,@PhoneLibRelationsBak,@PhoneLibRelations,@AppLibRelationsBak,@AppLibRelations,@ImageLibRelationsBak,@ImageLibRelations,@LastUpdateTime);";
            return oRst;
        }

    }
}
