/*
 * Lists CCrownStyle column names as constants whose values match their identifiers. A row refers
 * to its plan and its group twice, once by UUID and once by ID, and carries four status columns.
 * Most editable fields come as a value plus a Bak twin. IdeaValidity, DeviceType, PicStatus,
 * PicID, IsEntry and the two reason columns stand alone.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CCrownStyle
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

        /// <summary>
        /// Repeat and Pause each pair with a Bak column, unlike the four status columns just above
        /// them.
        /// </summary>
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";
        public const string PicStatus = "PicStatus";

        public const string IdeaValidity = "IdeaValidity";
        public const string Tag = "Tag";
        public const string TagBak = "TagBak";
        public const string DeviceType = "DeviceType";

        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";


        /// <summary>
        /// Five sublinks are numbered 1 to 5, and each has a Title and a Url with a Bak twin for
        /// both. The block therefore holds 20 constants, ending with Sublink5UrlBak.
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
        public const string Sublink5Title = "Sublink5Title";
        public const string Sublink5TitleBak = "Sublink5TitleBak";
        public const string Sublink5Url = "Sublink5Url";
        public const string Sublink5UrlBak = "Sublink5UrlBak";


        /// <summary>
        /// Pic and PicUrl have Bak twins, but PicID sits between them with no Bak form.
        /// </summary>
        public const string Pic = "Pic";
        public const string PicBak = "PicBak";
        public const string PicID = "PicID";
        public const string PicUrl = "PicUrl";
        public const string PicUrlBak = "PicUrlBak";


        public const string IsEntry = "IsEntry";
        /// <summary>
        /// SublinkReason and PicReason give one column each to the sublink block and to the picture
        /// block above, and neither has a Bak twin.
        /// </summary>
        public const string SublinkReason = "SublinkReason";
        public const string PicReason = "PicReason";

        public const string LastUpdateTime = "LastUpdateTime";
    }
}
