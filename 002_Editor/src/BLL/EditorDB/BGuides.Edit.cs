/*
 * Copies chosen properties from one guide record onto another, where both are passed as MGuides
 * and treated as JW_Guides. The caller passes column names, and each name is matched against
 * strings looked up by number in StringTable. A name that matches copies that one property from
 * aValue onto aSource, so aSource is the object that changes. Names that match nothing are
 * skipped. Any exception is logged and swallowed, so the caller gets no error and keeps whatever
 * was copied before the failure.
 */
using Editor.Domain;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Text;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {

        /// <summary>
        /// NoInlining keeps Edit as its own stack frame, so a logged exception's stack trace names
        /// this method. The roles are the reverse of what the names suggest: aSource is the target
        /// that is written to, and aValue is where values are read from. aSource is changed in
        /// place and nothing is returned. Only properties whose column names appear in
        /// aValueColumns are touched, and every other property on aSource keeps its old value. This
        /// lets a caller apply a partial update from an edited copy onto the stored record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Edit(Editor.Domain.EditorDB.MGuides aSource, Editor.Domain.EditorDB.MGuides aValue, params string[] aValueColumns)
        {
            // Everything runs inside this try so that no failure reaches the caller. A null
            // aValueColumns array makes the foreach throw, and a failed cast in any branch also
            // throws. Both cases end in the catch below. Assignments made before the exception
            // stay in place on aSource, so a failure can leave it partly updated.
            try {
                // If either object is null, the method returns without changing anything and
                // without logging. The cast to JW_Guides is not checked here; it happens inside
                // each matching branch instead. An object of another MGuides type is therefore
                // only caught when some column name matches. If no name matches, the call is a
                // silent no-op even for the wrong type.
                if ((aSource != null)&& (aValue!=null)) {
                    // The names are handled in the order given, and an empty array does nothing.
                    // Repeating a name copies the same value twice, which leaves the same result
                    // as copying it once. Order only matters when a cast fails partway through,
                    // because names after the failing one are never reached.
                    foreach (string aValueColumn in aValueColumns) {
                        // Each name is compared in turn against one StringTable lookup per branch,
                        // from top to bottom, and the first match wins. A name that only matches
                        // near the end of the chain costs well over a hundred lookups and
                        // comparisons. The comparison uses ==, so matching is ordinal and
                        // case-sensitive: a name that differs only in case matches nothing and is
                        // dropped silently. For example, with aValueColumns holding the strings
                        // returned for 51934 and 65744, only PlanID and LastUpdateTime are copied
                        // from aValue onto aSource. To support a new property, add a branch with
                        // its own lookup number, and keep the number unique so an earlier branch
                        // does not catch it first.
                        if (aValueColumn == StringTable.StringTable.GetString(27442)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).UUID = ((Editor.Domain.EditorDB.JW_Guides)aValue).UUID;
                        } else if (aValueColumn == StringTable.StringTable.GetString(51908)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).ID = ((Editor.Domain.EditorDB.JW_Guides)aValue).ID;
                        } else if (aValueColumn == StringTable.StringTable.GetString(52788)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).PlanUUID = ((Editor.Domain.EditorDB.JW_Guides)aValue).PlanUUID;
                        } else if (aValueColumn == StringTable.StringTable.GetString(51934)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).PlanID = ((Editor.Domain.EditorDB.JW_Guides)aValue).PlanID;
                        } else if (aValueColumn == StringTable.StringTable.GetString(52766)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).GroupUUID = ((Editor.Domain.EditorDB.JW_Guides)aValue).GroupUUID;
                        } else if (aValueColumn == StringTable.StringTable.GetString(51916)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).GroupID = ((Editor.Domain.EditorDB.JW_Guides)aValue).GroupID;
                        } else if (aValueColumn == StringTable.StringTable.GetString(52872)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).ConflictsStatus = ((Editor.Domain.EditorDB.JW_Guides)aValue).ConflictsStatus;
                        } else if (aValueColumn == StringTable.StringTable.GetString(52844)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).RepeatStatus = ((Editor.Domain.EditorDB.JW_Guides)aValue).RepeatStatus;
                        } else if (aValueColumn == StringTable.StringTable.GetString(57326)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).OnlineStatus = ((Editor.Domain.EditorDB.JW_Guides)aValue).OnlineStatus;
                        } else if (aValueColumn == StringTable.StringTable.GetString(52818)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).LocalStatus = ((Editor.Domain.EditorDB.JW_Guides)aValue).LocalStatus;
                        } else if (aValueColumn == StringTable.StringTable.GetString(52808)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Tag = ((Editor.Domain.EditorDB.JW_Guides)aValue).Tag;
                        } else if (aValueColumn == StringTable.StringTable.GetString(85820)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).TagBak = ((Editor.Domain.EditorDB.JW_Guides)aValue).TagBak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(58544)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Pause = ((Editor.Domain.EditorDB.JW_Guides)aValue).Pause;
                        } else if (aValueColumn == StringTable.StringTable.GetString(85970)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).PauseBak = ((Editor.Domain.EditorDB.JW_Guides)aValue).PauseBak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(85780)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Repeat = ((Editor.Domain.EditorDB.JW_Guides)aValue).Repeat;
                        } else if (aValueColumn == StringTable.StringTable.GetString(85948)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).RepeatBak = ((Editor.Domain.EditorDB.JW_Guides)aValue).RepeatBak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68584)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Title1 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Title1;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157616)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Title1Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Title1Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68760)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text11 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text11;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157638)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text11Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text11Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(65992)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url11 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url11;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157660)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url11Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url11Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68776)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text12 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text12;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157680)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text12Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text12Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66006)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url12 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url12;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157702)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url12Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url12Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68792)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text13 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text13;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157722)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text13Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text13Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66020)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url13 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url13;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157744)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url13Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url13Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68808)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text14 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text14;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157764)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text14Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text14Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66034)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url14 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url14;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157786)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url14Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url14Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68824)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text15 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text15;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157806)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text15Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text15Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66048)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url15 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url15;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157828)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url15Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url15Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68840)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text16 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text16;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157848)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text16Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text16Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66062)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url16 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url16;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157870)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url16Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url16Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68856)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text17 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text17;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157890)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text17Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text17Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66076)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url17 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url17;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157912)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url17Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url17Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68872)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text18 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text18;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157932)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text18Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text18Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66090)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url18 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url18;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157954)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url18Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url18Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68888)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text19 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text19;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157974)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text19Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text19Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66104)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url19 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url19;
                        } else if (aValueColumn == StringTable.StringTable.GetString(157996)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url19Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url19Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68904)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text110 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text110;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158016)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text110Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text110Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66118)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url110 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url110;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158040)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url110Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url110Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68628)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Title2 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Title2;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158062)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Title2Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Title2Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68922)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text21 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text21;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158084)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text21Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text21Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66134)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url21 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url21;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158106)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url21Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url21Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68938)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text22 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text22;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158126)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text22Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text22Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66148)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url22 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url22;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158148)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url22Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url22Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68954)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text23 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text23;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158168)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text23Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text23Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66162)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url23 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url23;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158190)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url23Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url23Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68970)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text24 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text24;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158210)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text24Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text24Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66176)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url24 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url24;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158232)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url24Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url24Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68986)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text25 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text25;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158252)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text25Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text25Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66190)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url25 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url25;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158274)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url25Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url25Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(69002)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text26 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text26;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158294)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text26Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text26Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66204)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url26 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url26;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158316)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url26Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url26Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(69018)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text27 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text27;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158336)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text27Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text27Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66218)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url27 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url27;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158358)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url27Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url27Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(69034)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text28 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text28;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158378)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text28Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text28Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66232)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url28 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url28;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158400)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url28Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url28Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(69050)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text29 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text29;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158420)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text29Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text29Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66246)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url29 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url29;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158442)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url29Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url29Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(69066)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text210 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text210;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158462)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text210Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text210Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66260)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url210 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url210;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158486)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url210Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url210Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(68672)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Title3 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Title3;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158508)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Title3Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Title3Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(69084)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text31 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text31;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158530)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text31Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text31Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66276)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url31 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url31;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158552)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url31Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url31Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(69100)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text32 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text32;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158572)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text32Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text32Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66290)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url32 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url32;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158594)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url32Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url32Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(69116)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text33 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text33;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158614)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text33Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text33Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66304)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url33 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url33;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158636)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url33Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url33Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(69132)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text34 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text34;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158656)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text34Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text34Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66318)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url34 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url34;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158678)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url34Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url34Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(69148)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text35 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text35;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158698)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text35Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text35Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66332)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url35 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url35;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158720)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url35Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url35Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(69164)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text36 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text36;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158740)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text36Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text36Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66346)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url36 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url36;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158762)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url36Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url36Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(69180)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text37 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text37;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158782)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text37Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text37Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66360)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url37 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url37;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158804)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url37Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url37Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(69196)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text38 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text38;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158824)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text38Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text38Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66374)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url38 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url38;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158846)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url38Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url38Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(69212)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text39 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text39;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158866)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text39Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text39Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66388)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url39 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url39;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158888)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url39Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url39Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(69228)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text310 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text310;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158908)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Text310Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Text310Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(66402)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url310 = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url310;
                        } else if (aValueColumn == StringTable.StringTable.GetString(158932)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Url310Bak = ((Editor.Domain.EditorDB.JW_Guides)aValue).Url310Bak;
                        } else if (aValueColumn == StringTable.StringTable.GetString(88032)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).Cause = ((Editor.Domain.EditorDB.JW_Guides)aValue).Cause;
                        } else if (aValueColumn == StringTable.StringTable.GetString(65744)) {
                            ((Editor.Domain.EditorDB.JW_Guides)aSource).LastUpdateTime = ((Editor.Domain.EditorDB.JW_Guides)aValue).LastUpdateTime;
                        }
                    }
                }
            } catch (Exception ee) {
                // The exception goes to the application logger and the method then returns
                // normally. Callers cannot tell from the call whether the copy finished, only from
                // the log.
                App.Logging.LogContext.GetLogger().Print.Error(ee);
            }
        }
    }
}
