namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorCss
    {
        /// <summary>
        /// Members are all const, so they are used as CSeniorCss.PicImg and never through an
        /// instance.
        /// </summary>
        public CSeniorCss()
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
        public const string PicImg = "PicImg";
        public const string PicImgBak = "PicImgBak";
        /// <summary>
        /// The three descriptions put their number in the middle, from Desc1Text to Desc3Text. Each
        /// has a Bak twin, giving six names.
        /// </summary>
        public const string Desc1Text = "Desc1Text";
        public const string Desc1TextBak = "Desc1TextBak";
        public const string Desc2Text = "Desc2Text";
        public const string Desc2TextBak = "Desc2TextBak";
        public const string Desc3Text = "Desc3Text";
        public const string Desc3TextBak = "Desc3TextBak";
        /// <summary>
        /// The display and target URL names come after the descriptions here and have Bak twins
        /// like the other content names.
        /// </summary>
        public const string ShowUrl = "ShowUrl";
        public const string ShowUrlBak = "ShowUrlBak";
        public const string TargetUrl = "TargetUrl";
        public const string TargetUrlBak = "TargetUrlBak";
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        public const string Reason = "Reason";
        /// <summary>
        /// Each relation pair puts the Bak name first. Order has no effect on the values.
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
