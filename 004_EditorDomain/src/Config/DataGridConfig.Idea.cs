using System.Collections.Generic;
using Editor.Domain.SQL.Model;

namespace Editor.Domain.Config
{
    public partial class DataGridConfig
    {
        /// <summary>
        /// The fields of the creative grid's settings; DataGridConfig.cs fills them in the static
        /// constructor, in the same form as Keyword's.
        /// </summary>
        public partial class Idea
        {
            public static List<SqlSort> DefaultSort;
            public static List<SqlColumn> GridShowColumns;
            public static SqlColumn IndexColumn;
            public static List<string> UnionColumns;
            public static List<string> ReportColumns;
        }
    }
}
