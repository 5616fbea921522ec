using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;

namespace Editor.BLL.Factory
{
    public static partial class DalFactory
    {
        public static partial class EditorDB
        {
            /// <summary>
            /// GuidesRpt 数据访问
            /// </summary>
            public static readonly IGuidesRpt GuidesRpt = new DGuidesRpt();
        }
    }
}
