/*
 * Device types: None is 0, the default, then Mobile 1 and PC 2.
 */
namespace Editor.Domain.Common.LookingRank
{
    public enum EDeviceType
    {
        None,
        /// <summary>
        /// 无线端
        /// </summary>
        Mobile,
        PC,
    }
}
