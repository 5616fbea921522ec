/*
 * Lists group column names as constants equal to their identifiers. A group row points to its plan
 * by both PlanUUID and PlanID and carries five status columns. Editable values such as Name,
 * PinYin, Price, Pause and Repeat each have a Bak twin.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CGroup
    {
        public const string UUID = "UUID";
        public const string ID = "ID";
        public const string PlanUUID = "PlanUUID";
        public const string PlanID = "PlanID";
        public const string LocalStatus = "LocalStatus";
        public const string OnlineStatus = "OnlineStatus";
        public const string RepeatStatus = "RepeatStatus";
        public const string ConflictsStatus = "ConflictsStatus";
        public const string ChildStatus = "ChildStatus";

        public const string Tag = "Tag";
        public const string TagBak = "TagBak";
        public const string Name = "Name";
        public const string NameBak = "NameBak";
        public const string PinYin = "PinYin";
        public const string PinYinBak = "PinYinBak";
        public const string Price = "Price";
        public const string PriceBak = "PriceBak";

        /// <summary>
        /// Negative and ExactNegative each pair with a Bak column. The NegativeCount and
        /// ExactNegativeCount columns below have none.
        /// </summary>
        public const string Negative = "Negative";
        public const string NegativeBak = "NegativeBak";
        public const string ExactNegative = "ExactNegative";
        public const string ExactNegativeBak = "ExactNegativeBak";
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";

        public const string NegativeCount = "NegativeCount";
        public const string ExactNegativeCount = "ExactNegativeCount";

        /// <summary>
        /// ImageIDs, ImageCounts, ImagePCCount and ImageMobileCount stand alone with no Bak twin,
        /// as does LastUpdateTime after them.
        /// </summary>
        public const string ImageIDs = "ImageIDs";
        public const string ImageCounts = "ImageCounts";
        public const string ImagePCCount = "ImagePCCount";
        public const string ImageMobileCount = "ImageMobileCount";
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
