/*
 * Builds SQLite commands for the single table named by JW_SeniorIos.TableName: a whole-row
 * REPLACE, a SELECT with an optional column list, and two UPDATE forms, one filtered by conditions
 * and one by UUID. Each method casts the given connection to SQLiteConnection, so any other
 * DbConnection type throws InvalidCastException. The filter, grouping and sort text and the
 * filter's parameters come from Sql.SqlClauseBuilder, which fills a local parameter list that is
 * then attached to the command. Commands are only built here and never executed, and values for
 * the column placeholders are left for the caller to add.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorIos : DBasic, ISeniorIos
    {
        
        /// <summary>
        /// 替换标的
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // SQLite's REPLACE INTO deletes any existing row that conflicts on a unique constraint
            // and then inserts the new one. Because of that, a matching row is overwritten as a
            // whole and every listed column must be given a value.
            var aSb = new StringBuilder();
            aSb.Append("REPLACE INTO " + JW_SeniorIos.TableName + " (");
            aSb.Append("UUID");           //long
            aSb.Append(",EntID");         //long
            aSb.Append(",CreaterID");     //long
            aSb.Append(",CreateTime");    //DateTime
            aSb.Append(",UpdaterID");     //long
            aSb.Append(",UpdateTime");    //DateTime
            aSb.Append(",StateCode");     //string
            aSb.Append(",IsSystem");      //bool
            aSb.Append(",IsHistory");     //bool
            aSb.Append(",IsCanDel");      //bool
            aSb.Append(",IsCanEdit");     //bool
            aSb.Append(",CheckID");       //long
            aSb.Append(",CheckTime");     //DateTime
            aSb.Append(",MStatement");    //string
            aSb.Append(",KWaer");         //string
            aSb.Append(",EEps");          //string
            aSb.Append(",UMac");          //string
            aSb.Append(",XFhqK");         //string
            aSb.Append(",DiSJ");          //string
            aSb.Append(",IXcd");          //string
            aSb.Append(",IYhX");          //string
            aSb.Append(",EEbha");         //string
            aSb.Append(",WCLG");          //long
            aSb.Append(",SqNN");          //long
            aSb.Append(",NaBJ");          //string
            aSb.Append(",CXxm");          //string
            aSb.Append(",MR8o");          //string
            aSb.Append(",NHFt");          //string
            aSb.Append(",L0nP");          //bool
            aSb.Append(",JLEw");          //string
            aSb.Append(",XJ5y");          //string
            aSb.Append(",OT10");          //string
            aSb.Append(",RCkU");          //string
            aSb.Append(",DXmg");          //string
            aSb.Append(",YQTz");          //string
            aSb.Append(",UuZu");          //string
            aSb.Append(",BiXv");          //string
            aSb.Append(",Position");      //int
            // The 38 placeholders here must match the 38 column names above in both count and
            // order. Adding a column therefore needs an entry in both places.
            aSb.Append(") VALUES (@UUID,@EntID,@CreaterID,@CreateTime,@UpdaterID,@UpdateTime,@StateCode,@IsSystem,@IsHistory,@IsCanDel,@IsCanEdit,@CheckID,@CheckTime,@MStatement,@KWaer,@EEps,@UMac,@XFhqK,@DiSJ,@IXcd,@IYhX,@EEbha,@WCLG,@SqNN,@NaBJ,@CXxm,@MR8o,@NHFt,@L0nP,@JLEw,@XJ5y,@OT10,@RCkU,@DXmg,@YQTz,@UuZu,@BiXv,@Position)");
            aSb.Append(";");
            // No parameters are attached to this command. Before it runs, the caller must add one
            // parameter for each placeholder, named after its column.
            var aCmd = new SQLiteCommand()
            {
                Connection = (SQLiteConnection)aConn,
                CommandText = aSb.ToString()
            };

            return aCmd;
        }

        /// <summary>
        /// 采集标的
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var aSb = new StringBuilder();
            var aParameterList = new List<SQLiteParameter>();
            
            aSb.Append("SELECT ");
            // A null or empty column list selects every column, written as the table name followed
            // by ".*".
            if (aColumns == null || aColumns.Length == 0)
            {
                aSb.Append(JW_SeniorIos.TableName + ".* ");
            }
            else
            {
                foreach (var aColumn in aColumns)
                {
                    // A column with no table name is written bare. For example, {TableName="T",
                    // ColumnName="A"} and {ColumnName="B"} produce "SELECT T.A,B FROM ...".
                    if (string.IsNullOrEmpty(aColumn.TableName))
                    {
                        aSb.Append(aColumn.ColumnName + ",");
                    }
                    else
                    {
                        aSb.Append(aColumn.TableName + "." + aColumn.ColumnName + ",");
                    }
                }

                // Removes the comma left after the last column. The else branch only runs with at
                // least one column, so the builder is never empty at this point.
                aSb.Remove(aSb.Length - 1, 1);
            }

            aSb.Append(" FROM " + JW_SeniorIos.TableName + " ");
            // Filter, group and sort clauses are appended in this fixed order, so the generated
            // text places GROUP BY before ORDER BY whenever both lists are given.
            Sql.SqlClauseBuilder.AppendWhere(aSb, aWhere, aParameterList);
            Sql.SqlClauseBuilder.AppendGroupBy(aSb, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(aSb, aSorts);
            aSb.Append(";");
            var aCmd = new SQLiteCommand()
            {
                Connection = (SQLiteConnection)aConn,
                CommandText = aSb.ToString(),
            };

            // The parameters collected while the filter was built go onto the command, and their
            // names line up with the placeholders in that clause.
            aCmd.Parameters.AddRange(aParameterList.ToArray());
            return aCmd;
        }
        
        /// <summary>
        /// 更新标的
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns to set, the method returns a command whose text is just ";". It
            // holds no UPDATE statement and carries no parameters.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };
            }

            var aSb = new StringBuilder();
            var aParameterList = new List<SQLiteParameter>();
            
            aSb.Append("UPDATE " + JW_SeniorIos.TableName + " SET ");
            foreach (var aColumn in aColumns)
            {
                // Each column name is used both as the target and as the parameter name. For
                // example, columns "A" and "B" give "SET A=@A,B=@B". Names are pasted into the SQL
                // text exactly as given, and the parameters for their values are not added here.
                aSb.Append(aColumn + "=@" + aColumn + ",");
            }
            // Removes the trailing comma after the last assignment. The guard above ensures at
            // least one assignment was written.
            aSb.Remove(aSb.Length - 1, 1);
            // The filter and its parameters are appended after the SET list, so the filter's
            // parameters sit on the command next to the caller's column parameters.
            Sql.SqlClauseBuilder.AppendWhere(aSb, aWhere, aParameterList);
            aSb.Append(";");

            var aCmd = new SQLiteCommand()
            {
                Connection = (SQLiteConnection)aConn,
                CommandText = aSb.ToString(),
            };

            aCmd.Parameters.AddRange(aParameterList.ToArray());
            return aCmd;
        }

        /// <summary>
        /// 更新标的
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // As in the other overload, an empty column list gives a command whose text is only
            // ";".
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                };
            }

            var aSb = new StringBuilder();
            var aParameterList = new List<SQLiteParameter>();
            
            aSb.Append("UPDATE " + JW_SeniorIos.TableName + " SET ");
            foreach (var aColumn in aColumns)
            {
                aSb.Append(aColumn + "=@" + aColumn + ",");
            }
            aSb.Remove(aSb.Length - 1, 1);
            // Restricts the update to the row whose key matches, so a UUID with no matching row
            // changes nothing.
            aSb.Append(" WHERE UUID=@UUID;");
            // Only the key parameter is attached here. The caller supplies one value for each
            // "@column" in the SET list.
            aParameterList.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUuid });
            var aCmd = new SQLiteCommand()
            {
                Connection = (SQLiteConnection)aConn,
                CommandText = aSb.ToString(),
            };

            aCmd.Parameters.AddRange(aParameterList.ToArray());
            return aCmd;
        }
		
    }
}
