using Pro.Common;

namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 关键词匹配方式
    /// </summary>
    public enum EMatchType
    {
        [AttachBinderData("精确")]
        Exact,

        [AttachBinderData("短语")]
        Phrase,

        [AttachBinderData("广泛")]
        Broad,

        [AttachBinderData("否定")]
        Negative,

        /// <summary>
        /// 未知（未设置或读不出的匹配方式）
        /// </summary>
        EMPT_Unknown = -1,

        // 账户下载的匹配模式（SCAN_FAST、SCAN_AGGREGATION、SMART_ASSIST）
        B = 4,
        E = 5,
        F = 6
    }
}
