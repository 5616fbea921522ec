using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.SQL.Model;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Pro.Common;
namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 表单数据层接口
    /// </summary>
    public partial class DSeniorHotspotGuide : DBasic, ISeniorHotspotGuide
    {
        #region 查询数据库语句
        /// <summary>
        /// 返回得到SqlCommand对象
        /// <para>查询数据库表[JW_SeniorHotspotGuide]的所有数据</para>
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aWhere">关键字查询条件列表</param>
        /// <param name="aSorts">排序方式的列表</param>
        /// <param name="aGroups">分组的列表</param>
        /// <param name="aColumns">查询字段的列表</param>
        /// <returns>指定连接对象的命名行对象</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.Common.DbCommand GetSelectCommand(System.Data.Common.DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, 
        params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            StringBuilder xSql = new StringBuilder();
            List<SQLiteParameter> xParamList = new List<SQLiteParameter>();
            // 设置SQL命令对象的查询语句
            xSql.Append("SELECT ");
            // A null or empty column list selects every field of the table.
            if (aColumns == null || aColumns.Length == 0)
            {
                // 查询所有字段
                xSql.Append(JW_SeniorHotspotGuide.TableName + ".*");
            }
            else
            {
                // 查询指定字段
                foreach (var xColumn in aColumns)
                {
                    // Columns without a table name are written bare; the others are qualified as
                    // "Table.Column".
                    if (string.IsNullOrEmpty(xColumn.TableName))
                    {
                        xSql.Append(xColumn.ColumnName + ",");
                    }
                    else
                    {
                        xSql.Append(xColumn.TableName + "." + xColumn.ColumnName + ",");
                    }
                }
                // Removes the comma left by the last column. The list is known to be non-empty
                // here, so at least one comma exists.
                xSql.Remove(xSql.Length - 1, 1);
            }
            // The trailing space separates the table name from any clause the helpers append.
            xSql.Append(" FROM " + JW_SeniorHotspotGuide.TableName + " ");
            // The helpers append WHERE, then GROUP BY, then ORDER BY text to the same builder, in
            // that order. The WHERE helper also fills xParamList with the condition values.
            Sql.SqlClauseBuilder.AppendWhere(xSql, aWhere, xParamList);
            Sql.SqlClauseBuilder.AppendGroupBy(xSql, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(xSql, aSorts);
            xSql.Append(";");
            DbCommand xCmd = new SQLiteCommand();
            xCmd.Connection = aConn;
            xCmd.CommandText = xSql.ToString();
            // Only the parameters collected for the WHERE conditions are attached; the select list
            // itself takes no parameters.
            xCmd.Parameters.AddRange(xParamList.ToArray());
            return xCmd;
        }

        /// <summary>
        /// 返回得到SqlCommand对象
        /// <para>修改数据库表[JW_SeniorHotspotGuide]的数据的命令</para>
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aWhere">关键字查询条件列表</param>
        /// <param name="aColumns">查询字段的列表</param>
        /// <returns>指定连接对象的命名行对象</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.Common.DbCommand GetUpdateCommand(System.Data.Common.DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere, 
        params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                // With no columns to set, a command holding only ";" is returned instead of
                // malformed SQL such as "UPDATE t SET WHERE ...". The connection is passed through
                // an "as" cast, so a connection that is not a SQLiteConnection ends up as null
                // here.
                return new SQLiteCommand() { Connection = aConn as SQLiteConnection, CommandText = ";" };
            }

            StringBuilder xSql = new StringBuilder();
            List<SQLiteParameter> xParamList = new List<SQLiteParameter>();

            // 设置SQL命令对象的查询语句
            xSql.Append("UPDATE " + JW_SeniorHotspotGuide.TableName + " SET ");
            foreach (var xColumn in aColumns)
            {
                // Each column name is used both as the target and as the parameter name; for
                // example "FType" gives "FType = @FType,". The caller binds the values later under
                // the same names. Duplicate names produce duplicate assignments.
                xSql.Append(xColumn + " = @" + xColumn + ",");
            }
            xSql.Remove(xSql.Length - 1, 1);
            // Only the WHERE parameters are collected here; the SET values are left for the caller
            // to add to the command.
            Sql.SqlClauseBuilder.AppendWhere(xSql, aWhere, xParamList);
            xSql.Append(";");
            DbCommand xCmd = new SQLiteCommand();
            xCmd.Connection = aConn;
            xCmd.CommandText = xSql.ToString();
            xCmd.Parameters.AddRange(xParamList.ToArray());
            return xCmd;
        }

        /// <summary>
        /// 返回得到SqlCommand对象
        /// <para>修改数据库表[JW_SeniorHotspotGuide]的数据的命令</para>
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aUuid">修改的数据的uuid主键值</param>
        /// <param name="aColumns">查询字段的列表</param>
        /// <returns>指定连接对象的命名行对象</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.Common.DbCommand GetUpdateCommand(System.Data.Common.DbConnection aConn, long aUuid, 
        params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                // With no columns, a command holding only ";" is returned, so the row with this
                // uuid is left unchanged.
                return new SQLiteCommand() { Connection = aConn as SQLiteConnection, CommandText = ";" };
            }

            StringBuilder xSql = new StringBuilder();
            List<SQLiteParameter> xParamList = new List<SQLiteParameter>();

            // 设置SQL命令对象的查询语句
            xSql.Append("UPDATE " + JW_SeniorHotspotGuide.TableName + " SET ");
            foreach (var xColumn in aColumns)
            {
                // For example, columns "area" and "length" give "area = @area,length = @length,"
                // before the trailing comma is removed.
                xSql.Append(xColumn + " = @" + xColumn + ",");
            }
            xSql.Remove(xSql.Length - 1, 1);
            // The key condition is written by hand here instead of through the WHERE helper, so it
            // uses only the uuid column.
            xSql.Append(" WHERE UUID = @UUID ");
            xSql.Append(";");
            // The parameter is named "UUID", as the callers set the row key, so it binds @UUID.
            xParamList.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUuid });
            DbCommand xCmd = new SQLiteCommand();
            xCmd.Connection = aConn;
            xCmd.CommandText = xSql.ToString();
            xCmd.Parameters.AddRange(xParamList.ToArray());
            return xCmd;
        }

