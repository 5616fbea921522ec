/*
 * Six labelled modes with implicit values AllSpell 0 through System 5.
 */
using Pro.Common;

namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 拼音类型枚举
    /// </summary>
    public enum ETrackSpellType
    {
        [AttachBinderData("全拼")]
        AllSpell,
        [AttachBinderData("首拼")]
        FirstSpell,
        [AttachBinderData("不拼")]
        NoSpell,
        [AttachBinderData("自定义")]
        Custom,
        /// <summary>
        /// NONE sits after Custom, so it is 4, not 0.
        /// </summary>
        [AttachBinderData("无")]
        NONE,
        [AttachBinderData("系统参数")]
        System

    }
}
