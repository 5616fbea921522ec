/*
 * Carries four settable long values, a plan UUID and ID plus a group UUID and ID, with no logic.
 */
namespace Editor.Domain.Common.Download
{
    public class DownloadFengWuParent
    {
        public long PlanUUID { get; set; }
        public long PlanID { get; set; }
        public long GroupUUID { get; set; }
        public long GroupID { get; set; }
    }
}
