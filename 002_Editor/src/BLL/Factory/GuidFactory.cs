using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Editor.Domain.Common;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 索引（UUID）工厂
    ///
    /// Hands out the UUIDs of new records of an account database: each is larger than every one
    /// handed out before for that database, and never below the clock value (milliseconds since
    /// 2000, times 1000), so UUIDs made in a later run do not meet earlier ones.
    /// </summary>
    public static class GuidFactory
    {
        private static readonly DateTime Epoch = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly ConcurrentDictionary<string, GuidItem> Items = new ConcurrentDictionary<string, GuidItem>();

        /// <summary>
        /// 获取新的索引
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long GetGuid(DBKey aKey)
        {
            GuidItem tItem = Items.GetOrAdd(aKey == null ? string.Empty : aKey.ToString(), k => new GuidItem());
            lock (tItem)
            {
                long tClock = (long)(DateTime.UtcNow - Epoch).TotalMilliseconds * 1000;
                tItem.UUID = Math.Max(tItem.UUID + 1, tClock);
                return tItem.UUID;
            }
        }
    }
}
