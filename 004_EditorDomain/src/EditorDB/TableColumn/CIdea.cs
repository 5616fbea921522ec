/*
 * Lists idea column names as constants equal to their identifiers. An idea row refers to its plan
 * and group by both UUID and ID. Its online state is split across OnlineStatus and
 * MobileOnlineStatus. Title, the two Desc texts, the four URLs, Pause, Repeat, Tag and IsMedical
 * each pair with a Bak twin.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CIdea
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
        public const string Title = "Title";
        public const string TitleBak = "TitleBak";
        public const string Desc1 = "Desc1";
        public const string Desc1Bak = "Desc1Bak";
        public const string Desc2 = "Desc2";
        public const string Desc2Bak = "Desc2Bak";
        /// <summary>
        /// The four URL columns cross Visit and Show with either a Mobile prefix or none.
        /// MobileVisitUrl and VisitUrl are therefore separate columns, each with its own Bak twin.
        /// </summary>
        public const string MobileVisitUrl = "MobileVisitUrl";
        public const string MobileVisitUrlBak = "MobileVisitUrlBak";
        public const string VisitUrl = "VisitUrl";
        public const string VisitUrlBak = "VisitUrlBak";
        public const string MobileShowUrl = "MobileShowUrl";
        public const string MobileShowUrlBak = "MobileShowUrlBak";
        public const string ShowUrl = "ShowUrl";
        public const string ShowUrlBak = "ShowUrlBak";
        public const string Pause = "Pause";
        public const string PauseBak = "PauseBak";
        public const string Repeat = "Repeat";
        public const string RepeatBak = "RepeatBak";

        public const string LastUpdateTime = "LastUpdateTime";

        /// <summary>
        /// IsMedical also appears in CAccount with the same value, but CAccount has no
        /// IsMedicalBak.
        /// </summary>
        public const string IsMedical = "IsMedical";
        public const string IsMedicalBak = "IsMedicalBak";
    }
}
