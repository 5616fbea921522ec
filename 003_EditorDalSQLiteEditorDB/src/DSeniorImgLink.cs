/*
 * Builds SQLite commands for the JW_SeniorImgLink table and returns them without executing them: a
 * REPLACE that writes every column, a SELECT with an optional column list plus WHERE, GROUP BY and
 * ORDER BY clauses, and an UPDATE of chosen columns. Each command is bound to the connection the
 * caller passes in. Statement text is assembled in a StringBuilder. Where-clause parameters are
 * gathered into a list while SqlClauseBuilder writes the clause and are attached after the text is
 * finished.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;


namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorImgLink : DBasic, ISeniorImgLink
    {
        /// <summary>
        /// In SQLite, REPLACE INTO removes any row that conflicts on a unique key and then inserts
        /// the new one, so one command serves both insert and overwrite. The returned command
        /// carries no parameters, so the caller must add one value for each @ placeholder before
        /// executing it.
        /// </summary>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder strb = new StringBuilder();

            /**************************************************************************
               * Model Name : SeniorImgLink
               * Entity Name: JW_SeniorImgLink
               */
            strb.Append("REPLACE INTO " + JW_SeniorImgLink.TableName + "(");
            // Column names here must stay in the same order as the @ placeholders in the VALUES
            // list, so a new column has to be added in both places.
            strb.Append("JMXID,");
            strb.Append("DW_LATITUDE,");
            strb.Append("DW_LONGITUDE,");
            strb.Append("JS_LATITUDE,");
            strb.Append("JS_LONGITUDE,");
            strb.Append("FW_LATITUDE,");
            strb.Append("FW_LONGITUDE,");
            strb.Append("XP_LATITUDE,");
            strb.Append("XP_LONGITUDE,");
            strb.Append("GZ_LATITUDE,");
            strb.Append("GZ_LONGITUDE,");
            strb.Append("JSYT,");
            strb.Append("GJ_LATITUDE,");
            strb.Append("GJ_LONGITUDE,");
            strb.Append("SJ_LATITUDE,");
            strb.Append("SJ_LONGITUDE,");
            strb.Append("THJD,");
            strb.Append("THWD,");
            strb.Append("JMJZ,");
            strb.Append("CBGGNDZSL,");
            strb.Append("CBGGNDNGSL,");
            strb.Append("FWFDJ,");
            strb.Append("SBFGS,");
            strb.Append("SJYDZF,");
            strb.Append("SJDKZF,");
            strb.Append("SJHXSZF,");
            strb.Append("GDDKZF,");
            strb.Append("GKZ,");
            strb.Append("BGSFDZSSBB,");
            strb.Append("KGWZ,");
            strb.Append("KGZNSZ,");
            strb.Append("KGZDMC,");
            strb.Append("KGYT,");
            strb.Append("ZDHZ,");
            strb.Append("SFBGWZZF,");
            strb.Append("KGSZKGXBB,");
            strb.Append("KGXYT2,");
            strb.Append("KGXYT1,");
            strb.Append("MPYDGZ,");
            strb.Append("SJMPYD,");
            strb.Append("MDKZF,");
            // The last column and the last placeholder have no trailing comma, which closes each
            // list cleanly.
            strb.Append("UPDATE_TIME");
            strb.Append(") VALUES (");
            strb.Append("@JMXID,");
            strb.Append("@DW_LATITUDE,");
            strb.Append("@DW_LONGITUDE,");
            strb.Append("@JS_LATITUDE,");
            strb.Append("@JS_LONGITUDE,");
            strb.Append("@FW_LATITUDE,");
            strb.Append("@FW_LONGITUDE,");
            strb.Append("@XP_LATITUDE,");
            strb.Append("@XP_LONGITUDE,");
            strb.Append("@GZ_LATITUDE,");
            strb.Append("@GZ_LONGITUDE,");
            strb.Append("@JSYT,");
            strb.Append("@GJ_LATITUDE,");
            strb.Append("@GJ_LONGITUDE,");
            strb.Append("@SJ_LATITUDE,");
            strb.Append("@SJ_LONGITUDE,");
            strb.Append("@THJD,");
            strb.Append("@THWD,");
            strb.Append("@JMJZ,");
            strb.Append("@CBGGNDZSL,");
            strb.Append("@CBGGNDNGSL,");
            strb.Append("@FWFDJ,");
            strb.Append("@SBFGS,");
            strb.Append("@SJYDZF,");
            strb.Append("@SJDKZF,");
            strb.Append("@SJHXSZF,");
            strb.Append("@GDDKZF,");
            strb.Append("@GKZ,");
            strb.Append("@BGSFDZSSBB,");
            strb.Append("@KGWZ,");
            strb.Append("@KGZNSZ,");
            strb.Append("@KGZDMC,");
            strb.Append("@KGYT,");
            strb.Append("@ZDHZ,");
            strb.Append("@SFBGWZZF,");
            strb.Append("@KGSZKGXBB,");
            strb.Append("@KGXYT2,");
            strb.Append("@KGXYT1,");
            strb.Append("@MPYDGZ,");
            strb.Append("@SJMPYD,");
            strb.Append("@MDKZF,");
            strb.Append("@UPDATE_TIME");
            strb.Append(")");
            // SQLite treats text after -- as a line comment, so this suffix does not change the
            // statement; anything appended after it would also be commented out.
            strb.Append(" --Null : No Columns");

            // The command is neither executed nor disposed here; the caller owns both the command
            // and the connection.
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = strb.ToString();

            return command;
        }

        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder strb = new StringBuilder();

            // SqlClauseBuilder.AppendWhere fills this list while it writes the WHERE text, and the
            // list is attached to the command at the end.
            List<SQLiteParameter> _aParameter_ = new List<SQLiteParameter>();

            /**************************************************************************
               * Model Name : SeniorImgLink
               * Entity Name: JW_SeniorImgLink
               */
            strb.Append("SELECT ");
            // With no columns requested, the query selects every column of the table, producing
            // "SELECT JW_SeniorImgLink.* " through the TableName constant.
            if (aColumns == null || aColumns.Length == 0)
            {
                strb.Append(JW_SeniorImgLink.TableName + ".* ");
            }
            else
            {
                //字段Columns
                foreach (SqlColumn col in aColumns)
                {
                    // A column with a table name is qualified: TableName "T" and ColumnName "C"
                    // append "T.C,", while an empty TableName appends just "C,".
                    if (string.IsNullOrEmpty(col.TableName))
                    {
                        strb.Append(col.ColumnName + ",");
                    }
                    else
                    {
                        strb.Append(col.TableName + "." + col.ColumnName + ",");
                    }
                }

                // Drops the trailing comma left by the loop; at least one column was appended
                // because the array is non-empty in this branch.
                strb.Remove(strb.Length - 1, 1);
            }

            // The trailing space separates the FROM clause from the WHERE, GROUP BY and ORDER BY
            // text appended next.
            strb.Append(" FROM " + JW_SeniorImgLink.TableName + " ");

            //条件Where
            Sql.SqlClauseBuilder.AppendWhere(strb, aWhere, _aParameter_);
            //分组Groups
            Sql.SqlClauseBuilder.AppendGroupBy(strb, aGroups);
            //排序Sorts
            Sql.SqlClauseBuilder.AppendOrderBy(strb, aSorts);

            strb.Append(" --Null : No Columns");

            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = strb.ToString();
            // These are the parameters AppendWhere created, and their names match the placeholders
            // it wrote into the WHERE text.
            command.Parameters.AddRange(_aParameter_.ToArray());

            return command;
        }

        /// <summary>
        /// Each name in aColumns is used as both the column and its parameter name, so the caller
        /// supplies the SET values under those names, while the WHERE values come from aWhere.
        /// </summary>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns, the returned command contains only a SQL comment and no statement.
            // The cast requires aConn to be a SQLiteConnection, otherwise it throws
            // InvalidCastException.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = @" --Null : No Columns"
                };
            }

            StringBuilder strb = new StringBuilder();

            List<SQLiteParameter> _aParameter_ = new List<SQLiteParameter>();

            /**************************************************************************
               * Model Name : SeniorImgLink
               * Entity Name: JW_SeniorImgLink
               */
            strb.Append("UPDATE " + JW_SeniorImgLink.TableName + " SET ");

            //字段Column/值Value
            foreach (string col in aColumns)
            {
                // For example, the columns "KGYT" and "KGWZ" produce "KGYT=@KGYT,KGWZ=@KGWZ,"
                // before the final comma is removed.
                strb.Append(col + "=@" + col + ",");
            }

            // Removes the comma after the last assignment; the early return guarantees the loop
            // appended at least one.
            strb.Remove(strb.Length - 1, 1);

            //条件Where
            Sql.SqlClauseBuilder.AppendWhere(strb, aWhere, _aParameter_);

            strb.Append(" --Null : No Columns");

            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = strb.ToString();
            // Only the WHERE parameters are added here; the SET placeholders stay unbound until
            // the caller adds them.
            command.Parameters.AddRange(_aParameter_.ToArray());

            return command;
        }

    }
}
