using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// MobileShortSublinks数据操作类: the table commands that the editor's logic calls through DalFactory.EditorDB.MobileShortSublinks
    /// and that no piece of the first commit holds; each only builds a command on the given
    /// connection, values travel as parameters. Columns: the values JW_MobileShortSublinks hands to SQL (SqlGetX).
    /// </summary>
    public partial class DMobileShortSublinks : Basic.DBasic, IMobileShortSublinks
    {
        /// <summary>
        /// 获取新增命令; the values are set afterwards with SetParameter(aComm, aModel).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "INSERT INTO " + JW_MobileShortSublinks.TableName + "(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,Tag,TagBak,Pause,PauseBak,Repeat,RepeatBak,Text1,Text1Bak,Url1,Url1Bak,Text2,Text2Bak,Url2,Url2Bak,Text3,Text3Bak,Url3,Url3Bak,Text4,Text4Bak,Url4,Url4Bak,Text5,Text5Bak,Url5,Url5Bak,Text6,Text6Bak,Url6,Url6Bak,Text7,Text7Bak,Url7,Url7Bak,Text8,Text8Bak,Url8,Url8Bak,Text9,Text9Bak,Url9,Url9Bak,Text10,Text10Bak,Url10,Url10Bak,Cause,LastUpdateTime) VALUES (@UUID,@ID,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@ConflictsStatus,@RepeatStatus,@OnlineStatus,@LocalStatus,@Tag,@TagBak,@Pause,@PauseBak,@Repeat,@RepeatBak,@Text1,@Text1Bak,@Url1,@Url1Bak,@Text2,@Text2Bak,@Url2,@Url2Bak,@Text3,@Text3Bak,@Url3,@Url3Bak,@Text4,@Text4Bak,@Url4,@Url4Bak,@Text5,@Text5Bak,@Url5,@Url5Bak,@Text6,@Text6Bak,@Url6,@Url6Bak,@Text7,@Text7Bak,@Url7,@Url7Bak,@Text8,@Text8Bak,@Url8,@Url8Bak,@Text9,@Text9Bak,@Url9,@Url9Bak,@Text10,@Text10Bak,@Url10,@Url10Bak,@Cause,@LastUpdateTime);";
            return oRst;
        }
    }
}

