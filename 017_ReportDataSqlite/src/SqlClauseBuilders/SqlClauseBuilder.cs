/*
 * Turns lists of SqlWhere, SqlSort and SqlGroup objects into the where, order by and group by
 * parts of a SQLite statement. Where conditions are written as text with @name placeholders, and
 * the matching SQLiteParameter objects go into a list the caller supplies. That list carries state
 * between calls, because names already in it decide how new ones are named, so one list must go
 * with the text through all the where-building of a command. Column comparisons, IN lists, Custom,
 * NotContain and NotExists conditions put their values or Tag text straight into the SQL. Grouped
 * conditions recurse through the same builder and list.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using Report.DataInterface;
using Report.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace SqlClauseBuilders
{
    /// <summary>
    /// Holds no fields and all members are static, so calls share state only through the
    /// StringBuilder and parameter list passed in.
    /// </summary>
    class SqlClauseBuilder
    {

        /// <summary>
        /// The caller passes the command text being built and the parameter list that will go on
        /// the command; the placeholders written here only resolve if both are used together.
        /// Nothing is appended when no condition produces text, so a list that writes nothing
        /// leaves the query without a bare " where ".
        /// </summary>
        public static void AppendWhereClause(StringBuilder sql, List<SqlWhere> wheres, List<SQLiteParameter> parameters)
        {
            if (wheres == null || wheres.Count == 0) return;

            // Conditions go to a scratch builder first, so the keyword can be chosen after seeing
            // whether anything was written.
            StringBuilder conditions = new StringBuilder();
            AppendConditions(conditions, wheres, parameters);

            if (conditions.Length == 0) return;

            sql.Append(" where ");
            sql.Append(conditions);
        }

        /// <summary>
        /// Joins the text of each condition in order; it is also called for parenthesised groups,
        /// where sql already holds the outer text.
        /// </summary>
        private static void AppendConditions(StringBuilder sql, List<SqlWhere> wheres, List<SQLiteParameter> parameters)
        {
            if (wheres == null || wheres.Count == 0) return;
            // start marks where this call's own output begins, so inside a group the first member
            // gets no connector even though the builder already holds outer text and " (".
            int start = sql.Length;
            for (int i = 0; i < wheres.Count; i++)
            {
                // a condition that writes nothing takes no connector, so none dangles or doubles
                StringBuilder part = new StringBuilder();
                // The position is passed down as a suffix for name clashes; the condition at index
                // 2 gets "_2".
                AppendCondition(part, wheres[i], parameters, "_" + i.ToString());
                if (part.Length == 0) continue;
                // The connector comes from the condition being appended, so the first written
                // condition's Connection is never used: for A, B, C the text is A, B's connector,
                // B, C's connector, C.
                if (sql.Length > start)
                {
                    sql.Append(wheres[i].Connection.ToString() + " "); //这里用 or and 分割两个条件
                }

                sql.Append(part);
            }
        }
        /// <summary>
        /// Writes one condition and registers any parameters it needs; a sign not handled for its
        /// branch writes nothing, and AppendConditions then drops it.
        /// </summary>
        private static void AppendCondition(StringBuilder sql, SqlWhere condition, List<SQLiteParameter> parameters, string suffix)
        {
            if (condition == null) return;
            // A table name, when given, qualifies the column, and both go through QuoteIdentifier.
            string tablePrefix = string.IsNullOrEmpty(condition.TableName) ? string.Empty : QuoteIdentifier(condition.TableName) + ".";
            string column = QuoteIdentifier(condition.ColumnName);

            // The parameter name starts as the raw, unquoted column name.
            string paramName = condition.ColumnName;
            //如果列表中有相同的列名
            //介于类型占用 列名_1 与 列名_2，也算同名
            while (parameters.Find(param => param.ParameterName == paramName || param.ParameterName == paramName + "_1") != null)
            {
                // The suffix is added again until the name is free: with Price and Price_3 already
                // in the list and suffix "_3", the name goes Price, Price_3, Price_3_3.
                paramName += suffix;
            }

            // The value's text is placed straight into the SQL, such as another quoted column, and
            // no parameter is made; only the six comparison signs are handled here, and any other
            // sign writes nothing.
            if (condition.ValueIsColumn == true)
            {
                switch (condition.Search)
                {
                    //如果在列值类型上设置了符号类型
                    case ESqlSearchSign.Equal:
                        sql.Append(tablePrefix + column + " = " + condition.Value?.ToString() + " "); break;
                    case ESqlSearchSign.UnEqual:
                        sql.Append(tablePrefix + column + " <> " + condition.Value?.ToString() + " "); break;
                    case ESqlSearchSign.Greater:
                        sql.Append(tablePrefix + column + " > " + condition.Value?.ToString() + " "); break;
                    case ESqlSearchSign.Lesser:
                        sql.Append(tablePrefix + column + " < " + condition.Value?.ToString() + " "); break;
                    case ESqlSearchSign.GreaterEqual:
                        sql.Append(tablePrefix + column + " >= " + condition.Value?.ToString() + " "); break;
                    case ESqlSearchSign.LesserEqual:
                        sql.Append(tablePrefix + column + " <= " + condition.Value?.ToString() + " "); break;
                }
            }
            else
            {
                // Here values travel as parameters named from paramName, except in the cases noted
                // below.
                switch (condition.Search)
                {
                    //如果在列值类型上设置了符号类型
                    case ESqlSearchSign.Equal:
                        sql.Append(tablePrefix + column + " = @" + paramName + " "); parameters.Add(new SQLiteParameter() { ParameterName = paramName, Value = condition.Value }); break;
                    case ESqlSearchSign.UnEqual:
                        sql.Append(tablePrefix + column + " <> @" + paramName + " "); parameters.Add(new SQLiteParameter() { ParameterName = paramName, Value = condition.Value }); break;
                    // IsNull and NotNull ignore Value and add no parameter.
                    case ESqlSearchSign.IsNull:
                        sql.Append(tablePrefix + column + " IS NULL "); break;
                    case ESqlSearchSign.NotNull:
                        sql.Append(tablePrefix + column + " IS NOT NULL "); break;
                    case ESqlSearchSign.Greater:
                        sql.Append(tablePrefix + column + " > @" + paramName + " "); parameters.Add(new SQLiteParameter() { ParameterName = paramName, Value = condition.Value }); break;
                    case ESqlSearchSign.Lesser:
                        sql.Append(tablePrefix + column + " < @" + paramName + " "); parameters.Add(new SQLiteParameter() { ParameterName = paramName, Value = condition.Value }); break;
                    case ESqlSearchSign.GreaterEqual:
                        sql.Append(tablePrefix + column + " >= @" + paramName + " "); parameters.Add(new SQLiteParameter() { ParameterName = paramName, Value = condition.Value }); break;
                    case ESqlSearchSign.LesserEqual:
                        sql.Append(tablePrefix + column + " <= @" + paramName + " "); parameters.Add(new SQLiteParameter() { ParameterName = paramName, Value = condition.Value }); break;
                    case ESqlSearchSign.BetweenAnd: //如果是介于类型，就取两个值数组，取出两个值来使用
                        // The runtime type must match exactly. A double[], string[], int[] or
                        // long[] of length two becomes the bounds @name_1 and @name_2, so
                        // int[]{5,10} on column Age writes "Age" between @Age_1 and @Age_2 with
                        // values 5 and 10. Any other length writes nothing, and the returns end
                        // the method because nothing follows the switch.
                        double[] doubles; if (condition.Value.GetType() == typeof(double[]))
                        {
                            doubles = (double[])condition.Value;
                            if (doubles == null || doubles.Length != 2) return;
                            sql.Append(tablePrefix + column + " between @" + paramName + "_1 and @" + paramName + "_2 ");
                            parameters.Add(new SQLiteParameter() { ParameterName = paramName + "_1", Value = doubles[0] });
                            parameters.Add(new SQLiteParameter() { ParameterName = paramName + "_2", Value = doubles[1] });
                            return;
                        }
                        string[] strings; if (condition.Value.GetType() == typeof(string[]))
                        {
                            strings = (string[])condition.Value;
                            if (strings == null || strings.Length != 2) return;
                            sql.Append(tablePrefix + column + " between @" + paramName + "_1 and @" + paramName + "_2 ");
                            parameters.Add(new SQLiteParameter() { ParameterName = paramName + "_1", Value = strings[0] });
                            parameters.Add(new SQLiteParameter() { ParameterName = paramName + "_2", Value = strings[1] });
                            return;
                        }
                        int[] ints; if (condition.Value.GetType() == typeof(int[]))
                        {
                            ints = (int[])condition.Value;
                            if (ints == null || ints.Length != 2) return;
                            sql.Append(tablePrefix + column + " between @" + paramName + "_1 and @" + paramName + "_2 ");
                            parameters.Add(new SQLiteParameter() { ParameterName = paramName + "_1", Value = ints[0] });
                            parameters.Add(new SQLiteParameter() { ParameterName = paramName + "_2", Value = ints[1] });
                            return;
                        }
                        long[] longs; if (condition.Value.GetType() == typeof(long[]))
                        {
                            longs = (long[])condition.Value;
                            if (longs == null || longs.Length != 2) return;
                            sql.Append(tablePrefix + column + " between @" + paramName + "_1 and @" + paramName + "_2 ");
                            parameters.Add(new SQLiteParameter() { ParameterName = paramName + "_1", Value = longs[0] });
                            parameters.Add(new SQLiteParameter() { ParameterName = paramName + "_2", Value = longs[1] });
                            return;
                        }
                        // Any other value is cast to object[]; a string[] never reaches this point
                        // because it was caught above.
                        object[] objects; objects = (object[])condition.Value;
                        if (objects == null || objects.Length != 2) return;
                        sql.Append(tablePrefix + column + " between @" + paramName + "_1 and @" + paramName + "_2 ");
                        parameters.Add(new SQLiteParameter() { ParameterName = paramName + "_1", Value = objects[0] });
                        parameters.Add(new SQLiteParameter() { ParameterName = paramName + "_2", Value = objects[1] });
                        break;
                    case ESqlSearchSign.Like:
                        // The value goes in unchanged, so any % or _ wildcards must already be
                        // part of it.
                        sql.Append(tablePrefix + column + " LIKE @" + paramName + " "); parameters.Add(new SQLiteParameter() { ParameterName = paramName, Value = condition.Value });
                        break;
                    case ESqlSearchSign.NotLike:
                        sql.Append(tablePrefix + column + " NOT LIKE @" + paramName + " "); parameters.Add(new SQLiteParameter() { ParameterName = paramName, Value = condition.Value });
                        break;
                    //如果在值上设置了包含类型
                    case ESqlSearchSign.Contain:
                        // The list is written into the SQL text by BuildInList rather than as
                        // parameters; a null Value writes nothing.
                        if (condition.Value == null) return;
                        StringBuilder inList = BuildInList(condition);
                        sql.Append(tablePrefix + column + " IN(" + inList.ToString() + ")"); break;
                    //如果在值上设置了匹配类型
                    case ESqlSearchSign.NotContain:
                        // A non-empty Tag takes priority and is written raw between the brackets,
                        // for example a subquery; otherwise the list comes from Value, as for
                        // Contain.
                        if (string.IsNullOrEmpty(condition.Tag))
                        {
                            if (condition.Value == null) return;
                            StringBuilder items = BuildInList(condition);
                            sql.Append(tablePrefix + column + " NOT IN(" + items.ToString() + ")");
                        }
                        else
                        {
                            sql.Append(tablePrefix + column + " NOT IN(" + condition.Tag + ")");
                        }
                        break;
                    //如果在值上设置了文本类型
                    case ESqlSearchSign.Custom:
                        // Tag is written verbatim as the whole condition; the column and Value are
                        // not used.
                        sql.Append(" " + condition.Tag + " ");
                        break;
                    //如果在值上设置了组类型
                    case ESqlSearchSign.None:
                        // The group's children are written inside brackets through
                        // AppendConditions and share the same parameter list, so their names are
                        // checked against the outer ones too.
                        if (condition.Wheres == null || condition.Wheres.Count == 0) return;
                        sql.Append(" ("); AppendConditions(sql, condition.Wheres, parameters); sql.Append(") ");
                        break;
                    //如果在值上设置了备注类型
                    case ESqlSearchSign.NotExists:
                        // Tag supplies the subquery text, and the column is not used.
                        sql.Append(" NOT EXISTS (" + condition.Tag + ") ");
                        break;
                }

            }

        }
        /// <summary>
        /// Renders the Contain and NotContain values as comma-separated literal text, so
        /// int[]{1,2,3} gives "1,2,3 ". Ints and longs use ToString, and any other value is read as
        /// object[], with each item passed through MyTools.SqlStringGetValue. A value of another
        /// type, or an empty array, yields just " ".
        /// </summary>
        private static StringBuilder BuildInList(SqlWhere condition)
        {
            StringBuilder list = new StringBuilder();
            // Dispatches on the short name of the runtime type.
            switch (condition.Value.GetType().Name)
            {
                //如果是int数组
                case "Int32[]":
                    int[] ints = condition.Value as int[];
                    if (ints == null) break;
                    for (int i = 0; i < ints.Length; i++) list.Append(ints[i].ToString() + ",");
                    break;
                //如果是int64数组
                case "Int64[]":
                    long[] longs = condition.Value as long[];
                    if (longs == null) break;
                    for (int i = 0; i < longs.Length; i++) list.Append(longs[i].ToString() + ",");
                    break;
                //如果是对象数组
                default:
                    // Through array covariance, as object[] also accepts arrays of reference types
                    // such as string[]; value-type arrays other than the two above give null.
                    object[] objects = condition.Value as object[];
                    if (objects == null) break;
                    for (int i = 0; i < objects.Length; i++) list.Append(MyTools.SqlStringGetValue(objects[i]) + ",");
                    break;
            }
            // Drops the comma left after the last item.
            if (list.ToString().EndsWith(",")) list.Remove(list.Length - 1, 1);
            list.Append(" ");
            return list;
        }

        /// <summary>
        /// Renders one sort key followed by the name of its Order enum value. A table name of
        /// "tableprimary", in any letter case, leaves the column unqualified, and an item with no
        /// column name renders as empty.
        /// </summary>
        private static string BuildSortItem(SqlSort sort)
        {
            if (sort == null || string.IsNullOrEmpty(sort.ColumnName)) return string.Empty;
            if (!string.IsNullOrEmpty(sort.TableName))
            {
                if (sort.TableName.ToLower().Equals("tableprimary")) return QuoteIdentifier(sort.ColumnName) + " " + sort.Order.ToString();
                return QuoteIdentifier(sort.TableName) + "." + QuoteIdentifier(sort.ColumnName) + " " + sort.Order.ToString();
            }
            return QuoteIdentifier(sort.ColumnName) + " " + sort.Order.ToString();
        }
        /// <summary>
        /// Sorts on table T column A and on "tableprimary" column B give ' order by "T"."A" X,"B" Y
        /// ', where X and Y are the names of the Order values. A null or empty list gives an empty
        /// string.
        /// </summary>
        public static string BuildOrderByClause(List<SqlSort> sorts)
        {
            if (sorts == null || sorts.Count == 0) return string.Empty;
            StringBuilder clause = new StringBuilder();
            clause.Append(" order by ");
            foreach (SqlSort item in sorts) clause.Append(BuildSortItem(item) + ",");
            if (clause.ToString().EndsWith(",")) clause.Remove(clause.Length - 1, 1);
            clause.Append(" ");
            return clause.ToString();
        }
        /// <summary>
        /// Builds the same clause as BuildOrderByClause but appends it straight onto sql; a null or
        /// empty list appends nothing.
        /// </summary>
        public static void AppendOrderByClause(StringBuilder sql, List<SqlSort> sorts)
        {
            if (sorts == null || sorts.Count == 0) return;
            StringBuilder clause = new StringBuilder();
            clause.Append(" order by ");
            foreach (SqlSort item in sorts) clause.Append(BuildSortItem(item) + ",");
            if (clause.ToString().EndsWith(",")) clause.Remove(clause.Length - 1, 1);
            clause.Append(" ");
            sql.Append(clause);
        }

        /// <summary>
        /// Applies the same qualification rules as BuildSortItem, without a direction.
        /// </summary>
        private static string BuildGroupItem(SqlGroup group)
        {
            if (group == null || string.IsNullOrEmpty(group.ColumnName)) return string.Empty;
            if (!string.IsNullOrEmpty(group.TableName))
            {
                if (group.TableName.ToLower().Equals("tableprimary")) return QuoteIdentifier(group.ColumnName);
                return QuoteIdentifier(group.TableName) + "." + QuoteIdentifier(group.ColumnName);
            }
            return QuoteIdentifier(group.ColumnName);
        }
        /// <summary>
        /// Returns the clause as a string, such as ' group by "T"."A","B" ', or an empty string for
        /// a null or empty list.
        /// </summary>
        public static string BuildGroupByClause(List<SqlGroup> groups)
        {
            if (groups == null || groups.Count == 0) return string.Empty;
            StringBuilder clause = new StringBuilder();
            clause.Append(" group by ");
            foreach (SqlGroup item in groups) clause.Append(BuildGroupItem(item) + ",");
            if (clause.ToString().EndsWith(",")) clause.Remove(clause.Length - 1, 1);
            clause.Append(" ");
            return clause.ToString();
        }
        /// <summary>
        /// Builds the same clause as BuildGroupByClause and appends it onto sql; a null or empty
        /// list appends nothing.
        /// </summary>
        public static void AppendGroupByClause(StringBuilder sql, List<SqlGroup> groups)
        {
            if (groups == null || groups.Count == 0) return;
            StringBuilder clause = new StringBuilder();
            clause.Append(" group by ");
            foreach (SqlGroup item in groups) clause.Append(BuildGroupItem(item) + ",");
            if (clause.ToString().EndsWith(",")) clause.Remove(clause.Length - 1, 1);
            clause.Append(" ");
            sql.Append(clause);
        }

        /// <summary>
        /// Wraps a name in double quotes, the standard identifier quoting that SQLite honours, and
        /// doubles any quote inside, so my"col becomes "my""col". A null name gives two quote
        /// marks, because null concatenates as empty.
        /// </summary>
        public static string QuoteIdentifier(string name)
        {
            return "\"" + name?.Replace("\"", "\"\"") + "\"";
        }
        /// <summary>
        /// The year comes first, with zero padding and 24-hour time, so comparing the text matches
        /// time order; the range bound from FormatDateValue depends on this.
        /// </summary>
        public static string FormatDateTimeValue(DateTime value)
        {
            return $"{value:yyyy-MM-dd HH:mm:ss}";
        }
        /// <summary>
        /// The right bound of a date range: the last second of that day. The dates are stored as
        /// "yyyy-MM-dd HH:mm:ss" text, so the bare date would sort before that day's own rows.
        /// </summary>
        public static string FormatDateValue(DateTime value)
        {
            return $"{value:yyyy-MM-dd} 23:59:59";
        }
    }
}
