/*
 * Column names for a table whose rows belong to a plan and a group, each referenced by UUID and
 * ID. Besides Title, ShowUrl and TargetUrl, it holds three numbered app slots. Each slot has an
 * app name, a picture, an Android download URL, a package name and a package version. Every
 * content column and the three LibRelations columns are paired with a Bak column, and values equal
 * their constants' names.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorAndroidMulti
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

        /// <summary>
        /// App slot 1. In Appname, PackageName and PackageVersion the digit comes before H1, as in
        /// Appname1H1; in Pic it comes before Img; in AndroiddownloadUrl it goes at the end. A name
        /// built by appending the digit would therefore match only AndroiddownloadUrl1.
        /// </summary>
        public const string Appname1H1 = "Appname1H1";

        public const string Appname1H1Bak = "Appname1H1Bak";

        public const string Pic1Img = "Pic1Img";

        public const string Pic1ImgBak = "Pic1ImgBak";

        public const string AndroiddownloadUrl1 = "AndroiddownloadUrl1";

        public const string AndroiddownloadUrl1Bak = "AndroiddownloadUrl1Bak";

        public const string PackageName1H1 = "PackageName1H1";

        public const string PackageName1H1Bak = "PackageName1H1Bak";

        public const string PackageVersion1H1 = "PackageVersion1H1";

        public const string PackageVersion1H1Bak = "PackageVersion1H1Bak";

        /// <summary>
        /// Slot 2 repeats slot 1's ten columns with 2 in the same positions.
        /// </summary>
        public const string Appname2H1 = "Appname2H1";

        public const string Appname2H1Bak = "Appname2H1Bak";

        public const string Pic2Img = "Pic2Img";

        public const string Pic2ImgBak = "Pic2ImgBak";

        public const string AndroiddownloadUrl2 = "AndroiddownloadUrl2";

        public const string AndroiddownloadUrl2Bak = "AndroiddownloadUrl2Bak";

        public const string PackageName2H1 = "PackageName2H1";

        public const string PackageName2H1Bak = "PackageName2H1Bak";

        public const string PackageVersion2H1 = "PackageVersion2H1";

        public const string PackageVersion2H1Bak = "PackageVersion2H1Bak";

        /// <summary>
        /// Slot 3 is the last app slot.
        /// </summary>
        public const string Appname3H1 = "Appname3H1";

        public const string Appname3H1Bak = "Appname3H1Bak";

        public const string Pic3Img = "Pic3Img";

        public const string Pic3ImgBak = "Pic3ImgBak";

        public const string AndroiddownloadUrl3 = "AndroiddownloadUrl3";

        public const string AndroiddownloadUrl3Bak = "AndroiddownloadUrl3Bak";

        public const string PackageName3H1 = "PackageName3H1";

        public const string PackageName3H1Bak = "PackageName3H1Bak";

        public const string PackageVersion3H1 = "PackageVersion3H1";

        public const string PackageVersion3H1Bak = "PackageVersion3H1Bak";

        public const string Pause = "Pause";

        public const string PauseBak = "PauseBak";

        public const string Repeat = "Repeat";

        public const string RepeatBak = "RepeatBak";

        /// <summary>
        /// Reason has no Bak partner; the LibRelations pairs below list the Bak name first.
        /// </summary>
        public const string Reason = "Reason";

        public const string PhoneLibRelationsBak = "PhoneLibRelationsBak";

        public const string PhoneLibRelations = "PhoneLibRelations";

        public const string AppLibRelationsBak = "AppLibRelationsBak";

        public const string AppLibRelations = "AppLibRelations";

        public const string ImageLibRelationsBak = "ImageLibRelationsBak";

        public const string ImageLibRelations = "ImageLibRelations";

        /// <summary>
        /// LastUpdateTime has no Bak partner.
        /// </summary>
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
