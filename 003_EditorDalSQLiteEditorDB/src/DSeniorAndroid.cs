/*
 * Builds SQLite commands for the JW_SeniorAndroid table without executing them. Each method puts
 * together the statement text in a StringBuilder, collects SQLiteParameter objects in a list, and
 * then attaches both to a new SQLiteCommand bound to the caller's connection. GetUpdateCommand
 * writes the given column names into the text and binds only the uuid. The two GetRestoreCommand
 * overloads build the same run of fragments and bind the same four fixed values; one selects rows
 * through SqlWhere filters and the other through a uuid.
 */
using System.Collections.Generic;
using System.Text;

using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

using Pro.Common;

namespace Editor.DalSQLite.EditorDB {
    public partial class DSeniorAndroid : DBasic, ISeniorAndroid {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns) {
            // A null or zero-length column list returns early with a command that carries the
            // connection but no parameters. The cast throws InvalidCastException if aConn is not a
            // SQLiteConnection.
            if (aColumns == null || aColumns.Length == 0) {
                return new SQLiteCommand {Connection = (SQLiteConnection)aConn, CommandText = $@"{null}"};
            }

            var lSql = new StringBuilder();
            var lListParams = new List<SQLiteParameter>();

            lSql.Append($@"{null}{JW_SeniorAndroid.TableName}{null}");

            // Each column name is written twice into its fragment. The names go into the text as
            // given and are not bound as parameters.
            foreach (var item in aColumns) {
                lSql.Append($@"{item}{null}{item}{null}");
            }

            // Drops the last character the loop appended, so nothing trails the final column
            // fragment before the closing fragments are added.
            lSql.Remove(lSql.Length - 1, 1);

            lSql.Append($@"{null}");
            lSql.Append($@"{null}");

            // The uuid is the only parameter bound here; no parameter object is created for any
            // listed column.
            lListParams.Add(new SQLiteParameter { ParameterName = $@"{null}", Value = aUuid });


            // The connection is not opened and the command is not run here; the caller executes
            // the returned command.
            DbCommand lCmdUpdat = new SQLiteCommand();
            lCmdUpdat.Connection = aConn;
            lCmdUpdat.CommandText = lSql.ToString();
            lCmdUpdat.Parameters.AddRange(lListParams.ToArray());
            return lCmdUpdat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere){
            var lSql        = new StringBuilder();
            var lListParams = new List<SQLiteParameter>();

            // The table name is the only part of the text taken from elsewhere. The nineteen
            // fragments that follow are fixed.
            lSql.Append($@"{null}{JW_SeniorAndroid.TableName}{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            // Drops the final character of the fixed fragments, the same trim GetUpdateCommand
            // does after its column loop, before the filter clause is added.
            lSql.Remove(lSql.Length-1, 1);
            // AppendWhere writes the filter into lSql and adds its parameters to lListParams.
            // Those parameters therefore come before the four fixed ones added below.
            Sql.SqlClauseBuilder.AppendWhere(lSql, aWhere, lListParams);
            lSql.Append($@"{null}");
            // The four fixed values are, in order, two zero integers, an empty string and the
            // current time from MyTools.CurrentDateTime. The uuid overload binds the same four
            // values.
            lListParams.Add(new SQLiteParameter { ParameterName = $@"{null}", Value =   0 });
            lListParams.Add(new SQLiteParameter { ParameterName = $@"{null}", Value =   0 });
            lListParams.Add(new SQLiteParameter { ParameterName = $@"{null}", Value =  string.Empty });
            lListParams.Add(new SQLiteParameter { ParameterName = $@"{null}", Value = MyTools.CurrentDateTime() });

            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lSql.ToString();
            lCmd.Parameters.AddRange(lListParams.ToArray());
            return lCmd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid){
            var lSql        = new StringBuilder();
            var lListParams = new List<SQLiteParameter>();

            lSql.Append($@"{null}{JW_SeniorAndroid.TableName}{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            // Same trim as in the filter overload. Here two fixed fragments follow instead of a
            // SqlWhere clause.
            lSql.Remove(lSql.Length - 1, 1);
            lSql.Append($@"{null}");
            lSql.Append($@"{null}");
            lListParams.Add(new SQLiteParameter { ParameterName = $@"{null}", Value   = 0 });
            lListParams.Add(new SQLiteParameter { ParameterName = $@"{null}", Value   = 0 });
            lListParams.Add(new SQLiteParameter { ParameterName = $@"{null}", Value   = string.Empty });
            lListParams.Add(new SQLiteParameter { ParameterName = $@"{null}", Value   = MyTools.CurrentDateTime() });
            // The uuid is added last, after the four fixed values, so it is the only value that
            // ties this command to one row.
            lListParams.Add(new SQLiteParameter { ParameterName = $@"{null}", Value   = aUuid });

            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lSql.ToString();
            lCmd.Parameters.AddRange(lListParams.ToArray());
            return lCmd;
        }
    }
}
