using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIndustryAdvancedStyle
    {
        /// <summary>
        /// 通过传入的条件获得高级行业(样式词)的对象集合: the key form that BSeniorIndustryAdvancedStyle.ListAndValid's
        /// GetList and GetModelByID call, over the connection form (as .ListAndValid's GetByIndex).
        /// </summary>
        public static List<MSeniorIndustryAdvancedStyle> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            return GetList(new DBHelper(aKey).Conn, aWheres, aSorts, aGroups, aColumns);
        }
    }
}
