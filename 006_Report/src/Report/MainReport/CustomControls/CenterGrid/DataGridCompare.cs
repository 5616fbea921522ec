/*
 * Decides whether two sets of grid query settings are equal, through static comparers for database
 * keys, report filters, sort lists and trees of where conditions. The class holds no state, and
 * each comparer returns a bool. Each comparer catches exceptions raised during the comparison,
 * logs them through MyLog and then yields false. CompareSqlWhere does the deepest work. It walks
 * two condition lists in index order and compares each condition's fields. It compares array
 * values after sorting copies, so element order does not matter, and it recurses into nested
 * Wheres. The GetString overloads build a short key from a sorted list, and CompareSqlWhere checks
 * that key before a full element comparison.
 */
using System;
using Report.Model.Log;
using System.Collections.Generic;
using Editor.Domain.SQL.Model;
using Report.Model.Common;
using Editor.Domain.Common;
using System.Linq;

namespace Report.MainReport.CustomControls.CenterGrid
{
    /// <summary>
    /// Check các điều kiện để có thể cho phép hiển thị tiếp hay không
    /// </summary>
    public class DataGridCompare
    {
        /// <summary>
        /// So sánh 2 DBkey xem có bằng nhau ko
        /// </summary>
        public static bool CompareDBKey(DBKey xDBKey, DBKey yDBKey)
        {
            // Starts false so that a mixed null pair, differing keys or an exception caught below
            // all return false.
            bool check = false;
            try
            {
                // Two null keys count as equal, while a single null falls through both branches
                // and leaves false.
                if (xDBKey == null && yDBKey == null)
                {
                    check = true;
                }
                else if (xDBKey != null && yDBKey != null && xDBKey.ToString() == yDBKey.ToString())
                {
                    // Keys match when their ToString texts match, so equality rests entirely on
                    // how DBKey renders itself. Two distinct instances with the same text compare
                    // equal.
                    check = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception here, such as one thrown inside ToString, is logged and the method
                // returns false.
                MyLog.Log.Print.Error(ex);
            }
            return check;
        }

        /// <summary>
        /// So sánh 2 ReportFilter xem có bằng nhau ko
        /// </summary>
        public static bool CompareReportFilter(BaseReportFileFilter xReportFilter, BaseReportFileFilter yReportFilter)
        {
            // No null check is made. A null filter throws on the first property access, the catch
            // logs it, and the result stays false.
            bool check = false;
            try
            {
                // Only the calendar dates are compared, so times of day are ignored: starts of
                // 08:00 and 17:30 on the same day match. Start date, end date and DeviceType must
                // all match before check becomes true.
                if (xReportFilter.StartDate.Date == yReportFilter.StartDate.Date)
                {
                    if (xReportFilter.EndDate.Date == yReportFilter.EndDate.Date)
                    {
                        // The device type is compared with the == operator, so that type's own
                        // equality rules decide this step.
                        if (xReportFilter.DeviceType == yReportFilter.DeviceType)
                        {
                            check = true;
                        }
                        else
                        {
                            check = false;
                        }
                    }
                    else
                    {
                        check = false;
                    }
                }
                else
                {
                    check = false;
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
            return check;
        }

        /// <summary>
        /// So sánh 2 SqlSort xem có bằng nhau ko
        /// </summary>
        public static bool CompareSqlSort(List<SqlSort> xSqlSorts, List<SqlSort> ySqlSorts)
        {
            // Unlike CompareSqlWhere, a null list and an empty list are not equal here. Only pairs
            // that are both null or both non-null get past the checks, and a count mismatch leaves
            // false.
            bool ok = false;
            try
            {
                if (xSqlSorts == null && ySqlSorts == null)
                {
                    ok = true;
                }
                else if (xSqlSorts != null && ySqlSorts != null)
                {
                    if (xSqlSorts.Count == ySqlSorts.Count)
                    {
                        bool check = true;
                        // Entries are paired by index, so [A asc, B desc] and [B desc, A asc]
                        // differ. A null entry throws, is logged and yields false.
                        for (int i = 0; i < xSqlSorts.Count; i++)
                        {
                            SqlSort xSql = xSqlSorts[i];
                            SqlSort ySql = ySqlSorts[i];

                            // Column, table and sort direction must each match, and the first
                            // mismatch ends the loop.
                            if (xSql.ColumnName != ySql.ColumnName)
                            {
                                check = false;
                                break;
                            }
                            if (xSql.TableName != ySql.TableName)
                            {
                                check = false;
                                break;
                            }
                            if (xSql.Order != ySql.Order)
                            {
                                check = false;
                                break;
                            }
                        }
                        // Reached only when the counts match. For two empty lists the loop never
                        // runs and check stays true.
                        ok = check;
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
            return ok;
        }

        /// <summary>
        /// So sánh 2 SqlWhere xem có bằng nhau ko
        /// </summary>
        public static bool CompareSqlWhere(List<SqlWhere> xSqlWheres, List<SqlWhere> ySqlWheres)
        {
            // Every exit is an explicit return. False comes from the first difference found, and
            // true comes only when no difference turns up at any depth.
            try
            {
                // A null list is treated as equal to an empty one, and only null against a
                // non-empty list is rejected here. For example, null versus an empty list passes
                // this test, skips the block below because one side is null, and returns true.
                if ((xSqlWheres == null && ySqlWheres != null && ySqlWheres.Count > 0) || (xSqlWheres != null && xSqlWheres.Count > 0 && ySqlWheres == null))
                {
                    return false;
                }
                if (xSqlWheres != null && ySqlWheres != null)
                {
                    if (xSqlWheres.Count != ySqlWheres.Count)
                    {
                        return false;
                    }
                    else
                    {
                        // Conditions are paired by index, so the same conditions in a different
                        // order compare unequal.
                        int count = xSqlWheres.Count;
                        for (int i = 0; i < count; i++)
                        {
                            // Each scalar field of the pair is compared with !=, and any mismatch
                            // returns false at once.
                            if (xSqlWheres[i].ColumnName != ySqlWheres[i].ColumnName)
                            {
                                return false;
                            }
                            if (xSqlWheres[i].Connection != ySqlWheres[i].Connection)
                            {
                                return false;
                            }
                            if (xSqlWheres[i].Search != ySqlWheres[i].Search)
                            {
                                return false;
                            }
                            if (xSqlWheres[i].TableName != ySqlWheres[i].TableName)
                            {
                                return false;
                            }
                            if (xSqlWheres[i].Tag != ySqlWheres[i].Tag)
                            {
                                return false;
                            }
                            if (xSqlWheres[i].ValueIsColumn != ySqlWheres[i].ValueIsColumn)
                            {
                                return false;
                            }
                            if (xSqlWheres[i].ColumnName != ySqlWheres[i].ColumnName)
                            {
                                return false;
                            }
                            if (xSqlWheres[i].Connection != ySqlWheres[i].Connection)
                            {
                                return false;
                            }
                            if (xSqlWheres[i].Search != ySqlWheres[i].Search)
                            {
                                return false;
                            }
                            // Values are compared only when both are non-null. A one-sided null is
                            // rejected after this block, and two nulls pass.
                            if (xSqlWheres[i].Value != null && ySqlWheres[i].Value != null)
                            {
                                // The runtime type names must match first, so a double[] never
                                // equals an int[] holding the same numbers.
                                if (xSqlWheres[i].Value.GetType().Name != ySqlWheres[i].Value.GetType().Name)
                                {
                                    return false;
                                }
                                if (xSqlWheres[i].Value.GetType() == typeof(double[]))
                                {
                                    // ToList copies the array before sorting, so the stored
                                    // condition value keeps its order while the comparison ignores
                                    // it: {3,1,2} and {1,2,3} are equal.
                                    List<double> xlist = (xSqlWheres[i].Value as double[]).ToList();
                                    xlist.Sort();
                                    List<double> ylist = (ySqlWheres[i].Value as double[]).ToList();
                                    ylist.Sort();
                                    // The counts must be equal before any key is built, and a
                                    // difference ends the comparison early.
                                    if (xlist.Count != ylist.Count)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        // The lists are compared through GetString keys and then
                                        // element by element. See GetString for which
                                        // positions the key holds.
                                        string xstr = GetString(xlist);
                                        string ystr = GetString(ylist);
                                        // The key check can reject quickly, but SequenceEqual on
                                        // the sorted copies decides the match, because the key
                                        // samples only a few positions.
                                        if (xstr != ystr || !xlist.SequenceEqual(ylist))
                                        {
                                            return false;
                                        }
                                    }
                                }
                                else if (xSqlWheres[i].Value.GetType() == typeof(int[]))
                                {
                                    // Uses the same steps as the double[] branch: sorted copies, a
                                    // count check, a key check, then element-by-element
                                    // comparison.
                                    List<int> xlist = (xSqlWheres[i].Value as int[]).ToList();
                                    xlist.Sort();
                                    List<int> ylist = (ySqlWheres[i].Value as int[]).ToList();
                                    ylist.Sort();
                                    if (xlist.Count != ylist.Count)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        string xstr = GetString(xlist);
                                        string ystr = GetString(ylist);
                                        if (xstr != ystr || !xlist.SequenceEqual(ylist))
                                        {
                                            return false;
                                        }
                                    }
                                }
                                else if (xSqlWheres[i].Value.GetType() == typeof(long[]))
                                {
                                    // Uses the same steps again for long[] values, so
                                    // order-insensitive equality holds for every numeric array
                                    // type handled here.
                                    List<long> xlist = (xSqlWheres[i].Value as long[]).ToList();
                                    xlist.Sort();
                                    List<long> ylist = (ySqlWheres[i].Value as long[]).ToList();
                                    ylist.Sort();
                                    if (xlist.Count != ylist.Count)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        string xstr = GetString(xlist);
                                        string ystr = GetString(ylist);
                                        if (xstr != ystr || !xlist.SequenceEqual(ylist))
                                        {
                                            return false;
                                        }
                                    }
                                }
                                else if (xSqlWheres[i].Value.GetType() == typeof(string[]))
                                {
                                    // List.Sort orders strings with the default comparer, which is
                                    // culture-sensitive. SequenceEqual then compares the sorted
                                    // copies with ordinal string equality.
                                    List<string> xlist = (xSqlWheres[i].Value as string[]).ToList();
                                    xlist.Sort();
                                    List<string> ylist = (ySqlWheres[i].Value as string[]).ToList();
                                    ylist.Sort();
                                    if (xlist.Count != ylist.Count)
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        string xstr = GetString(xlist);
                                        string ystr = GetString(ylist);
                                        if (xstr != ystr || !xlist.SequenceEqual(ylist))
                                        {
                                            return false;
                                        }
                                    }
                                }
                                else if (!xSqlWheres[i].Value.Equals(ySqlWheres[i].Value))
                                {
                                    return false;
                                }

                            }
                            // Rejects a pair where exactly one Value is null. Pairs where both are
                            // null reach the nested comparison.
                            if ((xSqlWheres[i].Value == null && ySqlWheres[i].Value != null) || (xSqlWheres[i].Value != null && ySqlWheres[i].Value == null))
                            {
                                return false;
                            }
                            // Nested condition groups are compared recursively under the same
                            // rules, so a difference at any depth makes the whole result false.
                            if (!CompareSqlWhere(xSqlWheres[i].Wheres, ySqlWheres[i].Wheres))
                            {
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // An exception during the walk, such as one from a null entry in either list, is
                // logged and treated as not equal.
                MyLog.Log.Print.Error(ex);
                return false;
            }
        }

        private static void SortWheres(List<SqlWhere> wheres)
        {
            if (wheres != null && wheres.Count > 0)
            {
                wheres.Sort(
                (x, y) =>
                {
                    if (x.ColumnName == null || y.ColumnName == null) return !string.IsNullOrEmpty(x.ColumnName) ? -1 : 1;
                    else return x.ColumnName.CompareTo(y.ColumnName);
                });

                foreach (var subwhere in wheres)
                {
                    if (subwhere.Wheres != null)
                    {
                        SortWheres(subwhere.Wheres);
                    }
                }
            }
        }
        /// <summary>
        /// Builds a short key from a sorted list: the count followed by the elements at a few fixed
        /// positions, joined by colons. One element gives 1:a, and two give 2:a:b.
        /// </summary>
        private static string GetString(List<string> list)
        {
            string xstr = "";
            try
            {
                int count = list.Count;
                switch (count)
                {
                    case 1:
                        xstr = count + ":" + list[0];
                        break;
                    case 2:
                        xstr = count + ":" + list[0] + ":" + list[1];
                        break;
                    default:
                        // With three or more elements, the key takes the first element, one near
                        // the quarter mark, one just before the three-quarter mark, and the last.
                        // For count 8: midCount 4, minCount 2, maxCount 4+2-1 = 5, giving
                        // positions 0, 2, 5 and 7. For count 5 the positions are 0, 1, 2 and 4.
                        // For count 3 they are 0, 0, 1 and 2.
                        int midCount = count / 2;
                        int minCount = midCount / 2;
                        int maxCount = midCount + (count - midCount) / 2 - 1;
                        // The lower clamps keep both sampled indices at zero or above. For an
                        // empty list the formula would otherwise give maxCount -1.
                        if (minCount <= 0) minCount = 0;
                        if (maxCount <= 0) maxCount = 0;
                        if (maxCount >= count) maxCount = count;
                        xstr = count + ":" + list[0] + ":" + list[minCount] + ":" + list[maxCount] + ":" + list[count - 1];
                        break;
                }
            }
            catch (Exception ex)
            {
                // An empty list reaches the default branch, where list[0] throws. The exception is
                // logged and the starting value of xstr is returned.
                MyLog.Log.Print.Error(ex);
            }
            return xstr;
        }
        /// <summary>
        /// Uses the same key layout as the string overload, with each number turned into text by
        /// ToString.
        /// </summary>
        private static string GetString(List<long> list)
        {
            string xstr = "";
            try
            {
                int count = list.Count;
                switch (count)
                {
                    case 1:
                        xstr = count + ":" + list[0].ToString();
                        break;
                    case 2:
                        xstr = count + ":" + list[0].ToString() + ":" + list[1].ToString();
                        break;
                    default:
                        int midCount = count / 2;
                        int minCount = midCount / 2;
                        int maxCount = midCount + (count - midCount) / 2 - 1;
                        if (minCount <= 0) minCount = 0;
                        if (maxCount <= 0) maxCount = 0;
                        if (maxCount >= count) maxCount = count;
                        xstr = count + ":" + list[0].ToString() + ":" + list[minCount].ToString() + ":" + list[maxCount].ToString() + ":" + list[count - 1].ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
            return xstr;
        }
        /// <summary>
        /// Uses the same key layout and position arithmetic as the other overloads, applied to int
        /// lists.
        /// </summary>
        private static string GetString(List<int> list)
        {
            string xstr = "";
            try
            {
                int count = list.Count;
                switch (count)
                {
                    case 1:
                        xstr = count + ":" + list[0].ToString();
                        break;
                    case 2:
                        xstr = count + ":" + list[0].ToString() + ":" + list[1].ToString();
                        break;
                    default:
                        int midCount = count / 2;
                        int minCount = midCount / 2;
                        int maxCount = midCount + (count - midCount) / 2 - 1;
                        if (minCount <= 0) minCount = 0;
                        if (maxCount <= 0) maxCount = 0;
                        if (maxCount >= count) maxCount = count;
                        xstr = count + ":" + list[0].ToString() + ":" + list[minCount].ToString() + ":" + list[maxCount].ToString() + ":" + list[count - 1].ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
            return xstr;
        }
        /// <summary>
        /// Uses the same key layout. Each double is rendered with ToString, which follows the
        /// current culture's number format.
        /// </summary>
        private static string GetString(List<double> list)
        {
            string xstr = "";
            try
            {
                int count = list.Count;
                switch (count)
                {
                    case 1:
                        xstr = count + ":" + list[0].ToString();
                        break;
                    case 2:
                        xstr = count + ":" + list[0].ToString() + ":" + list[1].ToString();
                        break;
                    default:
                        int midCount = count / 2;
                        int minCount = midCount / 2;
                        int maxCount = midCount + (count - midCount) / 2 - 1;
                        if (minCount <= 0) minCount = 0;
                        if (maxCount <= 0) maxCount = 0;
                        if (maxCount >= count) maxCount = count;
                        xstr = count + ":" + list[0].ToString() + ":" + list[minCount].ToString() + ":" + list[maxCount].ToString() + ":" + list[count - 1].ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
            return xstr;
        }
    }
}
