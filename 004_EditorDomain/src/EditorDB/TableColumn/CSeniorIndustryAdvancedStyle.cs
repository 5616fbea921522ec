namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorIndustryAdvancedStyle
    {
        /// <summary>
        /// Members are const and static, so they are reached as CSeniorIndustryAdvancedStyle.Title
        /// and never through this constructor's object.
        /// </summary>
        public CSeniorIndustryAdvancedStyle()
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
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string ReapeatBak = "ReapeatBak";
        public const string Title = "Title";
        public const string TitleBak = "TitleBak";
        public const string ShowUrl = "ShowUrl";
        public const string ShowUrlBak = "ShowUrlBak";
        /// <summary>
        /// VisitUrl appears here in the place where the other classes declare TargetUrl.
        /// </summary>
        public const string VisitUrl = "VisitUrl";
        public const string VisitUrlBak = "VisitUrlBak";
        public const string Desc = "Desc";
        public const string DescBak = "DescBak";
        public const string PicImg = "PicImg";
        public const string PicImgBak = "PicImgBak";
        /// <summary>
        /// The telephone name and its Bak twin exist only in this class.
        /// </summary>
        public const string TelPhone = "TelPhone";
        public const string TelPhoneBak = "TelPhoneBak";
        public const string Reason = "Reason";
        /// <summary>
        /// In this class the plain relation name comes before its Bak twin. Order does not affect
        /// the values.
        /// </summary>
        public const string PhoneLibRelations = "PhoneLibRelations";
        public const string PhoneLibRelationsBak = "PhoneLibRelationsBak";
        public const string ImageLibRelations = "ImageLibRelations";
        public const string ImageLibRelationsBak = "ImageLibRelationsBak";
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
