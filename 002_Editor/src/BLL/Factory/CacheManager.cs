using Editor.Domain.Common;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 缓存管理: the account's cached lookups (pictures, online tags, keyword tags) are let go, so
    /// that they are read again from the account's database after it was cleared or replaced.
    /// </summary>
    public static class CacheManager
    {
        public static void ClearCache(DBKey aKey)
        {
            ImageFactory.Clear(aKey);
            OnlineTabsFactory.Clear(aKey);
            TabsFactory.ClearCache(aKey);
        }
    }
}
