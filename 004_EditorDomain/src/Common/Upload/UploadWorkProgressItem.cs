using Editor.Domain.CommEnum;

namespace Editor.Domain.Common.Upload
{
    /// <summary>
    /// 上传进度：the kind of data a step of the upload reported on and whether it failed (true),
    /// succeeded (false) or was skipped (null), with the failure. No file held it: written from
    /// UploadWorkHelper's progress reports.
    /// </summary>
    public class UploadWorkProgressItem
    {
        public EUploadDataType DataType { get; set; }

        public bool? isError { get; set; }

        public UploadWorkErrorItem ErrorData { get; set; }
    }
}
