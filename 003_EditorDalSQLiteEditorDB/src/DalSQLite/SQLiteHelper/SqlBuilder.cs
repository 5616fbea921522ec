/*
 * Turns lists of SqlWhere, SqlSort and SqlGroup models into SQLite WHERE, ORDER BY and GROUP BY
 * text, written into a StringBuilder or returned as a string. CreateWhere calls WheresCreate,
 * which renders each condition through WhereCreate and joins the non-empty pieces with each
 * condition's Connection. Nested WHERELIST groups recurse back into WheresCreate and are wrapped
 * in parentheses. Values that are bound rather than written inline go into one shared
 * SQLiteParameter list, which is also checked to keep parameter names unique, so that same list
 * must be handed to the command along with the finished SQL. Every identifier is quoted through
 * SQLColumn.
 */
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace DalSQLite.SQLiteHelper
{
    /// <summary>
    /// 用于生成 SQLite 动态 SQL 的构建器。
    /// </summary>
    internal class SqlBuilder
    {
        #region 增删改查 通用 SQl 拼接方法

        #region WHERE 子句

        /// <summary>
        /// 生成 WHERE 子句（包含所有条件）。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateWhere(StringBuilder dynSql, List<SqlWhere> sqlWheres, List<SQLiteParameter> sqLiteParameter)
        {
            // A null or empty list leaves dynSql untouched, so callers can call this every time
            // without risking a dangling WHERE.
            if (sqlWheres == null || sqlWheres.Count == 0)
                return;
            // Conditions are rendered into a scratch builder first. If no condition produces text,
            // for example a single IN whose Value is null, the WHERE keyword is not written
            // either.
            StringBuilder dynsql = new StringBuilder();
            WheresCreate(dynsql, sqlWheres, sqLiteParameter);
            if (dynsql.Length == 0)
                return;
            // The leading space lets the clause follow a table name or join directly, with no
            // separator added by the caller.
            dynSql.Append(" WHERE ");
            dynSql.Append(dynsql);
        }

        /// <summary>
        /// 递归生成所有条件部分，自动处理逻辑连接符。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WheresCreate(StringBuilder dynSql, List<SqlWhere> sqlWheres, List<SQLiteParameter> sqLiteParameter)
        {
            if (sqlWheres == null || sqlWheres.Count == 0)
                return;
            // hasCondition records whether anything has been emitted yet. The Connection of the
            // first emitted condition is therefore never written, and the result never starts with
            // a connector. Example: conditions A, B (renders empty) and C with Connection OR give
            // "A OR C".
            bool hasCondition = false;
            for (int i = 0; i < sqlWheres.Count; i++)
            {
                StringBuilder part = new StringBuilder();
                // The suffix "_" + i is the condition's position in this list and only feeds name
                // disambiguation in WhereCreate. Nested lists restart at 0, which is why
                // WhereCreate keeps looping until it finds a free name.
                WhereCreate(part, sqlWheres[i], sqLiteParameter, "_" + i);
                // A skipped condition does not set hasCondition, so its Connection is dropped as
                // well.
                if (part.Length == 0)
                    continue;
                if (hasCondition)
                {
                    // The connector comes from the condition being appended and joins it to
                    // whatever came before. Each rendered part already ends in a space, so no
                    // separator is needed in front of the connector.
                    dynSql.Append(sqlWheres[i].Connection.ToString() + " ");
                }
                dynSql.Append(part);
                hasCondition = true;
            }
        }

        /// <summary>
        /// 生成单个条件的 SQL 片段，支持 AND/OR、散列条件。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WhereCreate(StringBuilder dynSql, SqlWhere sqlWhere, List<SQLiteParameter> sqLiteParameter, string index)
        {
            if (sqlWhere == null)
                return;

            // 判断是否有表名限定符
            string tableFieldName = string.IsNullOrEmpty(sqlWhere.TableName) ? string.Empty : SQLColumn(sqlWhere.TableName) + ".";
            // 列名加引号
            string fieldName = SQLColumn(sqlWhere.ColumnName);

            // parameterName is chosen before the search sign is examined. Only the branches that
            // bind parameters use it.
            string parameterName = "";
            // 参数名重复时加序号后缀（介于条件占用 列名_0 与 列名_1，也算重复）
            if (sqLiteParameter.Find(p => p.ParameterName == sqlWhere.ColumnName || p.ParameterName == sqlWhere.ColumnName + "_0") != null)
            {
                // Example: the list already holds Age, or Age_0 from an INLOW range, and this
                // condition is at index 1. The name becomes Age_1. If Age_1 or Age_1_0 is also
                // taken, the suffix is appended again, giving Age_1_1, and so on.
                parameterName = sqlWhere.ColumnName + index;
                // The name_0 form is checked too because INLOW binds name_0 and name_1 instead of
                // the bare name.
                while (sqLiteParameter.Find(p => p.ParameterName == parameterName || p.ParameterName == parameterName + "_0") != null)
                    parameterName += index;
            }
            else
            {
                // The first use of a column binds under the plain column name, e.g. @Age.
                parameterName = sqlWhere.ColumnName;
            }
            // 生成每种SQL条件   创建时有驼峰解析 表名.SQL列名
            // 情况1：值是列名（字段比较）
            if (sqlWhere.ValueIsColumn)
            {
                // Here Value is written into the SQL as it stands, without quoting or a parameter,
                // so it can name another column such as "t"."Id". Only the six comparison and
                // bitwise signs render anything. Every other sign returns an empty part, which
                // WheresCreate skips.
                switch (sqlWhere.Search)
                {
                    case ESqlSearchSign.EqualTo:          // 等于列名
                        dynSql.Append(tableFieldName + fieldName + " = "  + sqlWhere.Value + " ");
                        return;
                    case ESqlSearchSign.NotEqualTo:       // 不等于列名
                        dynSql.Append(tableFieldName + fieldName + " != " + sqlWhere.Value + " ");
                        return;
                    case ESqlSearchSign.GreaterThan:      // 大于列名
                        dynSql.Append(tableFieldName + fieldName + " > "  + sqlWhere.Value + " ");
                        return;
                    case ESqlSearchSign.LessThan:         // 小于列名
                        dynSql.Append(tableFieldName + fieldName + " < "  + sqlWhere.Value + " ");
                        return;
                    case ESqlSearchSign.AND:              // 列名AND列名
                        dynSql.Append(tableFieldName + fieldName + " &  " + sqlWhere.Value + " ");
                        return;
                    case ESqlSearchSign.OR:               // 列名OR列名
                        dynSql.Append(tableFieldName + fieldName + " | " + sqlWhere.Value + " ");
                        return;
                    // 以下范围、模糊等条件如果值为列名则不支持，直接忽略
                    default:
                        return;
                }
            }
            // 情况2：值不是列名（直接值或参数化）
            else
            {
                // Comparison and bitwise signs bind Value as a parameter under parameterName and
                // refer to it as @name in the text.
                switch (sqlWhere.Search)
                {
                    case ESqlSearchSign.EqualTo:   // 等于
                        dynSql.Append(tableFieldName + fieldName + " = @" + parameterName + " ");
                        sqLiteParameter.Add(new SQLiteParameter { ParameterName = parameterName, Value = sqlWhere.Value });
                        return;
                    case ESqlSearchSign.NotEqualTo:// 不等于
                        dynSql.Append(tableFieldName + fieldName + " <> @" + parameterName + " ");
                        sqLiteParameter.Add(new SQLiteParameter { ParameterName = parameterName, Value = sqlWhere.Value });
                        return;
                    case ESqlSearchSign.LikeL:     // 左模糊
                        // LIKE patterns are not bound. The string returned by
                        // MyTools.SqlStringGetValue is written into the SQL directly. When that
                        // string contains '@', an ESCAPE '@' clause is added so '@' acts as the
                        // escape character for the pattern.
                        string likeL = MyTools.SqlStringGetValue(sqlWhere.Value);
                        dynSql.Append(tableFieldName + fieldName + " LIKE " + likeL + " ");
                        if (likeL.Contains("@"))
                        {
                            dynSql.Append("ESCAPE '@' ");
                        }
                        return;
                    case ESqlSearchSign.LikeR:     // 右模糊
                        // Rendered exactly like LikeL: the sign itself does not change the
                        // generated text.
                        string likeR = MyTools.SqlStringGetValue(sqlWhere.Value);
                        dynSql.Append(tableFieldName + fieldName + " LIKE " + likeR + " ");
                        if (likeR.Contains("@"))
                        {
                            dynSql.Append("ESCAPE '@' ");
                        }
                        return;
                    case ESqlSearchSign.GreaterThan: // 大于
                        dynSql.Append(tableFieldName + fieldName + " > @" + parameterName + " ");
                        sqLiteParameter.Add(new SQLiteParameter { ParameterName = parameterName, Value = sqlWhere.Value });
                        return;
                    case ESqlSearchSign.LessThan:    // 小于
                        dynSql.Append(tableFieldName + fieldName + " < @" + parameterName + " ");
                        sqLiteParameter.Add(new SQLiteParameter { ParameterName = parameterName, Value = sqlWhere.Value });
                        return;
                    case ESqlSearchSign.AND:         // 与运算
                        dynSql.Append(tableFieldName + fieldName + " & @" + parameterName + " ");
                        sqLiteParameter.Add(new SQLiteParameter { ParameterName = parameterName, Value = sqlWhere.Value });
                        return;
                    case ESqlSearchSign.OR:          // 或运算（按位）
                        dynSql.Append(tableFieldName + fieldName + " | @" + parameterName + " ");
                        sqLiteParameter.Add(new SQLiteParameter { ParameterName = parameterName, Value = sqlWhere.Value });
                        return;
                    case ESqlSearchSign.INLOW:       // 数值区间 (a,b)
                        // The range is exclusive at both ends. With bounds 1 and 10, the values 1
                        // and 10 fail and 5 passes. The bounds bind as name_0 and name_1, which is
                        // why the naming check above also looks for name_0.
                        string rangeSql = tableFieldName + fieldName + " > @" + parameterName + "_0 AND " + tableFieldName + fieldName + " < @" + parameterName + "_1  ";
                        // Value must be non-null here because GetType is called on it. Exact type
                        // checks select double[], string[], int[] or long[]; anything else is
                        // tried as an IList. A value that does not hold exactly two elements
                        // produces no SQL and no parameters.
                        if (sqlWhere.Value.GetType() == typeof(double[]))
                        {
                            double[] rangeD = (double[])sqlWhere.Value;
                            if (rangeD == null || rangeD.Length != 2)
                                return;
                            dynSql.Append(rangeSql);
                            sqLiteParameter.Add(new SQLiteParameter { ParameterName = parameterName + "_0", Value = rangeD[0] });
                            sqLiteParameter.Add(new SQLiteParameter { ParameterName = parameterName + "_1", Value = rangeD[1] });
                        }
                        else if (sqlWhere.Value.GetType() == typeof(string[]))
                        {
                            string[] range = (string[])sqlWhere.Value;
                            if (range == null || range.Length != 2)
                                return;
                            dynSql.Append(rangeSql);
                            sqLiteParameter.Add(new SQLiteParameter { ParameterName = parameterName + "_0", Value = range[0] });
                            sqLiteParameter.Add(new SQLiteParameter { ParameterName = parameterName + "_1", Value = range[1] });
                        }
                        else if (sqlWhere.Value.GetType() == typeof(int[]))
                        {
                            int[] rangeI = (int[])sqlWhere.Value;
                            if (rangeI == null || rangeI.Length != 2)
                                return;
                            dynSql.Append(rangeSql);
                            sqLiteParameter.Add(new SQLiteParameter { ParameterName = parameterName + "_0", Value = rangeI[0] });
                            sqLiteParameter.Add(new SQLiteParameter { ParameterName = parameterName + "_1", Value = rangeI[1] });
                        }
                        else if (sqlWhere.Value.GetType() == typeof(long[]))
                        {
                            long[] rangeL = (long[])sqlWhere.Value;
                            if (rangeL == null || rangeL.Length != 2)
                                return;
                            dynSql.Append(rangeSql);
                            sqLiteParameter.Add(new SQLiteParameter { ParameterName = parameterName + "_0", Value = rangeL[0] });
                            sqLiteParameter.Add(new SQLiteParameter { ParameterName = parameterName + "_1", Value = rangeL[1] });
                        }
                        else
                        {
                            // The fallback covers lists such as List<decimal>. A value that is not
                            // an IList makes range null, and the condition is skipped.
                            System.Collections.IList range = sqlWhere.Value as System.Collections.IList;
                            if (range == null || range.Count != 2)
                                return;
                            dynSql.Append(rangeSql);
                            sqLiteParameter.Add(new SQLiteParameter { ParameterName = parameterName + "_0", Value = range[0] });
                            sqLiteParameter.Add(new SQLiteParameter { ParameterName = parameterName + "_1", Value = range[1] });
                        }
                        return;
                    case ESqlSearchSign.EQ:          // = 特殊等于
                        dynSql.Append(tableFieldName + fieldName + " = ");
                        return;
                    case ESqlSearchSign.EGT:         // >= 大于等于
                        dynSql.Append(tableFieldName + fieldName + " >= ");
                        return;
                    case ESqlSearchSign.IN:          // IN 列表
                        // A null Value drops the condition entirely.
                        if (sqlWhere.Value == null)
                            return;
                        // The list values are written inline by GetInString rather than bound, so
                        // IN adds no parameters.
                        StringBuilder INSB = GetInString(sqlWhere);
                        dynSql.Append(tableFieldName + fieldName + " IN ( " + INSB.ToString() + " )");
                        return;
                    case ESqlSearchSign.INNOT:       // NOT IN 列表
                        // A non-empty Tag takes precedence and is inserted verbatim as the list
                        // body, e.g. a subquery. Only when Tag is empty is Value expanded through
                        // GetInString.
                        if (string.IsNullOrEmpty(sqlWhere.Tag))
                        {
                            if (sqlWhere.Value == null)
                                return;
                            StringBuilder NOTINSB = GetInString(sqlWhere);
                            dynSql.Append(tableFieldName + fieldName + " NOT IN ( " + NOTINSB.ToString() + " )");
                        }
                        else
                        {
                            dynSql.Append(tableFieldName + fieldName + " NOT IN ( " + sqlWhere.Tag + " )");
                        }
                        return;
                    case ESqlSearchSign.INSQL:       // IN (SQL语句)
                        // Tag becomes the body of the IN list as it stands; an empty Tag still
                        // renders "IN ()".
                        dynSql.Append(tableFieldName + fieldName + " IN (" + sqlWhere.Tag + ") ");
                        return;
                    case ESqlSearchSign.WHERELIST:   // 嵌套条件组
                        // An empty nested group returns nothing, so the outer loop drops it
                        // together with its Connection.
                        if (sqlWhere.Wheres == null || sqlWhere.Wheres.Count == 0) { return; }
                        StringBuilder nested = new StringBuilder();
                        // Recursing with the same parameter list keeps names unique across nesting
                        // levels. It also collects the group's parameters alongside the outer
                        // ones.
                        WheresCreate(nested, sqlWhere.Wheres, sqLiteParameter);
                        if (nested.Length == 0) { return; }
                        // The parentheses stop the group's own mix of AND and OR from binding with
                        // the outer connectors.
                        dynSql.Append(" (");
                        dynSql.Append(nested);
                        dynSql.Append(" ) ");
                        return;
                    case ESqlSearchSign.Tag:         // 直接插入原始SQL（自定义标签）
                        // Tag is emitted as a raw fragment padded with spaces on both sides.
                        dynSql.Append(" " + sqlWhere.Tag + " ");
                        return;
                }
            }
        }

        /// <summary>获取 IN 条件的值列表字符串，如 "1,2,3"。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static StringBuilder GetInString(SqlWhere sqlWhere)
        {
            StringBuilder sb = new StringBuilder();
            // A type name of "Int32[]" or "Int64[]" selects the numeric path, where each element
            // is written with ToString. For example, new int[]{1,2,3} gives "1,2,3 ".
            string strType = sqlWhere.Value.GetType().Name;
            if (strType == "Int32[]" || strType == "Int64[]")
            {
                if (sqlWhere.Value is int[] intArray)
                {
                    for (int i = 0; i < intArray.Length; i++)
                    {
                        sb.Append(intArray[i].ToString() + ",");
                    }
                }
                else if (sqlWhere.Value is long[] longArray)
                {
                    for (int i = 0; i < longArray.Length; i++)
                    {
                        sb.Append(longArray[i].ToString() + ",");
                    }
                }
            }
            else if (sqlWhere.Value is object[] objectArray)
            {
                for (int i = 0; i < objectArray.Length; i++)
                {
                    sb.Append(MyTools.SqlStringGetValue(objectArray[i]) + ",");
                }
            }
            // Removes only the trailing comma left by the loops; an empty array returns just " ".
            if (sb.ToString().EndsWith(","))
            {
                sb.Remove(sb.Length - 1, 1);
            }
            sb.Append(" ");
            return sb;
        }
        #endregion

        #region ORDER BY 子句

        /// <summary>
        /// Renders one sort key as a quoted column, optionally table-qualified, followed by the
        /// name of the Order value. A table name of "aa" in any letter case is dropped and the
        /// column is left unqualified. A null sort or an empty ColumnName yields an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string OrderCreate(SqlSort sqlOrder)
        {
            if (sqlOrder == null || string.IsNullOrEmpty(sqlOrder.ColumnName))
                return string.Empty;
            if (!string.IsNullOrEmpty(sqlOrder.TableName))
            {
                if (sqlOrder.TableName.ToLower().Equals("aa"))
                {
                    return SQLColumn(sqlOrder.ColumnName) + " " + sqlOrder.Order.ToString();
                }
                else
                {
                    return SQLColumn(sqlOrder.TableName) + "." + SQLColumn(sqlOrder.ColumnName) + " " + sqlOrder.Order.ToString();
                }
            }
            else
            {
                return SQLColumn(sqlOrder.ColumnName) + " " + sqlOrder.Order.ToString();
            }
        }

        /// <summary>
        /// Joins the keys with commas after " ORDER BY " and returns the text. A null or empty list
        /// returns an empty string, so callers can concatenate the result unconditionally. Example:
        /// keys for columns Name and Id give ' ORDER BY "Name" X,"Id" Y ', where X and Y are the
        /// names of their Order values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CreateOrder(List<SqlSort> sqlOrders)
        {
            if (sqlOrders == null || sqlOrders.Count == 0)
                return string.Empty;
            StringBuilder dynSql = new StringBuilder();
            dynSql.Append(" ORDER BY ");
            foreach (SqlSort sqlOrder in sqlOrders)
            {
                dynSql.Append(OrderCreate(sqlOrder) + ",");
            }
            if (dynSql.ToString().EndsWith(","))
            {
                dynSql.Remove(dynSql.Length - 1, 1);
            }
            dynSql.Append(" ");
            return dynSql.ToString();
        }

        /// <summary>
        /// Produces the same text as the string overload but appends it to dynSql. Nothing is
        /// appended for a null or empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateOrder(StringBuilder dynSql, List<SqlSort> sqlOrders)
        {
            if (sqlOrders == null || sqlOrders.Count == 0)
                return;
            StringBuilder dynSqlOrder = new StringBuilder();
            dynSqlOrder.Append(" ORDER BY ");
            foreach (SqlSort sqlOrder in sqlOrders)
            {
                dynSqlOrder.Append(OrderCreate(sqlOrder) + ",");
            }
            if (dynSqlOrder.ToString().EndsWith(","))
            {
                dynSqlOrder.Remove(dynSqlOrder.Length - 1, 1);
            }
            dynSqlOrder.Append(" ");
            dynSql.Append(dynSqlOrder);
        }
        #endregion

        #region GROUP BY 子句

        /// <summary>
        /// Works like OrderCreate without a direction. "aa" suppresses the table qualifier; any
        /// other TableName qualifies the quoted column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GroupCreate(SqlGroup sqlGroup)
        {
            if (sqlGroup == null || string.IsNullOrEmpty(sqlGroup.ColumnName))
                return string.Empty;
            if (!string.IsNullOrEmpty(sqlGroup.TableName))
            {
                if (sqlGroup.TableName.ToLower().Equals("aa"))
                {
                    return SQLColumn(sqlGroup.ColumnName);
                }
                else
                {
                    return SQLColumn(sqlGroup.TableName) + "." + SQLColumn(sqlGroup.ColumnName);
                }
            }
            else
            {
                return SQLColumn(sqlGroup.ColumnName);
            }
        }

        /// <summary>
        /// Builds a comma-joined GROUP BY list; e.g. table t with columns A and B gives ' GROUP BY
        /// "t"."A","t"."B" '. Null or empty input returns an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CreateGroup(List<SqlGroup> sqlGroups)
        {
            if (sqlGroups == null || sqlGroups.Count == 0)
                return string.Empty;
            StringBuilder dynSql = new StringBuilder();
            dynSql.Append(" GROUP BY ");
            foreach (SqlGroup sqlGroup in sqlGroups)
            {
                dynSql.Append(GroupCreate(sqlGroup) + ",");
            }
            if (dynSql.ToString().EndsWith(","))
            {
                dynSql.Remove(dynSql.Length - 1, 1);
            }
            dynSql.Append(" ");
            return dynSql.ToString();
        }

        /// <summary>
        /// Appending counterpart of the string overload, with the same behaviour on empty input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateGroup(StringBuilder dynSql, List<SqlGroup> sqlGroups)
        {
            if (sqlGroups == null || sqlGroups.Count == 0)
                return;
            StringBuilder dynSqlGroup = new StringBuilder();
            dynSqlGroup.Append(" GROUP BY ");
            foreach (SqlGroup sqlGroup in sqlGroups)
            {
                dynSqlGroup.Append(GroupCreate(sqlGroup) + ",");
            }
            if (dynSqlGroup.ToString().EndsWith(","))
            {
                dynSqlGroup.Remove(dynSqlGroup.Length - 1, 1);
            }
            dynSqlGroup.Append(" ");
            dynSql.Append(dynSqlGroup);
        }
        #endregion

        #endregion

        #region 常用方法

        /// <summary>
        /// Quotes an identifier in standard SQL style: the name is wrapped in double quotes and any
        /// embedded quotes are doubled, so my"col becomes "my""col". Null is treated as empty,
        /// giving just two quote characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SQLColumn(string sqlColumn)
        {
            return string.Format("\"{0}\"", (sqlColumn ?? string.Empty).Replace("\"", "\"\""));
        }

        /// <summary>
        /// Produces a zero-padded 14-digit string in year, month, day, hour, minute, second order,
        /// using the 24-hour clock. Because of this fixed layout, the values sort in time order
        /// both as text and as integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertDateTimeInt(DateTime time)
        {
            return time.ToString("yyyyMMddHHmmss");
        }

        /// <summary>
        /// Date-only form of the same layout: eight digits, year then month then day.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertDateTimeDateInt(DateTime time)
        {
            return time.ToString("yyyyMMdd");
        }
        #endregion
    }
}
