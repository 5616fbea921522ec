namespace Editor.Domain.EditorDB.TableColumn
{
    public class CShortGuides
    {
        /// <summary>
        /// All members are const and static, so they are used through CShortGuides and never
        /// through an instance.
        /// </summary>
        public CShortGuides()
        {
        }
        public  const string UUID = "UUID";
        public const string ID = "ID";
        public  const string PlanUUID = "PlanUUID";
        public const string PlanID = "PlanID";
        public const string GroupUUID = "GroupUUID";
        public const string GroupID = "GroupID";
        public const string ConflictsStatus = "ConflictsStatus";
        public const string RepeatStatus = "RepeatStatus";
        public const string OnlineStatus = "OnlineStatus";
        public const string LocalStatus = "LocalStatus";
        public const string Tag = "Tag";
        public const string TagBak = "TagBak";
        /// <summary>
        /// Pause and Repeat are declared before the content here, right after Tag.
        /// </summary>
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        /// <summary>
        /// Section 1 has Title1 and items 11 to 14. In Text and Url names the first digit is the
        /// section and the second is the item, so Url32 is section 3, item 2. Each section holds 9
        /// names, which is 18 with Bak twins and 72 across four sections.
        /// </summary>
        public const string Title1 = "Title1";
        public const string Title1Bak = "Title1Bak";
        public const string Text11 = "Text11";
        public const string Text11Bak = "Text11Bak";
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
        /// <summary>
        /// Section 2 has Title2 with items 21 to 24.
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
        /// <summary>
        /// Section 3 has Title3 with items 31 to 34.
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
        /// <summary>
        /// Section 4 has Title4 with items 41 to 44.
        /// </summary>
        public const string Title4 = "Title4";
        public const string Title4Bak = "Title4Bak";
        public const string Text41 = "Text41";
        public const string Text41Bak = "Text41Bak";
        public const string Url41 = "Url41";
        public const string Url41Bak = "Url41Bak";
        public const string Text42 = "Text42";
        public const string Text42Bak = "Text42Bak";
        public const string Url42 = "Url42";
        public const string Url42Bak = "Url42Bak";
        public const string Text43 = "Text43";
        public const string Text43Bak = "Text43Bak";
        public const string Url43 = "Url43";
        public const string Url43Bak = "Url43Bak";
        public const string Text44 = "Text44";
        public const string Text44Bak = "Text44Bak";
        public const string Url44 = "Url44";
        public const string Url44Bak = "Url44Bak";
        /// <summary>
        /// Cause has no Bak twin, and only LastUpdateTime follows it.
        /// </summary>
        public const string Cause = "Cause";
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