#if DSENIORHOTSPOTGUIDE_FDELETE
        // Another product's restore: it resets FDelete, FDifference, FSignTableman, FTabooArea, audit_status, site_coord ...
        // columns that no hotspot-guide table holds; the restore over this table's columns is written in
        // DSeniorHotspotGuide.Commands.cs.
        /// <summary>
        /// 返回得到恢复数据的命令
        /// <para>恢复数据库表[JW_SeniorHotspotGuide]的命令</para>
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aWhere">查询条件的列表</param>
        /// <returns>指定连接对象的命名行对象</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.Common.DbCommand GetRestoreCommand(System.Data.Common.DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere)
        {
            StringBuilder xSql = new StringBuilder();
            List<SQLiteParameter> xParamList = new List<SQLiteParameter>();

            // 设置SQL命令对象的查询语句
            xSql.Append("UPDATE " + JW_SeniorHotspotGuide.TableName + " SET ");
            // The leading space keeps " SET " from running into the first assignment. Every other
            // line ends with a comma that the removal below depends on.
            xSql.Append(" FDelete = @FDelete,");
            xSql.Append("FDifference = @FDifference,");
            xSql.Append("FDifferenceNote = @FDifferenceNote,");
            xSql.Append("Fmodifytime = @Fmodifytime,");
            xSql.Append("FSignTableman = @FSignTableman,");
            xSql.Append("FSignUpdatetime = @FSignUpdatetime,");
            xSql.Append("FTabooArea = @FTabooArea,");
            xSql.Append("FTemporaryControlArea = @FTemporaryControlArea,");
            xSql.Append("FType = @FType,");
            xSql.Append("FUploadtime = @FUploadtime,");
            xSql.Append("FWzm = @FWzm,");
            xSql.Append("FZxzq = @FZxzq,");
            xSql.Append("FZysxz = @FZysxz,");
            xSql.Append("ImageFile = @ImageFile,");
            xSql.Append("area = @area,");
            xSql.Append("audit_files = @audit_files,");
            xSql.Append("audit_status = @audit_status,");
            xSql.Append("audit_suggest = @audit_suggest,");
            xSql.Append("audittime = @audittime,");
            xSql.Append("auditor = @auditor,");
            xSql.Append("exp_id = @exp_id,");
            xSql.Append("fid = @fid,");
            xSql.Append("interpretdate = @interpretdate,");
            xSql.Append("is_qualite_check = @is_qualite_check,");
            xSql.Append("length = @length,");
            xSql.Append("numberid = @numberid,");
            xSql.Append("part_id = @part_id,");
            xSql.Append("project_part_id = @project_part_id,");
            xSql.Append("qc_opinion = @qc_opinion,");
            xSql.Append("site_coord = @site_coord,");
            // The list of assignments ends with a trailing comma, so the last character is dropped
            // here; the WHERE text added next must follow the final assignment directly.
            xSql.Remove(xSql.Length - 1, 1);
            Sql.SqlClauseBuilder.AppendWhere(xSql, aWhere, xParamList);
            xSql.Append(";");
            // Restoring sets FDelete and FDifference to 0, clears FDifferenceNote to an empty
            // string and stamps Fmodifytime with the current time. Parameter names come from the
            // FN_ constants and must match the @ names written into the SET list above.
            xParamList.Add(new SQLiteParameter() { ParameterName = JW_SeniorHotspotGuide.FN_FDelete, Value = 0 });
            xParamList.Add(new SQLiteParameter() { ParameterName = JW_SeniorHotspotGuide.FN_FDifference, Value = 0 });
            xParamList.Add(new SQLiteParameter() { ParameterName = JW_SeniorHotspotGuide.FN_FDifferenceNote, Value = string.Empty });
            xParamList.Add(new SQLiteParameter() { ParameterName = JW_SeniorHotspotGuide.FN_Fmodifytime, Value = MyTools.CurrentDateTime() });
            DbCommand xCmd = new SQLiteCommand();
            xCmd.Connection = aConn;
            xCmd.CommandText = xSql.ToString();
            xCmd.Parameters.AddRange(xParamList.ToArray());
            return xCmd;
        }


        /// <summary>
        /// 返回得到恢复数据的命令
        /// <para>恢复数据库表[JW_SeniorHotspotGuide]的命令</para>
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aUuid">修改的数据的uuid主键值</param>
        /// <returns>指定连接对象的命名行对象</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.Common.DbCommand GetRestoreCommand(System.Data.Common.DbConnection aConn, long aUuid)
        {
            StringBuilder xSql = new StringBuilder();
            List<SQLiteParameter> xParamList = new List<SQLiteParameter>();

            // 设置SQL命令对象的查询语句
            xSql.Append("UPDATE " + JW_SeniorHotspotGuide.TableName + " SET ");
            // The leading space keeps " SET " from running into the first assignment. Every other
            // line ends with a comma that the removal below depends on.
            xSql.Append(" FDelete = @FDelete,");
            xSql.Append("FDifference = @FDifference,");
            xSql.Append("FDifferenceNote = @FDifferenceNote,");
            xSql.Append("Fmodifytime = @Fmodifytime,");
            xSql.Append("FSignTableman = @FSignTableman,");
            xSql.Append("FSignUpdatetime = @FSignUpdatetime,");
            xSql.Append("FTabooArea = @FTabooArea,");
            xSql.Append("FTemporaryControlArea = @FTemporaryControlArea,");
            xSql.Append("FType = @FType,");
            xSql.Append("FUploadtime = @FUploadtime,");
            xSql.Append("FWzm = @FWzm,");
            xSql.Append("FZxzq = @FZxzq,");
            xSql.Append("FZysxz = @FZysxz,");
            xSql.Append("ImageFile = @ImageFile,");
            xSql.Append("area = @area,");
            xSql.Append("audit_files = @audit_files,");
            xSql.Append("audit_status = @audit_status,");
            xSql.Append("audit_suggest = @audit_suggest,");
            xSql.Append("audittime = @audittime,");
            xSql.Append("auditor = @auditor,");
            xSql.Append("exp_id = @exp_id,");
            xSql.Append("fid = @fid,");
            xSql.Append("interpretdate = @interpretdate,");
            xSql.Append("is_qualite_check = @is_qualite_check,");
            xSql.Append("length = @length,");
            xSql.Append("numberid = @numberid,");
            xSql.Append("part_id = @part_id,");
            xSql.Append("project_part_id = @project_part_id,");
            xSql.Append("qc_opinion = @qc_opinion,");
            xSql.Append("site_coord = @site_coord,");
            // The list of assignments ends with a trailing comma, so the last character is dropped
            // here before the key condition is added.
            xSql.Remove(xSql.Length - 1, 1);
            xSql.Append(" WHERE uuid = @uuid ");
            xSql.Append(";");
            // Same restore values as the condition-based overload: FDelete and FDifference go to
            // 0, the note is emptied and the modify time is refreshed.
            xParamList.Add(new SQLiteParameter() { ParameterName = JW_SeniorHotspotGuide.FN_FDelete, Value = 0 });
            xParamList.Add(new SQLiteParameter() { ParameterName = JW_SeniorHotspotGuide.FN_FDifference, Value = 0 });
            xParamList.Add(new SQLiteParameter() { ParameterName = JW_SeniorHotspotGuide.FN_FDifferenceNote, Value = string.Empty });
            xParamList.Add(new SQLiteParameter() { ParameterName = JW_SeniorHotspotGuide.FN_Fmodifytime, Value = MyTools.CurrentDateTime() });
            // The key parameter is added last; its name comes from FN_uuid and must match the
            // @uuid written into the WHERE text.
            xParamList.Add(new SQLiteParameter() { ParameterName = JW_SeniorHotspotGuide.FN_uuid, Value = aUuid });
            DbCommand xCmd = new SQLiteCommand();
            xCmd.Connection = aConn;
            xCmd.CommandText = xSql.ToString();
            xCmd.Parameters.AddRange(xParamList.ToArray());
            return xCmd;
        }
#endif
        #endregion
    }
}
