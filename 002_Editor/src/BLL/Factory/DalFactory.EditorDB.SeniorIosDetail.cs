using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;

namespace Editor.BLL.Factory
{
    public static partial class DalFactory
    {
        public static partial class EditorDB
        {
            /// <summary>
            /// SeniorIosDetail 数据访问
            /// </summary>
            public static readonly ISeniorIosDetail SeniorIosDetail = new DSeniorIosDetail();
        }
    }
}
