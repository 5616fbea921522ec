namespace Editor.BLL.Common
{
    /// <summary>
    /// 复制结果 (BSeniorHotspotGuide.CopyBatchUpdate's RunToCopySeniorHotspotGuide): the rows copied (-1 on an error, with
    /// its message), whether the task was cancelled.
    /// </summary>
    public class AdvCopyResult
    {
        public bool Result { get; set; } = true;

        public int SuccessCount { get; set; }

        public bool IsCancel { get; set; }

        public string Message { get; set; }
    }
}
