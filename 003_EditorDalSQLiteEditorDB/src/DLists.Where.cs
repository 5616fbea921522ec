using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DLists
    {
        /// <summary>
        /// The contain condition over a list of numbers (BLists.GetList by UUIDs), as DLists.QueryParts's over texts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_Lists.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }
        /// <summary>
        /// 离线[默认]: an Update-tagged list whose values all equal their *Bak values goes back to Default (as DLinks').
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.Common.DbCommand GetDefaultTagCommand(System.Data.Common.DbConnection aConn, long aUuid)
        {
            var oRst = new System.Data.SQLite.SQLiteCommand();
            oRst.Connection = (System.Data.SQLite.SQLiteConnection)aConn;
            var sbCmd = new System.Text.StringBuilder("UPDATE " + JW_Lists.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND Pause IS PauseBak AND Repeat IS RepeatBak");
            for (int i = 1; i <= 6; i++)
            {
                sbCmd.Append(" AND Title" + i + " IS Title" + i + "Bak AND Description" + i + " IS Description" + i + "Bak AND Text" + i + " IS Text" + i + "Bak AND Url" + i + " IS Url" + i + "Bak AND ClickTitle" + i + " IS ClickTitle" + i + "Bak");
            }
            sbCmd.Append(";");
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = "DefaultTag", Value = (short)Editor.Domain.CommEnum.ETagType.Default });
            oRst.Parameters.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = "UpdateTag", Value = (short)Editor.Domain.CommEnum.ETagType.Update });
            return oRst;
        }

        /// <summary>
        /// 获取还原命令: the list's values go back to their downloaded (Bak) values, its local status is emptied and its
        /// tag is Default (as DWindows'; DLists.SelectUpdateRestore's names other columns). The UUID can be rebound with SetParameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.Common.DbCommand GetRestoreCommand(System.Data.Common.DbConnection aConn, long aUuid)
        {
            var oRst = new System.Data.SQLite.SQLiteCommand();
            oRst.Connection = (System.Data.SQLite.SQLiteConnection)aConn;
            var sbCmd = new System.Text.StringBuilder("UPDATE " + JW_Lists.TableName + " SET Tag=@DefaultTag, LocalStatus='', Pause=PauseBak, Repeat=RepeatBak");
            for (int i = 1; i <= 6; i++)
            {
                sbCmd.Append(", Title" + i + "=Title" + i + "Bak, Description" + i + "=Description" + i + "Bak, Text" + i + "=Text" + i + "Bak, Url" + i + "=Url" + i + "Bak, ClickTitle" + i + "=ClickTitle" + i + "Bak");
            }
            sbCmd.Append(" WHERE UUID=@UUID;");
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = "DefaultTag", Value = (short)Editor.Domain.CommEnum.ETagType.Default });
            return oRst;
        }
    }
}
