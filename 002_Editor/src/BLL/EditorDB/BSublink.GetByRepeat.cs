using System.Collections.Generic;
using System.Linq;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSublink
    {
        /// <summary>
        /// 根据唯一键获取详情信息（计划、推广组下的重复值），没有时返回null
        /// (the CSV import's lookup; BSublink.4, which stays out, holds the first commit's over columns
        /// PUUID/GUUID that JW_Sublink lacks: this piece goes when BSublink.4 comes in)
        /// </summary>
        public static MSublink GetByRepeat(DBKey aKey, long aPlanUuid, long aGroupUuid, long aRepeat, params string[] aColumns)
        {
            var whs = new List<SqlWhere>()
            {
                sublinkDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_Sublink.Repeat), aRepeat),
                sublinkDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_Sublink.PlanUUID), aPlanUuid),
                sublinkDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_Sublink.GroupUUID), aGroupUuid)
            };
            List<MSublink> items = GetList(aKey, whs, null, null,
                aColumns.Select(c => new SqlColumn() { ColumnName = c, TableName = JW_Sublink.TableName }).ToArray());
            return items != null && items.Count > 0 ? items[0] : null;
        }
    }
}
