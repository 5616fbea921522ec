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
    /// The links' by-column parameters and default-tag commands, which the BLinks pieces call and no DLinks
    /// piece holds; in the form of DLists.SetParameter and DGuides.Commands.
    /// </summary>
    public partial class DLinks
    {
        /// <summary>
        /// 设置参数: each named column under its own name (the update commands bind "@" + column), the value
        /// from the model's SqlGet method of that column; an unknown name is skipped, as DLists.SetParameter does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_Links aModel, params string[] aColumns)
        {
            foreach (string vColumn in aColumns)
            {
                var vGetter = typeof(JW_Links).GetMethod("SqlGet" + vColumn, System.Type.EmptyTypes);
                if (vGetter != null)
                {
                    base.SetParameter(aComm, vColumn, vGetter.Invoke(aModel, null));
                }
            }
        }

        /// <summary>
        /// The contain condition over a list of numbers (the links' batches by UUID), as DLinks.QueryParts's over texts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Editor.Domain.SQL.Model.SqlWhere GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_Links.TableName, aColumnName, aConnectionSign, Editor.Domain.SQL.Enum.ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// 离线[默认]: an Update-tagged link whose values all equal their *Bak values goes back to Default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            var sbCmd = new StringBuilder("UPDATE " + JW_Links.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND Pause IS PauseBak AND Repeat IS RepeatBak");
            for (int i = 1; i <= 10; i++)
            {
                sbCmd.Append(" AND Dece" + i + " IS Dece" + i + "Bak AND Text" + i + " IS Text" + i + "Bak AND Url" + i + " IS Url" + i + "Bak");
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

        /// <summary>
        /// 获取还原命令: the link's values go back to their downloaded (Bak) values, its local status is
        /// emptied and its tag is Default (as DWindows' and DMobileShortSublinks'; DLinks.SelectUpdateRestore's names another
        /// product's columns). The UUID can be rebound with SetParameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            var sbCmd = new StringBuilder("UPDATE " + JW_Links.TableName + " SET Tag=@DefaultTag, LocalStatus='', Pause=PauseBak, Repeat=RepeatBak");
            for (int i = 1; i <= 10; i++)
            {
                sbCmd.Append(", Dece" + i + "=Dece" + i + "Bak, Text" + i + "=Text" + i + "Bak, Url" + i + "=Url" + i + "Bak");
            }
            sbCmd.Append(" WHERE UUID=@UUID;");
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            return oRst;
        }
    }
}
