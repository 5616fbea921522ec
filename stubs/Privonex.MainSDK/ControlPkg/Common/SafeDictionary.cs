// Stand-in for Privonex.MainSDK.ControlPkg.Common.SafeDictionary (the main SDK's thread-safe
// dictionary): a dictionary whose reads and writes are taken under one lock.
using System.Collections.Generic;

namespace Privonex.MainSDK.ControlPkg.Common
{
    public class SafeDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> _items = new Dictionary<TKey, TValue>();

        public TValue this[TKey key]
        {
            get { lock (_items) { return _items[key]; } }
            set { lock (_items) { _items[key] = value; } }
        }

        public bool ContainsKey(TKey key)
        {
            lock (_items) { return _items.ContainsKey(key); }
        }
    }
}
