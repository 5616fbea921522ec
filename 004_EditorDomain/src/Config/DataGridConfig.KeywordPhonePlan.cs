/*
 * Holds the fixed grid, lookup, conflict-result and report column settings for three tables, each
 * kept as public static fields on a class nested in DataGridConfig. Keyword fills its values in a
 * static constructor, Phone uses field initializers, and Plan declares the same five fields but
 * here gives only DefaultSort a value (null). In every configured list the table's ID column comes
 * first, matching the class notes that the first column must be sorted and unique because it
 * identifies each grid row. No default sort is configured for any of the three. The lists are
 * mutable and shared, so a change made through one caller is seen by every other caller. Phone
 * shows 15 grid columns, 6 conflict-result columns and 5 report items.
 */
using Editor.Domain.SQL.Model;
using System.Collections.Generic;


namespace Editor.Domain.Config
{
    /// <summary>
    /// 描 述：数据表格的配置定义。
    /// </summary>
    public partial class DataGridConfig
    {
        /// <summary>
        /// 定义每个表的配置结构，注：
        /// 1.需要保证查询结果是按照第一列进行排序的（升序或降序）；
        /// 2.第一列查询出来又是作为查询结果表格的行标识的关键字段，所以需要保证内容不能有重复；
        /// </summary>
        public partial class Keyword
        {
            /// <summary>
            /// The runtime runs this static constructor once, before the first access to any static
            /// member of Keyword, so all five settings are filled before any caller reads them.
            /// GridShowColumns gets 43 columns, each paired with the JW_Keyword table name.
            /// ReportColumns lists 42 names: the same columns minus ENName, with JWBH moved to
            /// third place. UnionColumns has 9 names, and index 0 is the ID column that is always
            /// shown to locate the row. IndexColumn repeats that ID column so a single record can
            /// be found, which keeps it consistent with the first grid column.
            /// </summary>
            static Keyword()
            {
                // 默认排序的列的配置项集合
                DefaultSort = null;

                // 显示指定的数据库表中的指定列的配置项集合
                GridShowColumns = new List<SqlColumn>() {
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_ID,       TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Name,     TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_ENName,   TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Sex,      TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Age,      TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_JWBH,     TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_IDCard,   TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Nation,   TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Birthday, TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Zodiac,   TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Address,  TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Comment,  TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Russia,   TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_China,    TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Head,     TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Neck,     TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Chest,    TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Abdomen,  TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Limbs,    TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Picture1, TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Picture2, TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Picture3, TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Picture4, TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_Picture5, TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_North15,  TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_North16,  TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_North17,  TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_North18,  TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_South15,  TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_South16,  TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_South17,  TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_South18,  TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_YSSJ1,    TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_YSSJ2,    TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_YSSJ3,    TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_YSSJ4,    TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_LYSJ1,    TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_LYSJ2,    TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_LYSJ3,    TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_LYSJ4,    TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_StateA,   TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_StateB,   TableName = EditorDB.JW_Keyword.TableName },
                    new SqlColumn(){ ColumnName = EditorDB.JW_Keyword.Keyword_StateC,   TableName = EditorDB.JW_Keyword.TableName } };

                // 用于显示查看的定义时，查找某条信息的定位列，一般是第一列
                IndexColumn = new SqlColumn() { ColumnName = EditorDB.JW_Keyword.Keyword_ID, TableName = EditorDB.JW_Keyword.TableName };

                // 描述：冲突问题结果中显示的列名定义,角标为0的列是第一列固定显示的行定位列，其余是勾选显示的列定义
                UnionColumns = new List<string>()
                { EditorDB.JW_Keyword.Keyword_ID, EditorDB.JW_Keyword.Keyword_JWBH, EditorDB.JW_Keyword.Keyword_IDCard,
                    EditorDB.JW_Keyword.Keyword_Picture1, EditorDB.JW_Keyword.Keyword_Picture2,EditorDB.JW_Keyword.Keyword_Nation, EditorDB.JW_Keyword.Keyword_StateA,
                    EditorDB.JW_Keyword.Keyword_Comment, EditorDB.JW_Keyword.Keyword_Picture5 };

