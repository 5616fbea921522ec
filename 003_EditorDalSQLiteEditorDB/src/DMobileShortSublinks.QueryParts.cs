/*
 * Query helpers for the mobile short sublinks table. GetSort, GetGroup and GetColumns turn column
 * names into sort, group and column descriptors by passing the mobileShortSublinksTable field to
 * inherited base overloads. SetParameter copies every field of a JW_MobileShortSublinks record
 * onto a DbCommand through the inherited SetParameter. Each value is bound under a name read by
 * index from StringTable. A caller builds the descriptors for a query, binds a record's values
 * with SetParameter, and then runs the command.
 */
namespace Editor.DalSQLite.EditorDB
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;

    using Editor.DalInterface;
    using Editor.DalInterface.EditorDB;
    using Editor.DalSQLite.Basic;
    using Editor.Domain;
    using Editor.Domain.EditorDB;
    using Editor.Domain.SQL;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Model;

    using Pro.Common;

    public partial class DMobileShortSublinks : DBasic, IMobileShortSublinks
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method, so it keeps its own stack frame. The
        /// same attribute sits on every method here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Forwards to the base overload with this class's table, so the caller passes only a
            // column name and an order.
            return GetSort(mobileShortSublinksTable, aColumnName, aOrder);
        }

        /// <summary>
        /// Builds a group descriptor for a single column; the table comes from the same field
        /// GetSort uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlGroup GetGroup(string aColumnName)
        {
            // Only the column name varies here, so the table a group refers to cannot differ from
            // the one used for sorting.
            return GetGroup(mobileShortSublinksTable, aColumnName);
        }

        /// <summary>
        /// Turns a list of column names into column descriptors for this table, keeping the order
        /// in which the names were given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // A null or empty argument returns null rather than an empty array, so callers must
            // check for null before they iterate.
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }

            // A list is used because it grows with each lookup; the array form is produced only
            // once, at the end.
            List<SqlColumn> _Cols = new List<SqlColumn>();
            // Names are not de-duplicated. For example, GetColumns("a", "a", "b") gives three
            // descriptors: two for "a" and one for "b".
            foreach (string mColumnName in aColumnName)
            {
                SqlColumn mColumn = GetColumn(mobileShortSublinksTable, mColumnName);
                _Cols.Add(mColumn);
            }

            // The returned array has one entry per name given, in the same order as the arguments.
            return _Cols.ToArray();
        }

        /// <summary>
        /// Binds each field of aData to aComm, one call per field, with the name taken from
        /// StringTable. The SQL in the command must use matching names for these values to reach
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_MobileShortSublinks aData)
        {
            // Most values are cast to object. By C# overload resolution, that selects a base
            // SetParameter taking object, while uncast values go to an overload matching their own
            // static type.
            base.SetParameter(aComm, StringTable.StringTable.GetString(5738), (object)aData.SqlGetUUID());
            base.SetParameter(aComm, StringTable.StringTable.GetString(2612), (object)aData.SqlGetID());
            base.SetParameter(aComm, StringTable.StringTable.GetString(9348), (object)aData.SqlGetPlanUUID());
            base.SetParameter(aComm, StringTable.StringTable.GetString(3458), (object)aData.SqlGetPlanID());
            base.SetParameter(aComm, StringTable.StringTable.GetString(9368), (object)aData.SqlGetGroupUUID());
            base.SetParameter(aComm, StringTable.StringTable.GetString(3474), (object)aData.SqlGetGroupID());
            base.SetParameter(aComm, StringTable.StringTable.GetString(9390), (object)aData.SqlGetConflictsStatus());
            base.SetParameter(aComm, StringTable.StringTable.GetString(9424), (object)aData.SqlGetRepeatStatus());
            base.SetParameter(aComm, StringTable.StringTable.GetString(9452), (object)aData.SqlGetOnlineStatus());
            // This value is not cast, unlike its neighbours, so a different base overload may be
            // chosen for it.
            base.SetParameter(aComm, StringTable.StringTable.GetString(9480), aData.SqlGetLocalStatus());
            base.SetParameter(aComm, StringTable.StringTable.GetString(5846), (object)aData.SqlGetTag());
            base.SetParameter(aComm, StringTable.StringTable.GetString(9506), (object)aData.SqlGetTagBak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(9522), (object)aData.SqlGetPause());
            base.SetParameter(aComm, StringTable.StringTable.GetString(9536), (object)aData.SqlGetPauseBak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(9556), (object)aData.SqlGetRepeat());
            base.SetParameter(aComm, StringTable.StringTable.GetString(9572), (object)aData.SqlGetRepeatBak());
            // From here on, ten numbered groups each bind a text value, its Bak copy, a URL and
            // its Bak copy. All of them are passed without a cast.
            base.SetParameter(aComm, StringTable.StringTable.GetString(38822), aData.SqlGetText1());
            base.SetParameter(aComm, StringTable.StringTable.GetString(38836), aData.SqlGetText1Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(38856), aData.SqlGetUrl1());
            base.SetParameter(aComm, StringTable.StringTable.GetString(38868), aData.SqlGetUrl1Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(38920), aData.SqlGetText2());
            base.SetParameter(aComm, StringTable.StringTable.GetString(38934), aData.SqlGetText2Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(38954), aData.SqlGetUrl2());
            base.SetParameter(aComm, StringTable.StringTable.GetString(38966), aData.SqlGetUrl2Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39018), aData.SqlGetText3());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39032), aData.SqlGetText3Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39052), aData.SqlGetUrl3());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39064), aData.SqlGetUrl3Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39116), aData.SqlGetText4());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39130), aData.SqlGetText4Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39150), aData.SqlGetUrl4());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39162), aData.SqlGetUrl4Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39214), aData.SqlGetText5());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39228), aData.SqlGetText5Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39248), aData.SqlGetUrl5());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39260), aData.SqlGetUrl5Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39312), aData.SqlGetText6());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39326), aData.SqlGetText6Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39346), aData.SqlGetUrl6());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39358), aData.SqlGetUrl6Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39410), aData.SqlGetText7());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39424), aData.SqlGetText7Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39444), aData.SqlGetUrl7());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39456), aData.SqlGetUrl7Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39508), aData.SqlGetText8());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39522), aData.SqlGetText8Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39542), aData.SqlGetUrl8());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39554), aData.SqlGetUrl8Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39606), aData.SqlGetText9());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39620), aData.SqlGetText9Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39640), aData.SqlGetUrl9());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39652), aData.SqlGetUrl9Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39708), aData.SqlGetText10());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39724), aData.SqlGetText10Bak());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39746), aData.SqlGetUrl10());
            base.SetParameter(aComm, StringTable.StringTable.GetString(39760), aData.SqlGetUrl10Bak());
            // This value is also passed without a cast, like the text and URL values above.
            base.SetParameter(aComm, StringTable.StringTable.GetString(11892), aData.SqlGetCause());
            // The last-update time is bound last and cast to object, like the identifier and
            // status fields at the top.
            base.SetParameter(aComm, StringTable.StringTable.GetString(2288), (object)aData.SqlGetLastUpdateTime());
        }
    }
}
