using System.Collections.Generic;
using System.Linq;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 按 UUID 取计划、单元：the plans and groups of the given UUIDs in an account's database (the
    /// tag backup reads their names).
    /// </summary>
    public partial class BPlan
    {
        public static List<MPlan> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            var _Wheres = new List<SqlWhere>() { planDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs.Distinct().ToList()) };
            return GetList(new DBHelper(aKey).Conn, _Wheres, null, null, aColumns);
        }
    }

    public partial class BGroup
    {
        public static List<MGroup> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            var _Wheres = new List<SqlWhere>() { GroupDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs.Distinct().ToList()) };
            return GetList(new DBHelper(aKey).Conn, _Wheres, null, null, aColumns);
        }
    }

    public partial class BKeyword
    {
        /// <summary>
        /// 联合查询：the keywords matching aWheres with the names of their plan (PName) and group
        /// (GName); null when the query failed.
        /// </summary>
        public static List<MKeyword> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            var _Columns = new List<SqlColumn>(aColumns ?? new SqlColumn[0]);
            if (_Columns.Count > 0)
            {
                _Columns.Add(new SqlColumn { TableName = JW_Keyword.TableName, ColumnName = "PlanUUID" });
                _Columns.Add(new SqlColumn { TableName = JW_Keyword.TableName, ColumnName = "GroupUUID" });
            }
            List<MKeyword> _List = GetList(_DBHelper.Conn, aWheres, aSorts, aGroups, _Columns.ToArray());
            if (_List == null)
            {
                return null;
            }
            var _Plans = _List.Count == 0 ? new Dictionary<long, string>() : BPlan.GetList(aKey, _List.Select(k => k.PlanUUID).ToList(), new SqlColumn("UUID"), new SqlColumn("Name")).ToDictionary(p => p.UUID, p => p.Name);
            var _Groups = _List.Count == 0 ? new Dictionary<long, string>() : BGroup.GetList(aKey, _List.Select(k => k.GroupUUID).ToList(), new SqlColumn("UUID"), new SqlColumn("Name")).ToDictionary(g => g.UUID, g => g.Name);
            foreach (MKeyword _Keyword in _List)
            {
                _Plans.TryGetValue(_Keyword.PlanUUID, out string _PName);
                _Groups.TryGetValue(_Keyword.GroupUUID, out string _GName);
                _Keyword.PName = _PName;
                _Keyword.GName = _GName;
            }
            return _List;
        }
    }
}
