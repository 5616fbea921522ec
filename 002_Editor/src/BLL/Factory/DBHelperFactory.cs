using Editor.Domain.Common;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 数据库操作助手工厂
    /// </summary>
    public static partial class DBHelperFactory
    {
        /// <summary>
        /// 取得账户数据库的操作助手 (on the database's shared connection; DBHelper.Connect tells whether it is open)
        /// </summary>
        public static DBHelper Get(DBKey aKey)
        {
            return new DBHelper(aKey);
        }
    }
}
