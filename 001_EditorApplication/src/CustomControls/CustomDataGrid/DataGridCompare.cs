/*
 * Static equality checks decide whether two data-grid query states match: a database key, a report
 * filter, a sort list and a nested where-clause list. Each public method wraps its work in
 * try/catch, logs any exception through LoggerHost and then reports false. CompareSqlWhere
 * compares entries position by position and ignores the order of items inside array values by
 * sorting copies. Before comparing those sorted items one by one, it compares a short summary key
 * built by the GetSortString overloads, and it recurses into each entry's child Wheres. The
 * methods keep no state, so they can be called in any order.
 */
using AppLogging;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Editor.Application.CustomControls.CustomDataGrid
{
    /// <summary>
    /// Holds only static methods, so callers use it without creating an instance.
    /// </summary>
    public class DataGridCompare
    {
        #region Public Methods

        /// <summary>
        /// Two keys match when both are null or both give the same ToString text, and a null
        /// against a non-null key gives false. Matching rests wholly on DBKey.ToString, so two keys
        /// whose text is the same count as equal whatever else they hold.
        /// </summary>
        public static bool CompareDBKey(DBKey xDBKey, DBKey yDBKey)
        {
            bool isResult = false;
            try
            {
                if (xDBKey == null && yDBKey == null) isResult = true;
                else if (xDBKey != null && yDBKey != null && xDBKey.ToString() == yDBKey.ToString()) isResult = true;
            }
            catch (Exception e)
            {
                LoggerHost.Log.Print.Error(e);
            }
            return isResult;
        }

        /// <summary>
        /// When neither filter shows a report, the dates and device type are ignored and the
        /// filters count as equal. If only one shows a report, the filters differ. Otherwise the
        /// dates and device type decide. A null filter throws, is logged, and gives false.
        /// </summary>
        public static bool CompareReportFilter(GridReportFilter xReportFilter, GridReportFilter yReportFilter)
        {
            bool isResult = false;
            try
            {
                if (!xReportFilter.IsShowReport && !yReportFilter.IsShowReport) isResult = true;
                else if (xReportFilter.IsShowReport != yReportFilter.IsShowReport) isResult = false;
                else
                {
                    // Only the calendar day counts, so a start at 09:00 and one at 17:00 on the
                    // same day are equal.
                    if (xReportFilter.StartDate.Date == yReportFilter.StartDate.Date && xReportFilter.EndDate.Date == yReportFilter.EndDate.Date)
                    {
                        if (xReportFilter.DeviceType == yReportFilter.DeviceType) isResult = true;
                        else isResult = false;
                    }
                    else isResult = false;
                }
            }
            catch (Exception e)
            {
                LoggerHost.Log.Print.Error(e);
            }
            return isResult;
        }

        /// <summary>
        /// Lists match only when both are null, or both are non-null with the same count and, at
        /// each index, the same ColumnName, TableName and Order. The same sorts in another order
        /// give false. A null list against an empty one also gives false, whereas CompareSqlWhere
        /// treats those as equal. Names are compared with string ==, which is ordinal and
        /// case-sensitive.
        /// </summary>
        public static bool CompareSqlSort(List<SqlSort> xSqlSorts, List<SqlSort> ySqlSorts)
        {
            bool isResult = false;
            try
            {
                if (xSqlSorts == null && ySqlSorts == null) isResult = true;
                else if (xSqlSorts != null && ySqlSorts != null && xSqlSorts.Count == ySqlSorts.Count)
                {
                    bool isSuccess = true;
                    // Stops at the first differing field. A null item makes the property read
                    // throw, and the catch logs it and returns false.
                    for (int xIndex = 0; xIndex < xSqlSorts.Count; xIndex++)
                    {
                        SqlSort xSqlSort = xSqlSorts[xIndex];
                        SqlSort ySqlSort = ySqlSorts[xIndex];
                        if (xSqlSort.ColumnName != ySqlSort.ColumnName)
                        {
                            isSuccess = false;
                            break;
                        }
                        if (xSqlSort.TableName != ySqlSort.TableName)
                        {
                            isSuccess = false;
                            break;
                        }
                        if (xSqlSort.Order != ySqlSort.Order)
                        {
                            isSuccess = false;
                            break;
                        }
                    }
                    isResult = isSuccess;
                }
            }
            catch (Exception e)
            {
                LoggerHost.Log.Print.Error(e);
            }
            return isResult;
        }

        /// <summary>
        /// Returns true when the two where-trees match entry by entry, nested Wheres included. A
        /// null list and an empty list count as equal: with x null and y empty, neither early check
        /// fires and the both-non-null block is skipped, so the method reaches return true. Any
        /// exception, such as one from a null entry, is logged and yields false.
        /// </summary>
        public static bool CompareSqlWhere(List<SqlWhere> xSqlWheres, List<SqlWhere> ySqlWheres)
        {
            try
            {
                // A null side differs only from a non-empty list; null against an empty list falls
                // through to the end.
                if (xSqlWheres == null && ySqlWheres != null && ySqlWheres.Count > 0)
                {
                    return false;
                }
                else if (xSqlWheres != null && xSqlWheres.Count > 0 && ySqlWheres == null)
                {
                    return false;
                }
                if (xSqlWheres != null && ySqlWheres != null)
                {
                    int xCount = xSqlWheres.Count;
                    int yCount = ySqlWheres.Count;
                    if (xCount != yCount)
                    {
                        return false;
                    }
                    // Entries are paired by position, so the same conditions in another order give
                    // false.
                    for (int index = 0; index < xCount; index++)
                    {
                        if (xSqlWheres[index].ColumnName != ySqlWheres[index].ColumnName)
                        {
                            return false;
                        }
                        if (xSqlWheres[index].Connection != ySqlWheres[index].Connection)
                        {
                            return false;
                        }
                        if (xSqlWheres[index].Search != ySqlWheres[index].Search)
                        {
                            return false;
                        }
                        if (xSqlWheres[index].TableName != ySqlWheres[index].TableName)
                        {
                            return false;
                        }
                        if (xSqlWheres[index].Tag != ySqlWheres[index].Tag)
                        {
                            return false;
                        }
                        if (xSqlWheres[index].ValueIsColumn != ySqlWheres[index].ValueIsColumn)
                        {
                            return false;
                        }
                        if (xSqlWheres[index].ColumnName != ySqlWheres[index].ColumnName)
                        {
                            return false;
                        }
                        if (xSqlWheres[index].Connection != ySqlWheres[index].Connection)
                        {
                            return false;
                        }
                        if (xSqlWheres[index].Search != ySqlWheres[index].Search)
                        {
                            return false;
                        }
                        // The type names must match first, so an int[] never equals a long[]
                        // holding the same numbers. Array values are compared without regard to
                        // order. ToList copies each array and only the copy is sorted, so {3, 1,
                        // 2} equals {1, 2, 3} and the stored arrays keep their own order.
                        if (xSqlWheres[index].Value != null && ySqlWheres[index].Value != null)
                        {
                            if (xSqlWheres[index].Value.GetType().Name != ySqlWheres[index].Value.GetType().Name)
                            {
                                return false;
                            }
                            if (xSqlWheres[index].Value.GetType() == typeof(double[]))
                            {
                                List<double> xDouble = (xSqlWheres[index].Value as double[]).ToList();
                                xDouble.Sort();
                                List<double> yDouble = (ySqlWheres[index].Value as double[]).ToList();
                                yDouble.Sort();
                                // For arrays of more than two items, the key holds only the count and
                                // the items at four positions, so the sorted items are then
                                // compared one by one.
                                if (xDouble.Count != yDouble.Count) return false;
                                else
                                {
                                    string xChar = GetSortString(xDouble);
                                    string yChar = GetSortString(yDouble);
                                    if (xChar != yChar || !xDouble.SequenceEqual(yDouble)) return false;
                                }
                            }
                            else if (xSqlWheres[index].Value.GetType() == typeof(int[]))
                            {
                                List<int> xInt = (xSqlWheres[index].Value as int[]).ToList();
                                xInt.Sort();
                                List<int> yInt = (ySqlWheres[index].Value as int[]).ToList();
                                yInt.Sort();
                                if (xInt.Count != yInt.Count) return false;
                                else
                                {
                                    string xChar = GetSortString(xInt);
                                    string yChar = GetSortString(yInt);
                                    if (xChar != yChar || !xInt.SequenceEqual(yInt)) return false;
                                }
                            }
                            else if (xSqlWheres[index].Value.GetType() == typeof(long[]))
                            {
                                List<long> xLong = (xSqlWheres[index].Value as long[]).ToList();
                                xLong.Sort();
                                List<long> yLong = (ySqlWheres[index].Value as long[]).ToList();
                                yLong.Sort();
                                if (xLong.Count != yLong.Count) return false;
                                else
                                {
                                    string xChar = GetSortString(xLong);
                                    string yChar = GetSortString(yLong);
                                    if (xChar != yChar || !xLong.SequenceEqual(yLong)) return false;
                                }
                            }
                            else if (xSqlWheres[index].Value.GetType() == typeof(string[]))
                            {
                                List<string> xString = (xSqlWheres[index].Value as string[]).ToList();
                                xString.Sort();
                                List<string> yString = (ySqlWheres[index].Value as string[]).ToList();
                                yString.Sort();
                                if (xString.Count != yString.Count) return false;
                                else
                                {
                                    string xChar = GetSortString(xString);
                                    string yChar = GetSortString(yString);
                                    if (xChar != yChar || !xString.SequenceEqual(yString)) return false;
                                }
                            }
                            else
                            {
                                // Values that are not arrays fall to Equals. The earlier type-name
                                // check already separates, for example, 5 as an int from 5 as a
                                // long.
                                if (!xSqlWheres[index].Value.Equals(ySqlWheres[index].Value))
                                {
                                    return false;
                                }
                            }
                        }
                        // Exactly one null Value is a mismatch; when both are null the entry goes
                        // on to the child check.
                        if (xSqlWheres[index].Value != null || ySqlWheres[index].Value != null)
                        {
                            if (xSqlWheres[index].Value == null || ySqlWheres[index].Value == null)
                            {
                                return false;
                            }
                        }
                        // Child lists are compared under the same rules, so a null child list
                        // matches an empty one and nesting of any depth is walked. A false at any
                        // level ends the whole comparison.
                        bool isWhereResult = CompareSqlWhere(xSqlWheres[index].Wheres, ySqlWheres[index].Wheres);
                        if (!isWhereResult)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                LoggerHost.Log.Print.Error(e);
                return false;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Orders a where list in place by ColumnName, then orders each nested Wheres list the same
        /// way. When either name is null, the comparer returns -1 if x's name is non-empty and 1
        /// otherwise. Two non-null names use string.CompareTo, which follows the current culture.
        /// </summary>
        private static void RecursiveSortWheres(List<SqlWhere> sqlWheres)
        {
            if (sqlWheres != null && sqlWheres.Count > 0)
            {
                sqlWheres.Sort((x, y) =>
                {
                    if (x.ColumnName == null || y.ColumnName == null)
                    {
                        if (!string.IsNullOrEmpty(x.ColumnName)) return -1;
                        else return 1;
                    }
                    return x.ColumnName.CompareTo(y.ColumnName);
                });
                foreach (SqlWhere xSqlWhere in sqlWheres)
                {
                    if (xSqlWhere.Wheres != null)
                    {
                        RecursiveSortWheres(xSqlWhere.Wheres);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a short key from a sorted list: the count followed by chosen items, joined with
        /// ';'. One item gives "1;a" and two give "2;a;b". Larger lists give the count plus the
        /// first, quarter, three-quarter and last items. For 5 items, half = 2, quarter = 1 and
        /// three_quarter = 2 + 3/2 - 1 = 2, so the key is "5;s0;s1;s2;s4". For 8 items the indexes
        /// are 0, 2, 5 and 7. An empty list reaches the default branch, where strings[0] throws;
        /// the catch logs it and "" is returned.
        /// </summary>
        private static string GetSortString(List<string> strings)
        {
            string xString = "";

            try
            {
                int xCount = strings.Count;
                switch (xCount)
                {
                    case 1:
                        {
                            xString = xCount + ";" + strings[0];
                        }
                        break;
                    case 2:
                        {
                            xString = xCount + ";" + strings[0] + ";" + strings[1];
                        }
                        break;
                    default:
                        {
                            int half = xCount / 2;
                            int quarter = half / 2;
                            // For 3 items, half = 1, quarter = 0 and three_quarter = 1 + 2/2 - 1 =
                            // 1, so the key uses indexes 0, 0, 1 and 2.
                            int three_quarter = half + (xCount - half) / 2 - 1;
                            if (quarter <= 0) quarter = 0;
                            if (three_quarter <= 0) three_quarter = 0;
                            if (three_quarter >= xCount) three_quarter = xCount;
                            xString = xCount + ";" + strings[0] + ";" + strings[quarter] + ";" +
                                strings[three_quarter] + ";" + strings[xCount - 1];
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                LoggerHost.Log.Print.Error(e);
            }
            return xString;
        }

        /// <summary>
        /// Same key scheme as the string overload, applied to longs, with each number turned into
        /// text by string concatenation.
        /// </summary>
        private static string GetSortString(List<long> longs)
        {
            string xString = "";
            try
            {
                int xCount = longs.Count;
                switch (xCount)
                {
                    case 1:
                        {
                            xString = xCount + ";" + longs[0];
                        }
                        break;
                    case 2:
                        {
                            xString = xCount + ";" + longs[0] + ";" + longs[1];
                        }
                        break;
                    default:
                        {
                            int half = xCount / 2;
                            int quarter = half / 2;
                            int three_quarter = half + (xCount - half) / 2 - 1;
                            if (quarter <= 0) quarter = 0;
                            if (three_quarter <= 0) three_quarter = 0;
                            if (three_quarter >= xCount) three_quarter = xCount;
                            xString = xCount + ";" + longs[0] + ";" + longs[quarter] + ";" +
                                longs[three_quarter] + ";" + longs[xCount - 1];
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                LoggerHost.Log.Print.Error(e);
            }
            return xString;
        }

        /// <summary>
        /// Same scheme for ints. For 4 items, half = 2, quarter = 1 and three_quarter = 2 + 2/2 - 1
        /// = 2, so indexes 0, 1, 2 and 3 appear.
        /// </summary>
        private static string GetSortString(List<int> ints)
        {
            string xString = "";
            try
            {
                int xCount = ints.Count;
                switch (xCount)
                {
                    case 1:
                        {
                            xString = xCount + ";" + ints[0];
                        }
                        break;
                    case 2:
                        {
                            xString = xCount + ";" + ints[0] + ";" + ints[1];
                        }
                        break;
                    default:
                        {
                            int half = xCount / 2;
                            int quarter = half / 2;
                            int three_quarter = half + (xCount - half) / 2 - 1;
                            if (quarter <= 0) quarter = 0;
                            if (three_quarter <= 0) three_quarter = 0;
                            if (three_quarter >= xCount) three_quarter = xCount;
                            xString = xCount + ";" + ints[0] + ";" + ints[quarter] + ";" +
                                ints[three_quarter] + ";" + ints[xCount - 1];
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                LoggerHost.Log.Print.Error(e);
            }
            return xString;
        }

        /// <summary>
        /// Same scheme for doubles. Concatenation formats each double with the current culture,
        /// which applies to both lists alike within one comparison.
        /// </summary>
        private static string GetSortString(List<double> doubles)
        {
            string xString = "";
            try
            {
                int xCount = doubles.Count;
                switch (xCount)
                {
                    case 1:
                        {
                            xString = xCount + ";" + doubles[0];
                        }
                        break;
                    case 2:
                        {
                            xString = xCount + ";" + doubles[0] + ";" + doubles[1];
                        }
                        break;
                    default:
                        {
                            int half = xCount / 2;
                            int quarter = half / 2;
                            int three_quarter = half + (xCount - half) / 2 - 1;
                            if (quarter <= 0) quarter = 0;
                            if (three_quarter <= 0) three_quarter = 0;
                            if (three_quarter >= xCount) three_quarter = xCount;
                            xString = xCount + ";" + doubles[0] + ";" + doubles[quarter] + ";" +
                                doubles[three_quarter] + ";" + doubles[xCount - 1];
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                LoggerHost.Log.Print.Error(e);
            }
            return xString;
        }
        #endregion
    }
}
