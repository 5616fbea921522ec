/*
 * Lists keyword column names as constants equal to their identifiers. A keyword row links to its
 * plan and group by both UUID and ID and carries five status columns. Fields such as Word,
 * WordLength, PinYin, Price, MatchType and the two visit URLs have Bak twins. The quality,
 * lowest-price and rank columns after them stand alone.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
   
    public class CKeyword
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
        public const string MobileOnlineStatus = "MobileOnlineStatus";
        public const string LocalStatus = "LocalStatus";

        public const string Tag = "Tag";
        public const string TagBak = "TagBak";
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        public const string Word = "Word";
        public const string WordBak = "WordBak";
        public const string WordLength = "WordLength";
        public const string WordLengthBak = "WordLengthBak";
        public const string PinYin = "PinYin";
        public const string PinYinBak = "PinYinBak";
        public const string Price = "Price";
        public const string PriceBak = "PriceBak";
        public const string VisitUrl = "VisitUrl";
        public const string VisitUrlBak = "VisitUrlBak";
        public const string MatchType = "MatchType";
        public const string MatchTypeBak = "MatchTypeBak";
        public const string MobileVisitUrl = "MobileVisitUrl";
        public const string MobileVisitUrlBak = "MobileVisitUrlBak";

        /// <summary>
        /// Quality, MobileQuality, the three lowest-price columns and LastUpdateTime have no Bak
        /// twin.
        /// </summary>
        public const string Quality = "Quality";
        public const string MobileQuality = "MobileQuality";
        public const string PCLowestPrice = "PCLowestPrice";
        public const string MobileLowestPrice = "MobileLowestPrice";
        public const string LeftLowestPrice = "LeftLowestPrice";
        public const string LastUpdateTime = "LastUpdateTime";

        /// <summary>
        /// The rank columns split into PC and mobile and add RankTime and RankRegion.
        /// PCLeftThreePrice and PCLeftPrice sit among them, and none has a Bak twin.
        /// </summary>
        public const string RankMobile = "RankMobile";
        public const string RankPC = "RankPC";
        public const string PCLeftThreePrice = "PCLeftThreePrice";
        public const string PCLeftPrice = "PCLeftPrice";
        public const string RankTime = "RankTime";
        public const string RankRegion = "RankRegion";

        /// <summary>
        /// Tab and Tabs differ by one letter and are two distinct columns. OnlineTabs below is a
        /// third, and only it has a Bak twin.
        /// </summary>
        public const string Tab = "Tab";
        public const string Tabs = "Tabs";


        public const string OnlineTabs = "OnlineTabs";
        public const string OnlineTabsBak = "OnlineTabsBak";
    }
}
