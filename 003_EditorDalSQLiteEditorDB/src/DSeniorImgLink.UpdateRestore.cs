/*
 * Builds, without running, SQLite update commands for the JW_SeniorImgLink table on a connection
 * given by the caller. One command updates a chosen column list keyed by Uuid. Two restore
 * variants write the same fixed set of nineteen columns, one filtered by a where-clause list and
 * one by a single Uuid. Each method assembles the SQL text in a StringBuilder, collects
 * SQLiteParameter objects in a list, then copies both onto a new SQLiteCommand bound to aConn.
 * Nothing here opens the connection or executes the command; that is left to whoever receives it.
 */
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Editor.DalInterface;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System.Data.SQLite;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 高 - 图形连接
    /// </summary>
    public partial class DSeniorImgLink : DalSQLite.Basic.DBasic,ISeniorImgLink
    {
        #region 操作


        #region 更新


        /// <summary>
        /// 更新
        /// </summary>
        /// <returns></returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // A null or empty column list yields a command whose text is only ";", so executing it
            // changes no rows.
            if (aColumns == null || aColumns.Length == 0)
            {
                // aConn is cast with "as", so a connection that is not a SQLiteConnection leaves
                // Connection null here rather than throwing.
                return new SQLiteCommand
                {
                    Connection = aConn as SQLiteConnection,
                    //执行字符串
                    CommandText = ";"
                };
            }
            else
            {
                List<SQLiteParameter> vParams = new List<SQLiteParameter>();
                StringBuilder vUpdateSql = new StringBuilder();
                vUpdateSql.Append("update ").Append(JW_SeniorImgLink.TableName);
                vUpdateSql.Append(" set ");
                // Column names from aColumns are spliced into the SQL text directly; only the Uuid
                // travels as a parameter.
                foreach (string vColumn in aColumns)
                {
                    vUpdateSql.Append(vColumn).Append("").Append(" = ");
                    vUpdateSql.Append(vColumn).Append(",");
                }
                // Drops the comma written after the last column so the list is comma-separated; at
                // least one column is present, because the empty case returned earlier.
                vUpdateSql.Remove(vUpdateSql.Length - 1, 1);
                vUpdateSql.Append(" where Uuid = @Uuid");
                vUpdateSql.Append(";");
                // The name matches the @Uuid placeholder in the where clause, so only rows with
                // that Uuid are affected.
                vParams.Add(new SQLiteParameter() { ParameterName = "@Uuid", Value = aUuid });

                DbCommand result = new SQLiteCommand();
                result.Connection = aConn;
                result.CommandText = vUpdateSql.ToString();
                result.Parameters.AddRange(vParams.ToArray());
                return result;
            }
        }


        #endregion


        #region 还原


        /// <summary>
        /// 还原
        /// </summary>
        /// <returns></returns>
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder vUpdateSql = new StringBuilder();
            List<SQLiteParameter> vParams = new List<SQLiteParameter>();
            vUpdateSql.Append("update ").Append(JW_SeniorImgLink.TableName);
            vUpdateSql.Append(" set ");
            // Each set pair refers to an @-named parameter; values for these nineteen names are
            // not added in this method, so they have to be put on the returned command before it
            // runs.
            vUpdateSql.Append(" ").Append("ElementType").Append(" = @ElementType,");
            vUpdateSql.Append(" ").Append("FromId").Append(" = @FromId,");
            vUpdateSql.Append(" ").Append("ToId").Append(" = @ToId,");
            vUpdateSql.Append(" ").Append("LinkLine").Append(" = @LinkLine,");
            vUpdateSql.Append(" ").Append("LinkLineColor").Append(" = @LinkLineColor,");
            vUpdateSql.Append(" ").Append("FontColor").Append(" = @FontColor,");
            vUpdateSql.Append(" ").Append("LinkStyle").Append(" = @LinkStyle,");
            vUpdateSql.Append(" ").Append("PixX").Append(" = @PixX,");
            vUpdateSql.Append(" ").Append("PixY").Append(" = @PixY,");
            vUpdateSql.Append(" ").Append("PixZ").Append(" = @PixZ,");
            vUpdateSql.Append(" ").Append("PixWidth").Append(" = @PixWidth,");
            vUpdateSql.Append(" ").Append("PixHeight").Append(" = @PixHeight,");
            vUpdateSql.Append(" ").Append("PixArray").Append(" = @PixArray,");
            vUpdateSql.Append(" ").Append("PixColor").Append(" = @PixColor,");
            vUpdateSql.Append(" ").Append("SvgPath").Append(" = @SvgPath,");
            vUpdateSql.Append(" ").Append("SpareString").Append(" = @SpareString,");
            vUpdateSql.Append(" ").Append("SpareColor02").Append(" = @SpareColor02,");
            vUpdateSql.Append(" ").Append("SpareColor03").Append(" = @SpareColor03,");
            vUpdateSql.Append(" ").Append("SpareInt01").Append(" = @SpareInt01,");
            // Removes the comma after SpareInt01 so that the filter text appended next follows a
            // valid set list.
            vUpdateSql.Remove(vUpdateSql.Length - 1, 1);
            // The builder and the parameter list are both handed to AppendWhere, so any filter
            // text and parameters it contributes end up in this command; the closing ";" is
            // written only afterwards, after the filter.
            Sql.SqlClauseBuilder.AppendWhere(vUpdateSql, aWhere, vParams);

            vUpdateSql.Append(";");


            vParams.Add(new SQLiteParameter() { ParameterName = "@IsDelete", Value = 0 });
            vParams.Add(new SQLiteParameter() { ParameterName = "@Uuid2", Value = 0 });
            vParams.Add(new SQLiteParameter() { ParameterName = "@Guid", Value = string.Empty});
            // The timestamp is taken when the command is built, not when it is executed, so a
            // command that is held before running carries the earlier time.
            vParams.Add(new SQLiteParameter() { ParameterName = "@LastChangeTime", Value = MyTools.CurrentDateTime() });

            DbCommand result = new SQLiteCommand();
            result.Connection = aConn;
            result.CommandText = vUpdateSql.ToString();
            result.Parameters.AddRange(vParams.ToArray());
            return result;
        }


        /// <summary>
        /// 还原
        /// </summary>
        /// <returns></returns>
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            // The set clause is the same as in the where-list overload; only the row filter
            // differs, using the Uuid parameter added at the end.
            StringBuilder vUpdateSql = new StringBuilder();
            List<SQLiteParameter> vParams = new List<SQLiteParameter>();
            vUpdateSql.Append("update ").Append(JW_SeniorImgLink.TableName);
            vUpdateSql.Append(" set ");
            vUpdateSql.Append(" ").Append("ElementType").Append(" = @ElementType,");
            vUpdateSql.Append(" ").Append("FromId").Append(" = @FromId,");
            vUpdateSql.Append(" ").Append("ToId").Append(" = @ToId,");
            vUpdateSql.Append(" ").Append("LinkLine").Append(" = @LinkLine,");
            vUpdateSql.Append(" ").Append("LinkLineColor").Append(" = @LinkLineColor,");
            vUpdateSql.Append(" ").Append("FontColor").Append(" = @FontColor,");
            vUpdateSql.Append(" ").Append("LinkStyle").Append(" = @LinkStyle,");
            vUpdateSql.Append(" ").Append("PixX").Append(" = @PixX,");
            vUpdateSql.Append(" ").Append("PixY").Append(" = @PixY,");
            vUpdateSql.Append(" ").Append("PixZ").Append(" = @PixZ,");
            vUpdateSql.Append(" ").Append("PixWidth").Append(" = @PixWidth,");
            vUpdateSql.Append(" ").Append("PixHeight").Append(" = @PixHeight,");
            vUpdateSql.Append(" ").Append("PixArray").Append(" = @PixArray,");
            vUpdateSql.Append(" ").Append("PixColor").Append(" = @PixColor,");
            vUpdateSql.Append(" ").Append("SvgPath").Append(" = @SvgPath,");
            vUpdateSql.Append(" ").Append("SpareString").Append(" = @SpareString,");
            vUpdateSql.Append(" ").Append("SpareColor02").Append(" = @SpareColor02,");
            vUpdateSql.Append(" ").Append("SpareColor03").Append(" = @SpareColor03,");
            vUpdateSql.Append(" ").Append("SpareInt01").Append(" = @SpareInt01,");
            vUpdateSql.Remove(vUpdateSql.Length - 1, 1);
            // Limits the update to rows whose Uuid equals aUuid. The @Uuid value is bound last,
            // and that order is harmless because the parameters are matched by name, not by
            // position.
            vUpdateSql.Append(" where Uuid = @Uuid");
            vUpdateSql.Append(";");
            vParams.Add(new SQLiteParameter() { ParameterName = "@IsDelete", Value = 0 });
            vParams.Add(new SQLiteParameter() { ParameterName = "@Uuid2", Value = 0 });
            vParams.Add(new SQLiteParameter() { ParameterName = "@Guid", Value = string.Empty });
            vParams.Add(new SQLiteParameter() { ParameterName = "@LastChangeTime", Value = MyTools.CurrentDateTime() });
            vParams.Add(new SQLiteParameter() { ParameterName = "@Uuid", Value = aUuid });

            DbCommand result = new SQLiteCommand();
            result.Connection = aConn;
            result.CommandText = vUpdateSql.ToString();
            // AddRange copies the collected parameters onto the command in one step, after the SQL
            // text is final.
            result.Parameters.AddRange(vParams.ToArray());
            return result;
        }


        #endregion


        #endregion
    }

}
