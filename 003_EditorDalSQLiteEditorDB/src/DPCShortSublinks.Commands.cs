using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;

using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// PCShortSublinks数据操作类: the replace command that BPCShortSublinks's pieces run and that no piece of DPCShortSublinks
    /// holds.
    /// </summary>
    public partial class DPCShortSublinks
    {
        /// <summary>
        /// 获取替换命令: the columns and parameter names that SetParameter binds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "REPLACE INTO " + JW_PCShortSublinks.TableName + "(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,Tag,TagBak,Pause,PauseBak,Repeat,RepeatBak,Text1,Text1Bak,Url1,Url1Bak,Text2,Text2Bak,Url2,Url2Bak,Text3,Text3Bak,Url3,Url3Bak,Text4,Text4Bak,Url4,Url4Bak,Text5,Text5Bak,Url5,Url5Bak,Text6,Text6Bak,Url6,Url6Bak,Text7,Text7Bak,Url7,Url7Bak,Text8,Text8Bak,Url8,Url8Bak,Text9,Text9Bak,Url9,Url9Bak,Text10,Text10Bak,Url10,Url10Bak,Cause,LastUpdateTime) VALUES (@UUID,@ID,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@ConflictsStatus,@RepeatStatus,@OnlineStatus,@LocalStatus,@Tag,@TagBak,@Pause,@PauseBak,@Repeat,@RepeatBak,@Text1,@Text1Bak,@Url1,@Url1Bak,@Text2,@Text2Bak,@Url2,@Url2Bak,@Text3,@Text3Bak,@Url3,@Url3Bak,@Text4,@Text4Bak,@Url4,@Url4Bak,@Text5,@Text5Bak,@Url5,@Url5Bak,@Text6,@Text6Bak,@Url6,@Url6Bak,@Text7,@Text7Bak,@Url7,@Url7Bak,@Text8,@Text8Bak,@Url8,@Url8Bak,@Text9,@Text9Bak,@Url9,@Url9Bak,@Text10,@Text10Bak,@Url10,@Url10Bak,@Cause,@LastUpdateTime);";
            return oRst;
        }
    
        /// <summary>
        /// 离线[默认]: an Update-tagged row whose values all equal their *Bak values goes back to Default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            var sbCmd = new StringBuilder("UPDATE " + JW_PCShortSublinks.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND Pause IS PauseBak AND Repeat IS RepeatBak");
            for (int i = 1; i <= 10; i++)
            {
                sbCmd.Append(" AND Text" + i + " IS Text" + i + "Bak AND Url" + i + " IS Url" + i + "Bak");
            }
            sbCmd.Append(";");
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aIndex });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            DbCommand oRst = GetDefaultTagCommand(aConn, 0L);
            oRst.Parameters.RemoveAt("UUID");
            var lNames = new List<string>();
            for (int i = 0; i < aIndexs.Count; i++)
            {
                lNames.Add("@UUID_" + i);
                oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID_" + i, Value = aIndexs[i] });
            }
            oRst.CommandText = oRst.CommandText.Replace("UUID=@UUID", "UUID IN (" + (lNames.Count == 0 ? "NULL" : string.Join(",", lNames)) + ")");
            return oRst;
        }
    }
}
