/*
 * Sort orders by creation time or popularity, descending or ascending, with implicit values 0 to
 * 3.
 */
using Pro.Common;

namespace Editor.Domain.CommEnum
{
    public enum ETempImageOrder
    {
        [AttachBinderData("创建时间降序")]
        AddTimeDesc,

        [AttachBinderData("创建时间升序")]
        AddTimeAsc,

        [AttachBinderData("热度降序")]
        HotDesc,

        [AttachBinderData("热度升序")]
        HotAsc,
    }
}
