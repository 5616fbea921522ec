/*
 * Column names for a table whose rows point at a plan and a group through both a UUID and an ID
 * column. It lists exactly the same names as CMobileShortSublinks, so the strings match one for
 * one and differ only in which class is named at the call site. Content runs through ten numbered
 * slots of Text and Url. Each column from Tag through Url10Bak comes with a Bak partner holding
 * the same name plus that suffix.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CPCShortSublinks
    {

        public const string UUID = "UUID";

        public const string ID = "ID";

        public const string PlanUUID = "PlanUUID";

        public const string PlanID = "PlanID";

        public const string GroupUUID = "GroupUUID";

        public const string GroupID = "GroupID";

        /// <summary>
        /// ConflictsStatus, RepeatStatus, OnlineStatus and LocalStatus have no Bak partner.
        /// </summary>
        public const string ConflictsStatus = "ConflictsStatus";

        public const string RepeatStatus = "RepeatStatus";

        public const string OnlineStatus = "OnlineStatus";

        public const string LocalStatus = "LocalStatus";

        public const string Tag = "Tag";

        public const string TagBak = "TagBak";

        public const string Pause = "Pause";

        public const string PauseBak = "PauseBak";

        public const string Repeat = "Repeat";

        public const string RepeatBak = "RepeatBak";

        /// <summary>
        /// First of ten Text and Url slots; the rest follow with only the digit changed, e.g. slot
        /// 10 is Text10, Text10Bak, Url10 and Url10Bak.
        /// </summary>
        public const string Text1 = "Text1";

        public const string Text1Bak = "Text1Bak";

        public const string Url1 = "Url1";

        public const string Url1Bak = "Url1Bak";

        public const string Text2 = "Text2";

        public const string Text2Bak = "Text2Bak";

        public const string Url2 = "Url2";

        public const string Url2Bak = "Url2Bak";

        public const string Text3 = "Text3";

        public const string Text3Bak = "Text3Bak";

        public const string Url3 = "Url3";

        public const string Url3Bak = "Url3Bak";

        public const string Text4 = "Text4";

        public const string Text4Bak = "Text4Bak";

        public const string Url4 = "Url4";

        public const string Url4Bak = "Url4Bak";

        public const string Text5 = "Text5";

        public const string Text5Bak = "Text5Bak";

        public const string Url5 = "Url5";

        public const string Url5Bak = "Url5Bak";

        public const string Text6 = "Text6";

        public const string Text6Bak = "Text6Bak";

        public const string Url6 = "Url6";

        public const string Url6Bak = "Url6Bak";

        public const string Text7 = "Text7";

        public const string Text7Bak = "Text7Bak";

        public const string Url7 = "Url7";

        public const string Url7Bak = "Url7Bak";

        public const string Text8 = "Text8";

        public const string Text8Bak = "Text8Bak";

        public const string Url8 = "Url8";

        public const string Url8Bak = "Url8Bak";

        public const string Text9 = "Text9";

        public const string Text9Bak = "Text9Bak";

        public const string Url9 = "Url9";

        public const string Url9Bak = "Url9Bak";

        public const string Text10 = "Text10";

        public const string Text10Bak = "Text10Bak";

        public const string Url10 = "Url10";

        public const string Url10Bak = "Url10Bak";

        /// <summary>
        /// Cause and LastUpdateTime have no Bak partner; as constants they are copied into callers
        /// at compile time, so changing a value needs a rebuild of dependents.
        /// </summary>
        public const string Cause = "Cause";

        public const string LastUpdateTime = "LastUpdateTime";
    }
}
