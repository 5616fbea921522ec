/*
 * Builds lists of SqlWhere conditions from the plans and groups selected or filtered in the main
 * tree, and appends header search items to three static lists. The two where builders branch on
 * EDataType and read the selection from MainManager. Each builder returns a list that callers can
 * combine with other conditions. Plan and group index lists become conditions through BPlan and
 * BGroup, and the DAL supplies the custom "IndexIsEnable=1" fallback. All methods log exceptions
 * instead of rethrowing, so callers get back whatever was built before the failure.
 */
using AppLogging;
using Editor.Application.CustomControls.CustomTreeView;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common.Filter;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Collections.Generic;

namespace Editor.Application.Manager
{
    public partial class FilterManager
    {
        /// <summary>
        /// Returns at most one where. File uses the selected plan indexes, Project yields nothing,
        /// and Group or any other type combines plan and group filter indexes. When nothing is
        /// selected, the result falls back to enabled rows only.
        /// </summary>
        private static List<SqlWhere> GetPlanFilterWheres(EDataType type)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();

            try
            {
                switch (type)
                {
                    case EDataType.File:
                        {
                            List<long> filterIndexList = MainManager.GetTreeSelectPlanIndex();
                            SqlWhere filterWhere = new SqlWhere();
                            if (filterIndexList != null && filterIndexList.Count > 0)
                            {
                                // Sorts the list MainManager returned in place before it is turned
                                // into an index condition.
                                filterIndexList.Sort();
                                filterWhere = BPlan.GetIndexSearchWhere(filterIndexList);
                            }
                            else
                            {
                                // With no plan selected, the query is still narrowed to enabled
                                // rows rather than left unfiltered.
                                filterWhere = DalFactory.EditorDB.Plan.GetWhereCustom(ESqlConnectionSign.And, "IndexIsEnable=1");
                            }
                            wheres.Add(filterWhere);
                        }
                        break;
                    // Project adds no condition, so the method returns an empty list for it.
                    case EDataType.Project:
                        break;
                    case EDataType.Group:
                    default:
                        {
                            List<long> planIndexList = null;
                            List<long> groupIndexList = null;
                            MainManager.GetFilterIndex(out planIndexList, out groupIndexList);
                            // If both lists are null or empty, for example when no filter is
                            // active, a single enabled-only condition is returned.
                            if ((planIndexList == null || planIndexList.Count == 0) && (groupIndexList == null || groupIndexList.Count == 0))
                            {
                                wheres.Add(DalFactory.EditorDB.Plan.GetWhereCustom(ESqlConnectionSign.And, "IndexIsEnable=1"));
                            }
                            else
                            {
                                // The wrapper joins the outer query with And, and each child is
                                // tagged OR. For plans {5,2} and groups {9}, the wrapper holds the
                                // plan condition for [2,5] and the group condition for [9].
                                SqlWhere totalWhere = new SqlWhere();
                                totalWhere.Connection = ESqlConnectionSign.And;
                                totalWhere.Wheres = new List<SqlWhere>();
                                if (planIndexList != null && planIndexList.Count > 0)
                                {
                                    planIndexList.Sort();
                                    SqlWhere planWhere = BPlan.GetIndexSearchWhere(planIndexList);
                                    planWhere.Connection = ESqlConnectionSign.OR;
                                    totalWhere.Wheres.Add(planWhere);
                                }
                                if (groupIndexList != null && groupIndexList.Count > 0)
                                {
                                    groupIndexList.Sort();
                                    SqlWhere groupWhere = BGroup.GetIndexSearchWhere(groupIndexList);
                                    groupWhere.Connection = ESqlConnectionSign.OR;
                                    totalWhere.Wheres.Add(groupWhere);
                                }
                                // Adds the wrapper only when it gained at least one child.
                                if (totalWhere.Wheres != null && totalWhere.Wheres.Count > 0)
                                {
                                    wheres.Add(totalWhere);
                                }
                            }
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged and swallowed, so the caller receives the list as far as
                // it was filled, possibly empty.
                LoggerHost.Log.Print.Error(ex);
            }

            return wheres;
        }

        /// <summary>
        /// Reads only the current tree selection. Unlike GetPlanFilterWheres, it does not sort and
        /// has no enabled-only fallback, so an empty selection yields an empty list.
        /// </summary>
        private static List<SqlWhere> GetTreeSelectWheres(EDataType type)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();

            try
            {
                switch (type)
                {
                    case EDataType.File:
                        {
                            List<long> filterIndexList = MainManager.GetTreeSelectPlanIndex();
                            if (filterIndexList != null && filterIndexList.Count > 0)
                            {
                                SqlWhere filterWhere = BPlan.GetIndexSearchWhere(filterIndexList);
                                wheres.Add(filterWhere);
                            }
                            else
                            {
                                // Reached when no plan node is selected. The selected groups are
                                // used instead, mapped back to the plans that own them.
                                List<long> groupIndexList = MainManager.GetTreeSelectGroupIndex();
                                if (groupIndexList != null && groupIndexList.Count > 0)
                                {
                                    foreach (var itemIndex in groupIndexList)
                                    {
                                        TreeViewNode node = MainManager.GetTreeNodeByIndex(itemIndex);
                                        // Only Group nodes contribute, and each one adds its
                                        // parent node's UUID to the plan index list.
                                        if (node.Data.ItemType == EDataType.Group)
                                        {
                                            filterIndexList.Add(node.Parent.Data.UUID);
                                        }
                                    }
                                    // Builds a plan condition only if the group walk produced at
                                    // least one entry.
                                    if (filterIndexList != null && filterIndexList.Count > 0)
                                    {
                                        SqlWhere filterWhere = BPlan.GetIndexSearchWhere(filterIndexList);
                                        wheres.Add(filterWhere);
                                    }
                                }
                            }
                        }
                        break;
                    case EDataType.Project:
                        break;
                    case EDataType.Group:
                    default:
                        {
                            // In the Group or default case, up to two conditions are added as
                            // separate siblings, one for selected plans and one for selected
                            // groups, with no shared OR wrapper around them.
                            List<long> filterIndexList = MainManager.GetTreeSelectPlanIndex();
                            if (filterIndexList != null && filterIndexList.Count > 0)
                            {
                                SqlWhere filterWhere = BPlan.GetIndexSearchWhere(filterIndexList);
                                wheres.Add(filterWhere);
                            }
                            // The variable is reused for the group selection, so the plan list is
                            // no longer referenced after this point.
                            filterIndexList = MainManager.GetTreeSelectGroupIndex();
                            if (filterIndexList != null && filterIndexList.Count > 0)
                            {
                                SqlWhere filterWhere = BGroup.GetIndexSearchWhere(filterIndexList);
                                wheres.Add(filterWhere);
                            }
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }

            return wheres;
        }

        /// <summary>
        /// Creates headerSearchItemsPrimary on first use, then appends the item. Duplicates are not
        /// checked, so adding the same item twice stores it twice.
        /// </summary>
        private static void AddToPrimaryHeaderItems(MHeaderSearchItem item)
        {
            try
            {
                if (headerSearchItemsPrimary == null)
                {
                    headerSearchItemsPrimary = new List<MHeaderSearchItem>();
                }
                headerSearchItemsPrimary.Add(item);
            }
            catch (System.Exception ex)
            {
                LoggerHost.Log.Print.Error("SetSameHeaderSearchFilter", ex);
            }
        }

        /// <summary>
        /// Same lazy create-and-append rule, applied to headerSearchItemsSecondary.
        /// </summary>
        private static void AddToSecondaryHeaderItems(MHeaderSearchItem item)
        {
            try
            {
                if (headerSearchItemsSecondary == null)
                {
                    headerSearchItemsSecondary = new List<MHeaderSearchItem>();
                }
                headerSearchItemsSecondary.Add(item);
            }
            catch (System.Exception ex)
            {
                LoggerHost.Log.Print.Error("SetNullHeaderSearchFilter", ex);
            }
        }

        /// <summary>
        /// Applies the same create-on-first-use and append rule to headerSearchItemsTertiary. Any
        /// exception is logged and the item is not added.
        /// </summary>
        private static void AddToTertiaryHeaderItems(MHeaderSearchItem item)
        {
            try
            {
                if (headerSearchItemsTertiary == null)
                {
                    headerSearchItemsTertiary = new List<MHeaderSearchItem>();
                }
                headerSearchItemsTertiary.Add(item);
            }
            catch (System.Exception ex)
            {
                LoggerHost.Log.Print.Error("SetNullHeaderSearchFilter", ex);
            }
        }
    }
}
