/*
 * Turns lists of SqlWhere, SqlSort and SqlGroup objects into SQLite clause text appended to a
 * StringBuilder, and collects SQLiteParameter objects for the values it binds. WhereToString is
 * the entry point for filters: getWhereList walks the entries in order and calls getWhere for
 * each, and getWhere recurses back into getWhereList for Custom groups, so nested groups share one
 * parameter list. That shared list is also what keeps parameter names unique, because each new
 * name is checked against the names already added; callers should therefore pass one list per
 * command. The sort and group methods render bracketed column names joined by commas, and the
 * remaining helpers bracket names and format day bounds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using System.Data.SQLite;
using Pro.Common;


namespace Editor.DalSQLite
{
    /// <summary>
    /// Every member is static, so the class keeps no state between calls; all results flow through
    /// the StringBuilder and the parameter list passed in.
    /// </summary>
    class SQLiteParser
    {
        #region where 相关

        /// <summary>
        /// Conditions are built in a separate buffer first, so the WHERE keyword is written only
        /// when at least one entry produced text; sql is left untouched when where is null, empty,
        /// or renders nothing.
        /// </summary>
        public static void WhereToString(StringBuilder sql, List<SqlWhere> where, List<SQLiteParameter> parameters)
        {
            if (where == null || where.Count == 0)
            {
                return;
            }

            StringBuilder wheresql = new StringBuilder();
            getWhereList(wheresql, where, parameters);

            if (wheresql.Length == 0)
            {
                return;
            }

            sql.Append(" WHERE ");
            sql.Append(wheresql);
        }

        /// <summary>
        /// Joins the rendered entries of one level, which is either the top level or the children
        /// of a Custom group. Each entry gets a position tag of "_" plus its index, and getWhere
        /// uses that tag only when its parameter name clashes. An entry that renders nothing is
        /// skipped without a connector, so [A, skipped, C] gives A's text followed by C's connector
        /// and C's text.
        /// </summary>
        private static void getWhereList(StringBuilder sql, List<SqlWhere> where, List<SQLiteParameter> parameters)
        {
            if (where == null || where.Count == 0)
            {
                return;
            }

            bool written = false;
            for (int i = 0; i < where.Count; i++)
            {
                // A fresh builder per entry lets the length check below tell whether this entry
                // wrote anything.
                StringBuilder condition = new StringBuilder();
                getWhere(condition, where[i], parameters, "_" + i.ToString());
                if (condition.Length == 0)
                {
                    continue;
                }
                if (written)
                {
                    // The connector of an entry joins it to the entry before it. The first written
                    // entry's connector is never written.
                    sql.Append(where[i].Connection.ToString() + @" ");
                }
                sql.Append(condition);
                written = true;
            }
        }

        /// <summary>
        /// Renders one condition into sql and, for bound comparisons, adds the matching parameter;
        /// a null entry writes nothing. The SQL uses the bracketed column and optional table, while
        /// the parameter name uses the raw column name, possibly suffixed, so the @ placeholder and
        /// the SQLiteParameter share the same colname.
        /// </summary>
        private static void getWhere(StringBuilder sql, SqlWhere where, List<SQLiteParameter> parameters, string tag)
        {
            if (where == null)
            {
                return;
            }

            //如果字段名相同时，在字段名之后加上索引，以区分不同字段


            //表名
            string tableName = string.IsNullOrEmpty(where.TableName) ? string.Empty : AddBrackets(where.TableName) + @".";
            //字段名
            string columnName = AddBrackets(where.ColumnName);
            string colname = @"";
            // A parameter named after this column, or derived from it, already exists from an
            // earlier condition, so the position tag (e.g. "_2" for the third entry) is appended to
            // keep names distinct. For example, two conditions on Age become @Age and @Age_2.
            if (where.ColumnName != null && parameters.Exists(c => c.ParameterName != null && c.ParameterName.StartsWith(where.ColumnName, StringComparison.Ordinal)))
            {
                colname = where.ColumnName + tag;
                // StartsWith is a prefix test, so an earlier parameter named IdName also counts as
                // a clash for column Id. The loop appends "_" plus the list's current count, which
                // stays the same inside the loop, so the name grows until no existing name starts
                // with it. For example, with Age and Age_1 present and tag "_1", Age_1 clashes and
                // becomes Age_1_2.
                while (parameters.Exists(c => c.ParameterName != null && c.ParameterName.StartsWith(colname, StringComparison.Ordinal)))
                {
                    colname += "_" + parameters.Count.ToString();
                }
            }
            else
            {
                // With no clash the raw column name is used, so a null ColumnName leaves colname
                // null as well.
                colname = where.ColumnName;
            }


            // In column mode where.Value is appended to the SQL text as it is, not bound, and no
            // parameter is added.
            if (where.ValueIsColumn)
            {
                switch (where.Search)
                {
                    case ESqlSearchSign.In:
                    case ESqlSearchSign.NotIn:
                    case ESqlSearchSign.Like:
                    case ESqlSearchSign.NotLike:
                    case ESqlSearchSign.BetweenAnd:
                        {
                            // List, pattern and range operators produce nothing in column mode.
                            // The caller writes no connector for an entry that produces nothing.
                            return;
                        }
                    case ESqlSearchSign.Equal:
                        {
                            sql.Append(tableName + columnName + @" = " + where.Value + @" ");
                            break;
                        }
                    case ESqlSearchSign.UnEqual:
                        {
                            sql.Append(tableName + columnName + @" != " + where.Value + @" ");
                            break;
                        }
                    case ESqlSearchSign.Greater:
                        {
                            sql.Append(tableName + columnName + @"  > " + where.Value + @" ");
                            break;
                        }
                    case ESqlSearchSign.Lesser:
                        {
                            sql.Append(tableName + columnName + @"  < " + where.Value + @" ");
                            break;
                        }
                    case ESqlSearchSign.GreaterEqual:
                        {
                            sql.Append(tableName + columnName + @"  >= " + where.Value + @" ");
                            break;
                        }
                    case ESqlSearchSign.LesserEqual:
                        {
                            sql.Append(tableName + columnName + @"  <= " + where.Value + @" ");
                            break;
                        }
                    // Any other sign, such as IsNull, NotNull, NotExists, Custom or SQLTEXT,
                    // writes nothing in column mode.
                    default: break;
                }
                return;
            }

            // Each comparison below writes the placeholder @colname and adds one parameter
            // carrying where.Value, so parameters are added in the order the conditions are
            // rendered.
            switch (where.Search)
            {
                case ESqlSearchSign.Equal:
                    {
                        sql.Append(tableName + columnName + @" = " + @"@" + colname + @" ");
                        parameters.Add(new SQLiteParameter() { ParameterName = colname, Value = where.Value });
                        break;
                    }
                case ESqlSearchSign.UnEqual:
                    {
                        sql.Append(tableName + columnName + @" != " + @"@" + colname + @" ");
                        parameters.Add(new SQLiteParameter() { ParameterName = colname, Value = where.Value });
                        break;
                    }
                case ESqlSearchSign.Like:
                    {
                        sql.Append(tableName + columnName + @" LIKE " + @"@" + colname + @" ");
                        parameters.Add(new SQLiteParameter() { ParameterName = colname, Value = where.Value });
                        break;
                    }
                case ESqlSearchSign.NotLike:
                    {
                        sql.Append(tableName + columnName + @" NOT LIKE " + @"@" + colname + @" ");
                        parameters.Add(new SQLiteParameter() { ParameterName = colname, Value = where.Value });
                        break;
                    }
                case ESqlSearchSign.Greater:
                    {
                        sql.Append(tableName + columnName + @" > " + @"@" + colname + @" ");
                        parameters.Add(new SQLiteParameter() { ParameterName = colname, Value = where.Value });
                        break;
                    }
                case ESqlSearchSign.Lesser:
                    {
                        sql.Append(tableName + columnName + @" < " + @"@" + colname + @" ");
                        parameters.Add(new SQLiteParameter() { ParameterName = colname, Value = where.Value });
                        break;
                    }
                case ESqlSearchSign.GreaterEqual:
                    {
                        sql.Append(tableName + columnName + @" >= " + @"@" + colname + @" ");
                        parameters.Add(new SQLiteParameter() { ParameterName = colname, Value = where.Value });
                        break;
                    }
                case ESqlSearchSign.LesserEqual:
                    {
                        sql.Append(tableName + columnName + @" <= " + @"@" + colname + @" ");
                        parameters.Add(new SQLiteParameter() { ParameterName = colname, Value = where.Value });
                        break;
                    }
                // BETWEEN needs exactly two values, bound as colname plus "1" and colname plus
                // "2". For example, column Price with new double[]{1, 5} gives [Price] BETWEEN
                // @Price1 AND @Price2. Any other length writes nothing, so getWhereList skips the
                // entry.
                case ESqlSearchSign.BetweenAnd:
                    {
                        if (where.Value.GetType() == typeof(Double[]))
                        {
                            double[] values = where.Value as double[];
                            if (values == null || values.Length != 2)
                            {
                                break;
                            }
                            sql.Append(tableName + columnName + @" BETWEEN " + @"@" + colname + @"1" + @" AND " + @"@" + colname + @"2" + @" ");
                            parameters.Add(new SQLiteParameter() { ParameterName = colname + @"1", Value = values[0] });
                            parameters.Add(new SQLiteParameter() { ParameterName = colname + @"2", Value = values[1] });
                        }
                        else if (where.Value.GetType() == typeof(string[]))
                        {
                            string[] values = where.Value as string[];
                            if (values == null || values.Length != 2)
                            {
                                break;
                            }
                            sql.Append(tableName + columnName + @" BETWEEN " + @"@" + colname + @"1" + @" AND " + @"@" + colname + @"2" + @" ");
                            parameters.Add(new SQLiteParameter() { ParameterName = colname + @"1", Value = values[0] });
                            parameters.Add(new SQLiteParameter() { ParameterName = colname + @"2", Value = values[1] });
                        }
                        else if (where.Value.GetType() == typeof(int[]))
                        {
                            int[] values = where.Value as int[];
                            if (values == null || values.Length != 2)
                            {
                                break;
                            }
                            sql.Append(tableName + columnName + @" BETWEEN " + @"@" + colname + @"1" + @" AND " + @"@" + colname + @"2" + @" ");
                            parameters.Add(new SQLiteParameter() { ParameterName = colname + @"1", Value = values[0] });
                            parameters.Add(new SQLiteParameter() { ParameterName = colname + @"2", Value = values[1] });
                        }
                        else if (where.Value.GetType() == typeof(long[]))
                        {
                            long[] values = where.Value as long[];
                            if (values == null || values.Length != 2)
                            {
                                break;
                            }
                            sql.Append(tableName + columnName + @" BETWEEN " + @"@" + colname + @"1" + @" AND " + @"@" + colname + @"2" + @" ");
                            parameters.Add(new SQLiteParameter() { ParameterName = colname + @"1", Value = values[0] });
                            parameters.Add(new SQLiteParameter() { ParameterName = colname + @"2", Value = values[1] });
                        }
                        else
                        {
                            // For other value-type arrays, such as float[], this cast yields null
                            // and the entry writes nothing.
                            object[] values = where.Value as object[];
                            if (values == null || values.Length != 2)
                            {
                                break;
                            }
                            sql.Append(tableName + columnName + @" BETWEEN " + @"@" + colname + @"1" + @" AND " + @"@" + colname + @"2" + @" ");
                            parameters.Add(new SQLiteParameter() { ParameterName = colname + @"1", Value = values[0] });
                            parameters.Add(new SQLiteParameter() { ParameterName = colname + @"2", Value = values[1] });
                        }
                        break;
                    }
                case ESqlSearchSign.IsNull:
                    {
                        // IsNull needs no value, so no parameter is added.
                        sql.Append(tableName + columnName + @" is Null ");
                        break;
                    }
                case ESqlSearchSign.NotNull:
                    {
                        sql.Append(tableName + columnName + @" Not Null ");
                        break;
                    }
                // A null Value writes nothing. GetContainParameters decides whether the list is
                // bound as parameters or inlined as literal text.
                case ESqlSearchSign.In:
                    {
                        if (where.Value == null)
                        {
                            break;
                        }
                        StringBuilder value = GetContainParameters(where, colname, parameters);
                        sql.Append(tableName + columnName + @" IN (" + value.ToString() + @") ");
                        break;
                    }
                case ESqlSearchSign.NotIn:
                    {
                        //不包含
                        if (string.IsNullOrEmpty(where.Tag))
                        {
                            if (where.Value == null)
                            {
                                break;
                            }
                            StringBuilder value = GetContainParameters(where, colname, parameters);
                            sql.Append(tableName + columnName + @" NOT IN (" + value.ToString() + @") ");
                        }
                        else
                        {
                            sql.Append(tableName + columnName + @" NOT IN ( " + where.Tag + ") ");
                        }
                        break;
                    }
                case ESqlSearchSign.NotExists:
                    {
                        // NotExists uses only Tag; the table and column of the entry are not
                        // written.
                        sql.Append(@" NOT EXISTS ( " + where.Tag + ") ");
                        break;
                    }
                case ESqlSearchSign.Custom:
                    {
                        // Custom wraps its child entries in parentheses and recurses with the same
                        // parameters list, so child names are checked against the parent's. Child
                        // position tags restart at "_0", so the prefix check against existing
                        // names, not the tag alone, is what keeps them distinct. An empty or null
                        // child list writes nothing.
                        if (where.Wheres == null || where.Wheres.Count == 0)
                        {
                            break;
                        }
                        sql.Append(@" (");
                        getWhereList(sql, where.Wheres, parameters);
                        sql.Append(@") ");
                        break;
                    }
                case ESqlSearchSign.SQLTEXT:
                    {
                        // Tag is written as it is, padded with spaces, and no parameter is added.
                        sql.Append(@" " + where.Tag + @" ");
                        break;
                    }
                default: break;
            }
        }

        private static StringBuilder GetContainParameters(SqlWhere where, string colname, List<SQLiteParameter> parameters)
        {
            object[] vs = where.Value as object[];
            if (where.Value is int[] || where.Value is long[] || vs == null)
            {
                return GetContainValues(where);
            }
            StringBuilder value = new StringBuilder();
            for (int i = 0; i < vs.Length; i++)
            {
                string name = colname + @"_in" + i.ToString();
                value.Append(@"@" + name + @",");
                parameters.Add(new SQLiteParameter() { ParameterName = name, Value = vs[i] });
            }
            // Drops the comma after the last element; an empty array leaves only the trailing
            // space.
            if (value.ToString().EndsWith(@","))
            {
                value.Remove(value.Length - 1, 1);
            }
            value.Append(@" ");
            return value;
        }

        /// <summary>
        /// 如果值是int类型或者long类型的时候，传进来的值是要类型转化的
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        private static StringBuilder GetContainValues(SqlWhere where)
        {
            // Inlines the values as literal text separated by commas, choosing the branch from the
            // runtime type name; for example, int[]{1,2,3} gives "1,2,3 ". GetContainParameters
            // sends string[] down its parameter path, so calls from there never reach the String[]
            // label. A non-array or other value-type array falls to default, where the cast gives
            // null and only " " is returned.
            StringBuilder value = new StringBuilder();
            switch (where.Value.GetType().Name)
            {
                case "Int32[]":
                    int[] ivs = where.Value as int[];
                    if (ivs != null)
                    {
                        for (int i = 0; i < ivs.Length; i++)
                        {
                            value.Append(ivs[i] + @",");
                        }
                    }
                    break;
                case "Int64[]":
                    long[] lvs = where.Value as long[];
                    if (lvs != null)
                    {
                        for (int i = 0; i < lvs.Length; i++)
                        {
                            value.Append(lvs[i] + @",");
                        }
                    }
                    break;

                case "String[]":
                default:
                    object[] vs = where.Value as object[];
                    if (vs != null)
                    {
                        for (int i = 0; i < vs.Length; i++)
                        {
                            // Elements here go through the SqlStringGetValue extension from
                            // Pro.Common, unlike the numeric branches, which concatenate the
                            // numbers directly.
                            value.Append(vs[i].SqlStringGetValue() + @",");
                        }
                    }
                    break;
            }
            // Removes the comma after the last value.
            if (value.ToString().EndsWith(@","))
            {
                value.Remove(value.Length - 1, 1);
            }
            value.Append(@" ");
            return value;
        }

        #endregion

        #region sort 相关

        /// <summary>
        /// Renders one sort key as the bracketed table and column followed by the name of the Order
        /// enum member. A TableName equal to "null" in any letter case is treated like no table. A
        /// null sort or an empty column yields an empty string.
        /// </summary>
        private static string SortToString(SqlSort sort)
        {
            if (sort == null || string.IsNullOrEmpty(sort.ColumnName))
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(sort.TableName))
            {
                if (sort.TableName.ToLower().Equals(@"null"))
                {
                    return AddBrackets(sort.ColumnName) + @" " + sort.Order.ToString();
                }
                else
                {
                    return AddBrackets(sort.TableName) + @"." + AddBrackets(sort.ColumnName) + @" " + sort.Order.ToString();
                }
            }
            return AddBrackets(sort.ColumnName) + @" " + sort.Order.ToString();
        }

        /// <summary>
        /// Returns " ORDER BY " followed by the keys in list order, joined by commas with one
        /// trailing space. For example, keys on Name and Id give " ORDER BY [Name] order,[Id] order
        /// ", where each order is its enum member name. A null or empty list returns an empty
        /// string, so no ORDER BY keyword is produced.
        /// </summary>
        public static string SortToString(List<SqlSort> sorts)
        {
            if (sorts == null || sorts.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder sort = new StringBuilder();

            sort.Append(@" ORDER BY ");

            foreach (SqlSort s in sorts)
            {
                sort.Append(SortToString(s) + @",");
            }

            // The loop leaves a comma after the last key, and this removes it.
            if (sort.ToString().EndsWith(@","))
            {
                sort.Remove(sort.Length - 1, 1);
            }
            sort.Append(@" ");
            return sort.ToString();
        }

        /// <summary>
        /// Builds the same text as the string-returning overload and appends it to sql; a null or
        /// empty list leaves sql unchanged.
        /// </summary>
        public static void SortToString(StringBuilder sql, List<SqlSort> sorts)
        {
            if (sorts == null || sorts.Count == 0)
            {
                return;
            }

            StringBuilder sort = new StringBuilder();

            sort.Append(@" ORDER BY ");

            foreach (SqlSort s in sorts)
            {
                sort.Append(SortToString(s) + @",");
            }

            if (sort.ToString().EndsWith(@","))
            {
                sort.Remove(sort.Length - 1, 1);
            }
            sort.Append(@" ");
            sql.Append(sort);
        }

        #endregion

        #region Group By 相关

        /// <summary>
        /// Renders one grouping column under the same rules as a sort key, including the "null"
        /// table name, but with no order suffix.
        /// </summary>
        private static string GroupToString(SqlGroup group)
        {
            if (group == null || string.IsNullOrEmpty(group.ColumnName))
            {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(group.TableName))
            {
                if (group.TableName.ToLower().Equals(@"null"))
                {
                    return AddBrackets(group.ColumnName);
                }
                else
                {
                    return AddBrackets(group.TableName) + @"." + AddBrackets(group.ColumnName);
                }
            }
            return AddBrackets(group.ColumnName);
        }

        /// <summary>
        /// Returns " GROUP BY " followed by the columns in list order, joined by commas; a null or
        /// empty list returns an empty string.
        /// </summary>
        public static string GroupToString(List<SqlGroup> groups)
        {
            if (groups == null || groups.Count == 0)
            {
                return string.Empty;
            }
            StringBuilder group = new StringBuilder();

            group.Append(@" GROUP BY ");

            foreach (SqlGroup g in groups)
            {
                group.Append(GroupToString(g) + @",");
            }

            // Removes the comma left after the last column.
            if (group.ToString().EndsWith(@","))
            {
                group.Remove(group.Length - 1, 1);
            }
            group.Append(@" ");

            return group.ToString();
        }

        /// <summary>
        /// Builds the same text as the string-returning overload and appends it to sql; a null or
        /// empty list leaves sql unchanged.
        /// </summary>
        public static void GroupToString(StringBuilder sql, List<SqlGroup> groups)
        {
            if (groups == null || groups.Count == 0)
            {
                return;
            }
            StringBuilder group = new StringBuilder();

            group.Append(@" GROUP BY ");

            foreach (SqlGroup g in groups)
            {
                group.Append(GroupToString(g) + @",");
            }

            // Removes the comma left after the last column before appending.
            if (group.ToString().EndsWith(@","))
            {
                group.Remove(group.Length - 1, 1);
            }
            group.Append(@" ");

            sql.Append(group);
        }

        #endregion

        #region CommonUse

        /// <summary>
        /// 给字段名加上中括号
        /// </summary>
        public static string AddBrackets(string aStr)
        {
            // SQLite accepts square brackets as identifier quotes. The name is inserted as given,
            // and a null name gives "[]".
            return string.Format("[{0}]", aStr);
        }

        /// <summary>
        /// 获取时间起始值
        /// </summary>
        public static string GetDateTimeBeginStr(DateTime aValue)
        {
            // Only the date parts come from aValue; the time is fixed at 00:00:00, so any time of
            // day in aValue gives the same start-of-day text.
            return aValue.ToString("yyyy-MM-dd 00:00:00");
        }

        /// <summary>
        /// 获取时间结束值
        /// </summary>
        public static string GetDateTimeEndStr(DateTime aValue)
        {
            // Uses the same date parts as the begin string with the time fixed at 23:59:59, so the
            // two strings bound the same calendar day to one-second precision.
            return aValue.ToString("yyyy-MM-dd 23:59:59");
        }
        #endregion
    }
}
