/*
 * Builds, without running them, the SQLite commands that read, update and restore rows of the
 * JW_Guides table for the DGuides partial class. Each builder puts the command text together in a
 * StringBuilder from string-table fragments, the table name and caller-supplied column names.
 * Along the way it collects SQLiteParameter objects in a list that is attached to the new command
 * at the end. Filters passed as SqlWhere lists go through Sql.SqlClauseBuilder, which appends the
 * clause text and adds its parameters to that same list. The overloads taking a uuid instead
 * append a fixed filter fragment and bind the uuid themselves. Every path returns a new command
 * set on the given connection but not executed.
 */
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using System.Data.Common;
using System.Data;
using Editor.Domain.SQL;
using System.Runtime.CompilerServices;
using Editor.DalSQLite.Basic;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DGuides : DBasic, IGuides
    {
        /// <summary>
        /// Builds the select command for JW_Guides from optional columns, filters, groupings and
        /// sorts. NoInlining keeps each builder in its own stack frame. The clause order in the
        /// text is fixed by the order of the appends below: column list, table, filter, grouping,
        /// sorting, then the closing fragment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // The text builder and the parameter list are local to this call, so repeated calls
            // never share text or parameters.
            var sb = new StringBuilder();
            // AppendWhere fills this list as it writes the filter, and the whole list is attached
            // to the command at the end.
            var para = new List<SQLiteParameter>();

            //查询字段
            sb.Append(StringTable.StringTable.GetString(2434));
            // With no columns given, a null array included, the column list is the table name
            // followed by a fixed fragment instead of named columns.
            if (aColumns == null || aColumns.Length == 0)
                sb.Append(JW_Guides.TableName + StringTable.StringTable.GetString(2452));
            else
            {
                // Each column is written with the same trailing separator fragment, optionally
                // qualified by its own table name. For columns A (table name T) and B (no table
                // name), the text grows by T, the qualifier fragment, A, the separator, then B and
                // the separator again.
                foreach (SqlColumn sc in aColumns)
                {
                    // An empty table name counts the same as null, so such a column is written
                    // unqualified.
                    if (string.IsNullOrEmpty(sc.TableName))
                        sb.Append(sc.ColumnName + StringTable.StringTable.GetString(390));
                    else
                        sb.Append(sc.TableName + StringTable.StringTable.GetString(30)
                                                          + sc.ColumnName + StringTable.StringTable.GetString(390));
                }

                // Drops the last character appended, the tail of the separator after the final
                // column. This assumes that fragment ends the list with a single trailing
                // character. It only runs in the branch where at least one column was written, so
                // it never trims other text.
                sb.Remove(sb.Length - 1, 1);
            }

            //目标数据表
            sb.Append(StringTable.StringTable.GetString(2462) + JW_Guides.TableName + StringTable.StringTable.GetString(18));
            //增加查询条件部分语句
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, para);
            // GROUP BY is appended before ORDER BY, so a query given both sorts and groups yields
            // text with the clauses in that order.
            Sql.SqlClauseBuilder.AppendGroupBy(sb, aGroups);
            // Sorting is appended last among the optional clauses and is not given the parameter
            // list, so only the filter contributes bound values.
            Sql.SqlClauseBuilder.AppendOrderBy(sb, aSorts);

            // The same closing fragment ends every command built in this file, the empty-column
            // update commands included.
            sb.Append(StringTable.StringTable.GetString(2182));

            // The command is created as SQLiteCommand but returned through the DbCommand type, and
            // the connection is assigned through the base property without a cast.
            DbCommand sc1 = new SQLiteCommand();
            sc1.Connection = aConn;
            sc1.CommandText = sb.ToString();

            // The parameters are attached in the order AppendWhere added them.
            sc1.Parameters.AddRange(para.ToArray());

            return sc1;
        }

        /// <summary>
        /// Builds an update command for JW_Guides that touches only the named columns, filtered by
        /// the given conditions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            //添加列为空时不能构成一个有效的update 语句
            if (aColumns == null || aColumns.Length == 0)
            {
                // With no columns there is nothing to set, so this returns a command whose text is
                // only the closing fragment, with no parameters and no filter. Here aConn is cast
                // to SQLiteConnection, so a connection of another DbConnection type throws
                // InvalidCastException on this path alone.
                return new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = StringTable.StringTable.GetString(2182),
                };
            }
            var sb = new StringBuilder();
            var para = new List<SQLiteParameter>();
            //字段部分
            sb.Append(StringTable.StringTable.GetString(2478) + JW_Guides.TableName + StringTable.StringTable.GetString(2496));
            // Each column name is written twice around one fragment and followed by the separator.
            // Nothing in this method binds a value per column; only the parameters from
            // AppendWhere are attached to the command.
            foreach (string col in aColumns)
                sb.Append(col + StringTable.StringTable.GetString(2510) + col + StringTable.StringTable.GetString(390));
            // Removes the last character, the tail of the separator after the final column; at
            // least one column is guaranteed by the early return above.
            sb.Remove(sb.Length - 1, 1);
            //增加查询条件部分语句
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, para);

            // The closing fragment comes after the filter, matching the order used by the select
            // builder.
            sb.Append(StringTable.StringTable.GetString(2182));

            DbCommand sc1 = new SQLiteCommand();
            sc1.Connection = aConn;
            sc1.CommandText = sb.ToString();

            // The attached parameters are exactly those collected by AppendWhere, so with an empty
            // filter the command has none.
            sc1.Parameters.AddRange(para.ToArray());

            return sc1;
        }

        /// <summary>
        /// The same update as the filter-list overload, but the row is chosen by a fixed filter
        /// fragment bound to aUuid instead of SqlWhere conditions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.Common.DbCommand GetUpdateCommand(System.Data.Common.DbConnection aConn,long aUuid,params string[] aColumns)
        {
                //添加列为空时不能构成一个有效的update 语句
            if (aColumns == null || aColumns.Length == 0)
            {
                // Same empty-column case as the other overload: a command holding only the closing
                // fragment, with the same cast of aConn to SQLiteConnection.
                return new SQLiteCommand 
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = StringTable.StringTable.GetString(2182),
                };
            }
            var sb = new StringBuilder();
            var para = new List<SQLiteParameter>();
            //字段部分
            sb.Append(StringTable.StringTable.GetString(2478) + JW_Guides.TableName + StringTable.StringTable.GetString(2496));
            foreach (string col in aColumns)
                sb.Append(col + StringTable.StringTable.GetString(2510) + col + StringTable.StringTable.GetString(390));
            // Trims the final separator character left after the last column.
            sb.Remove(sb.Length - 1, 1);
            //增加查询条件部分语句
            sb.Append(StringTable.StringTable.GetString(5696));
            // The uuid filter and closing fragment are fixed text, so this overload never goes
            // through Sql.SqlClauseBuilder.
            sb.Append(StringTable.StringTable.GetString(2182));
            // Binds aUuid under a name from the string table; that name must match the placeholder
            // in the filter fragment just appended. The restore overload taking a uuid uses the
            // same pair of fragments.
            para.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(5738),
                Value = aUuid,
            });

        // The command takes the connection through the base DbCommand property, as in the other
        // builders.
        DbCommand sc1 = new SQLiteCommand();
            sc1.Connection = aConn;
            sc1.CommandText = sb.ToString();

            sc1.Parameters.AddRange(para.ToArray());

            return sc1;
        }

        /// <summary>
        /// Builds the restore command for JW_Guides rows matched by the given filter. The text is a
        /// long fixed sequence of string-table fragments, followed by the filter and four
        /// parameters with fixed values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn,List<SqlWhere> aWhere)
        {
            var sb = new StringBuilder();
             var para = new List<SQLiteParameter>();
            //字段部分
            sb.Append(StringTable.StringTable.GetString(2478) + JW_Guides.TableName + StringTable.StringTable.GetString(2496));
            // This fragment sequence is repeated, in the same order, in the uuid overload of this
            // method; changing one copy without the other makes the two restore commands diverge.
            sb.Append(StringTable.StringTable.GetString(14740));
            sb.Append(StringTable.StringTable.GetString(14766));
            sb.Append(StringTable.StringTable.GetString(14800));
            sb.Append(StringTable.StringTable.GetString(14838));
            sb.Append(StringTable.StringTable.GetString(14876));
            sb.Append(StringTable.StringTable.GetString(14914));
            sb.Append(StringTable.StringTable.GetString(14948));
            sb.Append(StringTable.StringTable.GetString(14986));
            sb.Append(StringTable.StringTable.GetString(15020));
            sb.Append(StringTable.StringTable.GetString(15058));
            sb.Append(StringTable.StringTable.GetString(15092));
            sb.Append(StringTable.StringTable.GetString(15130));
            sb.Append(StringTable.StringTable.GetString(15164));
            sb.Append(StringTable.StringTable.GetString(15202));
            sb.Append(StringTable.StringTable.GetString(15236));
            sb.Append(StringTable.StringTable.GetString(15274));
            sb.Append(StringTable.StringTable.GetString(15308));
            sb.Append(StringTable.StringTable.GetString(15346));
            sb.Append(StringTable.StringTable.GetString(15380));
            sb.Append(StringTable.StringTable.GetString(15418));
            sb.Append(StringTable.StringTable.GetString(15452));
            sb.Append(StringTable.StringTable.GetString(15490));
            sb.Append(StringTable.StringTable.GetString(15524));
            sb.Append(StringTable.StringTable.GetString(15566));
            sb.Append(StringTable.StringTable.GetString(15604));
            sb.Append(StringTable.StringTable.GetString(15642));
            sb.Append(StringTable.StringTable.GetString(15680));
            sb.Append(StringTable.StringTable.GetString(15714));
            sb.Append(StringTable.StringTable.GetString(15752));
            sb.Append(StringTable.StringTable.GetString(15786));
            sb.Append(StringTable.StringTable.GetString(15824));
            sb.Append(StringTable.StringTable.GetString(15858));
            sb.Append(StringTable.StringTable.GetString(15896));
            sb.Append(StringTable.StringTable.GetString(15930));
            sb.Append(StringTable.StringTable.GetString(15968));
            sb.Append(StringTable.StringTable.GetString(16002));
            sb.Append(StringTable.StringTable.GetString(16040));
            sb.Append(StringTable.StringTable.GetString(16074));
            sb.Append(StringTable.StringTable.GetString(16112));
            sb.Append(StringTable.StringTable.GetString(16146));
            sb.Append(StringTable.StringTable.GetString(16184));
            sb.Append(StringTable.StringTable.GetString(16218));
            sb.Append(StringTable.StringTable.GetString(16256));
            sb.Append(StringTable.StringTable.GetString(16290));
            sb.Append(StringTable.StringTable.GetString(16332));
            sb.Append(StringTable.StringTable.GetString(16370));
            sb.Append(StringTable.StringTable.GetString(16408));
            sb.Append(StringTable.StringTable.GetString(16446));
            sb.Append(StringTable.StringTable.GetString(16480));
            sb.Append(StringTable.StringTable.GetString(16518));
            sb.Append(StringTable.StringTable.GetString(16552));
            sb.Append(StringTable.StringTable.GetString(16590));
            sb.Append(StringTable.StringTable.GetString(16624));
            sb.Append(StringTable.StringTable.GetString(16662));
            sb.Append(StringTable.StringTable.GetString(16696));
            sb.Append(StringTable.StringTable.GetString(16734));
            sb.Append(StringTable.StringTable.GetString(16768));
            sb.Append(StringTable.StringTable.GetString(16806));
            sb.Append(StringTable.StringTable.GetString(16840));
            sb.Append(StringTable.StringTable.GetString(16878));
            sb.Append(StringTable.StringTable.GetString(16912));
            sb.Append(StringTable.StringTable.GetString(16950));
            sb.Append(StringTable.StringTable.GetString(16984));
            sb.Append(StringTable.StringTable.GetString(17022));
            sb.Append(StringTable.StringTable.GetString(17056));
            sb.Append(StringTable.StringTable.GetString(17098));
            sb.Append(StringTable.StringTable.GetString(17136));
            sb.Append(StringTable.StringTable.GetString(17208));
            sb.Append(StringTable.StringTable.GetString(17268));
            //第1部分
            sb.Append(StringTable.StringTable.GetString(2888));
            // Drops the last character of the fragment just appended, as the column builders do
            // with their trailing separator.
            sb.Remove(sb.Length - 1, 1);
            //增加查询条件部分语句
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, para);
            // The filter's parameters are already in the list at this point, and the four fixed
            // parameters below are added after them.
            sb.Append(StringTable.StringTable.GetString(2182));
            // Two parameters are bound to 0 and one to an empty string, under names taken from the
            // string table; the text built above must refer to these same names.
            para.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(9390),
                Value = 0,
            });
            para.Add(new SQLiteParameter
            { 
                ParameterName = StringTable.StringTable.GetString(9424),
                Value = 0,
            });
           para.Add(new SQLiteParameter
           {
                ParameterName = StringTable.StringTable.GetString(9480), 
                Value = String.Empty,
            });
            // The fourth parameter takes its value from MyTools.CurrentDateTime(), read once when
            // the command is built, not when it is run. A command built and run later carries the
            // earlier value.
            para.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(2288),
                Value = MyTools.CurrentDateTime(),
            });

            // As in the other builders, the command is returned unexecuted and tied to aConn.
            DbCommand sc1 = new SQLiteCommand();
            sc1.Connection = aConn;
            sc1.CommandText = sb.ToString();

            sc1.Parameters.AddRange(para.ToArray());

            return sc1;
        }

        /// <summary>
        /// Restores the single row chosen by aUuid, with the same fixed text and parameters as the
        /// filter-list overload plus the uuid filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
         public DbCommand GetRestoreCommand(DbConnection aConn,long aUuid)
        {
            var sb = new StringBuilder();
             var para = new List<SQLiteParameter>();
            //字段部分
            sb.Append(StringTable.StringTable.GetString(2478) + JW_Guides.TableName + StringTable.StringTable.GetString(2496));
            // Same fragment sequence as the filter-list restore overload; both copies must stay in
            // step.
            sb.Append(StringTable.StringTable.GetString(14740));
            sb.Append(StringTable.StringTable.GetString(14766));
            sb.Append(StringTable.StringTable.GetString(14800));
            sb.Append(StringTable.StringTable.GetString(14838));
            sb.Append(StringTable.StringTable.GetString(14876));
            sb.Append(StringTable.StringTable.GetString(14914));
            sb.Append(StringTable.StringTable.GetString(14948));
            sb.Append(StringTable.StringTable.GetString(14986));
            sb.Append(StringTable.StringTable.GetString(15020));
            sb.Append(StringTable.StringTable.GetString(15058));
            sb.Append(StringTable.StringTable.GetString(15092));
            sb.Append(StringTable.StringTable.GetString(15130));
            sb.Append(StringTable.StringTable.GetString(15164));
            sb.Append(StringTable.StringTable.GetString(15202));
            sb.Append(StringTable.StringTable.GetString(15236));
            sb.Append(StringTable.StringTable.GetString(15274));
            sb.Append(StringTable.StringTable.GetString(15308));
            sb.Append(StringTable.StringTable.GetString(15346));
            sb.Append(StringTable.StringTable.GetString(15380));
            sb.Append(StringTable.StringTable.GetString(15418));
            sb.Append(StringTable.StringTable.GetString(15452));
            sb.Append(StringTable.StringTable.GetString(15490));
            sb.Append(StringTable.StringTable.GetString(15524));
            sb.Append(StringTable.StringTable.GetString(15566));
            sb.Append(StringTable.StringTable.GetString(15604));
            sb.Append(StringTable.StringTable.GetString(15642));
            sb.Append(StringTable.StringTable.GetString(15680));
            sb.Append(StringTable.StringTable.GetString(15714));
            sb.Append(StringTable.StringTable.GetString(15752));
            sb.Append(StringTable.StringTable.GetString(15786));
            sb.Append(StringTable.StringTable.GetString(15824));
            sb.Append(StringTable.StringTable.GetString(15858));
            sb.Append(StringTable.StringTable.GetString(15896));
            sb.Append(StringTable.StringTable.GetString(15930));
            sb.Append(StringTable.StringTable.GetString(15968));
            sb.Append(StringTable.StringTable.GetString(16002));
            sb.Append(StringTable.StringTable.GetString(16040));
            sb.Append(StringTable.StringTable.GetString(16074));
            sb.Append(StringTable.StringTable.GetString(16112));
            sb.Append(StringTable.StringTable.GetString(16146));
            sb.Append(StringTable.StringTable.GetString(16184));
            sb.Append(StringTable.StringTable.GetString(16218));
            sb.Append(StringTable.StringTable.GetString(16256));
            sb.Append(StringTable.StringTable.GetString(16290));
            sb.Append(StringTable.StringTable.GetString(16332));
            sb.Append(StringTable.StringTable.GetString(16370));
            sb.Append(StringTable.StringTable.GetString(16408));
            sb.Append(StringTable.StringTable.GetString(16446));
            sb.Append(StringTable.StringTable.GetString(16480));
            sb.Append(StringTable.StringTable.GetString(16518));
            sb.Append(StringTable.StringTable.GetString(16552));
            sb.Append(StringTable.StringTable.GetString(16590));
            sb.Append(StringTable.StringTable.GetString(16624));
            sb.Append(StringTable.StringTable.GetString(16662));
            sb.Append(StringTable.StringTable.GetString(16696));
            sb.Append(StringTable.StringTable.GetString(16734));
            sb.Append(StringTable.StringTable.GetString(16768));
            sb.Append(StringTable.StringTable.GetString(16806));
            sb.Append(StringTable.StringTable.GetString(16840));
            sb.Append(StringTable.StringTable.GetString(16878));
            sb.Append(StringTable.StringTable.GetString(16912));
            sb.Append(StringTable.StringTable.GetString(16950));
            sb.Append(StringTable.StringTable.GetString(16984));
            sb.Append(StringTable.StringTable.GetString(17022));
            sb.Append(StringTable.StringTable.GetString(17056));
            sb.Append(StringTable.StringTable.GetString(17098));
            sb.Append(StringTable.StringTable.GetString(17136));
            sb.Append(StringTable.StringTable.GetString(17208));
            sb.Append(StringTable.StringTable.GetString(17268));
            //第1部分
            sb.Append(StringTable.StringTable.GetString(2888));
            // Trims the final character of the last fragment, before the uuid filter is appended.
            sb.Remove(sb.Length - 1, 1);

            //增加查询条件部分语句
            sb.Append(StringTable.StringTable.GetString(5696));
            // The closing fragment follows the uuid filter, so the uuid parameter added below is
            // the only bound value besides the four fixed ones.
            sb.Append(StringTable.StringTable.GetString(2182));
            para.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(9390),
                Value = 0,
            });
            para.Add(new SQLiteParameter
            { 
                ParameterName = StringTable.StringTable.GetString(9424),
                Value = 0,
            });
           para.Add(new SQLiteParameter
           {
                ParameterName = StringTable.StringTable.GetString(9480), 
                Value = String.Empty,
            });
            para.Add(new SQLiteParameter
            {
                ParameterName = StringTable.StringTable.GetString(2288),
                Value = MyTools.CurrentDateTime(),
            });
            // Binds aUuid under the same name used by the uuid update overload, matching the
            // shared filter fragment.
            para.Add(new SQLiteParameter
            {
                 ParameterName = StringTable.StringTable.GetString(5738),
                Value = aUuid,
            });

            // The five parameters are attached together once the command text is complete.
            DbCommand sc1 = new SQLiteCommand();
            sc1.Connection = aConn;
            sc1.CommandText = sb.ToString();

            sc1.Parameters.AddRange(para.ToArray());

            return sc1;
        }
    }
}
