using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// KeywordRpt 数据操作接口: the where helpers over the JW_KeywordRpt table that DCustomRpt and DTrackingRpt use for their
    /// report subqueries (only the members that are called).
    /// </summary>
    public interface IKeywordRpt : Basic.IBasic
    {
        SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight);
    }
}
