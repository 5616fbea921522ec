/*
 * Lists guide column names as string constants whose values equal their identifiers. First come
 * IDs for the row, its plan and its group, four status columns, and the Tag, Pause and Repeat
 * pairs. Then come three numbered blocks, each holding a Title and ten Text and Url entries, with
 * a Bak twin for every one. That makes 42 constants per block. Cause and LastUpdateTime close the
 * list without Bak twins.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CGuides
    {
        public const string UUID = "UUID";
        public const string ID = "ID";
        public const string PlanUUID = "PlanUUID";
        public const string PlanID = "PlanID";
        public const string GroupUUID = "GroupUUID";
        public const string GroupID = "GroupID";
        /// <summary>
        /// The conflicts, repeat, online and local status columns have no Bak twin, unlike the
        /// editable fields that follow them.
        /// </summary>
        public const string ConflictsStatus = "ConflictsStatus";
        public const string RepeatStatus = "RepeatStatus";
        public const string OnlineStatus = "OnlineStatus";
        public const string LocalStatus = "LocalStatus";

        /// <summary>
        /// Tag, Pause and Repeat each pair a value with a column of the same name plus Bak.
        /// </summary>
        public const string Tag = "Tag";
        public const string TagBak = "TagBak";
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";

        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";

        /// <summary>
        /// Block 1 opens with its title. The digit after Title names the block and is reused as the
        /// first digit of every Text and Url inside it.
        /// </summary>
        public const string Title1 = "Title1";
        public const string Title1Bak = "Title1Bak";

        /// <summary>
        /// Text and Url names join the block number and the entry number with no separator. For
        /// example, Text11 is block 1 entry 1, and Text15 is block 1 entry 5.
        /// </summary>
        public const string Text11 = "Text11";
        public const string Text11Bak = "Text11Bak";

        /// <summary>
        /// Each Url constant follows the Text with the same digits, so Text11 and Url11 sit
        /// together as one entry, each with its own Bak.
        /// </summary>
        public const string Url11 = "Url11";
        public const string Url11Bak = "Url11Bak";

        public const string Text12 = "Text12";
        public const string Text12Bak = "Text12Bak";

        public const string Url12 = "Url12";
        public const string Url12Bak = "Url12Bak";

        public const string Text13 = "Text13";
        public const string Text13Bak = "Text13Bak";

        public const string Url13 = "Url13";
        public const string Url13Bak = "Url13Bak";

        public const string Text14 = "Text14";
        public const string Text14Bak = "Text14Bak";

        public const string Url14 = "Url14";
        public const string Url14Bak = "Url14Bak";

        public const string Text15 = "Text15";
        public const string Text15Bak = "Text15Bak";

        public const string Url15 = "Url15";
        public const string Url15Bak = "Url15Bak";

        public const string Text16 = "Text16";
        public const string Text16Bak = "Text16Bak";

        public const string Url16 = "Url16";
        public const string Url16Bak = "Url16Bak";

        public const string Text17 = "Text17";
        public const string Text17Bak = "Text17Bak";

        public const string Url17 = "Url17";
        public const string Url17Bak = "Url17Bak";

        public const string Text18 = "Text18";
        public const string Text18Bak = "Text18Bak";

        public const string Url18 = "Url18";
        public const string Url18Bak = "Url18Bak";

        public const string Text19 = "Text19";
        public const string Text19Bak = "Text19Bak";

        public const string Url19 = "Url19";
        public const string Url19Bak = "Url19Bak";

        /// <summary>
        /// Entry ten makes the name one digit longer: Text110 is block 1 entry 10, not a block 11.
        /// The same shape recurs as Text210 and Text310.
        /// </summary>
        public const string Text110 = "Text110";
        public const string Text110Bak = "Text110Bak";

        /// <summary>
        /// Url110 also begins with Url11, so a prefix match on Url11 picks up Url11, Url11Bak,
        /// Url110 and Url110Bak together. Only an exact comparison selects a single column.
        /// </summary>
        public const string Url110 = "Url110";
        public const string Url110Bak = "Url110Bak";


        /// <summary>
        /// Block 2 repeats the layout of block 1 with 2 as the first digit, running from Title2
        /// through Url210Bak.
        /// </summary>
        public const string Title2 = "Title2";
        public const string Title2Bak = "Title2Bak";

        public const string Text21 = "Text21";
        public const string Text21Bak = "Text21Bak";

        public const string Url21 = "Url21";
        public const string Url21Bak = "Url21Bak";

        public const string Text22 = "Text22";
        public const string Text22Bak = "Text22Bak";

        public const string Url22 = "Url22";
        public const string Url22Bak = "Url22Bak";

        public const string Text23 = "Text23";
        public const string Text23Bak = "Text23Bak";

        public const string Url23 = "Url23";
        public const string Url23Bak = "Url23Bak";

        public const string Text24 = "Text24";
        public const string Text24Bak = "Text24Bak";

        public const string Url24 = "Url24";
        public const string Url24Bak = "Url24Bak";

        public const string Text25 = "Text25";
        public const string Text25Bak = "Text25Bak";

        public const string Url25 = "Url25";
        public const string Url25Bak = "Url25Bak";

        public const string Text26 = "Text26";
        public const string Text26Bak = "Text26Bak";

        public const string Url26 = "Url26";
        public const string Url26Bak = "Url26Bak";

        public const string Text27 = "Text27";
        public const string Text27Bak = "Text27Bak";

        public const string Url27 = "Url27";
        public const string Url27Bak = "Url27Bak";

        public const string Text28 = "Text28";
        public const string Text28Bak = "Text28Bak";

        public const string Url28 = "Url28";
        public const string Url28Bak = "Url28Bak";

        public const string Text29 = "Text29";
        public const string Text29Bak = "Text29Bak";

        public const string Url29 = "Url29";
        public const string Url29Bak = "Url29Bak";

        public const string Text210 = "Text210";
        public const string Text210Bak = "Text210Bak";

        public const string Url210 = "Url210";
        public const string Url210Bak = "Url210Bak";


        /// <summary>
        /// Block 3 follows the same layout with 3, from Title3 through Url310Bak, and is the last
        /// numbered block.
        /// </summary>
        public const string Title3 = "Title3";
        public const string Title3Bak = "Title3Bak";

        public const string Text31 = "Text31";
        public const string Text31Bak = "Text31Bak";

        public const string Url31 = "Url31";
        public const string Url31Bak = "Url31Bak";

        public const string Text32 = "Text32";
        public const string Text32Bak = "Text32Bak";

        public const string Url32 = "Url32";
        public const string Url32Bak = "Url32Bak";

        public const string Text33 = "Text33";
        public const string Text33Bak = "Text33Bak";

        public const string Url33 = "Url33";
        public const string Url33Bak = "Url33Bak";

        public const string Text34 = "Text34";
        public const string Text34Bak = "Text34Bak";

        public const string Url34 = "Url34";
        public const string Url34Bak = "Url34Bak";

        public const string Text35 = "Text35";
        public const string Text35Bak = "Text35Bak";

        public const string Url35 = "Url35";
        public const string Url35Bak = "Url35Bak";

        public const string Text36 = "Text36";
        public const string Text36Bak = "Text36Bak";

        public const string Url36 = "Url36";
        public const string Url36Bak = "Url36Bak";

        public const string Text37 = "Text37";
        public const string Text37Bak = "Text37Bak";

        public const string Url37 = "Url37";
        public const string Url37Bak = "Url37Bak";

        public const string Text38 = "Text38";
        public const string Text38Bak = "Text38Bak";

        public const string Url38 = "Url38";
        public const string Url38Bak = "Url38Bak";

        public const string Text39 = "Text39";
        public const string Text39Bak = "Text39Bak";

        public const string Url39 = "Url39";
        public const string Url39Bak = "Url39Bak";

        public const string Text310 = "Text310";
        public const string Text310Bak = "Text310Bak";

        public const string Url310 = "Url310";
        public const string Url310Bak = "Url310Bak";

        /// <summary>
        /// Cause stands alone with no Bak twin, unlike the entries above it.
        /// </summary>
        public const string Cause = "Cause";

        /// <summary>
        /// LastUpdateTime appears in every column class here except CImage, always with the same
        /// string value.
        /// </summary>
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
