// Stand-ins for Privonex.MainSDK.V2.MyModels.Per (plan permissions of the maker's permission service).
namespace Privonex.MainSDK.V2.MyModels.Per
{
    public class PlanPerListReq
    {
        public long UId { get; set; }
        public Privonex.MainSDK.V2.MyEnums.EPlatform Platform { get; set; }
    }

    public class UserPerActive
    {
        public int Proid { get; set; }
    }

    public class PlanPerItemRsp
    {
        public long PlanId { get; set; }
        public bool Allowed { get; set; }
        /// <summary>The platform of the account the permission is for.</summary>
        public Jw.Common.EPlatform Platform { get; set; }
        /// <summary>The account the permission is for.</summary>
        public long AccId { get; set; }
    }

    /// <summary>Asks to grant plan permissions (no caller reads a member).</summary>
    public class PlanPerAddReq
    {
    }

    /// <summary>Asks to take plan permissions back (no caller reads a member).</summary>
    public class PlanPerDelReq
    {
    }
}
