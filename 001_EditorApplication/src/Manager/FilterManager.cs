/*
 * Converts one column search item from a header filter into a SqlWhere condition tree, or into
 * null when the item yields no clause here or is passed to AddToPrimaryHeaderItems,
 * AddToSecondaryHeaderItems or AddToTertiaryHeaderItems instead. BuildSearchWhere chooses between
 * a chunked IN/NOT IN path for very large code-table lists, a multi-value path and a single-value
 * path, then applies per-column adjustments such as scaling of the Regulator columns. For the
 * registered-address region columns it passes its working clause by reference to
 * AppendRegionWhere, which drops the plain column test and rebuilds the clause as a group of LIKE
 * or NOT LIKE pattern tests on area codes and their parent codes. Both methods log and swallow
 * exceptions, so callers receive whatever was built before a failure rather than an exception.
 */
using AppLogging;
using Editor.BLL;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Filter;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using log4net;
using Pro.Common;
using ResourceStrings;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.Manager
{
    public partial class FilterManager
    {
        /// <summary>
        /// Returns a container node whose Wheres hold the clause or clauses for searchItem. It
        /// returns null when ValueList is empty or the item is routed to one of the
        /// AddTo...HeaderItems methods, so null means no clause was produced here. The dataType
        /// argument only decides the chunked path; every later type test reads
        /// searchItem.SearchType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SqlWhere BuildSearchWhere(MHeaderSearchItem searchItem, EDataType dataType)
        {
            // Search None marks the outer node as a pure grouping node with no column test of its
            // own; its children in Wheres carry the conditions.
            SqlWhere result = new SqlWhere();
            result.Search = ESqlSearchSign.None;
            result.Connection = ESqlConnectionSign.And;
            try
            {
                // Created first so the chunked path can append to it directly, and so that a
                // caught exception still returns a node with an empty, non-null child list.
                result.Wheres = new List<SqlWhere>();
                SqlWhere where = new SqlWhere();
                where.Connection = ESqlConnectionSign.And;
                // An empty value list gives null, not an empty group.
                if (searchItem.ValueList.Count == 0)
                {
                    return null;
                }
                if (searchItem.ValueList.Count > 1)
                {
                    // Only code-table lists longer than 1000 values with Equal or UnEqual are
                    // split into chunks; all other multi-value searches fall through to a single
                    // IN or NOT IN clause below.
                    if (searchItem.ValueList.Count > 1000 && dataType == EDataType.CodeTable && (searchItem.SearchSign == ESqlSearchSign.Equal || searchItem.SearchSign == ESqlSearchSign.UnEqual))
                    {
                        List<string> chunk = new List<string>();
                        // Equal becomes IN chunks and UnEqual becomes NOT IN chunks.
                        bool isEqual = searchItem.SearchSign == ESqlSearchSign.Equal;
                        // Connection for the next chunk. The first chunk is always And. For Equal
                        // it turns to OR after the first flush, so the IN lists act as
                        // alternatives; for UnEqual every NOT IN chunk stays And, so all
                        // exclusions apply together.
                        bool useAnd = true;
                        foreach (string value in searchItem.ValueList)
                        {
                            chunk.Add(value);
                            // Flushes every 500 values. Example: 1200 Equal values give IN chunks
                            // of 500, 500 and 200, connected And, OR, OR.
                            if (chunk.Count >= 500)
                            {
                                result.Wheres.Add(new SqlWhere
                                {
                                    TableName = searchItem.TableName,
                                    ColumnName = searchItem.SearchName,
                                    Value = chunk.ToArray(),
                                    Connection = ((!useAnd) ? ESqlConnectionSign.OR : ESqlConnectionSign.And),
                                    Search = ((!isEqual) ? ESqlSearchSign.NotIn : ESqlSearchSign.In)
                                });
                                // The list is cleared after ToArray has copied its values, so the
                                // next chunk starts empty.
                                chunk.Clear();
                                if (isEqual)
                                {
                                    useAnd = false;
                                }
                                else
                                {
                                    useAnd = true;
                                }
                            }
                        }
                        // Flushes the remainder. When the count is an exact multiple of 500
                        // nothing is left over and no empty chunk is added.
                        if (chunk.Count > 0)
                        {
                            result.Wheres.Add(new SqlWhere
                            {
                                TableName = searchItem.TableName,
                                ColumnName = searchItem.SearchName,
                                Value = chunk.ToArray(),
                                Connection = ((!useAnd) ? ESqlConnectionSign.OR : ESqlConnectionSign.And),
                                Search = ((!isEqual) ? ESqlSearchSign.NotIn : ESqlSearchSign.In)
                            });
                        }
                        // Returns the chunk group directly, so the nationality, region, Like,
                        // routing and scaling steps below never apply to chunked lists.
                        return result;
                    }
                    where.ColumnName = searchItem.SearchName;
                    where.TableName = searchItem.TableName;
                    where.Search = searchItem.SearchSign;
                    // Several values cannot be compared with one equality test, so Equal becomes
                    // In and UnEqual becomes NotIn; other signs are kept as given.
                    switch (searchItem.SearchSign)
                    {
                        case ESqlSearchSign.Equal:
                            where.Search = ESqlSearchSign.In;
                            break;
                        case ESqlSearchSign.UnEqual:
                            where.Search = ESqlSearchSign.NotIn;
                            break;
                    }
                    where.Value = searchItem.ValueList.ToArray();
                    // The nationality code column with a code-table type is handed to
                    // LoadNationalityItem, which receives where by reference and may replace or
                    // change it.
                    if (searchItem.SearchName == @"Single.Nationality.Code" && searchItem.SearchType == EDataType.CodeTable)
                    {
                        LoadNationalityItem(ref where, searchItem);
                    }
                    // The four registered-address code columns are rebuilt by AppendRegionWhere
                    // into a group of pattern tests. That method sets where.ColumnName to an empty
                    // string, which matters for the ABNAME check further down.
                    if (searchItem.SearchName == "Single.RegeditAddress.provincialcode" || searchItem.SearchName == "Single.RegeditAddress.citycode" || searchItem.SearchName == "Single.RegeditAddress.townscode" || searchItem.SearchName == "Single.RegeditAddress.areascode")
                    {
                        AppendRegionWhere(ref where, searchItem);
                    }
                    if (searchItem.SearchSign == ESqlSearchSign.Like || searchItem.SearchSign == ESqlSearchSign.NotLike)
                    {
                        // Certain columns named by string-table entries are not filtered here
                        // under Like or NotLike. They are passed to AddToPrimaryHeaderItems and
                        // the method returns null.
                        if (searchItem.SearchName == ResourceStrings.StringTable.pJoQUjjrTna(17996).ToString() || searchItem.SearchName == ResourceStrings.StringTable.pJoQUjjrTna(58488).ToString() || searchItem.SearchName == ResourceStrings.StringTable.pJoQUjjrTna(17996).ToString() || searchItem.SearchName == ResourceStrings.StringTable.pJoQUjjrTna(58488).ToString())
                        {
                            AddToPrimaryHeaderItems(searchItem);
                            return null;
                        }
                        // Every other column except Single.Personnel.ABNAME goes to LoadSingleList
                        // for Like and NotLike. Region columns also reach this call, because their
                        // ColumnName is now empty.
                        if (!where.ColumnName.Equals("Single.Personnel.ABNAME"))
                        {
                            LoadSingleList(ref where, searchItem);
                        }
                    }
                    // The same string-table columns are routed away for Int and Date types too,
                    // whatever the search sign.
                    if (searchItem.SearchType == EDataType.Int || searchItem.SearchType == EDataType.Date)
                    {
                        if (searchItem.SearchName == ResourceStrings.StringTable.pJoQUjjrTna(17996).ToString() || searchItem.SearchName == ResourceStrings.StringTable.pJoQUjjrTna(58488).ToString())
                        {
                            AddToPrimaryHeaderItems(searchItem);
                            return null;
                        }
                    }
                    // One code-table column, named by a string-table entry, goes to
                    // AddToSecondaryHeaderItems instead of producing a clause.
                    if (searchItem.SearchType == EDataType.CodeTable && searchItem.SearchName == ResourceStrings.StringTable.pJoQUjjrTna(58518).ToString())
                    {
                        AddToSecondaryHeaderItems(searchItem);
                        return null;
                    }
                    // ABNAME with a Date type goes to AddToTertiaryHeaderItems. These routing
                    // checks come before the scaling steps, so routed items are never scaled.
                    if (searchItem.SearchType == EDataType.Date && searchItem.SearchName == "Single.Personnel.ABNAME")
                    {
                        AddToTertiaryHeaderItems(searchItem);
                        return null;
                    }
                    if (searchItem.SearchName == "Regulator.ShareCapital")
                    {
                        object[] scaled = new object[(where.Value as object[]).Length];
                        for (int i = 0; i < (where.Value as object[]).Length; i++)
                        {
                            scaled[i] = MyConvert.ToDouble((where.Value as object[])[i]) * 100.0;
                        }
                        where.Value = scaled;
                    }
                    // Scaled by 100 in the same way as ShareCapital.
                    if (searchItem.SearchName == "Regulator.TenYearsLimit")
                    {
                        object[] scaled = new object[(where.Value as object[]).Length];
                        for (int i = 0; i < (where.Value as object[]).Length; i++)
                        {
                            scaled[i] = MyConvert.ToDouble((where.Value as object[])[i]) * 100.0;
                        }
                        where.Value = scaled;
                    }
                    // Scaled by 100 in the same way as ShareCapital.
                    if (searchItem.SearchName == "Regulator.LifeMaximum")
                    {
                        object[] scaled = new object[(where.Value as object[]).Length];
                        for (int i = 0; i < (where.Value as object[]).Length; i++)
                        {
                            scaled[i] = MyConvert.ToDouble((where.Value as object[])[i]) * 100.0;
                        }
                        where.Value = scaled;
                    }
                    // Multiplied by MyTools.CtrMultiples and then divided by 100. If CtrMultiples
                    // were 10, "30" would become 3.0.
                    if (searchItem.SearchName == "Regulator.BondNumber")
                    {
                        object[] scaled = new object[(where.Value as object[]).Length];
                        for (int i = 0; i < (where.Value as object[]).Length; i++)
                        {
                            scaled[i] = MyConvert.ToDouble((where.Value as object[])[i]) * (double)MyTools.CtrMultiples / 100.0;
                        }
                        where.Value = scaled;
                    }
                }
                else
                {
                    where.ColumnName = searchItem.SearchName;
                    where.TableName = searchItem.TableName;
                    where.Search = searchItem.SearchSign;
                    // A single value is compared directly, so In and NotIn are narrowed to Equal
                    // and UnEqual, the reverse of the multi-value mapping.
                    switch (searchItem.SearchSign)
                    {
                        case ESqlSearchSign.In:
                            where.Search = ESqlSearchSign.Equal;
                            break;
                        case ESqlSearchSign.NotIn:
                            where.Search = ESqlSearchSign.UnEqual;
                            break;
                    }
                    where.Value = searchItem.ValueList[0];
                    // This branch has no nationality or region handling. The Like and routing
                    // checks below repeat those of the multi-value branch, applied to the scalar
                    // value.
                    if (searchItem.SearchSign == ESqlSearchSign.Like || searchItem.SearchSign == ESqlSearchSign.NotLike)
                    {
                        if (searchItem.SearchName == ResourceStrings.StringTable.pJoQUjjrTna(17996).ToString() || searchItem.SearchName == ResourceStrings.StringTable.pJoQUjjrTna(58488).ToString() || searchItem.SearchName == ResourceStrings.StringTable.pJoQUjjrTna(17996).ToString() || searchItem.SearchName == ResourceStrings.StringTable.pJoQUjjrTna(58488).ToString())
                        {
                            AddToPrimaryHeaderItems(searchItem);
                            return null;
                        }
                        if (!where.ColumnName.Equals("Single.Personnel.ABNAME"))
                        {
                            LoadSingleList(ref where, searchItem);
                        }
                    }
                    if (searchItem.SearchType == EDataType.Int || searchItem.SearchType == EDataType.Date)
                    {
                        if (searchItem.SearchName == ResourceStrings.StringTable.pJoQUjjrTna(17996).ToString() || searchItem.SearchName == ResourceStrings.StringTable.pJoQUjjrTna(58488).ToString())
                        {
                            AddToPrimaryHeaderItems(searchItem);
                            return null;
                        }
                    }
                    if (searchItem.SearchType == EDataType.CodeTable && searchItem.SearchName == ResourceStrings.StringTable.pJoQUjjrTna(58518).ToString())
                    {
                        AddToSecondaryHeaderItems(searchItem);
                        return null;
                    }
                    if (searchItem.SearchType == EDataType.Date && searchItem.SearchName == "Single.Personnel.ABNAME")
                    {
                        AddToTertiaryHeaderItems(searchItem);
                        return null;
                    }
                    // Same scaling as the multi-value branch, applied to the single scalar value;
                    // for example "0.35" becomes 35.0.
                    if (searchItem.SearchName == "Regulator.ShareCapital")
                    {
                        where.Value = MyConvert.ToDouble(where.Value) * 100.0;
                    }
                    // Scaled by 100 like ShareCapital.
                    if (searchItem.SearchName == "Regulator.TenYearsLimit")
                    {
                        where.Value = MyConvert.ToDouble(where.Value) * 100.0;
                    }
                    // Scaled by 100 like ShareCapital.
                    if (searchItem.SearchName == "Regulator.LifeMaximum")
                    {
                        where.Value = MyConvert.ToDouble(where.Value) * 100.0;
                    }
                    // Multiplied by CtrMultiples and then divided by 100, the same as the
                    // multi-value BondNumber step.
                    if (searchItem.SearchName == "Regulator.BondNumber")
                    {
                        where.Value = MyConvert.ToDouble(where.Value) * (double)MyTools.CtrMultiples / 100.0;
                    }
                }
                // Replaces the child list with one that holds only where. This line is reached
                // only when no early return fired.
                result.Wheres = new List<SqlWhere>
                {
                    where
                };
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown. The node returned then still has the
                // empty Wheres list set at the start.
                LoggerHost.Log.Print.Error(ex);
            }
            return result;
        }

        /// <summary>
        /// Rewrites where in place into a grouping node whose children are pattern tests built from
        /// region names: LIKE tests joined by OR for Like, and NOT LIKE tests joined by And for
        /// NotLike. Each name is resolved through RegionFactory.GetRegionByAreaName. A region adds
        /// a test on its area code and, once per distinct non-zero parent code, a test on the
        /// parent code. A closing test against the pattern "%,,%" is added last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AppendRegionWhere(ref SqlWhere where, MHeaderSearchItem searchItem)
        {
            // Clearing ColumnName, Value and Search turns where from a column test into a group,
            // so only its Wheres take part in the condition.
            try
            {
                where.Wheres = new List<SqlWhere>();
                where.ColumnName = "";
                where.Search = ESqlSearchSign.None;
                where.Connection = ESqlConnectionSign.And;
                where.Value = "";
                // Holds the parent codes already emitted, so a parent shared by several selected
                // areas produces only one test.
                List<long> addedParents = new List<long>();
                // For any sign other than Like or NotLike, nothing is added and where stays an
                // empty group.
                if (searchItem.SearchSign == ESqlSearchSign.Like)
                {
                    // Above 500 names, the tests are split across two OR groups that are nested
                    // under where.
                    if (searchItem.ValueList.Count > 500)
                    {
                        SqlWhere firstGroup = new SqlWhere
                        {
                            Wheres = new List<SqlWhere>(),
                            Search = ESqlSearchSign.None,
                            Connection = ESqlConnectionSign.OR
                        };
                        SqlWhere secondGroup = new SqlWhere
                        {
                            Wheres = new List<SqlWhere>(),
                            Search = ESqlSearchSign.None,
                            Connection = ESqlConnectionSign.OR
                        };
                        // count counts emitted area and parent tests, not names. Tests numbered
                        // below 500 go to the first group, so it holds at most 499 and the second
                        // takes the rest. Example: 510 names with no parents put tests 1 to 499 in
                        // the first group and 500 to 510 in the second.
                        int count = 0;
                        foreach (string name in searchItem.ValueList)
                        {
                            // Names are trimmed before lookup. A name that does not resolve adds
                            // nothing and does not advance count.
                            RegionItem region = RegionFactory.GetRegionByAreaName(name.Trim());
                            if (region == null)
                            {
                                continue;
                            }
                            count++;
                            // The area code is wrapped on both sides by the same string-table
                            // entry to form the LIKE value.
                            SqlWhere areaWhere = new SqlWhere
                            {
                                Connection = ESqlConnectionSign.OR,
                                ColumnName = searchItem.SearchName,
                                TableName = searchItem.TableName,
                                Search = ESqlSearchSign.Like,
                                Value = ResourceStrings.StringTable.pJoQUjjrTna(20504) + region.areacode + ResourceStrings.StringTable.pJoQUjjrTna(20504)
                            };
                            if (count < 500)
                            {
                                firstGroup.Search = ESqlSearchSign.None;
                                firstGroup.Connection = ESqlConnectionSign.OR;
                                firstGroup.Wheres.Add(areaWhere);
                            }
                            else
                            {
                                secondGroup.Search = ESqlSearchSign.None;
                                secondGroup.Connection = ESqlConnectionSign.OR;
                                secondGroup.Wheres.Add(areaWhere);
                            }
                            // A parentareacode of 0 means no parent. Any other value is tested
                            // once, tracked through addedParents, and that test also advances
                            // count.
                            if (region.parentareacode.ToString() != "0" && !addedParents.Contains(region.parentareacode))
                            {
                                count++;
                                SqlWhere parentWhere = new SqlWhere
                                {
                                    Connection = ESqlConnectionSign.OR,
                                    ColumnName = searchItem.SearchName,
                                    TableName = searchItem.TableName,
                                    Search = ESqlSearchSign.Like,
                                    Value = ResourceStrings.StringTable.pJoQUjjrTna(20504) + region.parentareacode + ResourceStrings.StringTable.pJoQUjjrTna(20504)
                                };
                                if (count < 500)
                                {
                                    firstGroup.Search = ESqlSearchSign.None;
                                    firstGroup.Connection = ESqlConnectionSign.OR;
                                    firstGroup.Wheres.Add(parentWhere);
                                }
                                else
                                {
                                    secondGroup.Search = ESqlSearchSign.None;
                                    secondGroup.Connection = ESqlConnectionSign.OR;
                                    secondGroup.Wheres.Add(parentWhere);
                                }
                                addedParents.Add(region.parentareacode);
                            }
                        }
                        // Closing test against the fixed pattern "%,,%".
                        SqlWhere emptyWhere = new SqlWhere
                        {
                            Connection = ESqlConnectionSign.OR,
                            ColumnName = searchItem.SearchName,
                            TableName = searchItem.TableName,
                            Search = ESqlSearchSign.Like,
                            Value = "%,,%"
                        };
                        // The closing test goes to whichever group the final count selects, and
                        // that group's Connection is set to And. Both groups are appended to where
                        // afterward, even when the second received no tests.
                        if (count < 500)
                        {
                            firstGroup.Search = ESqlSearchSign.None;
                            firstGroup.Connection = ESqlConnectionSign.And;
                            firstGroup.Wheres.Add(emptyWhere);
                        }
                        else
                        {
                            secondGroup.Search = ESqlSearchSign.None;
                            secondGroup.Connection = ESqlConnectionSign.And;
                            secondGroup.Wheres.Add(emptyWhere);
                        }
                        where.Wheres.Add(firstGroup);
                        where.Wheres.Add(secondGroup);
                    }
                    else
                    {
                        // Up to 500 names, the tests are added straight to where, each joined by
                        // OR.
                        foreach (string name in searchItem.ValueList)
                        {
                            // Unresolved names are skipped, so a list with no known names leaves
                            // only the closing "%,,%" test.
                            RegionItem region = RegionFactory.GetRegionByAreaName(name.Trim());
                            if (region == null)
                            {
                                continue;
                            }
                            SqlWhere areaWhere = new SqlWhere
                            {
                                Connection = ESqlConnectionSign.OR,
                                ColumnName = searchItem.SearchName,
                                TableName = searchItem.TableName,
                                Search = ESqlSearchSign.Like,
                                Value = ResourceStrings.StringTable.pJoQUjjrTna(20504) + region.areacode + ResourceStrings.StringTable.pJoQUjjrTna(20504)
                            };
                            where.Wheres.Add(areaWhere);
                            // The parent test is emitted only for the first region that names a
                            // given non-zero parent.
                            if (region.parentareacode.ToString() != "0" && !addedParents.Contains(region.parentareacode))
                            {
                                where.Wheres.Add(areaWhere);
                                SqlWhere parentWhere = new SqlWhere
                                {
                                    Connection = ESqlConnectionSign.OR,
                                    ColumnName = searchItem.SearchName,
                                    TableName = searchItem.TableName,
                                    Search = ESqlSearchSign.Like,
                                    Value = ResourceStrings.StringTable.pJoQUjjrTna(20504) + region.parentareacode + ResourceStrings.StringTable.pJoQUjjrTna(20504)
                                };
                                where.Wheres.Add(parentWhere);
                                addedParents.Add(region.parentareacode);
                            }
                        }
                        // Closing "%,,%" LIKE test, joined by OR with the area and parent tests.
                        SqlWhere emptyWhere = new SqlWhere
                        {
                            Connection = ESqlConnectionSign.OR,
                            ColumnName = searchItem.SearchName,
                            TableName = searchItem.TableName,
                            Search = ESqlSearchSign.Like,
                            Value = "%,,%"
                        };
                        where.Wheres.Add(emptyWhere);
                    }
                }
                // Like is finished at this point. Any sign other than NotLike returns here with
                // where as built so far.
                if (searchItem.SearchSign != ESqlSearchSign.NotLike)
                {
                    return;
                }
                // NotLike uses the same layout as Like, but every test and group uses NotLike and
                // And, so a row must fail all the patterns.
                if (searchItem.ValueList.Count > 500)
                {
                    SqlWhere firstGroup = new SqlWhere
                    {
                        Wheres = new List<SqlWhere>(),
                        Search = ESqlSearchSign.None,
                        Connection = ESqlConnectionSign.And
                    };
                    SqlWhere secondGroup = new SqlWhere
                    {
                        Wheres = new List<SqlWhere>(),
                        Search = ESqlSearchSign.None,
                        Connection = ESqlConnectionSign.And
                    };
                    // Same counting and split as the Like branch: tests numbered below 500 go to
                    // the first group and the rest go to the second.
                    int count = 0;
                    foreach (string name in searchItem.ValueList)
                    {
                        // Trimmed lookup. Unresolved names are skipped without advancing count.
                        RegionItem region = RegionFactory.GetRegionByAreaName(name.Trim());
                        if (region == null)
                        {
                            continue;
                        }
                        count++;
                        SqlWhere areaWhere = new SqlWhere
                        {
                            Connection = ESqlConnectionSign.And,
                            ColumnName = searchItem.SearchName,
                            TableName = searchItem.TableName,
                            Search = ESqlSearchSign.NotLike,
                            Value = ResourceStrings.StringTable.pJoQUjjrTna(20504) + region.areacode + ResourceStrings.StringTable.pJoQUjjrTna(20504)
                        };
                        if (count < 500)
                        {
                            firstGroup.Search = ESqlSearchSign.None;
                            firstGroup.Connection = ESqlConnectionSign.And;
                            firstGroup.Wheres.Add(areaWhere);
                        }
                        else
                        {
                            secondGroup.Search = ESqlSearchSign.None;
                            secondGroup.Connection = ESqlConnectionSign.And;
                            secondGroup.Wheres.Add(areaWhere);
                        }
                        // A parent code is excluded once, unless it is 0, and the parent test also
                        // advances count.
                        if (region.parentareacode.ToString() != "0" && !addedParents.Contains(region.parentareacode))
                        {
                            count++;
                            SqlWhere parentWhere = new SqlWhere
                            {
                                Connection = ESqlConnectionSign.And,
                                ColumnName = searchItem.SearchName,
                                TableName = searchItem.TableName,
                                Search = ESqlSearchSign.NotLike,
                                Value = ResourceStrings.StringTable.pJoQUjjrTna(20504) + region.parentareacode + ResourceStrings.StringTable.pJoQUjjrTna(20504)
                            };
                            if (count < 500)
                            {
                                firstGroup.Search = ESqlSearchSign.None;
                                firstGroup.Connection = ESqlConnectionSign.And;
                                firstGroup.Wheres.Add(parentWhere);
                            }
                            else
                            {
                                secondGroup.Search = ESqlSearchSign.None;
                                secondGroup.Connection = ESqlConnectionSign.And;
                                secondGroup.Wheres.Add(parentWhere);
                            }
                            addedParents.Add(region.parentareacode);
                        }
                    }
                    // The "%,,%" exclusion goes to the group the final count selects.
                    SqlWhere emptyWhere = new SqlWhere
                    {
                        Connection = ESqlConnectionSign.And,
                        ColumnName = searchItem.SearchName,
                        TableName = searchItem.TableName,
                        Search = ESqlSearchSign.NotLike,
                        Value = "%,,%"
                    };
                    if (count < 500)
                    {
                        firstGroup.Search = ESqlSearchSign.None;
                        firstGroup.Connection = ESqlConnectionSign.And;
                        firstGroup.Wheres.Add(emptyWhere);
                    }
                    else
                    {
                        secondGroup.Search = ESqlSearchSign.None;
                        secondGroup.Connection = ESqlConnectionSign.And;
                        secondGroup.Wheres.Add(emptyWhere);
                    }
                    where.Wheres.Add(firstGroup);
                    where.Wheres.Add(secondGroup);
                    // Returns early so the ungrouped path below does not also run.
                    return;
                }
                // Up to 500 names, the NOT LIKE tests are added straight to where, each joined by
                // And.
                foreach (string name in searchItem.ValueList)
                {
                    // Here the name is looked up as given, without the Trim used on the other
                    // paths.
                    RegionItem region = RegionFactory.GetRegionByAreaName(name);
                    if (region == null)
                    {
                        continue;
                    }
                    SqlWhere areaWhere = new SqlWhere
                    {
                        Connection = ESqlConnectionSign.And,
                        ColumnName = searchItem.SearchName,
                        TableName = searchItem.TableName,
                        Search = ESqlSearchSign.NotLike,
                        Value = ResourceStrings.StringTable.pJoQUjjrTna(20504) + region.areacode + ResourceStrings.StringTable.pJoQUjjrTna(20504)
                    };
                    where.Wheres.Add(areaWhere);
                    // Each distinct non-zero parent code is excluded once, tracked through
                    // addedParents.
                    if (region.parentareacode.ToString() != "0" && !addedParents.Contains(region.parentareacode))
                    {
                        SqlWhere parentWhere = new SqlWhere
                        {
                            Connection = ESqlConnectionSign.And,
                            ColumnName = searchItem.SearchName,
                            TableName = searchItem.TableName,
                            Search = ESqlSearchSign.NotLike,
                            Value = ResourceStrings.StringTable.pJoQUjjrTna(20504) + region.parentareacode + ResourceStrings.StringTable.pJoQUjjrTna(20504)
                        };
                        where.Wheres.Add(parentWhere);
                        addedParents.Add(region.parentareacode);
                    }
                }
                // Final And-joined exclusion of the "%,,%" pattern.
                SqlWhere emptyExcludeWhere = new SqlWhere
                {
                    Connection = ESqlConnectionSign.And,
                    ColumnName = searchItem.SearchName,
                    TableName = searchItem.TableName,
                    Search = ESqlSearchSign.NotLike,
                    Value = "%,,%"
                };
                where.Wheres.Add(emptyExcludeWhere);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. where keeps whatever tests were added before
                // the failure, and the caller continues with it.
                LoggerHost.Log.Print.Error(ex);
            }
        }
    }
}
