using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public static partial class BIdea
    {
        /// <summary>
        /// 按UUID取创意 (the given columns, or all; as BGroup.GetByIndex); null when there is none.
        /// </summary>
        public static MIdea GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            var _Wheres = new List<SqlWhere>() { IdeaDal.GetWhereEqual(ESqlConnectionSign.And, CIdea.UUID, aUUID) };
            DbCommand _Comm = IdeaDal.GetSelectCommand(aConn, _Wheres, null, null, aColumns);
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
