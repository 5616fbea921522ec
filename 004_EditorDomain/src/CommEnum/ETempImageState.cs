/*
 * Review states with implicit values: passed 0, under review 1, rejected 2.
 */
using Pro.Common;

namespace Editor.Domain.CommEnum
{
    public enum ETempImageState
    {
        [AttachBinderData("审核通过")]
        Pass,

        [AttachBinderData("审核中")]
        Auditing,

        [AttachBinderData("审核拒绝")]
        Refuse,
    }
}
