using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// GroupRpt 数据操作接口: the where helpers over the JW_GroupRpt table that DCustomRpt, DTrackingRpt and DGroup use for their
    /// report subqueries (only the members that are called).
    /// </summary>
    public interface IGroupRpt : Basic.IBasic
    {
        SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight);
    }
}
