/*
 * Builds, without opening or running them, SQLite commands for the senior panorama table on a
 * connection the caller supplies. GetReplaceCommand writes a whole row by naming every column.
 * GetSelectCommand reads chosen columns or all of them. The two GetUpdateCommand overloads set
 * named columns for rows picked by a where list or by Uuid. WHERE, GROUP BY and ORDER BY text
 * comes from Sql.SqlClauseBuilder, and AppendWhere gets the local parameter list that is attached
 * to the command afterwards. SET and REPLACE values are placeholders only, so the caller adds
 * matching parameters before executing.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;


namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Senior panorama data access class
    /// </summary>
    public partial class DSeniorPanorama : DBasic, ISeniorPanorama
    {
        #region SQL Replace
        /// <summary>
        /// Senior panorama Replace command
        /// </summary>
        /// <param name="aConn">Connection</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // The column list and the VALUES list below must keep the same order and count, 34
            // entries each, and every column pairs with a placeholder of the same name prefixed
            // with @. A new column needs an entry in both lists. Under SQLite's REPLACE, a row
            // that breaks a unique constraint is deleted and the new row is inserted in its place.
            StringBuilder _sql = new StringBuilder();
            _sql.Append("REPLACE INTO " + JW_SeniorPanorama.TableName + " (");
            _sql.Append("Uuid");
            _sql.Append(",");
            _sql.Append("P90");
            _sql.Append(",");
            _sql.Append("P88");
            _sql.Append(",");
            _sql.Append("P86");
            _sql.Append(",");
            _sql.Append("P84");
            _sql.Append(",");
            _sql.Append("P82");
            _sql.Append(",");
            _sql.Append("PRICT");
            _sql.Append(",");
            _sql.Append("P70");
            _sql.Append(",");
            _sql.Append("P68");
            _sql.Append(",");
            _sql.Append("P66");
            _sql.Append(",");
            _sql.Append("P64");
            _sql.Append(",");
            _sql.Append("P62");
            _sql.Append(",");
            _sql.Append("PRICS");
            _sql.Append(",");
            _sql.Append("P50");
            _sql.Append(",");
            _sql.Append("P48");
            _sql.Append(",");
            _sql.Append("P46");
            _sql.Append(",");
            _sql.Append("P44");
            _sql.Append(",");
            _sql.Append("P42");
            _sql.Append(",");
            _sql.Append("PRICU");
            _sql.Append(",");
            _sql.Append("P30");
            _sql.Append(",");
            _sql.Append("P28");
            _sql.Append(",");
            _sql.Append("P26");
            _sql.Append(",");
            _sql.Append("P24");
            _sql.Append(",");
            _sql.Append("P22");
            _sql.Append(",");
            _sql.Append("PRIC");
            _sql.Append(",");
            _sql.Append("P10");
            _sql.Append(",");
            _sql.Append("P08");
            _sql.Append(",");
            _sql.Append("P06");
            _sql.Append(",");
            _sql.Append("P04");
            _sql.Append(",");
            _sql.Append("P02");
            _sql.Append(",");
            _sql.Append("PRICCN");
            _sql.Append(",");
            _sql.Append("TOP");
            _sql.Append(",");
            _sql.Append("RIGHTT");
            _sql.Append(",");
            _sql.Append("TCA");
            // This closes the column list and opens the placeholder list; from here on each name
            // is the column name with an @ prefix.
            _sql.Append(") VALUES (");
            _sql.Append("@Uuid");
            _sql.Append(",");
            _sql.Append("@P90");
            _sql.Append(",");
            _sql.Append("@P88");
            _sql.Append(",");
            _sql.Append("@P86");
            _sql.Append(",");
            _sql.Append("@P84");
            _sql.Append(",");
            _sql.Append("@P82");
            _sql.Append(",");
            _sql.Append("@PRICT");
            _sql.Append(",");
            _sql.Append("@P70");
            _sql.Append(",");
            _sql.Append("@P68");
            _sql.Append(",");
            _sql.Append("@P66");
            _sql.Append(",");
            _sql.Append("@P64");
            _sql.Append(",");
            _sql.Append("@P62");
            _sql.Append(",");
            _sql.Append("@PRICS");
            _sql.Append(",");
            _sql.Append("@P50");
            _sql.Append(",");
            _sql.Append("@P48");
            _sql.Append(",");
            _sql.Append("@P46");
            _sql.Append(",");
            _sql.Append("@P44");
            _sql.Append(",");
            _sql.Append("@P42");
            _sql.Append(",");
            _sql.Append("@PRICU");
            _sql.Append(",");
            _sql.Append("@P30");
            _sql.Append(",");
            _sql.Append("@P28");
            _sql.Append(",");
            _sql.Append("@P26");
            _sql.Append(",");
            _sql.Append("@P24");
            _sql.Append(",");
            _sql.Append("@P22");
            _sql.Append(",");
            _sql.Append("@PRIC");
            _sql.Append(",");
            _sql.Append("@P10");
            _sql.Append(",");
            _sql.Append("@P08");
            _sql.Append(",");
            _sql.Append("@P06");
            _sql.Append(",");
            _sql.Append("@P04");
            _sql.Append(",");
            _sql.Append("@P02");
            _sql.Append(",");
            _sql.Append("@PRICCN");
            _sql.Append(",");
            _sql.Append("@TOP");
            _sql.Append(",");
            _sql.Append("@RIGHTT");
            _sql.Append(",");
            _sql.Append("@TCA");
            _sql.Append(")");
            _sql.Append(";");

            // No parameters are attached here, so the caller must add a value for each of the 34
            // placeholders before the command is executed.
            DbCommand _command = new SQLiteCommand();
            _command.Connection = aConn;
            _command.CommandText = _sql.ToString(); 

            return _command;
        }
        #endregion

        #region SQL Select
        /// <summary>
        /// Senior panorama Select command
        /// </summary>
        /// <param name="aConn">Connection</param>
        /// <param name="aWhere">Where</param>
        /// <param name="aSorts">Sort</param>
        /// <param name="aGroups">Group</param>
        /// <param name="aColumns">SelectColumnList</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, 
                                          List<SqlWhere> aWhere, 
                                          List<SqlSort> aSorts, 
                                          List<SqlGroup> aGroups, 
                                          params SqlColumn[] aColumns)
        {
            // Parameters collected from the where list go into _params and are attached to the
            // command only after all clauses are built.
            StringBuilder _sql = new StringBuilder();
            List<SQLiteParameter> _params = new List<SQLiteParameter>();

            _sql.Append("SELECT ");

            // A null or empty column array falls back to selecting every column of the table.
            if (aColumns == null || aColumns.Length == 0)
            {
                _sql.Append(JW_SeniorPanorama.TableName + ".*" + " ");
            }
            else
            {
                // An unqualified column is written as is, and a qualified one as Table.Column,
                // each followed by a comma; for example, columns (no table, Uuid) and (T, P90)
                // give "SELECT Uuid,T.P90".
                foreach (SqlColumn _colData in aColumns)
                {
                    if (string.IsNullOrEmpty(_colData.TableName))
                    {
                        _sql.Append(_colData.ColumnName + ",");
                    }
                    else
                    {
                        _sql.Append(_colData.TableName + "." + _colData.ColumnName + ",");
                    }
                }

                // This drops the comma left after the last column; the array has at least one
                // entry in this branch, so a comma is always there to remove.
                _sql.Remove(_sql.Length - 1, 1);
            }

            _sql.Append(" FROM " + JW_SeniorPanorama.TableName + " ");
            // AppendWhere writes the WHERE text into _sql and pushes any values it binds into
            // _params, which is why _params must be attached after this call.
            Sql.SqlClauseBuilder.AppendWhere(_sql, aWhere, _params);
            // GROUP BY is appended before ORDER BY; when both lists are non-empty the resulting SQL
            // has the clauses in that order.
            Sql.SqlClauseBuilder.AppendGroupBy(_sql, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(_sql, aSorts);
            _sql.Append(";");

            DbCommand _command = new SQLiteCommand();
            _command.Connection = aConn;
            _command.CommandText = _sql.ToString();
            // The parameters gathered while building the WHERE clause go onto the command here;
            // without this, its placeholders would have no values.
            _command.Parameters.AddRange(_params.ToArray());

            return _command;
        }

        #endregion

        #region SQL Update
        /// <summary>
        /// Senior panorama Update command
        /// </summary>
        /// <param name="aConn">Connection</param>
        /// <param name="aWhere">Where</param>
        /// <param name="aColumns">UpdateColumnList</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn,
                                          List<SqlWhere> aWhere,
                                          params string[] aColumns)
        {
            // With no columns to set, the method returns a command whose text is only ";" instead
            // of an UPDATE. Here the connection is cast to SQLiteConnection, so passing any other
            // DbConnection type throws InvalidCastException in this branch only.
            if ((aColumns == null) || (aColumns.Length == 0))
            {
                DbCommand _commandEmpty = new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };

                return _commandEmpty;
            }

            StringBuilder _sql = new StringBuilder();
            List<SQLiteParameter> _params = new List<SQLiteParameter>();

            _sql.Append("UPDATE " + JW_SeniorPanorama.TableName + " SET ");

            // Each name serves as both the column and its parameter name; for example, P90 and TOP
            // give "SET P90=@P90,TOP=@TOP". No parameters are created for these, so the caller
            // must add them.
            foreach (string _column in aColumns)
            {
                _sql.Append(_column + "=@" + _column + ","); 
            }

            // This removes the trailing comma left by the loop; at least one column exists because
            // the empty case has already returned.
            _sql.Remove(_sql.Length - 1, 1);
            // Only the WHERE parameters end up in _params; the SET placeholders still need
            // caller-supplied values.
            Sql.SqlClauseBuilder.AppendWhere(_sql, aWhere, _params);
            _sql.Append(";");

            DbCommand _command = new SQLiteCommand();
            _command.Connection = aConn;
            _command.CommandText = _sql.ToString();
            // Attaches only the WHERE parameters; the caller adds the SET values.
            _command.Parameters.AddRange(_params.ToArray());

            return _command;
        }

        /// <summary>
        /// Senior panorama Update command
        /// </summary>
        /// <param name="aConn">Connection</param>
        /// <param name="aUuid">Uuid</param>
        /// <param name="aColumns">UpdateColumnList</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn,
                                          long aUuid,
                                          params string[] aColumns)
        {
            // This is the same empty-column rule as the where-list overload: with no columns, the
            // result is a bare ";" command, and the connection cast applies only in this branch.
            if ((aColumns == null) || (aColumns.Length == 0))
            {
                DbCommand _commandEmpty = new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };

                return _commandEmpty;
            }

            StringBuilder _sql = new StringBuilder();
            List<SQLiteParameter> _params = new List<SQLiteParameter>();

            _sql.Append("UPDATE " + JW_SeniorPanorama.TableName + " SET ");

            // Column names are written into the SQL as given and paired with same-named
            // placeholders, just as in the other overload.
            foreach (string _column in aColumns)
            {
                _sql.Append(_column + "=@" + _column + ","); 
            }

            _sql.Remove(_sql.Length - 1, 1);
            // Unlike the other overload, the row filter is fixed to one Uuid instead of coming
            // from a where list.
            _sql.Append(" WHERE Uuid=@Uuid");
            _sql.Append(";");

            // Only the Uuid parameter is created here. If aColumns includes "Uuid", the SET clause
            // reuses this parameter, so Uuid is written back with aUuid.
            _params.Add(new SQLiteParameter
            {
                ParameterName = "Uuid",
                Value = aUuid
            });

            DbCommand _command = new SQLiteCommand();
            _command.Connection = aConn;
            _command.CommandText = _sql.ToString();
            // Only the Uuid parameter is attached here; the caller must add one parameter for each
            // SET column before executing.
            _command.Parameters.AddRange(_params.ToArray());

            return _command;
        }
        #endregion
    }
}
