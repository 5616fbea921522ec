using System.Collections.Generic;
using System.Linq;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BPhone
    {
        /// <summary>
        /// 根据唯一键获取详情信息（计划、推广组下的重复值），没有或出错时返回null
        /// </summary>
        public static MPhone GetByRepeat(DBKey aKey, long aPlanUuid, long aGroupUuid, long aRepeat, params string[] aColumns)
        {
            DBHelper aHelper = new DBHelper(aKey);
            var whs = new List<SqlWhere>()
            {
                phoneAccess.GetWhereEqual(ESqlConnectionSign.And, "Repeat", aRepeat),
                phoneAccess.GetWhereEqual(ESqlConnectionSign.And, "PlanUUID", aPlanUuid),
                phoneAccess.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aGroupUuid)
            };
            List<MPhone> items = GetList(aHelper.Conn, whs, null, null,
                aColumns.Select(c => new SqlColumn() { ColumnName = c, TableName = JW_Phone.TableName }).ToArray());
            return items != null && items.Count > 0 ? items[0] : null;
        }
    }
}
