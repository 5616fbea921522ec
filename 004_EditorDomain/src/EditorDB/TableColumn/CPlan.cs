/*
 * Column names for a table identified by UUID and ID, with no plan or group columns. Status
 * columns come first. Then come settings such as Name, PinYin, Budget, Regions, Schedule, start
 * and end dates, PriceRatio, Negative and ExactNegative lists and DeviceType, each paired with a
 * Bak column whose name adds that suffix. Every value is the same text as its constant's name.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CPlan
    {
        #region Status

        /// <summary>
        /// The Status region groups UUID, ID and three status columns for editor folding only and
        /// has no effect on compiled code; ConflictsStatus and ChildStatus follow outside it.
        /// </summary>
        public const string UUID = "UUID";

        public const string ID = "ID";
        public const string LocalStatus = "LocalStatus";

        public const string OnlineStatus = "OnlineStatus";

        public const string RepeatStatus = "RepeatStatus";

        #endregion Status

        public const string ConflictsStatus = "ConflictsStatus";

        /// <summary>
        /// ChildStatus, like the status columns, has no Bak partner.
        /// </summary>
        public const string ChildStatus = "ChildStatus";

        public const string Tag = "Tag";

        public const string TagBak = "TagBak";

        public const string Name = "Name";

        public const string NameBak = "NameBak";

        public const string PinYin = "PinYin";

        public const string PinYinBak = "PinYinBak";

        public const string Budget = "Budget";

        public const string BudgetBak = "BudgetBak";

        public const string Regions = "Regions";

        public const string RegionsBak = "RegionsBak";

        public const string SearchIntention = "SearchIntention";

        public const string SearchIntentionBak = "SearchIntentionBak";

        public const string Precise = "Precise";

        public const string PreciseBak = "PreciseBak";

        public const string Schedule = "Schedule";

        public const string ScheduleBak = "ScheduleBak";

        public const string StartDate = "StartDate";

        public const string StartDateBak = "StartDateBak";

        public const string EndDate = "EndDate";

        public const string EndDateBak = "EndDateBak";

        public const string ExtendAdType = "ExtendAdType";

        public const string ExtendAdTypeBak = "ExtendAdTypeBak";

        public const string Repeat = "Repeat";

        public const string RepeatBak = "RepeatBak";

        public const string Pause = "Pause";

        public const string PauseBak = "PauseBak";

        public const string PriceRatio = "PriceRatio";

        public const string PriceRatioBak = "PriceRatioBak";

        public const string Negative = "Negative";

        public const string NegativeBak = "NegativeBak";

        public const string ExactNegative = "ExactNegative";

        public const string ExactNegativeBak = "ExactNegativeBak";

        /// <summary>
        /// NegativeCount and ExactNegativeCount have no Bak partner, unlike the Negative and
        /// ExactNegative columns above.
        /// </summary>
        public const string NegativeCount = "NegativeCount";

        public const string ExactNegativeCount = "ExactNegativeCount";

        public const string DeviceType = "DeviceType";

        public const string DeviceTypeBak = "DeviceTypeBak";

        public const string LastUpdateTime = "LastUpdateTime";
    }
}
