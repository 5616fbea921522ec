/*
 * Defines fixed grid settings for three record kinds: short sublinks, lists and operations. Each
 * one is a set of static members, shared by every caller, that names the columns to show and the
 * index column. Each column is a SqlColumn paired with its table's name constant. PCShortSublinks
 * and Lists also give a null default sort and two ordered name lists, UnionColumns and
 * ReportColumns. PCShortSublinks fills its values in a static constructor, while Lists and
 * Operation use field initializers. In both cases the values exist before any static member is
 * first read. No method here changes them afterwards.
 */
using System.Collections.Generic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.Domain.Config
{
    public partial class DataGridConfig
    {
    

        public partial class PCShortSublinks
        {
            /// <summary>
            /// The runtime runs this static constructor once, before the first access to any static
            /// member of PCShortSublinks. Every assignment below therefore takes effect before a
            /// caller can read these settings. It sets the same five settings that Lists sets
            /// through field initializers.
            /// </summary>
            static PCShortSublinks()
            {
                // Set explicitly to null, not to an empty list, so a reader gets no sort list at
                // all for this record kind.
                DefaultSort = null;

                // 35 columns, each tagged with JW_PCShortSublinks.TableName. Column names are
                // stored exactly as written, including the mixed casing of entries such as
                // "responsibleWords" and "alias". Renaming one here changes the string every
                // reader receives. The list is one shared instance, so changing its contents at
                // runtime affects every later reader.
                GridShowColumns = new List<SqlColumn>
                {

                    new SqlColumn{ ColumnName  = "Id", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "Url", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "SiteUrl", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "Title", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "HtmlContent", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "MainTitle", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "Keyword", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "Description", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "RecommendWords", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "Status", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "StatusMsg", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "FullSubPath", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "ReleaseTime", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "ReleaseUser", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "CreateTime", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "ModifyTime", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "ModifyContent", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "OperateUser", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "OperateGroup", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "responsibleWords", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "positionPreviewUrl", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "filterHtmlConnect", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "responsibleUser", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "articleSource", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "LongTdk", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "siteTemplateAlias", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "HistoryRecord", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "LastValueFields", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "filterUrlPortLink", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "WholeWord", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "GroupId", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "extendLv1", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "Batch", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "HistoryRecordForEncode", TableName = JW_PCShortSublinks.TableName },
                    new SqlColumn{ ColumnName  = "alias", TableName = JW_PCShortSublinks.TableName }
                };
                // Names the same "Id" column as the first grid entry, but as a separate SqlColumn
                // object. Changing one does not change the other.
                IndexColumn = new SqlColumn{ ColumnName  = "Id", TableName = JW_PCShortSublinks.TableName };
                // Six column names in a fixed order: "Id" first, then the five ReportColumns names
                // in the same order. For example, ReportColumns with "Id" in front gives exactly
                // this list.
                UnionColumns= new List<string>
                {
                    "Id", 
                    "GroupId",
                    "SiteUrl", 
                    "ReleaseUser", 
                    "Title", 
                    "ReleaseTime" 
                };
                // The same names as UnionColumns without "Id": GroupId, SiteUrl, ReleaseUser,
                // Title, ReleaseTime. If these two lists should keep matching, they must be edited
                // together.
                ReportColumns
             = new List<string>
             {
                 "GroupId",
                 "SiteUrl",
                 "ReleaseUser",
                 "Title",
                 "ReleaseTime"

             };
            }
        }
        /// <summary>
        /// Holds the list grid settings as static field initializers. The fields are set in the
        /// order they are written when the type is first used. Unlike the two partial classes here,
        /// Lists is not partial.
        /// </summary>
        public class Lists
        {
            /// <summary>
            /// Null rather than an empty list, as for PCShortSublinks.
            /// </summary>
            public static List<SqlSort> DefaultSort = null;
       
            /// <summary>
            /// 45 columns, each tagged with JW_Lists.TableName. It shares most names with
            /// PCShortSublinks and adds ten more: PageId, responsibleColumn, keyWordsType,
            /// positionUrgingUrl, ColumnInclusionSegment, backLinkVoucher, filterHtmlQuestion,
            /// localHeaderButton, filterHtmlBreakUrl and filterRegularAlias. The order here is not
            /// the same as in the PCShortSublinks list; for instance, LongTdk comes right after
            /// PageId. Because the field is public and static, every caller shares this single list
            /// object.
            /// </summary>
            public static List<SqlColumn> GridShowColumns = new List<SqlColumn>
            {

                new SqlColumn{ ColumnName  = "Id", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "Url", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "SiteUrl", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "Title", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "HtmlContent", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "MainTitle", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "Keyword", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "Description", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "RecommendWords", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "Status", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "StatusMsg", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "FullSubPath", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "PageId", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "LongTdk", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "ReleaseTime", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "ReleaseUser", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "CreateTime", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "ModifyTime", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "ModifyContent", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "OperateUser", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "OperateGroup", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "responsibleWords", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "responsibleColumn", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "keyWordsType", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "positionPreviewUrl", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "positionUrgingUrl", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "ColumnInclusionSegment", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "filterHtmlConnect", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "backLinkVoucher", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "responsibleUser", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "filterHtmlQuestion", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "articleSource", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "siteTemplateAlias", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "HistoryRecord", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "LastValueFields", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "localHeaderButton", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "filterUrlPortLink", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "filterHtmlBreakUrl", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "filterRegularAlias", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "WholeWord", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "GroupId", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "extendLv1", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "Batch", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "HistoryRecordForEncode", TableName = JW_Lists.TableName },
                new SqlColumn{ ColumnName  = "alias", TableName = JW_Lists.TableName }
            };
            /// <summary>
            /// A separate SqlColumn from the "Id" entry in GridShowColumns, though it has the same
            /// column and table names.
            /// </summary>
            public static SqlColumn IndexColumn = new SqlColumn{ ColumnName  = "Id", TableName = JW_Lists.TableName };

            /// <summary>
            /// Has the same six names in the same order as PCShortSublinks.UnionColumns, with "Id"
            /// first, but these are two separate list objects.
            /// </summary>
            public static List<string> UnionColumns= new List<string>
            {
                "Id", 
                "GroupId",
                "SiteUrl", 
                "ReleaseUser", 
                "Title", 
                "ReleaseTime" 
            };
        
            /// <summary>
            /// Matches UnionColumns with "Id" removed, in the same order. Changing one list does
            /// not update the other.
            /// </summary>
            public static List<string> ReportColumns
         = new List<string>
         {
             "GroupId",
             "SiteUrl",
             "ReleaseUser",
             "Title",
             "ReleaseTime"

         };
        }
        public partial class Operation
        {
            /// <summary>
            /// Null for operations too, so there is no sort list for this kind either.
            /// </summary>
            public static List<SqlSort> DefaultSort = null;
       
            /// <summary>
            /// Nine columns, all tagged with JW_Operation.TableName. One entry has the column name
            /// "TableName". That is only a string value in the ColumnName property and does not
            /// take part in the TableName property set beside it.
            /// </summary>
            public static List<SqlColumn> GridShowColumns = new List<SqlColumn>
            {

                new SqlColumn{ ColumnName  = "Id", TableName = JW_Operation.TableName },
                new SqlColumn{ ColumnName  = "UserName", TableName = JW_Operation.TableName },
                new SqlColumn{ ColumnName  = "GroupName", TableName = JW_Operation.TableName },
                new SqlColumn{ ColumnName  = "TableName", TableName = JW_Operation.TableName },
                new SqlColumn{ ColumnName  = "OperateType", TableName = JW_Operation.TableName },
                new SqlColumn{ ColumnName  = "Content", TableName = JW_Operation.TableName },
                new SqlColumn{ ColumnName  = "CreateTime", TableName = JW_Operation.TableName },
                new SqlColumn{ ColumnName  = "Address", TableName = JW_Operation.TableName },
                new SqlColumn{ ColumnName  = "Referenced", TableName = JW_Operation.TableName }

            };
            /// <summary>
            /// Operation sets only DefaultSort, GridShowColumns and this index column. It gives no
            /// UnionColumns or ReportColumns, unlike the other two record kinds.
            /// </summary>
            public static SqlColumn IndexColumn = new SqlColumn{ ColumnName  = "Id", TableName = JW_Operation.TableName };
        }
    }
}
