using Editor.Domain.CommEnum;

namespace Editor.Domain.Common.Upload
{
    /// <summary>
    /// 上传前检查的进度项（随 TaskCommand.ReportValue 报告）：一行通过（isError false）、一行有错（isError true，
    /// ErrorData 为其错误）或一行因上层有错而跳过（isError null）
    /// </summary>
    public class UploadCheckProgressItem
    {
        public EUploadDataType DataType { get; set; }

        public bool? isError { get; set; }

        public UploadCheckErrorItem ErrorData { get; set; }
    }
}
