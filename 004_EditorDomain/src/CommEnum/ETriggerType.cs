using Pro.Common;

namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 投放方式
    /// </summary>
    public enum ETriggerType
    {
        /// <summary>
        /// 高级精确
        /// </summary>
        [AttachBinderData("高级精确")]
        AdvancedExact,
        /// <summary>
        /// 精确
        /// </summary>
        [AttachBinderData("精确")]
        Exact,
        /// <summary>
        /// 普通短语
        /// </summary>
        [AttachBinderData("普通短语")]
        Phrase,
        /// <summary>
        /// 智能短语
        /// </summary>
        /// <remarks>短语+智投</remarks>
        [AttachBinderData("智能短语")]
        Phrase_intelligence,
        /// <summary>
        /// 广泛
        /// </summary>
        [AttachBinderData("广泛")]
        Broad = 3
    }
}
