using Editor.DalInterface.EditorReport;
using Editor.DalSQLite.EditorReport;

namespace Editor.BLL.Factory
{
    public static partial class DalFactory
    {
        public static partial class EditorDB
        {
            /// <summary>
            /// ConvRpt 数据访问
            /// </summary>
            public static readonly IConvRpt ConvRpt = new DConvRpt();
        }
    }
}
