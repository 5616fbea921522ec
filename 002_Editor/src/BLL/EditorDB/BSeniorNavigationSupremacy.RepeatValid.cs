using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorNavigationSupremacy
    {
        /// <summary>
        /// 重复验证: .7's restore calls it after its groups; the component has no repeat key (NeedRepeat is
        /// false), so there is nothing to check (as the first commit's in .6, which stays out).
        /// </summary>
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }
    }
}
