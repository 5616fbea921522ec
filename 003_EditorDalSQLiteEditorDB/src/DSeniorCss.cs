/*
 * Builds SQLite commands for the JW_SeniorCss table, one method per statement kind. Each method
 * assembles its text from numbered StringTable fragments in a StringBuilder and returns a new
 * SQLiteCommand bound to the given connection. None of the methods open, execute or dispose
 * anything, so the caller owns the returned command. The select builder and the where-based update
 * hand their filter lists to Sql.SqlClauseBuilder, which appends text and fills a local parameter
 * list that is then copied onto the command. The two update overloads share one prefix and one
 * per-column pattern and differ only in how the row is picked.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data.Common;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// JW_SeniorCss数据访问层
    /// JW_SeniorCss_DALSQLite
    /// </summary>
    public partial class DSeniorCss : Editor.DalSQLite.Basic.DBasic, ISeniorCss
    {
        #region 常规方法
        /// <summary>
        /// Concatenates a fixed sequence of StringTable fragments around JW_SeniorCss.TableName, so
        /// every call yields the same text and only the connection varies. The command comes back
        /// with an empty Parameters collection, so anything the text expects must be bound by the
        /// caller before execution.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// 构建JW_SeniorCss对象专用的带参数的Replace SQL语句命令
        /// </summary>
        /// <param name="aConn">数据库链接对象</param>
        /// <returns>DbCommand</returns>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder textBuilder = new StringBuilder();
            // The opening fragment, the table name and Get(468) start the text. The lines that
            // follow form two runs of 37 fragments each, and every fragment in both runs is
            // followed by the separator Get(532).
            textBuilder.Append(StringTable.StringTable.Get(2898) + JW_SeniorCss.TableName + StringTable.StringTable.Get(468));
            // The first fragment of this run, Get(6110), is the same string the uuid update
            // overload uses as its parameter name.
            textBuilder.Append(StringTable.StringTable.Get(6110));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(3106));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(11408));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(3936));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(11428));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(3952));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(11450));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(11484));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(6772));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(6746));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(6218));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(6826));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(11512));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(11526));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(11746));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(11762));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(37406));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(37428));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(37456));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(37478));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(37506));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(37528));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(11654));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(11672));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(11696));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(11718));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12014));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12028));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12048));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12064));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12086));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12102));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12146));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12184));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12224));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12258));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12302));
            textBuilder.Append(StringTable.StringTable.Get(532));
            // Unlike the select and update builders, no trailing character is removed here.
            // Get(2782) and Get(2814) directly follow the separator after the last fragment of the
            // first run, and then the second run begins.
            textBuilder.Append(StringTable.StringTable.Get(2782));
            textBuilder.Append(StringTable.StringTable.Get(2814));
            // The second run also holds 37 fragments, each followed by Get(532), so both runs have
            // the same length. A fragment added to one run has no counterpart in the other unless
            // it is added there as well.
            textBuilder.Append(StringTable.StringTable.Get(6308));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(3254));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12340));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(4362));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12362));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(4380));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12386));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12422));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(7206));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(7178));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(6426));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(7264));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12452));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12468));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12706));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12724));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(37556));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(37580));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(37610));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(37634));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(37664));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(37688));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12606));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12626));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12652));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12676));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(12990));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(13006));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(13028));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(13046));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(13070));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(13088));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(13134));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(13174));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(13216));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(13252));
            textBuilder.Append(StringTable.StringTable.Get(532));
            textBuilder.Append(StringTable.StringTable.Get(13298));
            textBuilder.Append(StringTable.StringTable.Get(532));
            // After the second run's last separator come Get(2858) and Get(2892), then Get(2612).
            // Get(2612) is the fragment every builder here appends last, and it is the whole text
            // of the empty-column update commands.
            textBuilder.Append(StringTable.StringTable.Get(2858));
            textBuilder.Append(StringTable.StringTable.Get(2892));
            textBuilder.Append(StringTable.StringTable.Get(2612));

            // The command is created without a transaction and is filled through the DbCommand
            // base type. The caller is responsible for disposing it.
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = textBuilder.ToString();
            return command;
        }

        /// <summary>
        /// Unlike the replace text, this select varies with its inputs. The column list comes from
        /// aColumns, filtering, grouping and sorting come from SqlClauseBuilder, and the command
        /// carries the parameters collected for the where list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// 构建JW_SeniorCss对象专用的带参数的Select SQL语句命令
        /// </summary>
        /// <param name="aConn">数据库链接对象</param>
        /// <param name="aWhere">Where语句集合</param>
        /// <param name="aSorts">Order语句集合</param>
        /// <param name="aGroups">Group语句集合</param>
        /// <param name="aColumns">字段名</param>
        /// <returns>DbCommand</returns>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder textBuilder = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            textBuilder.Append(StringTable.StringTable.Get(2928));
            // When aColumns is null or empty, the table name followed by Get(2946) takes the place
            // of an explicit column list.
            if (aColumns == null || aColumns.Length == 0)
            {
                textBuilder.Append(JW_SeniorCss.TableName + StringTable.StringTable.Get(2946));
            }
            else
            {
                // A column is written as its bare name when TableName is null or empty, and
                // otherwise as TableName, Get(30), ColumnName; each entry ends with Get(532). For
                // column A with no table and column B in table T, the text gets A, separator, T,
                // Get(30), B, separator. A null element in the array throws NullReferenceException
                // when its TableName is read.
                foreach (SqlColumn item in aColumns)
                {
                    if (string.IsNullOrEmpty(item.TableName))
                    {
                        textBuilder.Append(item.ColumnName + StringTable.StringTable.Get(532));
                    }
                    else
                    {
                        textBuilder.Append(item.TableName + StringTable.StringTable.Get(30) + item.ColumnName + StringTable.StringTable.Get(532));
                    }
                }
                // Drops only the final character, so it removes the whole separator after the last
                // column only while Get(532) is one character long. This branch runs only when at
                // least one column was written, so the removal never eats into the opening
                // fragment.
                textBuilder.Remove(textBuilder.Length - 1, 1);
            }
            // Get(2956) and Get(18) wrap the table name after the column list. The clause helpers
            // below append to this text.
            textBuilder.Append(StringTable.StringTable.Get(2956) + JW_SeniorCss.TableName + StringTable.StringTable.Get(18));

            // The where clause, grouping and sort are appended in this fixed order. Every filter
            // value becomes a parameter in the list instead of literal text.
            Sql.SqlClauseBuilder.AppendWhere(textBuilder, aWhere, parameters);
            Sql.SqlClauseBuilder.AppendGroupBy(textBuilder, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(textBuilder, aSorts);

            // The closing fragment is appended after all the clauses.
            textBuilder.Append(StringTable.StringTable.Get(2612));

            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = textBuilder.ToString();
            // AddRange attaches the parameters in list order, which is the order in which
            // AppendWhere added them.
            command.Parameters.AddRange(parameters.ToArray());
            return command;
        }


        /// <summary>
        /// Each set-list entry names its column twice, and the row filter comes from
        /// SqlClauseBuilder. Only the where values become parameters; no values are attached for
        /// the listed columns, so the caller has to bind them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// 构建JW_SeniorCss对象专用的带参数的Update SQL语句命令
        /// </summary>
        /// <param name="aConn">数据库链接对象</param>
        /// <param name="aWhere">Where语句集合</param>
        /// <param name="aColumns">字段名</param>
        /// <returns>DbCommand</returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With null or no columns there is nothing to set, so the method returns a command
            // whose text is only the closing fragment Get(2612), with no parameters; aWhere is
            // ignored. The explicit cast throws InvalidCastException if aConn is not a
            // SQLiteConnection.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = StringTable.StringTable.Get(2612),
                };
            }
            StringBuilder textBuilder = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            // Get(2972), the table name and Get(2990) open the statement ahead of the set list.
            textBuilder.Append(StringTable.StringTable.Get(2972) + JW_SeniorCss.TableName + StringTable.StringTable.Get(2990));
            foreach (string item in aColumns)
            {
                // Each column name is written, then Get(3004), then the same name again, then
                // Get(532). For columns X and Y the list reads X, Get(3004), X, separator, Y,
                // Get(3004), Y, separator. Duplicate names are written twice, exactly as given.
                textBuilder.Append(item + StringTable.StringTable.Get(3004) + item + StringTable.StringTable.Get(532));
            }
            // Removes the last character to drop the trailing separator. The early return above
            // guarantees that at least one entry was written.
            textBuilder.Remove(textBuilder.Length - 1, 1);
            // The filter goes after the set list and before the closing fragment, and its values
            // fill the parameter list.
            Sql.SqlClauseBuilder.AppendWhere(textBuilder, aWhere, parameters);

            textBuilder.Append(StringTable.StringTable.Get(2612));

            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = textBuilder.ToString();
            command.Parameters.AddRange(parameters.ToArray());
            return command;
        }

        /// <summary>
        /// Builds the same set list as the where-based overload, but the row is picked by the fixed
        /// fragment Get(6068) and a single parameter holding aUuid instead of by a SqlWhere list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// 构建JW_SeniorCss对象专用的带参数的Update SQL语句命令
        /// </summary>
        /// <param name="aConn">数据库链接对象</param>
        /// <param name="aUuid">主键</param>
        /// <param name="aColumns">字段名</param>
        /// <returns>DbCommand</returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // This is the same early return as in the where-based overload: with no columns, the
            // command holds only Get(2612), has no parameters, and aUuid is never used.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = StringTable.StringTable.Get(2612),
                };
            }
            StringBuilder textBuilder = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            textBuilder.Append(StringTable.StringTable.Get(2972) + JW_SeniorCss.TableName + StringTable.StringTable.Get(2990));
            foreach (string item in aColumns)
            {
                textBuilder.Append(item + StringTable.StringTable.Get(3004) + item + StringTable.StringTable.Get(532));
            }
            textBuilder.Remove(textBuilder.Length - 1, 1);
            // Get(6068) stands where the other overload appends its where list, and it comes
            // before the closing fragment.
            textBuilder.Append(StringTable.StringTable.Get(6068));

            textBuilder.Append(StringTable.StringTable.Get(2612));
            // The only parameter is named Get(6110) and carries aUuid as a long. The set columns
            // still get no parameters here.
            parameters.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.Get(6110),
                Value = aUuid
            });

            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = textBuilder.ToString();
            // The returned command carries exactly one parameter, the key.
            command.Parameters.AddRange(parameters.ToArray());
            return command;
        }

        #endregion
    }
}
