using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;

namespace Editor.BLL.Factory
{
    public static partial class DalFactory
    {
        public static partial class EditorDB
        {
            /// <summary>
            /// Account 数据访问
            /// </summary>
            public static readonly IAccount Account = new DAccount();
        }
    }
}
