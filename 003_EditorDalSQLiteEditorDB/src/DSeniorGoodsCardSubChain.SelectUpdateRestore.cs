/*
 * Builds SQLite commands that select, update or restore rows of the JW_SeniorGoodsCardSubChain
 * table, and returns them without running them. Each method writes SQL text into a StringBuilder,
 * gathers its parameters in a list, and then attaches both to a new SQLiteCommand on the caller's
 * connection. Overloads that take a SqlWhere list pass the filter to Sql.SqlClauseBuilder, which
 * appends text to the builder and parameters to the list. The Uuid overloads write a fixed Uuid
 * filter instead. Nothing is shared between calls, so each call starts from a fresh builder and
 * list.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorGoodsCardSubChain : Editor.DalSQLite.Basic.DBasic, ISeniorGoodsCardSubChain
    {
        /// <summary>
        /// The JIT will not inline this method, so it keeps its own stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, 
            List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // The builder holds the SQL text and the list holds the bound values; both are local,
            // so each returned command is independent.
            System.Text.StringBuilder wSb = new System.Text.StringBuilder();
            List<SQLiteParameter> wParameters = new List<SQLiteParameter>();

            //设置the SELECT  
            wSb.Append("SELECT ");

            // A null or empty column list selects every column, qualified by the table name, for
            // example "SELECT JW_SeniorGoodsCardSubChain.* ".
            if (aColumns == null || aColumns.Length == 0)
                wSb.Append(JW_SeniorGoodsCardSubChain.TableName + ".* ");
            else
            {
                foreach (SqlColumn wColumn in aColumns)
                {
                    // A column with no table name is written bare; otherwise it is written as
                    // Table.Column.
                    if (string.IsNullOrEmpty(wColumn.TableName))
                        wSb.Append(wColumn.ColumnName + ",");
                    else
                        wSb.Append(wColumn.TableName + "." + wColumn.ColumnName + ",");
                }

                // Each column is followed by a comma, so the last one is removed here. For
                // example, Uuid (no table) and T.Name become "SELECT Uuid,T.Name".
                wSb.Remove(wSb.Length - 1, 1);
            }
            // The leading space keeps FROM apart from the column list, whose trailing comma has
            // already been removed.
            wSb.Append(" FROM " + JW_SeniorGoodsCardSubChain.TableName + " ");
            //setup the WHERE  
            Sql.SqlClauseBuilder.AppendWhere(wSb, aWhere, wParameters);
            //setup the GROUP BY  
            Sql.SqlClauseBuilder.AppendGroupBy(wSb, aGroups);
            //setup the ORDER BY  
            Sql.SqlClauseBuilder.AppendOrderBy(wSb, aSorts);
            // The semicolon ends the single statement after any WHERE, GROUP BY and ORDER BY text
            // has been appended.
            wSb.Append(";");

            // The command is not run or disposed here, so the caller owns it and must dispose it.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = wSb.ToString();
            // Only the parameters added by the WHERE builder are attached, so a SELECT without
            // filters has none.
            cmd.Parameters.AddRange(wParameters.ToArray());
            return cmd;
        }

        /// <summary>
        /// The JIT will not inline this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns to set, the method returns a command whose text is only ";". The
            // cast throws InvalidCastException if aConn is not an SQLiteConnection.
            if (aColumns == null || aColumns.Length == 0) return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };

            System.Text.StringBuilder wSb = new System.Text.StringBuilder();
            List<SQLiteParameter> wParameters = new List<SQLiteParameter>();

            //设置the UPDATE
            wSb.Append("UPDATE " + JW_SeniorGoodsCardSubChain.TableName + " set ");

            // Each name is used both as the column and as the parameter name, so "Memo1" becomes
            // "Memo1=@Memo1,".
            foreach (string wcolumn in aColumns)
            {
                // The values for these @column parameters are not added here, so the caller must
                // add one parameter per name before it runs the command.
                wSb.Append(wcolumn + "=@" + wcolumn + ",");
            }

            // This drops the trailing comma left by the loop. For example, "set A=@A,B=@B,"
            // becomes "set A=@A,B=@B".
            wSb.Remove(wSb.Length - 1, 1);
            //设置the WHERE
            Sql.SqlClauseBuilder.AppendWhere(wSb, aWhere, wParameters);
            wSb.Append(";");

            // The returned command holds only the WHERE parameters until the caller adds the
            // column values.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = wSb.ToString();
            cmd.Parameters.AddRange(wParameters.ToArray());
            return cmd;
        }

        /// <summary>
        /// The JIT will not inline this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // This is the same empty-column shortcut as the SqlWhere overload, so it also needs an
            // SQLiteConnection.
            if (aColumns == null || aColumns.Length == 0) return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };

            System.Text.StringBuilder wSb = new System.Text.StringBuilder();
            List<SQLiteParameter> wParameters = new List<SQLiteParameter>();

            //设置the UPDATE
            wSb.Append("UPDATE " + JW_SeniorGoodsCardSubChain.TableName + " set ");

            foreach (string wcolumn in aColumns)
            {
                wSb.Append(wcolumn + "=@" + wcolumn + ",");
            }

            // This removes the last comma before the fixed Uuid filter is appended.
            wSb.Remove(wSb.Length - 1, 1);
            // The leading space separates the filter from the last assignment, since the comma
            // removed just before left no space.
            wSb.Append(" where Uuid=@Uuid ");
            //设置the WHERE
            wSb.Append(";");
            // @Uuid is the only parameter bound here; the caller must still add the @column
            // values.
            wParameters.Add(new SQLiteParameter("@Uuid", aUuid));

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = wSb.ToString();
            cmd.Parameters.AddRange(wParameters.ToArray());
            return cmd;
        }

        /// <summary>
        /// The JIT will not inline this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            System.Text.StringBuilder wSb = new System.Text.StringBuilder();
            List<SQLiteParameter> wParameters = new List<SQLiteParameter>();

            //设置the UPDATE
            wSb.Append("UPDATE " + JW_SeniorGoodsCardSubChain.TableName + " set ");

            // Every data, audit and log column is assigned from a parameter of the same name.
            wSb.Append("SubChainCode=@SubChainCode, ");
            wSb.Append("SubChainName=@SubChainName, ");
            wSb.Append("SubChainFullName=@SubChainFullName, ");
            wSb.Append("SubChainShortName=@SubChainShortName, ");
            wSb.Append("Memo1=@Memo1, ");
            wSb.Append("Memo2=@Memo2, ");
            wSb.Append("Memo3=@Memo3, ");

            wSb.Append("RowVersionFlu=@RowVersionFlu, ");
            wSb.Append("CreatedBy=@CreatedBy, ");
            wSb.Append("CreatedByName=@CreatedByName, ");
            wSb.Append("CreatedTime=@CreatedTime, ");
            wSb.Append("UpdatedBy=@UpdatedBy, ");
            wSb.Append("UpdatedByName=@UpdatedByName, ");
            wSb.Append("UpdatedTime=@UpdatedTime, ");
            wSb.Append("DeletedFlag=@DeletedFlag, ");
            wSb.Append("DeletedBy=@DeletedBy, ");
            wSb.Append("DeletedByName=@DeletedByName, ");
            wSb.Append("DeletedTime=@DeletedTime, ");
            wSb.Append("DeletedUpdatedFlag=@DeletedUpdatedFlag, ");
            wSb.Append("DeletedUpdatedBy=@DeletedUpdatedBy, ");
            wSb.Append("DeletedUpdatedByName=@DeletedUpdatedByName, ");
            wSb.Append("DeletedUpdatedTime=@DeletedUpdatedTime, ");

            wSb.Append("LogBillNumber=@LogBillNumber, ");
            wSb.Append("LogBillName=@LogBillName, ");
            wSb.Append("LogBillType=@LogBillType, ");
            wSb.Append("BusinessObj=@BusinessObj, ");
            wSb.Append("BusinessMemo=@BusinessMemo, ");
            wSb.Append("BusinessLastState=@BusinessLastState, ");
            wSb.Append("BusinessCurrentState=@BusinessCurrentState ");

            // The last assignment ends with a space rather than a comma, so this removes that
            // space.
            wSb.Remove(wSb.Length - 1, 1);
            //设置the WHERE
            Sql.SqlClauseBuilder.AppendWhere(wSb, aWhere, wParameters);
            wSb.Append(";");

            // The cast to object picks the constructor that takes a value. A plain literal 0
            // converts to the DbType enum and would pick the constructor that sets the type
            // instead.
            wParameters.Add(new SQLiteParameter("@DeletedFlag", (object)0));
            wParameters.Add(new SQLiteParameter("@DeletedUpdatedFlag", (object)0));
            wParameters.Add(new SQLiteParameter("@DeletedUpdatedBy", string.Empty));
            // The timestamp is taken when the command is built, not when it runs. These four are
            // the only assignment values fixed here; the other @names in the SET list come from
            // the caller.
            wParameters.Add(new SQLiteParameter("@DeletedUpdatedTime", Pro.Common.MyTools.CurrentDateTime()));

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = wSb.ToString();
            cmd.Parameters.AddRange(wParameters.ToArray());
            return cmd;
        }

        /// <summary>
        /// The JIT will not inline this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            System.Text.StringBuilder wSb = new System.Text.StringBuilder();
            List<SQLiteParameter> wParameters = new List<SQLiteParameter>();

            //设置the UPDATE
            wSb.Append("UPDATE " + JW_SeniorGoodsCardSubChain.TableName + " set ");

            wSb.Append("SubChainCode=@SubChainCode, ");
            wSb.Append("SubChainName=@SubChainName, ");
            wSb.Append("SubChainFullName=@SubChainFullName, ");
            wSb.Append("SubChainShortName=@SubChainShortName, ");
            wSb.Append("Memo1=@Memo1, ");
            wSb.Append("Memo2=@Memo2, ");
            wSb.Append("Memo3=@Memo3, ");

            wSb.Append("RowVersionFlu=@RowVersionFlu, ");
            wSb.Append("CreatedBy=@CreatedBy, ");
            wSb.Append("CreatedByName=@CreatedByName, ");
            wSb.Append("CreatedTime=@CreatedTime, ");
            wSb.Append("UpdatedBy=@UpdatedBy, ");
            wSb.Append("UpdatedByName=@UpdatedByName, ");
            wSb.Append("UpdatedTime=@UpdatedTime, ");
            wSb.Append("DeletedFlag=@DeletedFlag, ");
            wSb.Append("DeletedBy=@DeletedBy, ");
            wSb.Append("DeletedByName=@DeletedByName, ");
            wSb.Append("DeletedTime=@DeletedTime, ");
            wSb.Append("DeletedUpdatedFlag=@DeletedUpdatedFlag, ");
            wSb.Append("DeletedUpdatedBy=@DeletedUpdatedBy, ");
            wSb.Append("DeletedUpdatedByName=@DeletedUpdatedByName, ");
            wSb.Append("DeletedUpdatedTime=@DeletedUpdatedTime, ");

            wSb.Append("LogBillNumber=@LogBillNumber, ");
            wSb.Append("LogBillName=@LogBillName, ");
            wSb.Append("LogBillType=@LogBillType, ");
            wSb.Append("BusinessObj=@BusinessObj, ");
            wSb.Append("BusinessMemo=@BusinessMemo, ");
            wSb.Append("BusinessLastState=@BusinessLastState, ");
            wSb.Append("BusinessCurrentState=@BusinessCurrentState ");

            wSb.Remove(wSb.Length - 1, 1);
            // This removes the trailing space and appends the Uuid filter, which has its own
            // leading space.
            wSb.Append(" where Uuid=@Uuid ");
            //设置the WHERE
            wSb.Append(";");

            // The flag, user and time values match the SqlWhere overload, but here the list has no
            // WHERE parameters added before them.
            wParameters.Add(new SQLiteParameter("@DeletedFlag", (object)0));
            wParameters.Add(new SQLiteParameter("@DeletedUpdatedFlag", (object)0));
            wParameters.Add(new SQLiteParameter("@DeletedUpdatedBy", string.Empty));
            wParameters.Add(new SQLiteParameter("@DeletedUpdatedTime", Pro.Common.MyTools.CurrentDateTime()));
            // Because @Uuid is added last, the list holds five parameters before the caller adds
            // any of the rest.
            wParameters.Add(new SQLiteParameter("@Uuid", aUuid));

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = wSb.ToString();
            cmd.Parameters.AddRange(wParameters.ToArray());
            return cmd;
        }
    }
}
