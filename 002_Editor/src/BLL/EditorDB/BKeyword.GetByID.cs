using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BKeyword
    {
        /// <summary>
        /// 按平台ID取关键词：the keyword of that platform ID in an account's database (the given
        /// columns, or all); null when there is none.
        /// </summary>
        public static MKeyword GetByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            var _Wheres = new List<SqlWhere>() { keywordDal.GetWhereEqual(ESqlConnectionSign.And, CKeyword.ID, aID) };
            List<MKeyword> _List = GetList(new DBHelper(aKey).Conn, _Wheres, null, null, aColumns);
            return _List != null && _List.Count > 0 ? _List[0] : null;
        }
    }
}
