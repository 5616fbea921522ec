/*
 * Turns the saved advanced search for one report data type into a list of SqlWhere filters for a
 * report query. Items whose table name is not of the form "Media.….Media" become filters directly
 * through BuildSearchWhere. Media items are sorted into four buckets by the middle segment of
 * their table name. When ReportFilter.IsShowReport is set, each non-empty bucket is combined
 * through BuildSearchWhereList and run against a report source for the ReportFilter date range,
 * and the ids it returns become one IN filter on that report's id column. Shared static state is
 * read from SelecedMadSearch, ReportFilter and MainManager.CurrentDBKey, and the result is an
 * empty list, a filled list, or null after a logged error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppLogging;
using Editor.BLL.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Filter;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.Application.Manager
{
    public partial class FilterManager
    {
        /// <summary>
        /// 获取过滤的sqlwhere语句
        /// </summary>
        /// <param name="dataType">数据类型</param>
        private static List<SqlWhere> BuildReportWheres(EDataType dataType)
        {
            // Everything, including the database lookups further down, runs inside this try, so a
            // failure anywhere ends in the catch and returns null. Callers must therefore tell
            // null (an error occurred) apart from an empty list (there is nothing to filter).
            try
            {
                // Filters are appended in a fixed order. The direct filters come first, in the
                // order of the search items. After them come at most one id filter each from the
                // Media, Campaign, Tracking and Click buckets, in that order, so the list never
                // holds more than four id filters after the direct ones.
                var resultList = new List<SqlWhere>();
                var result = new SqlWhere();
                var adSearch = new MAdSearch();
                // SelecedMadSearch is keyed by data type. When no advanced search is stored for
                // this type, the method returns the empty list, which means no extra filtering
                // rather than an error.
                if (!SelecedMadSearch.TryGetValue(dataType, out adSearch))
                {
                    return resultList;
                }
                result.Wheres = new List<SqlWhere>();
                result.Connection = ESqlConnectionSign.And;
                // A stored search whose item list is null or empty is treated like having no
                // search at all and also yields an empty list. Both early exits happen before any
                // database access.
                if (adSearch.SearchsItems == null || adSearch.SearchsItems.Count == 0)
                {
                    return resultList;
                }
                // Media items are held back until every item has been sorted, because each bucket
                // is later merged into one combined where for a single lookup rather than
                // producing one filter per item.
                var mediaItems = new List<MSearchItem>(); //Media
                var convItems = new List<MSearchItem>(); //FieldMapping  转化
                var customItems = new List<MSearchItem>(); //CustomFieldMapping 自定义转化
                var trackingItems = new List<MSearchItem>(); //FieldMappingTracking 点击关键词监控
                // Each item is handled exactly once. It either goes into one of the four buckets
                // or is converted right away, never both, so no item is counted twice.
                foreach (var item in adSearch.SearchsItems)
                {
                    // The loop works on a new MSearchItem with seven properties copied across. The
                    // TableName blanking further down therefore changes only this copy and leaves
                    // the item stored in SelecedMadSearch as it was for the next build of the same
                    // data type.
                    var newItem = new MSearchItem();
                    newItem.ColumnEnum = item.ColumnEnum;
                    newItem.ColumnName = item.ColumnName;
                    newItem.Sign = item.Sign;
                    newItem.TableName = item.TableName;
                    newItem.TextList = item.TextList;
                    newItem.ValueList = item.ValueList;
                    newItem.ValueType = item.ValueType;
                    // An item counts as a Media item only when its table name both starts with
                    // "Media." and ends with ".Media". For example, "Media.Click.Media" qualifies,
                    // while "Media.Click" fails the suffix test and is converted directly. A null
                    // TableName throws here, and the catch turns that into a null result.
                    if (newItem.TableName.StartsWith("Media.") && newItem.TableName.EndsWith(".Media"))
                    {
                        // The middle segment picks the bucket and is tested in this order:
                        // ".Campaign." goes to convItems, ".Tracking." goes to customItems, and
                        // ".Click." goes to trackingItems. Any other Media name, such as
                        // "Media.Search.Media", goes to mediaItems. A name holding more than one
                        // of these segments lands in the first bucket that matches.
                        if (newItem.TableName.Contains(".Campaign."))
                        {
                            convItems.Add(newItem);
                        }
                        else if (newItem.TableName.Contains(".Tracking."))
                        {
                            customItems.Add(newItem);
                        }
                        else if (newItem.TableName.Contains(".Click."))
                        {
                            trackingItems.Add(newItem);
                        }
                        else
                        {
                            mediaItems.Add(newItem);
                        }
                    }
                    else
                    {
                        if (newItem.TableName != "Account" && newItem.TableName != "Format" && newItem.ColumnName == "PlanId" || newItem.ColumnName == "GroupId")
                        {
                            newItem.TableName = "";
                        }
                        // Each non-Media item becomes its own filter through BuildSearchWhere,
                        // which is also given the data type. A null return means the item yields
                        // no filter and is skipped, so resultList can end up with fewer direct
                        // filters than there were non-Media items.
                        result = BuildSearchWhere(newItem, dataType);
                        if (result != null)
                        {
                            resultList.Add(result);
                        }
                    }
                }

                //如果是在投放中心查看某个计划/单元下面关键词或者创意的查询
                if (ReportFilter.IsShowReport)
                {
                    //渠道
                    if (mediaItems.Count > 0)
                    {
                        // Each case in this switch follows the same steps for the Media bucket. It
                        // merges all Media items into one where and loads the matching report rows
                        // for the ReportFilter date range. It then reads one id column from those
                        // rows and adds a single IN filter on that column. The report source, the
                        // id column and the table name on the filter all depend on the data type.
                        switch (dataType)
                        {
                            // 账户分析 and 上下游体系分析 have empty cases in this switch and in the three
                            // switches below. Media-prefixed items chosen under those types
                            // therefore add no filter at all.
                            case EDataType.账户分析:
                                break;

                            case EDataType.计划分析:
                                // The IN filter built in this case names the table "Account", even
                                // though the PlanId values are read from plan report rows.
                                string planTable = "Account";
                                var planWhere = new SqlWhere();
                                planWhere.Wheres = new List<SqlWhere>();
                                planWhere.Connection = ESqlConnectionSign.And;
                                // BuildSearchWhereList merges every Media item, together with the
                                // data type, into one where. That where is then wrapped in a
                                // one-element list, because GetList takes a list of wheres.
                                planWhere = BuildSearchWhereList(mediaItems, dataType);
                                var planWheres = new List<SqlWhere>();
                                planWheres.Add(planWhere);
                                // BPlanRpt.GetList runs against the current database key for the
                                // date range from ReportFilter. Only plans that have rows in that
                                // period matching the Media conditions contribute ids.
                                var planRpts = BPlanRpt.GetList(MainManager.CurrentDBKey, ReportFilter.StartDate, ReportFilter.EndDate, planWheres);
                                // A null result is replaced with an empty list, so the Select
                                // below cannot fail, and the filter is still added, carrying an
                                // empty array as its Value.
                                if (planRpts == null)
                                {
                                    planRpts = new List<MPlanRpt>();
                                }
                                // Ids are taken in row order with no de-duplication. If the source
                                // returns two rows for one plan, that PlanId appears twice in the
                                // array.
                                var planIds = planRpts.Select(x => x.PlanId).ToList() ?? new List<long>();
                                // The lookup result is turned back into an ordinary filter: Search
                                // In with the id array as Value and an And connection. For
                                // example, rows with PlanId 7 and 9 give a filter of PlanId In [7,
                                // 9] on table "Account".
                                var planIdWhere = new SqlWhere
                                {
                                    ColumnName = "PlanId",
                                    Search = ESqlSearchSign.In,
                                    Value = planIds.ToArray(),
                                    TableName = planTable,
                                    Connection = ESqlConnectionSign.And
                                };
                                if (planIdWhere != null)
                                {
                                    resultList.Add(planIdWhere);
                                }
                                break;

                            case EDataType.单元分析:
                                // 单元分析 follows the same steps as the plan case, with BGroupRpt as
                                // the source, GroupId as the id column and "Format" as the table
                                // named on the IN filter.
                                string groupTable = "Format";
                                var groupWhere = new SqlWhere();
                                groupWhere.Wheres = new List<SqlWhere>();
                                groupWhere.Connection = ESqlConnectionSign.And;
                                groupWhere = BuildSearchWhereList(mediaItems, dataType);
                                var groupWheres = new List<SqlWhere>();
                                groupWheres.Add(groupWhere);
                                // The unit lookup uses the same merged Media where and the same
                                // date range as the plan case. Only the source and the column
                                // differ.
                                var groupRpts = BGroupRpt.GetList(MainManager.CurrentDBKey, ReportFilter.StartDate, ReportFilter.EndDate, groupWheres);
                                if (groupRpts == null)
                                {
                                    groupRpts = new List<MGroupRpt>();
                                }
                                // GroupId values from the unit rows become the IN list as they
                                // come. For example, rows with GroupId 11, 11, 12 give [11, 11,
                                // 12], since nothing removes repeats.
                                var groupIds = groupRpts.Select(x => x.GroupId).ToList() ?? new List<long>();
                                var groupIdWhere = new SqlWhere
                                {
                                    ColumnName = "GroupId",
                                    Search = ESqlSearchSign.In,
                                    Value = groupIds.ToArray(),
                                    TableName = groupTable,
                                    Connection = ESqlConnectionSign.And
                                };
                                if (groupIdWhere != null)
                                {
                                    resultList.Add(groupIdWhere);
                                }
                                break;

                            case EDataType.创意分析:
                                // 创意分析 reads BIdeaRpt rows for the merged Media where and filters
                                // on IdeaRptId, with "IdeaRpt" as the table name.
                                string ideaTable = "IdeaRpt";
                                var ideaWhere = new SqlWhere();
                                ideaWhere.Wheres = new List<SqlWhere>();
                                ideaWhere.Connection = ESqlConnectionSign.And;
                                ideaWhere = BuildSearchWhereList(mediaItems, dataType);
                                var ideaWheres = new List<SqlWhere>();
                                ideaWheres.Add(ideaWhere);
                                var ideaRpts = BIdeaRpt.GetList(MainManager.CurrentDBKey, ReportFilter.StartDate, ReportFilter.EndDate, ideaWheres);
                                if (ideaRpts == null)
                                {
                                    ideaRpts = new List<MIdeaRpt>();
                                }
                                // Each creative row contributes its IdeaRptId. No rows gives an
                                // empty array, not a missing filter.
                                var ideaIds = ideaRpts.Select(x => x.IdeaRptId).ToList() ?? new List<long>();
                                var ideaIdWhere = new SqlWhere
                                {
                                    ColumnName = "IdeaRptId",
                                    Search = ESqlSearchSign.In,
                                    Value = ideaIds.ToArray(),
                                    TableName = ideaTable,
                                    Connection = ESqlConnectionSign.And
                                };
                                if (ideaIdWhere != null)
                                {
                                    resultList.Add(ideaIdWhere);
                                }
                                break;

                            case EDataType.关键词分析:
                                // 关键词分析 reads BKeywordRpt rows and filters on IdeaKeywordId, with
                                // "IdeaKeyword" as the table name.
                                string keywordTable = "IdeaKeyword";
                                var keywordWhere = new SqlWhere();
                                keywordWhere.Wheres = new List<SqlWhere>();
                                keywordWhere.Connection = ESqlConnectionSign.And;
                                keywordWhere = BuildSearchWhereList(mediaItems, dataType);
                                var keywordWheres = new List<SqlWhere>();
                                keywordWheres.Add(keywordWhere);
                                var keywordRpts = BKeywordRpt.GetList(MainManager.CurrentDBKey, ReportFilter.StartDate, ReportFilter.EndDate, keywordWheres);
                                if (keywordRpts == null)
                                {
                                    keywordRpts = new List<MKeywordRpt>();
                                }
                                // Keyword ids are collected in row order. As in the other cases,
                                // an empty result still yields a filter, with an empty array as
                                // its Value.
                                var keywordIds = keywordRpts.Select(x => x.IdeaKeywordId).ToList() ?? new List<long>();
                                var keywordIdWhere = new SqlWhere
                                {
                                    ColumnName = "IdeaKeywordId",
                                    Search = ESqlSearchSign.In,
                                    Value = keywordIds.ToArray(),
                                    TableName = keywordTable,
                                    Connection = ESqlConnectionSign.And
                                };
                                if (keywordIdWhere != null)
                                {
                                    resultList.Add(keywordIdWhere);
                                }
                                break;

                            case EDataType.搜索词分析:
                                // 搜索词分析 has a case only in this Media switch. It reads BSublinkRpt
                                // rows and filters on SublinkRptId, with "CommonRpt" as the table
                                // name. The Campaign, Tracking and Click switches have no case for
                                // it, so those buckets add nothing for this type.
                                string sublinkTable = "CommonRpt";
                                var sublinkWhere = new SqlWhere();
                                sublinkWhere.Wheres = new List<SqlWhere>();
                                sublinkWhere.Connection = ESqlConnectionSign.And;
                                sublinkWhere = BuildSearchWhereList(mediaItems, dataType);
                                var sublinkWheres = new List<SqlWhere>();
                                sublinkWheres.Add(sublinkWhere);
                                var sublinkRpts = BSublinkRpt.GetList(MainManager.CurrentDBKey, ReportFilter.StartDate, ReportFilter.EndDate, sublinkWheres);
                                if (sublinkRpts == null)
                                {
                                    sublinkRpts = new List<MSublinkRpt>();
                                }
                                // Each search-term row contributes its SublinkRptId to the IN
                                // array, which is built the same way as in the earlier cases.
                                var sublinkIds = sublinkRpts.Select(x => x.SublinkRptId).ToList() ?? new List<long>();
                                var sublinkIdWhere = new SqlWhere
                                {
                                    ColumnName = "SublinkRptId",
                                    Search = ESqlSearchSign.In,
                                    Value = sublinkIds.ToArray(),
                                    TableName = sublinkTable,
                                    Connection = ESqlConnectionSign.And
                                };
                                if (sublinkIdWhere != null)
                                {
                                    resultList.Add(sublinkIdWhere);
                                }
                                break;

                            case EDataType.上下游体系分析:
                                break;

                            case EDataType.手机机型分析:
                                // 手机机型分析 is likewise handled only here. It reads BPhoneRpt rows
                                // and filters on PhoneModelRptId, with "PlanRpt" as the table
                                // name.
                                string phoneTable = "PlanRpt";
                                var phoneWhere = new SqlWhere();
                                phoneWhere.Wheres = new List<SqlWhere>();
                                phoneWhere.Connection = ESqlConnectionSign.And;
                                phoneWhere = BuildSearchWhereList(mediaItems, dataType);
                                var phoneWheres = new List<SqlWhere>();
                                phoneWheres.Add(phoneWhere);
                                var phoneRpts = BPhoneRpt.GetList(MainManager.CurrentDBKey, ReportFilter.StartDate, ReportFilter.EndDate, phoneWheres);
                                if (phoneRpts == null)
                                {
                                    phoneRpts = new List<MPhoneRpt>();
                                }
                                // Phone-model ids from the returned rows become the Value of the
                                // IN filter. An empty or null result gives an empty array.
                                var phoneIds = phoneRpts.Select(x => x.PhoneModelRptId).ToList() ?? new List<long>();
                                var phoneIdWhere = new SqlWhere
                                {
                                    ColumnName = "PhoneModelRptId",
                                    Search = ESqlSearchSign.In,
                                    Value = phoneIds.ToArray(),
                                    TableName = phoneTable,
                                    Connection = ESqlConnectionSign.And
                                };
                                if (phoneIdWhere != null)
                                {
                                    resultList.Add(phoneIdWhere);
                                }
                                break;
                        }
                    }
                    // Campaign items (convItems) use the same lookup-then-IN steps but call
                    // BConvRpt.GetList. Unlike the Media sources, that call also receives the data
                    // type and a SqlGroup list. The group column is always the id column that the
                    // IN filter then uses, qualified by JW_ConvRpt.TableName.
                    if (convItems.Count > 0)
                    {
                        // This switch covers fewer types than the Media one. Data types without a
                        // case fall out of the switch silently, since there is no default, and add
                        // nothing.
                        switch (dataType)
                        {
                            case EDataType.账户分析:
                                break;

                            case EDataType.计划分析:
                                // The target is the same as in the Media plan case: PlanId on
                                // "Account". If both buckets hold items, two separate PlanId IN
                                // filters are added, each with an And connection.
                                string planTable = "Account";
                                var planWhere = new SqlWhere();
                                planWhere.Wheres = new List<SqlWhere>();
                                planWhere.Connection = ESqlConnectionSign.And;
                                planWhere = BuildSearchWhereList(convItems, dataType);
                                var planWheres = new List<SqlWhere>();
                                planWheres.Add(planWhere);
                                // Rows are grouped by PlanId on the conversion table, and the
                                // PlanId of each returned row feeds the IN list for "Account".
                                var planRpts = BConvRpt.GetList(MainManager.CurrentDBKey, dataType, ReportFilter.StartDate, ReportFilter.EndDate, planWheres, null, new List<SqlGroup> { new SqlGroup() { ColumnName = "PlanId", TableName = JW_ConvRpt.TableName } });
                                if (planRpts == null)
                                {
                                    planRpts = new List<MConvRpt>();
                                }
                                var planIds = planRpts.Select(x => x.PlanId).ToList() ?? new List<long>();
                                var planIdWhere = new SqlWhere
                                {
                                    ColumnName = "PlanId",
                                    Search = ESqlSearchSign.In,
                                    Value = planIds.ToArray(),
                                    TableName = planTable,
                                    Connection = ESqlConnectionSign.And
                                };
                                if (planIdWhere != null)
                                {
                                    resultList.Add(planIdWhere);
                                }
                                break;

                            case EDataType.单元分析:
                                string groupTable = "Format";
                                var groupWhere = new SqlWhere();
                                groupWhere.Wheres = new List<SqlWhere>();
                                groupWhere.Connection = ESqlConnectionSign.And;
                                groupWhere = BuildSearchWhereList(convItems, dataType);
                                var groupWheres = new List<SqlWhere>();
                                groupWheres.Add(groupWhere);
                                // Rows are grouped by GroupId on the conversion table, and the
                                // GroupIds returned become the IN list for the "Format" table.
                                var groupRpts = BConvRpt.GetList(MainManager.CurrentDBKey, dataType, ReportFilter.StartDate, ReportFilter.EndDate, groupWheres, null, new List<SqlGroup> { new SqlGroup() { ColumnName = "GroupId", TableName = JW_ConvRpt.TableName } });
                                if (groupRpts == null)
                                {
                                    groupRpts = new List<MConvRpt>();
                                }
                                var groupIds = groupRpts.Select(x => x.GroupId).ToList() ?? new List<long>();
                                // This filter is built with property setters rather than an
                                // initializer but carries the same five values as the other id
                                // filters: column, In, id array, table and And.
                                var groupIdWhere = new SqlWhere();
                                groupIdWhere.ColumnName = "GroupId";
                                groupIdWhere.Search = ESqlSearchSign.In;
                                groupIdWhere.Value = groupIds.ToArray();
                                groupIdWhere.TableName = groupTable;
                                groupIdWhere.Connection = ESqlConnectionSign.And;
                                if (groupIdWhere != null)
                                {
                                    resultList.Add(groupIdWhere);
                                }
                                break;

                            case EDataType.创意分析:
                                string ideaTable = "IdeaRpt";
                                var ideaWhere = new SqlWhere();
                                ideaWhere.Wheres = new List<SqlWhere>();
                                ideaWhere.Connection = ESqlConnectionSign.And;
                                ideaWhere = BuildSearchWhereList(convItems, dataType);
                                var ideaWheres = new List<SqlWhere>();
                                ideaWheres.Add(ideaWhere);
                                // Rows are grouped by IdeaRptId on the conversion table, and their
                                // ids limit the "IdeaRpt" table.
                                var ideaRpts = BConvRpt.GetList(MainManager.CurrentDBKey, dataType, ReportFilter.StartDate, ReportFilter.EndDate, ideaWheres, null, new List<SqlGroup> { new SqlGroup() { ColumnName = "IdeaRptId", TableName = JW_ConvRpt.TableName } });
                                if (ideaRpts == null)
                                {
                                    ideaRpts = new List<MConvRpt>();
                                }
                                var ideaIds = ideaRpts.Select(x => x.IdeaRptId).ToList() ?? new List<long>();
                                var ideaIdWhere = new SqlWhere
                                {
                                    ColumnName = "IdeaRptId",
                                    Search = ESqlSearchSign.In,
                                    Value = ideaIds.ToArray(),
                                    TableName = ideaTable,
                                    Connection = ESqlConnectionSign.And
                                };
                                if (ideaIdWhere != null)
                                {
                                    resultList.Add(ideaIdWhere);
                                }
                                break;

                            case EDataType.关键词分析:
                                string keywordTable = "IdeaKeyword";
                                var keywordWhere = new SqlWhere();
                                keywordWhere.Wheres = new List<SqlWhere>();
                                keywordWhere.Connection = ESqlConnectionSign.And;
                                keywordWhere = BuildSearchWhereList(convItems, dataType);
                                var keywordWheres = new List<SqlWhere>();
                                keywordWheres.Add(keywordWhere);
                                // Rows are grouped by IdeaKeywordId on the conversion table, and
                                // their ids limit the "IdeaKeyword" table.
                                var keywordRpts = BConvRpt.GetList(MainManager.CurrentDBKey, dataType, ReportFilter.StartDate, ReportFilter.EndDate, keywordWheres, null, new List<SqlGroup> { new SqlGroup() { ColumnName = "IdeaKeywordId", TableName = JW_ConvRpt.TableName } });
                                if (keywordRpts == null)
                                {
                                    keywordRpts = new List<MConvRpt>();
                                }
                                var keywordIds = keywordRpts.Select(x => x.IdeaKeywordId).ToList() ?? new List<long>();
                                var keywordIdWhere = new SqlWhere
                                {
                                    ColumnName = "IdeaKeywordId",
                                    Search = ESqlSearchSign.In,
                                    Value = keywordIds.ToArray(),
                                    TableName = keywordTable,
                                    Connection = ESqlConnectionSign.And
                                };
                                if (keywordIdWhere != null)
                                {
                                    resultList.Add(keywordIdWhere);
                                }
                                break;

                            case EDataType.上下游体系分析:
                                break;
                        }
                    }
                    // Items with the ".Tracking." segment (customItems) repeat the Campaign steps
                    // with BCustomRpt as the source and JW_CustomRpt.TableName as the grouping
                    // table. The same four data types are covered.
                    if (customItems.Count > 0)
                    {
                        switch (dataType)
                        {
                            case EDataType.账户分析:
                                break;

                            case EDataType.计划分析:
                                string planTable = "Account";
                                var planWhere = new SqlWhere();
                                planWhere.Wheres = new List<SqlWhere>();
                                planWhere.Connection = ESqlConnectionSign.And;
                                planWhere = BuildSearchWhereList(customItems, dataType);
                                var planWheres = new List<SqlWhere>();
                                planWheres.Add(planWhere);
                                // Rows are grouped by PlanId on the custom table. With an empty
                                // bucket this code is never reached, so no PlanId filter is added
                                // from this source.
                                var planRpts = BCustomRpt.GetList(MainManager.CurrentDBKey, dataType, ReportFilter.StartDate, ReportFilter.EndDate, planWheres, null, new List<SqlGroup> { new SqlGroup() { ColumnName = "PlanId", TableName = JW_CustomRpt.TableName } });
                                if (planRpts == null)
                                {
                                    planRpts = new List<MCustomRpt>();
                                }
                                var planIds = planRpts.Select(x => x.PlanId).ToList() ?? new List<long>();
                                var planIdWhere = new SqlWhere
                                {
                                    ColumnName = "PlanId",
                                    Search = ESqlSearchSign.In,
                                    Value = planIds.ToArray(),
                                    TableName = planTable,
                                    Connection = ESqlConnectionSign.And
                                };
                                if (planIdWhere != null)
                                {
                                    resultList.Add(planIdWhere);
                                }
                                break;

                            case EDataType.单元分析:
                                string groupTable = "Format";
                                var groupWhere = new SqlWhere();
                                groupWhere.Wheres = new List<SqlWhere>();
                                groupWhere.Connection = ESqlConnectionSign.And;
                                groupWhere = BuildSearchWhereList(customItems, dataType);
                                var groupWheres = new List<SqlWhere>();
                                groupWheres.Add(groupWhere);
                                // Rows are grouped by GroupId on the custom table, and the
                                // resulting ids go to the "Format" filter.
                                var groupRpts = BCustomRpt.GetList(MainManager.CurrentDBKey, dataType, ReportFilter.StartDate, ReportFilter.EndDate, groupWheres, null, new List<SqlGroup> { new SqlGroup() { ColumnName = "GroupId", TableName = JW_CustomRpt.TableName } });
                                if (groupRpts == null)
                                {
                                    groupRpts = new List<MCustomRpt>();
                                }
                                var groupIds = groupRpts.Select(x => x.GroupId).ToList() ?? new List<long>();
                                var groupIdWhere = new SqlWhere
                                {
                                    ColumnName = "GroupId",
                                    Search = ESqlSearchSign.In,
                                    Value = groupIds.ToArray(),
                                    TableName = groupTable,
                                    Connection = ESqlConnectionSign.And
                                };
                                if (groupIdWhere != null)
                                {
                                    resultList.Add(groupIdWhere);
                                }
                                break;

                            case EDataType.创意分析:
                                string ideaTable = "IdeaRpt";
                                var ideaWhere = new SqlWhere();
                                ideaWhere.Wheres = new List<SqlWhere>();
                                ideaWhere.Connection = ESqlConnectionSign.And;
                                ideaWhere = BuildSearchWhereList(customItems, dataType);
                                var ideaWheres = new List<SqlWhere>();
                                ideaWheres.Add(ideaWhere);
                                // Rows are grouped by IdeaRptId on the custom table, and the
                                // resulting ids go to the "IdeaRpt" filter.
                                var ideaRpts = BCustomRpt.GetList(MainManager.CurrentDBKey, dataType, ReportFilter.StartDate, ReportFilter.EndDate, ideaWheres, null, new List<SqlGroup> { new SqlGroup() { ColumnName = "IdeaRptId", TableName = JW_CustomRpt.TableName } });
                                if (ideaRpts == null)
                                {
                                    ideaRpts = new List<MCustomRpt>();
                                }
                                var ideaIds = ideaRpts.Select(x => x.IdeaRptId).ToList() ?? new List<long>();
                                var ideaIdWhere = new SqlWhere
                                {
                                    ColumnName = "IdeaRptId",
                                    Search = ESqlSearchSign.In,
                                    Value = ideaIds.ToArray(),
                                    TableName = ideaTable,
                                    Connection = ESqlConnectionSign.And
                                };
                                if (ideaIdWhere != null)
                                {
                                    resultList.Add(ideaIdWhere);
                                }
                                break;

                            case EDataType.关键词分析:
                                string keywordTable = "IdeaKeyword";
                                var keywordWhere = new SqlWhere();
                                keywordWhere.Wheres = new List<SqlWhere>();
                                keywordWhere.Connection = ESqlConnectionSign.And;
                                keywordWhere = BuildSearchWhereList(customItems, dataType);
                                var keywordWheres = new List<SqlWhere>();
                                keywordWheres.Add(keywordWhere);
                                // Rows are grouped by IdeaKeywordId on the custom table, and the
                                // resulting ids go to the "IdeaKeyword" filter.
                                var keywordRpts = BCustomRpt.GetList(MainManager.CurrentDBKey, dataType, ReportFilter.StartDate, ReportFilter.EndDate, keywordWheres, null, new List<SqlGroup> { new SqlGroup() { ColumnName = "IdeaKeywordId", TableName = JW_CustomRpt.TableName } });
                                if (keywordRpts == null)
                                {
                                    keywordRpts = new List<MCustomRpt>();
                                }
                                var keywordIds = keywordRpts.Select(x => x.IdeaKeywordId).ToList() ?? new List<long>();
                                var keywordIdWhere = new SqlWhere
                                {
                                    ColumnName = "IdeaKeywordId",
                                    Search = ESqlSearchSign.In,
                                    Value = keywordIds.ToArray(),
                                    TableName = keywordTable,
                                    Connection = ESqlConnectionSign.And
                                };
                                if (keywordIdWhere != null)
                                {
                                    resultList.Add(keywordIdWhere);
                                }
                                break;

                            case EDataType.上下游体系分析:
                                break;
                        }
                    }
                    // Items with the ".Click." segment (trackingItems) repeat the steps once more,
                    // with BTrackingRpt and JW_TrackingRpt.TableName. This is the last bucket, so
                    // its filter is the final entry in the list.
                    if (trackingItems.Count > 0)
                    {
                        switch (dataType)
                        {
                            case EDataType.账户分析:
                                break;

                            case EDataType.计划分析:
                                string planTable = "Account";
                                var planWhere = new SqlWhere();
                                planWhere.Wheres = new List<SqlWhere>();
                                planWhere.Connection = ESqlConnectionSign.And;
                                planWhere = BuildSearchWhereList(trackingItems, dataType);
                                var planWheres = new List<SqlWhere>();
                                planWheres.Add(planWhere);
                                // Rows are grouped by PlanId on the tracking table. The ids are
                                // added as a PlanId IN filter on "Account", after any PlanId
                                // filters from the earlier buckets.
                                var planRpts = BTrackingRpt.GetList(MainManager.CurrentDBKey, dataType, ReportFilter.StartDate, ReportFilter.EndDate, planWheres, null, new List<SqlGroup> { new SqlGroup() { ColumnName = "PlanId", TableName = JW_TrackingRpt.TableName } });
                                if (planRpts == null)
                                {
                                    planRpts = new List<MTrackingRpt>();
                                }
                                var planIds = planRpts.Select(x => x.PlanId).ToList() ?? new List<long>();
                                var planIdWhere = new SqlWhere
                                {
                                    ColumnName = "PlanId",
                                    Search = ESqlSearchSign.In,
                                    Value = planIds.ToArray(),
                                    TableName = planTable,
                                    Connection = ESqlConnectionSign.And
                                };
                                if (planIdWhere != null)
                                {
                                    resultList.Add(planIdWhere);
                                }
                                break;

                            case EDataType.单元分析:
                                string groupTable = "Format";
                                var groupWhere = new SqlWhere();
                                groupWhere.Wheres = new List<SqlWhere>();
                                groupWhere.Connection = ESqlConnectionSign.And;
                                groupWhere = BuildSearchWhereList(trackingItems, dataType);
                                var groupWheres = new List<SqlWhere>();
                                groupWheres.Add(groupWhere);
                                // Rows are grouped by GroupId on the tracking table, and the ids
                                // go to the "Format" filter built with setters just below.
                                var groupRpts = BTrackingRpt.GetList(MainManager.CurrentDBKey, dataType, ReportFilter.StartDate, ReportFilter.EndDate, groupWheres, null, new List<SqlGroup> { new SqlGroup() { ColumnName = "GroupId", TableName = JW_TrackingRpt.TableName } });
                                if (groupRpts == null)
                                {
                                    groupRpts = new List<MTrackingRpt>();
                                }
                                var groupIds = groupRpts.Select(x => x.GroupId).ToList() ?? new List<long>();
                                var groupIdWhere = new SqlWhere();
                                groupIdWhere.ColumnName = "GroupId";
                                groupIdWhere.Search = ESqlSearchSign.In;
                                groupIdWhere.Value = groupIds.ToArray();
                                groupIdWhere.TableName = groupTable;
                                groupIdWhere.Connection = ESqlConnectionSign.And;
                                if (groupIdWhere != null)
                                {
                                    resultList.Add(groupIdWhere);
                                }
                                break;

                            case EDataType.创意分析:
                                string ideaTable = "IdeaRpt";
                                var ideaWhere = new SqlWhere();
                                ideaWhere.Wheres = new List<SqlWhere>();
                                ideaWhere.Connection = ESqlConnectionSign.And;
                                ideaWhere = BuildSearchWhereList(trackingItems, dataType);
                                var ideaWheres = new List<SqlWhere>();
                                ideaWheres.Add(ideaWhere);
                                // Rows are grouped by IdeaRptId on the tracking table, and the ids
                                // go to the "IdeaRpt" filter.
                                var ideaRpts = BTrackingRpt.GetList(MainManager.CurrentDBKey, dataType, ReportFilter.StartDate, ReportFilter.EndDate, ideaWheres, null, new List<SqlGroup> { new SqlGroup() { ColumnName = "IdeaRptId", TableName = JW_TrackingRpt.TableName } });
                                if (ideaRpts == null)
                                {
                                    ideaRpts = new List<MTrackingRpt>();
                                }
                                var ideaIds = ideaRpts.Select(x => x.IdeaRptId).ToList() ?? new List<long>();
                                var ideaIdWhere = new SqlWhere
                                {
                                    ColumnName = "IdeaRptId",
                                    Search = ESqlSearchSign.In,
                                    Value = ideaIds.ToArray(),
                                    TableName = ideaTable,
                                    Connection = ESqlConnectionSign.And
                                };
                                if (ideaIdWhere != null)
                                {
                                    resultList.Add(ideaIdWhere);
                                }
                                break;

                            case EDataType.关键词分析:
                                string keywordTable = "IdeaKeyword";
                                var keywordWhere = new SqlWhere();
                                keywordWhere.Wheres = new List<SqlWhere>();
                                keywordWhere.Connection = ESqlConnectionSign.And;
                                keywordWhere = BuildSearchWhereList(trackingItems, dataType);
                                var keywordWheres = new List<SqlWhere>();
                                keywordWheres.Add(keywordWhere);
                                // Rows are grouped by IdeaKeywordId on the tracking table, and the
                                // ids go to the "IdeaKeyword" filter.
                                var keywordRpts = BTrackingRpt.GetList(MainManager.CurrentDBKey, dataType, ReportFilter.StartDate, ReportFilter.EndDate, keywordWheres, null, new List<SqlGroup> { new SqlGroup() { ColumnName = "IdeaKeywordId", TableName = JW_TrackingRpt.TableName } });
                                if (keywordRpts == null)
                                {
                                    keywordRpts = new List<MTrackingRpt>();
                                }
                                var keywordIds = keywordRpts.Select(x => x.IdeaKeywordId).ToList() ?? new List<long>();
                                var keywordIdWhere = new SqlWhere
                                {
                                    ColumnName = "IdeaKeywordId",
                                    Search = ESqlSearchSign.In,
                                    Value = keywordIds.ToArray(),
                                    TableName = keywordTable,
                                    Connection = ESqlConnectionSign.And
                                };
                                if (keywordIdWhere != null)
                                {
                                    resultList.Add(keywordIdWhere);
                                }
                                break;

                            case EDataType.上下游体系分析:
                                break;
                        }
                    }
                }

                // When IsShowReport is false the four buckets are dropped unused, and only the
                // direct filters are returned. Media-prefixed items therefore filter nothing
                // outside that mode.
                return resultList;
            }
            catch (Exception ex)
            {
                // The exception is logged, and null replaces the whole list. A failure in any
                // lookup above therefore also discards the direct filters already collected.
                LoggerHost.Log.Print.Error("过滤组装出错", ex);
                return null;
            }
        }
    }
}
