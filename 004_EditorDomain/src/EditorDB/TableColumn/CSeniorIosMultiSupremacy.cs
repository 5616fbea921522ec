/*
 * Lists the same string constants as CSeniorAndroidMultiSupremacy, in the same order, each equal
 * to its identifier. It has a shared identity, plan, group and status block, then App1Desc to
 * App3Desc, More and PicImg. Per-slot name, picture and download pairs follow, then the Pause,
 * Repeat and LibRelations pairs, Reason and LastUpdateTime. The two classes are separate
 * declarations, so a name added or changed in one does not appear in the other.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorIosMultiSupremacy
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
        public const string DescText = "DescText";
        public const string DescTextBak = "DescTextBak";
        public const string ShowUrl = "ShowUrl";
        public const string ShowUrlBak = "ShowUrlBak";
        public const string TargetUrl = "TargetUrl";
        public const string TargetUrlBak = "TargetUrlBak";
        /// <summary>
        /// The slot descriptions App1Desc to App3Desc are declared apart from the per-slot triples
        /// further down.
        /// </summary>
        public const string App1Desc = "App1Desc";
        public const string App1DescBak = "App1DescBak";
        public const string App2Desc = "App2Desc";
        public const string App2DescBak = "App2DescBak";
        public const string App3Desc = "App3Desc";
        public const string App3DescBak = "App3DescBak";
        public const string More = "More";
        public const string MoreBak = "MoreBak";
        public const string PicImg = "PicImg";
        public const string PicImgBak = "PicImgBak";
        /// <summary>
        /// For each slot n from 1 to 3, the order is App{n}Name, Pic{n}Img, App{n}DownloadUrl, each
        /// followed by its XBak name.
        /// </summary>
        public const string App1Name = "App1Name";
        public const string App1NameBak = "App1NameBak";
        public const string Pic1Img = "Pic1Img";
        public const string Pic1ImgBak = "Pic1ImgBak";
        public const string App1DownloadUrl = "App1DownloadUrl";
        public const string App1DownloadUrlBak = "App1DownloadUrlBak";
        public const string App2Name = "App2Name";
        public const string App2NameBak = "App2NameBak";
        public const string Pic2Img = "Pic2Img";
        public const string Pic2ImgBak = "Pic2ImgBak";
        public const string App2DownloadUrl = "App2DownloadUrl";
        public const string App2DownloadUrlBak = "App2DownloadUrlBak";
        public const string App3Name = "App3Name";
        public const string App3NameBak = "App3NameBak";
        public const string Pic3Img = "Pic3Img";
        public const string Pic3ImgBak = "Pic3ImgBak";
        public const string App3DownloadUrl = "App3DownloadUrl";
        public const string App3DownloadUrlBak = "App3DownloadUrlBak";
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        public const string Reason = "Reason";
        /// <summary>
        /// The LibRelations names list XBak first, then the plain name.
        /// </summary>
        public const string PhoneLibRelationsBak = "PhoneLibRelationsBak";
        public const string PhoneLibRelations = "PhoneLibRelations";
        public const string AppLibRelationsBak = "AppLibRelationsBak";
        public const string AppLibRelations = "AppLibRelations";
        public const string ImageLibRelationsBak = "ImageLibRelationsBak";
        public const string ImageLibRelations = "ImageLibRelations";
        public const string LastUpdateTime = "LastUpdateTime";

        /// <summary>
        /// The empty constructor adds nothing. Callers read the constants through the type name.
        /// </summary>
        public CSeniorIosMultiSupremacy()
        {}
    }
}
