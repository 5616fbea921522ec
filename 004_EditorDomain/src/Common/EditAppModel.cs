/*
 * Plain settable holder for four string values: a version, a developer name and two URL strings,
 * with no logic or validation.
 */
namespace Editor.Domain.Common
{
    public class EditAppModel
    {
        public string Version { get; set; }

        public string Developer { get; set; }

        public string PrivacyUrl { get; set; }

        public string PermissionUrl { get; set; }
    }
}
