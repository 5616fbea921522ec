using System.Collections.Concurrent;
using System.Collections.Generic;
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common.Upload
{
    /// <summary>
    /// 上传前检查的结果：每种上传数据、每种标签下要上传的行 (the upload check (UploadCheckData) fills it, the upload
    /// work (UploadWorkHelper) reads it; no file held it: written from its callers)
    /// </summary>
    public class UploadCheckResult
    {
        public ConcurrentDictionary<EUploadDataType, ConcurrentDictionary<ETagType, List<UploadCheckItem>>> Result { get; set; }
            = new ConcurrentDictionary<EUploadDataType, ConcurrentDictionary<ETagType, List<UploadCheckItem>>>();
    }

    /// <summary>
    /// 要上传的一行：它的UUID及其单元、计划的UUID
    /// </summary>
    public class UploadCheckItem
    {
        public long Uuid { get; set; }

        public long GroupUuid { get; set; }

        public long PlanUuid { get; set; }
    }
}
