using System.Collections.Generic;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BGroup
    {
        /// <summary>
        /// 按分组索引过滤: rows of the given groups (the tree's group indexes are the groups' UUIDs).
        /// </summary>
        public static SqlWhere GetIndexSearchWhere(List<long> aIndexs)
        {
            return GroupDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aIndexs);
        }
    }
}
