/*
 * Builds, without running it, a SQLite command that copies one guide row into a new row of the
 * same table with a single INSERT ... SELECT. The source row is picked by its UUID. The new row
 * gets a caller-given UUID and plan and group keys, fixed values for parent, state, screen, online
 * status, use flag and order index, and the current time as its creation date. Every other column
 * is read unchanged from the source. The caller gets the command back to run on the connection it
 * passed in.
 */
namespace Editor.DalSQLite.EditorDB
{
    using Editor.DalInterface.EditorDB;
    using Editor.DalSQLite.Basic;
    using Editor.Domain.CommEnum;
    using Editor.Domain.EditorDB;
    using Pro.Common;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Runtime.CompilerServices;
    using System.Text;

    public partial class DGuides : DBasic, IGuides
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            StringBuilder builder = new StringBuilder();
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            // The 45 names in this column list and the 45 items in the SELECT list below pair up
            // by position, so adding, removing or moving a column means a matching change at the
            // same place in both lists.
            builder.Append("INSERT INTO " + JW_Guides.TableName + "(");
            builder.Append("UUID,");
            builder.Append("ParentUUID,");
            builder.Append("PlanUUID,");
            builder.Append("PlanID,");
            builder.Append("GroupUUID,");
            builder.Append("GroupID,");
            builder.Append("State,");
            builder.Append("BScreenID,");
            builder.Append("OnlineStatus,");
            builder.Append("IsUsed,");
            builder.Append("OrderByIndex,");
            builder.Append("CreateDate,");
            builder.Append("Guid,");
            builder.Append("Code,");
            builder.Append("Location,");
            builder.Append("Location2,");
            builder.Append("GuideOrder,");
            builder.Append("Direction,");
            builder.Append("HighRef,");
            builder.Append("SpecifyPrograms,");
            builder.Append("LineStandard,");
            builder.Append("PaType,");
            builder.Append("ChannelableStandard,");
            builder.Append("PastDirection,");
            builder.Append("ThroughType,");
            builder.Append("SameTypeEndLight,");
            builder.Append("StayWaitRef,");
            builder.Append("VariableSegment,");
            builder.Append("HavType,");
            builder.Append("Interflow,");
            builder.Append("InterflowDirection,");
            builder.Append("SatelliteMode,");
            builder.Append("LaneMachining,");
            builder.Append("DriveDirection,");
            builder.Append("Area,");
            builder.Append("LSID,");
            builder.Append("LDID,");
            builder.Append("MSID,");
            builder.Append("MDID,");
            builder.Append("LaneID,");
            builder.Append("LaneUUID,");
            builder.Append("SSID,");
            builder.Append("SDID,");
            builder.Append("ChangeName,");
            builder.Append("SameScreen) ");
            // The values come from the source row itself, so if no row has UUID @SUUID the
            // statement inserts nothing rather than raising an error.
            builder.Append("SELECT ");
            builder.Append("@UUID,");
            // ParentUUID is the literal 0 rather than the source's value, so the copy has no
            // parent link.
            builder.Append("0,");
            builder.Append("@PlanUUID,");
            builder.Append("@PlanID,");
            builder.Append("@GroupUUID,");
            builder.Append("@GroupID,");
            // State and BScreenID are reset to the literal 0 here, not copied.
            builder.Append("0,");
            builder.Append("0,");
            builder.Append("@OnlineStatus,");
            builder.Append("@IsUsed,");
            builder.Append("@OrderByIndex,");
            builder.Append("@CreateDate,");
            // From Guid on, every value is read straight from the source row, so the copy carries
            // the same Guid and Code as the original.
            builder.Append("Guid,");
            builder.Append("Code,");
            builder.Append("Location,");
            builder.Append("Location2,");
            builder.Append("GuideOrder,");
            builder.Append("Direction,");
            builder.Append("HighRef,");
            builder.Append("SpecifyPrograms,");
            builder.Append("LineStandard,");
            builder.Append("PaType,");
            builder.Append("ChannelableStandard,");
            builder.Append("PastDirection,");
            builder.Append("ThroughType,");
            builder.Append("SameTypeEndLight,");
            builder.Append("StayWaitRef,");
            builder.Append("VariableSegment,");
            builder.Append("HavType,");
            builder.Append("Interflow,");
            builder.Append("InterflowDirection,");
            builder.Append("SatelliteMode,");
            builder.Append("LaneMachining,");
            builder.Append("DriveDirection,");
            builder.Append("Area,");
            builder.Append("LSID,");
            builder.Append("LDID,");
            builder.Append("MSID,");
            builder.Append("MDID,");
            builder.Append("LaneID,");
            builder.Append("LaneUUID,");
            builder.Append("SSID,");
            builder.Append("SDID,");
            builder.Append("ChangeName,");
            builder.Append("SameScreen ");
            // The source is found by @SUUID, while the new row's UUID comes from @UUID. If UUID is
            // a unique column, passing the same value for both makes the insert fail.
            builder.Append("FROM " + JW_Guides.TableName + " WHERE UUID=@SUUID;");
            // Parameters bind by name, so the order they are added in does not matter, but each
            // name must match a placeholder in the SQL text.
            list.Add(new SQLiteParameter("@SUUID", aSUUID));
            list.Add(new SQLiteParameter("@UUID", aUUID));
            list.Add(new SQLiteParameter("@PlanUUID", aPlanUUID));
            list.Add(new SQLiteParameter("@PlanID", aPlanID));
            list.Add(new SQLiteParameter("@GroupUUID", aGroupUUID));
            list.Add(new SQLiteParameter("@GroupID", aGroupID));
            // Whatever the source row holds, the copy starts offline, marked as used, and with
            // order index 1.
            list.Add(new SQLiteParameter("@OnlineStatus", EOnlineStatus.Offline));
            list.Add(new SQLiteParameter("@IsUsed", 1));
            list.Add(new SQLiteParameter("@OrderByIndex", 1));
            // The creation date is taken when the command is built, not when it is executed.
            list.Add(new SQLiteParameter("@CreateDate", MyTools.CurrentDateTime()));
            // The connection is attached but not opened here, and nothing is executed.
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = builder.ToString();
            command.Parameters.AddRange(list.ToArray());
            return command;
        }
    }
}
