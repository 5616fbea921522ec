using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 树节点工厂
    ///
    /// Collects the node operations of a task on the account tree (add a plan or group node,
    /// remove one, rename it, change its pause state) as the models of TreeQueryHandleModel.cs;
    /// Commit, made after the database commit, hands them in their order to the account's tree
    /// queue, from which the tree takes them.
    /// </summary>
    public class TreeNodeFactory
    {
        /// <summary>
        /// 已提交、等待树处理的节点操作（key=数据库名称）
        /// </summary>
        private static readonly ConcurrentDictionary<string, ConcurrentQueue<object>> Committed = new ConcurrentDictionary<string, ConcurrentQueue<object>>();

        private readonly string mKeyName;
        private readonly ConcurrentQueue<object> mOperations = new ConcurrentQueue<object>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeNodeFactory()
            : this(null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeNodeFactory(DBKey aKey)
        {
            mKeyName = aKey == null ? string.Empty : aKey.ToString();
        }

        /// <summary>
        /// 添加节点
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(EDataType aType, long aParentIndex, long aUUID, long aID, string aName, EPause aPause)
        {
            mOperations.Enqueue(new TreeFactoryAddModel { ItemType = aType, ParentIndex = aParentIndex, UUID = aUUID, ID = aID, Name = aName, Pause = aPause });
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(long aIndex)
        {
            mOperations.Enqueue(aIndex);
        }

        /// <summary>
        /// 修改节点名
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateName(long aIndex, string aName)
        {
            mOperations.Enqueue(new TreeUpdateNameModel { Index = aIndex, Name = aName });
        }

        /// <summary>
        /// 修改节点状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdatePause(long aIndex, EPause aPause)
        {
            mOperations.Enqueue(new TreeUpdatePauseModel { Index = aIndex, Pause = aPause });
        }

        /// <summary>
        /// 提交节点操作
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Commit()
        {
            var tQueue = Committed.GetOrAdd(mKeyName, k => new ConcurrentQueue<object>());
            object tOperation;
            while (mOperations.TryDequeue(out tOperation))
            {
                tQueue.Enqueue(tOperation);
            }
        }

        /// <summary>
        /// 取出账户已提交的节点操作
        /// </summary>
        internal static List<object> TakeCommitted(DBKey aKey)
        {
            var tResult = new List<object>();
            ConcurrentQueue<object> tQueue;
            object tOperation;
            if (Committed.TryGetValue(aKey.ToString(), out tQueue))
            {
                while (tQueue.TryDequeue(out tOperation))
                {
                    tResult.Add(tOperation);
                }
            }
            return tResult;
        }
    }
}
