// Stand-in for Privonex.MainSDK.V2.MyModels.DetailPermission.PermissionQH360Edit (the maker's
// account service: the details of a 360 editor permission, kept as JSON in ResPers.Details).
namespace Privonex.MainSDK.V2.MyModels.DetailPermission
{
    public class PermissionQH360Edit
    {
        /// <summary>The balance below which an account is flagged for recharge.</summary>
        public int ALC { get; set; } = 1;

        /// <summary>Whether the opening advert is hidden.</summary>
        public bool HAD { get; set; }

        /// <summary>Whether the editor's right-side advert is hidden.</summary>
        public bool ISRAD { get; set; }

        /// <summary>Whether agent accounts may be added.</summary>
        public bool AddAgent { get; set; }

        /// <summary>Whether customer accounts may be added.</summary>
        public bool AddCustomer { get; set; }

        /// <summary>Non-zero for a VIP.</summary>
        public int IsVIP { get; set; }
    }
}
