/*
 * Keeps one record layout's names as string constants whose values equal their identifiers, mostly
 * in X and XBak pairs after an unpaired identity, plan, group and status block. The content has
 * three numbered picture pairs, and the type ends with the Pause, Repeat, Reason, LibRelations and
 * LastUpdateTime names. The type has no state and no behaviour.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorAtlas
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
        /// Here the number follows PicImg, as in PicImg1, while other classes here use Pic1Img.
        /// Values must match exactly, so the two spellings are different names.
        /// </summary>
        public const string PicImg1 = "PicImg1";
        public const string PicImg1Bak = "PicImg1Bak";
        public const string PicImg2 = "PicImg2";
        public const string PicImg2Bak = "PicImg2Bak";
        public const string PicImg3 = "PicImg3";
        public const string PicImg3Bak = "PicImg3Bak";
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        public const string Reason = "Reason";
        public const string PhoneLibRelationsBak = "PhoneLibRelationsBak";
        public const string PhoneLibRelations = "PhoneLibRelations";
        public const string AppLibRelationsBak = "AppLibRelationsBak";
        public const string AppLibRelations = "AppLibRelations";
        public const string ImageLibRelationsBak = "ImageLibRelationsBak";
        public const string ImageLibRelations = "ImageLibRelations";
        public const string LastUpdateTime = "LastUpdateTime";

        /// <summary>
        /// The empty constructor sets nothing. All members are const and are read as
        /// CSeniorAtlas.Name.
        /// </summary>
        public CSeniorAtlas()
        {}
    }
}
