using System.Collections.Generic;
using System.Linq;
using Editor.Application.CustomControls.CustomTreeView;
using Editor.Application.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Filter;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorApplication
{
    /// <summary>
    /// The conditions FilterManager builds from the filters in force (MainFilter): the text
    /// search of the plan, group and keyword grids and a header filter of the operation log.
    /// FilterManager keeps its filters in static state, so each test clears what it sets.
    /// </summary>
    public class FilterManagerTests
    {
        private static List<SqlWhere> TextSearch(EDataType aType, bool aExact, IEnumerable<string> aWords)
        {
            FilterManager.CloseAll(aType);
            MainFilter.TextSearch[aType] = new MTextSearch { SearchIsAccurate = aExact, SearchText = aWords.ToList() };
            try
            {
                return FilterManager.GetFilterLogSql(aType);
            }
            finally
            {
                FilterManager.CloseAll(aType);
            }
        }

        [Fact]
        public void AnExactSearchForOnePlanNameIsOneEqualConditionOnThePlanName()
        {
            SqlWhere group = Assert.Single(TextSearch(EDataType.Plan, true, new[] { "Plan A" }));
            SqlWhere name = Assert.Single(group.Wheres);
            Assert.Equal(JW_Plan.TableName, name.TableName);
            Assert.Equal("Name", name.ColumnName);
            Assert.Equal(ESqlSearchSign.Equal, name.Search);
            Assert.Equal("Plan A", name.Value);
        }

        [Fact]
        public void AnExactSearchForManyKeywordsIsSplitIntoTrimmedInBatchesOf500()
        {
            List<string> words = Enumerable.Range(0, 1200).Select(i => " word" + i + " ").ToList();
            SqlWhere group = Assert.Single(TextSearch(EDataType.Keyword, true, words));
            Assert.Equal(new[] { 500, 500, 200 }, group.Wheres.Select(w => ((string[])w.Value).Length));
            Assert.All(group.Wheres, w => Assert.Equal(ESqlSearchSign.In, w.Search));
            // The first batch joins with AND, every later one with OR: a keyword in any batch matches.
            Assert.Equal(new[] { ESqlConnectionSign.And, ESqlConnectionSign.OR, ESqlConnectionSign.OR }, group.Wheres.Select(w => w.Connection));
            Assert.Equal("word0", ((string[])group.Wheres[0].Value)[0]);
        }

        [Fact]
        public void AFuzzySearchOfAGroupNameLooksForEachWordAnywhereInTheName()
        {
            SqlWhere group = Assert.Single(TextSearch(EDataType.Group, false, new[] { "brand", "shoe" }));
            Assert.Equal(new object[] { "brand", "shoe" }, group.Wheres.Select(w => w.Value));
            Assert.All(group.Wheres, w =>
            {
                Assert.Equal(JW_Group.TableName, w.TableName);
                Assert.Equal(ESqlSearchSign.Like, w.Search);
                Assert.Equal(ESqlConnectionSign.OR, w.Connection);
            });
        }

        [Fact]
        public void ATreeSelectionOfAWholePlanAndAGroupOfAnotherPlanMatchesRowsInEither()
        {
            TreeViewNode plan1 = new TreeViewNode(new TreeViewNodeData { ItemType = EDataType.Plan, UUID = 11 }) { SelectStatus = TreeViewSelectStatus.All };
            new TreeViewNode(new TreeViewNodeData { ItemType = EDataType.Group, UUID = 12 }, plan1) { SelectStatus = TreeViewSelectStatus.All };
            TreeViewNode plan2 = new TreeViewNode(new TreeViewNodeData { ItemType = EDataType.Plan, UUID = 21 }) { SelectStatus = TreeViewSelectStatus.All_Part };
            new TreeViewNode(new TreeViewNodeData { ItemType = EDataType.Group, UUID = 22 }, plan2) { SelectStatus = TreeViewSelectStatus.All };
            new TreeViewNode(new TreeViewNodeData { ItemType = EDataType.Group, UUID = 23 }, plan2) { SelectStatus = TreeViewSelectStatus.None };
            FilterManager.CloseAll(EDataType.Keyword);
            MainManager.SetTreeNodes(new List<TreeViewNode> { plan1, plan2 });
            try
            {
                // The whole plan covers its own group; of the partly chosen plan only the group counts.
                SqlWhere total = Assert.Single(FilterManager.GetFilterSql(EDataType.Keyword));
                Assert.Equal(ESqlConnectionSign.And, total.Connection);
                Assert.Collection(total.Wheres,
                    p =>
                    {
                        Assert.Equal(JW_Plan.TableName, p.TableName);
                        Assert.Equal("UUID", p.ColumnName);
                        Assert.Equal(new object[] { 11L }, ((System.Collections.IEnumerable)p.Value).Cast<object>());
                        Assert.Equal(ESqlConnectionSign.OR, p.Connection);
                    },
                    g =>
                    {
                        Assert.Equal(JW_Group.TableName, g.TableName);
                        Assert.Equal(new object[] { 22L }, ((System.Collections.IEnumerable)g.Value).Cast<object>());
                        Assert.Equal(ESqlConnectionSign.OR, g.Connection);
                    });

                // With nothing chosen, the grid is limited to the enabled index rows instead.
                MainManager.SetTreeNodes(null);
                SqlWhere custom = Assert.Single(FilterManager.GetFilterSql(EDataType.Keyword));
                Assert.Equal(ESqlSearchSign.Custom, custom.Search);
                Assert.Equal("IndexIsEnable=1", custom.Tag);
            }
            finally
            {
                MainManager.SetTreeNodes(null);
            }
        }

        [Fact]
        public void AnEmptySearchAddsNoCondition()
        {
            Assert.Empty(TextSearch(EDataType.Keyword, true, new string[0]));
        }

        [Fact]
        public void AHeaderFilterWithTwoValuesBecomesOneInConditionUntilItIsClosed()
        {
            FilterManager.CloseAll(EDataType.OperationLog);
            MHeaderSearchItem item = new MHeaderSearchItem
            {
                TableName = "JW_OperationLog",
                SearchName = "AccountName",
                SearchType = EDataType.Group,
                SearchSign = ESqlSearchSign.Equal,
                ValueList = new List<object> { "a", "b" },
                TextList = new List<string> { "a", "b" }
            };
            FilterManager.SetHeaderLogSearch(EDataType.OperationLog,
                new MHeaderSearch { Uuid = "accountname", SearchItems = new List<MHeaderSearchItem> { item } }, "accountname", "账户:a,b");

            SqlWhere where = Assert.Single(Assert.Single(FilterManager.GetFilterLogSql(EDataType.OperationLog)).Wheres);
            Assert.Equal("AccountName", where.ColumnName);
            Assert.Equal(ESqlSearchSign.In, where.Search);
            Assert.Equal(new object[] { "a", "b" }, (object[])where.Value);

            FilterManager.CloseHeaderSearch(EDataType.OperationLog, "accountname");
            Assert.Empty(FilterManager.GetFilterLogSql(EDataType.OperationLog));
        }
    }
}
