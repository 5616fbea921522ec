/*
 * Builds SQLite UPDATE commands for the table named by JW_SeniorHeaderAtlas.TableName. Two kinds
 * are built: one rewrites a caller-chosen list of columns, and one "restores" a fixed set of
 * columns and resets two flags. Each kind can target rows matched by a SqlWhere list or the single
 * row with a given Uuid. Every method assembles the SQL in a StringBuilder, strips the trailing
 * comma of the set list, appends the where part and a closing semicolon, and attaches the
 * collected parameters to a new SQLiteCommand on the given connection. The commands are returned
 * without being executed, and the values for the @column placeholders in the set list are not
 * bound here.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorHeaderAtlas : DBasic, ISeniorHeaderAtlas
    {
        /// <summary>
        /// Builds an update of only the named columns on rows chosen by aWhere. With a null or
        /// empty column list it returns a command whose whole text is ";", an empty statement that
        /// changes nothing, instead of an invalid "set" clause.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> lstParams = new List<SQLiteParameter>();

            sql.Append("update " + JW_SeniorHeaderAtlas.TableName + " set ");
            // Each column becomes "name=@name,". For {"LibTen","LibFifty"} the text grows to
            // "update <table> set LibTen=@LibTen,LibFifty=@LibFifty," before the last comma is
            // cut. No values for these placeholders are added to lstParams.
            foreach (string c in aColumns)
            {
                sql.Append(c + "=@" + c + ",");
            }
            // Relies on at least one column having been appended, which the early return
            // guarantees; with none it would cut the space after "set" instead of a comma.
            sql.Remove(sql.Length - 1, 1);
            // AppendWhere writes the where clause into sql and adds its parameters to lstParams,
            // which is why lstParams is only attached to the command afterwards.
            Sql.SqlClauseBuilder.AppendWhere(sql, aWhere, lstParams);

            sql.Append(";");

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sql.ToString();
            cmd.Parameters.AddRange(lstParams.ToArray());

            return cmd;
        }


        /// <summary>
        /// Same column-list update as the overload above, restricted to the row whose Uuid equals
        /// aUuid, with the same ";" result for an empty column list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }

            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> lstParams = new List<SQLiteParameter>();

            sql.Append("update " + JW_SeniorHeaderAtlas.TableName + " set ");
            foreach (string c in aColumns)
            {
                sql.Append(c + "=@" + c + ",");
            }
            sql.Remove(sql.Length - 1, 1);
            sql.Append(" where Uuid = @UUID ");

            sql.Append(";");
            // The uuid value is the only parameter this overload binds. Each @column placeholder
            // must still get a value on the returned command before it runs.
            lstParams.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUuid });

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sql.ToString();
            cmd.Parameters.AddRange(lstParams.ToArray());

            return cmd;
        }


        /// <summary>
        /// Restore update for rows matching aWhere. It rewrites 18 fixed columns from placeholders
        /// and sets ValidityFlag to 1 and ObsoleteFlag to 0. The column list is fixed, so there is
        /// no empty-input shortcut as in GetUpdateCommand.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> lstParams = new List<SQLiteParameter>();

            sql.Append("update " + JW_SeniorHeaderAtlas.TableName + " set ");
            sql.Append("EffectiveSetNumber = @EffectiveSetNumber,");
            sql.Append("PredefLevels = @PredefLevels,");
            sql.Append("ExpectedTemplateFileName = @ExpectedTemplateFileName,");
            sql.Append("ExpectedCircuitFileName = @ExpectedCircuitFileName,");
            sql.Append("CaptureStateStart = @CaptureStateStart,");
            sql.Append("CaptureStateEnd = @CaptureStateEnd,");
            sql.Append("CaptureSetting = @CaptureSetting,");
            sql.Append("SeniorRequest = @SeniorRequest,");
            sql.Append("AtlasHeaderId = @AtlasHeaderId,");
            sql.Append("StitchParameter = @StitchParameter,");
            sql.Append("SettingState = @SettingState,");
            sql.Append("LibTen = @LibTen,");
            sql.Append("LibTwenty = @LibTwenty,");
            sql.Append("LibThirty = @LibThirty,");
            sql.Append("LibThirtyFive = @LibThirtyFive,");
            sql.Append("LibFourty = @LibFourty,");
            sql.Append("LibFourtyFive = @LibFourtyFive,");
            sql.Append("LibFifty = @LibFifty,");
            // Both flags are written as literals in the SQL text, so after a restore a row is
            // valid and not obsolete regardless of any bound parameter.
            sql.Append("ValidityFlag = 1,");
            sql.Append("ObsoleteFlag = 0,");
            // Cuts the comma after "ObsoleteFlag = 0" so the where clause follows a complete set
            // list.
            sql.Remove(sql.Length - 1, 1);
            Sql.SqlClauseBuilder.AppendWhere(sql, aWhere, lstParams);

            sql.Append(";");
            lstParams.Add(new SQLiteParameter() { ParameterName = "@ValidityFlag", Value = 0 });
            lstParams.Add(new SQLiteParameter() { ParameterName = "@ObsoleteFlag", Value = 0 });
            lstParams.Add(new SQLiteParameter() { ParameterName = "@ProberDie", Value = string.Empty });
            lstParams.Add(new SQLiteParameter() { ParameterName = "@CreatedTime", Value = Pro.Common.MyTools.CurrentDateTime() });

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sql.ToString();
            cmd.Parameters.AddRange(lstParams.ToArray());

            return cmd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> lstParams = new List<SQLiteParameter>();

            sql.Append("update " + JW_SeniorHeaderAtlas.TableName + " set ");
            sql.Append("EffectiveSetNumber = @EffectiveSetNumber,");
            sql.Append("PredefLevels = @PredefLevels,");
            sql.Append("ExpectedTemplateFileName = @ExpectedTemplateFileName,");
            sql.Append("ExpectedCircuitFileName = @ExpectedCircuitFileName,");
            sql.Append("CaptureStateStart = @CaptureStateStart,");
            sql.Append("CaptureStateEnd = @CaptureStateEnd,");
            sql.Append("CaptureSetting = @CaptureSetting,");
            sql.Append("SeniorRequest = @SeniorRequest,");
            sql.Append("AtlasHeaderId = @AtlasHeaderId,");
            sql.Append("StitchParameter = @StitchParameter,");
            sql.Append("SettingState = @SettingState,");
            sql.Append("LibTen = @LibTen,");
            sql.Append("LibTwenty = @LibTwenty,");
            sql.Append("LibThirty = @LibThirty,");
            sql.Append("LibThirtyFive = @LibThirtyFive,");
            sql.Append("LibFourty = @LibFourty,");
            sql.Append("LibFourtyFive = @LibFourtyFive,");
            sql.Append("LibFifty = @LibFifty,");
            sql.Append("ValidityFlag = 1,");
            sql.Append("ObsoleteFlag = 0,");
            sql.Remove(sql.Length - 1, 1);

            sql.Append(" where Uuid = @uuid ");
            sql.Append(";");

            lstParams.Add(new SQLiteParameter() { ParameterName = "@ValidityFlag", Value = 0 });
            lstParams.Add(new SQLiteParameter() { ParameterName = "@ObsoleteFlag", Value = 0 });
            lstParams.Add(new SQLiteParameter() { ParameterName = "@ProberDie", Value = string.Empty });
            lstParams.Add(new SQLiteParameter() { ParameterName = "@CreatedTime", Value = Pro.Common.MyTools.CurrentDateTime() });
            lstParams.Add(new SQLiteParameter() { ParameterName = "@uuid", Value = aUuid });

            // The command is only built, not executed. Placeholders such as @EffectiveSetNumber or
            // @LibFifty receive no value in this method and must be added to cmd.Parameters by the
            // caller.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sql.ToString();
            cmd.Parameters.AddRange(lstParams.ToArray());

            return cmd;
        }
    }
}