                // 描述：报告单中的所有项目内容定义
                ReportColumns = new List<string>()
                {EditorDB.JW_Keyword.Keyword_ID, EditorDB.JW_Keyword.Keyword_Name, EditorDB.JW_Keyword.Keyword_JWBH, EditorDB.JW_Keyword.Keyword_Sex, EditorDB.JW_Keyword.Keyword_Age,
                 EditorDB.JW_Keyword.Keyword_Birthday, EditorDB.JW_Keyword.Keyword_IDCard, EditorDB.JW_Keyword.Keyword_Zodiac, EditorDB.JW_Keyword.Keyword_Nation, EditorDB.JW_Keyword.Keyword_Address,
                 EditorDB.JW_Keyword.Keyword_Comment, EditorDB.JW_Keyword.Keyword_Russia, EditorDB.JW_Keyword.Keyword_China, EditorDB.JW_Keyword.Keyword_Head, EditorDB.JW_Keyword.Keyword_Neck,
                 EditorDB.JW_Keyword.Keyword_Chest, EditorDB.JW_Keyword.Keyword_Abdomen, EditorDB.JW_Keyword.Keyword_Limbs, EditorDB.JW_Keyword.Keyword_Picture1, EditorDB.JW_Keyword.Keyword_Picture2,
                 EditorDB.JW_Keyword.Keyword_Picture3, EditorDB.JW_Keyword.Keyword_Picture4, EditorDB.JW_Keyword.Keyword_Picture5, EditorDB.JW_Keyword.Keyword_North15, EditorDB.JW_Keyword.Keyword_North16,
                 EditorDB.JW_Keyword.Keyword_North17, EditorDB.JW_Keyword.Keyword_North18, EditorDB.JW_Keyword.Keyword_South15, EditorDB.JW_Keyword.Keyword_South16, EditorDB.JW_Keyword.Keyword_South17,
                 EditorDB.JW_Keyword.Keyword_South18, EditorDB.JW_Keyword.Keyword_YSSJ1, EditorDB.JW_Keyword.Keyword_YSSJ2, EditorDB.JW_Keyword.Keyword_YSSJ3, EditorDB.JW_Keyword.Keyword_YSSJ4,
                 EditorDB.JW_Keyword.Keyword_LYSJ1, EditorDB.JW_Keyword.Keyword_LYSJ2, EditorDB.JW_Keyword.Keyword_LYSJ3, EditorDB.JW_Keyword.Keyword_LYSJ4, EditorDB.JW_Keyword.Keyword_StateA,
                 EditorDB.JW_Keyword.Keyword_StateB, EditorDB.JW_Keyword.Keyword_StateC };
            }
        }
        /// <summary>
        /// 定义每个表的配置结构，注：
        /// 1.需要保证查询结果是按照第一列进行排序的（升序或降序）；
        /// 2.第一列查询出来又是作为查询结果表格的行标识的关键字段，所以需要保证内容不能有重复；
        /// </summary>
        public class Phone
        {
            /// <summary>
            /// 默认排序的列的配置项集合
            /// </summary>
            public static List<SqlSort> DefaultSort = null;

