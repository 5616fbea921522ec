using System.Collections.Generic;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.Application.Manager
{
    public partial class FilterManager
    {
        /// <summary>
        /// 模糊搜索一列: one LIKE child per search text, joined with OR, so a row matches when the
        /// column contains any of the texts.
        /// </summary>
        private static void AppendFuzzyWhere(ref SqlWhere sqlWhere, string tableName, string columnName, List<string> searchText)
        {
            AppendFuzzyWheres(ref sqlWhere, tableName, new string[] { columnName }, searchText);
        }

        /// <summary>
        /// 模糊搜索多列: one LIKE child per column and search text, all joined with OR, so a row
        /// matches when any of the columns contains any of the texts.
        /// </summary>
        private static void AppendFuzzyWheres(ref SqlWhere sqlWhere, string tableName, string[] columnNames, List<string> searchText)
        {
            if (sqlWhere.Wheres == null)
            {
                sqlWhere.Wheres = new List<SqlWhere>();
            }
            foreach (string columnName in columnNames)
            {
                foreach (string text in searchText)
                {
                    sqlWhere.Wheres.Add(new SqlWhere
                    {
                        TableName = tableName,
                        ColumnName = columnName,
                        Value = text,
                        Connection = ESqlConnectionSign.OR,
                        Search = ESqlSearchSign.Like
                    });
                }
            }
        }
    }
}
