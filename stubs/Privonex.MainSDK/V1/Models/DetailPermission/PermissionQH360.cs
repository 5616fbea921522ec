// Stand-ins for Privonex.MainSDK.Models.DetailPermission.PermissionQH360Edit and
// PermissionQH360Report (the details of a 360 editor or report permission).
namespace Privonex.MainSDK.Models.DetailPermission
{
    public class PermissionQH360Edit
    {
        /// <summary>Whether the permission has been activated.</summary>
        public bool LA { get; set; }
    }

    public class PermissionQH360Report
    {
        public int AccountCount { get; set; }

        /// <summary>Whether the report's right-side advert shows.</summary>
        public bool ISRAD { get; set; } = true;
    }
}
