using System.Collections.Generic;
using System.Linq;
using Editor.Domain.Common.Filter;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.Application.Manager
{
    public partial class FilterManager
    {
        /// <summary>
        /// Code-table values picked in a header filter are the codes themselves (the popup hands
        /// back each item's value), so the condition keeps them, trimmed, as text codes.
        /// </summary>
        private static void LoadNationalityItem(ref SqlWhere where, MHeaderSearchItem searchItem)
        {
            where.Value = searchItem.ValueList.Select(v => v == null ? "" : v.ToString().Trim()).ToArray();
        }

        /// <summary>
        /// A LIKE or NOT LIKE condition matches one text. With several values the node becomes a
        /// group of single conditions, one per value: LIKE children are joined with OR (any text
        /// matches), NOT LIKE children with AND (none of the texts matches). A single value is
        /// left as it is.
        /// </summary>
        private static void LoadSingleList(ref SqlWhere where, MHeaderSearchItem searchItem)
        {
            object[] values = where.Value as object[];
            if (values == null || values.Length < 2)
            {
                return;
            }
            ESqlConnectionSign join = where.Search == ESqlSearchSign.NotLike ? ESqlConnectionSign.And : ESqlConnectionSign.OR;
            List<SqlWhere> singles = new List<SqlWhere>();
            foreach (object value in values)
            {
                singles.Add(new SqlWhere
                {
                    TableName = where.TableName,
                    ColumnName = where.ColumnName,
                    Search = where.Search,
                    Value = value,
                    Connection = join
                });
            }
            where.Wheres = singles;
            where.ColumnName = "";
            where.Value = "";
            where.Search = ESqlSearchSign.None;
        }
    }
}
