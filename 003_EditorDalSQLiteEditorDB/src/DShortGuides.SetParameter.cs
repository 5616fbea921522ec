/*
 * Binds values from a JW_ShortGuides model onto a DbCommand, one parameter per requested column
 * name, as one part of the DShortGuides data-access class. The single method walks the caller's
 * column list in order. It matches each name against a fixed chain of string-table lookups. On the
 * first match it reads the model's SqlGet getter with the same suffix and passes the name and that
 * value to the three-argument SetParameter overload, which does the actual binding. Nothing is
 * stored between calls, and the column list alone decides which getters run and in what order the
 * overload is called.
 */
using System.Data.Common;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DShortGuides : DBasic, IShortGuides, IBasic
    {
        /// <summary>
        /// Takes the command to fill, the model to read and the column names to bind; it returns
        /// nothing and does not report names it could not match. NoInlining tells the JIT never to
        /// inline this method into its callers, so it always runs in its own stack frame; this has
        /// no effect on what gets bound.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_ShortGuides aModel, params string[] aColumns)
        {
            // The getters are reached only through this local and only inside a matching branch. A
            // getter therefore runs only when its column is in aColumns, and an empty list reads
            // nothing from the model.
            JW_ShortGuides model = aModel;
            // Parameters are bound in the order the names appear in aColumns, with one overload
            // call per matched entry. A call with no columns does nothing, while passing null
            // explicitly for the params array makes foreach throw NullReferenceException. A name
            // listed twice is matched twice, and the overload is called twice with the same name
            // and value; what that leaves on the command depends on the overload.
            foreach (var column in aColumns)
            {
                // String == compares by value, ordinally and case-sensitively, so a name that
                // differs only in case matches nothing. The tests run top to bottom and the first
                // one that holds wins. A name that passes none of the 90 tests falls out of the
                // chain with no call and no error, so this method simply leaves a misspelt
                // column's parameter unset. GetString is called afresh for each test, so a miss
                // costs 90 lookups.
                if (column == StringTable.StringTable.GetString(5738)) //UUID
                {
                    // The name handed to the overload is the same lookup that just compared equal
                    // to column, so the parameter name always matches the requested column text
                    // exactly. Every branch below follows this pattern, pairing one lookup with
                    // the SqlGet getter of the same suffix.
                    SetParameter(aComm, StringTable.StringTable.GetString(5738), model.SqlGetUUID());
                }
                else if (column == StringTable.StringTable.GetString(2612)) //ID
                {
                    // Worked trace: suppose aColumns holds the name tested here, followed by the
                    // name tested in the last branch. The first iteration matches on its second
                    // test and makes one overload call. The second iteration fails 89 tests before
                    // matching the SqlGetLastUpdateTime branch. In total the loop makes two
                    // overload calls and 92 comparisons.
                    SetParameter(aComm, StringTable.StringTable.GetString(2612), model.SqlGetID());
                }
                else if (column == StringTable.StringTable.GetString(9348)) //PlanUUID
                {
                    // The Plan and Group branches come in UUID/ID pairs with separate getters.
                    // Requesting one member of a pair does not bind the other, so a command that
                    // uses both must list both names.
                    SetParameter(aComm, StringTable.StringTable.GetString(9348), model.SqlGetPlanUUID());
                }
                else if (column == StringTable.StringTable.GetString(3458)) //PlanID
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(3458), model.SqlGetPlanID());
                }
                else if (column == StringTable.StringTable.GetString(9368)) //GroupUUID
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9368), model.SqlGetGroupUUID());
                }
                else if (column == StringTable.StringTable.GetString(3474)) //GroupID
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(3474), model.SqlGetGroupID());
                }
                else if (column == StringTable.StringTable.GetString(9390)) //ConflictsStatus
                {
                    // Each of the four status branches reads its own getter, and none is derived
                    // from another here. The command receives whatever each getter returns at the
                    // moment of the call.
                    SetParameter(aComm, StringTable.StringTable.GetString(9390), model.SqlGetConflictsStatus());
                }
                else if (column == StringTable.StringTable.GetString(9424)) //RepeatStatus
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9424), model.SqlGetRepeatStatus());
                }
                else if (column == StringTable.StringTable.GetString(9452)) //OnlineStatus
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9452), model.SqlGetOnlineStatus());
                }
                else if (column == StringTable.StringTable.GetString(9480)) //LocalStatus
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9480), model.SqlGetLocalStatus());
                }
                else if (column == StringTable.StringTable.GetString(5846)) //Tag
                {
                    // From here most fields have a Bak twin with its own getter and its own
                    // branch, as the getter names show. The two are independent, so listing only
                    // the plain column leaves the Bak parameter unbound by this call, and the
                    // reverse holds too.
                    SetParameter(aComm, StringTable.StringTable.GetString(5846), model.SqlGetTag());
                }
                else if (column == StringTable.StringTable.GetString(9506)) //TagBak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9506), model.SqlGetTagBak());
                }
                else if (column == StringTable.StringTable.GetString(9522)) //Pause
                {
                    // Pause and Repeat also have Bak branches read through separate getters. The
                    // command gets whatever each getter returns, and nothing here checks that the
                    // plain and Bak values agree.
                    SetParameter(aComm, StringTable.StringTable.GetString(9522), model.SqlGetPause());
                }
                else if (column == StringTable.StringTable.GetString(9536)) //PauseBak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9536), model.SqlGetPauseBak());
                }
                else if (column == StringTable.StringTable.GetString(9556)) //Repeat
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9556), model.SqlGetRepeat());
                }
                else if (column == StringTable.StringTable.GetString(9572)) //RepeatBak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9572), model.SqlGetRepeatBak());
                }
                else if (column == StringTable.StringTable.GetString(9594)) //Title1
                {
                    // This is the first of four sections with the same shape: a Title pair
                    // followed by four Text/Url groups, each with Bak twins, for 18 branches per
                    // section. In each getter name, the first digit matches the Title number and
                    // the second runs from 1 to 4. Title1 is the 17th test.
                    SetParameter(aComm, StringTable.StringTable.GetString(9594), model.SqlGetTitle1());
                }
                else if (column == StringTable.StringTable.GetString(9610)) //Title1Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9610), model.SqlGetTitle1Bak());
                }
                else if (column == StringTable.StringTable.GetString(9632)) //Text11
                {
                    // Text and Url getters within a group are bound separately. Nothing here
                    // checks that a Url value accompanies its Text value or has any format; the
                    // value goes to the overload exactly as the getter returns it.
                    SetParameter(aComm, StringTable.StringTable.GetString(9632), model.SqlGetText11());
                }
                else if (column == StringTable.StringTable.GetString(9648)) //Text11Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9648), model.SqlGetText11Bak());
                }
                else if (column == StringTable.StringTable.GetString(9670)) //Url11
                {
                    // Like every branch, this one covers a single column. Binding a whole Text/Url
                    // group with its Bak twins takes four names in aColumns, and each one scans
                    // the chain from the top.
                    SetParameter(aComm, StringTable.StringTable.GetString(9670), model.SqlGetUrl11());
                }
                else if (column == StringTable.StringTable.GetString(9684)) //Url11Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9684), model.SqlGetUrl11Bak());
                }
                else if (column == StringTable.StringTable.GetString(9704)) //Text12
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9704), model.SqlGetText12());
                }
                else if (column == StringTable.StringTable.GetString(9720)) //Text12Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9720), model.SqlGetText12Bak());
                }
                else if (column == StringTable.StringTable.GetString(9742)) //Url12
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9742), model.SqlGetUrl12());
                }
                else if (column == StringTable.StringTable.GetString(9756)) //Url12Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9756), model.SqlGetUrl12Bak());
                }
                else if (column == StringTable.StringTable.GetString(9776)) //Text13
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9776), model.SqlGetText13());
                }
                else if (column == StringTable.StringTable.GetString(9792)) //Text13Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9792), model.SqlGetText13Bak());
                }
                else if (column == StringTable.StringTable.GetString(9814)) //Url13
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9814), model.SqlGetUrl13());
                }
                else if (column == StringTable.StringTable.GetString(9828)) //Url13Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9828), model.SqlGetUrl13Bak());
                }
                else if (column == StringTable.StringTable.GetString(9848)) //Text14
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9848), model.SqlGetText14());
                }
                else if (column == StringTable.StringTable.GetString(9864)) //Text14Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9864), model.SqlGetText14Bak());
                }
                else if (column == StringTable.StringTable.GetString(9886)) //Url14
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9886), model.SqlGetUrl14());
                }
                else if (column == StringTable.StringTable.GetString(9900)) //Url14Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(9900), model.SqlGetUrl14Bak());
                }
                else if (column == StringTable.StringTable.GetString(10360)) //Title2
                {
                    // Title2 is the 35th test, so matching it first fails 34 comparisons. Apart
                    // from the digits in the getter names, its section mirrors the Title1 section
                    // branch for branch.
                    SetParameter(aComm, StringTable.StringTable.GetString(10360), model.SqlGetTitle2());
                }
                else if (column == StringTable.StringTable.GetString(10376)) //Title2Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10376), model.SqlGetTitle2Bak());
                }
                else if (column == StringTable.StringTable.GetString(10398)) //Text21
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10398), model.SqlGetText21());
                }
                else if (column == StringTable.StringTable.GetString(10414)) //Text21Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10414), model.SqlGetText21Bak());
                }
                else if (column == StringTable.StringTable.GetString(10436)) //Url21
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10436), model.SqlGetUrl21());
                }
                else if (column == StringTable.StringTable.GetString(10450)) //Url21Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10450), model.SqlGetUrl21Bak());
                }
                else if (column == StringTable.StringTable.GetString(10470)) //Text22
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10470), model.SqlGetText22());
                }
                else if (column == StringTable.StringTable.GetString(10486)) //Text22Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10486), model.SqlGetText22Bak());
                }
                else if (column == StringTable.StringTable.GetString(10508)) //Url22
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10508), model.SqlGetUrl22());
                }
                else if (column == StringTable.StringTable.GetString(10522)) //Url22Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10522), model.SqlGetUrl22Bak());
                }
                else if (column == StringTable.StringTable.GetString(10542)) //Text23
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10542), model.SqlGetText23());
                }
                else if (column == StringTable.StringTable.GetString(10558)) //Text23Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10558), model.SqlGetText23Bak());
                }
                else if (column == StringTable.StringTable.GetString(10580)) //Url23
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10580), model.SqlGetUrl23());
                }
                else if (column == StringTable.StringTable.GetString(10594)) //Url23Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10594), model.SqlGetUrl23Bak());
                }
                else if (column == StringTable.StringTable.GetString(10614)) //Text24
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10614), model.SqlGetText24());
                }
                else if (column == StringTable.StringTable.GetString(10630)) //Text24Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10630), model.SqlGetText24Bak());
                }
                else if (column == StringTable.StringTable.GetString(10652)) //Url24
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10652), model.SqlGetUrl24());
                }
                else if (column == StringTable.StringTable.GetString(10666)) //Url24Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(10666), model.SqlGetUrl24Bak());
                }
                else if (column == StringTable.StringTable.GetString(11126)) //Title3
                {
                    // Title3 is the 53rd test, so binding it costs 52 failed comparisons and 53
                    // lookups first. The scan is paid once per name in aColumns, so binding many
                    // late columns multiplies the cost.
                    SetParameter(aComm, StringTable.StringTable.GetString(11126), model.SqlGetTitle3());
                }
                else if (column == StringTable.StringTable.GetString(11142)) //Title3Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11142), model.SqlGetTitle3Bak());
                }
                else if (column == StringTable.StringTable.GetString(11164)) //Text31
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11164), model.SqlGetText31());
                }
                else if (column == StringTable.StringTable.GetString(11180)) //Text31Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11180), model.SqlGetText31Bak());
                }
                else if (column == StringTable.StringTable.GetString(11202)) //Url31
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11202), model.SqlGetUrl31());
                }
                else if (column == StringTable.StringTable.GetString(11216)) //Url31Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11216), model.SqlGetUrl31Bak());
                }
                else if (column == StringTable.StringTable.GetString(11236)) //Text32
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11236), model.SqlGetText32());
                }
                else if (column == StringTable.StringTable.GetString(11252)) //Text32Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11252), model.SqlGetText32Bak());
                }
                else if (column == StringTable.StringTable.GetString(11274)) //Url32
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11274), model.SqlGetUrl32());
                }
                else if (column == StringTable.StringTable.GetString(11288)) //Url32Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11288), model.SqlGetUrl32Bak());
                }
                else if (column == StringTable.StringTable.GetString(11308)) //Text33
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11308), model.SqlGetText33());
                }
                else if (column == StringTable.StringTable.GetString(11324)) //Text33Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11324), model.SqlGetText33Bak());
                }
                else if (column == StringTable.StringTable.GetString(11346)) //Url33
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11346), model.SqlGetUrl33());
                }
                else if (column == StringTable.StringTable.GetString(11360)) //Url33Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11360), model.SqlGetUrl33Bak());
                }
                else if (column == StringTable.StringTable.GetString(11380)) //Text34
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11380), model.SqlGetText34());
                }
                else if (column == StringTable.StringTable.GetString(11396)) //Text34Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11396), model.SqlGetText34Bak());
                }
                else if (column == StringTable.StringTable.GetString(11418)) //Url34
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11418), model.SqlGetUrl34());
                }
                else if (column == StringTable.StringTable.GetString(11432)) //Url34Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(11432), model.SqlGetUrl34Bak());
                }
                else if (column == StringTable.StringTable.GetString(44588)) //Title4
                {
                    // Title4 is the 71st test. Its section has the same 18 branches as the other
                    // three and ends at the SqlGetUrl44Bak branch.
                    SetParameter(aComm, StringTable.StringTable.GetString(44588), model.SqlGetTitle4());
                }
                else if (column == StringTable.StringTable.GetString(44604)) //Title4Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(44604), model.SqlGetTitle4Bak());
                }
                else if (column == StringTable.StringTable.GetString(52936)) //Text41
                {
                    // The section numbering continues from Text41 to Text44 in the same pattern as
                    // before, so each getter name here pairs with the lookup in its own branch
                    // only.
                    SetParameter(aComm, StringTable.StringTable.GetString(52936), model.SqlGetText41());
                }
                else if (column == StringTable.StringTable.GetString(52952)) //Text41Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(52952), model.SqlGetText41Bak());
                }
                else if (column == StringTable.StringTable.GetString(52974)) //Url41
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(52974), model.SqlGetUrl41());
                }
                else if (column == StringTable.StringTable.GetString(52988)) //Url41Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(52988), model.SqlGetUrl41Bak());
                }
                else if (column == StringTable.StringTable.GetString(53008)) //Text42
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(53008), model.SqlGetText42());
                }
                else if (column == StringTable.StringTable.GetString(53024)) //Text42Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(53024), model.SqlGetText42Bak());
                }
                else if (column == StringTable.StringTable.GetString(53046)) //Url42
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(53046), model.SqlGetUrl42());
                }
                else if (column == StringTable.StringTable.GetString(53060)) //Url42Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(53060), model.SqlGetUrl42Bak());
                }
                else if (column == StringTable.StringTable.GetString(53080)) //Text43
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(53080), model.SqlGetText43());
                }
                else if (column == StringTable.StringTable.GetString(53096)) //Text43Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(53096), model.SqlGetText43Bak());
                }
                else if (column == StringTable.StringTable.GetString(53118)) //Url43
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(53118), model.SqlGetUrl43());
                }
                else if (column == StringTable.StringTable.GetString(53132)) //Url43Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(53132), model.SqlGetUrl43Bak());
                }
                else if (column == StringTable.StringTable.GetString(53152)) //Text44
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(53152), model.SqlGetText44());
                }
                else if (column == StringTable.StringTable.GetString(53168)) //Text44Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(53168), model.SqlGetText44Bak());
                }
                else if (column == StringTable.StringTable.GetString(53190)) //Url44
                {
                    // Url44 and its Bak twin close the fourth section. Only the two branches that
                    // stand outside any section come after them.
                    SetParameter(aComm, StringTable.StringTable.GetString(53190), model.SqlGetUrl44());
                }
                else if (column == StringTable.StringTable.GetString(53204)) //Url44Bak
                {
                    SetParameter(aComm, StringTable.StringTable.GetString(53204), model.SqlGetUrl44Bak());
                }
                else if (column == StringTable.StringTable.GetString(11892)) //Cause
                {
                    // Cause stands alone with no Bak twin and is the 89th test in the chain.
                    SetParameter(aComm, StringTable.StringTable.GetString(11892), model.SqlGetCause());
                }
                else if (column == StringTable.StringTable.GetString(2288)) //LastUpdateTime
                {
                    // This is the last branch and the 90th test. A name that fails here is dropped
                    // without a call, and the loop moves on to the next entry in aColumns.
                    SetParameter(aComm, StringTable.StringTable.GetString(2288), model.SqlGetLastUpdateTime());
                }
            }
        }
    }
}
