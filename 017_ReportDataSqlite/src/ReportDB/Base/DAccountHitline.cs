/*
 * Builds SQLite commands and query-description objects for the account hitline table. Callers
 * first get SqlWhere, SqlSort, SqlGroup and SqlColumn values from the helper methods here, all
 * bound to the same table name. They then pass these to the select, delete or update builders,
 * where SqlClauseBuilder turns them into clause text plus SQLiteParameter objects. Insert and
 * replace commands are returned without parameters, so SetParameter must fill @accountID, @quota
 * and @time from a model before execution. The command builders only attach the command to the
 * given connection and never run it; GetMax is the one method that executes a query.
 */
using Pro.Common;
using Report.DataInterface.ReportDB.Basic;
using Report.DataSqlite.Base;
using Report.Model.MHitline;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using SqlClauseBuilders;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using System.Runtime.CompilerServices;

namespace Report.DataSqlite.ReportDB.Base
{
    /// <summary>
    /// 账号行情记录的数据访问
    /// </summary>
    public class DAccountHitline : DBasic, IAccountHitline
    {
        /// <summary>表名</summary>
        private readonly string jTableName;

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder strCmd = new StringBuilder();
            // The WHERE clause and its parameters come from AppendWhereClause, which writes its
            // own " where " and fills cParams as it goes.
            strCmd.Append(@"DELETE FROM " + MAccountHitline.TableName + @" ");
            List<SQLiteParameter> cParams = new List<SQLiteParameter>();
            // Parameters created for the conditions are collected in cParams and attached to the
            // command afterwards, so the placeholder names in the text and the parameter objects
            // stay in step.
            SqlClauseBuilder.AppendWhereClause(strCmd, aWhere, cParams);
            strCmd.Append(@";");
            // The connection is cast with "as", so a DbConnection that is not an SQLiteConnection
            // leaves the command with a null Connection instead of throwing here.
            var command = new SQLiteCommand()
            {
                Connection = aConn as SQLiteConnection,
                CommandText = strCmd.ToString()
            };
            // Attaching the parameters after the command exists moves every value built by the
            // where clause onto the command in one step.
            command.Parameters.AddRange(cParams.ToArray());
            return command;
        }

