/*
 * Builds SQLite commands for the group table, and in one case runs a query directly. The commands
 * are a REPLACE that writes a full row through named parameters, a SELECT with an optional column
 * list plus where, group and order clauses, two UPDATEs that set caller-chosen columns (by a where
 * list or by one UUID), and a restore UPDATE that clears flags and cloud fields. Most methods only
 * build a DbCommand on the caller's connection and leave execution and disposal to the caller.
 * GetByDepth alone opens its own connection, runs its query and returns the UUIDs read. Where text
 * comes from SqlClauseBuilder, which is given the shared StringBuilder and parameter list; that
 * list is attached to the command only after the call.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;


using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DGroup : DBasic, IGroup, IBasic
    {
        #region Replace
        /// <summary>
        /// 获取新增修改命令
        /// </summary>
        /// <param name="aConn">连接对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // REPLACE INTO deletes any row that conflicts on a unique key and inserts the new one.
            // Any table column left out of this list, such as the PlanUUID column queried by
            // GetByDepth, takes its default value rather than keeping the old one. No parameters
            // are added here, so the caller must supply all 33 named values before executing.
            StringBuilder sbCmd = new StringBuilder();
            
            sbCmd.Append("REPLACE INTO " + JW_Group.TableName + "(");
            
            sbCmd.Append("Uuid,");
            
            sbCmd.Append("Remark,");
            
            sbCmd.Append("Lvl,");
            
            sbCmd.Append("Sort,");
            
            sbCmd.Append("ParentUuid,");
            
            sbCmd.Append("IsSys,");
            
            sbCmd.Append("IsDelete,");
            
            sbCmd.Append("IsDefault,");
            
            sbCmd.Append("IsDefaultPlus,");
            
            sbCmd.Append("IsV8,");
            
            sbCmd.Append("IsAsync,");
            
            sbCmd.Append("Des,");
            
            sbCmd.Append("Prompt,");
            
            sbCmd.Append("Channel,");
            
            sbCmd.Append("VName,");
            
            sbCmd.Append("V8Path,");
            
            sbCmd.Append("V8Class,");
            
            sbCmd.Append("V8Fun,");
            
            sbCmd.Append("V8Version,");
            
            sbCmd.Append("A,");
            
            sbCmd.Append("B,");
            
            sbCmd.Append("C,");
            
            sbCmd.Append("D,");
            
            sbCmd.Append("E,");
            
            sbCmd.Append("F,");
            
            sbCmd.Append("G,");
            
            sbCmd.Append("H,");
            
            sbCmd.Append("I,");
            
            sbCmd.Append("Nickname,");
            
            sbCmd.Append("ReleaseFlag,");
            
            sbCmd.Append("PackFlag,");
            
            sbCmd.Append("SourceFlag,");
            
            sbCmd.Append("EditTime,");
            
            // Every column is appended with a trailing comma, so the last one is cut here. SQLite
            // pairs columns with VALUES by position, so both lists must keep the same order and
            // the same count.
            sbCmd.Remove(sbCmd.Length - 1, 1); //移除末尾","

            sbCmd.Append(@") VALUES (");
            // Each placeholder repeats its column name, so caller parameters bind by that name.
            sbCmd.Append(@"@Uuid,");
            
            sbCmd.Append(@"@Remark,");
            
            sbCmd.Append(@"@Lvl,");
            
            sbCmd.Append(@"@Sort,");
            
            sbCmd.Append(@"@ParentUuid,");
            
            sbCmd.Append(@"@IsSys,");
            
            sbCmd.Append(@"@IsDelete,");
            
            sbCmd.Append(@"@IsDefault,");
            
            sbCmd.Append(@"@IsDefaultPlus,");
            
            sbCmd.Append(@"@IsV8,");
            
            sbCmd.Append(@"@IsAsync,");
            
            sbCmd.Append(@"@Des,");
            
            sbCmd.Append(@"@Prompt,");
            
            sbCmd.Append(@"@Channel,");
            
            sbCmd.Append(@"@VName,");
            
            sbCmd.Append(@"@V8Path,");
            
            sbCmd.Append(@"@V8Class,");
            
            sbCmd.Append(@"@V8Fun,");
            
            sbCmd.Append(@"@V8Version,");
            
            sbCmd.Append(@"@A,");
            
            sbCmd.Append(@"@B,");
            
            sbCmd.Append(@"@C,");
            
            sbCmd.Append(@"@D,");
            
            sbCmd.Append(@"@E,");
            
            sbCmd.Append(@"@F,");
            
            sbCmd.Append(@"@G,");
            
            sbCmd.Append(@"@H,");
            
            sbCmd.Append(@"@I,");
            
            sbCmd.Append(@"@Nickname,");
            
            sbCmd.Append(@"@ReleaseFlag,");
            
            sbCmd.Append(@"@PackFlag,");
            
            sbCmd.Append(@"@SourceFlag,");
            
            sbCmd.Append(@"@EditTime,");
            

            sbCmd.Remove(sbCmd.Length - 1, 1);
            sbCmd.Append(");");

            // The command is returned unexecuted and undisposed; the caller owns its lifetime.
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();

            return oRst;
        }

        #endregion

        #region Select

        /// <summary>
        /// 获取查询命令
        /// </summary>
        /// <param name="aConn">连接对象</param>
        /// <param name="aWhere">检索条件</param>
        /// <param name="aSorts">排序列</param>
        /// <param name="aGroups">分组列</param>
        /// <param name="aColumns">结果列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) 
        {
            var sbCmd = new StringBuilder();
            var oPars = new List<SQLiteParameter>();

            sbCmd.Append(@"SELECT ");

            #region aColumns
            // When no columns are given, every column is selected as "table.*".
            if (aColumns == null || aColumns.Length == 0)
            {
                sbCmd.Append(JW_Group.TableName + ".*");
            }
            else
            {
                foreach (var oColumn in aColumns)
                {
                    // A column without a table name is written bare; one with a table is
                    // qualified, so table "g" and column "Uuid" give "g.Uuid". Names are
                    // concatenated into the SQL text as is, so they must be real column names.
                    if (string.IsNullOrEmpty(oColumn.TableName))
                    {
                        sbCmd.Append(oColumn.ColumnName + ",");
                        continue;
                    }
                    sbCmd.Append(oColumn.TableName + "." + oColumn.ColumnName + ",");
                }
                //移除末尾","
                sbCmd.Remove(sbCmd.Length - 1, 1);
            }
            #endregion aColumns

            // The spaces around FROM keep the clauses appended afterwards separated from the table
            // name.
            sbCmd.Append(@" FROM " + JW_Group.TableName + " ");

            #region aWhere
            // The builder writes the where text into sbCmd and gathers its parameters into oPars.
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            #endregion aWhere

            #region 排序,分组
            // GROUP BY has to come before ORDER BY in SQL, so these two calls must stay in this
            // order.
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            #endregion 排序

            sbCmd.Append(";");

            //Select命令直接返回
            DbCommand oRes = new SQLiteCommand();
            oRes.Connection = aConn;
            oRes.CommandText = sbCmd.ToString();
            // Added last, so every parameter the where builder collected is on the command.
            oRes.Parameters.AddRange(oPars.ToArray());
            return oRes;
        }
        #endregion

        #region Update
        /// <summary>
        /// 获取编辑命令
        /// </summary>
        /// <param name="aConn">连接对象</param>
        /// <param name="aWhere">检索条件</param>
        /// <param name="aColumns">字段集合</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns) 
        {
            // With no columns, the command text is just ";", so running it changes no row instead
            // of failing on an empty SET. The cast means a DbConnection that is not a
            // SQLiteConnection throws InvalidCastException on this path.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";",
                };
            }

            var sbCmd = new StringBuilder();
            var oPars = new List<SQLiteParameter>();

            sbCmd.Append(@"UPDATE " + JW_Group.TableName + @" SET ");
            // Each column becomes "name=@name", so {"Remark","Sort"} gives
            // "Remark=@Remark,Sort=@Sort". No values are added for these placeholders; the caller
            // adds them under the column names.
            foreach (var sColumn in aColumns)
            {
                sbCmd.Append(sColumn + "=@" + sColumn + ",");
            }
            //移除末尾","
            sbCmd.Remove(sbCmd.Length - 1, 1);

            #region aWhere
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            #endregion aWhere

            sbCmd.Append(";");

            DbCommand oRes = new SQLiteCommand();
            oRes.Connection = aConn;
            oRes.CommandText = sbCmd.ToString();
            // Only the where parameters are attached here; the SET values still have to be added
            // before execution.
            oRes.Parameters.AddRange(oPars.ToArray());

            return oRes;
        }

        /// <summary>
        /// 获取编辑命令
        /// </summary>
        /// <param name="aConn">连接对象</param>
        /// <param name="aUuid">Uuid关系</param>
        /// <param name="aColumns">字段集合</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns) 
        {
            // Same empty-column handling as the where-list overload: a ";" command that updates
            // nothing.
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand()
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";",
                };
            }

            var sbCmd = new StringBuilder();
            var oPars = new List<SQLiteParameter>();

            sbCmd.Append(@"UPDATE " + JW_Group.TableName + @" SET ");
            foreach (var sColumn in aColumns)
            {
                sbCmd.Append(sColumn + "=@" + sColumn + ",");
            }
            //移除末尾","
            sbCmd.Remove(sbCmd.Length - 1, 1);

            // Limits the update to the single row whose UUID equals aUuid, the only parameter this
            // method adds; callers that build one command for many rows set UUID per row.
            sbCmd.Append(@" WHERE UUID=@UUID");

            sbCmd.Append(";");

            oPars.Add(new SQLiteParameter {ParameterName = "UUID",Value = aUuid});

            DbCommand oRes = new SQLiteCommand();
            oRes.Connection = aConn;
            oRes.CommandText = sbCmd.ToString();
            // The caller must still add one parameter per column in aColumns for the SET list.
            oRes.Parameters.AddRange(oPars.ToArray());

            return oRes;
        }


        /// <summary>
        /// 获取重置数据的命令
        /// </summary>
        /// <param name="aConn">连接对象</param>
        /// <param name="aWhere">检索条件</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere) 
        {
            // Resets matching rows by clearing the delete, default, system, V8 and async flags,
            // emptying Nickname and zeroing the three cloud flags. It also stamps EditTime.
            var sbCmd = new StringBuilder();
            var oPars = new List<SQLiteParameter>();

            sbCmd.Append(@"UPDATE " + JW_Group.TableName + @" SET ");
            // These values are written as literals in the SQL text; @EditTime is the placeholder
            // whose value is read from the parameter list.
            sbCmd.Append(" IsDelete = 0,"); //删除状态
            sbCmd.Append(" IsDefault = 0,"); //默认数据
            sbCmd.Append(" IsDefaultPlus = 0,"); //默认数据扩展
            sbCmd.Append(" IsSys = 0,"); //系统数据
			sbCmd.Append(" IsV8 = 0,"); //V8
			sbCmd.Append(" IsAsync = 0,"); //Async


            sbCmd.Append(" Nickname = '',"); //云端上架名称,64
            sbCmd.Append(" ReleaseFlag = 0,"); //云端上架状态
            sbCmd.Append(" SourceFlag = 0,"); //云端上架来源
            sbCmd.Append(" PackFlag = 0,"); //云端上架类型

            sbCmd.Append(" EditTime =@EditTime,"); //编辑时间

            //移除末尾","
            sbCmd.Remove(sbCmd.Length - 1, 1);

            #region aWhere
            // The where text goes after the SET list and before the closing ";".
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            #endregion aWhere

            sbCmd.Append(";");

            oPars.Add(new SQLiteParameter
            {
                ParameterName = "Nickname",
                Value = string.Empty
            });

            oPars.Add(new SQLiteParameter
            {
                ParameterName = "ReleaseFlag",
                Value = 0
            });

            oPars.Add(new SQLiteParameter
            {
                ParameterName = "PackFlag",
                Value = 0
            });

            oPars.Add(new SQLiteParameter
            {
                ParameterName = "SourceFlag",
                Value = 0
            });

            // The time is taken when the command is built, not when it runs, so a command executed
            // later records its build time.
            oPars.Add(new SQLiteParameter
            {
                ParameterName = "EditTime",
                Value = MyTools.CurrentDateTime()
            });

            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());

            return oRst;
        }
        #endregion Update

        #region GetByDepth
        /// <summary>
        /// 数据区域的分组 (BSeniorAtlas.BatchTasks's region jobs): the UUIDs of the group aGroupUuid when one is named and the
        /// query is not deep, else of the plan aPlanUuid's groups when a plan is named, else of every group; read on a
        /// connection of its own to the account's database file (none when the file is missing).
        /// </summary>
        public List<long> GetByDepth(Editor.Domain.Common.DBKey aKey, bool aIsDeepth, long aPlanUuid, long aGroupUuid)
        {
            var oRst = new List<long>();
            // Only the UUID column is read, so each result row gives one long.
            var sbCmd = new StringBuilder("SELECT UUID FROM " + JW_Group.TableName);
            // The filter is chosen in order. Not deep with a group UUID selects one group.
            // Otherwise a plan UUID filters by plan, and otherwise there is no filter. For
            // example, aIsDeepth=true, aPlanUuid=7, aGroupUuid=3 gives "WHERE PlanUUID=@PlanUUID"
            // bound to 7. aIsDeepth=false with both UUIDs 0 returns every group.
            if (!aIsDeepth && aGroupUuid != 0)
            {
                sbCmd.Append(" WHERE UUID=@UUID");
            }
            else if (aPlanUuid != 0)
            {
                sbCmd.Append(" WHERE PlanUUID=@PlanUUID");
            }
            // A connection is opened per call and disposed by the using block, so nothing from the
            // caller's connection or transaction is shared.
            using (var oConn = Editor.DalSQLite.Manager.MiredorSqliteManager.GetSQLiteConnection(string.Empty, Editor.DalSQLite.Manager.DBFileManager.GetDatabasePath(aKey)))
            {
                // A null connection returns an empty list, the same result as a query matching no
                // rows, so callers cannot tell the two apart.
                if (oConn == null)
                {
                    return oRst;
                }
                using (var oComm = new SQLiteCommand(sbCmd.ToString(), oConn))
                {
                    // Both values are bound on every call, so whichever filter was appended above
                    // finds its parameter.
                    oComm.Parameters.AddWithValue("UUID", aGroupUuid);
                    oComm.Parameters.AddWithValue("PlanUUID", aPlanUuid);
                    using (var oReader = oComm.ExecuteReader())
                    {
                        while (oReader.Read())
                        {
                            // Without ORDER BY, the UUIDs come back in whatever order SQLite
                            // returns the rows.
                            oRst.Add(oReader.GetInt64(0));
                        }
                    }
                }
            }
            return oRst;
        }
        #endregion GetByDepth
    }
}
