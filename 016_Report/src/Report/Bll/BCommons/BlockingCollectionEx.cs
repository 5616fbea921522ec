/*
 * Extends BlockingCollection with Clear, which discards items one by one until Count reaches zero;
 * a null collection is ignored.
 */
using System.Collections.Concurrent;

namespace Report.Bll.BCommons {
    public static class BlockingCollectionEx {
        public static void Clear<T>(this BlockingCollection<T> blockingCollection) {
            while (blockingCollection != null && blockingCollection.Count > 0) {
                blockingCollection.TryTake(out _);
            }
        }
    }
}
