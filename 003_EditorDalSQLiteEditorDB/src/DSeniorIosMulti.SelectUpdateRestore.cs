/*
 * Builds SQLite commands for the JW_SeniorIosMulti table: a select, updates and a restore, each
 * filtered either by a list of SqlWhere conditions or by a single uuid. Each method writes the SQL
 * text into a StringBuilder, collects SQLiteParameter objects beside it, and binds both to a new
 * SQLiteCommand on the given connection without running it. The WHERE, GROUP BY and ORDER BY text,
 * along with the WHERE parameters, comes from Sql.SqlClauseBuilder, so the list-based overloads
 * depend on its output. For the update commands, the caller must also add a value parameter named
 * after each column before running them.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorIosMulti : DBasic, ISeniorIosMulti
    {
        #region 基础方法

        /// <summary>
        ///     获取查询命令
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aColumns">返回列</param>
        /// <returns></returns>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            //构造基础查询语句
            var tSelect = new StringBuilder();
            // Holds the parameters that AppendWhere produces, so condition values stay out of the
            // SQL text and are attached to the command once the text is final.
            var tParams = new List<SQLiteParameter>();
            tSelect.Append("select ");
            //如果查询列为空，则查询所有
            if (aColumns == null || aColumns.Length == 0)
                tSelect.Append(JW_SeniorIosMulti.TableName + ".* ");
            else
            {
                // Each column is written as name or table.name followed by a comma; for example,
                // columns (no table, a) and (t, b) give "select a,t.b," and the Remove below trims
                // this to "select a,t.b".
                foreach (var tColumn in aColumns)
                {
                    //判断是否存在表名
                    if (string.IsNullOrEmpty(tColumn.TableName))
                        tSelect.Append(tColumn.ColumnName + ",");
                    else
                        tSelect.Append(tColumn.TableName + "." + tColumn.ColumnName + ",");
                }

                //删除最后一个逗号
                tSelect.Remove(tSelect.Length - 1, 1);
            }
            // The leading space is needed because the column branch leaves nothing after the last
            // column name once its comma is removed.
            tSelect.Append(" from " + JW_SeniorIosMulti.TableName + " ");
            //增加查询条件
            Sql.SqlClauseBuilder.AppendWhere(tSelect, aWhere, tParams);
            //增加分组条件
            Sql.SqlClauseBuilder.AppendGroupBy(tSelect, aGroups);
            //增加排序条件
            Sql.SqlClauseBuilder.AppendOrderBy(tSelect, aSorts);
            tSelect.Append(";");
            var tCommand = new SQLiteCommand();
            // The cast ties these builders to System.Data.SQLite, and a connection from another
            // provider throws InvalidCastException here.
            tCommand.Connection = (SQLiteConnection)aConn;
            tCommand.CommandText = tSelect.ToString();
            tCommand.Parameters.AddRange(tParams.ToArray());
            // The command is returned without running it, so running and disposing it is left to
            // the caller.
            return tCommand;
        }


        /// <summary>
        ///     获取更新命令
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWhere">查询条件</param>
        /// <param name="aColumns">更新列</param>
        /// <returns></returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            //判定是否存在更新列
            if (aColumns == null || aColumns.Length == 0)
                return new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";" //空语句，不执行任何操作
                };
            //构造基础查询语句
            var tUpdate = new StringBuilder();
            // This point is reached only with at least one column; an empty list has already
            // returned a command whose text is just ";", since "set" with nothing after it would
            // not be valid SQL.
            var tParams = new List<SQLiteParameter>();
            // Each column becomes col=@col, and only the WHERE parameters are added here, so the
            // caller must add a parameter named "@" plus each column name before running the
            // command.
            tUpdate.Append("update " + JW_SeniorIosMulti.TableName + " set ");
            //逐条添加更新列
            foreach (var tColumn in aColumns) tUpdate.Append(tColumn + "=@" + tColumn + ",");
            //删除最后一个逗号
            tUpdate.Remove(tUpdate.Length - 1, 1);
            //增加查询条件
            Sql.SqlClauseBuilder.AppendWhere(tUpdate, aWhere, tParams);
            tUpdate.Append(";");
            var tCommand = new SQLiteCommand();
            tCommand.Connection = (SQLiteConnection)aConn;
            tCommand.CommandText = tUpdate.ToString();
            tCommand.Parameters.AddRange(tParams.ToArray());
            return tCommand;
        }

        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            //判定是否存在更新列
            if (aColumns == null || aColumns.Length == 0)
                return new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";" //空语句，不执行任何操作
                };
            //构造基础查询语句
            var tUpdate = new StringBuilder();
            var tParams = new List<SQLiteParameter>();
            tUpdate.Append("update " + JW_SeniorIosMulti.TableName + " set ");
            //逐条添加更新列
            foreach (var tColumn in aColumns) tUpdate.Append(tColumn + "=@" + tColumn + ",");
            //删除最后一个逗号
            tUpdate.Remove(tUpdate.Length - 1, 1);
            // For example, columns wardid and hospitalname with uuid 42 give "update <table> set
            // wardid=@wardid,hospitalname=@hospitalname where uuid=@uuid ;", and only @uuid is
            // bound (to 42) by this method.
            tUpdate.Append(" where uuid=@uuid ");
            tUpdate.Append(";");
            tParams.Add(new SQLiteParameter
            {
                ParameterName = "@uuid",
                Value = aUuid
            });
            var tCommand = new SQLiteCommand();
            tCommand.Connection = (SQLiteConnection)aConn;
            tCommand.CommandText = tUpdate.ToString();
            tCommand.Parameters.AddRange(tParams.ToArray());
            return tCommand;
        }

        /// <summary>
        ///     获取恢复命令
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aWhere">查询条件</param>
        /// <returns></returns>
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            //构造基础查询语句
            var tUpdate = new StringBuilder();
            // AppendWhere adds its condition parameters to this list first, and the reset values
            // below are appended after it.
            var tParams = new List<SQLiteParameter>();
            // The SET list is fixed and does not depend on the caller; it always runs from
            // isdeleted through copyreservefield50 in this order.
            tUpdate.Append("update " + JW_SeniorIosMulti.TableName + " set ");
            tUpdate.Append("isdeleted=@isdeleted,");
            tUpdate.Append("isupdateneed=@isupdateneed,");
            tUpdate.Append("upstreamid=@upstreamid,");
            tUpdate.Append("lastmodified=@lastmodified,");
            tUpdate.Append("remoteid=@remoteid,");
            tUpdate.Append("wardid=@wardid,");
            tUpdate.Append("wardstateid=@wardstateid,");
            tUpdate.Append("hospitalcode=@hospitalcode,");
            tUpdate.Append("hospitalname=@hospitalname,");
            tUpdate.Append("endofdiagnosiscatalogcode=@endofdiagnosiscatalogcode,");
            tUpdate.Append("endofdiagnosiscatalogname=@endofdiagnosiscatalogname,");
            tUpdate.Append("medicalcarecatalogcode=@medicalcarecatalogcode,");
            tUpdate.Append("medicalcarecatalogname=@medicalcarecatalogname,");
            tUpdate.Append("mostdiseasecatalogcode=@mostdiseasecatalogcode,");
            tUpdate.Append("mostdiseasecatalogname=@mostdiseasecatalogname,");
            tUpdate.Append("istheninsurancecatalogcode=@istheninsurancecatalogcode,");
            tUpdate.Append("istheninsurancecatalogname=@istheninsurancecatalogname,");
            tUpdate.Append("singlediseasecatalogcode=@singlediseasecatalogcode,");
            tUpdate.Append("singlediseasecatalogname=@singlediseasecatalogname,");
            tUpdate.Append("painlevelcatalogcode=@painlevelcatalogcode,");
            tUpdate.Append("painlevelcatalogname=@painlevelcatalogname,");
            tUpdate.Append("copyreservefield50=@copyreservefield50 ");
            // This removes the single space written after the copyreservefield50 assignment, not a
            // comma, because that last assignment ends with a space.
            tUpdate.Remove(tUpdate.Length - 1, 1);
            Sql.SqlClauseBuilder.AppendWhere(tUpdate, aWhere, tParams);
            tUpdate.Append(";");
            // Restoring marks the row as not deleted by setting isdeleted to 0.
            tParams.Add(new SQLiteParameter
            {
                ParameterName = "@isdeleted",
                Value = 0
            });
            // isupdateneed is also reset to 0 as part of the restore.
            tParams.Add(new SQLiteParameter
            {
                ParameterName = "@isupdateneed",
                Value = 0
            });
            // upstreamid is cleared to an empty string rather than set to NULL.
            tParams.Add(new SQLiteParameter
            {
                ParameterName = "@upstreamid",
                Value = string.Empty
            });
            // The timestamp is read once, when the command is built, so running the same command
            // object again writes that same value.
            tParams.Add(new SQLiteParameter
            {
                ParameterName = "@lastmodified",
                Value = MyTools.CurrentDateTime()
            });
            var tCommand = new SQLiteCommand();
            tCommand.Connection = (SQLiteConnection)aConn;
            tCommand.CommandText = tUpdate.ToString();
            tCommand.Parameters.AddRange(tParams.ToArray());
            return tCommand;
        }

        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            //构造基础查询语句
            var tUpdate = new StringBuilder();
            var tParams = new List<SQLiteParameter>();
            tUpdate.Append("update " + JW_SeniorIosMulti.TableName + " set ");
            tUpdate.Append("isdeleted=@isdeleted,");
            tUpdate.Append("isupdateneed=@isupdateneed,");
            tUpdate.Append("upstreamid=@upstreamid,");
            tUpdate.Append("lastmodified=@lastmodified,");
            tUpdate.Append("remoteid=@remoteid,");
            tUpdate.Append("wardid=@wardid,");
            tUpdate.Append("wardstateid=@wardstateid,");
            tUpdate.Append("hospitalcode=@hospitalcode,");
            tUpdate.Append("hospitalname=@hospitalname,");
            tUpdate.Append("endofdiagnosiscatalogcode=@endofdiagnosiscatalogcode,");
            tUpdate.Append("endofdiagnosiscatalogname=@endofdiagnosiscatalogname,");
            tUpdate.Append("medicalcarecatalogcode=@medicalcarecatalogcode,");
            tUpdate.Append("medicalcarecatalogname=@medicalcarecatalogname,");
            tUpdate.Append("mostdiseasecatalogcode=@mostdiseasecatalogcode,");
            tUpdate.Append("mostdiseasecatalogname=@mostdiseasecatalogname,");
            tUpdate.Append("istheninsurancecatalogcode=@istheninsurancecatalogcode,");
            tUpdate.Append("istheninsurancecatalogname=@istheninsurancecatalogname,");
            tUpdate.Append("singlediseasecatalogcode=@singlediseasecatalogcode,");
            tUpdate.Append("singlediseasecatalogname=@singlediseasecatalogname,");
            tUpdate.Append("painlevelcatalogcode=@painlevelcatalogcode,");
            tUpdate.Append("painlevelcatalogname=@painlevelcatalogname,");
            tUpdate.Append("copyreservefield50=@copyreservefield50 ");
            tUpdate.Remove(tUpdate.Length - 1, 1);
            // The uuid condition is written directly, so no parameters come from SqlClauseBuilder
            // in this overload.
            tUpdate.Append(" where uuid=@uuid ");
            tUpdate.Append(";");
            tParams.Add(new SQLiteParameter
            {
                ParameterName = "@isdeleted",
                Value = 0
            });
            tParams.Add(new SQLiteParameter
            {
                ParameterName = "@isupdateneed",
                Value = 0
            });
            tParams.Add(new SQLiteParameter
            {
                ParameterName = "@upstreamid",
                Value = string.Empty
            });
            tParams.Add(new SQLiteParameter
            {
                ParameterName = "@lastmodified",
                Value = MyTools.CurrentDateTime()
            });
            // Parameters are matched by name, so adding @uuid after the reset values does not need
            // to follow its position in the SQL text.
            tParams.Add(new SQLiteParameter
            {
                ParameterName = "@uuid",
                Value = aUuid
            });
            var tCommand = new SQLiteCommand();
            tCommand.Connection = (SQLiteConnection)aConn;
            tCommand.CommandText = tUpdate.ToString();
            tCommand.Parameters.AddRange(tParams.ToArray());
            // As with the other builders, running and disposing the command is left to the caller.
            return tCommand;
        }

        #endregion
    }
}
