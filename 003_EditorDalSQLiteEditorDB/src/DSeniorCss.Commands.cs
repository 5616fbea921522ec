using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// The per-row default tag command that BSeniorCss.UpdateAndUrlTasks's edit workers call (the UUID bound by the caller); the
    /// first-commit piece that names a default tag command (DSeniorCss.ReAddDefaultTag) takes a list and writes another table's
    /// columns (TagUUID, TagID, Index).
    /// </summary>
    public partial class DSeniorCss
    {
        private const string BakPairs = "Title,PicImg,Desc1Text,Desc2Text,Desc3Text,ShowUrl,TargetUrl,Pause,Repeat,PhoneLibRelations,AppLibRelations,ImageLibRelations";

        /// <summary>
        /// Sets the row's tag back to Default when it is marked Update and every edited column equals its backup again.
        /// </summary>
        public DbCommand GetDefaultTagCommand(DbConnection aConn)
        {
            List<string> oSame = new List<string>();
            foreach (string sColumn in BakPairs.Split(','))
            {
                oSame.Add(sColumn + " IS " + sColumn + "Bak");
            }
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + JW_SeniorCss.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND " + string.Join(" AND ", oSame) + ";";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return oRst;
        }

        /// <summary>
        /// The same, with the row's UUID bound (BSeniorCss.StatusAndRestoreTasks's tasks build it once with 0 and re-bind it per row).
        /// </summary>
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = GetDefaultTagCommand(aConn);
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            return oRst;
        }

        /// <summary>
        /// Restores one row from its backup columns (each column takes its Bak value) and tags it Default; the
        /// first-commit restore command (DSeniorCss.Restore) writes another table's columns.
        /// </summary>
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            List<string> oSet = new List<string>();
            foreach (string sColumn in BakPairs.Split(','))
            {
                oSet.Add(sColumn + "=" + sColumn + "Bak");
            }
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "UPDATE " + JW_SeniorCss.TableName + " SET " + string.Join(",", oSet) + ",Tag=@DefaultTag WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            return oRst;
        }
    }
}
