// Stand-ins for the main SDK's account models (Privonex.MainSDK.V2.MyModels.User): requests and
// replies of the maker's account service, with the members that the callers name.
using System.Collections.Generic;
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.MainSDK.V2.MyModels.User
{
    public class AccAdd
    {
        public long Aid { get; set; }
        public string AName { get; set; }
        public string LName { get; set; }
        public string LPwd { get; set; }
        public string AccessToken { get; set; }
        public EPlatform Plat { get; set; }
        public EProduct Proid { get; set; }
    }

    public class AccAdds
    {
        public string ParName { get; set; }
        public string ParPwd { get; set; }
        public EPlatform Plat { get; set; }
        public EProduct Proid { get; set; }
        public List<AccAdd> Accs { get; set; }
    }

    public class ResAccAdds
    {
        public long ParId { get; set; }
        /// <summary>The agent's id under the name some callers use.</summary>
        public long Parid { get { return ParId; } set { ParId = value; } }
        public string ParName { get; set; }
        public List<ResAccList> Accs { get; set; }
    }

    public class AccDelete
    {
        public long Aid { get; set; }
        /// <summary>Several accounts deleted in one call.</summary>
        public List<long> Accids { get; set; }
        public EPlatform Plat { get; set; }
        public EProduct Proid { get; set; }
    }

    public class AccList
    {
        public List<EPlatform> Plats { get; set; }
        public EProduct Proid { get; set; }
        public List<EProduct> Proids { get; set; }
    }

    public class Transfer
    {
        public long CurrentUid { get; set; }
        public long TargetUid { get; set; }
    }
}

namespace Privonex.MainSDK.V2.MyModels.User
{
    /// <summary>Request for an agent (parent account) of a platform.</summary>
    /// <summary>An agent's new sign-in password on a platform.</summary>
    public class PlatAgentEditPwd
    {
        public string AgName { get; set; }
        public string AgPwd { get; set; }
        public Privonex.MainSDK.V2.MyEnums.EPlatform Plat { get; set; }
    }

    public class PlatAgentInfo
    {
        public Privonex.MainSDK.V2.MyEnums.EPlatform Plat { get; set; }
        public long Id { get; set; }
    }

    public class ResPlatAgentInfo
    {
        public string AgName { get; set; }
        public string AgPwd { get; set; }
    }
}

namespace Privonex.MainSDK.V2.MyModels.User
{
    /// <summary>Asks the maker's service for a trial of a product.</summary>
    public class MUserTrialReq
    {
        public EProduct ProductId { get; set; }
        /// <summary>The product from which the trial was asked.</summary>
        public EProduct SourceProductId { get; set; }
        public string Name { get; set; }
        public string Tel { get; set; }
    }
}
