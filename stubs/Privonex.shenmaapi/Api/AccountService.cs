// Stand-in for Privonex.shenmaapi.Api.AccountService (the Shenma account API). Each account's data
// is a JSON file in the local store: <ApiConfig.StoreFolder>/<account id>/account.json, holding
// at least its "token". A request is accepted when its token is the stored one; otherwise it
// fails with the platform's invalid-token code 8402.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Privonex.shenmaapi.Api
{
    public class AccountService
    {
        private readonly ApiHeader header;

        public AccountService(ApiHeader header)
        {
            this.header = header;
        }

        internal static string AccountFile(string accountId)
        {
            return Path.Combine(ApiConfig.StoreFolder, accountId ?? "", "account.json");
        }

        public ApiResult<JObject> getAccountInfo()
        {
            var result = new ApiResult<JObject>();
            string file = AccountFile(header.AccountID);
            JObject account = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : null;
            if (account == null || (string)account["token"] != header.Token)
            {
                result.status = ResultStatus.FAILURE;
                result.header = new ApiResHeader
                {
                    status = 1,
                    Failures = new List<ApiResFailure> { new ApiResFailure { code = 8402, message = "invalid token" } }
                };
            }
            else
            {
                result.status = ResultStatus.Normal;
                result.body = account;
            }
            ApiConfig.RaiseResult(header, result.header);
            return result;
        }
    }
}
