/*
 * Builds the WHERE, GROUP BY and ORDER BY pieces of SQLite command text from lists of SqlWhere,
 * SqlGroup and SqlSort. The WHERE pieces can be appended to a caller's StringBuilder, and the
 * GROUP BY and ORDER BY pieces can be appended or returned as strings. AppendWhere gathers
 * conditions in a scratch builder through AppendConditions. AppendConditions calls AppendCondition
 * once per entry, and a grouped entry calls back into AppendConditions, so groups can nest to any
 * depth. Most comparisons add a SQLiteParameter to the one list passed down through every call,
 * and each name in it must be unique across the whole command. Identifiers are double-quoted by
 * QuoteIdentifier, and FormatDate and FormatDateTime give fixed text forms of dates.
 */
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace Sql {
    /// <summary>
    /// Holds only static helpers with no fields, so all state, including the growing parameter
    /// list, travels through the arguments.
    /// </summary>
    internal class SqlClauseBuilder {
        public static void AppendWhere(StringBuilder sql, List<SqlWhere> wheres, List<SQLiteParameter> parameters) {
            if (wheres == null || wheres.Count == 0) {
                return;
            }
            // The conditions are built apart from sql so that the keyword is written only once
            // there is something to follow it.
            StringBuilder conditions = new StringBuilder();
            AppendConditions(conditions, wheres, parameters);
            if (conditions.Length == 0) {
                return;
            }
            // a command that already ends in "WHERE 1=1" takes the conditions after an AND
            sql.Append(sql.ToString().TrimEnd().EndsWith("1=1", StringComparison.OrdinalIgnoreCase) ? " AND " : " WHERE ");
            sql.Append(conditions);
        }

        /// <summary>
        /// Each written part is preceded by the name of its own Connection value, except the first
        /// written part, whose Connection is never used. A part that writes nothing leaves
        /// hasCondition as it was, so the next written part is still treated correctly.
        /// </summary>
        private static void AppendConditions(StringBuilder sql, List<SqlWhere> wheres, List<SQLiteParameter> parameters) {
            if (wheres == null || wheres.Count == 0) {
                return;
            }

            bool hasCondition = false;
            for (int i = 0; i < wheres.Count; i++) {
                // a condition that writes nothing takes no connector, so none dangles or doubles
                StringBuilder part = new StringBuilder();
                // The suffix is the condition's index in this list and counts from 0 again in
                // every nested list. It is used only when the plain column name is already taken
                // as a parameter name.
                AppendCondition(part, wheres[i], parameters, "_" + i.ToString());
                if (part.Length == 0) {
                    continue;
                }

                if (hasCondition) {
                    sql.Append(wheres[i].Connection.ToString() + " ");
                }

                sql.Append(part);
                hasCondition = true;
            }
        }

        /// <summary>
        /// A null condition writes nothing. Otherwise the condition is written either as a
        /// column-to-column comparison with no parameter or as a comparison whose values go into
        /// parameters, inline literals or Tag text, depending on ValueIsColumn and Search.
        /// </summary>
        private static void AppendCondition(StringBuilder sql, SqlWhere condition, List<SQLiteParameter> parameters, string suffix) {
            if (condition == null) {
                return;
            }

            // With TableName "t" and ColumnName "Id" the left side becomes "\"t\".\"Id\"". An
            // empty TableName leaves only "\"Id\"".
            string tablePrefix = (string.IsNullOrEmpty(condition.TableName) ? (string.Empty) : (QuoteIdentifier(condition.TableName) + ".")), column = QuoteIdentifier(condition.ColumnName);
            string parameterName = string.Empty;
            // a BETWEEN takes <name>_0 and <name>_1, so a taken <name>_0 counts as the name taken
            SQLiteParameter existing = parameters.Find(p => p.ParameterName == condition.ColumnName || p.ParameterName == condition.ColumnName + "_0");
            if (existing != null) {
                parameterName = condition.ColumnName + suffix;
                // two nested groups number their conditions alike: keep each name once
                while (parameters.Find(p => p.ParameterName == parameterName || p.ParameterName == parameterName + "_0") != null) {
                    parameterName += suffix;
                }
            } else {
                parameterName = condition.ColumnName;
            }

            // The Value's text is placed straight after the operator, with no parameter. For
            // example, Value "\"b\".\"Id\"" gives "\"a\".\"Id\" = \"b\".\"Id\"". Only the six
            // plain comparisons are handled here, so any other sign writes nothing and
            // AppendConditions drops it with its connector.
            if (condition.ValueIsColumn) {
                switch (condition.Search) {
                    case ESqlSearchSign.Equal: {
                            sql.Append(tablePrefix + column + " = " + condition.Value?.ToString() + " ");
                            break;
                        }
                    case ESqlSearchSign.UnEqual: {
                            sql.Append(tablePrefix + column + " != " + condition.Value?.ToString() + " ");
                            break;
                        }
                    case ESqlSearchSign.Greater: {
                            sql.Append(tablePrefix + column + " > " + condition.Value?.ToString() + " ");
                            break;
                        }
                    case ESqlSearchSign.GreaterEqual: {
                            sql.Append(tablePrefix + column + " >= " + condition.Value?.ToString() + " ");
                            break;
                        }
                    case ESqlSearchSign.Lesser: {
                            sql.Append(tablePrefix + column + " < " + condition.Value?.ToString() + " ");
                            break;
                        }
                    case ESqlSearchSign.LesserEqual: {
                            sql.Append(tablePrefix + column + " <= " + condition.Value?.ToString() + " ");
                            break;
                        }
                }
            } else {
                // Each comparison writes "@" plus the chosen name and adds a parameter under the
                // same name without the "@", carrying Value unchanged.
                switch (condition.Search) {
                    case ESqlSearchSign.Equal: {
                            sql.Append(tablePrefix + column + " = @" + parameterName + " ");
                            parameters.Add(new SQLiteParameter() {
                                ParameterName = parameterName,
                                Value = condition.Value
                            });
                            break;
                        }
                    case ESqlSearchSign.UnEqual: {
                            sql.Append(tablePrefix + column + " != @" + parameterName + " ");
                            parameters.Add(new SQLiteParameter() {
                                ParameterName = parameterName,
                                Value = condition.Value
                            });
                            break;
                        }
                    case ESqlSearchSign.Like: {
                            // The LIKE operand is the text returned by MyTools.SqlStringGetValue,
                            // placed inline rather than bound, so parameterName goes unused. When
                            // that text holds a "%", an ESCAPE '<' clause follows, which makes '<'
                            // the escape character for the pattern.
                            string likeValue = MyTools.SqlStringGetValue(condition.Value);
                            sql.Append(tablePrefix + column + " LIKE " + likeValue + " ");
                            if (likeValue.Contains("%")) {
                                sql.Append("ESCAPE '<'");
                            }

                            break;
                        }
                    case ESqlSearchSign.NotLike: {
                            // Works the same as Like with NOT LIKE, including the ESCAPE '<'
                            // clause when the text holds a "%".
                            string notLikeValue = MyTools.SqlStringGetValue(condition.Value);
                            sql.Append(tablePrefix + column + " NOT LIKE " + notLikeValue + " ");
                            if (notLikeValue.Contains("%")) {
                                sql.Append("ESCAPE '<'");
                            }

                            break;
                        }
                    case ESqlSearchSign.Greater: {
                            sql.Append(tablePrefix + column + " > @" + parameterName + " ");
                            parameters.Add(new SQLiteParameter() {
                                ParameterName = parameterName,
                                Value = condition.Value
                            });
                            break;
                        }
                    case ESqlSearchSign.GreaterEqual: {
                            sql.Append(tablePrefix + column + " >= @" + parameterName + " ");
                            parameters.Add(new SQLiteParameter() {
                                ParameterName = parameterName,
                                Value = condition.Value
                            });
                            break;
                        }
                    case ESqlSearchSign.Lesser: {
                            sql.Append(tablePrefix + column + " < @" + parameterName + " ");
                            parameters.Add(new SQLiteParameter() {
                                ParameterName = parameterName,
                                Value = condition.Value
                            });
                            break;
                        }
                    case ESqlSearchSign.LesserEqual: {
                            sql.Append(tablePrefix + column + " <= @" + parameterName + " ");
                            parameters.Add(new SQLiteParameter() {
                                ParameterName = parameterName,
                                Value = condition.Value
                            });
                            break;
                        }
                    // Writes an inclusive range as two comparisons joined by "and", with
                    // parameters name_0 and name_1. For example, Value new int[] {1, 5} on Age
                    // gives "\"Age\" >= @Age_0 and \"Age\" <= @Age_1 " with 1 and 5 bound. An
                    // array whose length is not exactly 2 writes nothing.
                    case ESqlSearchSign.BetweenAnd: {
                            // The branches compare the exact runtime type, so only double[],
                            // string[], int[] and long[] take the typed paths.
                            if (condition.Value.GetType() == typeof(double[])) {
                                double[] doubles = (double[])condition.Value;
                                if (doubles == null || doubles.Length != 2) {
                                    return;
                                }

                                sql.Append(tablePrefix + column + " >= @" + parameterName + "_0 and " + tablePrefix + column + " <= @" + parameterName + "_1 ");
                                parameters.Add(new SQLiteParameter() {
                                    ParameterName = parameterName + "_0",
                                    Value = doubles[0]
                                });
                                parameters.Add(new SQLiteParameter() {
                                    ParameterName = parameterName + "_1",
                                    Value = doubles[1]
                                });
                            } else if (condition.Value.GetType() == typeof(string[])) {
                                string[] strings = (string[])condition.Value;
                                if (strings == null || strings.Length != 2) {
                                    return;
                                }

                                sql.Append(tablePrefix + column + " >= @" + parameterName + "_0 and " + tablePrefix + column + " <= @" + parameterName + "_1 ");
                                parameters.Add(new SQLiteParameter() {
                                    ParameterName = parameterName + "_0",
                                    Value = strings[0]
                                });
                                parameters.Add(new SQLiteParameter() {
                                    ParameterName = parameterName + "_1",
                                    Value = strings[1]
                                });
                            } else if (condition.Value.GetType() == typeof(int[])) {
                                int[] ints = (int[])condition.Value;
                                if (ints == null || ints.Length != 2) {
                                    return;
                                }

                                sql.Append(tablePrefix + column + " >= @" + parameterName + "_0 and " + tablePrefix + column + " <= @" + parameterName + "_1 ");
                                parameters.Add(new SQLiteParameter() {
                                    ParameterName = parameterName + "_0",
                                    Value = ints[0]
                                });
                                parameters.Add(new SQLiteParameter() {
                                    ParameterName = parameterName + "_1",
                                    Value = ints[1]
                                });
                            } else if (condition.Value.GetType() == typeof(long[])) {
                                long[] longs = (long[])condition.Value;
                                if (longs == null || longs.Length != 2) {
                                    return;
                                }

                                sql.Append(tablePrefix + column + " >= @" + parameterName + "_0 and " + tablePrefix + column + " <= @" + parameterName + "_1 ");
                                parameters.Add(new SQLiteParameter() {
                                    ParameterName = parameterName + "_0",
                                    Value = longs[0]
                                });
                                parameters.Add(new SQLiteParameter() {
                                    ParameterName = parameterName + "_1",
                                    Value = longs[1]
                                });
                            } else {
                                // Every other value goes through this cast. Array covariance lets
                                // an array of any reference type pass, but any other value makes
                                // the cast throw an InvalidCastException.
                                object[] values = (object[])condition.Value;
                                if (values == null || values.Length != 2) {
                                    return;
                                }

                                sql.Append(tablePrefix + column + " >= @" + parameterName + "_0 and " + tablePrefix + column + " <= @" + parameterName + "_1 ");
                                parameters.Add(new SQLiteParameter() {
                                    ParameterName = parameterName + "_0",
                                    Value = values[0]
                                });
                                parameters.Add(new SQLiteParameter() {
                                    ParameterName = parameterName + "_1",
                                    Value = values[1]
                                });
                            }

                            break;
                        }
                    // IS NULL and IS NOT NULL take no value and add no parameter.
                    case ESqlSearchSign.IsNull: {
                            sql.Append(tablePrefix + column + " IS NULL ");
                            break;
                        }
                    case ESqlSearchSign.NotNull: {
                            sql.Append(tablePrefix + column + " IS NOT NULL ");
                            break;
                        }
                    // The list values are written inline as literals by BuildInList, not bound. A
                    // null Value writes nothing. An empty array gives "\"Id\" IN ( ) ".
                    case ESqlSearchSign.In:
                    case ESqlSearchSign.Contain: {
                            if (condition.Value == null) {
                                break;
                            }

                            StringBuilder inList = BuildInList(condition);
                            sql.Append(tablePrefix + column + " IN (" + inList.ToString() + ") ");
                            break;
                        }
                    case ESqlSearchSign.NotIn:
                    case ESqlSearchSign.NotContain: {
                            // A non-empty Tag goes inside NOT IN ( ) exactly as given, for example
                            // a subquery, and Value is then ignored. Without a Tag the list is
                            // built from Value, as for In.
                            if (string.IsNullOrEmpty(condition.Tag)) {
                                if (condition.Value == null) {
                                    break;
                                }

                                // long[] and int[] lists are not object[]: the IN list builder
                                // takes every kind, as for Contain
                                StringBuilder notInList = BuildInList(condition);
                                sql.Append(tablePrefix + column + " NOT IN (" + notInList.ToString() + ") ");
                                break;
                            }

                            sql.Append(tablePrefix + column + " NOT IN (" + condition.Tag + ") ");
                            break;
                        }
                    // Writes only the Tag text followed by a closing parenthesis. The column and
                    // Value are not used.
                    case ESqlSearchSign.NotExists: {
                            sql.Append( " " + condition.Tag + ") ");
                            break;
                        }
                    // None marks a group: the nested Wheres are joined by AppendConditions and
                    // wrapped in parentheses. They use the same parameter list, so their names
                    // stay unique against the outer ones. A group that writes nothing is dropped
                    // together with its connector.
                    case ESqlSearchSign.None: {
                            if (condition.Wheres == null || condition.Wheres.Count == 0) {
                                break;
                            }

                            StringBuilder nested = new StringBuilder();
                            AppendConditions(nested, condition.Wheres, parameters);
                            if (nested.Length == 0) {
                                break;
                            }

                            sql.Append("(");
                            sql.Append(nested);
                            sql.Append(") ");
                            break;
                        }
                    // The Tag text is inserted exactly as given, padded with spaces, and no
                    // parameter is added.
                    case ESqlSearchSign.Custom: {
                            sql.Append(" " + condition.Tag + " ");
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Picks the form by the runtime type name. Int32[] and Int64[] values are written as plain
        /// numbers, and other values are read as object[] and each passed through
        /// MyTools.SqlStringGetValue. For example, int[] {3, 7} gives "3,7 ".
        /// </summary>
        private static StringBuilder BuildInList(SqlWhere condition) {
            StringBuilder builder = new StringBuilder();
            string typeName = condition.Value.GetType().Name;
            switch (typeName) {
                case "Int32[]": {
                        int[] ints = condition.Value as int[];
                        if (ints == null) {
                            break;
                        }

                        for (int i = 0; i < ints.Length; i++) {
                            builder.Append(ints[i].ToString() + ",");
                        }

                        break;
                    }
                case "Int64[]": {
                        long[] longs = condition.Value as long[];
                        if (longs == null) {
                            break;
                        }

                        for (int i = 0; i < longs.Length; i++) {
                            builder.Append(longs[i].ToString() + ",");
                        }

                        break;
                    }
                default: { 
                        // The "as" cast yields null for arrays of value types such as double[] and
                        // for non-arrays, so those produce an empty list.
                        object[] values = condition.Value as object[];
                        if (values != null) {
                            for (int i = 0; i < values.Length; i++) {
                                builder.Append(MyTools.SqlStringGetValue(values[i]) + ",");
                            }
                        }

                        break;
                    }
            }

            // Removes the comma that follows the last item. The list always ends with a single
            // space, even when it is empty.
            if (builder.ToString().EndsWith(",")) {
                builder.Remove(builder.Length - 1, 1);
            }

            builder.Append(" ");
            return builder;
        }

        /// <summary>
        /// A null sort or an empty column gives an empty string. A TableName equal to
        /// "randomfilter" in any letter case drops the table prefix. Otherwise Table "t" and Column
        /// "Name" give "\"t\".\"Name\"", followed by a space and the name of the Order value.
        /// </summary>
        private static string FormatSortColumn(SqlSort sort) {
            if (sort == null || string.IsNullOrEmpty(sort.ColumnName)) {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(sort.TableName)) {
                if (sort.TableName.ToLower().Equals("randomfilter")) {
                    return QuoteIdentifier(sort.ColumnName) + " " + sort.Order.ToString();
                }

                return QuoteIdentifier(sort.TableName) + "." + QuoteIdentifier(sort.ColumnName) + " " + sort.Order.ToString();
            }

            return QuoteIdentifier(sort.ColumnName) + " " + sort.Order.ToString();
        }

        /// <summary>
        /// Returns the same text that AppendOrderBy appends, with a leading " ORDER BY " and a
        /// trailing space. A null or empty list returns an empty string.
        /// </summary>
        public static string BuildOrderByClause(List<SqlSort> sorts) {
            if (sorts == null || sorts.Count == 0) {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();
            builder.Append(" ORDER BY ");
            foreach (var item in sorts) {
                builder.Append(FormatSortColumn(item) + ",");
            }

            if (builder.ToString().EndsWith(",")) {
                builder.Remove(builder.Length - 1, 1);
            }

            builder.Append(" ");
            return builder.ToString();
        }

        /// <summary>
        /// Builds exactly the same text as BuildOrderByClause, so a format change has to be made in
        /// both to keep them alike.
        /// </summary>
        public static void AppendOrderBy(StringBuilder sql, List<SqlSort> sorts) {
            if (sorts == null || sorts.Count == 0) {
                return;
            }

            StringBuilder builder = new StringBuilder();
            builder.Append(" ORDER BY ");
            foreach (var item in sorts) {
                builder.Append(FormatSortColumn(item) + ",");
            }

            if (builder.ToString().EndsWith(",")) {
                builder.Remove(builder.Length - 1, 1);
            }

            builder.Append(" ");
            sql.Append(builder);
        }

        /// <summary>
        /// Follows the same rules as FormatSortColumn, including the "randomfilter" case, but
        /// without an order word.
        /// </summary>
        private static string FormatGroupColumn(SqlGroup group) {
            if (group == null || string.IsNullOrEmpty(group.ColumnName)) {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(group.TableName)) {
                if (group.TableName.ToLower().Equals("randomfilter")) {
                    return QuoteIdentifier(group.ColumnName);
                }

                return QuoteIdentifier(group.TableName) + "." + QuoteIdentifier(group.ColumnName);
            }

            return QuoteIdentifier(group.ColumnName);
        }

        /// <summary>
        /// Returns " GROUP BY " followed by the comma-joined columns and a trailing space. A null
        /// or empty list returns an empty string.
        /// </summary>
        public static string BuildGroupByClause(List<SqlGroup> groups) {
            if (groups == null || groups.Count == 0) {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();
            builder.Append(" GROUP BY ");
            foreach (var item in groups) {
                builder.Append(FormatGroupColumn(item) + ",");
            }

            if (builder.ToString().EndsWith(",")) {
                builder.Remove(builder.Length - 1, 1);
            }

            builder.Append(" ");
            return builder.ToString();
        }

        /// <summary>
        /// Builds the same text as BuildGroupByClause and appends it to sql instead of returning
        /// it.
        /// </summary>
        public static void AppendGroupBy(StringBuilder sql, List<SqlGroup> groups) {
            if (groups == null || groups.Count == 0) {
                return;
            }

            StringBuilder builder = new StringBuilder();
            builder.Append(" GROUP BY ");
            foreach (var item in groups) {
                builder.Append(FormatGroupColumn(item) + ",");
            }

            if (builder.ToString().EndsWith(",")) {
                builder.Remove(builder.Length - 1, 1);
            }

            builder.Append(" ");
            sql.Append(builder);
        }

        /// <summary>
        /// Wraps the name in double quotes and doubles any quote inside it, so my"col becomes
        /// "my""col". A null name yields a pair of empty quotes.
        /// </summary>
        public static string QuoteIdentifier(string name) {
            return string.Format("\"{0}\"", name?.Replace("\"", "\"\""));
        }
        /// <summary>
        /// Gives year-month-day with four-digit year and two-digit month and day, with no time
        /// part.
        /// </summary>
        public static string FormatDate(DateTime value) {
            return value.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Adds 24-hour time with milliseconds to the date. In .NET custom formats, the colons
        /// stand for the current culture's time separator.
        /// </summary>
        public static string FormatDateTime(DateTime value) {
            return value.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}
