/*
 * Builds SQLite commands for the table named by JW_MobileShortSublinks.TableName. Each overload
 * assembles command text from string-table fragments placed around that table name and collects
 * SQLiteParameter objects alongside. It then returns an unexecuted SQLiteCommand bound to the
 * caller's connection. One overload takes a list of SqlWhere conditions; the other binds a single
 * uuid value.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Sql;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DMobileShortSublinks : Editor.DalSQLite.Basic.DBasic, IMobileShortSublinks
    {
        #region GetDeleteCommand

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(StringTable.StringTable.eFxsRujn9v(2154) + JW_MobileShortSublinks.TableName + StringTable.StringTable.eFxsRujn9v(18));

            List<SQLiteParameter> list = new List<SQLiteParameter>();

            // AppendWhere writes the condition text into stringBuilder and fills list with the
            // parameters it uses, so text and parameters stay in step before they are attached
            // below.
            SqlClauseBuilder.AppendWhere(stringBuilder, aWhere, list);

            stringBuilder.Append(StringTable.StringTable.eFxsRujn9v(2182));

            // The command is neither executed nor disposed here; the caller owns it and runs it on
            // aConn.
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            dbCommand.Parameters.AddRange(list.ToArray());
            return dbCommand;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(StringTable.StringTable.eFxsRujn9v(2154) + JW_MobileShortSublinks.TableName + StringTable.StringTable.eFxsRujn9v(18));
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            stringBuilder.Append(StringTable.StringTable.eFxsRujn9v(5696));
            stringBuilder.Append(StringTable.StringTable.eFxsRujn9v(2182));
            // The parameter name must match a placeholder in the text appended above, or aUuid
            // will not be bound.
            list.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.eFxsRujn9v(5738),
                Value = aUuid
            });

            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = stringBuilder.ToString();
            dbCommand.Parameters.AddRange(list.ToArray());
            return dbCommand;
        }

        #endregion
    }
}
