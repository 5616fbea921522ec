using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;

namespace Editor.DalInterface.EditorDB
{
    /// <summary>
    /// SeniorIosDetailRpt 数据操作接口: the where helpers over the JW_SeniorIosDetailRpt table that DSeniorIosDetail uses for its
    /// report subquery (only the members that are called).
    /// </summary>
    public interface ISeniorIosDetailRpt : Basic.IBasic
    {
        SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue);
        SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight);
    }
}
