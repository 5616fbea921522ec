using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHolography
    {
        /// <summary>
        /// 重复数据判断: the check that BSeniorHolography.8's paste calls after its inserts; the holography has
        /// no repeat key, so it does nothing (as the first commit's copy in BSeniorHolography.5, which stays out).
        /// When .5 comes in, this piece goes.
        /// </summary>
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }
    }
}
