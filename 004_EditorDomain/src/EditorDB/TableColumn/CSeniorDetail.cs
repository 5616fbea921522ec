namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorDetail
    {
        /// <summary>
        /// All members are const and so static, which means an instance from this constructor
        /// carries none of them.
        /// </summary>
        public CSeniorDetail()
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
        public const string ShowUrl = "ShowUrl";
        public const string ShowUrlBak = "ShowUrlBak";
        public const string TargetUrl = "TargetUrl";
        public const string TargetUrlBak = "TargetUrlBak";
        public const string PicImg = "PicImg";
        public const string PicImgBak = "PicImgBak";
        /// <summary>
        /// The numbered pairs are SubpathH1n with SubpathH1Desn, so group 2 is SubpathH12 and
        /// SubpathH1Des2. With Bak twins the three groups make 12 names.
        /// </summary>
        public const string SubpathH11 = "SubpathH11";
        public const string SubpathH11Bak = "SubpathH11Bak";
        public const string SubpathH1Des1 = "SubpathH1Des1";
        public const string SubpathH1Des1Bak = "SubpathH1Des1Bak";
        public const string SubpathH12 = "SubpathH12";
        public const string SubpathH12Bak = "SubpathH12Bak";
        public const string SubpathH1Des2 = "SubpathH1Des2";
        public const string SubpathH1Des2Bak = "SubpathH1Des2Bak";
        public const string SubpathH13 = "SubpathH13";
        public const string SubpathH13Bak = "SubpathH13Bak";
        public const string SubpathH1Des3 = "SubpathH1Des3";
        public const string SubpathH1Des3Bak = "SubpathH1Des3Bak";
        /// <summary>
        /// This sub URL pair has no number, unlike the numbered headings and descriptions above it.
        /// </summary>
        public const string SubpathUrl = "SubpathUrl";
        public const string SubpathUrlBak = "SubpathUrlBak";
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        /// <summary>
        /// Reason stands without a Bak twin.
        /// </summary>
        public const string Reason = "Reason";
        public const string PhoneLibRelationsBak = "PhoneLibRelationsBak";
        public const string PhoneLibRelations = "PhoneLibRelations";
        public const string AppLibRelationsBak = "AppLibRelationsBak";
        public const string AppLibRelations = "AppLibRelations";
        public const string ImageLibRelationsBak = "ImageLibRelationsBak";
        public const string ImageLibRelations = "ImageLibRelations";
        /// <summary>
        /// LastUpdateTime also has no Bak twin.
        /// </summary>
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
