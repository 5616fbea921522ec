using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Model;

namespace Editor.Application.Manager
{
    public partial class FilterManager
    {
        /// <summary>
        /// 表格的过滤条件: tree selection, text search and header filters of the data type, in
        /// that order.
        /// </summary>
        public static List<SqlWhere> GetFilterSql(EDataType type)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            wheres.AddRange(GetPlanFilterWheres(type));
            wheres.AddRange(BuildTextSearchWheres(type));
            wheres.AddRange(BuildHeaderSearchWheres(type));
            return wheres;
        }
    }
}
