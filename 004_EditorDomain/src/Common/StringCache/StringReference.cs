using System.Collections.Concurrent;

namespace Editor.Domain.Common.StringCache
{
    /// <summary>
    /// 字符串缓存：相同内容的字符串只保留一个实例（大量导出/上传数据时节省内存）
    /// </summary>
    public class StringReference
    {
        private readonly ConcurrentDictionary<string, string> _Cache = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// 返回与 aValue 内容相同的缓存实例；null 原样返回
        /// </summary>
        public string GetReference(string aValue)
        {
            if (aValue == null)
                return null;
            return _Cache.GetOrAdd(aValue, aValue);
        }
    }
}
