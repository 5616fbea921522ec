using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 上传作业：the state its pieces share, declared once as they use it (no piece holds it). The pieces
    /// (UploadWorkHelper.cs, .2–.15) are still out; their entry, task queue and tree-modify recorder are
    /// not written yet.
    /// </summary>
    public partial class UploadWorkHelper
    {
        TaskCommand taskCommand;

        /// <summary>
        /// 上传前检查的结果（要上传的行）
        /// </summary>
        UploadCheckResult checkResult;

        UploadServiceData uploadService;

        /// <summary>
        /// 已处理的条数、已完成的批数
        /// </summary>
        int nicke1RNSH;
        int completedCount;

        /// <summary>
        /// 删除的、排除的、被挡住的计划/单元（键、值都是UUID）：其下的行不上传
        /// </summary>
        ConcurrentDictionary<long, long> deletedUuids = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> excludedUuids = new ConcurrentDictionary<long, long>();
        ConcurrentDictionary<long, long> blockedUuids = new ConcurrentDictionary<long, long>();

        /// <summary>
        /// 上传成功的行：UUID -> 平台的ID
        /// </summary>
        ConcurrentDictionary<long, long> successIds = new ConcurrentDictionary<long, long>();

        /// <summary>
        /// 每种上传数据预编译一次的新增、修改、删除、子行修改命令
        /// </summary>
        Dictionary<EUploadDataType, DbCommand> addCommands = new Dictionary<EUploadDataType, DbCommand>();
        Dictionary<EUploadDataType, DbCommand> updateCommands = new Dictionary<EUploadDataType, DbCommand>();
        Dictionary<EUploadDataType, DbCommand> deleteCommands = new Dictionary<EUploadDataType, DbCommand>();
        Dictionary<EUploadDataType, DbCommand> updateChildCommands = new Dictionary<EUploadDataType, DbCommand>();
    }
}
