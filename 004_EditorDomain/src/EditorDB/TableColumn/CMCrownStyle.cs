/*
 * Column names for a table whose rows belong to a plan and a group, each given by both a UUID and
 * an ID column. After the status columns come content columns, most paired with a Bak partner:
 * four numbered sublinks, each with a title and a URL, then Pic and PicUrl. Each constant's value
 * is its own name.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CMCrownStyle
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

        public const string Repeat = "Repeat";

        public const string RepeatBak = "RepeatBak";

        /// <summary>
        /// PicStatus and IdeaValidity sit between RepeatBak and Tag and have no Bak partner.
        /// </summary>
        public const string PicStatus = "PicStatus";

        public const string IdeaValidity = "IdeaValidity";

        public const string Tag = "Tag";

        public const string TagBak = "TagBak";

        public const string Pause = "Pause";

        public const string PauseBak = "PauseBak";

        /// <summary>
        /// Sublink slot 1 of four; slots 2 to 4 repeat Title, TitleBak, Url and UrlBak with only
        /// the digit changed.
        /// </summary>
        public const string Sublink1Title = "Sublink1Title";

        public const string Sublink1TitleBak = "Sublink1TitleBak";

        public const string Sublink1Url = "Sublink1Url";

        public const string Sublink1UrlBak = "Sublink1UrlBak";

        public const string Sublink2Title = "Sublink2Title";

        public const string Sublink2TitleBak = "Sublink2TitleBak";

        public const string Sublink2Url = "Sublink2Url";

        public const string Sublink2UrlBak = "Sublink2UrlBak";

        public const string Sublink3Title = "Sublink3Title";

        public const string Sublink3TitleBak = "Sublink3TitleBak";

        public const string Sublink3Url = "Sublink3Url";

        public const string Sublink3UrlBak = "Sublink3UrlBak";

        public const string Sublink4Title = "Sublink4Title";

        public const string Sublink4TitleBak = "Sublink4TitleBak";

        public const string Sublink4Url = "Sublink4Url";

        public const string Sublink4UrlBak = "Sublink4UrlBak";

        public const string Pic = "Pic";

        public const string PicBak = "PicBak";

        public const string PicUrl = "PicUrl";

        public const string PicUrlBak = "PicUrlBak";

        /// <summary>
        /// From PicID to LastUpdateTime, no column has a Bak partner.
        /// </summary>
        public const string PicID = "PicID";

        public const string IsEntry = "IsEntry";

        public const string SublinkReason = "SublinkReason";

        public const string PicReason = "PicReason";

        public const string LastUpdateTime = "LastUpdateTime";
    }
}
