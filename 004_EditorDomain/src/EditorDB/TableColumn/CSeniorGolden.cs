namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorGolden
    {
        /// <summary>
        /// Members are const and thus static, so they are read through CSeniorGolden and never from
        /// an instance.
        /// </summary>
        public CSeniorGolden()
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
        public const string Title = "Title";
        public const string TitleBak = "TitleBak";
        public const string DescText = "DescText";
        public const string DescTextBak = "DescTextBak";
        public const string PicImg = "PicImg";
        public const string PicImgBak = "PicImgBak";
        public const string ShowUrl = "ShowUrl";
        public const string ShowUrlBak = "ShowUrlBak";
        public const string TargetUrl = "TargetUrl";
        public const string TargetUrlBak = "TargetUrlBak";
        /// <summary>
        /// Section 1 begins with heading H11, and its items are numbered 11 to 13. The item's first
        /// digit is the section and the second is the position.
        /// </summary>
        public const string H11 = "H11";
        public const string H11Bak = "H11Bak";
        public const string SubpathText11 = "SubpathText11";
        public const string SubpathText11Bak = "SubpathText11Bak";
        public const string SubpathUrl11 = "SubpathUrl11";
        public const string SubpathUrl11Bak = "SubpathUrl11Bak";
        public const string SubpathText12 = "SubpathText12";
        public const string SubpathText12Bak = "SubpathText12Bak";
        public const string SubpathUrl12 = "SubpathUrl12";
        public const string SubpathUrl12Bak = "SubpathUrl12Bak";
        public const string SubpathText13 = "SubpathText13";
        public const string SubpathText13Bak = "SubpathText13Bak";
        public const string SubpathUrl13 = "SubpathUrl13";
        public const string SubpathUrl13Bak = "SubpathUrl13Bak";
        /// <summary>
        /// Section 2 has heading H12 with items SubpathText21 to SubpathText23 and SubpathUrl21 to
        /// SubpathUrl23. The section index is the heading's last digit but the items' first digit.
        /// </summary>
        public const string H12 = "H12";
        public const string H12Bak = "H12Bak";
        public const string SubpathText21 = "SubpathText21";
        public const string SubpathText21Bak = "SubpathText21Bak";
        public const string SubpathUrl21 = "SubpathUrl21";
        public const string SubpathUrl21Bak = "SubpathUrl21Bak";
        public const string SubpathText22 = "SubpathText22";
        public const string SubpathText22Bak = "SubpathText22Bak";
        public const string SubpathUrl22 = "SubpathUrl22";
        public const string SubpathUrl22Bak = "SubpathUrl22Bak";
        public const string SubpathText23 = "SubpathText23";
        public const string SubpathText23Bak = "SubpathText23Bak";
        public const string SubpathUrl23 = "SubpathUrl23";
        public const string SubpathUrl23Bak = "SubpathUrl23Bak";
        /// <summary>
        /// Section 3 pairs H13 with items 31 to 33. Each section has one heading, three texts and
        /// three URLs, which is 7 names or 14 with Bak twins, and 42 across all three sections.
        /// </summary>
        public const string H13 = "H13";
        public const string H13Bak = "H13Bak";
        public const string SubpathText31 = "SubpathText31";
        public const string SubpathText31Bak = "SubpathText31Bak";
        public const string SubpathUrl31 = "SubpathUrl31";
        public const string SubpathUrl31Bak = "SubpathUrl31Bak";
        public const string SubpathText32 = "SubpathText32";
        public const string SubpathText32Bak = "SubpathText32Bak";
        public const string SubpathUrl32 = "SubpathUrl32";
        public const string SubpathUrl32Bak = "SubpathUrl32Bak";
        public const string SubpathText33 = "SubpathText33";
        public const string SubpathText33Bak = "SubpathText33Bak";
        public const string SubpathUrl33 = "SubpathUrl33";
        public const string SubpathUrl33Bak = "SubpathUrl33Bak";
        /// <summary>
        /// Pause and Repeat have Bak twins, while Reason below them has none.
        /// </summary>
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        public const string Reason = "Reason";
        /// <summary>
        /// Each relation pair is declared with the Bak name first.
        /// </summary>
        public const string PhoneLibRelationsBak = "PhoneLibRelationsBak";
        public const string PhoneLibRelations = "PhoneLibRelations";
        public const string AppLibRelationsBak = "AppLibRelationsBak";
        public const string AppLibRelations = "AppLibRelations";
        public const string ImageLibRelationsBak = "ImageLibRelationsBak";
        public const string ImageLibRelations = "ImageLibRelations";
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
