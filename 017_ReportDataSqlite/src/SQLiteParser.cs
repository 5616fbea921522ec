/*
 * Turns the domain's filter, sort and group descriptions into SQLite clause text for a report
 * query. WhereToString is the entry point for filters. It walks the SqlWhere list through
 * getWhereList and getWhere, recursing into nested groups. It also fills a caller-owned
 * SQLiteParameter list whose names match the @ placeholders written into the SQL, so the same list
 * has to go to the command that runs the text. SortToString and GroupToString join items into
 * ORDER BY and GROUP BY clauses, and AddBrackets quotes every table and column name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Pro.Common;
using System.Data.SQLite;
using System.Data.Common;

namespace Report.DataSqlite
{
    class SQLiteParser
    {
        #region Where

        /// <summary>
        /// Appends a WHERE clause to sql and adds any needed parameters to the parameters list.
        /// </summary>
        public static void WhereToString(StringBuilder sql, List<SqlWhere> where, List<SQLiteParameter> parameters)
        {
            if (where == null || where.Count == 0)
                return;
            // Conditions are built into a separate builder so that " WHERE " is only written when
            // at least one condition produced text; a list whose items all yield nothing leaves
            // sql untouched.
            StringBuilder strWhere = new StringBuilder();
            getWhereList(strWhere, where, parameters);
            if (strWhere.Length == 0)
                return;
            sql.Append(" WHERE ");
            sql.Append(strWhere);
        }

        /// <summary>
        /// Appends each condition's text to sql, putting the item's Connection (its enum name, e.g.
        /// AND or OR) between non-empty parts.
        /// </summary>
        private static void getWhereList(StringBuilder sql, List<SqlWhere> where, List<SQLiteParameter> parameters)
        {
            if (where == null || where.Count == 0)
                return;
            // start marks where this call began writing, so a connector is only added after text
            // this call wrote itself. That matters for nested groups, where sql already holds "
            // (". For items [A, B, C] where B yields nothing, the result is "A <C.Connection> C";
            // the first written item's Connection is never used.
            int start = sql.Length;
            for (int i = 0; i < where.Count; i++)
            {
                StringBuilder part = new StringBuilder();
                // The tag "_" plus the item's index is the suffix used if this column's parameter
                // name is already taken.
                getWhere(part, where[i], parameters, "_" + i.ToString());
                if (part.Length == 0)
                    continue;
                if (sql.Length > start)
                    sql.Append(where[i].Connection.ToString() + " ");
                sql.Append(part);
            }
        }
        /// <summary>
        /// Writes one condition into sql, either comparing the column with a parameter, with a raw
        /// expression, or writing a nested group or custom text.
        /// </summary>
        private static void getWhere(StringBuilder sql, SqlWhere where, List<SQLiteParameter> parameters, string tag)
        {
            if (where == null)
                return;
            string tableName = string.IsNullOrEmpty(where.TableName) ? string.Empty : AddBrackets(where.TableName) + ".";
            string columnName = AddBrackets(where.ColumnName);

            string pname = "";
            // A column "Order Date" gives the base name "Order_Date". If "Order_Date" or
            // "Order_Date1" (a BETWEEN name) is already in the list, the item at index 2 uses
            // "Order_Date_2".
            string baseName = GetParameterBaseName(where.ColumnName);
            //参数化中已经存在相同名称，将后缀加上
            if (parameters.Find(c => c.ParameterName == baseName || c.ParameterName == baseName + "1") != null)
                pname = baseName + tag;
            else
                pname = baseName;

            // When ValueIsColumn is set, Value is written verbatim as the right-hand expression
            // and no parameter is added. Containment, LIKE and BETWEEN write nothing here, so
            // getWhereList skips the condition.
            if (where.ValueIsColumn)
            {
                switch (where.Search)
                {
                    case ESqlSearchSign.Contain:
                    case ESqlSearchSign.NotContain:
                    case ESqlSearchSign.Like:
                    case ESqlSearchSign.NotLike:
                    case ESqlSearchSign.BetweenAnd:
                        break;
                    case ESqlSearchSign.Equal:
                        sql.Append(tableName + columnName + " = " + where.Value + " ");
                        break;
                    case ESqlSearchSign.UnEqual:
                        sql.Append(tableName + columnName + " != " + where.Value + " ");
                        break;
                    case ESqlSearchSign.Greater:
                        sql.Append(tableName + columnName + "  > " + where.Value + " ");
                        break;
                    case ESqlSearchSign.Lesser:
                        sql.Append(tableName + columnName + "  < " + where.Value + " ");
                        break;
                    case ESqlSearchSign.GreaterEqual:
                        sql.Append(tableName + columnName + "  >= " + where.Value + " ");
                        break;
                    case ESqlSearchSign.LesserEqual:
                        sql.Append(tableName + columnName + "  <= " + where.Value + " ");
                        break;
                }
                return;
            }

            switch (where.Search)
            {
                case ESqlSearchSign.Equal:
                    sql.Append(tableName + columnName + " = @" + pname + " ");
                    parameters.Add(new SQLiteParameter() { ParameterName = pname, Value = where.Value });
                    break;
                case ESqlSearchSign.UnEqual:
                    sql.Append(tableName + columnName + " != @" + pname + " ");
                    parameters.Add(new SQLiteParameter() { ParameterName = pname, Value = where.Value });
                    break;
                case ESqlSearchSign.Like:
                    sql.Append(tableName + columnName + " LIKE @" + pname + " ");
                    parameters.Add(new SQLiteParameter() { ParameterName = pname, Value = where.Value });
                    break;
                case ESqlSearchSign.NotLike:
                    sql.Append(tableName + columnName + " NOT LIKE @" + pname + " ");
                    parameters.Add(new SQLiteParameter() { ParameterName = pname, Value = where.Value });
                    break;
                case ESqlSearchSign.Greater:
                    sql.Append(tableName + columnName + " > @" + pname + " ");
                    parameters.Add(new SQLiteParameter() { ParameterName = pname, Value = where.Value });
                    break;
                case ESqlSearchSign.Lesser:
                    sql.Append(tableName + columnName + " < @" + pname + " ");
                    parameters.Add(new SQLiteParameter() { ParameterName = pname, Value = where.Value });
                    break;
                case ESqlSearchSign.GreaterEqual:
                    sql.Append(tableName + columnName + " >= @" + pname + " ");
                    parameters.Add(new SQLiteParameter() { ParameterName = pname, Value = where.Value });
                    break;
                case ESqlSearchSign.LesserEqual:
                    sql.Append(tableName + columnName + " <= @" + pname + " ");
                    parameters.Add(new SQLiteParameter() { ParameterName = pname, Value = where.Value });
                    break;
                // BETWEEN needs Value to be an object[] of exactly two bounds; anything else
                // writes nothing. The bounds become parameters named with suffixes 1 and 2, e.g.
                // @Order_Date1 and @Order_Date2.
                case ESqlSearchSign.BetweenAnd:
                    object[] value = where.Value as object[];
                    if (value == null || value.Length != 2)
                        return;
                    sql.Append(tableName + columnName + " BETWEEN @" + pname + "1 AND @" + pname + "2 ");
                    //添加参数化
                    parameters.Add(new SQLiteParameter() { ParameterName = pname + "1", Value = value[0] });
                    parameters.Add(new SQLiteParameter() { ParameterName = pname + "2", Value = value[1] });
                    break;
                // The null tests bind no parameter and ignore Value.
                case ESqlSearchSign.IsNull:
                    sql.Append(tableName + columnName + " is Null ");
                    break;
                case ESqlSearchSign.NotNull:
                    sql.Append(tableName + columnName + " Not Null ");
                    break;
                // A null Value writes nothing. Otherwise GetContainParameters builds the list
                // inside the parentheses.
                case ESqlSearchSign.Contain:
                    if (where.Value == null)
                        return;
                    string sbValue = GetContainParameters(where, parameters, pname);
                    sql.Append(tableName + columnName + " IN (" + sbValue + ") ");
                    break;
                case ESqlSearchSign.NotContain:
                    if (where.Value == null)
                        return;
                    string sbValue1 = GetContainParameters(where, parameters, pname);
                    sql.Append(tableName + columnName + " NOT IN (" + sbValue1 + ") ");
                    break;
                // NotExists and Custom ignore the column and insert Tag as SQL text unchanged.
                case ESqlSearchSign.NotExists:
                    sql.Append(" NOT EXISTS ( " + where.Tag + ") ");
                    break;
                // None marks a nested group. Its conditions are joined by the same rules inside
                // parentheses and share the same parameter list, and an empty group writes
                // nothing.
                case ESqlSearchSign.None:
                    if (where.Wheres == null || where.Wheres.Count == 0)   //where条件为空
                    {
                        return;
                    }
                    sql.Append(" (");
                    getWhereList(sql, where.Wheres, parameters);
                    sql.Append(") ");
                    break;
                case ESqlSearchSign.Custom:
                    sql.Append(" " + where.Tag + " ");
                    break;
            }
        }

        /// <summary>
        /// Builds a parameter name from a column by replacing every character that is not a letter,
        /// digit or underscore with '_'. A null or empty column gives "p".
        /// </summary>
        private static string GetParameterBaseName(string columnName)
        {
            if (string.IsNullOrEmpty(columnName))
                return "p";
            StringBuilder sb = new StringBuilder(columnName.Length);
            foreach (char ch in columnName)
                sb.Append(char.IsLetterOrDigit(ch) || ch == '_' ? ch : '_');
            return sb.ToString();
        }

        /// <summary>
        /// Returns the comma-separated contents of an IN list. int[] and long[] values are written
        /// as literal numbers; an object[], which a string[] also passes as, gets one parameter per
        /// element, with null elements bound as DBNull.
        /// </summary>
        private static string GetContainParameters(SqlWhere where, List<SQLiteParameter> parameters, string pname)
        {
            if (where.Value is int[] || where.Value is long[])
                return GetContainValues(where).ToString();
            StringBuilder sbValue = new StringBuilder();
            var values = where.Value as object[];
            if (values != null)
            {
                for (int j = 0; j < values.Length; j++)
                {
                    // Using the current parameter count in the name keeps each element's name
                    // distinct within the list. For example, pname "Id" with three parameters
                    // already present gives "Id_in3", then "Id_in4".
                    string name = pname + "_in" + parameters.Count.ToString();
                    parameters.Add(new SQLiteParameter() { ParameterName = name, Value = values[j] ?? DBNull.Value });
                    if (j > 0)
                        sbValue.Append(",");
                    sbValue.Append("@" + name);
                }
            }
            // Any other Value type adds no parameters and yields just a single space.
            sbValue.Append(" ");
            return sbValue.ToString();
        }

        /// <summary>  多个字段以逗号分隔
        /// 
        /// </summary>
        /// <returns> SQL的in 范围部分：以逗号分隔的值 </returns>
        private static StringBuilder GetContainValues(SqlWhere where)
        {
            // The branch is picked by the runtime type name, so int[] and long[] elements are
            // written as plain numbers. Any other array is cast to object[], and each element is
            // formatted by SqlStringGetValue.
            StringBuilder sbValue = new StringBuilder();
            string valueType = where.Value.GetType().Name;
            switch (valueType)
            {
                case "Int32[]":
                    var values = where.Value as int[];
                    if (values != null)
                    {
                        for (int j = 0; j < values.Length; j++)
                        {
                            sbValue.Append(values[j] + ",");
                        }
                        break;
                    }
                    break;
                case "Int64[]":
                    var values1 = where.Value as long[];
                    if (values1 != null)
                    {
                        for (int j = 0; j < values1.Length; j++)
                        {
                            sbValue.Append(values1[j] + ",");
                        }
                        break;
                    }
                    break;
                case "String[]":
                default:
                    var values3 = where.Value as object[];
                    if (values3 != null)
                    {
                        for (int j = 0; j < values3.Length; j++)
                        {
                            sbValue.Append(values3[j].SqlStringGetValue() + ",");
                        }
                        break;
                    }
                    else
                    {
                        break;
                    }
            }
            // Each element is followed by a comma, so the last one is trimmed: values 1, 2, 3 give
            // "1,2,3 ".
            if (sbValue.ToString().EndsWith(","))
                sbValue.Remove(sbValue.Length - 1, 1);
            sbValue.Append(" ");
            return sbValue;
        }
        #endregion

        #region Sort

        /// <summary>
        /// Renders one sort item as a quoted column and the Order enum name. An item without a
        /// column gives an empty string. A table name of "null", in any letter case, is treated as
        /// no table.
        /// </summary>
        private static string SortToString(SqlSort sort)
        {
            if (sort == null || String.IsNullOrEmpty(sort.ColumnName))
                return String.Empty;

            if (!String.IsNullOrEmpty(sort.TableName))
            {
                if (sort.TableName.ToLower().Equals("null"))
                {
                    return AddBrackets(sort.ColumnName) + " " + sort.Order.ToString();
                }
                return AddBrackets(sort.TableName) + "." + AddBrackets(sort.ColumnName) + " " + sort.Order.ToString();
            }
            return AddBrackets(sort.ColumnName) + " " + sort.Order.ToString();
        }

        /// <summary>
        /// Joins all sort items into " ORDER BY a,b " and returns it, or an empty string when there
        /// are no items.
        /// </summary>
        public static string SortToString(List<SqlSort> sorts)
        {
            if (sorts == null || sorts.Count == 0)
                return String.Empty;
            StringBuilder strSorts = new StringBuilder();
            strSorts.Append(" ORDER BY ");
            foreach (SqlSort sortItem in sorts)
            {
                strSorts.Append(SortToString(sortItem) + ",");
            }
            if (strSorts.ToString().EndsWith(","))
                strSorts.Remove(strSorts.Length - 1, 1);

            strSorts.Append(" ");
            return strSorts.ToString();
        }

        /// <summary>
        /// Produces the same text as the string overload but appends it to sql, and leaves sql
        /// unchanged when there are no items.
        /// </summary>
        public static void SortToString(StringBuilder sql, List<SqlSort> sorts)
        {
            if (sorts == null || sorts.Count == 0)
                return;

            StringBuilder strSorts = new StringBuilder();
            strSorts.Append(" ORDER BY ");
            foreach (SqlSort sortItem in sorts)
            {
                strSorts.Append(SortToString(sortItem) + ",");
            }
            if (strSorts.ToString().EndsWith(","))
                strSorts.Remove(strSorts.Length - 1, 1);

            strSorts.Append(" ");
            sql.Append(strSorts);
        }

        #endregion

        #region Group

        /// <summary>
        /// Renders one group item as a quoted, optionally table-qualified column, with the same
        /// "null" table rule as sorting.
        /// </summary>
        private static string GroupToString(SqlGroup group)
        {
            if (group == null || String.IsNullOrEmpty(group.ColumnName))
                return String.Empty;

            if (!String.IsNullOrEmpty(group.TableName))
            {
                if (group.TableName.ToLower().Equals("null"))
                {
                    return AddBrackets(group.ColumnName);
                }
                return AddBrackets(group.TableName) + "." + AddBrackets(group.ColumnName);
            }
            return AddBrackets(group.ColumnName);
        }

        /// <summary>
        /// Joins all group items into " GROUP BY a,b ", or an empty string when there are no items.
        /// </summary>
        public static string GroupToString(List<SqlGroup> groups)
        {
            if (groups == null || groups.Count == 0)
                return String.Empty;
            StringBuilder strGroups = new StringBuilder();
            strGroups.Append(" GROUP BY ");
            foreach (SqlGroup groupItem in groups)
            {
                strGroups.Append(GroupToString(groupItem) + ",");
            }
            if (strGroups.ToString().EndsWith(","))
                strGroups.Remove(strGroups.Length - 1, 1);
            strGroups.Append(" ");
            return strGroups.ToString();
        }

        /// <summary>
        /// Same text as the string overload, appended to sql; nothing is appended for an empty
        /// list.
        /// </summary>
        public static void GroupToString(StringBuilder sql, List<SqlGroup> groups)
        {
            if (groups == null || groups.Count == 0)
                return;

            StringBuilder strGroups = new StringBuilder();
            strGroups.Append(" GROUP BY ");
            foreach (SqlGroup groupItem in groups)
            {
                strGroups.Append(GroupToString(groupItem) + ",");
            }
            if (strGroups.ToString().EndsWith(","))
                strGroups.Remove(strGroups.Length - 1, 1);
            strGroups.Append(" ");
            sql.Append(strGroups);
        }

        #endregion

        #region  Transfer

        /// <summary>
        /// Names are normally wrapped in square brackets, so "Order Date" becomes "[Order Date]". A
        /// name containing ']' would end a bracket early, so it is double-quoted instead, with any
        /// inner double quote doubled: a]b becomes "a]b". A null name gives "[]".
        /// </summary>
        public static string AddBrackets(string aStr)
        {
            if (aStr != null && aStr.IndexOf(']') >= 0)
                return "\"" + aStr.Replace("\"", "\"\"") + "\"";
            return String.Format("[{0}]", aStr);
        }

        /// <summary>
        /// Keeps the date part and fixes the time at midnight, giving the first moment of the day
        /// as yyyy-MM-dd 00:00:00 text.
        /// </summary>
        public static string GetDateTimeBeginStr(DateTime aValue)
        {
            return aValue.ToString("yyyy-MM-dd 00:00:00");
        }
        /// <summary>
        /// Gives the last whole second of the same day, so a BETWEEN with GetDateTimeBeginStr
        /// covers the full day when compared as text.
        /// </summary>
        public static string GetDateTimeEndStr(DateTime aValue)
        {
            return aValue.ToString("yyyy-MM-dd 23:59:59");
        }
        #endregion
    }
}
