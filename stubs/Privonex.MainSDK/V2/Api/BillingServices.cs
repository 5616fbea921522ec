// Stand-ins for Privonex.MainSDK.V2.Api.GoodsService and StateService (the maker's goods catalogue
// and order state). Billing answers unpaid: the catalogue is the maker's content, which is not
// here, so it lists nothing; no order is ever paid.
using System.Collections.Generic;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.Goods;
using Privonex.MainSDK.V2.MyModels.State;

namespace Privonex.MainSDK.V2.Api
{
    public class GoodsService
    {
        public Result<List<ResGoodsList>> GetList(GetList req)
        {
            return new Result<List<ResGoodsList>> { status = ResutStatus.fail, head = new ResultHeader { s = 404, des = "no goods" } };
        }
    }

    public class StateService
    {
        public Result QueueStatus(QueueStatus req)
        {
            return new Result { status = ResutStatus.fail, head = new ResultHeader { s = 402, des = "unpaid" } };
        }
    }
}
