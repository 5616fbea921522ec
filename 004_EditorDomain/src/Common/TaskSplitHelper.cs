using System;
using System.Collections.Generic;
using System.Linq;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 任务拆分：splits a collection into the pieces that parallel or batched work handles one at
    /// a time. The order of the items is kept; an empty or null collection gives no pieces.
    /// </summary>
    public static class TaskSplitHelper<T>
    {
        /// <summary>
        /// 按每份条数拆分：pieces of aPer items (the last may be shorter)
        /// </summary>
        public static List<List<T>> SplitCollectionsByPer(IEnumerable<T> aSource, int aPer)
        {
            List<List<T>> result = new List<List<T>>();
            if (aSource == null)
                return result;
            if (aPer < 1)
                aPer = 1;
            List<T> piece = null;
            foreach (T item in aSource)
            {
                if (piece == null || piece.Count >= aPer)
                {
                    piece = new List<T>(aPer);
                    result.Add(piece);
                }
                piece.Add(item);
            }
            return result;
        }

        /// <summary>
        /// 按长度拆分：pieces of aLength items
        /// </summary>
        public static List<List<T>> SplitCollectionsByLength(IEnumerable<T> aSource, int aLength)
        {
            return SplitCollectionsByPer(aSource, aLength);
        }

        /// <summary>
        /// 按每个任务的大小（ETS）拆分：pieces of aEachTaskSize items
        /// </summary>
        public static List<List<T>> SplitCollectionsByETS(IEnumerable<T> aSource, int aEachTaskSize)
        {
            return SplitCollectionsByPer(aSource, aEachTaskSize);
        }

        /// <summary>
        /// 按组数拆分：aGroupCount pieces of near-equal size (fewer when there are fewer items)
        /// </summary>
        public static List<List<T>> SplitCollectionsByGroup(IEnumerable<T> aSource, int aGroupCount)
        {
            if (aSource == null)
                return new List<List<T>>();
            List<T> items = aSource.ToList();
            if (aGroupCount < 1)
                aGroupCount = 1;
            int per = (int)Math.Ceiling(items.Count / (double)aGroupCount);
            return SplitCollectionsByPer(items, Math.Max(per, 1));
        }
    }

    /// <summary>
    /// ToBatch: the per-count split of TaskSplitHelper as an extension, as the entity pieces call
    /// it on their id lists (list.ToBatch(10)).
    /// </summary>
    public static class TaskSplitExtensions
    {
        public static List<List<T>> ToBatch<T>(this IEnumerable<T> aSource, int aPer)
        {
            return TaskSplitHelper<T>.SplitCollectionsByPer(aSource, aPer);
        }
    }
}
