/*
 * Copies values from a JW_Guides record into a DbCommand as named parameters, but only for the
 * columns the caller lists. The single method walks aColumns in order. It matches each name
 * against a fixed set of 144 labels, reads the value through the record's matching SqlGet
 * accessor, and passes the command, the same name and that value to the three-argument
 * SetParameter overload. Names outside that set are skipped without error, so the caller must list
 * exactly the columns its SQL text refers to. DGuides is partial, and this part adds nothing
 * beyond this one method.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DGuides : DBasic, IGuides
    {
        /// <summary>
        /// NoInlining keeps this method out of JIT inlining, so it keeps its own stack frame and
        /// shows up under its own name in stack traces. Through params, a caller may pass any
        /// number of names, or none. With no names, the loop body never runs and the command is
        /// left as it was. Passing a null array directly makes the foreach throw
        /// NullReferenceException before anything is bound. aComm is never read here; it is handed
        /// through unchanged to every per-column call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_Guides aModel, params string[] aColumns)
        {
            // Parameters are bound in the order the caller lists the names, one call for each
            // entry. If a name appears twice, the SetParameter call for it runs twice with the
            // same name and value, and what a second call does is up to that overload. Binding
            // "Title1" does not bind "Title1Bak" or any other related column. Each name must be
            // listed on its own.
            foreach (var sColumns in aColumns)
            {
                // A string switch compares by ordinal value, so it is case-sensitive: "uuid" or
                // "UUID " with a trailing space matches nothing. A null entry in the array matches
                // no case either. With no default branch, an unmatched entry is skipped silently,
                // and the command simply lacks that parameter.
                switch (sColumns)
                {
                    // The name passed to SetParameter is always the same literal as the case
                    // label. A caller therefore uses one string both to pick the column here and
                    // to name its parameter in the command. Casting to object makes the compiler
                    // choose the overload whose value parameter is object, even if another
                    // overload matches the getter's return type more closely.
                    case "UUID":
                        SetParameter(aComm, "UUID", (object)aModel.SqlGetUUID());
                        break;
                    case "ID":
                        SetParameter(aComm, "ID", (object)aModel.SqlGetID());
                        break;
                    // The plan and group columns come in pairs, a UUID form and an ID form. Each
                    // form has its own case and getter, so a caller wanting both must list both
                    // names.
                    case "PlanUUID":
                        SetParameter(aComm, "PlanUUID", (object)aModel.SqlGetPlanUUID());
                        break;
                    case "PlanID":
                        SetParameter(aComm, "PlanID", (object)aModel.SqlGetPlanID());
                        break;
                    case "GroupUUID":
                        SetParameter(aComm, "GroupUUID", (object)aModel.SqlGetGroupUUID());
                        break;
                    case "GroupID":
                        SetParameter(aComm, "GroupID", (object)aModel.SqlGetGroupID());
                        break;
                    // The three status columns take the object-typed overload through the cast,
                    // like the identifier columns above.
                    case "ConflictsStatus":
                        SetParameter(aComm, "ConflictsStatus", (object)aModel.SqlGetConflictsStatus());
                        break;
                    case "RepeatStatus":
                        SetParameter(aComm, "RepeatStatus", (object)aModel.SqlGetRepeatStatus());
                        break;
                    case "OnlineStatus":
                        SetParameter(aComm, "OnlineStatus", (object)aModel.SqlGetOnlineStatus());
                        break;
                    // This call passes the getter's result without the object cast. The overload
                    // chosen therefore follows the declared return type of SqlGetLocalStatus,
                    // unlike its three neighbouring status columns.
                    case "LocalStatus":
                        SetParameter(aComm, "LocalStatus", aModel.SqlGetLocalStatus());
                        break;
                    // From Tag on, most value columns have a twin whose name ends in "Bak". The
                    // twin has its own case and getter, so the pair is bound independently. The
                    // three pairs Tag, Pause and Repeat still use the object cast.
                    case "Tag":
                        SetParameter(aComm, "Tag", (object)aModel.SqlGetTag());
                        break;
                    case "TagBak":
                        SetParameter(aComm, "TagBak", (object)aModel.SqlGetTagBak());
                        break;
                    case "Pause":
                        SetParameter(aComm, "Pause", (object)aModel.SqlGetPause());
                        break;
                    case "PauseBak":
                        SetParameter(aComm, "PauseBak", (object)aModel.SqlGetPauseBak());
                        break;
                    case "Repeat":
                        SetParameter(aComm, "Repeat", (object)aModel.SqlGetRepeat());
                        break;
                    case "RepeatBak":
                        SetParameter(aComm, "RepeatBak", (object)aModel.SqlGetRepeatBak());
                        break;
                    // From here through Cause, every value is passed without the object cast, so
                    // the overload follows each getter's return type. The text columns are laid
                    // out in three groups. Each group has a title and its Bak twin, followed by
                    // ten items of Text, TextBak, Url and UrlBak.
                    case "Title1":
                        SetParameter(aComm, "Title1", aModel.SqlGetTitle1());
                        break;
                    case "Title1Bak":
                        SetParameter(aComm, "Title1Bak", aModel.SqlGetTitle1Bak());
                        break;
                    // Item names are "Text" or "Url", then the group digit, then the item number
                    // within the group. For example, group 1 item 1 gives "Text11" and "Url11",
                    // and group 1 item 2 gives "Text12".
                    case "Text11":
                        SetParameter(aComm, "Text11", aModel.SqlGetText11());
                        break;
                    case "Text11Bak":
                        SetParameter(aComm, "Text11Bak", aModel.SqlGetText11Bak());
                        break;
                    case "Url11":
                        SetParameter(aComm, "Url11", aModel.SqlGetUrl11());
                        break;
                    case "Url11Bak":
                        SetParameter(aComm, "Url11Bak", aModel.SqlGetUrl11Bak());
                        break;
                    case "Text12":
                        SetParameter(aComm, "Text12", aModel.SqlGetText12());
                        break;
                    case "Text12Bak":
                        SetParameter(aComm, "Text12Bak", aModel.SqlGetText12Bak());
                        break;
                    case "Url12":
                        SetParameter(aComm, "Url12", aModel.SqlGetUrl12());
                        break;
                    case "Url12Bak":
                        SetParameter(aComm, "Url12Bak", aModel.SqlGetUrl12Bak());
                        break;
                    case "Text13":
                        SetParameter(aComm, "Text13", aModel.SqlGetText13());
                        break;
                    case "Text13Bak":
                        SetParameter(aComm, "Text13Bak", aModel.SqlGetText13Bak());
                        break;
                    case "Url13":
                        SetParameter(aComm, "Url13", aModel.SqlGetUrl13());
                        break;
                    case "Url13Bak":
                        SetParameter(aComm, "Url13Bak", aModel.SqlGetUrl13Bak());
                        break;
                    // Each item takes four consecutive cases: Text, TextBak, Url and UrlBak. Here
                    // that is item 4 of group 1.
                    case "Text14":
                        SetParameter(aComm, "Text14", aModel.SqlGetText14());
                        break;
                    case "Text14Bak":
                        SetParameter(aComm, "Text14Bak", aModel.SqlGetText14Bak());
                        break;
                    case "Url14":
                        SetParameter(aComm, "Url14", aModel.SqlGetUrl14());
                        break;
                    case "Url14Bak":
                        SetParameter(aComm, "Url14Bak", aModel.SqlGetUrl14Bak());
                        break;
                    case "Text15":
                        SetParameter(aComm, "Text15", aModel.SqlGetText15());
                        break;
                    case "Text15Bak":
                        SetParameter(aComm, "Text15Bak", aModel.SqlGetText15Bak());
                        break;
                    case "Url15":
                        SetParameter(aComm, "Url15", aModel.SqlGetUrl15());
                        break;
                    case "Url15Bak":
                        SetParameter(aComm, "Url15Bak", aModel.SqlGetUrl15Bak());
                        break;
                    case "Text16":
                        SetParameter(aComm, "Text16", aModel.SqlGetText16());
                        break;
                    case "Text16Bak":
                        SetParameter(aComm, "Text16Bak", aModel.SqlGetText16Bak());
                        break;
                    case "Url16":
                        SetParameter(aComm, "Url16", aModel.SqlGetUrl16());
                        break;
                    case "Url16Bak":
                        SetParameter(aComm, "Url16Bak", aModel.SqlGetUrl16Bak());
                        break;
                    // Item 7 of group 1 follows the same four-case pattern, with each name and its
                    // Bak twin kept separate.
                    case "Text17":
                        SetParameter(aComm, "Text17", aModel.SqlGetText17());
                        break;
                    case "Text17Bak":
                        SetParameter(aComm, "Text17Bak", aModel.SqlGetText17Bak());
                        break;
                    case "Url17":
                        SetParameter(aComm, "Url17", aModel.SqlGetUrl17());
                        break;
                    case "Url17Bak":
                        SetParameter(aComm, "Url17Bak", aModel.SqlGetUrl17Bak());
                        break;
                    case "Text18":
                        SetParameter(aComm, "Text18", aModel.SqlGetText18());
                        break;
                    case "Text18Bak":
                        SetParameter(aComm, "Text18Bak", aModel.SqlGetText18Bak());
                        break;
                    case "Url18":
                        SetParameter(aComm, "Url18", aModel.SqlGetUrl18());
                        break;
                    case "Url18Bak":
                        SetParameter(aComm, "Url18Bak", aModel.SqlGetUrl18Bak());
                        break;
                    case "Text19":
                        SetParameter(aComm, "Text19", aModel.SqlGetText19());
                        break;
                    case "Text19Bak":
                        SetParameter(aComm, "Text19Bak", aModel.SqlGetText19Bak());
                        break;
                    case "Url19":
                        SetParameter(aComm, "Url19", aModel.SqlGetUrl19());
                        break;
                    case "Url19Bak":
                        SetParameter(aComm, "Url19Bak", aModel.SqlGetUrl19Bak());
                        break;
                    // The tenth item appends "10" rather than a single digit. Group 1 item 10
                    // gives "Text1" + "10" = "Text110", not a label for group 11. A caller
                    // building names as prefix + group + item therefore gets the exact labels used
                    // here.
                    case "Text110":
                        SetParameter(aComm, "Text110", aModel.SqlGetText110());
                        break;
                    case "Text110Bak":
                        SetParameter(aComm, "Text110Bak", aModel.SqlGetText110Bak());
                        break;
                    case "Url110":
                        SetParameter(aComm, "Url110", aModel.SqlGetUrl110());
                        break;
                    case "Url110Bak":
                        SetParameter(aComm, "Url110Bak", aModel.SqlGetUrl110Bak());
                        break;
                    // Group 2 repeats group 1's layout with the group digit changed to 2: a Title2
                    // and Title2Bak pair, then items 1 to 10.
                    case "Title2":
                        SetParameter(aComm, "Title2", aModel.SqlGetTitle2());
                        break;
                    case "Title2Bak":
                        SetParameter(aComm, "Title2Bak", aModel.SqlGetTitle2Bak());
                        break;
                    case "Text21":
                        SetParameter(aComm, "Text21", aModel.SqlGetText21());
                        break;
                    case "Text21Bak":
                        SetParameter(aComm, "Text21Bak", aModel.SqlGetText21Bak());
                        break;
                    case "Url21":
                        SetParameter(aComm, "Url21", aModel.SqlGetUrl21());
                        break;
                    case "Url21Bak":
                        SetParameter(aComm, "Url21Bak", aModel.SqlGetUrl21Bak());
                        break;
                    case "Text22":
                        SetParameter(aComm, "Text22", aModel.SqlGetText22());
                        break;
                    case "Text22Bak":
                        SetParameter(aComm, "Text22Bak", aModel.SqlGetText22Bak());
                        break;
                    case "Url22":
                        SetParameter(aComm, "Url22", aModel.SqlGetUrl22());
                        break;
                    case "Url22Bak":
                        SetParameter(aComm, "Url22Bak", aModel.SqlGetUrl22Bak());
                        break;
                    case "Text23":
                        SetParameter(aComm, "Text23", aModel.SqlGetText23());
                        break;
                    case "Text23Bak":
                        SetParameter(aComm, "Text23Bak", aModel.SqlGetText23Bak());
                        break;
                    case "Url23":
                        SetParameter(aComm, "Url23", aModel.SqlGetUrl23());
                        break;
                    case "Url23Bak":
                        SetParameter(aComm, "Url23Bak", aModel.SqlGetUrl23Bak());
                        break;
                    case "Text24":
                        SetParameter(aComm, "Text24", aModel.SqlGetText24());
                        break;
                    case "Text24Bak":
                        SetParameter(aComm, "Text24Bak", aModel.SqlGetText24Bak());
                        break;
                    case "Url24":
                        SetParameter(aComm, "Url24", aModel.SqlGetUrl24());
                        break;
                    case "Url24Bak":
                        SetParameter(aComm, "Url24Bak", aModel.SqlGetUrl24Bak());
                        break;
                    // Group 2 item 5 gives "Text25", "Text25Bak", "Url25" and "Url25Bak", using
                    // the same prefix + group + item scheme.
                    case "Text25":
                        SetParameter(aComm, "Text25", aModel.SqlGetText25());
                        break;
                    case "Text25Bak":
                        SetParameter(aComm, "Text25Bak", aModel.SqlGetText25Bak());
                        break;
                    case "Url25":
                        SetParameter(aComm, "Url25", aModel.SqlGetUrl25());
                        break;
                    case "Url25Bak":
                        SetParameter(aComm, "Url25Bak", aModel.SqlGetUrl25Bak());
                        break;
                    case "Text26":
                        SetParameter(aComm, "Text26", aModel.SqlGetText26());
                        break;
                    case "Text26Bak":
                        SetParameter(aComm, "Text26Bak", aModel.SqlGetText26Bak());
                        break;
                    case "Url26":
                        SetParameter(aComm, "Url26", aModel.SqlGetUrl26());
                        break;
                    case "Url26Bak":
                        SetParameter(aComm, "Url26Bak", aModel.SqlGetUrl26Bak());
                        break;
                    case "Text27":
                        SetParameter(aComm, "Text27", aModel.SqlGetText27());
                        break;
                    case "Text27Bak":
                        SetParameter(aComm, "Text27Bak", aModel.SqlGetText27Bak());
                        break;
                    case "Url27":
                        SetParameter(aComm, "Url27", aModel.SqlGetUrl27());
                        break;
                    case "Url27Bak":
                        SetParameter(aComm, "Url27Bak", aModel.SqlGetUrl27Bak());
                        break;
                    case "Text28":
                        SetParameter(aComm, "Text28", aModel.SqlGetText28());
                        break;
                    case "Text28Bak":
                        SetParameter(aComm, "Text28Bak", aModel.SqlGetText28Bak());
                        break;
                    case "Url28":
                        SetParameter(aComm, "Url28", aModel.SqlGetUrl28());
                        break;
                    case "Url28Bak":
                        SetParameter(aComm, "Url28Bak", aModel.SqlGetUrl28Bak());
                        break;
                    case "Text29":
                        SetParameter(aComm, "Text29", aModel.SqlGetText29());
                        break;
                    case "Text29Bak":
                        SetParameter(aComm, "Text29Bak", aModel.SqlGetText29Bak());
                        break;
                    case "Url29":
                        SetParameter(aComm, "Url29", aModel.SqlGetUrl29());
                        break;
                    case "Url29Bak":
                        SetParameter(aComm, "Url29Bak", aModel.SqlGetUrl29Bak());
                        break;
                    // "Text210" is group 2 item 10, that is "Text2" + "10". It ends group 2, which
                    // has 2 title cases plus 10 × 4 item cases = 42 cases.
                    case "Text210":
                        SetParameter(aComm, "Text210", aModel.SqlGetText210());
                        break;
                    case "Text210Bak":
                        SetParameter(aComm, "Text210Bak", aModel.SqlGetText210Bak());
                        break;
                    case "Url210":
                        SetParameter(aComm, "Url210", aModel.SqlGetUrl210());
                        break;
                    case "Url210Bak":
                        SetParameter(aComm, "Url210Bak", aModel.SqlGetUrl210Bak());
                        break;
                    // Group 3 uses the same layout again with the group digit 3, starting with
                    // Title3 and Title3Bak.
                    case "Title3":
                        SetParameter(aComm, "Title3", aModel.SqlGetTitle3());
                        break;
                    case "Title3Bak":
                        SetParameter(aComm, "Title3Bak", aModel.SqlGetTitle3Bak());
                        break;
                    case "Text31":
                        SetParameter(aComm, "Text31", aModel.SqlGetText31());
                        break;
                    case "Text31Bak":
                        SetParameter(aComm, "Text31Bak", aModel.SqlGetText31Bak());
                        break;
                    case "Url31":
                        SetParameter(aComm, "Url31", aModel.SqlGetUrl31());
                        break;
                    case "Url31Bak":
                        SetParameter(aComm, "Url31Bak", aModel.SqlGetUrl31Bak());
                        break;
                    case "Text32":
                        SetParameter(aComm, "Text32", aModel.SqlGetText32());
                        break;
                    case "Text32Bak":
                        SetParameter(aComm, "Text32Bak", aModel.SqlGetText32Bak());
                        break;
                    case "Url32":
                        SetParameter(aComm, "Url32", aModel.SqlGetUrl32());
                        break;
                    case "Url32Bak":
                        SetParameter(aComm, "Url32Bak", aModel.SqlGetUrl32Bak());
                        break;
                    case "Text33":
                        SetParameter(aComm, "Text33", aModel.SqlGetText33());
                        break;
                    case "Text33Bak":
                        SetParameter(aComm, "Text33Bak", aModel.SqlGetText33Bak());
                        break;
                    case "Url33":
                        SetParameter(aComm, "Url33", aModel.SqlGetUrl33());
                        break;
                    case "Url33Bak":
                        SetParameter(aComm, "Url33Bak", aModel.SqlGetUrl33Bak());
                        break;
                    case "Text34":
                        SetParameter(aComm, "Text34", aModel.SqlGetText34());
                        break;
                    case "Text34Bak":
                        SetParameter(aComm, "Text34Bak", aModel.SqlGetText34Bak());
                        break;
                    case "Url34":
                        SetParameter(aComm, "Url34", aModel.SqlGetUrl34());
                        break;
                    case "Url34Bak":
                        SetParameter(aComm, "Url34Bak", aModel.SqlGetUrl34Bak());
                        break;
                    case "Text35":
                        SetParameter(aComm, "Text35", aModel.SqlGetText35());
                        break;
                    case "Text35Bak":
                        SetParameter(aComm, "Text35Bak", aModel.SqlGetText35Bak());
                        break;
                    case "Url35":
                        SetParameter(aComm, "Url35", aModel.SqlGetUrl35());
                        break;
                    case "Url35Bak":
                        SetParameter(aComm, "Url35Bak", aModel.SqlGetUrl35Bak());
                        break;
                    // Group 3 item 6 takes four cases, as every item does. Its Text and Url values
                    // come from separate getters and are bound under separate names.
                    case "Text36":
                        SetParameter(aComm, "Text36", aModel.SqlGetText36());
                        break;
                    case "Text36Bak":
                        SetParameter(aComm, "Text36Bak", aModel.SqlGetText36Bak());
                        break;
                    case "Url36":
                        SetParameter(aComm, "Url36", aModel.SqlGetUrl36());
                        break;
                    case "Url36Bak":
                        SetParameter(aComm, "Url36Bak", aModel.SqlGetUrl36Bak());
                        break;
                    case "Text37":
                        SetParameter(aComm, "Text37", aModel.SqlGetText37());
                        break;
                    case "Text37Bak":
                        SetParameter(aComm, "Text37Bak", aModel.SqlGetText37Bak());
                        break;
                    case "Url37":
                        SetParameter(aComm, "Url37", aModel.SqlGetUrl37());
                        break;
                    case "Url37Bak":
                        SetParameter(aComm, "Url37Bak", aModel.SqlGetUrl37Bak());
                        break;
                    case "Text38":
                        SetParameter(aComm, "Text38", aModel.SqlGetText38());
                        break;
                    case "Text38Bak":
                        SetParameter(aComm, "Text38Bak", aModel.SqlGetText38Bak());
                        break;
                    case "Url38":
                        SetParameter(aComm, "Url38", aModel.SqlGetUrl38());
                        break;
                    case "Url38Bak":
                        SetParameter(aComm, "Url38Bak", aModel.SqlGetUrl38Bak());
                        break;
                    case "Text39":
                        SetParameter(aComm, "Text39", aModel.SqlGetText39());
                        break;
                    case "Text39Bak":
                        SetParameter(aComm, "Text39Bak", aModel.SqlGetText39Bak());
                        break;
                    case "Url39":
                        SetParameter(aComm, "Url39", aModel.SqlGetUrl39());
                        break;
                    case "Url39Bak":
                        SetParameter(aComm, "Url39Bak", aModel.SqlGetUrl39Bak());
                        break;
                    // "Text310" is group 3 item 10 and closes the text groups. The three groups
                    // together account for 3 × 42 = 126 of the 144 cases.
                    case "Text310":
                        SetParameter(aComm, "Text310", aModel.SqlGetText310());
                        break;
                    case "Text310Bak":
                        SetParameter(aComm, "Text310Bak", aModel.SqlGetText310Bak());
                        break;
                    case "Url310":
                        SetParameter(aComm, "Url310", aModel.SqlGetUrl310());
                        break;
                    case "Url310Bak":
                        SetParameter(aComm, "Url310Bak", aModel.SqlGetUrl310Bak());
                        break;
                    // Cause has no Bak twin and passes its value without the object cast.
                    case "Cause":
                        SetParameter(aComm, "Cause", aModel.SqlGetCause());
                        break;
                    // The last case uses the object cast again. Adding 16 identifier, status and
                    // flag cases, 126 text-group cases, Cause and this one gives 144 labels in
                    // all. A new column needs its own case here, or its name will be skipped
                    // silently when listed.
                    case "LastUpdateTime":
                        SetParameter(aComm, "LastUpdateTime", (object)aModel.SqlGetLastUpdateTime());
                        break;
                }
            }
        }
    }

}
