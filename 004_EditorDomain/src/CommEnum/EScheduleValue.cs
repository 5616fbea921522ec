/*
 * Delivery on/off switch: pause is 0, enable is 1, each labelled.
 */
using Pro.Common;

namespace Editor.Domain.CommEnum
{
    public enum EScheduleValue
    {
        [AttachBinderData("暂停投放")]
        pause,
        [AttachBinderData("投放")]
        enable
    }
}
