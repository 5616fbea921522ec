// Stand-in for Privonex.qh360api.Model.accountGetInfoRsp (360 search-ads API client): an
// account's info.
namespace Privonex.qh360api.Model
{
    public class accountGetInfoRsp
    {
        public long uid { get; set; }
        public string userName { get; set; }
        public string companyName { get; set; }
        public string industry1 { get; set; }
        public string industry2 { get; set; }
        public double budget { get; set; }
        public double mvBudget { get; set; }
        public double appBudget { get; set; }
        public int status { get; set; }
        public double balance { get; set; }
        public int isMedical { get; set; }
        public string agency { get; set; }
        public string allowDomain { get; set; }
        public string allowMobileDomain { get; set; }
        public string category { get; set; }
        public string email { get; set; }
        public string resources { get; set; }
    }
}
