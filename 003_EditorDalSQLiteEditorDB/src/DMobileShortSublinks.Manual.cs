/*
 * Binds values from a JW_MobileShortSublinks model onto a DbCommand as named parameters, one for
 * each requested column, and supplies two command factories that produce no command. The caller
 * passes a command, a model and a list of column names. Each name is matched against strings
 * returned by StringTable.StringTable.Get. On a match, that same string becomes the parameter
 * name, and the value comes from the model's matching SqlGet accessor. The actual parameter
 * creation goes through a three-argument SetParameter overload that takes a command, a name and a
 * value. Column names that match no case are skipped without error, and both factory methods
 * return null for any input.
 */
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DMobileShortSublinks : DBasic, IMobileShortSublinks, IBasic
    {
        /// <summary>
        /// Adds parameters to aComm only for the columns listed in aColumns, in the order given,
        /// reading each value from aModel. Nothing is checked up front: an empty aColumns leaves
        /// the command untouched, and an unrecognised name is ignored rather than reported. The
        /// MethodImpl attribute stops the JIT from inlining this method, so it keeps its own frame
        /// in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_MobileShortSublinks aModel, params string[] aColumns)
        {
            // Each requested name is handled on its own. The loop never stops early and does not
            // remember earlier names, so a name repeated in aColumns reaches the parameter setter
            // once per occurrence. For example, passing three names where the second is unknown
            // produces two setter calls.
            foreach (string aColumnName in aColumns)
            {
                // The switch uses case guards instead of constant labels because the column names
                // come from run-time StringTable lookups, and C# case labels must be compile-time
                // constants. Guards are tested top to bottom and the first true one wins. Each
                // case tried costs one table lookup, so a name near the bottom pays for every
                // comparison above it, plus one more lookup for the parameter name in the matched
                // case.
                switch (aColumnName)
                {
                    // string.Equals with two string arguments is an ordinal, case-sensitive
                    // comparison. A column name that differs from the table entry only in letter
                    // case therefore falls through every case and is skipped. The guard and the
                    // call below use the same table index, which keeps the parameter name
                    // identical to the accepted column name.
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(5738)):
                        // Casting the accessor result to object makes overload resolution choose
                        // the setter that takes an object value, whatever the static return type
                        // of SqlGetUUID is.
                        this.SetParameter(aComm, StringTable.StringTable.Get(5738), (object)aModel.SqlGetUUID());
                        break;
                    // The UUID and ID columns for the row, its plan and its group each read a
                    // separate accessor. Binding one column of a pair never binds the other, so a
                    // caller that needs both must list both names.
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(2612)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(2612), (object)aModel.SqlGetID());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(9348)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(9348), (object)aModel.SqlGetPlanUUID());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(3458)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(3458), (object)aModel.SqlGetPlanID());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(9368)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(9368), (object)aModel.SqlGetGroupUUID());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(3474)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(3474), (object)aModel.SqlGetGroupID());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(9390)):
                        // The status, tag, pause and repeat columns follow the same pattern: one
                        // accessor call and one setter call per matching name. An accessor runs
                        // only when its column is requested, so the getters for unrequested
                        // columns are never evaluated.
                        this.SetParameter(aComm, StringTable.StringTable.Get(9390), (object)aModel.SqlGetConflictsStatus());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(9424)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(9424), (object)aModel.SqlGetRepeatStatus());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(9452)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(9452), (object)aModel.SqlGetOnlineStatus());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(9480)):
                        // Unlike the cases above it, this value is passed without a cast to
                        // object. Overload resolution therefore picks the setter by the static
                        // return type of SqlGetLocalStatus. If that type is already object, or no
                        // closer overload exists, the outcome matches the cast form.
                        this.SetParameter(aComm, StringTable.StringTable.Get(9480), aModel.SqlGetLocalStatus());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(5846)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(5846), (object)aModel.SqlGetTag());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(9506)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(9506), (object)aModel.SqlGetTagBak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(9522)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(9522), (object)aModel.SqlGetPause());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(9536)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(9536), (object)aModel.SqlGetPauseBak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(9556)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(9556), (object)aModel.SqlGetRepeat());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(9572)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(9572), (object)aModel.SqlGetRepeatBak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(38822)):
                        // The text and URL cases from here on come in numbered pairs, each with a
                        // Bak counterpart, and they also pass their values uncast. Each case uses
                        // one table index for both the match and the parameter name. Keeping the
                        // guard index and the call index in step is what stops a value landing
                        // under another column's name.
                        this.SetParameter(aComm, StringTable.StringTable.Get(38822), aModel.SqlGetText1());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(38836)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(38836), aModel.SqlGetText1Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(38856)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(38856), aModel.SqlGetUrl1());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(38868)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(38868), aModel.SqlGetUrl1Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(38920)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(38920), aModel.SqlGetText2());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(38934)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(38934), aModel.SqlGetText2Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(38954)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(38954), aModel.SqlGetUrl2());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(38966)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(38966), aModel.SqlGetUrl2Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39018)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39018), aModel.SqlGetText3());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39032)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39032), aModel.SqlGetText3Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39052)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39052), aModel.SqlGetUrl3());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39064)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39064), aModel.SqlGetUrl3Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39116)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39116), aModel.SqlGetText4());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39130)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39130), aModel.SqlGetText4Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39150)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39150), aModel.SqlGetUrl4());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39162)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39162), aModel.SqlGetUrl4Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39214)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39214), aModel.SqlGetText5());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39228)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39228), aModel.SqlGetText5Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39248)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39248), aModel.SqlGetUrl5());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39260)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39260), aModel.SqlGetUrl5Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39312)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39312), aModel.SqlGetText6());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39326)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39326), aModel.SqlGetText6Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39346)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39346), aModel.SqlGetUrl6());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39358)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39358), aModel.SqlGetUrl6Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39410)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39410), aModel.SqlGetText7());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39424)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39424), aModel.SqlGetText7Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39444)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39444), aModel.SqlGetUrl7());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39456)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39456), aModel.SqlGetUrl7Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39508)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39508), aModel.SqlGetText8());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39522)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39522), aModel.SqlGetText8Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39542)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39542), aModel.SqlGetUrl8());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39554)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39554), aModel.SqlGetUrl8Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39606)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39606), aModel.SqlGetText9());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39620)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39620), aModel.SqlGetText9Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39640)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39640), aModel.SqlGetUrl9());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39652)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39652), aModel.SqlGetUrl9Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39708)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39708), aModel.SqlGetText10());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39724)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39724), aModel.SqlGetText10Bak());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39746)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39746), aModel.SqlGetUrl10());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(39760)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(39760), aModel.SqlGetUrl10Bak());
                        break;
                    // SqlGetCause is also passed without a cast, so the same static-type overload
                    // rule as for the text and URL values decides which setter receives it.
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(11892)):
                        this.SetParameter(aComm, StringTable.StringTable.Get(11892), aModel.SqlGetCause());
                        break;
                    case string _ when string.Equals(aColumnName, StringTable.StringTable.Get(2288)):
                        // This is the last case, and the switch has no default branch. A name
                        // still unmatched after this guard produces no parameter and no exception,
                        // and the loop moves on to the next requested column.
                        this.SetParameter(aComm, StringTable.StringTable.Get(2288), (object)aModel.SqlGetLastUpdateTime());
                        break;
                }
            }
        }

        /// <summary>
        /// Returns null for any aConn and aParentUUID. No command object is created and the
        /// connection is not used, so a caller receives null instead of a command to execute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        /// <summary>
        /// Behaves the same as GetRepeatValidCommand: both arguments are ignored and the result is
        /// always null. A caller that uses the returned value without a null check would get a
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }
    }
}
