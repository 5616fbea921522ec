/*
 * Builds, without running it, a SQLite upsert command for the senior hotspot guide table that
 * names 45 columns, each with a matching named placeholder. The method returns a command carrying
 * only its connection and SQL text. It adds no parameters, so a caller must add one for each @
 * name before executing.
 */
using global::Editor.Domain.EditorDB;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorHotspotGuide : global::Editor.DalSQLite.Basic.DBasic, global::Editor.DalInterface.EditorDB.ISeniorHotspotGuide, global::Editor.DalInterface.Basic.IBasic
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public global::System.Data.Common.DbCommand GetReplaceCommand(global::System.Data.Common.DbConnection aConn)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // INSERT OR REPLACE deletes any existing row that conflicts on a unique or primary key
            // and inserts the new one in its place. The table name is joined into the text rather
            // than bound as a parameter.
            stringBuilder.Append("INSERT OR REPLACE INTO " + global::Editor.Domain.EditorDB.JW_SeniorHotspotGuide.TableName + " (");
            stringBuilder.Append("JGUID,");
            stringBuilder.Append("SGUID,");
            stringBuilder.Append("CGUID,");
            stringBuilder.Append("ICON_IDFR,");
            stringBuilder.Append("ICON_IDMR,");
            stringBuilder.Append("ICON_IDCL,");
            stringBuilder.Append("ICON_IDSL,");
            stringBuilder.Append("PT_NAME,");
            stringBuilder.Append("PT_DESC,");
            stringBuilder.Append("PT_EYEX,");
            stringBuilder.Append("PT_EYEY,");
            stringBuilder.Append("PT_EYEZ,");
            stringBuilder.Append("PT_LOOKX,");
            stringBuilder.Append("PT_LOOKY,");
            stringBuilder.Append("PT_LOOKZ,");
            stringBuilder.Append("PT_ROTX,");
            stringBuilder.Append("PT_ROTZ,");
            stringBuilder.Append("PT_DISTANCE,");
            stringBuilder.Append("PT_HEIGHT,");
            stringBuilder.Append("PT_ANGLEDEG,");
            stringBuilder.Append("PT_RESPUMP,");
            stringBuilder.Append("PT_USERPARAM,");
            stringBuilder.Append("PT_USERDATA,");
            stringBuilder.Append("PT_IMGNAME,");
            stringBuilder.Append("IMGSPEC,");
            stringBuilder.Append("MARKSPEC,");
            stringBuilder.Append("VIDEOSPEC,");
            stringBuilder.Append("RINGBOXSPEC,");
            stringBuilder.Append("SPHEREBOXSPEC,");
            stringBuilder.Append("PAOMASPEC,");
            stringBuilder.Append("INTEXTURESPEC,");
            stringBuilder.Append("MODELSPEC,");
            stringBuilder.Append("USERSPEC,");
            stringBuilder.Append("SPECKID,");
            stringBuilder.Append("TIMEID,");
            stringBuilder.Append("TIMEBEGIN,");
            stringBuilder.Append("TIMEEND,");
            stringBuilder.Append("EVENTONMOUSECLICK_LEFT,");
            stringBuilder.Append("EVENTONMOUSECLICK_RIGHT,");
            stringBuilder.Append("EVENTONMOUSEENTER,");
            stringBuilder.Append("EVENTONMOUSEEXIT,");
            stringBuilder.Append("EVENTONRUN,");
            stringBuilder.Append("ELEMENTUNMOVE,");
            stringBuilder.Append("PID,");
            // The last column takes no trailing comma. To add a column, put a comma here, append
            // the new name, and add its @ placeholder at the same position in the VALUES list.
            stringBuilder.Append("ZIDX");
            // The placeholders follow the column list one for one and in the same order. A column
            // and a placeholder are paired by position, not by name.
            stringBuilder.Append(") VALUES (@JGUID,@SGUID,@CGUID,@ICON_IDFR,@ICON_IDMR,@ICON_IDCL,@ICON_IDSL,@PT_NAME,@PT_DESC,@PT_EYEX,@PT_EYEY,@PT_EYEZ,@PT_LOOKX,@PT_LOOKY,@PT_LOOKZ,@PT_ROTX,@PT_ROTZ,@PT_DISTANCE,@PT_HEIGHT,@PT_ANGLEDEG,@PT_RESPUMP,@PT_USERPARAM,@PT_USERDATA,@PT_IMGNAME,@IMGSPEC,@MARKSPEC,@VIDEOSPEC,@RINGBOXSPEC,@SPHEREBOXSPEC,@PAOMASPEC,@INTEXTURESPEC,@MODELSPEC,@USERSPEC,@SPECKID,@TIMEID,@TIMEBEGIN,@TIMEEND,@EVENTONMOUSECLICK_LEFT,@EVENTONMOUSECLICK_RIGHT,@EVENTONMOUSEENTER,@EVENTONMOUSEEXIT,@EVENTONRUN,@ELEMENTUNMOVE,@PID,@ZIDX);");
            // The command is a concrete SQLiteCommand even though the declared return type is
            // DbCommand.
            DbCommand dbCommand = new global::System.Data.SQLite.SQLiteCommand();
            // The connection is only attached here, not opened.
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            return dbCommand;
        }
    }
}
