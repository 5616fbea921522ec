/*
 * Lists link column names as constants equal to their identifiers. First come row, plan and group
 * IDs, four status columns, and the Tag, Pause and Repeat pairs. Then come ten numbered entries,
 * each with a Dece, a Text and a Url, and each of those has a Bak twin, giving 60 constants. Cause
 * and LastUpdateTime end the list alone.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CLinks
    {
        public const string UUID = "UUID";
        public const string ID = "ID";
        public const string PlanUUID = "PlanUUID";
        public const string PlanID = "PlanID";
        public const string GroupUUID = "GroupUUID";
        public const string GroupID = "GroupID";

        /// <summary>
        /// As in CGuides, the four status columns here have no Bak twin.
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
        /// Entry 1 starts with Dece1. The trailing digits name the entry, and the Dece, Text and
        /// Url constants with the same digits belong together.
        /// </summary>
        public const string Dece1 = "Dece1";
        public const string Dece1Bak = "Dece1Bak";

        public const string Text1 = "Text1";
        public const string Text1Bak = "Text1Bak";

        public const string Url1 = "Url1";
        public const string Url1Bak = "Url1Bak";

        public const string Dece2 = "Dece2";
        public const string Dece2Bak = "Dece2Bak";

        public const string Text2 = "Text2";
        public const string Text2Bak = "Text2Bak";

        public const string Url2 = "Url2";
        public const string Url2Bak = "Url2Bak";

        public const string Dece3 = "Dece3";
        public const string Dece3Bak = "Dece3Bak";

        public const string Text3 = "Text3";
        public const string Text3Bak = "Text3Bak";

        public const string Url3 = "Url3";
        public const string Url3Bak = "Url3Bak";

        public const string Dece4 = "Dece4";
        public const string Dece4Bak = "Dece4Bak";

        public const string Text4 = "Text4";
        public const string Text4Bak = "Text4Bak";

        public const string Url4 = "Url4";
        public const string Url4Bak = "Url4Bak";

        public const string Dece5 = "Dece5";
        public const string Dece5Bak = "Dece5Bak";

        public const string Text5 = "Text5";
        public const string Text5Bak = "Text5Bak";

        public const string Url5 = "Url5";
        public const string Url5Bak = "Url5Bak";

        public const string Dece6 = "Dece6";
        public const string Dece6Bak = "Dece6Bak";

        public const string Text6 = "Text6";
        public const string Text6Bak = "Text6Bak";

        public const string Url6 = "Url6";
        public const string Url6Bak = "Url6Bak";

        public const string Dece7 = "Dece7";
        public const string Dece7Bak = "Dece7Bak";

        public const string Text7 = "Text7";
        public const string Text7Bak = "Text7Bak";

        public const string Url7 = "Url7";
        public const string Url7Bak = "Url7Bak";

        public const string Dece8 = "Dece8";
        public const string Dece8Bak = "Dece8Bak";

        public const string Text8 = "Text8";
        public const string Text8Bak = "Text8Bak";

        public const string Url8 = "Url8";
        public const string Url8Bak = "Url8Bak";

        public const string Dece9 = "Dece9";
        public const string Dece9Bak = "Dece9Bak";

        public const string Text9 = "Text9";
        public const string Text9Bak = "Text9Bak";

        public const string Url9 = "Url9";
        public const string Url9Bak = "Url9Bak";

        /// <summary>
        /// Entry ten has two digits, so Dece10, Text10 and Url10 form the tenth entry, not an
        /// extension of entry 1.
        /// </summary>
        public const string Dece10 = "Dece10";
        public const string Dece10Bak = "Dece10Bak";

        /// <summary>
        /// Text1Bak, Text10 and Text10Bak all start with Text1, so a prefix test on Text1 selects
        /// four columns. Only an exact comparison picks one.
        /// </summary>
        public const string Text10 = "Text10";
        public const string Text10Bak = "Text10Bak";

        public const string Url10 = "Url10";
        public const string Url10Bak = "Url10Bak";

        /// <summary>
        /// Cause has no Bak twin and carries the same string value as CGuides.Cause.
        /// </summary>
        public const string Cause = "Cause";

        public const string LastUpdateTime = "LastUpdateTime";
    }
}
