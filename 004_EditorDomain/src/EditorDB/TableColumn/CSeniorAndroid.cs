/*
 * Column names for a table whose rows belong to a plan and a group, each referenced by UUID and
 * ID. The content columns are Title, AppnameH1, AppdescText, ShowUrl, TargetUrl, PicImg,
 * AndroiddownloadUrl, PackageNameH1 and PackageVersionH1, each paired with a Bak column.
 * PhoneLibRelations, AppLibRelations and ImageLibRelations also come in pairs. Every value is
 * spelled like its constant.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorAndroid
    {

        public const string UUID = "UUID";

        public const string ID = "ID";

        public const string PlanUUID = "PlanUUID";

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

        public const string AppnameH1 = "AppnameH1";

        public const string AppnameH1Bak = "AppnameH1Bak";

        public const string AppdescText = "AppdescText";

        public const string AppdescTextBak = "AppdescTextBak";

        public const string ShowUrl = "ShowUrl";

        public const string ShowUrlBak = "ShowUrlBak";

        public const string TargetUrl = "TargetUrl";

        public const string TargetUrlBak = "TargetUrlBak";

        public const string PicImg = "PicImg";

        public const string PicImgBak = "PicImgBak";

        public const string AndroiddownloadUrl = "AndroiddownloadUrl";

        public const string AndroiddownloadUrlBak = "AndroiddownloadUrlBak";

        public const string PackageNameH1 = "PackageNameH1";

        public const string PackageNameH1Bak = "PackageNameH1Bak";

        public const string PackageVersionH1 = "PackageVersionH1";

        public const string PackageVersionH1Bak = "PackageVersionH1Bak";

        public const string Pause = "Pause";

        public const string PauseBak = "PauseBak";

        public const string Repeat = "Repeat";

        public const string RepeatBak = "RepeatBak";

        /// <summary>
        /// Reason has no Bak partner.
        /// </summary>
        public const string Reason = "Reason";

        /// <summary>
        /// In these three pairs the Bak name is declared before the plain one; declaration order
        /// has no effect on const values.
        /// </summary>
        public const string PhoneLibRelationsBak = "PhoneLibRelationsBak";

        public const string PhoneLibRelations = "PhoneLibRelations";

        public const string AppLibRelationsBak = "AppLibRelationsBak";

        public const string AppLibRelations = "AppLibRelations";

        public const string ImageLibRelationsBak = "ImageLibRelationsBak";

        public const string ImageLibRelations = "ImageLibRelations";

        /// <summary>
        /// LastUpdateTime, like the status columns, has no Bak partner.
        /// </summary>
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
