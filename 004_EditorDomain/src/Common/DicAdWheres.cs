/*
 * Maps ad search fields to the comparison operators a query may apply to each one. The six
 * text-like fields, url through wzljcsf, accept LIKE, IN, null and equality tests and their
 * negations, while sortord and state accept only BIGERORGLE and DX. The table is built once, when
 * the class is first used.
 */
using System.Collections.Generic;
using Editor.Domain.SQL.Enum;
using Pro.Common;

namespace Editor.Domain.Common
{
    public static partial class DicAdWheres
    {
        /// <summary>
        /// Reading a field not listed here through the indexer throws KeyNotFoundException, while
        /// TryGetValue returns false instead. Each lookup returns the same array instance, so
        /// changing an element changes it for every caller. Keys must stay distinct, because a
        /// repeated key makes the initializer throw ArgumentException and the type fail to
        /// initialize.
        /// </summary>
        public static Dictionary<EAdSearchAll, ESqlSearchSign[]> Value = new Dictionary<EAdSearchAll,ESqlSearchSign[]>
        {
            {EAdSearchAll.url,new ESqlSearchSign[]{ ESqlSearchSign.LIKE, ESqlSearchSign.NOTLIKE, ESqlSearchSign.IN, ESqlSearchSign.NOTIN, ESqlSearchSign.ISNULL, ESqlSearchSign.ISNOTNULL, ESqlSearchSign.EQUAL}},
            {EAdSearchAll.zxfv,new ESqlSearchSign[]{ ESqlSearchSign.LIKE, ESqlSearchSign.NOTLIKE, ESqlSearchSign.IN, ESqlSearchSign.NOTIN, ESqlSearchSign.ISNULL, ESqlSearchSign.ISNOTNULL, ESqlSearchSign.EQUAL}},
            {EAdSearchAll.wzlj,new ESqlSearchSign[]{ ESqlSearchSign.LIKE, ESqlSearchSign.NOTLIKE, ESqlSearchSign.IN, ESqlSearchSign.NOTIN, ESqlSearchSign.ISNULL, ESqlSearchSign.ISNOTNULL, ESqlSearchSign.EQUAL}},
            {EAdSearchAll.wurlcsf,new ESqlSearchSign[]{ ESqlSearchSign.LIKE, ESqlSearchSign.NOTLIKE, ESqlSearchSign.IN, ESqlSearchSign.NOTIN, ESqlSearchSign.ISNULL, ESqlSearchSign.ISNOTNULL, ESqlSearchSign.EQUAL}},
            {EAdSearchAll.zxfvcsf,new ESqlSearchSign[]{ ESqlSearchSign.LIKE, ESqlSearchSign.NOTLIKE, ESqlSearchSign.IN, ESqlSearchSign.NOTIN, ESqlSearchSign.ISNULL, ESqlSearchSign.ISNOTNULL, ESqlSearchSign.EQUAL}},
            {EAdSearchAll.wzljcsf,new ESqlSearchSign[]{ ESqlSearchSign.LIKE, ESqlSearchSign.NOTLIKE, ESqlSearchSign.IN, ESqlSearchSign.NOTIN, ESqlSearchSign.ISNULL, ESqlSearchSign.ISNOTNULL, ESqlSearchSign.EQUAL}},
            {EAdSearchAll.sortord,new ESqlSearchSign[]{ ESqlSearchSign.BIGERORGLE, ESqlSearchSign.DX}},
            {EAdSearchAll.state,new ESqlSearchSign[]{ ESqlSearchSign.BIGERORGLE, ESqlSearchSign.DX}}
        };
    }
}
