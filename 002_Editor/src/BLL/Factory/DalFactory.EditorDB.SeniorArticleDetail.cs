using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;

namespace Editor.BLL.Factory
{
    public static partial class DalFactory
    {
        public static partial class EditorDB
        {
            /// <summary>
            /// SeniorArticleDetail 数据访问
            /// </summary>
            public static readonly ISeniorArticleDetail SeniorArticleDetail = new DSeniorArticleDetail();
        }
    }
}
