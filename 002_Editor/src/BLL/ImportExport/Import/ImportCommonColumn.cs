/*
 * Supplies fixed lookup tables for import: each one maps the EDataType keys Plan, Group, Keyword
 * and Idea to an ordered list of SqlColumn entries. Each entry pairs a column header text with the
 * JW_ table of its key. ImportCommonColumn.CommonSelectColumn holds one shared set. The nested
 * ImportQH360Columns, ImportShenmaColumns, ImportBaiduColumns and ImportSogouColumns each hold
 * their own SelectColumn set, with different header lists per key. Collection initializers build
 * every table as a static field value, so each exists once per process and all readers get the
 * same dictionary and list objects; callers pick a table, then index it by EDataType.
 */
using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.ImportExport.Import
{
    /// <summary>
    /// Static holder, so an instance of this class carries no data of its own. In
    /// CommonSelectColumn each key's list names only its own table; for example, every Keyword
    /// entry has TableName JW_Keyword.TableName, and a new column should keep that pairing.
    /// Indexing with an EDataType other than Plan, Group, Keyword or Idea throws
    /// KeyNotFoundException, while TryGetValue returns false. The field is not readonly and is not
    /// copied on read, so assigning it or editing one of its lists changes what every later reader
    /// sees. A duplicate key in the initializer throws when the class is first initialized.
    /// </summary>
    public class ImportCommonColumn
    {
        /// <summary>
        /// 导入保存对应列
        /// </summary>
        public static Dictionary<EDataType, List<SqlColumn>> CommonSelectColumn =
            new Dictionary<EDataType, List<SqlColumn>>()
            {
                { EDataType.Plan,new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "计划名称",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "账号名称",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "计划状态",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "推广地域",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "推广类型",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "设备类型",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "日预算",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "搜索资源",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "展现机制",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "推广时段",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "匹配方式",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "点击单价（元）",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "计划类型",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "排除地域",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "展现数",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "点击数",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "点击率(%)",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "花费(元)",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "平均点击价格(元)",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "转化数",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "转化率(%)",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "转化成本",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "系统加价比例（%）",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "地域加价比例（%）",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "移动设备加价比例（%）",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "日期加价比例（%）",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "否定关键词",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "推广单元状态",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "质量分",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "mUrl",TableName = JW_Plan.TableName},
                    }},
                 { EDataType.Group,  new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "计划名称",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "账号名称",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "账户名称",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "默认出价状态",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "计划状态",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "推广地域",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "推广类型",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "设备类型",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "日预算",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "搜索资源",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "展现机制",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "推广时段",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "匹配方式",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "点击单价（元）",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "计划类型",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "推广单元名称",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "转化出价（元）",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "地域加价比例（%）",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "移动设备加价比例（%）",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "日期加价比例（%）",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "否定关键词",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "转化成本",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "系统加价比例（%）",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "转化数",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "转化率(%)",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "推广单元状态",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "质量分",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "mUrl",TableName = JW_Group.TableName},
                    }},
                 { EDataType.Keyword, new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "计划名称",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "账号名称",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "账户名称",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "默认出价状态",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "关键词状态",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "出价（元）",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "设备类型",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "推广类型",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "推广地域",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "计划状态",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "搜索资源",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "展现机制",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "转化成本",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "系统加价比例（%）",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "转化数",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "转化率(%)",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "质量星级",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "暂停原因",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "5秒留人数",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "5秒留人数成本",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "点击单价（元）",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "计划类型",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "推广单元名称",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "转化出价（元）",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "有效播放人数",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "有效播放率(%)",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "有效播放成本",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "目标URL",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "mUrl",TableName = JW_Keyword.TableName}
                    } },
                 { EDataType.Idea, new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "计划名称",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "账号名称",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "账户名称",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "默认出价状态",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "关键词状态",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "出价（元）",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "设备类型",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "推广类型",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "推广地域",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "计划状态",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "搜索资源",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "展现机制",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "标题",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "创意状态",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "反馈提示",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "暂停原因",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "有效播放人数",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "有效播放率(%)",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "5秒留人率(%)",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "100%播放人数",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "转化成本",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "系统加价比例（%）",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "转化数",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "转化率(%)",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "mUrl",TableName = JW_Idea.TableName},
                    } }
            };

        /// <summary>
        /// Per-source table kept apart from CommonSelectColumn, read as
        /// ImportCommonColumn.ImportQH360Columns.SelectColumn. As a separate static type, its
        /// initializer runs on its own first use, independently of the outer class and of the other
        /// nested classes. Its lists differ in length and content from the common set. Group has
        /// only four entries here. Keyword and Idea both contain the texts 关键词ID and 关键词, but each
        /// binds them to its own table.
        /// </summary>
        public class ImportQH360Columns
        {
            /// <summary>
            /// Maps each of the four data types to the headers for this source, and every entry
            /// points at its key's own JW_ table. Example: SelectColumn[EDataType.Group] returns
            /// four SqlColumn objects in the order 商业推广管理系统计划名称, 商业推广管理系统计划ID, 商业推广管理系统单元名称,
            /// 商业推广管理系统单元ID, each with TableName JW_Group.TableName. The Plan list starts with the
            /// same four texts but binds them to JW_Plan.TableName. The same text can sit under two
            /// keys without conflict because each key owns a separate List. Enumeration yields
            /// entries in the written order.
            /// </summary>
            public static Dictionary<EDataType, List<SqlColumn>> SelectColumn = new Dictionary<EDataType, List<SqlColumn>>()
            {
            {
                EDataType.Plan,
                new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "商业推广管理系统计划名称",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "商业推广管理系统计划ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "商业推广管理系统单元名称",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "商业推广管理系统单元ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "商业推广管理系统关键词",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "商业推广管理系统关键词ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "推广应用名称",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "推广应用ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "商业推广管理系统应用名称",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "商业推广管理系统应用ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "推广位置",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "推广位置ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "基于关键词ID的计划ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "基于关键词ID的单元ID",TableName = JW_Plan.TableName},
                    }
            },
            {
                EDataType.Group,
                new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "商业推广管理系统计划名称",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "商业推广管理系统计划ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "商业推广管理系统单元名称",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "商业推广管理系统单元ID",TableName = JW_Group.TableName}
                    }
            },
            {
                EDataType.Keyword,
                new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "关键词ID",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "关键词",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "关键词排名",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "关键词业务ID",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "关键词状态",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "推广日期",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "昨日消费",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "实际平均点击价格",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "昨日点击数",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "昨日展现数",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "昨日点击率",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "预估排名",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "目标URL",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "mUrl",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "目标URL2",TableName = JW_Keyword.TableName}
                    }
            },
            {
                EDataType.Idea,
                new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "关键词ID",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "物理位置ID",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "创意标题",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "关键词",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "关键词排名",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "创意描述",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "创意可读URL",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "创意状态",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "展现数",TableName = JW_Idea.TableName}
                    }
            }
        };
        }

        /// <summary>
        /// Nested static table class with the shortest lists in this set. Reading
        /// ImportCommonColumn.ImportShenmaColumns.SelectColumn runs only this type's initializer,
        /// so it neither builds nor depends on CommonSelectColumn or the other nested tables. Its
        /// texts share little with the common set: 计划名称, for instance, does not appear here, while
        /// 搜索推广计划名 does.
        /// </summary>
        public class ImportShenmaColumns
        {
            /// <summary>
            /// Idea maps to a single entry, 创意ID on JW_Idea.TableName, so a loop over
            /// SelectColumn[EDataType.Idea] runs once. The same text 创意ID also appears in the
            /// Keyword list, but there with TableName JW_Keyword.TableName. The text and the table
            /// together, not the text alone, tell which table a column belongs to. Plan and Group
            /// both contain 搜索推广计划ID and 搜索推广单元业务ID, each bound to its own key's table. Removing a
            /// key from this initializer would make indexing by that EDataType throw
            /// KeyNotFoundException.
            /// </summary>
            public static Dictionary<EDataType, List<SqlColumn>> SelectColumn = new Dictionary<EDataType, List<SqlColumn>>()
            {
            {
                EDataType.Plan,
                new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "搜索推广计划名",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "搜索推广计划ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "搜索推广计划业务ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "搜索推广单元业务ID",TableName = JW_Plan.TableName}
                    }
            },
            {
                EDataType.Group,
                new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "搜索推广单元ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "搜索推广单元名称",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "搜索推广单元业务ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "搜索推广计划ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "搜索推广计划名",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "搜索推广计划业务ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "子级状态",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "子级创建时间",TableName = JW_Group.TableName}
                    }
            },
            {
                EDataType.Keyword,
                new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "关键词业务ID",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "创意ID",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "关联创意ID",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "目标URL",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "mUrl",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "目标URL2",TableName = JW_Keyword.TableName}
                    }
            },
            {
                EDataType.Idea,
                new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "创意ID",TableName = JW_Idea.TableName}
                    }
            }
        };
        }

        /// <summary>
        /// Nested static table class whose Plan and Keyword lists each run well past twenty
        /// entries, the longest in this set. Read it as
        /// ImportCommonColumn.ImportBaiduColumns.SelectColumn. Its initializer runs once, on the
        /// first use of this type, and builds all four lists at that point. Each List is allocated
        /// only once and then shared by every reader for the life of the process.
        /// </summary>
        public class ImportBaiduColumns
        {
            /// <summary>
            /// The Plan list mixes plan-level texts with unit and keyword texts such as 搜索推广单元ID
            /// and 关键词ID, yet every entry carries JW_Plan.TableName, because TableName follows the
            /// key and not the header text. The Group list holds the same fourteen texts, in the
            /// same order, as ImportSogouColumns' Group list, but as a separate List object, so
            /// editing one leaves the other unchanged. Keyword lists 关键词 and 关键词名称 as two separate
            /// entries. The first ten Idea texts match the first ten of the Sogou Idea list.
            /// </summary>
            public static Dictionary<EDataType, List<SqlColumn>> SelectColumn = new Dictionary<EDataType, List<SqlColumn>>()
            {
            {
                EDataType.Plan,
                new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "父级ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "父级状态",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "父级创建时间",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "父级修改时间",TableName = JW_Plan.TableName},

                        new SqlColumn(){ColumnName = "搜索推广计划名",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "搜索推广计划ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "搜索推广计划业务ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "搜索推广单元业务ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "搜索推广单元名称",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "搜索推广单元ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "推广位置",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "推广位置ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "子级修改时间",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "Pause来源",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "风险类型",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "关键词ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "关键词名称",TableName = JW_Plan.TableName},

                        new SqlColumn(){ColumnName = "Pause原因",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "推广地域",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "匹配模式",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "展现机制",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "排除地域",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "系统加价系数(%)",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "PC上限(元)",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "移动上限(元)",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "曝光",TableName = JW_Plan.TableName}
                    }
            },
            {
                EDataType.Group,
                new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "搜索推广单元ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "搜索推广单元名称",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "搜索推广单元业务ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "搜索推广计划ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "搜索推广计划名",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "搜索推广计划业务ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "父级ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "父级状态",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "推广位置",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "推广位置ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "子级修改时间",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "Pause来源",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "实时建议点击价格",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "保存失败原因",TableName = JW_Group.TableName}
                    }
            },
            {
                EDataType.Keyword,
                new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "关键词",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "关键词排名",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "关联创意ID",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "目标URL",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "mUrl",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "目标URL2",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "自动创意升级方式",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "父级PC出价(元)",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "PC出价",TableName = JW_Keyword.TableName},

                        new SqlColumn(){ColumnName = "关键词名称",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "关键词状态",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "展现机制",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "直接修改即可.否定关键词",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "计划层系统加价比例",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "单元层系统加价比例",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "关键词/创意层系统加价比例",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "PC出价有效范围下限",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "PC出价有效范围上限",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "曝光",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "访问",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "消费",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "点击率",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "访问成本",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "关键词业务ID",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "转化率",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "买家成本",TableName = JW_Keyword.TableName}
                    }
            },
            {
                EDataType.Idea,
                new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "物理位置ID",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "创意标题",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "关键词",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "关键词排名",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "创意描述",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "创意可读URL",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "mUrl",TableName = JW_Idea.TableName},

                        new SqlColumn(){ColumnName = "目标URL2",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "搜索推广单元名称",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "搜索推广单元ID",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "转化率",TableName = JW_Idea.TableName},
                        new SqlColumn(){ColumnName = "买家成本",TableName = JW_Idea.TableName}
                    }
            }
        };


        }

        /// <summary>
        /// Nested static table class, read as ImportCommonColumn.ImportSogouColumns.SelectColumn
        /// and built only on the first use of this type. Much of its content matches
        /// ImportBaiduColumns text for text, and the Group lists match entirely. The two classes
        /// never share list objects, so a change meant for both sources has to be made in both
        /// initializers.
        /// </summary>
        public class ImportSogouColumns
        {
            /// <summary>
            /// Has the same four keys as the other tables, and each list is bound to its own key's
            /// JW_ table. Keyword and Idea both contain 搜索推广创意ID, so a search by text across keys
            /// finds more than one entry; pair the text with the key or with TableName. List
            /// entries enumerate in the written order, and inserting an entry in the middle shifts
            /// the index of every entry after it. Dictionary enumeration order over the keys is not
            /// part of its contract, so reach each list by its key.
            /// </summary>
            public static Dictionary<EDataType, List<SqlColumn>> SelectColumn = new Dictionary<EDataType, List<SqlColumn>>()
            {
            {
                EDataType.Plan,
                new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "父级ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "父级状态",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "搜索推广计划名",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "搜索推广计划ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "搜索推广计划业务ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "搜索推广单元业务ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "搜索推广单元名称",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "搜索推广单元ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "推广位置",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "推广位置ID",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "子级修改时间",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "Pause来源",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "移动上限(元)",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "曝光",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "移动出价系数",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "计划层级创意通投",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "匹配方式优先级",TableName = JW_Plan.TableName},
                        new SqlColumn(){ColumnName = "往日平均点击价格",TableName = JW_Plan.TableName},
                    }
            },
            {
                EDataType.Group,
                new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "搜索推广单元ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "搜索推广单元名称",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "搜索推广单元业务ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "搜索推广计划ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "搜索推广计划名",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "搜索推广计划业务ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "父级ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "父级状态",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "推广位置",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "推广位置ID",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "子级修改时间",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "Pause来源",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "实时建议点击价格",TableName = JW_Group.TableName},
                        new SqlColumn(){ColumnName = "保存失败原因",TableName = JW_Group.TableName}
                    }
            },
            {
                EDataType.Keyword,
                new List<SqlColumn>()
                    {
                        new SqlColumn(){ColumnName = "关键词",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "关键词排名",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "关联创意ID",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "目标URL",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "mUrl",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "目标URL2",TableName = JW_Keyword.TableName},

                        new SqlColumn(){ColumnName = "自动创意升级方式",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "PC出价",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "关键词状态",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "直接修改即可.否定关键词",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "展现机制",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "系统加价比例",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "计划层级关键词系统加价系数",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "搜索推广创意ID",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "出价状态原因",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "父级出价(元)",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "出价(元)",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "出价状态",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "昨日点击数",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "昨日展现数",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "目标URL",TableName = JW_Keyword.TableName},
                        new SqlColumn(){ColumnName = "mUrl",TableName = JW_Keyword.TableName},
                    }
            },
            {
                EDataType.Idea,
                new List<SqlColumn>()
                    {
                    new SqlColumn(){ColumnName = "物理位置ID",TableName = JW_Idea.TableName},
                    new SqlColumn(){ColumnName = "创意标题",TableName = JW_Idea.TableName},
                    new SqlColumn(){ColumnName = "关键词",TableName = JW_Idea.TableName},
                    new SqlColumn(){ColumnName = "关键词排名",TableName = JW_Idea.TableName},
                    new SqlColumn(){ColumnName = "创意描述",TableName = JW_Idea.TableName},
                    new SqlColumn(){ColumnName = "创意可读URL",TableName = JW_Idea.TableName},
                    new SqlColumn(){ColumnName = "mUrl",TableName = JW_Idea.TableName},
                    new SqlColumn(){ColumnName = "目标URL2",TableName = JW_Idea.TableName},
                    new SqlColumn(){ColumnName = "搜索推广单元名称",TableName = JW_Idea.TableName},
                    new SqlColumn(){ColumnName = "搜索推广单元ID",TableName = JW_Idea.TableName},
                    new SqlColumn(){ColumnName = "搜索推广创意ID",TableName = JW_Idea.TableName},
                    new SqlColumn(){ColumnName = "关键词业务ID",TableName = JW_Idea.TableName},
                    new SqlColumn(){ColumnName = "创意ID",TableName = JW_Idea.TableName},
                    new SqlColumn(){ColumnName = "操作状态",TableName = JW_Idea.TableName},
                    new SqlColumn(){ColumnName = "操作状态原因",TableName = JW_Idea.TableName},
                    }
            }
        };
        }
    }
}
