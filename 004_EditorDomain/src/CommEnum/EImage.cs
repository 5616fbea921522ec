/*
 * Nests three image enums; the members of two of them carry AttachBinderData Chinese texts.
 */
using Pro.Common;

namespace Editor.Domain.CommEnum
{
    public class EImage
    {
        public enum EImageType
        {
            /// <summary>
            /// Implicit numbering makes computer 0 and mobile 1, and all skips 2 to take 3.
            /// </summary>
            computer,
            mobile,
            all = 3
        }

        public enum EImagesOrder
        {
            [AttachBinderData("从新到旧排序")]
            AddTimeAsc,
            [AttachBinderData("从旧到新排序")]
            AddTimeDesc,
            [AttachBinderData("从大到小排序")]
            SizeAsc,
            [AttachBinderData("从小到大排序")]
            SizeDesc
        }
        public enum EImageDeviceType
        {
            [AttachBinderData("全部")]
            All = 99,
            [AttachBinderData("计算机规格")]
            Computer = 0,

            [AttachBinderData("移动规格")]
            Mobile = 1,

            [AttachBinderData("其他")]
            None = 3,
        }
    }
}
