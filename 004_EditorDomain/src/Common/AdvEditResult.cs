using Editor.Domain.CommEnum;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 批量编辑结果
    /// </summary>
    public class AdvEditResult
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// 成功条数（字段：调用方以 ref 原子递增）
        /// </summary>
        public int SuccessCount;

        /// <summary>
        /// 总条数
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 编辑后的新值
        /// </summary>
        public string NewValue { get; set; }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 失败原因
        /// </summary>
        public EFeedBack EditFeedback { get; set; }

        /// <summary>
        /// 失败条数
        /// </summary>
        public int FailCount;

        /// <summary>
        /// 是否已取消 (BSeniorHotspotGuide.CopyBatchUpdate's batch edits)
        /// </summary>
        public bool IsCancel { get; set; }
    }
}
