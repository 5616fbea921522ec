/*
 * Builds SQLite commands for the table named by JW_OnlineTabs.TableName, a row type with UUID,
 * NAME and IS_IMPORTANT columns. It also builds condition, sort, group and column objects tied to
 * that table, and binds an entity's values to commands. A typical query takes condition objects
 * from the GetWhere* methods, sort and group objects from GetSort/GetGroup, and a column list from
 * GetColumns, then passes them to GetSelectCommand. Insert, replace and column-list update
 * commands are returned with placeholders only, so the caller must bind values with one of the
 * SetParameter overloads before running them. Only GetMax executes anything here; every other
 * method returns an unexecuted DbCommand on the given connection.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.DalSQLite.Basic;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 在线表签 D 层，用于数据库交互
    /// </summary>
    public class DOnlineTabs : DBasic, IOnlineTabs
    {
        /// <summary>
        /// Table name used by GetMax and by every condition, sort, group and column builder. The
        /// command builders read JW_OnlineTabs.TableName directly, and the constructor gives both
        /// the same value, so changing one without the other would split them.
        /// </summary>
        readonly string TableAlias;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DOnlineTabs()
        {
            // Assigned once here and never changed afterwards, so it is the only state the
            // instance carries across calls.
            TableAlias = JW_OnlineTabs.TableName;
        }

        #region ProcData NPCDownLoad
        /// <summary>
        /// 获取删除数据语句
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aWhere">条件</param>
        /// <returns>SQL 语句对象</returns>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sql = new StringBuilder();
            // The trailing space keeps the table name apart from whatever clause AppendWhere
            // writes next.
            sql.Append("Delete From " + JW_OnlineTabs.TableName + " ");

            List<SQLiteParameter> paramSQL = new List<SQLiteParameter>();
            // AppendWhere writes both the condition text and the matching SQLiteParameter objects
            // into paramSQL, so the command text and its parameters always come from the same
            // call.
            SqlClauseBuilder.AppendWhere(sql, aWhere, paramSQL);

            sql.Append(";");

            DbCommand dbComm = new SQLiteCommand();
            dbComm.Connection = aConn;
            dbComm.CommandText = sql.ToString();
            // Parameters are added only after the text is complete, because AppendWhere is what
            // fills paramSQL.
            dbComm.Parameters.AddRange(paramSQL.ToArray());

            return dbComm;
        }

        /// <summary>
        /// 获取删除数据语句
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aUuid">UUID</param>
        /// <returns>SQL 语句对象</returns>
        public DbCommand GetDeleteCommand(DbConnection aConn, Int64 aUuid)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("Delete From " + JW_OnlineTabs.TableName + " ");

            List<SQLiteParameter> paramSQL = new List<SQLiteParameter>();
            // The placeholder @UUID must match the name held in JW_OnlineTabs.ParaUUID, which is
            // the name given to the parameter below.
            sql.Append(" Where UUID = @UUID ");
            sql.Append(";");

            // The value is bound at build time, so this command can be executed as soon as it is
            // returned, with no SetParameter call.
            paramSQL.Add(new SQLiteParameter
            {
                ParameterName = JW_OnlineTabs.ParaUUID,
                Value = aUuid
            });

            DbCommand dbComm = new SQLiteCommand();
            dbComm.Connection = aConn;
            dbComm.CommandText = sql.ToString();
            dbComm.Parameters.AddRange(paramSQL.ToArray());

            return dbComm;
        }

        /// <summary>
        /// 获取添加数据语句
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <returns>SQL 语句对象</returns>
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder sql = new StringBuilder();
            // Column order is UUID, NAME, IS_IMPORTANT, the same order as the placeholders that
            // follow.
            sql.Append("Insert into " + JW_OnlineTabs.TableName + "(");
            sql.Append("UUID,");
            sql.Append("NAME,");
            sql.Append("IS_IMPORTANT)");
            sql.Append("values(");
            sql.Append("@UUID,");
            sql.Append("@NAME,");
            sql.Append("@IS_IMPORTANT);");

            // No parameters are attached here. The caller must call SetParameter(aComm, aData) so
            // that @UUID, @NAME and @IS_IMPORTANT receive values before the command runs.
            DbCommand dbComm = new SQLiteCommand();
            dbComm.Connection = aConn;
            dbComm.CommandText = sql.ToString();

            return dbComm;
        }

        /// <summary>
        /// 获取替换数据语句
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <returns>SQL 语句对象</returns>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder sql = new StringBuilder();
            // SQLite's REPLACE INTO behaves like INSERT, except that when the new row clashes with
            // an existing row on a unique constraint, SQLite deletes the old row first. The values
            // are bound the same way as for GetInsertCommand.
            sql.Append("Replace into " + JW_OnlineTabs.TableName + "(");
            sql.Append("UUID,");
            sql.Append("NAME,");
            sql.Append("IS_IMPORTANT)");
            sql.Append("values(");
            sql.Append("@UUID,");
            sql.Append("@NAME,");
            sql.Append("@IS_IMPORTANT);");

            // Like the insert command, this returns with no parameters. SetParameter(aComm, aData)
            // supplies the three values.
            DbCommand dbComm = new SQLiteCommand();
            dbComm.Connection = aConn;
            dbComm.CommandText = sql.ToString();

            return dbComm;
        }

        /// <summary>
        /// 获取查询数据语句
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aWhere">条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">
        /// 需要提取的列,如果不传表示提取全部
        /// <example>
        /// string[] Colums = new string[] { ProcData.B_UNIT_NAME };
        /// 注意:添加多个字段时一定要从实体类中直接拷贝字段名,不要自己去输入。
        /// </example>
        /// </param>
        /// <returns>SQL 语句对象</returns>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramSQL = new List<SQLiteParameter>();

            sql.Append("Select ");

            //需要提取的列
            if (aColumns == null || aColumns.Length == 0)
            {
                sql.Append(JW_OnlineTabs.TableName + ".* ");
            }
            else
            {
                // Each column is qualified with its own table name when it has one, and each is
                // followed by a comma. For example, (TableName "T", ColumnName "NAME") then (no
                // table, "ID") gives "T.NAME,ID,".
                foreach (SqlColumn aColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(aColumn.TableName))
                    {
                        sql.Append(aColumn.ColumnName + ",");
                    }
                    else
                    {
                        sql.Append(aColumn.TableName + "." + aColumn.ColumnName + ",");
                    }
                }

                // Removes the comma left after the last column, so "T.NAME,ID," becomes
                // "T.NAME,ID".
                sql.Remove(sql.Length - 1, 1);
            }

            sql.Append(" From " + JW_OnlineTabs.TableName + " ");

            // The clauses are appended in WHERE, GROUP BY, ORDER BY order, which is the order SQL
            // requires. Only the WHERE step adds parameters.
            SqlClauseBuilder.AppendWhere(sql, aWhere, paramSQL);
            SqlClauseBuilder.AppendGroupBy(sql, aGroups);
            SqlClauseBuilder.AppendOrderBy(sql, aSorts);

            sql.Append(";");

            DbCommand dbComm = new SQLiteCommand();
            dbComm.Connection = aConn;
            dbComm.CommandText = sql.ToString();
            dbComm.Parameters.AddRange(paramSQL.ToArray());

            return dbComm;
        }

        /// <summary>
        /// 获取修改数据语句
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aColumns">需要修改的列</param>
        /// <param name="aWhere">条件</param>
        /// <returns>SQL 语句对象</returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // When no columns are given, nothing is built. The returned command's text is just
            // ";", and the cast throws InvalidCastException if aConn is not an SQLiteConnection.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";",
                };
            }

            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramSQL = new List<SQLiteParameter>();

            sql.Append("Update " + JW_OnlineTabs.TableName + " Set ");

            // Each column name is used both as the column and as its placeholder name. For
            // example, columns NAME and IS_IMPORTANT give
            // "NAME=@NAME,IS_IMPORTANT=@IS_IMPORTANT,".
            foreach (string aColumn in aColumns)
            {
                sql.Append(aColumn + "=@" + aColumn + ",");
            }
            // Removes the comma left after the last assignment.
            sql.Remove(sql.Length - 1, 1);

            // Only the condition parameters are attached here. The values for the @column
            // placeholders come later from SetParameter(aComm, aModel, aColumns), called with the
            // same column list.
            SqlClauseBuilder.AppendWhere(sql, aWhere, paramSQL);

            sql.Append(";");

            // The returned command has parameters only for the conditions. Every @column
            // placeholder still needs a value from the column-list SetParameter overload.
            DbCommand dbComm = new SQLiteCommand();
            dbComm.Connection = aConn;
            dbComm.CommandText = sql.ToString();
            dbComm.Parameters.AddRange(paramSQL.ToArray());
            return dbComm;
        }

        /// <summary>
        /// 获取修改数据语句
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aUuid">UUID</param>
        /// <param name="aColumns">需要修改的列</param>
        /// <returns>SQL 语句对象</returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, Int64 aUuid, params string[] aColumns)
        {
            // Same empty-column handling as the condition-based overload: the returned command has
            // text ";" and requires an SQLiteConnection.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";",
                };
            }

            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramSQL = new List<SQLiteParameter>();

            sql.Append("Update " + JW_OnlineTabs.TableName + " Set ");

            // Builds "col=@col" pairs in the same way as the condition-based overload, separated
            // by commas.
            foreach (string aColumn in aColumns)
            {
                sql.Append(aColumn + "=@" + aColumn + ",");
            }
            sql.Remove(sql.Length - 1, 1);

            // The row is chosen by UUID instead of by a condition list, so only @UUID is bound
            // here. The column values still come from SetParameter.
            sql.Append(" Where UUID = @UUID ");
            sql.Append(";");

            // Binds the target row's UUID from aUuid under the ParaUUID name, which the @UUID
            // placeholder above relies on.
            paramSQL.Add(new SQLiteParameter
            {
                ParameterName = JW_OnlineTabs.ParaUUID,
                Value = aUuid
            });

            DbCommand dbComm = new SQLiteCommand();
            dbComm.Connection = aConn;
            dbComm.CommandText = sql.ToString();
            dbComm.Parameters.AddRange(paramSQL.ToArray());

            return dbComm;
        }

        /// <summary>
        /// 获取恢复数据语句
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aWhere">条件</param>
        /// <returns>SQL 语句对象</returns>
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramSQL = new List<SQLiteParameter>();

            sql.Append("Update " + JW_OnlineTabs.TableName + " Set ");
            sql.Remove(sql.Length - 1, 1);

            // The row selection and its parameters come entirely from AppendWhere, as in the
            // condition-based delete and update.
            SqlClauseBuilder.AppendWhere(sql, aWhere, paramSQL);

            sql.Append(";");

            DbCommand dbComm = new SQLiteCommand();
            dbComm.Connection = aConn;
            dbComm.CommandText = sql.ToString();
            dbComm.Parameters.AddRange(paramSQL.ToArray());

            return dbComm;
        }

        /// <summary>
        /// 获取恢复数据语句
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aUuid">UUID</param>
        /// <returns>SQL 语句对象</returns>
        public DbCommand GetRestoreCommand(DbConnection aConn, Int64 aUuid)
        {
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramSQL = new List<SQLiteParameter>();

            sql.Append("Update " + JW_OnlineTabs.TableName + " Set ");
            sql.Remove(sql.Length - 1, 1);

            sql.Append(" Where UUID = @UUID ");
            sql.Append(";");

            // Binds aUuid as the UUID that picks the row, and it is the only parameter this
            // command carries.
            paramSQL.Add(new SQLiteParameter
            {
                ParameterName = JW_OnlineTabs.ParaUUID,
                Value = aUuid
            });

            DbCommand dbComm = new SQLiteCommand();
            dbComm.Connection = aConn;
            dbComm.CommandText = sql.ToString();
            dbComm.Parameters.AddRange(paramSQL.ToArray());

            return dbComm;
        }

        /// <summary>
        /// 获取复制数据语句
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aSUUID">SN-UUID</param>
        /// <param name="aUUID">UUID</param>
        /// <returns>SQL 语句对象</returns>
        public DbCommand GetCopyCommand(DbConnection aConn, Int64 aSUUID, Int64 aUUID)
        {
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramSQL = new List<SQLiteParameter>();
            // Builds an INSERT ... SELECT that adds a new row with UUID aUUID, copying NAME and
            // IS_IMPORTANT from the row whose UUID is aSUUID.
            sql.Append("Insert into " + JW_OnlineTabs.TableName + "(");
            sql.Append("UUID,");
            sql.Append("NAME,");
            sql.Append("IS_IMPORTANT)");
            sql.Append("Select");
            sql.Append("@UUID,");
            sql.Append("NAME,");
            sql.Append("IS_IMPORTANT");
            // The source UUID is written into the text as its decimal form, while the new UUID is
            // a parameter. For example, aSUUID = 5 and aUUID = 9 give "... where T.UUID = 5" with
            // @UUID bound to 9. If no row has UUID 5, the SELECT returns nothing and no row is
            // inserted.
            sql.Append(" from "+ JW_OnlineTabs.TableName+" where " + JW_OnlineTabs.TableName + ".UUID = " + aSUUID.ToString());
            sql.Append(";");

            // Only the new row's UUID is a parameter. The source UUID is already part of the
            // command text.
            paramSQL.Add(new SQLiteParameter
            {
                ParameterName = JW_OnlineTabs.ParaUUID,
                Value = aUUID
            });

            DbCommand dbComm = new SQLiteCommand();
            dbComm.Connection = aConn;
            dbComm.CommandText = sql.ToString();
            dbComm.Parameters.AddRange(paramSQL.ToArray());

            return dbComm;
        }

        /// <summary>
        /// 获取删除数据并重新添加的语句
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aSUUID">SN-UUID</param>
        /// <param name="aUUID">UUID</param>
        /// <returns>SQL 语句对象</returns>
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, Int64 aSUUID, Int64 aUUID)
        {
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramSQL = new List<SQLiteParameter>();
            // Produces the same statement text and parameter as GetCopyCommand: one INSERT ...
            // SELECT that copies NAME and IS_IMPORTANT from row aSUUID into a new row with UUID
            // aUUID.
            sql.Append("Insert into " + JW_OnlineTabs.TableName + "(");
            sql.Append("UUID,");
            sql.Append("NAME,");
            sql.Append("IS_IMPORTANT)");
            sql.Append("Select");
            sql.Append("@UUID,");
            sql.Append("NAME,");
            sql.Append("IS_IMPORTANT");
            // As in GetCopyCommand, aSUUID is written into the text as a number, and aUUID is
            // bound below as @UUID.
            sql.Append(" from "+JW_OnlineTabs.TableName + " where " + JW_OnlineTabs.TableName + ".UUID = " + aSUUID.ToString());
            sql.Append(";");

            paramSQL.Add(new SQLiteParameter
            {
                ParameterName = JW_OnlineTabs.ParaUUID,
                Value = aUUID
            });

            DbCommand dbComm = new SQLiteCommand();
            dbComm.Connection = aConn;
            dbComm.CommandText = sql.ToString();
            dbComm.Parameters.AddRange(paramSQL.ToArray());

            return dbComm;
        }

        /// <summary>
        /// 获得上传添加的语句
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aUuid">UUID</param>
        /// <param name="aID">ID</param>
        /// <returns>SQL 语句对象</returns>
        public DbCommand GetUploadAddCommand(DbConnection aConn, Int64 aUuid, Int64 aID)
        {
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramSQL = new List<SQLiteParameter>();

            // Sets the ID column to aID on the row whose UUID is aUuid.
            sql.Append("Update " + JW_OnlineTabs.TableName + " Set ");
            sql.Append("ID = @ID ");
            // Removes the space after "@ID"; the WHERE text that follows brings its own leading
            // space.
            sql.Remove(sql.Length - 1, 1);

            sql.Append(" Where UUID = @UUID ");
            sql.Append(";");

            // The ID parameter name is written here as a literal, while the UUID parameter takes
            // its name from JW_OnlineTabs.ParaUUID.
            paramSQL.Add(new SQLiteParameter
            {
                ParameterName = "@ID",
                Value = aID
            });

            paramSQL.Add(new SQLiteParameter
            {
                ParameterName = JW_OnlineTabs.ParaUUID,
                Value = aUuid
            });

            DbCommand dbComm = new SQLiteCommand();
            dbComm.Connection = aConn;
            dbComm.CommandText = sql.ToString();
            dbComm.Parameters.AddRange(paramSQL.ToArray());

            return dbComm;
        }

        /// <summary>
        /// 获得上传修改的语句
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aUuid">UUID</param>
        /// <returns>SQL 语句对象</returns>
        public DbCommand GetUploadUpdateCommand(DbConnection aConn, Int64 aUuid)
        {
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramSQL = new List<SQLiteParameter>();

            sql.Append("Update " + JW_OnlineTabs.TableName + " Set ");
            sql.Remove(sql.Length - 1, 1);

            sql.Append(" Where UUID =  @UUID ");
            sql.Append(";");

            // Binds aUuid as the only parameter, identifying the row to update.
            paramSQL.Add(new SQLiteParameter
            {
                ParameterName = JW_OnlineTabs.ParaUUID,
                Value = aUuid
            });

            DbCommand dbComm = new SQLiteCommand();
            dbComm.Connection = aConn;
            dbComm.CommandText = sql.ToString();
            dbComm.Parameters.AddRange(paramSQL.ToArray());

            return dbComm;
        }
        #endregion

        #region GetMax
        /// <summary>
        /// 获取@aColumn 字段中的最大值
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aColumn">字段名</param>
        /// <returns>最大值</returns>
        public Int64 GetMax(DbConnection aConn, string aColumn)
        {
            // The column name is inserted as raw text and only the table comes from TableAlias.
            // For example, aColumn "UUID" gives "Select Max(UUID) From " followed by the table
            // name.
            string sql = string.Format("Select Max({0}) From {1};", aColumn, TableAlias);
            // ExecuteScalar from the base class runs the statement on aConn, and MyConvert.ToLong
            // turns the single returned value into an Int64.
            return MyConvert.ToLong(ExecuteScalar(aConn, sql));
        }
        #endregion

        #region 通过列名，以及参数生成条件子句
        /// <summary>
        /// 生成等于条件查询子句
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Every condition builder below goes through the base GetWhere with TableAlias as the
            // table. The resulting SqlWhere objects are therefore tied to this table when
            // AppendWhere renders them.
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
        }

        /// <summary>
        /// 生成不等于条件查询子句
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Same as GetWhereEqual, except the comparison is ESqlSearchSign.UnEqual.
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
        }

        /// <summary>
        /// 生成某数介于两个数之间条件查询子句
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">第一个值</param>
        /// <param name="aRight">第二个值</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            // The bounds are passed as a two-element array, lower bound first. For example, (10,
            // 20) gives { 10, 20 }.
            long[] aValue = { aLeft, aRight };
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        /// <summary>
        /// 生成某数介于两个数之间条件查询子句
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">第一个值</param>
        /// <param name="aRight">第二个值</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            // Text version of the range condition. The two strings are passed as they are, lower
            // bound first.
            string[] aValue = { aLeft, aRight };
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        /// <summary>
        /// 生成某数介于两个数之间条件查询子句
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">第一个值</param>
        /// <param name="aRight">第二个值</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            // Int version, with the same two-element array layout as the long overload.
            int[] aValue = { aLeft, aRight };
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        /// <summary>
        /// 生成某数介于两个数之间条件查询子句
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">第一个值</param>
        /// <param name="aRight">第二个值</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            // Double version, with the same two-element array layout as the other overloads.
            double[] aValue = { aLeft, aRight };
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        /// <summary>
        /// 生成某数介于两个数之间条件查询子句
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aLeft">第一个值</param>
        /// <param name="aRight">第二个值</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            // The two dates are turned into strings before being passed. The lower bound uses
            // SqlClauseBuilder.FormatDate and the upper bound uses FormatDateTime.
            string[] aValue = { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue);
        }

        /// <summary>
        /// 生成包含条件查询子句
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int64> aValue)
        {
            // The list is copied to an array before being passed. A null list throws
            // NullReferenceException at ToArray.
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// 生成包含条件查询子句
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // Int version of the IN-style condition, with the list passed as an array.
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// 生成包含条件查询子句
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // String version of the IN-style condition, with the list passed as an array.
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// 生成字段值不包含条件查询子句
        /// 如：
        ///      获取值不包含 "FF" 这2个值的数据
        ///      NOT IN (SELECT BB FROM CC)
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值集合</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            // Builds the NotContain form of the condition from the values in the list.
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// 生成字段值不包含条件查询子句
        /// 如：
        ///      获取值不包含 "FF" 这2个值的数据
        ///      NOT IN (SELECT BB FROM CC)
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值集合</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int64> aValue)
        {
            // Int64 version of the NotContain condition, with the list passed as an array.
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        /// <summary>
        /// 生成字段值不包含条件查询子句
        /// 如：
        ///      获取值不包含 "FF" 这2个值的数据
        ///      NOT IN (SELECT BB FROM CC)
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值集合</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // String version of the NotContain condition, with the list passed as an array.
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }


        /// <summary>
        /// 生成字段值不包含条件查询子句
        /// 如：
        ///      获取值不包含 "FF" 这2个值的数据
        ///      NOT IN (SELECT BB FROM CC)
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aTag">标签,表名为对应列值集合xml文件中加载的sql编号</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // No values are passed here. The condition is identified only by aTag, with null as
            // the value and false as the flag argument.
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }

        /// <summary>
        /// 生成自定义条件查询子句
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aTag">标签,表名为对应列值集合xml文件中加载的sql编号</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // Passes an empty column name, because a Custom condition is identified entirely by
            // aTag.
            return GetWhere(TableAlias, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }

        /// <summary>
        /// 生成类似查询子句 模糊查询
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Trims the value and wraps it in % on both sides, so "  abc " becomes "%abc%" and
            // matches any text containing abc. A null aValue throws NullReferenceException at
            // Trim.
            string newValue = "%" + aValue.Trim() + "%";
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.Like, newValue);
        }

        /// <summary>
        /// 生成字段值不存在条件查询子句
        /// 如：
        ///      字段值不存在 "This_UUID = 123" 的数据
        ///     ("This_UUID" /repace/ "123"  in (SELECT BB FROM CC))
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aTag">标签,表名为对应列值集合xml文件中加载的sql编号</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Like the tag-based GetWhereNotContain, but with ESqlSearchSign.NotExists and the
            // column name passed along.
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        /// <summary>
        /// 生成类似查询子句 模糊查询
        /// </summary>
        /// <param name="aConnectionSign">
        /// 多个条件的查询逻辑关系:
        /// 取值 And,Or
        /// </param>
        /// <param name="aColumnName">列名</param>
        /// <param name="aValue">值</param>
        /// <returns>条件查询对象</returns>
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Builds the same "%value%" pattern as GetWhereLike, but with the NotLike sign, so it
            // keeps rows that do not contain the trimmed text.
            string newValue = "%" + aValue.Trim() + "%";
            return GetWhere(TableAlias, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, newValue);
        }
        #endregion

        #region 辅助方法

        /// <summary>
        /// 获取排序条件子句
        /// </summary>
        /// <param name="aColumnName">列名</param>
        /// <param name="aOrder">升序或者降序</param>
        /// <returns>排序条件对象</returns>
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Ties the sort to this table through TableAlias. The result is meant for the aSorts
            // list of GetSelectCommand.
            return GetSort(TableAlias, aColumnName, aOrder);
        }

        /// <summary>
        /// 获取分组条件子句
        /// </summary>
        /// <param name="aColumnName">列名</param>
        /// <returns>分组条件对象</returns>
        public SqlGroup GetGroup(string aColumnName)
        {
            // Ties the grouping to this table through TableAlias. The result is meant for the
            // aGroups list of GetSelectCommand.
            return GetGroup(TableAlias, aColumnName);
        }

        /// <summary>
        /// 获得需要检索的列
        /// </summary>
        /// <param name="aColumnName">需要加入检索列集合的列名</param>
        /// <returns>检索列集合</returns>
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Returns null for no names, which GetSelectCommand then treats as selecting every
            // column.
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }

            List<SqlColumn> aSqlColumn = new List<SqlColumn>();

            // Each name is bound to TableAlias, so GetSelectCommand writes it as "table.column".
            foreach (var columnName in aColumnName)
            {
                SqlColumn aColumn = GetColumn(TableAlias, columnName);
                aSqlColumn.Add(aColumn);
            }

            return aSqlColumn.ToArray();
        }
        #endregion

        #region 参数赋值

        /// <summary>
        /// 为增加、替换 SQL 语句对象设置参数
        /// </summary>
        /// <param name="aComm">数据库连接对象</param>
        /// <param name="aData">实体类数据</param>
        public void SetParameter(DbCommand aComm, JW_OnlineTabs aData)
        {
            // Binds all three columns, which is what the insert and replace commands need. The
            // UUID parameter takes its value from SqlGetID.
            base.SetParameter(aComm, JW_OnlineTabs.ParaUUID, aData.SqlGetID());
            base.SetParameter(aComm, JW_OnlineTabs.ParaName, aData.SqlGetName());
            base.SetParameter(aComm, JW_OnlineTabs.ParaIsImportant, aData.SqlGetIsImportant());
        }

        /// <summary>
        /// 为修改语句参数
        /// </summary>
        /// <param name="aComm">数据库连接对象</param>
        /// <param name="aModel">实体类数据</param>
        /// <param name="aColumns">需要修改值的列</param>
        public void SetParameter(DbCommand aComm, JW_OnlineTabs aModel, params string[] aColumns)
        {
            // Only column strings equal to one of the three Para constants get a value. Any other
            // string is skipped without error, so aColumns should be the same list given to
            // GetUpdateCommand.
            foreach (string aColumn in aColumns)
            {
                switch (aColumn)
                {
                    // The UUID case uses SqlGetID as its source, matching the insert/replace
                    // overload above.
                    case JW_OnlineTabs.ParaUUID: base.SetParameter(aComm, JW_OnlineTabs.ParaUUID, aModel.SqlGetID()); break;
                    case JW_OnlineTabs.ParaName: base.SetParameter(aComm, JW_OnlineTabs.ParaName, aModel.SqlGetName()); break;
                    case JW_OnlineTabs.ParaIsImportant: base.SetParameter(aComm, JW_OnlineTabs.ParaIsImportant, aModel.SqlGetIsImportant()); break;
                }
            }
        }
        #endregion


    }
}