        /// <summary>
        /// 根据主键删除数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder strCmd = new StringBuilder();
            strCmd.Append(@"DELETE FROM " + MAccountHitline.TableName + @" WHERE ");
            List<SQLiteParameter> cParams = new List<SQLiteParameter>();
            // The key value is never written into the SQL text; it travels only through the @uuid
            // parameter added below.
            strCmd.Append(@"UUID = @uuid");
            strCmd.Append(@";");
            // The parameter name must match the placeholder in the text exactly, including the @
            // prefix, or SQLite has no value to bind.
            cParams.Add(new SQLiteParameter { ParameterName = "@uuid", Value = aUuid });
            var command = new SQLiteCommand()
            {
                Connection = aConn as SQLiteConnection,
                CommandText = strCmd.ToString()
            };
            command.Parameters.AddRange(cParams.ToArray());
            return command;
        }

        /// <summary>
        /// 插入SQL语句
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder strCmd = new StringBuilder();
            // Each SQL "--" comment in this verbatim string runs only to the end of its line. That
            // is why every following column starts on a new line. Joining these lines would
            // comment out the remaining column names and the closing parenthesis.
            strCmd.Append(@"INSERT INTO " + MAccountHitline.TableName + @" (ACCOUNT_ID--账号主键
                                                                                ,QUOTA--行情
                                                                                ,TIME--时间");
            // The placeholder order follows the column list: ACCOUNT_ID takes @accountID, QUOTA
            // takes @quota and TIME takes @time.
            strCmd.Append(@") VALUES (@accountID
                                    , @quota
                                    , @time");
            strCmd.Append(@");");

            // No parameters are added here. The caller must call SetParameter(command, model)
            // before execution so the three placeholders have values.
            DbCommand command = new SQLiteCommand()
            {
                Connection = aConn as SQLiteConnection,
                CommandText = strCmd.ToString()
            };
            return command;
        }

        /// <summary>
        /// 插入或者替换命令
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder strCmd = new StringBuilder();
            // REPLACE INTO is SQLite's shorthand for INSERT OR REPLACE, so a row that conflicts
            // with a unique key is deleted and the new one inserted. The column lines are split
            // for the same "--" comment reason as in the insert command.
            strCmd.Append(@"REPLACE INTO " + MAccountHitline.TableName + @" (ACCOUNT_ID--账号主键
                                                                                    ,QUOTA--行情
                                                                                    ,TIME--时间");
            strCmd.Append(@") VALUES (@accountID
                                    , @quota
                                    , @time");
            strCmd.Append(@");");

            // As with the insert command, the caller must fill @accountID, @quota and @time
            // through SetParameter before running this.
            DbCommand command = new SQLiteCommand()
            {
                Connection = aConn as SQLiteConnection,
                CommandText = strCmd.ToString()
            };
            return command;
        }

        /// <summary>
        /// 选择语句
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder strCmd = new StringBuilder();
            List<SQLiteParameter> cParams = new List<SQLiteParameter>();
            strCmd.Append(@"SELECT ");
            // A null or empty column list, which GetColumns returns when given no names, selects
            // every column of this table as "<table>.*".
            if (aColumns == null || aColumns.Length == 0)
            {
                strCmd.Append(MAccountHitline.TableName + @".* ");
            }
            else
            {
                foreach (var col in aColumns)
                {
                    // A column without a table name is written bare. One with a table name is
                    // qualified, so a column QUOTA with a table T becomes "T.QUOTA,".
                    if (String.IsNullOrEmpty(col.TableName))
                    {
                        strCmd.Append(col.ColumnName + @",");
                    }
                    else
                    {
                        strCmd.Append(col.TableName + @"." + col.ColumnName + @",");
                    }
                }
                // Each column was appended with a trailing comma, so the last character is
                // dropped. For example, "A,B," becomes "A,B".
                strCmd.Remove(strCmd.Length - 1, 1);
            }
            
            // The clauses are appended in the order WHERE, then GROUP BY, then ORDER BY, each by
            // the builder. Any parameters come only from the WHERE list.
            strCmd.Append(@" FROM " + MAccountHitline.TableName + @" ");
            SqlClauseBuilder.AppendWhereClause(strCmd, aWhere, cParams);
            SqlClauseBuilder.AppendGroupByClause(strCmd, aGroups);
            SqlClauseBuilder.AppendOrderByClause(strCmd, aSorts);
            strCmd.Append(@";");

            var command = new SQLiteCommand()
            {
                Connection = aConn as SQLiteConnection,
                CommandText = strCmd.ToString()
            };
            // Only the WHERE builder produces parameters. Group and sort columns go into the text
            // directly.
            command.Parameters.AddRange(cParams.ToArray());
            return command;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns to set, a command holding only ";" is returned, so there is no
            // statement and no row is changed.
            if (aColumns == null || aColumns.Length == 0)
            {
                var command = new SQLiteCommand()
                {
                    Connection = aConn as SQLiteConnection,
                    CommandText = ";"
                };
                return command;
            }
            else
            {
                StringBuilder strCmd = new StringBuilder();
                List<SQLiteParameter> cParams = new List<SQLiteParameter>();
                strCmd.Append(@"UPDATE " + MAccountHitline.TableName + @" SET ");
                foreach (string col in aColumns)
                {
                    // Each column is bound to a parameter named "@" plus the column text exactly
                    // as given. For example, QUOTA becomes "QUOTA=@QUOTA". The caller must add
                    // parameters under those same names.
                    strCmd.Append(col + @"=@" + col + @",");
                }
                // This drops the trailing comma of the last assignment, so "A=@A,B=@B," becomes
                // "A=@A,B=@B".
                strCmd.Remove(strCmd.Length - 1, 1);

                // No " WHERE " keyword is written before this call, as in the delete and select
                // commands. The clause text comes entirely from AppendWhereClause.
                SqlClauseBuilder.AppendWhereClause(strCmd, aWhere, cParams);

                strCmd.Append(@";");

                var command = new SQLiteCommand()
                {
                    Connection = aConn as SQLiteConnection,
                    CommandText = strCmd.ToString()
                };

                // Only the where-condition parameters are attached here. The values for the SET
                // placeholders still have to be added by the caller.
                command.Parameters.AddRange(cParams.ToArray());
                return command;
            }
        }

        /// <summary>
        /// 根据主键更新数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // As in the condition-based update, an empty column list yields a command containing
            // only ";".
            if (aColumns == null || aColumns.Length == 0)
            {
                var command = new SQLiteCommand()
                {
                    Connection = aConn as SQLiteConnection,
                    CommandText = ";"
                };
                return command;
            }
            else
            {
                StringBuilder strCmd = new StringBuilder();
                List<SQLiteParameter> cParams = new List<SQLiteParameter>();
                strCmd.Append(@"UPDATE " + MAccountHitline.TableName + @" SET ");
                foreach (string col in aColumns)
                {
                    // For example, the columns QUOTA and TIME produce "QUOTA=@QUOTA,TIME=@TIME,"
                    // before the last comma is removed.
                    strCmd.Append(col + @"=@" + col + @",");
                }
                strCmd.Remove(strCmd.Length - 1, 1);
                // The key condition is written directly here, so this overload never goes through
                // SqlClauseBuilder.
                strCmd.Append(@" WHERE ");
                strCmd.Append(@"UUID = @uuid");
                strCmd.Append(@";");
                // Only @uuid is attached. The SET parameters named after each column must be added
                // by the caller before execution.
                cParams.Add(new SQLiteParameter { ParameterName = "@uuid", Value = aUuid });
                var command = new SQLiteCommand()
                {
                    Connection = aConn as SQLiteConnection,
                    CommandText = strCmd.ToString()
                };

                command.Parameters.AddRange(cParams.ToArray());
                return command;
            }
        }

        /// <summary>
        /// 获取最大值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetMax(DbConnection aConn, string aColumn)
        {
            // The column name and table name are placed straight into the SQL text, not bound as
            // parameters. A column "TIME" gives "SELECT MAX(TIME) FROM <table>;".
            string strSql = String.Format(@"SELECT MAX({0}) FROM {1};", aColumn, jTableName);
            var objValue  = ExecuteScalar(aConn, strSql);
            // The single scalar result from ExecuteScalar is converted to a long by
            // MyConvert.ToLong.
            return MyConvert.ToLong(objValue);
        }

        /// <summary>
        /// 生成标签 "="
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Every condition helper passes jTableName, so the resulting SqlWhere refers to this
            // table's column.
            return GetWhere(jTableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
        }

        /// <summary>
        /// 生成标签 "&lt;&gt;"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(jTableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
        }

        /// <summary>
        /// 生成标签 "BETWEEN _ AND _"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // The two bounds are packed into a two-element array, lower first. The builder reads
            // them as the two operands of BETWEEN.
            long[] cValue = new long[] { aLeft, aRight };
            return GetWhere(jTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, cValue);
        }

        /// <summary>
        /// 生成标签 "BETWEEN _ AND _"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            // Strings are passed as-is, so the comparison follows SQLite's text ordering.
            string[] cValue = new string[] { aLeft, aRight };
            return GetWhere(jTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, cValue);
        }

        /// <summary>
        /// 生成标签 "BETWEEN _ AND _"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            int[] cValue = new int[] { aLeft, aRight };
            return GetWhere(jTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, cValue);
        }

        /// <summary>
        /// 生成标签 "BETWEEN _ AND _"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            double[] cValue = new double[] { aLeft, aRight };
            return GetWhere(jTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, cValue);
        }

        /// <summary>
        /// 生成标签 "BETWEEN _ AND _"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            string[] cValue = new string[] { SqlClauseBuilder.FormatDateTimeValue(aLeft), SqlClauseBuilder.FormatDateValue(aRight) };
            // The two bounds are first turned into strings by SqlClauseBuilder's formatters, and
            // only those strings are passed on.
            return GetWhere(jTableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, cValue);
        }

        /// <summary>
        /// 生成标签 "IN (_,_)"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            // The list is copied to an array for the condition. A null list throws at ToArray.
            return GetWhere(jTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// 生成标签 "IN (_,_)"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(jTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// 生成标签 "IN (_,_)"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(jTableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// 生成标签 "NOT IN (_,_)"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // NOT IN conditions take the same array form as the IN helpers. Only the search sign
            // differs.
            return GetWhere(jTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// 生成标签 "NOT IN (_,_)"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(jTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// 生成标签 "NOT IN (_,_)"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(jTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// 让用户自己定义头输入的数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // A custom condition has no column and no value. The whole condition text comes from
            // aTag.
            return GetWhere(jTableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        /// <summary>
        /// 生成标签 "LIKE %_%"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // The value is trimmed and wrapped in wildcards, so " ab " becomes "%ab%" and matches
            // any text containing "ab". A null aValue throws at Trim.
            string strValue = @"%" + aValue.Trim() + @"%";
            return GetWhere(jTableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, strValue);
        }

        /// <summary>
        /// 生成标签 "NOT EXISTS (_)"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // The subquery text for NOT EXISTS is passed as aTag with no value.
            return GetWhere(jTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        /// <summary>
        /// 生成标签 "NOT LIKE %_%"
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // This wraps the value the same way as GetWhereLike, so " ab " becomes "%ab%" and
            // excludes any text containing "ab".
            string strValue = @"%" + aValue.Trim() + @"%";
            return GetWhere(jTableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, strValue);
        }

        /// <summary>
        /// 生成排序标签
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // This overload is a shortcut for DBasic's GetSort that fills in this table's name.
            return GetSort(jTableName, aColumnName, aOrder);
        }

        /// <summary>
        /// 生成分组标签
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlGroup GetGroup(string aColumnName)
        {
            // This overload is a shortcut for DBasic's GetGroup that fills in this table's name.
            return GetGroup(jTableName, aColumnName);
        }

        /// <summary>
        /// 生成参数化查询对象
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Returning null instead of an empty array lets GetSelectCommand fall back to
            // selecting all columns.
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }
            List<SqlColumn> cColumn = new List<SqlColumn>();
            foreach (string column in aColumnName)
            {
                // Each name becomes a SqlColumn qualified with this table. GetSelectCommand later
                // writes it as "<table>.<name>".
                SqlColumn cSqlColumn = GetColumn(jTableName ,column);
                cColumn.Add(cSqlColumn);
            }
            return cColumn.ToArray();
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, MAccountHitline aData)
        {
            // This sets all three placeholders used by the insert and replace commands in one
            // call, reading each value from the model's getter.
            SetParameter(aComm, "@accountID", aData.GetAccountID());
            SetParameter(aComm, "@quota", aData.GetQuota());
            SetParameter(aComm, "@time", aData.GetTime());
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, MAccountHitline aModel, params string[] aColumns)
        {
            // The names passed here are matched against the parameter names including the "@"
            // prefix. Any name not listed below is skipped without error.
            foreach (var col in aColumns)
            {
                switch (col)
                {
                    // Only the exact strings "@accountID", "@quota" and "@time" match these cases.
                    // For example, "QUOTA" without the prefix sets nothing.
                    case "@accountID":
                        SetParameter(aComm, "@accountID", aModel.GetAccountID());
                        break;
                    case "@quota":
                        SetParameter(aComm, "@quota", aModel.GetQuota());
                        break;
                    case "@time":
                        SetParameter(aComm, "@time", aModel.GetTime());
                        break;
                }
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DAccountHitline()
        {
            // The table name is stored once at construction. The condition, sort, group, column
            // and GetMax helpers read it from this field, while the command builders use
            // MAccountHitline.TableName directly.
            jTableName = MAccountHitline.TableName;
        }
    }
}
