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
    /// Lists数据操作类: the table commands that the editor's logic calls through DalFactory.EditorDB.Lists
    /// and that no piece of the first commit holds; each only builds a command on the given
    /// connection, values travel as parameters. Columns: the values JW_Lists hands to SQL (SqlGetX).
    /// </summary>
    public partial class DLists : Basic.DBasic, ILists
    {
        /// <summary>
        /// 获取新增命令; the values are set afterwards with SetParameter(aComm, aModel).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "INSERT INTO " + JW_Lists.TableName + "(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,Tag,TagBak,Pause,PauseBak,Repeat,RepeatBak,Title1,Title1Bak,Description1,Description1Bak,Text1,Text1Bak,Url1,Url1Bak,ClickTitle1,ClickTitle1Bak,Title2,Title2Bak,Description2,Description2Bak,Text2,Text2Bak,Url2,Url2Bak,ClickTitle2,ClickTitle2Bak,Title3,Title3Bak,Description3,Description3Bak,Text3,Text3Bak,Url3,Url3Bak,ClickTitle3,ClickTitle3Bak,Title4,Title4Bak,Description4,Description4Bak,Text4,Text4Bak,Url4,Url4Bak,ClickTitle4,ClickTitle4Bak,Title5,Title5Bak,Description5,Description5Bak,Text5,Text5Bak,Url5,Url5Bak,ClickTitle5,ClickTitle5Bak,Title6,Title6Bak,Description6,Description6Bak,Text6,Text6Bak,Url6,Url6Bak,ClickTitle6,ClickTitle6Bak,Cause,LastUpdateTime) VALUES (@UUID,@ID,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@ConflictsStatus,@RepeatStatus,@OnlineStatus,@LocalStatus,@Tag,@TagBak,@Pause,@PauseBak,@Repeat,@RepeatBak,@Title1,@Title1Bak,@Description1,@Description1Bak,@Text1,@Text1Bak,@Url1,@Url1Bak,@ClickTitle1,@ClickTitle1Bak,@Title2,@Title2Bak,@Description2,@Description2Bak,@Text2,@Text2Bak,@Url2,@Url2Bak,@ClickTitle2,@ClickTitle2Bak,@Title3,@Title3Bak,@Description3,@Description3Bak,@Text3,@Text3Bak,@Url3,@Url3Bak,@ClickTitle3,@ClickTitle3Bak,@Title4,@Title4Bak,@Description4,@Description4Bak,@Text4,@Text4Bak,@Url4,@Url4Bak,@ClickTitle4,@ClickTitle4Bak,@Title5,@Title5Bak,@Description5,@Description5Bak,@Text5,@Text5Bak,@Url5,@Url5Bak,@ClickTitle5,@ClickTitle5Bak,@Title6,@Title6Bak,@Description6,@Description6Bak,@Text6,@Text6Bak,@Url6,@Url6Bak,@ClickTitle6,@ClickTitle6Bak,@Cause,@LastUpdateTime);";
            return oRst;
        }

        /// <summary>
        /// 列的最大值; 0 on an empty table.
        /// </summary>
        public long GetMax(DbConnection aConn, string aColumn)
        {
            return MyConvert.ToLong(ExecuteScalar(aConn, "SELECT MAX(" + aColumn + ") FROM " + JW_Lists.TableName + ";"));
        }

        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_Lists.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_Lists.TableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false, "");
        }
    }
}

