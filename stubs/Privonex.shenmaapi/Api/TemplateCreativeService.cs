// Stand-in for Privonex.shenmaapi.Api.TemplateCreativeService (the Shenma API's template creatives).
// The platform can't be had: each account's creatives are a JSON file in the local store,
// <ApiConfig.StoreFolder>/<account id>/creatives.json. An update writes each creative of the request
// over the stored one with the same creativeId (or adds it) and answers with the creatives written.
// The caller hands the account's header from its header factory (Privonex.qh360api's APIAuthHeader).
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Privonex.qh360api.Common;
using Privonex.shenmaapi.Model;

namespace Privonex.shenmaapi.Api
{
    public class TemplateCreativeService
    {
        private readonly APIAuthHeader header;

        public TemplateCreativeService(APIAuthHeader header)
        {
            this.header = header;
        }

        public ApiResult<creativesInfo> updateCreative(creativesTemplateIdInfo request)
        {
            var result = new ApiResult<creativesInfo>();
            if (header == null || header.accountID == 0 || request == null || request.creatives == null)
            {
                result.status = ResultStatus.FAILURE;
                result.header = new ApiResHeader
                {
                    status = 1,
                    Failures = new List<ApiResFailure> { new ApiResFailure { code = 8402, message = "no account", description = "no account" } }
                };
                return result;
            }
            string file = Path.Combine(ApiConfig.StoreFolder, header.accountID.ToString(), "creatives.json");
            var stored = File.Exists(file)
                ? JsonConvert.DeserializeObject<List<Creative>>(File.ReadAllText(file)) ?? new List<Creative>()
                : new List<Creative>();
            var written = new List<Creative>();
            foreach (var creative in request.creatives)
            {
                if (creative == null)
                {
                    continue;
                }
                if (creative.creativeTemplateId == null)
                {
                    creative.creativeTemplateId = request.creativeTemplateId;
                }
                stored.RemoveAll(e => e.creativeId == creative.creativeId);
                stored.Add(creative);
                written.Add(creative);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonConvert.SerializeObject(stored));
            result.status = ResultStatus.Normal;
            result.header = new ApiResHeader { status = 0, Failures = new List<ApiResFailure>() };
            result.body = new creativesInfo { creatives = written };
            return result;
        }
    }
}
