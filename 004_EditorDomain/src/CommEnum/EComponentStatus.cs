/*
 * Component statuses with Chinese labels: paused 0, under review 1, unfit to promote 2, enabled 5
 * (not 3).
 */
using Pro.Common;

namespace Editor.Domain.CommEnum
{
    public enum EComponentStatus
    {
        [AttachBinderData("暂停")]
        Component_Pause = 0,

        [AttachBinderData("审核中")]
        Component_auditing = 1,

        [AttachBinderData("不宜推广")]
        Component_Regected = 2,

        [AttachBinderData("启用")]
        Component_Effective = 5,
    }
}
