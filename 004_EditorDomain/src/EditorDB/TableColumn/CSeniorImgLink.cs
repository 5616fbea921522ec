namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorImgLink
    {
        /// <summary>
        /// All members are const, which C# treats as static, so none is reachable through an
        /// instance.
        /// </summary>
        public CSeniorImgLink()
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
        /// The two items end in their index, so item 2 is SubpathText2 with SubpathUrl2. There is
        /// no heading per item, and with Bak twins the items make eight names.
        /// </summary>
        public const string SubpathText1 = "SubpathText1";
        public const string SubpathText1Bak = "SubpathText1Bak";
        public const string SubpathUrl1 = "SubpathUrl1";
        public const string SubpathUrl1Bak = "SubpathUrl1Bak";
        public const string SubpathText2 = "SubpathText2";
        public const string SubpathText2Bak = "SubpathText2Bak";
        public const string SubpathUrl2 = "SubpathUrl2";
        public const string SubpathUrl2Bak = "SubpathUrl2Bak";
        /// <summary>
        /// Pause and Repeat carry Bak twins.
        /// </summary>
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        /// <summary>
        /// Reason has no Bak twin.
        /// </summary>
        public const string Reason = "Reason";
        /// <summary>
        /// Each relation pair lists its Bak name before the plain one.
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
