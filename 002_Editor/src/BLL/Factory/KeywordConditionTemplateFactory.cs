using System.Collections.Generic;
using System.Linq;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 关键词条件模板: the search conditions that a condition template names for the keyword tasks
    /// (BKeyword.SearchSqlFromConditionTemplate). Each item names a keyword column (its parameter
    /// type's column, else its parameter name) and the value(s), comma separated: one value is an
    /// equal filter, several an IN filter; an item without a value adds none.
    /// </summary>
    public static class KeywordConditionTemplateFactory
    {
        public static void SearchSqlFromConditionTemplate(List<SqlWhere> listWhere, MConditionTemplate aTemplate)
        {
            if (listWhere == null || aTemplate == null || aTemplate.Conditionitems == null)
            {
                return;
            }
            var tDal = DalFactory.EditorDB.Keyword;
            foreach (MConditionItem tItem in aTemplate.Conditionitems)
            {
                string tColumn = tItem.ParameterType != null && !string.IsNullOrEmpty(tItem.ParameterType.ColumnName) ? tItem.ParameterType.ColumnName : tItem.ParameterName;
                if (string.IsNullOrEmpty(tColumn) || string.IsNullOrEmpty(tItem.ParameterValue))
                {
                    continue;
                }
                List<string> tValues = tItem.ParameterValue.Split(',').Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
                long tNumber;
                if (tValues.Count == 1)
                {
                    listWhere.Add(tDal.GetWhereEqual(ESqlConnectionSign.And, tColumn, long.TryParse(tValues[0], out tNumber) ? (object)tNumber : tValues[0]));
                }
                else if (tValues.All(p => long.TryParse(p, out tNumber)))
                {
                    listWhere.Add(tDal.GetWhereContain(ESqlConnectionSign.And, tColumn, tValues.Select(long.Parse).ToList()));
                }
                else
                {
                    listWhere.Add(tDal.GetWhereContain(ESqlConnectionSign.And, tColumn, tValues));
                }
            }
        }
    }
}
