using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosDetail
    {
        /// <summary>
        /// 验证重复: the check that BSeniorIosDetail.7's restore and delete call after their batches; the iOS
        /// detail has no repeat key, so it does nothing (as the first commit's copy in BSeniorIosDetail.6, which
        /// stays out). When .6 comes in, this piece goes.
        /// </summary>
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }
    }
}
