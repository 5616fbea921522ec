// Stand-in for Privonex.MainSDK.V2.Api.PerService (the maker's plan permission service): a
// signed-in user has no plan permissions bought.
using System.Collections.Generic;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.Per;

namespace Privonex.MainSDK.V2.Api
{
    public class PerService
    {
        public Result<List<PlanPerItemRsp>> PlanPerList(PlanPerListReq req)
        {
            if (StandInService.CurrentUser() == null)
            {
                return StandInService.NotSignedIn<List<PlanPerItemRsp>>();
            }
            return new Result<List<PlanPerItemRsp>> { status = ResutStatus.ok, head = new ResultHeader(), body = new List<PlanPerItemRsp>() };
        }

        /// <summary>Billing stand-in: activating a product's permission is refused (unpaid).</summary>
        public Result UserPerActive(UserPerActive req)
        {
            if (StandInService.CurrentUser() == null)
            {
                return StandInService.NotSignedIn<object>();
            }
            return new Result { status = ResutStatus.fail, head = new ResultHeader { s = 402, des = "unpaid" } };
        }
    }
}
