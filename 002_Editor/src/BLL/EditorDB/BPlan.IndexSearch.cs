using System.Collections.Generic;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BPlan
    {
        /// <summary>
        /// 按计划索引过滤: rows of the given plans (the tree's plan indexes are the plans' UUIDs).
        /// </summary>
        public static SqlWhere GetIndexSearchWhere(List<long> aIndexs)
        {
            return planDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aIndexs);
        }
    }
}
