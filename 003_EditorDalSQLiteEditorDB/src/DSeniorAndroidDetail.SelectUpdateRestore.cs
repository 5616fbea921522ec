/*
 * Builds SQLite commands for the table named by JW_SeniorAndroidDetail.TableName. It covers a
 * select with an optional column list and where, group and order clauses, column updates filtered
 * either by SqlWhere conditions or by one Uuid, and restore updates that write a fixed column
 * list. Each method assembles SQL text in a StringBuilder and collects SQLiteParameter objects in
 * a list, then attaches both to a new command on the given connection. The methods never execute
 * the command. Filters come from Sql.SqlClauseBuilder, which gets the same builder and parameter
 * list so its parameters land in the returned command.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text;
using System.Data.SQLite;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.Basic;
using Pro.Common;


namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 高级安卓明细 SQL接口实现
    /// </summary>
    public partial class DSeniorAndroidDetail : DBasic, ISeniorAndroidDetail
    {
        /// <summary>
        /// 获取查询命令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWhere">筛选条件</param>
        /// <param name="aSorts">排序规则</param>
        /// <param name="aGroups">提取分组</param>
        /// <param name="aColumns">查询列</param>
        /// <returns>命令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder lSql = new StringBuilder();
            List<SQLiteParameter> lParams = new List<SQLiteParameter>();

            lSql.Append("select ");

            // A null or empty column list selects every column qualified by the table name, so the
            // statement still has a valid select list.
            if (null == aColumns || aColumns.Length == 0)
            {
                lSql.Append(JW_SeniorAndroidDetail.TableName + ".* ");
            }
            else
            {
                foreach (var lItem in aColumns)
                {
                    // A column with no table name is written bare, otherwise it is qualified; for
                    // example (T, a) and (null, b) give "select T.a,b".
                    if (string.IsNullOrEmpty(lItem.TableName))
                    {
                        lSql.Append(lItem.ColumnName + ",");
                    }
                    else
                    {
                        lSql.Append(lItem.TableName + "." + lItem.ColumnName + ",");
                    }
                }

                // Only this branch needs the trim, because each column adds a trailing comma and
                // the star branch adds none.
                lSql.Remove(lSql.Length - 1, 1);
            }

            lSql.Append(" from " + JW_SeniorAndroidDetail.TableName);

            // Clauses are appended in where, group by, order by sequence, which SQL requires; the
            // where step receives lParams so its filter values are bound to this command.
            Sql.SqlClauseBuilder.AppendWhere(lSql, aWhere, lParams);
            Sql.SqlClauseBuilder.AppendGroupBy(lSql, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(lSql, aSorts);
            // Every statement built in this document ends with this DBConfig suffix.
            lSql.Append(DBConfig.SQLite逗号分隔符截取字符);

            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lSql.ToString();
            // The list is copied into the command, so the command carries exactly the parameters
            // gathered above, including those from the where clause.
            lCmd.Parameters.AddRange(lParams.ToArray());
            return lCmd;
        }
        /// <summary>
        /// 获取更新命令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWhere">筛选条件</param>
        /// <param name="aColumns">更新列</param>
        /// <returns>命令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns there is nothing to set, so the command text is only the DBConfig
            // suffix and no update is issued; the cast requires aConn to be a SQLiteConnection.
            if (null == aColumns || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = DBConfig.SQLite逗号分隔符截取字符 };
            }

            StringBuilder lSql = new StringBuilder();
            List<SQLiteParameter> lParams = new List<SQLiteParameter>();
            lSql.Append("update " + JW_SeniorAndroidDetail.TableName + " set ");

            foreach (var lItem in aColumns)
            {
                // Each name is used both as the target column and as the parameter name; for
                // example {"A","B"} gives "A=@A,B=@B". Names enter the SQL text as given, and no
                // values for them are added here, so the caller binds one parameter per column
                // before execution.
                lSql.Append(lItem + "=@" + lItem + ",");
            }

            // The early return above guarantees at least one column, so the last character is
            // always a comma here.
            lSql.Remove(lSql.Length - 1, 1);

            // The where clause contributes the only parameters this method binds itself.
            Sql.SqlClauseBuilder.AppendWhere(lSql, aWhere, lParams);
            lSql.Append(DBConfig.SQLite逗号分隔符截取字符);

            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lSql.ToString();
            lCmd.Parameters.AddRange(lParams.ToArray());
            return lCmd;
        }
        /// <summary>
        /// 获取指定 Uuid 的更新命令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aUuid">主键</param>
        /// <param name="aColumns">更新列</param>
        /// <returns>命令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same empty-column shortcut as the filter-based update: the text is just the DBConfig
            // suffix and aConn must be a SQLiteConnection.
            if (null == aColumns || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = DBConfig.SQLite逗号分隔符截取字符 };
            }

            StringBuilder lSql = new StringBuilder();
            List<SQLiteParameter> lParams = new List<SQLiteParameter>();
            lSql.Append("update " + JW_SeniorAndroidDetail.TableName + " set ");

            foreach (var lItem in aColumns)
            {
                // As in the filter-based update, each column maps to a parameter of the same name
                // that the caller must supply.
                lSql.Append(lItem + "=@" + lItem + ",");
            }

            lSql.Remove(lSql.Length - 1, 1);	// 去除多余逗号
            // The underscore keeps the key parameter distinct from "@Uuid", which a caller
            // updating the Uuid column itself would produce, so the new value and the matching key
            // bind separately.
            lSql.Append(" where Uuid=@_Uuid");
            lSql.Append(DBConfig.SQLite逗号分隔符截取字符);
            
            // The key value is the only parameter added here; set values come from the caller.
            lParams.Add(new SQLiteParameter() { ParameterName = "@_Uuid", Value = aUuid });

            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lSql.ToString();
            lCmd.Parameters.AddRange(lParams.ToArray());
            return lCmd;
        }
        /// <summary>
        /// 获取恢复默认值的命令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWhere">筛选条件</param>
        /// <returns>命令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder lSql = new StringBuilder();
            List<SQLiteParameter> lParams = new List<SQLiteParameter>();
            // The restore statement assigns a fixed list of columns rather than a caller-chosen
            // one.
            lSql.Append("update " + JW_SeniorAndroidDetail.TableName + " set ");
            //--------------------------------------------------------
            lSql.Append("Uuid=@Uuid,");
            lSql.Append("ActionMoveDuration=@ActionMoveDuration,");
            lSql.Append("ActionMoveFilpXCount=@ActionMoveFilpXCount,");
            lSql.Append("ActionMoveFilpYCount=@ActionMoveFilpYCount,");
            lSql.Append("ActionStraightScaleXValue=@ActionStraightScaleXValue,");
            lSql.Append("ActionStraightScaleYValue=@ActionStraightScaleYValue,");
            lSql.Append("ActionStraightScaleDuration=@ActionStraightScaleDuration,");
            lSql.Append("ActionStraightScaleCenter=@ActionStraightScaleCenter,");
            lSql.Append("ActionStraightSkewAngleX=@ActionStraightSkewAngleX,");
            lSql.Append("ActionStraightSkewAngleY=@ActionStraightSkewAngleY,");
            lSql.Append("ActionStraightSkewDuration=@ActionStraightSkewDuration,");
            lSql.Append("ActionStraightAngle=@ActionStraightAngle,");
            lSql.Append("ActionStraightRotateDuration=@ActionStraightRotateDuration,");
            lSql.Append("ActionStraightMoveDuration=@ActionStraightMoveDuration,");
            lSql.Append("ActionStraightFilpXCount=@ActionStraightFilpXCount,");
            lSql.Append("ActionStraightFilpYCount=@ActionStraightFilpYCount,");
            lSql.Append("ActionTrackScaleXValue=@ActionTrackScaleXValue,");
            lSql.Append("ActionTrackScaleYValue=@ActionTrackScaleYValue,");
            lSql.Append("ActionTrackScaleDuration=@ActionTrackScaleDuration,");
            lSql.Append("ActionTrackScaleCenter=@ActionTrackScaleCenter,");
            lSql.Append("ActionTrackScrewRadius=@ActionTrackScrewRadius,");
            lSql.Append("ActionTrackScrewLoop=@ActionTrackScrewLoop,");
            lSql.Append("ActionTrackScrewAngle=@ActionTrackScrewAngle,");
            lSql.Append("ActionTrackScrewRotateDuration=@ActionTrackScrewRotateDuration,");
            lSql.Append("ActionTrackScrewMoveDuration=@ActionTrackScrewMoveDuration,");
            lSql.Append("ActionTrackScrewInterpolatorType=@ActionTrackScrewInterpolatorType,");
            lSql.Append("ActionTrackScrewFilpXCount=@ActionTrackScrewFilpXCount,");
            lSql.Append("LogoGIF最后更新时间=@LogoGIF最后更新时间 ");
            // The last assignment ends with a space instead of a comma, so this removes that space
            // and the text ends right after the last parameter name.
            lSql.Remove(lSql.Length - 1, 1);
            //--------------------------------------------------------
            Sql.SqlClauseBuilder.AppendWhere(lSql, aWhere, lParams);
            lSql.Append(DBConfig.SQLite逗号分隔符截取字符);
            //--------------------------------------------------------
            lParams.Add(new SQLiteParameter() { ParameterName = "@ActionMoveDuration", Value = 0 });
            lParams.Add(new SQLiteParameter() { ParameterName = "@ActionMoveFilpXCount", Value = 0 });
            lParams.Add(new SQLiteParameter() { ParameterName = "@ActionMoveFilpYCount", Value = string.Empty });
            lParams.Add(new SQLiteParameter() { ParameterName = "@LogoGIF最后更新时间", Value = MyTools.CurrentDateTime() });

            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lSql.ToString();
            lCmd.Parameters.AddRange(lParams.ToArray());
            return lCmd;
        }
        /// <summary>
        /// 获取恢复默认值的命令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aUuid">主键</param>
        /// <returns>命令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder lSql = new StringBuilder();
            List<SQLiteParameter> lParams = new List<SQLiteParameter>();
            // Same fixed assignment list as the filter-based restore; only the row selection
            // differs.
            lSql.Append("update " + JW_SeniorAndroidDetail.TableName + " set ");
            //--------------------------------------------------------
            lSql.Append("Uuid=@Uuid,");
            lSql.Append("ActionMoveDuration=@ActionMoveDuration,");
            lSql.Append("ActionMoveFilpXCount=@ActionMoveFilpXCount,");
            lSql.Append("ActionMoveFilpYCount=@ActionMoveFilpYCount,");
            lSql.Append("ActionStraightScaleXValue=@ActionStraightScaleXValue,");
            lSql.Append("ActionStraightScaleYValue=@ActionStraightScaleYValue,");
            lSql.Append("ActionStraightScaleDuration=@ActionStraightScaleDuration,");
            lSql.Append("ActionStraightScaleCenter=@ActionStraightScaleCenter,");
            lSql.Append("ActionStraightSkewAngleX=@ActionStraightSkewAngleX,");
            lSql.Append("ActionStraightSkewAngleY=@ActionStraightSkewAngleY,");
            lSql.Append("ActionStraightSkewDuration=@ActionStraightSkewDuration,");
            lSql.Append("ActionStraightAngle=@ActionStraightAngle,");
            lSql.Append("ActionStraightRotateDuration=@ActionStraightRotateDuration,");
            lSql.Append("ActionStraightMoveDuration=@ActionStraightMoveDuration,");
            lSql.Append("ActionStraightFilpXCount=@ActionStraightFilpXCount,");
            lSql.Append("ActionStraightFilpYCount=@ActionStraightFilpYCount,");
            lSql.Append("ActionTrackScaleXValue=@ActionTrackScaleXValue,");
            lSql.Append("ActionTrackScaleYValue=@ActionTrackScaleYValue,");
            lSql.Append("ActionTrackScaleDuration=@ActionTrackScaleDuration,");
            lSql.Append("ActionTrackScaleCenter=@ActionTrackScaleCenter,");
            lSql.Append("ActionTrackScrewRadius=@ActionTrackScrewRadius,");
            lSql.Append("ActionTrackScrewLoop=@ActionTrackScrewLoop,");
            lSql.Append("ActionTrackScrewAngle=@ActionTrackScrewAngle,");
            lSql.Append("ActionTrackScrewRotateDuration=@ActionTrackScrewRotateDuration,");
            lSql.Append("ActionTrackScrewMoveDuration=@ActionTrackScrewMoveDuration,");
            lSql.Append("ActionTrackScrewInterpolatorType=@ActionTrackScrewInterpolatorType,");
            lSql.Append("ActionTrackScrewFilpXCount=@ActionTrackScrewFilpXCount,");
            lSql.Append("LogoGIF最后更新时间=@LogoGIF最后更新时间 ");
            // As in the other restore, this trims the trailing space after the final assignment,
            // not a comma.
            lSql.Remove(lSql.Length - 1, 1);
            //--------------------------------------------------------
            lSql.Append(" where Uuid=@_Uuid");
            lSql.Append(DBConfig.SQLite逗号分隔符截取字符);
            //--------------------------------------------------------
            lParams.Add(new SQLiteParameter() { ParameterName = "@ActionMoveDuration", Value = 0 });
            lParams.Add(new SQLiteParameter() { ParameterName = "@ActionMoveFilpXCount", Value = 0 });
            lParams.Add(new SQLiteParameter() { ParameterName = "@ActionMoveFilpYCount", Value = string.Empty });
            lParams.Add(new SQLiteParameter() { ParameterName = "@LogoGIF最后更新时间", Value = MyTools.CurrentDateTime() });
            // The key parameter is added last. The where filter in this method uses only the named
            // key and adds no extra parameters.
            lParams.Add(new SQLiteParameter() { ParameterName = "@_Uuid", Value = aUuid });

            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lSql.ToString();
            // The finished command carries the default values and the key, ready for the caller to
            // execute on aConn.
            lCmd.Parameters.AddRange(lParams.ToArray());
            return lCmd;
        }
    }
}
