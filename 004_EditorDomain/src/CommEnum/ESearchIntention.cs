/*
 * Off/on switch: close is 0, open is 1, each with a label.
 */
using Pro.Common;

namespace Editor.Domain.CommEnum
{
    public enum ESearchIntention
    {
        [AttachBinderData("关闭")]
        close,
        [AttachBinderData("打开")]
        open
    }
}
