namespace Editor.Domain.Error
{
    /// <summary>
    /// 校验代码: the validation codes that the batch workers read from a row's LocalStatus
    /// (BMobileShortSublinks.SublinkTaskState drops a row's stale URL-tracking entry by it). The first commit holds
    /// neither the class nor its numbers; the code is numbered after ErrorCode's (9902001 on).
    /// </summary>
    public sealed class EnumValidation
    {
        /// <summary>网址跟踪 (column "URL")</summary>
        public static readonly EnumValidation URL_Tracking = new EnumValidation(9902026);

        private EnumValidation(long aValue)
        {
            PublicValue = aValue;
        }

        /// <summary>the code as LocalStatusModel.ErrorCode holds it</summary>
        public long? PublicValue { get; }
    }
}
