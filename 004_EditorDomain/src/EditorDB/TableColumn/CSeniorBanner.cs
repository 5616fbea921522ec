/*
 * Column names for a table whose rows belong to a plan and a group, each referenced by UUID and
 * ID. The content is Title, ShowUrl, TargetUrl, PicImg, DescText and three numbered subpath
 * entries, each made of an H1 column and a URL column. Each content column is paired with a Bak
 * column. The status columns, Reason and LastUpdateTime have no partner, and every value is
 * spelled like its constant.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorBanner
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

        public const string ShowUrl = "ShowUrl";

        public const string ShowUrlBak = "ShowUrlBak";

        public const string TargetUrl = "TargetUrl";

        public const string TargetUrlBak = "TargetUrlBak";

        public const string PicImg = "PicImg";

        public const string PicImgBak = "PicImgBak";

        public const string DescText = "DescText";

        public const string DescTextBak = "DescTextBak";

        /// <summary>
        /// Subpath slot 1; the slot number is appended after H1, so slot 1 gives SubpathH11 and
        /// slot 3 gives SubpathH13, while the URL column gives SubpathUrl1.
        /// </summary>
        public const string SubpathH11 = "SubpathH11";

        public const string SubpathH11Bak = "SubpathH11Bak";

        public const string SubpathUrl1 = "SubpathUrl1";

        public const string SubpathUrl1Bak = "SubpathUrl1Bak";

        public const string SubpathH12 = "SubpathH12";

        public const string SubpathH12Bak = "SubpathH12Bak";

        public const string SubpathUrl2 = "SubpathUrl2";

        public const string SubpathUrl2Bak = "SubpathUrl2Bak";

        public const string SubpathH13 = "SubpathH13";

        public const string SubpathH13Bak = "SubpathH13Bak";

        public const string SubpathUrl3 = "SubpathUrl3";

        public const string SubpathUrl3Bak = "SubpathUrl3Bak";

        public const string Pause = "Pause";

        public const string PauseBak = "PauseBak";

        public const string Repeat = "Repeat";

        public const string RepeatBak = "RepeatBak";

        /// <summary>
        /// Reason has no Bak partner; in the LibRelations pairs below, the Bak name is declared
        /// first.
        /// </summary>
        public const string Reason = "Reason";

        public const string PhoneLibRelationsBak = "PhoneLibRelationsBak";

        public const string PhoneLibRelations = "PhoneLibRelations";

        public const string AppLibRelationsBak = "AppLibRelationsBak";

        public const string AppLibRelations = "AppLibRelations";

        public const string ImageLibRelationsBak = "ImageLibRelationsBak";

        public const string ImageLibRelations = "ImageLibRelations";

        public const string LastUpdateTime = "LastUpdateTime";
    }
}
