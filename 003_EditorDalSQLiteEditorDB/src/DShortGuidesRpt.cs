/*
 * Builds SQLite commands and query pieces for the JW_ShortGuidesRpt report table, and fills their
 * parameters from entity objects. The Get*Command methods assemble SQL text with StringBuilder and
 * attach only the parameters they create themselves: ID, or those added by
 * SqlClauseBuilder.AppendWhere. Each returns an unexecuted command on the given connection.
 * Insert, replace and update commands carry named placeholders that must then be filled by one of
 * the SetParameter overloads, using the same column names. The GetWhere*, GetSort, GetGroup and
 * GetColumns helpers bind conditions, sorts, groups and columns to this table so they can be
 * passed back into these builders.
 */
namespace Editor.DalSQLite.EditorDB
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Text;
    using Editor.DalInterface.EditorDB;
    using Editor.DalSQLite.Basic;
    using Editor.DalSQLite.Manager;
    using Editor.Domain.EditorDB;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Model;
    using Pro.Common;
    using Sql;

    /// <summary>
    /// 短语列报表(JW_ShortGuidesRpt)表数据访问类
    /// </summary>
    public class DShortGuidesRpt : DBasic, IShortGuidesRpt
    {
        #region 常量

        /// <summary>
        /// 指定的表名
        /// </summary>
        private readonly string FSpecTableName = JW_ShortGuidesRpt.TableName;

        #endregion

        #region 基本SQL语句操作对象

        /// <summary>
        /// 获取基本删除语句Command对象(参数以?形式命名)
        /// 使用前提:连接对象已指定
        /// 参数:[aWhere:删除依据]
        /// 说明:1.连接对象参数无效化(使用前需要重设连接对象)
        ///      2.参数个数具有唯一性
        /// </summary>
        /// <param name="aConn">连接对象</param>
        /// <param name="aWhere">删除依据</param>
        /// <returns>返回Command对象</returns>
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            // The table name is concatenated into the text, while condition values travel through
            // LParams, so the command's parameters are exactly what AppendWhere produced.
            StringBuilder LSqlStr = new StringBuilder();
            LSqlStr.Append("DELETE FROM " + JW_ShortGuidesRpt.TableName + " ");

            //删除条件
            List<SQLiteParameter> LParams = new List<SQLiteParameter>();
            // AppendWhere writes the WHERE text and adds its values to LParams; if it appends no
            // condition, the statement reads DELETE FROM the table and removes every row.
            SqlClauseBuilder.AppendWhere(LSqlStr, aWhere, LParams);

            LSqlStr.Append(";");

            //删除Command对象
            DbCommand LComm = new SQLiteCommand();
            // The connection is assigned but not opened here; opening it and executing the command
            // are left to the caller.
            LComm.Connection = aConn;
            LComm.CommandText = LSqlStr.ToString();
            // Only the parameters built above are attached; with an empty LParams the command
            // carries no parameters.
            LComm.Parameters.AddRange(LParams.ToArray());
            return LComm;
        }

        /// <summary>
        /// 获取基本删除Command对象(参数以?形式命名)
        /// 使用前提:连接对象已指定
        /// 参数:[aUuid:ID1]
        /// 说明:1.连接对象参数无效化(使用前需要重设连接对象)
        ///      2.参数个数具有唯一性
        /// </summary>
        /// <param name="aConn">连接对象</param>
        /// <param name="aUuid">ID1</param>
        /// <returns>返回Command对象</returns>
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            // Deletes by ID, the same key used by the ID-based GetUpdateCommand overload and by
            // SetParameter for the ID column.
            StringBuilder LSqlStr = new StringBuilder();
            LSqlStr.Append("DELETE FROM " + JW_ShortGuidesRpt.TableName + " ");

            //删除条件
            List<SQLiteParameter> LParams = new List<SQLiteParameter>();
            // Example: aUuid 42 yields DELETE FROM JW_ShortGuidesRpt.TableName  WHERE ID=@ID; with
            // one parameter named ID holding 42; the doubled space from the two appends does not
            // affect the SQL.
            LSqlStr.Append(" WHERE ID=" + "@ID");
            LSqlStr.Append(";");
            LParams.Add(new SQLiteParameter
            {
                ParameterName = "ID",
                Value = aUuid
            });

            //删除Command对象
            DbCommand LComm = new SQLiteCommand();
            LComm.Connection = aConn;
            LComm.CommandText = LSqlStr.ToString();
            LComm.Parameters.AddRange(LParams.ToArray());
            return LComm;
        }

        /// <summary>
        /// 获取基本新增语句Command对象(参数以?形式命名)
        /// 使用前提:连接对象已指定
        /// 说明:连接对象参数无效化(使用前需要重设连接对象)
        /// </summary>
        /// <param name="aConn">连接对象</param>
        /// <returns>返回Command对象</returns>
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // The column list and the VALUES placeholders must stay in the same order and count,
            // nine each. Adding a column means changing both lists, GetReplaceCommand and both
            // SetParameter overloads.
            StringBuilder LSqlStr = new StringBuilder();
            LSqlStr.Append("INSERT INTO " + JW_ShortGuidesRpt.TableName + "(");
            LSqlStr.Append("ID,");
            LSqlStr.Append("click,");
            LSqlStr.Append("cost,");
            LSqlStr.Append("impression,");
            LSqlStr.Append("cpc,");
            LSqlStr.Append("ctr,");
            // The date column is filled from the entity's report date by SetParameter.
            LSqlStr.Append("date,");
            LSqlStr.Append("device_type,");
            LSqlStr.Append("last_update_time");
            LSqlStr.Append(") VALUES (");
            LSqlStr.Append("@ID,");
            LSqlStr.Append("@click,");
            LSqlStr.Append("@cost,");
            LSqlStr.Append("@impression,");
            LSqlStr.Append("@cpc,");
            LSqlStr.Append("@ctr,");
            LSqlStr.Append("@date,");
            LSqlStr.Append("@device_type,");
            LSqlStr.Append("@last_update_time);");

            // No parameters are attached here. The caller must call SetParameter(aComm, aData) on
            // this command before executing it, or the nine placeholders stay unbound.
            DbCommand LComm = new SQLiteCommand();
            LComm.Connection = aConn;
            LComm.CommandText = LSqlStr.ToString();
            return LComm;
        }

        /// <summary>
        /// 获取基本替换语句Command对象(参数以?形式命名)
        /// 使用前提:连接对象已指定
        /// 说明:连接对象参数无效化(使用前需要重设连接对象)
        /// </summary>
        /// <param name="aConn">连接对象</param>
        /// <returns>返回Command对象</returns>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder LSqlStr = new StringBuilder();
            // REPLACE INTO is SQLite's short form of INSERT OR REPLACE. A row that collides on a
            // primary or unique key is deleted and the new row inserted, so any table column
            // outside this list takes its default rather than keeping its old value.
            LSqlStr.Append("REPLACE INTO " + JW_ShortGuidesRpt.TableName + "(");
            LSqlStr.Append("ID,");
            LSqlStr.Append("click,");
            LSqlStr.Append("cost,");
            LSqlStr.Append("impression,");
            LSqlStr.Append("cpc,");
            LSqlStr.Append("ctr,");
            LSqlStr.Append("date,");
            LSqlStr.Append("device_type,");
            LSqlStr.Append("last_update_time");
            LSqlStr.Append(") VALUES (");
            // These placeholder names match the ones SetParameter(aComm, aData) sets, so that one
            // setter serves both the insert and replace commands.
            LSqlStr.Append("@ID,");
            LSqlStr.Append("@click,");
            LSqlStr.Append("@cost,");
            LSqlStr.Append("@impression,");
            LSqlStr.Append("@cpc,");
            LSqlStr.Append("@ctr,");
            LSqlStr.Append("@date,");
            LSqlStr.Append("@device_type,");
            LSqlStr.Append("@last_update_time);");

            //查询Command对象
            DbCommand LComm = new SQLiteCommand();
            // As with insert, the returned command has no parameters until SetParameter is
            // applied.
            LComm.Connection = aConn;
            LComm.CommandText = LSqlStr.ToString();
            return LComm;
        }

        /// <summary>
        /// 获取基本查询语句Command对象(参数以?形式命名)
        /// 使用前提:连接对象已指定
        /// 参数:[aWhere:条件][aSorts:排序][aGroups:分组][aColumns:列名称列表]
        /// 说明:连接对象参数无效化(使用前需要重设连接对象)
        /// 备注:查询字段若表名为空时，只使用字段名称
        /// </summary>
        /// <param name="aConn">连接对象</param>
        /// <param name="aWhere">条件列表</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">分组列表</param>
        /// <param name="aColumns">查询列表</param>
        /// <returns>返回Command对象</returns>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            //查询字段列表
            StringBuilder LSqlStr = new StringBuilder();
            // LParams collects the values bound by AppendWhere; grouping and sorting receive no
            // parameter list and add text only.
            List<SQLiteParameter> LParams = new List<SQLiteParameter>();
            LSqlStr.Append("SELECT ");
            // A null or empty column array selects every column of the table; GetColumns returns
            // null when given no names, so its result can be passed straight in.
            if ((aColumns == null) || (aColumns.Length == 0))
            {
                LSqlStr.Append(JW_ShortGuidesRpt.TableName + ".* ");
            }
            else
            {
                // Each column is written with a trailing comma, qualified by its table unless
                // TableName is empty. Example: columns (T, click) and (no table, cost) give SELECT
                // T.click,cost once the last comma is removed below.
                foreach (SqlColumn LColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(LColumn.TableName))
                    {
                        LSqlStr.Append(LColumn.ColumnName + ",");
                    }
                    else
                    {
                        LSqlStr.Append(LColumn.TableName + "." + LColumn.ColumnName + ",");
                    }
                }
                // This branch always has at least one column, so there is always a final comma to
                // drop.
                LSqlStr.Remove(LSqlStr.Length - 1, 1);
            }

            //生成表名称
            LSqlStr.Append(" FROM " + JW_ShortGuidesRpt.TableName + " ");

            //设置条件语句
            SqlClauseBuilder.AppendWhere(LSqlStr, aWhere, LParams);
            //设置分组语句
            SqlClauseBuilder.AppendGroupBy(LSqlStr, aGroups);
            //设置排序语句
            SqlClauseBuilder.AppendOrderBy(LSqlStr, aSorts);
            // The clauses were appended in the order WHERE, GROUP BY, ORDER BY, which SQL
            // requires; reordering the builder calls would produce invalid SQL.
            LSqlStr.Append(";");

            //查询Command对象
            DbCommand LComm = new SQLiteCommand();
            LComm.Connection = aConn;
            LComm.CommandText = LSqlStr.ToString();
            // Parameters come only from aWhere; column, group and sort names are inlined as text.
            LComm.Parameters.AddRange(LParams.ToArray());
            return LComm;
        }

        /// <summary>
        /// 获取基本修改语句Command对象(参数以?形式命名)
        /// 使用前提:连接对象已指定
        /// 参数:[aWhere:修改条件][aColumns:修改字段列表]
        /// 说明:连接对象参数无效化(使用前需要重设连接对象)
        /// </summary>
        /// <param name="aConn">连接对象</param>
        /// <param name="aWhere">修改条件</param>
        /// <param name="aColumns">修改字段列表</param>
        /// <returns>返回Command对象</returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With nothing to update, a command whose text is just ; is returned instead of null.
            // The cast means aConn must be a SQLiteConnection, or an InvalidCastException is
            // thrown.
            if ((aColumns == null) || (aColumns.Length == 0))
            {
                return (new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                });
            }

            StringBuilder LSqlStr = new StringBuilder();
            List<SQLiteParameter> LParams = new List<SQLiteParameter>();
            LSqlStr.Append("UPDATE " + JW_ShortGuidesRpt.TableName + " SET ");
            // Each name becomes name=@name. Example: columns click and cost give UPDATE table SET
            // click=@click,cost=@cost. Names are inlined as given, so they must be real column
            // names.
            foreach (string LStr in aColumns)
            {
                LSqlStr.Append(LStr + "=@" + LStr + ",");
            }
            // The early return above guarantees at least one column, so a trailing comma is always
            // present to remove.
            LSqlStr.Remove(LSqlStr.Length - 1, 1);

            //修改条件
            SqlClauseBuilder.AppendWhere(LSqlStr, aWhere, LParams);

            LSqlStr.Append(";");

            //修改Command对象
            DbCommand LComm = new SQLiteCommand();
            LComm.Connection = aConn;
            LComm.CommandText = LSqlStr.ToString();
            // Only WHERE parameters are attached here. The SET values must be supplied afterwards
            // with SetParameter(aComm, aModel, aColumns), using the same column list.
            LComm.Parameters.AddRange(LParams.ToArray());
            return LComm;
        }

        /// <summary>
        /// 获取基本修改Command对象(参数以?形式命名)
        /// 使用前提:连接对象已指定
        /// 参数:[aUuid:ID1][aColumns:修改字段列表]
        /// 说明:连接对象参数无效化(使用前需要重设连接对象)
        /// </summary>
        /// <param name="aConn">连接对象</param>
        /// <param name="aUuid">修改条件</param>
        /// <param name="aColumns">修改字段列表</param>
        /// <returns>返回Command对象</returns>
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            // Same empty-column shortcut and SQLiteConnection cast as the condition-based
            // overload.
            if ((aColumns == null) || (aColumns.Length == 0))
            {
                return (new SQLiteCommand
                {
                    Connection = (SQLiteConnection)aConn,
                    CommandText = ";"
                });
            }

            StringBuilder LSqlStr = new StringBuilder();
            List<SQLiteParameter> LParams = new List<SQLiteParameter>();
            LSqlStr.Append("UPDATE " + JW_ShortGuidesRpt.TableName + " SET ");
            foreach (string LStr in aColumns)
            {
                LSqlStr.Append(LStr + "=@" + LStr + ",");
            }
            LSqlStr.Remove(LSqlStr.Length - 1, 1);

            //修改条件
            LSqlStr.Append(" WHERE ID=" + "@ID");
            LSqlStr.Append(";");
            // ID is the only parameter attached here. Example: aUuid 7 with column cost gives
            // UPDATE table SET cost=@cost WHERE ID=@ID; with ID bound to 7. The cost value still
            // has to come from SetParameter.
            LParams.Add(new SQLiteParameter
            {
                ParameterName = "ID",
                Value = aUuid
            });

            //修改Command对象
            DbCommand LComm = new SQLiteCommand();
            LComm.Connection = aConn;
            LComm.CommandText = LSqlStr.ToString();
            LComm.Parameters.AddRange(LParams.ToArray());
            return LComm;
        }

        #endregion

        #region 数据访问操作对象

        /// <summary>
        /// 获取表最大值
        /// </summary>
        /// <param name="aConn">连接对象</param>
        /// <param name="aColumn">查询字段</param>
        /// <returns>返回最大值</returns>
        public Int64 GetMax(DbConnection aConn, string aColumn)
        {
            // The column name is formatted straight into the SQL text, so it must be a column of
            // this table; only the table name comes from FSpecTableName.
            string LSqlString = string.Format("SELECT MAX({0}) FROM {1};", aColumn, FSpecTableName);
            object LObj = ExecuteScalar(aConn, LSqlString);
            // MAX over an empty table or an all-NULL column returns NULL, so the result then
            // depends on how MyConvert.ToLong converts that value.
            return MyConvert.ToLong(LObj);
        }

        /// <summary>
        /// 获取Where对象(操作符:=)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aValue">值</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // The GetWhere* helpers call the inherited GetWhere with this table name and false as
            // the fifth argument. They differ only in operator, value and whether a tag string is
            // passed.
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.Equal,
                            aValue,
                            false,
                            "");
        }

        /// <summary>
        /// 获取Where对象(操作符:!=)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aValue">值</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            // Same as GetWhereEqual but with the UnEqual operator.
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.UnEqual,
                            aValue,
                            false,
                            "");
        }

        /// <summary>
        /// 获取Where对象(操作符:BETWEEN AND)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aLeft">左值</param>
        /// <param name="aRight">右值</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, Int64 aLeft, Int64 aRight)
        {
            // The bounds are packed into a two-element array in left, right order. BETWEEN
            // includes both ends but matches nothing when the left value is greater than the
            // right.
            Int64[] LValue = new Int64[] { aLeft, aRight };
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.BetweenAnd,
                            LValue,
                            false,
                            "");
        }

        /// <summary>
        /// 获取Where对象(操作符:BETWEEN AND)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aLeft">左值</param>
        /// <param name="aRight">右值</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            // String bounds, packed into a two-element array in the same way as the Int64
            // overload.
            string[] LValue = new string[] { aLeft, aRight };
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.BetweenAnd,
                            LValue,
                            false,
                            "");
        }

        /// <summary>
        /// 获取Where对象(操作符:BETWEEN AND)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aLeft">左值</param>
        /// <param name="aRight">右值</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, Int32 aLeft, Int32 aRight)
        {
            // Int32 bounds, packed as a two-element array.
            Int32[] LValue = new Int32[] { aLeft, aRight };
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.BetweenAnd,
                            LValue,
                            false,
                            "");
        }

        /// <summary>
        /// 获取Where对象(操作符:BETWEEN AND)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aLeft">左值</param>
        /// <param name="aRight">右值</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, Double aLeft, Double aRight)
        {
            // Double bounds, packed in the same two-element form.
            Double[] LValue = new Double[] { aLeft, aRight };
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.BetweenAnd,
                            LValue,
                            false,
                            "");
        }

        /// <summary>
        /// 获取Where对象(操作符:BETWEEN AND)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aLeft">左值</param>
        /// <param name="aRight">右值</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            // The left bound is formatted with FormatDate and the right with FormatDateTime, so
            // the two ends use different string formats. GetSelectFullCommand uses this overload
            // for its date ranges.
            string[] LValue = new string[] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.BetweenAnd,
                            LValue,
                            false,
                            "");
        }

        /// <summary>
        /// 获取Where对象(操作符:In)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aValue">值</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int64> aValue)
        {
            // aValue must not be null because ToArray is called on it; the list is copied into an
            // array before it is handed to GetWhere.
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.Contain,
                            aValue.ToArray(),
                            false,
                            "");
        }

        /// <summary>
        /// 获取Where对象(操作符:Contain)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aValue">值</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int32> aValue)
        {
            // Int32 variant of the IN condition, with the same requirement that aValue is not
            // null.
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.Contain,
                            aValue.ToArray(),
                            false,
                            "");
        }

        /// <summary>
        /// 获取Where对象(操作符:Contain)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aValue">值</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // String variant of the IN condition, with the same requirement that aValue is not
            // null.
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.Contain,
                            aValue.ToArray(),
                            false,
                            "");
        }

        /// <summary>
        /// 获取Where对象(操作符:NotContain)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aValue">值</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int32> aValue)
        {
            // NOT IN counterpart of GetWhereContain for Int32 lists; aValue must not be null.
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.NotContain,
                            aValue.ToArray(),
                            false,
                            "");
        }

        /// <summary>
        /// 获取Where对象(操作符:NotContain)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aValue">值</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<Int64> aValue)
        {
            // NOT IN condition for an Int64 list.
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.NotContain,
                            aValue.ToArray(),
                            false,
                            "");
        }

        /// <summary>
        /// 获取Where对象(操作符:NotContain)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aValue">值</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            // NOT IN condition for a string list.
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.NotContain,
                            aValue.ToArray(),
                            false,
                            "");
        }

        /// <summary>
        /// 获取Where对象(操作符:NotContain)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aTag">标记</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Passes no value and puts aTag in the tag argument, so the excluded set is given by
            // that text rather than by a list.
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.NotContain,
                            null,
                            false,
                            aTag);
        }

        /// <summary>
        /// 获取Where对象(操作符:自定义)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aTag">标记</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // The column name is empty and the whole condition is the tag text; this helper passes
            // no value, so nothing inside aTag is supplied as a bound value.
            return GetWhere(FSpecTableName,
                            "",
                            aConnectionSign,
                            ESqlSearchSign.Custom,
                            null,
                            false,
                            aTag);
        }

        /// <summary>
        /// 获取Where对象(操作符:Like)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aValue">值</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Trims the input and wraps it in % so the match is a substring search. Example: "
            // abc " becomes %abc%. A null aValue throws on Trim.
            string LValue = "%" + aValue.Trim() + "%";
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.Like,
                            LValue,
                            false,
                            "");
        }

        /// <summary>
        /// 获取Where对象(操作符:NotExists)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aTag">标记</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Like the tag-based NotContain, NotExists carries its text in aTag and passes no
            // value.
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.NotExists,
                            null,
                            false,
                            aTag);
        }

        /// <summary>
        /// 获取Where对象(操作符:NotLike)
        /// </summary>
        /// <param name="aConnectionSign">连接符类型:And/Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aValue">值</param>
        /// <returns>返回Where对象</returns>
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Same trimmed %value% wrapping as GetWhereLike, used with the negated operator.
            string LValue = "%" + aValue.Trim() + "%";
            return GetWhere(FSpecTableName,
                            aColumnName,
                            aConnectionSign,
                            ESqlSearchSign.NotLike,
                            LValue,
                            false,
                            "");
        }

        /// <summary>
        /// 获取SqlSort对象
        /// </summary>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aOrder">排序类型</param>
        /// <returns>返回SqlSort对象</returns>
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Binds the sort to this table through the inherited three-argument GetSort.
            return GetSort(FSpecTableName, aColumnName, aOrder);
        }

        /// <summary>
        /// 获取Group对象
        /// </summary>
        /// <param name="aColumnName">字段名称</param>
        /// <returns>返回Group对象</returns>
        public SqlGroup GetGroup(string aColumnName)
        {
            // Binds the group to this table through the inherited GetGroup.
            return GetGroup(FSpecTableName, aColumnName);
        }

        /// <summary>
        /// 获取Column对象列表
        /// </summary>
        /// <param name="aColumnName">字段名称列表</param>
        /// <returns>返回Column对象</returns>
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Returns null rather than an empty array when no names are given; GetSelectCommand
            // reads null as select all columns.
            if ((null == aColumnName) || (0 == aColumnName.Length))
            {
                return null;
            }

            List<SqlColumn> LSqlColumns = new List<SqlColumn>();
            foreach (string LColumn in aColumnName)
            {
                // Each name is qualified with this table, so GetSelectCommand writes it as
                // table.column.
                SqlColumn LSqlColumn = this.GetColumn(FSpecTableName, LColumn);
                LSqlColumns.Add(LSqlColumn);
            }

            return LSqlColumns.ToArray();
        }

        /// <summary>
        /// 设置(基本修改与新增)参数
        /// 使用前提:使用同一个aComm类型Command对象
        /// </summary>
        /// <param name="aComm">Command对象</param>
        /// <param name="aData">值对象</param>
        public void SetParameter(DbCommand aComm, JW_ShortGuidesRpt aData)
        {
            // Sets all nine placeholders used by GetInsertCommand and GetReplaceCommand. The names
            // here must match those SQL placeholders exactly.
            base.SetParameter(aComm, "ID", aData.SqlGetID());
            base.SetParameter(aComm, "click", aData.SqlGetClick());
            base.SetParameter(aComm, "cost", aData.SqlGetCost());
            base.SetParameter(aComm, "impression", aData.SqlGetImpression());
            base.SetParameter(aComm, "cpc", aData.SqlGetCpc());
            base.SetParameter(aComm, "ctr", aData.SqlGetCtr());
            // The date column takes the entity's report date.
            base.SetParameter(aComm, "date", aData.SqlGetReportDate());
            base.SetParameter(aComm, "device_type", aData.SqlGetDeviceType());
            base.SetParameter(aComm, "last_update_time", aData.SqlGetLastUpdateTime());
        }

        /// <summary>
        /// 设置(基本修改)参数的值列表
        /// 使用前提:使用同一个aComm类型Command对象对应的值对象
        /// 注意事项:参数个数必须与aComm一致
        /// 备注:只设置aColumns中指定的字段
        /// </summary>
        /// <param name="aComm">Command对象</param>
        /// <param name="aModel">值对象</param>
        /// <param name="aColumns">字段列表</param>
        public void SetParameter(DbCommand aComm, JW_ShortGuidesRpt aModel, params string[] aColumns)
        {
            // Sets only the listed columns, matching the SET list that GetUpdateCommand builds
            // from the same names. aColumns must not be null, because foreach would throw.
            foreach (string LColumn in aColumns)
            {
                // The switch is case-sensitive. A name such as Click, or any unknown column, falls
                // into default and is ignored without error, leaving that placeholder unset.
                switch (LColumn)
                {
                    case "ID":
                        base.SetParameter(aComm, "ID", aModel.SqlGetID());
                        break;
                    case "click":
                        base.SetParameter(aComm, "click", aModel.SqlGetClick());
                        break;
                    case "cost":
                        base.SetParameter(aComm, "cost", aModel.SqlGetCost());
                        break;
                    case "impression":
                        base.SetParameter(aComm, "impression", aModel.SqlGetImpression());
                        break;
                    case "cpc":
                        base.SetParameter(aComm, "cpc", aModel.SqlGetCpc());
                        break;
                    case "ctr":
                        base.SetParameter(aComm, "ctr", aModel.SqlGetCtr());
                        break;
                    case "date":
                        base.SetParameter(aComm, "date", aModel.SqlGetReportDate());
                        break;
                    case "device_type":
                        base.SetParameter(aComm, "device_type", aModel.SqlGetDeviceType());
                        break;
                    case "last_update_time":
                        base.SetParameter(aComm, "last_update_time", aModel.SqlGetLastUpdateTime());
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion


        #region 30、自定义扩展SQL语句操作方法

        /// <summary>
        /// 获取查询语句Command对象(参数以?形式命名,多表联合查询)
        /// 使用前提:连接对象已指定
        /// 参数:[aStartDate:开始日期][aEndDate:结束日期][aWhere:条件][aSorts:排序]
        /// 说明:连接对象参数无效化(使用前需要重设连接对象)
        /// </summary>
        /// <param name="aConn">连接对象</param>
        /// <param name="aStartDate">开始日期</param>
        /// <param name="aEndDate">结束日期</param>
        /// <param name="aWhere">条件列表</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">分组列表</param>
        /// <param name="aColumns">查询列表</param>
        /// <returns>返回命令对象</returns>
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere,
                                          List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // One parameter list serves both the inner summary query and the outer query. The
            // inner WHERE is appended first, so its parameters come before those from aWhere.
            List<SQLiteParameter> LParams = new List<SQLiteParameter>();

            //报表汇总
            StringBuilder LDaySqlStr = new StringBuilder();
            {
                // Inner query: one row per ID, with click, cost and impression summed over the
                // chosen date range, plus ctr and cpc derived from those sums.
                LDaySqlStr.Append("SELECT ");
                // The sum expressions are kept as strings and reused in the ctr and cpc formulas,
                // so each ratio is computed from the range totals rather than averaged per row.
                string LSumClick = "SUM(" + JW_ShortGuidesRpt.TableName + ".click)";
                string LSumCost = "SUM(" + JW_ShortGuidesRpt.TableName + ".cost)";
                string LSumImpression = "SUM(" + JW_ShortGuidesRpt.TableName + ".impression)";

                //查询字段列表
                LDaySqlStr.Append(LSumClick + " AS click");
                LDaySqlStr.Append(",");
                LDaySqlStr.Append(LSumCost + " AS cost");
                LDaySqlStr.Append(",");
                LDaySqlStr.Append(LSumImpression + " AS impression");
                LDaySqlStr.Append(",");
                // ctr = SUM(click) * CtrMultiples / SUM(impression). Example: 5 clicks over 200
                // impressions gives 5 * CtrMultiples / 200. With zero impressions SQLite returns
                // NULL for the division, which the outer IFNULL turns into 0.
                LDaySqlStr.Append(LSumClick + " * " + MyTools.CtrMultiples.ToString() + " / " + LSumImpression + " AS ctr");
                LDaySqlStr.Append(",");
                // cpc = SUM(cost) / SUM(click). Example: cost 10 over 5 clicks gives 2. Zero
                // clicks yields NULL, which the outer query shows as 0.
                LDaySqlStr.Append(LSumCost + " / " + LSumClick + " AS cpc");
                LDaySqlStr.Append(",");
                // ID is selected so that the outer LEFT JOIN can match summary rows to
                // JW_ShortGuides rows.
                LDaySqlStr.Append("ID");
                LDaySqlStr.Append(" ");

                //生成表名称
                LDaySqlStr.Append(" FROM " + JW_ShortGuidesRpt.TableName + " ");

                //条件
                IShortGuidesRpt LDalShortGuidesRpt = new DShortGuidesRpt();
                // The date filter depends on whether the range touches today. Each test compares
                // ToShortDateString results, so only the calendar day matters, not the time.
                List<SqlWhere> LWhere = new List<SqlWhere>();
                // When the start date is today, only today's rows count and aEndDate is not used.
                if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                {
                    // The condition compares date against the text date('now', 'localtime'); how
                    // that text reaches the SQL is decided by GetWhere and AppendWhere.
                    SqlWhere LWhere2 = LDalShortGuidesRpt.GetWhereEqual(ESqlConnectionSign.And,
                                                "date", "date('now', 'localtime')");
                    LWhere.Add(LWhere2);
                }
                else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                {
                    // When the end date is today but the start is not, today's rows are matched by
                    // equality and earlier days by a BETWEEN range.
                    SqlWhere LWhere2 = LDalShortGuidesRpt.GetWhereEqual(ESqlConnectionSign.And,
                                                "date", "date('now', 'localtime')");
                    LWhere.Add(LWhere2);
                    // The end is moved back one day so today is covered only by the equality.
                    // Example: a range from three days ago to today becomes date = today OR date
                    // between three days ago and yesterday.
                    aEndDate = aEndDate.AddDays(-1);
                    // The OR sign joins this range to the equality above. Both conditions sit in
                    // the inner query's own WHERE list, so no caller condition is mixed into the
                    // OR.
                    SqlWhere LWhere3 = LDalShortGuidesRpt.GetWhereBetweenAnd(ESqlConnectionSign.OR,
                                                                   "date",
                                                                   aStartDate,
                                                                   aEndDate);
                    LWhere.Add(LWhere3);
                }
                else
                {
                    // When neither end is today, a plain BETWEEN is used over the given range,
                    // with the start formatted as a date and the end as a date-time.
                    SqlWhere LWhere2 = LDalShortGuidesRpt.GetWhereBetweenAnd(ESqlConnectionSign.And,
                                                                   "date",
                                                                   aStartDate,
                                                                   aEndDate);
                    LWhere.Add(LWhere2);
                }

                //分组
                List<SqlGroup> LGroupDay = new List<SqlGroup>();
                // Grouping by ID makes the sums per ID, giving at most one summary row per join
                // key.
                SqlGroup LGroupDayTemp = new SqlGroup()
                {
                    ColumnName = "ID",
                    TableName = JW_ShortGuidesRpt.TableName
                };
                LGroupDay.Add(LGroupDayTemp);

                //设置条件/分组语句
                SqlClauseBuilder.AppendWhere(LDaySqlStr, LWhere, LParams);
                // Only WHERE and GROUP BY are added here. The inner query gets no ORDER BY and no
                // closing ; because it is embedded as a subquery.
                SqlClauseBuilder.AppendGroupBy(LDaySqlStr, LGroupDay);
            }

            //短语列
            StringBuilder LSqlStr = new StringBuilder();
            // Outer query: every JW_ShortGuides column plus the five metrics. Each metric defaults
            // to 0 through IFNULL when no summary row joins or a ratio came back NULL.
            LSqlStr.Append("SELECT");
            LSqlStr.Append(" " + JW_ShortGuides.TableName + ".*");
            LSqlStr.Append(",");
            LSqlStr.Append("IFNULL(days.click, 0) AS click");
            LSqlStr.Append(",");
            LSqlStr.Append("IFNULL(days.cost, 0) AS cost");
            LSqlStr.Append(",");
            LSqlStr.Append("IFNULL(days.impression, 0) AS impression");
            LSqlStr.Append(",");
            LSqlStr.Append("IFNULL(days.ctr, 0) AS ctr");
            LSqlStr.Append(",");
            LSqlStr.Append("IFNULL(days.cpc, 0) AS cpc");
            LSqlStr.Append(" ");
            LSqlStr.Append(" FROM " + JW_ShortGuides.TableName + " ");
            // The LEFT JOIN keeps guide rows that have no report rows in the range; they get 0
            // metrics instead of disappearing from the result.
            LSqlStr.Append(" LEFT JOIN (" + LDaySqlStr.ToString() + ") AS days");
            LSqlStr.Append(" ON (" + JW_ShortGuides.TableName + ".ID=days.ID)");

            //设置条件语句
            SqlClauseBuilder.AppendWhere(LSqlStr, aWhere, LParams);
            //设置分组语句
            List<SqlGroup> LGroups = new List<SqlGroup>();
            // The caller's aWhere, appended just above, filters the joined outer rows. Grouping by
            // JW_ShortGuides.ID then keeps one output row per guide.
            SqlGroup LGroupTemp = new SqlGroup()
            {
                ColumnName = "ID",
                TableName = JW_ShortGuides.TableName
            };
            LGroups.Add(LGroupTemp);
            SqlClauseBuilder.AppendGroupBy(LSqlStr, LGroups);
            //设置排序语句
            SqlClauseBuilder.AppendOrderBy(LSqlStr, aSorts);
            // Only the outer statement receives the caller's sort order and the closing ;.
            LSqlStr.Append(";");

            // Runs over the combined parameter list after both WHERE clauses are built and before
            // the parameters are attached, so any change it makes reaches the command.
            DataReaderManager.ChangedParameter(LParams);

            //查询Command对象
            DbCommand LComm = new SQLiteCommand();
            LComm.Connection = aConn;
            LComm.CommandText = LSqlStr.ToString();
            LComm.Parameters.AddRange(LParams.ToArray());
            return LComm;
        }


        #endregion
    }
}
