// Stand-in for Privonex.MainSDK.V2.Api.SoftService (the maker's software service). The about
// page, the service QR links and the update configuration are the maker's content, which is not
// here: each call answers that it has none (fail), and the callers keep their own fallbacks;
// the update check so finds no update.
using System.Collections.Generic;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.Soft;

namespace Privonex.MainSDK.V2.Api
{
    public class SoftService
    {
        private static Result<T> None<T>()
        {
            return new Result<T> { status = ResutStatus.fail, head = new ResultHeader { s = 404, des = "no content" } };
        }

        public Result<List<AboutData>> About(About req)
        {
            return None<List<AboutData>>();
        }

        public Result<getWeixinCodeLinkRsp> getWeixinImage(getWeixinCodeLinkReq req)
        {
            return None<getWeixinCodeLinkRsp>();
        }

        public Result<Soft_Config> Config(ReqConfig req)
        {
            return None<Soft_Config>();
        }

        /// <summary>The platform API keys the maker hands its programs: not here (fail).</summary>
        public Result<SoftAppSetDJRsp> AppSetDianjing(SoftAppSetDJ req)
        {
            return None<SoftAppSetDJRsp>();
        }

        /// <summary>The server's current time: this machine's clock.</summary>
        public Result<ResCurrentTime> CurrentTime()
        {
            return new Result<ResCurrentTime> { status = ResutStatus.ok, head = new ResultHeader(), body = new ResCurrentTime { ct = System.DateTime.Now } };
        }
    }
}
