using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public static partial class BIdea
    {
        /// <summary>
        /// 按平台ID取创意：the creative of that platform ID in an account's database (the given
        /// columns, or all); null when there is none.
        /// </summary>
        public static MIdea GetByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            var _Wheres = new List<SqlWhere>() { IdeaDal.GetWhereEqual(ESqlConnectionSign.And, CIdea.ID, aID) };
            DbCommand _Comm = IdeaDal.GetSelectCommand(new DBHelper(aKey).Conn, _Wheres, null, null, aColumns);
            using (DbDataReader _Reader = IdeaDal.ExecuteReader(_Comm))
            {
                if (_Reader != null && _Reader.Read())
                {
                    MIdea _Model = new MIdea();
                    ReaderToModel(_Reader, _Model, aColumns);
                    return _Model;
                }
            }
            return null;
        }
    }
}
