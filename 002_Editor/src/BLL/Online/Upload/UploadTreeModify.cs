using System.Collections.Concurrent;
using Editor.Domain.CommEnum;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 树节点修改记录: the plans and groups whose nodes an upload changed (a group changed or
    /// deleted under its plan, the kinds of rows changed under a group). No file held it: written
    /// from its callers in UploadWorkHelper.
    /// </summary>
    public class UploadTreeModify
    {
        /// <summary>
        /// 修改的单元: group UUID -> plan UUID
        /// </summary>
        public ConcurrentDictionary<long, long> GroupModify { get; } = new ConcurrentDictionary<long, long>();

        /// <summary>
        /// 删除的单元: group UUID -> plan UUID
        /// </summary>
        public ConcurrentDictionary<long, long> GroupDelete { get; } = new ConcurrentDictionary<long, long>();

        /// <summary>
        /// 单元下修改的数据类型: group UUID -> the kinds of rows changed under it
        /// </summary>
        public ConcurrentDictionary<long, ConcurrentDictionary<EDataType, bool>> ChildModify { get; } = new ConcurrentDictionary<long, ConcurrentDictionary<EDataType, bool>>();

        public void SetGroupModify(long aUuid, long aPlanUuid)
        {
            GroupModify[aUuid] = aPlanUuid;
        }

        public void SetGroupDelete(long aUuid, long aPlanUuid)
        {
            GroupDelete[aUuid] = aPlanUuid;
        }

        public void SetChildModify(EDataType aType, long aGroupUuid)
        {
            ChildModify.GetOrAdd(aGroupUuid, k => new ConcurrentDictionary<EDataType, bool>())[aType] = true;
        }
    }
}
