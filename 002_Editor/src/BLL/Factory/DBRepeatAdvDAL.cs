using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.CommEnum;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 高级编辑的重复检查范围: whether an edit of one data type has to keep that type's repeat
    /// status up to date (BGroup.ReadEditAdv1By: the repeat status is linked to the task page's
    /// choice, and updating it for a type the page did not pick is of no use).
    /// </summary>
    public static class DBRepeatAdvDAL
    {
        /// <summary>
        /// True when aRange names aType.
        /// </summary>
        public static bool AnyTag16(DbConnection aConn, List<EDataType> aRange, EDataType aType)
        {
            return aRange != null && aRange.Contains(aType);
        }
    }
}
