/*
 * Turns the saved advanced-search template for one data type into a list of SQL conditions for
 * that entity's query. Each template item either becomes a direct condition through
 * BuildSearchWhere or, when its table name is written in square brackets, is sorted into one of
 * four groups according to the column name inside the brackets. When ReportFilter.IsShowReport is
 * set, each non-empty group is run as a report query over ReportFilter.StartDate to EndDate, and
 * the matching entity IDs are added as an Id IN condition. The template dictionary in
 * AdvancedSearchTool, the report date range and MainManager.CurrentDBKey are shared static state
 * read on every call.
 */
using AppLogging;
using Editor.BLL.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Filter;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Editor.Application.Manager
{
    public partial class FilterManager
    {

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <param name="eDataType">业务类型</param>
        /// <returns></returns>
        private static List<SqlWhere> BuildSearchWheres(EDataType eDataType)
        {
            // Returns one of three things: an empty list when there is no template or it has no
            // items, the built list of conditions on success, or null when any step throws.
            // Callers must therefore handle null separately from an empty list. Report queries run
            // inside this method, so a call can hit the database up to four times (one per
            // non-empty group) before it returns.
            try
            {
                // Result list. Direct conditions are added first, in template order, followed by
                // any Id IN conditions built from report queries; the entries are separate
                // conditions, not nested under one parent.
                List<SqlWhere> sqlWheres = new List<SqlWhere>();

                // Used inside the loop to hold each condition that BuildSearchWhere returns; only
                // non-null values from that call are added to the result.
                SqlWhere sqlWhereFinally = new SqlWhere();

                // TryGetValue overwrites this variable, so the instance created here is replaced
                // by the stored template on a hit or by the default value on a miss.
                MAdSearch mAdSearch = new MAdSearch();

                // Templates are kept per data type in a shared static dictionary, so the same
                // MAdSearch is read again on later calls and must not be changed here.
                var result = AdvancedSearchTool.CustomTemplateTemporaryPanel.TryGetValue(eDataType, out mAdSearch);

                if (result == false)
                {
                    // No template saved for this data type: an empty list means "no extra
                    // conditions", not an error.
                    return sqlWheres;
                }
                // Sets up the condition holder before the item check; the loop below replaces it
                // with each built condition.
                sqlWhereFinally.Wheres = new List<SqlWhere>();

                sqlWhereFinally.Connection = ESqlConnectionSign.And;

                // A template that exists but holds no items gives the same empty result as a
                // missing one.
                if (mAdSearch.SearchsItems == null || mAdSearch.SearchsItems.Count == 0)
                {
                    return sqlWheres;
                }
                // Bracketed columns that match none of the three names checked below; they are
                // evaluated against the entity's own report table (plan, group, idea, keyword,
                // sublink or phone report).
                var filters = new List<MSearchItem>();
                // Bracketed columns whose name contains JW_CustomCount; queried through
                // BTrackingRpt.
                var cusFilters = new List<MSearchItem>();
                // Bracketed columns whose name contains JW_DynamicCustom; queried through
                // BCustomRpt.
                var lwFilters = new List<MSearchItem>();
                // Bracketed columns whose name contains JW_PhoneVisit; queried through BConvRpt.
                var mobileFilters = new List<MSearchItem>();


                // Each template item ends up either as a direct condition or in exactly one of the
                // four groups, never both, because bracketed items leave the loop body early with
                // continue.
                foreach (var filtersItem in mAdSearch.SearchsItems)
                {
                    // A new item is built so that blanking TableName below changes only this copy
                    // and not the template item that stays in the shared dictionary for later
                    // searches.
                    MSearchItem mSearchItem = new MSearchItem();

                    mSearchItem.ColumnEnum = filtersItem.ColumnEnum;
                    mSearchItem.ColumnName = filtersItem.ColumnName;
                    mSearchItem.Sign = filtersItem.Sign;
                    // TableName must not be null: the StartsWith check below would throw, and the
                    // catch block would make the whole method return null.
                    mSearchItem.TableName = filtersItem.TableName;
                    mSearchItem.TextList = filtersItem.TextList;
                    mSearchItem.ValueList = filtersItem.ValueList;
                    mSearchItem.ValueType = filtersItem.ValueType;
                    //如果为自定义转化列，则放在不同的List中作为特殊查询
                    if (mSearchItem.TableName.StartsWith("[") && mSearchItem.TableName.EndsWith("]"))
                    {
                        // The checks run in order and the first match wins, so a name that
                        // contains more than one of these bracketed prefixes goes into the
                        // phone-visit group. Each check looks for "[" followed by the constant, so
                        // for example "[" + JW_PhoneVisit + "...]" lands in mobileFilters.
                        if (mSearchItem.TableName.Contains($"[{SqlTableColumnName.JW_PhoneVisit}"))
                        {
                            //电话通次
                            mobileFilters.Add(mSearchItem);
                        }
                        else if (mSearchItem.TableName.Contains($"[{SqlTableColumnName.JW_DynamicCustom}"))
                        {
                            //留资数量
                            lwFilters.Add(mSearchItem);
                        }
                        else if (mSearchItem.TableName.Contains($"[{SqlTableColumnName.JW_CustomCount}"))
                        {
                            //通话数量
                            cusFilters.Add(mSearchItem);
                        }
                        else
                        {
                            // Any other bracketed table name is treated as a plain report column
                            // for the current data type.
                            filters.Add(mSearchItem);
                            
                        }

                        // Bracketed items skip BuildSearchWhere, so they only affect the result
                        // through the report queries below. For the remaining items, the
                        // time-column test that follows evaluates && before ||: Date is blanked
                        // only when the table is neither JW_Plan nor JW_Group, while
                        // FirstReplyTime is blanked for every table, including plan and group.
                        continue;

                    }

                    //过滤报表“项目”“创意”“关键词”“子链”表的时间列，我们需要用当前账户所有条件的查询结果的ID作为查询ID
                    if (mSearchItem.TableName != SqlTableName.JW_Plan &&
                        mSearchItem.TableName != SqlTableName.JW_Group &&
                        mSearchItem.ColumnName == SqlColumnName.Date ||
                        mSearchItem.ColumnName == SqlColumnName.FirstReplyTime)
                    {
                        //过滤表，目的为了下一步获取子查询的ID
                        mSearchItem.TableName = "";
                    }

                    //设置条件
                    sqlWhereFinally = BuildSearchWhere(mSearchItem, eDataType);

                    // BuildSearchWhere may return null for an item. That item is then dropped and
                    // the loop continues without stopping the other conditions.
                    if (sqlWhereFinally != null)
                    {
                        // Direct conditions keep the order of the template's items.
                        sqlWheres.Add(sqlWhereFinally);
                    }

                }

                //是否显示报表区域的数据0：不显示；1：显示
                if (ReportFilter.IsShowReport)
                {
                    //正常条件
                    if (filters.Count > 0)
                    {
                        // Reached only when IsShowReport is true. When it is false, all four
                        // groups were collected but are discarded, and only the direct conditions
                        // are returned. Filters in the plain group are handled for six data types;
                        // for any other EDataType no case matches and these filters have no
                        // effect.
                        switch (eDataType)
                        {
                            // Every case follows the same steps: merge the group into one
                            // condition, read the entity report for the date range, take one ID
                            // per row, and AND an Id IN condition onto the entity table. For
                            // example, if plan report rows for plans 5 and 9 match, the result
                            // gains Id IN (5, 9) on JW_Plan.
                            case EDataType.Plan:
                                {
                                    // BuildSearchWhereList merges all items of the group into one
                                    // SqlWhere, which is passed as the only condition of the
                                    // report query.
                                    var planWhere = BuildSearchWhereList(filters, eDataType);
                                    // A null result from the report query is replaced by an empty
                                    // list, so the selector below never runs on null. The ID array
                                    // may then be empty.
                                    var planRpts = BPlanRpt.GetList(MainManager.CurrentDBKey, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { planWhere }, null, null, null) ?? new List<MPlanRpt>();
                                    // The selector maps each plan report row to the plan ID that
                                    // the IN condition is checked against.
                                    var planIds = planRpts.Select<MPlanRpt, long>(ReportFilterCache.ReportRowSelectors.GetPlanReportId).ToList();
                                    // The condition targets JW_Plan.Id and is joined with And, so
                                    // only plans present in the filtered report are kept.
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = planIds.ToArray(),
                                        TableName = SqlTableName.JW_Plan,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    // Each case ends with break, so exactly one report query runs
                                    // for this group.
                                    break;
                                }
                            // Same steps for groups: the report comes from BGroupRpt and the IDs
                            // filter JW_Group.
                            case EDataType.Group:
                                {
                                    var groupWhere = BuildSearchWhereList(filters, eDataType);
                                    // The date range comes from ReportFilter, the same shared
                                    // range used by every report query in this method.
                                    var groupRpts = BGroupRpt.GetList(MainManager.CurrentDBKey, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { groupWhere }, null, null, null) ?? new List<MGroupRpt>();
                                    // GetGroupReportId turns each group report row into the group
                                    // ID used below.
                                    var groupIds = groupRpts.Select<MGroupRpt, long>(ReportFilterCache.ReportRowSelectors.GetGroupReportId).ToList();
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = groupIds.ToArray(),
                                        TableName = SqlTableName.JW_Group,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    // Without this break, C# would not compile the fall-through
                                    // into the idea case.
                                    break;
                                }
                            // Same steps for ideas: BIdeaRpt rows give the IDs that filter
                            // JW_Idea.
                            case EDataType.Idea:
                                {
                                    var ideaWhere = BuildSearchWhereList(filters, eDataType);
                                    var ideaRpts = BIdeaRpt.GetList(MainManager.CurrentDBKey, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { ideaWhere }, null, null, null) ?? new List<MIdeaRpt>();
                                    // The IDs are collected into a list and then copied to an
                                    // array, because SqlWhere.Value receives an array for the In
                                    // search.
                                    var ideaIds = ideaRpts.Select<MIdeaRpt, long>(ReportFilterCache.ReportRowSelectors.GetIdeaReportId).ToList();
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = ideaIds.ToArray(),
                                        TableName = SqlTableName.JW_Idea,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    break;
                                }
                            // Same steps for keywords, filtering JW_Keyword by IDs from
                            // BKeywordRpt.
                            case EDataType.Keyword:
                                {
                                    var keywordWhere = BuildSearchWhereList(filters, eDataType);
                                    var keywordRpts = BKeywordRpt.GetList(MainManager.CurrentDBKey, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { keywordWhere }, null, null, null) ?? new List<MKeywordRpt>();
                                    var keywordIds = keywordRpts.Select<MKeywordRpt, long>(ReportFilterCache.ReportRowSelectors.GetKeywordReportId).ToList();
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = keywordIds.ToArray(),
                                        TableName = SqlTableName.JW_Keyword,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    break;
                                }
                            // Same steps for sublinks; this group is the only one handled for
                            // Sublink, and the three bracketed groups below have no sublink case.
                            case EDataType.Sublink:
                                {
                                    var sublinkWhere = BuildSearchWhereList(filters, eDataType);
                                    var sublinkRpts = BSublinkRpt.GetList(MainManager.CurrentDBKey, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { sublinkWhere }, null, null, null) ?? new List<MSublinkRpt>();
                                    var sublinkIds = sublinkRpts.Select<MSublinkRpt, long>(ReportFilterCache.ReportRowSelectors.GetSublinkReportId).ToList();
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = sublinkIds.ToArray(),
                                        TableName = SqlTableName.JW_Sublink,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    break;
                                }
                            // Same steps for phone data, filtering JW_Phone by IDs from BPhoneRpt.
                            case EDataType.Phone:
                                {
                                    var phoneWhere = BuildSearchWhereList(filters, eDataType);
                                    var phoneRpts = BPhoneRpt.GetList(MainManager.CurrentDBKey, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { phoneWhere }, null, null, null) ?? new List<MPhoneRpt>();
                                    var phoneIds = phoneRpts.Select<MPhoneRpt, long>(ReportFilterCache.ReportRowSelectors.GetPhoneReportId).ToList();
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = phoneIds.ToArray(),
                                        TableName = SqlTableName.JW_Phone,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    // Phone is the last data type handled for the plain group.
                                    break;
                                }
                        }
                    }

                    //会话数类型
                    if (mobileFilters.Count > 0)
                    {
                        // The phone-visit group is handled for plan, group, idea and keyword only;
                        // for Sublink, Phone or any other type these filters are dropped without
                        // an error.
                        switch (eDataType)
                        {
                            case EDataType.Plan:
                                {
                                    // Phone-visit conditions are merged the same way as the plain
                                    // group, but they are queried against the conversion report
                                    // instead of the entity report.
                                    var convWhere = BuildSearchWhereList(mobileFilters, eDataType);
                                    // This GetList overload also takes eDataType and a grouping.
                                    // Grouping by PlanId on JW_ConvRpt gives one row per plan, so
                                    // each plan ID appears once in the result.
                                    var convRpts = BConvRpt.GetList(MainManager.CurrentDBKey, eDataType, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { convWhere }, null,
                                        new List<SqlGroup> { new SqlGroup { ColumnName = SqlColumnName.PlanId, TableName = JW_ConvRpt.TableName } }, null) ?? new List<MConvRpt>();
                                    // The selector is paired with the PlanId grouping to read the
                                    // plan ID from each grouped row.
                                    var convIds = convRpts.Select<MConvRpt, long>(ReportFilterCache.ReportRowSelectors.GetConvReportId).ToList();
                                    // Added as a separate And condition, so a plan has to pass
                                    // both this and any plain-group Id IN condition on JW_Plan.
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = convIds.ToArray(),
                                        TableName = SqlTableName.JW_Plan,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    break;
                                }
                            // For groups the conversion report is grouped by GroupId and the IDs
                            // filter JW_Group.
                            case EDataType.Group:
                                {
                                    var convWhere = BuildSearchWhereList(mobileFilters, eDataType);
                                    var convRpts = BConvRpt.GetList(MainManager.CurrentDBKey, eDataType, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { convWhere }, null,
                                        new List<SqlGroup> { new SqlGroup { ColumnName = SqlColumnName.GroupId, TableName = JW_ConvRpt.TableName } }, null) ?? new List<MConvRpt>();
                                    // A different selector (GetConvReportKey) is used because the
                                    // grouped column differs from the plan case.
                                    var convIds = convRpts.Select<MConvRpt, long>(ReportFilterCache.ReportRowSelectors.GetConvReportKey).ToList();
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = convIds.ToArray(),
                                        TableName = SqlTableName.JW_Group,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    break;
                                }
                            // For ideas the grouping column is IdeaId and the IDs filter JW_Idea.
                            case EDataType.Idea:
                                {
                                    var convWhere = BuildSearchWhereList(mobileFilters, eDataType);
                                    var convRpts = BConvRpt.GetList(MainManager.CurrentDBKey, eDataType, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { convWhere }, null,
                                        new List<SqlGroup> { new SqlGroup { ColumnName = SqlColumnName.IdeaId, TableName = JW_ConvRpt.TableName } }, null) ?? new List<MConvRpt>();
                                    // GetConvReportRef reads the idea-level value from each
                                    // grouped row.
                                    var convIds = convRpts.Select<MConvRpt, long>(ReportFilterCache.ReportRowSelectors.GetConvReportRef).ToList();
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = convIds.ToArray(),
                                        TableName = SqlTableName.JW_Idea,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    break;
                                }
                            // For keywords the grouping column is KeywordId and the IDs filter
                            // JW_Keyword.
                            case EDataType.Keyword:
                                {
                                    var convWhere = BuildSearchWhereList(mobileFilters, eDataType);
                                    var convRpts = BConvRpt.GetList(MainManager.CurrentDBKey, eDataType, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { convWhere }, null,
                                        new List<SqlGroup> { new SqlGroup { ColumnName = SqlColumnName.KeywordId, TableName = JW_ConvRpt.TableName } }, null) ?? new List<MConvRpt>();
                                    // GetConvReportCode reads the keyword-level value from each
                                    // grouped row.
                                    var convIds = convRpts.Select<MConvRpt, long>(ReportFilterCache.ReportRowSelectors.GetConvReportCode).ToList();
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = convIds.ToArray(),
                                        TableName = SqlTableName.JW_Keyword,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    // Keyword is the last data type handled for the phone-visit
                                    // group.
                                    break;
                                }
                        }
                    }

                    //留资量
                    if (lwFilters.Count > 0)
                    {
                        // The JW_DynamicCustom group uses the same four data types and the same
                        // grouping pattern as the phone-visit group, but it reads BCustomRpt over
                        // JW_CustomRpt.
                        switch (eDataType)
                        {
                            case EDataType.Plan:
                                {
                                    var customWhere = BuildSearchWhereList(lwFilters, eDataType);
                                    // Grouped by PlanId on JW_CustomRpt so that each plan is
                                    // returned once.
                                    var customRpts = BCustomRpt.GetList(MainManager.CurrentDBKey, eDataType, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { customWhere }, null,
                                        new List<SqlGroup> { new SqlGroup { ColumnName = SqlColumnName.PlanId, TableName = JW_CustomRpt.TableName } }, null) ?? new List<MCustomRpt>();
                                    // A null report result became an empty list above, so a
                                    // plan-level query that matches nothing gives an IN condition
                                    // with an empty array.
                                    var customIds = customRpts.Select<MCustomRpt, long>(ReportFilterCache.ReportRowSelectors.GetCustomReportId).ToList();
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = customIds.ToArray(),
                                        TableName = SqlTableName.JW_Plan,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    break;
                                }
                            // The group-level query groups JW_CustomRpt by GroupId.
                            case EDataType.Group:
                                {
                                    var customWhere = BuildSearchWhereList(lwFilters, eDataType);
                                    var customRpts = BCustomRpt.GetList(MainManager.CurrentDBKey, eDataType, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { customWhere }, null,
                                        new List<SqlGroup> { new SqlGroup { ColumnName = SqlColumnName.GroupId, TableName = JW_CustomRpt.TableName } }, null) ?? new List<MCustomRpt>();
                                    // GetCustomReportKey matches the GroupId grouping.
                                    var customIds = customRpts.Select<MCustomRpt, long>(ReportFilterCache.ReportRowSelectors.GetCustomReportKey).ToList();
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = customIds.ToArray(),
                                        TableName = SqlTableName.JW_Group,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    break;
                                }
                            // The idea-level query groups JW_CustomRpt by IdeaId.
                            case EDataType.Idea:
                                {
                                    var customWhere = BuildSearchWhereList(lwFilters, eDataType);
                                    var customRpts = BCustomRpt.GetList(MainManager.CurrentDBKey, eDataType, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { customWhere }, null,
                                        new List<SqlGroup> { new SqlGroup { ColumnName = SqlColumnName.IdeaId, TableName = JW_CustomRpt.TableName } }, null) ?? new List<MCustomRpt>();
                                    // GetCustomReportRef matches the IdeaId grouping.
                                    var customIds = customRpts.Select<MCustomRpt, long>(ReportFilterCache.ReportRowSelectors.GetCustomReportRef).ToList();
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = customIds.ToArray(),
                                        TableName = SqlTableName.JW_Idea,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    break;
                                }
                            // The keyword-level query groups JW_CustomRpt by KeywordId.
                            case EDataType.Keyword:
                                {
                                    var customWhere = BuildSearchWhereList(lwFilters, eDataType);
                                    var customRpts = BCustomRpt.GetList(MainManager.CurrentDBKey, eDataType, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { customWhere }, null,
                                        new List<SqlGroup> { new SqlGroup { ColumnName = SqlColumnName.KeywordId, TableName = JW_CustomRpt.TableName } }, null) ?? new List<MCustomRpt>();
                                    // GetCustomReportCode matches the KeywordId grouping.
                                    var customIds = customRpts.Select<MCustomRpt, long>(ReportFilterCache.ReportRowSelectors.GetCustomReportCode).ToList();
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = customIds.ToArray(),
                                        TableName = SqlTableName.JW_Keyword,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    // Sublink and Phone have no case here, so JW_DynamicCustom
                                    // filters for those types are ignored.
                                    break;
                                }
                        }
                    }

                    //跟踪数量
                    if (cusFilters.Count > 0)
                    {
                        // The JW_CustomCount group reads BTrackingRpt over JW_TrackingRpt and
                        // follows the same four-case pattern.
                        switch (eDataType)
                        {
                            case EDataType.Plan:
                                {
                                    var trackingWhere = BuildSearchWhereList(cusFilters, eDataType);
                                    // Grouped by PlanId on JW_TrackingRpt for plan-level IDs.
                                    var trackingRpts = BTrackingRpt.GetList(MainManager.CurrentDBKey, eDataType, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { trackingWhere }, null,
                                        new List<SqlGroup> { new SqlGroup { ColumnName = SqlColumnName.PlanId, TableName = JW_TrackingRpt.TableName } }, null) ?? new List<MTrackingRpt>();
                                    // GetTrackingReportId maps each grouped tracking row to a plan
                                    // ID.
                                    var trackingIds = trackingRpts.Select<MTrackingRpt, long>(ReportFilterCache.ReportRowSelectors.GetTrackingReportId).ToList();
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = trackingIds.ToArray(),
                                        TableName = SqlTableName.JW_Plan,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    break;
                                }
                            case EDataType.Group:
                                {
                                    var trackingWhere = BuildSearchWhereList(cusFilters, eDataType);
                                    // Grouped by GroupId for group-level IDs.
                                    var trackingRpts = BTrackingRpt.GetList(MainManager.CurrentDBKey, eDataType, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { trackingWhere }, null,
                                        new List<SqlGroup> { new SqlGroup { ColumnName = SqlColumnName.GroupId, TableName = JW_TrackingRpt.TableName } }, null) ?? new List<MTrackingRpt>();
                                    // GetTrackingReportKey matches the GroupId grouping.
                                    var trackingIds = trackingRpts.Select<MTrackingRpt, long>(ReportFilterCache.ReportRowSelectors.GetTrackingReportKey).ToList();
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = trackingIds.ToArray(),
                                        TableName = SqlTableName.JW_Group,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    break;
                                }
                            case EDataType.Idea:
                                {
                                    var trackingWhere = BuildSearchWhereList(cusFilters, eDataType);
                                    // Grouped by IdeaId for idea-level IDs.
                                    var trackingRpts = BTrackingRpt.GetList(MainManager.CurrentDBKey, eDataType, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { trackingWhere }, null,
                                        new List<SqlGroup> { new SqlGroup { ColumnName = SqlColumnName.IdeaId, TableName = JW_TrackingRpt.TableName } }, null) ?? new List<MTrackingRpt>();
                                    // GetTrackingReportRef matches the IdeaId grouping.
                                    var trackingIds = trackingRpts.Select<MTrackingRpt, long>(ReportFilterCache.ReportRowSelectors.GetTrackingReportRef).ToList();
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = trackingIds.ToArray(),
                                        TableName = SqlTableName.JW_Idea,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    break;
                                }
                            case EDataType.Keyword:
                                {
                                    var trackingWhere = BuildSearchWhereList(cusFilters, eDataType);
                                    // Grouped by KeywordId for keyword-level IDs.
                                    var trackingRpts = BTrackingRpt.GetList(MainManager.CurrentDBKey, eDataType, ReportFilter.StartDate, ReportFilter.EndDate, new List<SqlWhere> { trackingWhere }, null,
                                        new List<SqlGroup> { new SqlGroup { ColumnName = SqlColumnName.KeywordId, TableName = JW_TrackingRpt.TableName } }, null) ?? new List<MTrackingRpt>();
                                    // GetTrackingReportCode matches the KeywordId grouping.
                                    var trackingIds = trackingRpts.Select<MTrackingRpt, long>(ReportFilterCache.ReportRowSelectors.GetTrackingReportCode).ToList();
                                    sqlWheres.Add(new SqlWhere
                                    {
                                        ColumnName = SqlColumnName.Id,
                                        Search = ESqlSearchSign.In,
                                        Value = trackingIds.ToArray(),
                                        TableName = SqlTableName.JW_Keyword,
                                        Connection = ESqlConnectionSign.And
                                    });
                                    // With the tracking group done, each group has added at most
                                    // one Id IN condition, so the result has at most four
                                    // report-derived entries after the direct ones.
                                    break;
                                }
                        }
                    }

                }

                // Returned as a flat list; how its entries are joined is left to the caller
                // through each condition's Connection value.
                return sqlWheres;
            }
            catch (Exception e)
            {
                // Exceptions from the template items, BuildSearchWhere or any report query end up
                // here and are logged with the message "获取查询条件出错".
                LoggerHost.Log.Print.Error("获取查询条件出错", e);
                // null (rather than an empty list) tells the caller that building the conditions
                // failed, as opposed to there being nothing to filter.
                return null;
            }
        }
      
    }
}
