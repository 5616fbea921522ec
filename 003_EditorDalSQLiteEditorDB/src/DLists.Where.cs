using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DLists
    {
        /// <summary>
        /// The contain condition over a list of numbers (BLists.GetList by UUIDs), as DLists.6's over texts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_Lists.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }
    }
}
