using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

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
    }
}
