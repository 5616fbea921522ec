/*
 * Builds, but does not run, SQLite UPDATE commands that undo a soft delete in the
 * JW_SeniorIndustryAdvancedStyle table. Each command sets IsDelete and DelMarker to 0, DelDate to
 * an empty string and LineID to the current time. One overload picks rows through SqlWhere
 * conditions passed to MyTools.GWhere, the other picks one row by Uuid. The caller executes the
 * returned command on the given connection.
 */
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Data.SQLite;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorIndustryAdvancedStyle : DBasic, ISeniorIndustryAdvancedStyle
    {
        #region PResponse
        /// <summary>
        /// MyTools.GWhere gets the same StringBuilder and parameter list, so the clause and any
        /// parameters it adds go into this command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder Crmd = new StringBuilder();
            List<SQLiteParameter> Cpars = new List<SQLiteParameter>();
            Crmd.Append("UPDATE " + JW_SeniorIndustryAdvancedStyle.TableName + " SET ");
            Crmd.Append(JW_SeniorIndustryAdvancedStyle.EField.IsDelete + " = @IsDelete,");
            Crmd.Append(JW_SeniorIndustryAdvancedStyle.EField.DelMarker + " = @DelMarker,");
            Crmd.Append(JW_SeniorIndustryAdvancedStyle.EField.DelDate + " = @DelDate,");
            Crmd.Append(JW_SeniorIndustryAdvancedStyle.EField.LineID + " = @LineID,");
            // Every SET item ends with a comma, so the last one is dropped here, or the SQL would
            // read "LineID = @LineID," and fail to parse.
            Crmd.Remove(Crmd.Length - 1, 1);
            MyTools.GWhere(Crmd, aWhere, Cpars);
            Crmd.Append("");
            Cpars.Add(new SQLiteParameter { ParameterName = "@IsDelete", Value = 0 });
            Cpars.Add(new SQLiteParameter { ParameterName = "@DelMarker", Value = 0 });
            Cpars.Add(new SQLiteParameter { ParameterName = "@DelDate", Value = string.Empty });
            // The time is read when the command is built, so a command run later stores the build
            // time.
            Cpars.Add(new SQLiteParameter { ParameterName = "@LineID", Value = MyTools.CurrentDateTime() });
            var Reslt = new SQLiteCommand();
            // The cast throws InvalidCastException if aConn is not a SQLiteConnection.
            Reslt.Connection = (SQLiteConnection)aConn;
            Reslt.CommandText = Crmd.ToString();
            Reslt.Parameters.AddRange(Cpars.ToArray());
            return Reslt;
        }
        #endregion
        #region PrivKey
        /// <summary>
        /// Same update as the other overload, limited to the row whose Uuid equals aUuid; if no row
        /// matches, nothing changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, Int64 aUuid)
        {
            StringBuilder Crmd = new StringBuilder();
            List<SQLiteParameter> Cpars = new List<SQLiteParameter>();
            Crmd.Append("UPDATE " + JW_SeniorIndustryAdvancedStyle.TableName + " SET ");
            Crmd.Append(JW_SeniorIndustryAdvancedStyle.EField.IsDelete + " = @IsDelete,");
            Crmd.Append(JW_SeniorIndustryAdvancedStyle.EField.DelMarker + " = @DelMarker,");
            Crmd.Append(JW_SeniorIndustryAdvancedStyle.EField.DelDate + " = @DelDate,");
            Crmd.Append(JW_SeniorIndustryAdvancedStyle.EField.LineID + " = @LineID,");
            Crmd.Remove(Crmd.Length - 1, 1);
            Crmd.Append(" WHERE ( " + JW_SeniorIndustryAdvancedStyle.EField.Uuid + " = @Uuid ) ");
            Crmd.Append("");
            Cpars.Add(new SQLiteParameter { ParameterName = "@IsDelete", Value = 0 });
            Cpars.Add(new SQLiteParameter { ParameterName = "@DelMarker", Value = 0 });
            Cpars.Add(new SQLiteParameter { ParameterName = "@DelDate", Value = string.Empty });
            Cpars.Add(new SQLiteParameter { ParameterName = "@LineID", Value = MyTools.CurrentDateTime() });
            // aUuid goes in as a parameter, not as SQL text.
            Cpars.Add(new SQLiteParameter { ParameterName = "@Uuid", Value = aUuid });
            var Reslt = new SQLiteCommand();
            Reslt.Connection = (SQLiteConnection)aConn;
            Reslt.CommandText = Crmd.ToString();
            Reslt.Parameters.AddRange(Cpars.ToArray());
            return Reslt;
        }
        #endregion
    }
}
