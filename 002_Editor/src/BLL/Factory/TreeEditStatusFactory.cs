using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 树节点编辑状态工厂
    ///
    /// An edit task adds the parent (plan or group) of every record it changes; Commit, called
    /// only after the database commit, records those parents as edited for the account, by data
    /// type, so the tree marks them. Until Commit nothing is recorded, so a rolled back task leaves
    /// the tree as it was.
    /// </summary>
    public class TreeEditStatusFactory
    {
        /// <summary>
        /// 已提交的编辑状态（key=数据库名称）
        /// </summary>
        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<EDataType, ConcurrentDictionary<long, byte>>> Committed
            = new ConcurrentDictionary<string, ConcurrentDictionary<EDataType, ConcurrentDictionary<long, byte>>>();

        private readonly string mKeyName;
        private readonly ConcurrentDictionary<EDataType, ConcurrentDictionary<long, byte>> mPending
            = new ConcurrentDictionary<EDataType, ConcurrentDictionary<long, byte>>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeEditStatusFactory()
            : this(null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeEditStatusFactory(DBKey aKey)
        {
            mKeyName = aKey == null ? string.Empty : aKey.ToString();
        }

        /// <summary>
        /// 记录一个子数据有修改的父节点
        /// </summary>
        /// <param name="aType">被修改数据的类型</param>
        /// <param name="aParentUUID">父节点索引</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(EDataType aType, long aParentUUID)
        {
            mPending.GetOrAdd(aType, t => new ConcurrentDictionary<long, byte>())[aParentUUID] = 0;
        }

        /// <summary>
        /// 提交：把记录的父节点登记为已编辑
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Commit()
        {
            var tAccount = Committed.GetOrAdd(mKeyName, k => new ConcurrentDictionary<EDataType, ConcurrentDictionary<long, byte>>());
            foreach (var tPair in mPending)
            {
                var tParents = tAccount.GetOrAdd(tPair.Key, t => new ConcurrentDictionary<long, byte>());
                foreach (long tUUID in tPair.Value.Keys)
                {
                    tParents[tUUID] = 0;
                }
            }
            mPending.Clear();
            foreach (var tPair in mPendingRecords)
            {
                CommittedRecords[mKeyName + "," + tPair.Key] = tPair.Value;
            }
            mPendingRecords.Clear();
        }

        /// <summary>
        /// 已登记为已编辑的父节点
        /// </summary>
        internal static List<long> GetEditedParents(DBKey aKey, EDataType aType)
        {
            ConcurrentDictionary<EDataType, ConcurrentDictionary<long, byte>> tAccount;
            ConcurrentDictionary<long, byte> tParents;
            if (Committed.TryGetValue(aKey.ToString(), out tAccount) && tAccount.TryGetValue(aType, out tParents))
            {
                return tParents.Keys.ToList();
            }
            return new List<long>();
        }

        /// <summary>
        /// 已提交的记录编辑状态（key=数据库名称,表名,记录索引）
        /// </summary>
        private static readonly ConcurrentDictionary<string, EEditStatus> CommittedRecords = new ConcurrentDictionary<string, EEditStatus>();

        private readonly ConcurrentDictionary<string, EEditStatus> mPendingRecords = new ConcurrentDictionary<string, EEditStatus>();

        /// <summary>
        /// 记录一条数据的编辑状态 (BGuides.PauseDefaultTrack): kept until Commit, as the parents are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateEditStatus(EEditStatus aStatus, string aTableName, string aUUID, uint aType, DBHelper aHelper)
        {
            mPendingRecords[aTableName + "," + aUUID] = aStatus;
            return true;
        }
    }
}