            /// <summary>
            /// 显示指定的数据库表中的指定列的配置项集合
            /// </summary>
            public static List<SqlColumn> GridShowColumns = new List<SqlColumn>() {
                new SqlColumn(){ ColumnName = EditorDB.JW_Phone.Phone_ID,         TableName = EditorDB.JW_Phone.TableName },
                new SqlColumn(){ ColumnName = EditorDB.JW_Phone.Phone_Name,       TableName = EditorDB.JW_Phone.TableName },
                new SqlColumn(){ ColumnName = EditorDB.JW_Phone.Phone_ENName,     TableName = EditorDB.JW_Phone.TableName },
                new SqlColumn(){ ColumnName = EditorDB.JW_Phone.Phone_Sex,        TableName = EditorDB.JW_Phone.TableName },
                new SqlColumn(){ ColumnName = EditorDB.JW_Phone.Phone_Age,        TableName = EditorDB.JW_Phone.TableName },
                new SqlColumn(){ ColumnName = EditorDB.JW_Phone.Phone_JWBH,       TableName = EditorDB.JW_Phone.TableName },
                new SqlColumn(){ ColumnName = EditorDB.JW_Phone.Phone_IDCard,     TableName = EditorDB.JW_Phone.TableName },
                new SqlColumn(){ ColumnName = EditorDB.JW_Phone.Phone_Nation,     TableName = EditorDB.JW_Phone.TableName },
                new SqlColumn(){ ColumnName = EditorDB.JW_Phone.Phone_Birthday,   TableName = EditorDB.JW_Phone.TableName },
                new SqlColumn(){ ColumnName = EditorDB.JW_Phone.Phone_Zodiac,     TableName = EditorDB.JW_Phone.TableName },
                new SqlColumn(){ ColumnName = EditorDB.JW_Phone.Phone_Address,    TableName = EditorDB.JW_Phone.TableName },
                new SqlColumn(){ ColumnName = EditorDB.JW_Phone.Phone_Service,    TableName = EditorDB.JW_Phone.TableName },
                new SqlColumn(){ ColumnName = EditorDB.JW_Phone.Phone_PTState,    TableName = EditorDB.JW_Phone.TableName },
                new SqlColumn(){ ColumnName = EditorDB.JW_Phone.Phone_ZTState,    TableName = EditorDB.JW_Phone.TableName },
                new SqlColumn(){ ColumnName = EditorDB.JW_Phone.Phone_Comment,    TableName = EditorDB.JW_Phone.TableName }};

            /// <summary>
            /// 用于显示查看的定义时，查找某条信息的定位列，一般是第一列
            /// </summary>
            public static SqlColumn IndexColumn = new SqlColumn() { ColumnName = EditorDB.JW_Phone.Phone_ID, TableName = EditorDB.JW_Phone.TableName };

            /// <summary>
            /// 描述：冲突问题结果中显示的列名定义,角标为0的列是第一列固定显示的行定位列，其余是勾选显示的列定义
            /// </summary>
            public static List<string> UnionColumns = new List<string>()
            { EditorDB.JW_Phone.Phone_ID, EditorDB.JW_Phone.Phone_JWBH,EditorDB.JW_Phone.Phone_IDCard,
                EditorDB.JW_Phone.Phone_Nation, EditorDB.JW_Phone.Phone_ZTState,EditorDB.JW_Phone.Phone_Comment};

            /// <summary>
            /// 描述：报告单中的所有项目内容定义
            /// </summary>
            public static List<string> ReportColumns = new List<string>()
                {EditorDB.JW_Phone.Phone_ID, EditorDB.JW_Phone.Phone_Name, EditorDB.JW_Phone.Phone_JWBH, EditorDB.JW_Phone.Phone_Sex, EditorDB.JW_Phone.Phone_Age };

        }
        /// <summary>
        /// 定义每个表的配置结构，注：
        /// 1.需要保证查询结果是按照第一列进行排序的（升序或降序）；
        /// 2.第一列查询出来又是作为查询结果表格的行标识的关键字段，所以需要保证内容不能有重复；
        /// </summary>
        public partial class Plan
        {
            /// <summary>
            /// 默认排序的列的配置项集合
            /// </summary>
            public static List<SqlSort> DefaultSort = null;

            /// <summary>
            /// 显示指定的数据库表中的指定列的配置项集合
            /// </summary>
            public static List<SqlColumn> GridShowColumns;

            /// <summary>
            /// 用于显示查看的定义时，查找某条信息的定位列，一般是第一列
            /// </summary>
            public static SqlColumn IndexColumn;

            /// <summary>
            /// 描述：冲突问题结果中显示的列名定义,角标为0的列是第一列固定显示的行定位列，其余是勾选显示的列定义
            /// </summary>
            public static List<string> UnionColumns;

            /// <summary>
            /// 描述：报告单中的所有项目内容定义
            /// </summary>
            public static List<string> ReportColumns;

        }

    }
}
