// Stand-in for Privonex.qh360api.Model.MAccountInfo.accountUpdateReq (360 search-ads API client): an account's changed settings (fields left null are not sent).
namespace Privonex.qh360api.Model.MAccountInfo
{
    public class accountUpdateReq
    {
        public double? budget { get; set; }

        public double? mobileBudget { get; set; }

        public double? appBudget { get; set; }

        public string excludeIp { get; set; }
    }
}
