using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using Editor.Domain.CommEnum;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 上传回写命令: the commands the upload runs on a row the platform took (the D*.Upload pieces
    /// hand their table to it). A row added online gets its online ID, its plan's and group's; an
    /// added or changed row's online copies (the "Bak" columns) take its values and it is tagged
    /// Default. Values travel as parameters (UUID, ID, PlanID, GroupID), set again per row with
    /// SetParameter.
    /// </summary>
    internal static class UploadCommandBuilder
    {
        internal static DbCommand GetAddCommand(DbConnection aConn, string aTable, long aUuid, long aID, long aPlanID, long aGroupID, params string[] aKeepColumns)
        {
            DbCommand oRst = Build(aConn, aTable, "ID=@ID,PlanID=@PlanID,GroupID=@GroupID,", aUuid, aKeepColumns);
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "ID", Value = aID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "PlanID", Value = aPlanID });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "GroupID", Value = aGroupID });
            return oRst;
        }

        internal static DbCommand GetUpdateCommand(DbConnection aConn, string aTable, long aUuid)
        {
            return Build(aConn, aTable, string.Empty, aUuid);
        }

        /// <summary>
        /// 上线状态: after an update the row's online status follows its pause (enabled -> aEffective, else aPaused).
        /// </summary>
        internal static DbCommand GetStatusCommand(DbConnection aConn, string aTable, long aUuid, EOnlineStatus aEffective, EOnlineStatus aPaused)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + aTable + " SET OnlineStatus=CASE WHEN Pause=@Enable THEN @Effective ELSE @Paused END WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "Enable", Value = (int)EPause.enable });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "Effective", Value = (int)aEffective });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "Paused", Value = (int)aPaused });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            return oRst;
        }

        private static DbCommand Build(DbConnection aConn, string aTable, string aSet, long aUuid, params string[] aKeepColumns)
        {
            // the table's columns that have an online copy ("Bak"), the tag excepted
            List<string> oColumns = new List<string>();
            if (aConn != null)
            {
                using (DbCommand oInfo = new SQLiteCommand("PRAGMA table_info(" + aTable + ");", (SQLiteConnection)aConn))
                using (DbDataReader oReader = oInfo.ExecuteReader())
                {
                    while (oReader.Read())
                    {
                        oColumns.Add(oReader.GetString(1));
                    }
                }
            }
            string sBak = string.Concat(oColumns.Where(c => c != "Tag" && !aKeepColumns.Contains(c) && oColumns.Contains(c + "Bak")).Select(c => "," + c + "Bak=" + c));
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + aTable + " SET " + aSet + "Tag=@DefaultTag" + sBak + " WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            return oRst;
        }
    }
}
