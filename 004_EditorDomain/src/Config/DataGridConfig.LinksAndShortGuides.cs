/*
 * Supplies fixed data grid settings for two tables, JW_Links and JW_ShortGuides. The settings are
 * the columns a grid shows, the key column, a default sort, a set of union column names and a set
 * of report column names. Each setting is a public static member, so every reader in the process
 * shares the same list objects, and adding to or clearing one changes it for all later readers.
 * Links fills its members in a static constructor, while ShortGuides uses field initializers;
 * either way the values are in place before a static member of that class is first used. Both
 * column lists qualify each name with its table and agree for their first 27 entries, then differ
 * from the 28th entry onward.
 */
using System.Collections.Generic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.Domain.Config
{
    public partial class DataGridConfig
    {

        public partial class Links
        {

            /// <summary>
            /// Runs once, before any static member of Links is first read, and assigns all five
            /// settings. As a static constructor body it runs after any static field initializers
            /// of the class, so these values replace whatever those initializers set. If it throws,
            /// the runtime raises a TypeInitializationException and Links stays unusable for the
            /// rest of the process.
            /// </summary>
            static Links()
            {
                // Null, not an empty list, so no default ordering is given and a reader has to
                // allow for a missing value rather than iterate it.
                DefaultSort = null;
                // Forty-five columns, each a new SqlColumn tagged with JW_Links.TableName, so
                // every name carries its table. The first 27 names match the start of
                // ShortGuides.GridShowColumns in the same order. After that Links has adword where
                // ShortGuides has jwven_adword, adds jwven_temp_job and the two last display
                // columns, and runs column_36 to column_43 before the two filter columns.
                GridShowColumns = new List<SqlColumn>()
                {
                    new SqlColumn() { ColumnName="id", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_column1", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_column2", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_filter", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_filterDown1", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_filterDown2", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_filterDown3", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_filterDown4", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_priority", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_work1", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_work2", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_order_num", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_mainkeyword", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_keyword", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_other_column", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_filterwork1", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_filterwork2", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_filterwork3", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_filterwork4", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_filterwork5", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_fix_index", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_temp_u", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_workgroup", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_title", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="web_is_comp", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="web_view_type", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="downloadurl", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="adword", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="web_time", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_isdownload", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="sechonogeo", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_isSec", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_temp_job", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_last_displayDate", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="jwven_last_displaynumber", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="column_36", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="column_37", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="column_38", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="column_39", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="column_40", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="column_41", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="column_42", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="column_43", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="filter_start_date", TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName="filter_keyword_error", TableName = JW_Links.TableName }
                };
                // Names the same column and table as the id entry at the head of GridShowColumns
                // but is a distinct object, so a check by reference would not find it in that
                // list; only a comparison by column and table name would match the two.
                IndexColumn = new SqlColumn() { ColumnName = "id", TableName = JW_Links.TableName };

                // Six plain column names without a table, each of which also appears in
                // GridShowColumns. ShortGuides holds the same six in the same order. The trailing
                // comma after downloadurl is allowed by C# and adds no entry.
                UnionColumns = new List<string>()
                {
                    "sechonogeo",
                    "web_is_comp",
                    "jwven_isSec",
                    "jwven_order_num",
                    "jwven_fix_index",
                    "downloadurl",
                };

                // Five strings, none of which appears in GridShowColumns as written. ID differs
                // from the grid column id only by case, so a case-sensitive lookup would not link
                // the two.
                ReportColumns = new List<string>()
                {
                    "link",
                    "ID",
                    "SEARCH",
                    "TITLE",
                    "WORK"
                };
            }
        }

        /// <summary>
        /// Holds the same five settings as Links for the JW_ShortGuides table, but as static field
        /// initializers instead of a static constructor. C# runs these in textual order before the
        /// class is first used; since none of them reads another, that order does not change the
        /// result. The class is not partial, so these initializers are the only place its values
        /// are set before use.
        /// </summary>
        public class ShortGuides
        {
            /// <summary>
            /// Null, as for Links, so no default ordering is supplied. The field is public and not
            /// readonly, so any code can assign it, and every later reader sees that assignment.
            /// </summary>
            public static List<SqlSort> DefaultSort = null;
            /// <summary>
            /// Fifty-one columns tagged with JW_ShortGuides.TableName. After the 27 names shared
            /// with Links come jwven_company_code, jwven_banner and jwven_adword. Then follow
            /// web_time, jwven_isdownload, sechonogeo and jwven_isSec, then jwven_page_type,
            /// jwven_page_param and jwven_isAdmin. Next come column_38 to column_49, and last the
            /// two filter columns that also close the Links list.
            /// </summary>
            public static List<SqlColumn> GridShowColumns = new List<SqlColumn>()
            {
                new SqlColumn() { ColumnName="id", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_column1", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_column2", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_filter", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_filterDown1", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_filterDown2", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_filterDown3", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_filterDown4", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_priority", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_work1", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_work2", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_order_num", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_mainkeyword", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_keyword", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_other_column", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_filterwork1", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_filterwork2", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_filterwork3", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_filterwork4", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_filterwork5", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_fix_index", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_temp_u", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_workgroup", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_title", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="web_is_comp", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="web_view_type", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="downloadurl", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_company_code", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_banner", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_adword", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="web_time", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_isdownload", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="sechonogeo", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_isSec", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_page_type", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_page_param", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="jwven_isAdmin", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="column_38", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="column_39", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="column_40", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="column_41", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="column_42", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="column_43", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="column_44", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="column_45", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="column_46", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="column_47", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="column_48", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="column_49", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="filter_start_date", TableName = JW_ShortGuides.TableName },
                new SqlColumn() { ColumnName="filter_keyword_error", TableName = JW_ShortGuides.TableName }
            };
            /// <summary>
            /// Names the same column and table as the first grid entry but is a separate object,
            /// so, as with Links, matching it against GridShowColumns has to go by names rather
            /// than by reference.
            /// </summary>
            public static SqlColumn IndexColumn = new SqlColumn() { ColumnName = "id", TableName = JW_ShortGuides.TableName };

            /// <summary>
            /// Same six names and order as Links.UnionColumns but a separate list, so adding to or
            /// removing from one leaves the other as it is.
            /// </summary>
            public static List<string> UnionColumns = new List<string>()
            {
                "sechonogeo",
                "web_is_comp",
                "jwven_isSec",
                "jwven_order_num",
                "jwven_fix_index",
                "downloadurl",
            };

            /// <summary>
            /// Identical in content to Links.ReportColumns yet held as its own list. ID again
            /// differs from the grid column id only by case.
            /// </summary>
            public static List<string> ReportColumns = new List<string>()
            {
                "link",
                "ID",
                "SEARCH",
                "TITLE",
                "WORK"
            };
        }
    }
}
