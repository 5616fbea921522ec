using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 表格索引工厂
    ///
    /// Keeps, per account and data type, the index of the records the grids show (record UUID to
    /// its parent's UUID). A task adds the records it inserts and deletes the ones it removes; the
    /// changes wait in the factory and reach the index in their order only on Commit, which the
    /// callers make after the database commit.
    /// </summary>
    public class GridIndexFactory
    {
        /// <summary>
        /// 已提交的索引（key=数据库名称）
        /// </summary>
        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<EDataType, ConcurrentDictionary<long, long>>> Indexes
            = new ConcurrentDictionary<string, ConcurrentDictionary<EDataType, ConcurrentDictionary<long, long>>>();

        private class Change
        {
            public bool IsDelete;
            public EDataType Type;
            public long ParentUUID;
            public long UUID;
        }

        private readonly string mKeyName;
        private readonly ConcurrentQueue<Change> mChanges = new ConcurrentQueue<Change>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GridIndexFactory()
            : this(null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GridIndexFactory(DBKey aKey)
        {
            mKeyName = aKey == null ? string.Empty : aKey.ToString();
        }

        /// <summary>
        /// 添加索引
        /// </summary>
        /// <param name="aType">数据类型</param>
        /// <param name="aParentUUID">父级索引</param>
        /// <param name="aUUID">数据索引</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(EDataType aType, long aParentUUID, long aUUID)
        {
            mChanges.Enqueue(new Change { Type = aType, ParentUUID = aParentUUID, UUID = aUUID });
        }

        /// <summary>
        /// 删除索引
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(EDataType aType, long aUUID)
        {
            mChanges.Enqueue(new Change { IsDelete = true, Type = aType, UUID = aUUID });
        }

        /// <summary>
        /// 提交索引修改
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Commit()
        {
            var tAccount = Indexes.GetOrAdd(mKeyName, k => new ConcurrentDictionary<EDataType, ConcurrentDictionary<long, long>>());
            Change tChange;
            while (mChanges.TryDequeue(out tChange))
            {
                var tIndex = tAccount.GetOrAdd(tChange.Type, t => new ConcurrentDictionary<long, long>());
                if (tChange.IsDelete)
                {
                    long tParent;
                    tIndex.TryRemove(tChange.UUID, out tParent);
                }
                else
                {
                    tIndex[tChange.UUID] = tChange.ParentUUID;
                }
            }
        }

        /// <summary>
        /// 某父级下已提交的数据索引
        /// </summary>
        internal static List<long> GetUUIDs(DBKey aKey, EDataType aType, long aParentUUID)
        {
            ConcurrentDictionary<EDataType, ConcurrentDictionary<long, long>> tAccount;
            ConcurrentDictionary<long, long> tIndex;
            if (Indexes.TryGetValue(aKey.ToString(), out tAccount) && tAccount.TryGetValue(aType, out tIndex))
            {
                return tIndex.Where(p => p.Value == aParentUUID).Select(p => p.Key).ToList();
            }
            return new List<long>();
        }

        /// <summary>
        /// 某类型已提交的数据索引个数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetCount(EDataType aType)
        {
            return GetAll(aType).Count;
        }

        /// <summary>
        /// 某类型已提交的数据索引，按 EditorConfig.TaskCount 分批交给 aTask
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetBatch(EDataType aType, System.Action<List<long>> aTask)
        {
            foreach (List<long> tBatch in TaskSplitHelper<long>.SplitCollectionsByPer(GetAll(aType), Editor.Domain.Config.EditorConfig.TaskCount))
            {
                aTask(tBatch);
            }
        }

        private List<long> GetAll(EDataType aType)
        {
            ConcurrentDictionary<EDataType, ConcurrentDictionary<long, long>> tAccount;
            ConcurrentDictionary<long, long> tIndex;
            if (Indexes.TryGetValue(mKeyName, out tAccount) && tAccount.TryGetValue(aType, out tIndex))
            {
                return tIndex.Keys.ToList();
            }
            return new List<long>();
        }
    }
}
