/*
 * Column names for a table whose rows belong to a plan and a group, each by UUID and ID, with
 * status columns and then Tag, Num, Pause and Repeat, each paired with a Bak column; every value
 * equals its constant's name.
 */
namespace Editor.Domain.EditorDB.TableColumn
{
    public class CPhone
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

        /// <summary>
        /// Num and NumBak appear in no other class in this namespace.
        /// </summary>
        public const string Num = "Num";

        public const string NumBak = "NumBak";

        public const string Pause = "Pause";

        public const string PauseBak = "PauseBak";

        public const string Repeat = "Repeat";

        public const string RepeatBak = "RepeatBak";

        public const string LastUpdateTime = "LastUpdateTime";
    }
}
