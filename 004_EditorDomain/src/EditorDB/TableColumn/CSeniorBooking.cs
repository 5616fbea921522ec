/*
 * Provides string constants for CSeniorBooking, and each value is spelled exactly like its
 * identifier. Callers can name a field through a symbol the compiler checks instead of a typed
 * literal. Most content names come in pairs: a plain name and the same name with a Bak suffix. The
 * identity, status, Reason and LastUpdateTime names stand alone. C# copies const values into each
 * calling assembly at compile time, so a changed value reaches callers only after they are
 * rebuilt.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CSeniorBooking
    {
        /// <summary>
        /// Every member is const, and C# makes const members implicitly static. They are read as
        /// CSeniorBooking.Title, so an instance made here exposes none of them.
        /// </summary>
        public CSeniorBooking()
        {
        }
        /// <summary>
        /// Identity names come as UUID and ID pairs at three levels: the row itself, its plan and
        /// its group.
        /// </summary>
        public  const string UUID = "UUID";
        public const string ID = "ID";
        public  const string PlanUUID = "PlanUUID";
        public const string PlanID = "PlanID";
        public const string GroupUUID = "GroupUUID";
        public const string GroupID = "GroupID";
        /// <summary>
        /// None of these four status names has a Bak twin, unlike the content names from Tag
        /// onward.
        /// </summary>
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
        /// Three numbered groups follow, and each holds a heading, a price and a URL name. The
        /// group index is the last digit, so group 2 is SubpathH12, SubpathPrice2 and SubpathUrl2.
        /// With their Bak twins that makes 18 names.
        /// </summary>
        public const string SubpathH11 = "SubpathH11";
        public const string SubpathH11Bak = "SubpathH11Bak";
        public const string SubpathPrice1 = "SubpathPrice1";
        public const string SubpathPrice1Bak = "SubpathPrice1Bak";
        public const string SubpathUrl1 = "SubpathUrl1";
        public const string SubpathUrl1Bak = "SubpathUrl1Bak";
        public const string SubpathH12 = "SubpathH12";
        public const string SubpathH12Bak = "SubpathH12Bak";
        public const string SubpathPrice2 = "SubpathPrice2";
        public const string SubpathPrice2Bak = "SubpathPrice2Bak";
        public const string SubpathUrl2 = "SubpathUrl2";
        public const string SubpathUrl2Bak = "SubpathUrl2Bak";
        public const string SubpathH13 = "SubpathH13";
        public const string SubpathH13Bak = "SubpathH13Bak";
        public const string SubpathPrice3 = "SubpathPrice3";
        public const string SubpathPrice3Bak = "SubpathPrice3Bak";
        public const string SubpathUrl3 = "SubpathUrl3";
        public const string SubpathUrl3Bak = "SubpathUrl3Bak";
        /// <summary>
        /// Pause and Repeat each carry a Bak twin, but Reason below them does not.
        /// </summary>
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        public const string Reason = "Reason";
        /// <summary>
        /// Each relation pair lists its Bak name before the plain one. Declaration order does not
        /// affect any constant's value.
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
