/*
 * Builds SQLite update commands for the JW_SeniorPanorama table without running them. Each method
 * assembles SQL text in a StringBuilder, gathers SQLiteParameter values and returns a command
 * bound to the caller's connection, so the caller decides when to execute it, under which
 * transaction, and when to dispose it. One command moves identity, plan and group values onto a
 * neighbouring row. The other two reset DefaultType for chosen point indexes, either a list or a
 * single index, and both use the same exclusion filter.
 */
namespace Editor.DalSQLite.EditorDB
{
    using Editor.DalInterface.EditorDB;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Text;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Pro.Common;
    using Editor.Domain.EditorDB;
    using Editor.DalSQLite.Basic;

    public partial class DSeniorPanorama : DBasic, ISeniorPanorama
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            // The target row is the one with the largest SUUID below aSUUID, and its OldUUID is
            // set to the UUID of the aSUUID row. For SUUIDs 4, 7 and 10 with aSUUID 10, row 7 is
            // updated. If no smaller SUUID exists, the max subquery yields NULL and nothing is
            // updated. If no row has SUUID aSUUID, OldUUID becomes NULL.
            StringBuilder builder = new StringBuilder();
            List<SQLiteParameter> list = new List<SQLiteParameter>();

            // Read once so that OprationTime holds a single timestamp for the whole statement.
            DateTime now = MyTools.CurrentDateTime();

            builder.Append("update " + JW_SeniorPanorama.TableName +
                " set OldUUID=(select UUID from " + JW_SeniorPanorama.TableName +
                " where SUUID=" + aSUUID.ToString() + "), " +
                "UUID = @UUID, PUUID = @PUUID, PID = @PID, PlanID = @PlanID, GroupUUID = @GroupUUID, GroupID = @GroupID, PlanType = @PlanType, DataType = @DataType, OprationTime = @OprationTime " +
                "where SUUID = (select max(SUUID) from " + JW_SeniorPanorama.TableName + " where SUUID<" + aSUUID + ")");
            list.Add(new SQLiteParameter { ParameterName = "@UUID", Value = aUUID });
            // PUUID is reset to 0, while PID takes the plan UUID passed in.
            list.Add(new SQLiteParameter { ParameterName = "@PUUID", Value = 0L });
            list.Add(new SQLiteParameter { ParameterName = "@PID", Value = aPlanUUID });
            list.Add(new SQLiteParameter { ParameterName = "@PlanID", Value = aPlanID });
            list.Add(new SQLiteParameter { ParameterName = "@GroupUUID", Value = aGroupUUID });
            list.Add(new SQLiteParameter { ParameterName = "@GroupID", Value = aGroupID });
            // PlanType and DataType are both fixed at 1 rather than taken from arguments.
            list.Add(new SQLiteParameter { ParameterName = "@PlanType", Value = 1 });
            list.Add(new SQLiteParameter { ParameterName = "@DataType", Value = 1 });
            list.Add(new SQLiteParameter { ParameterName = "@OprationTime", Value = now });

            // The command is returned unexecuted, and no transaction is attached here.
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = builder.ToString();
            command.Parameters.AddRange(list.ToArray());
            return command;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            StringBuilder builder = new StringBuilder();
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            // DefaultType is set to 0 only when all of these hold: PointIndex is not 2, Tag
            // differs from every listed value, and PointIndex is in the given list. SQLite
            // identifiers are case-insensitive, so Tag and tag name the same column. A NULL Tag
            // makes each <> test NULL, so such rows are left unchanged.
            builder.Append("update " + JW_SeniorPanorama.TableName + " set DefaultType=" + 0.ToString() +
                " where PointIndex not in (" + 2.ToString() + ") and " +
                "Tag<>33554432 and tag<>25165824 and tag<>16777216 and tag<>8388608 and tag<>50331648 and tag<>134217728 and tag<>58720256 and " +
                "Tag<>41943040 and tag<>260046848 and tag<>385875968 and tag<>185008256 and tag<>218103808 and tag<>92274688 and tag<>144703488 and " +
                "Tag<>271581184 and tag<>293601280 and tag<>142606336 and tag<>285212674 and tag<>1048576 and tag<>8325316 and tag<>16384 and tag<>16392 and " +
                "Tag<>8194 and tag<>32768 and tag<>2113536 and tag<>49216 and tag<>129024 and tag<>1310720 and tag<>2 and tag<>512 and tag<>16400 and " +
                "Tag<>264199 and tag<>1052673 and tag<>4112 and tag<>131089 and tag<>8408840 and tag<>2104840 and tag<>8388608 and tag<>524544 and " +
                "Tag<>1066008 and tag<>256 and tag<>16384 and tag<>1024 and tag<>4096 and tag<>16384 and tag<>256 and tag<>1024 and tag<>4096 and " +
                "PointIndex in ( " + string.Join(",", aIndexs.Select((v, i) => "@PointIndex" + i)) + " )");
            // Each index binds its own parameter, so an empty list matches no rows.
            for (int i = 0; i < aIndexs.Count; i++)
                list.Add(new SQLiteParameter { ParameterName = "@PointIndex" + i, Value = aIndexs[i] });

            // Same wrapping as the other builders: the connection is attached and the caller owns
            // execution and disposal.
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = builder.ToString();
            command.Parameters.AddRange(list.ToArray());
            return command;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex)
        {
            StringBuilder builder = new StringBuilder();
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            // Single-index form of the list overload with an identical exclusion filter, so a
            // change to the tag list must be made in both places to keep their results consistent.
            builder.Append("update " + JW_SeniorPanorama.TableName + " set DefaultType=" + 0.ToString() + 
                " where PointIndex not in (" + 2.ToString() + ") and " +
                "Tag<>33554432 and tag<>25165824 and tag<>16777216 and tag<>8388608 and tag<>50331648 and tag<>134217728 and tag<>58720256 and " +
                "Tag<>41943040 and tag<>260046848 and tag<>385875968 and tag<>185008256 and tag<>218103808 and tag<>92274688 and tag<>144703488 and " +
                "Tag<>271581184 and tag<>293601280 and tag<>142606336 and tag<>285212674 and tag<>1048576 and tag<>8325316 and tag<>16384 and tag<>16392 and " +
                "Tag<>8194 and tag<>32768 and tag<>2113536 and tag<>49216 and tag<>129024 and tag<>1310720 and tag<>2 and tag<>512 and tag<>16400 and " +
                "Tag<>264199 and tag<>1052673 and tag<>4112 and tag<>131089 and tag<>8408840 and tag<>2104840 and tag<>8388608 and tag<>524544 and " +
                "Tag<>1066008 and tag<>256 and tag<>16384 and tag<>1024 and tag<>4096 and tag<>16384 and tag<>256 and tag<>1024 and tag<>4096 and " +
                "PointIndex = @PointIndex");
            // Only the point index is parameterised; every other value is fixed text in the SQL.
            list.Add(new SQLiteParameter { ParameterName = "@PointIndex", Value = aIndex });

            // The caller runs this command, for example with ExecuteNonQuery, which returns 0 when
            // the index is 2 or the row's tag is excluded.
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = builder.ToString();
            command.Parameters.AddRange(list.ToArray());
            return command;
        }
    }
}
