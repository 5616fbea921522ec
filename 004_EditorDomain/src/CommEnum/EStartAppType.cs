/*
 * Five unlabelled members with implicit values Default 0 through IndirectPlatform 4.
 */
using Pro.Common;

namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// app投放方式
    /// </summary>
    public enum EStartAppType
    {
        Default,
        Parameter,
        Popup,
        NoParameter,
        IndirectPlatform
    }
}
