using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// ShortGuides数据操作类: the replace command that BShortGuides's pieces run and that no piece of DShortGuides
    /// holds.
    /// </summary>
    public partial class DShortGuides
    {
        /// <summary>
        /// 获取替换命令: the model's columns, each with a parameter of its own name
        /// (SetParameter binds the names that its string table gives).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "REPLACE INTO " + JW_ShortGuides.TableName + "(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,LocalStatus,Repeat,RepeatBak,Title1,Title1Bak,Text11,Text11Bak,Url11,Url11Bak,Text12,Text12Bak,Url12,Url12Bak,Text13,Text13Bak,Url13,Url13Bak,Text14,Text14Bak,Url14,Url14Bak,Title2,Title2Bak,Text21,Text21Bak,Url21,Url21Bak,Text22,Text22Bak,Url22,Url22Bak,Text23,Text23Bak,Url23,Url23Bak,Text24,Text24Bak,Url24,Url24Bak,Title3,Title3Bak,Text31,Text31Bak,Url31,Url31Bak,Text32,Text32Bak,Url32,Url32Bak,Text33,Text33Bak,Url33,Url33Bak,Text34,Text34Bak,Url34,Url34Bak,Title4,Title4Bak,Text41,Text41Bak,Url41,Url41Bak,Text42,Text42Bak,Url42,Url42Bak,Text43,Text43Bak,Url43,Url43Bak,Text44,Text44Bak,Url44,Url44Bak,Cause,LastUpdateTime) VALUES (@UUID,@ID,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@ConflictsStatus,@RepeatStatus,@LocalStatus,@Repeat,@RepeatBak,@Title1,@Title1Bak,@Text11,@Text11Bak,@Url11,@Url11Bak,@Text12,@Text12Bak,@Url12,@Url12Bak,@Text13,@Text13Bak,@Url13,@Url13Bak,@Text14,@Text14Bak,@Url14,@Url14Bak,@Title2,@Title2Bak,@Text21,@Text21Bak,@Url21,@Url21Bak,@Text22,@Text22Bak,@Url22,@Url22Bak,@Text23,@Text23Bak,@Url23,@Url23Bak,@Text24,@Text24Bak,@Url24,@Url24Bak,@Title3,@Title3Bak,@Text31,@Text31Bak,@Url31,@Url31Bak,@Text32,@Text32Bak,@Url32,@Url32Bak,@Text33,@Text33Bak,@Url33,@Url33Bak,@Text34,@Text34Bak,@Url34,@Url34Bak,@Title4,@Title4Bak,@Text41,@Text41Bak,@Url41,@Url41Bak,@Text42,@Text42Bak,@Url42,@Url42Bak,@Text43,@Text43Bak,@Url43,@Url43Bak,@Text44,@Text44Bak,@Url44,@Url44Bak,@Cause,@LastUpdateTime);";
            return oRst;
        }
            /// <summary>
        /// 离线[默认]: an Update-tagged short guide whose values all equal their *Bak values goes back to Default
        /// (as DGuides.Commands).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            var sbCmd = new System.Text.StringBuilder("UPDATE " + JW_ShortGuides.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND Pause IS PauseBak AND Repeat IS RepeatBak");
            for (int i = 1; i <= 4; i++)
            {
                sbCmd.Append(" AND Title" + i + " IS Title" + i + "Bak");
                for (int j = 1; j <= 4; j++)
                {
                    sbCmd.Append(" AND Text" + i + j + " IS Text" + i + j + "Bak AND Url" + i + j + " IS Url" + i + j + "Bak");
                }
            }
            sbCmd.Append(";");
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }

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
    }
}
