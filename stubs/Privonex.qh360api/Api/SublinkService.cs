// Stand-in for Privonex.qh360api.Api.SublinkService (360 search-ads API client): the account's
// sublinks in the local store (StoreRows), kind "sublink".
using System.Collections.Generic;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MSublinkInfo;

namespace Privonex.qh360api.Api
{
    public class SublinkService
    {
        private const string Kind = "sublink";

        private readonly APIAuthHeader header;

        public SublinkService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        public APIResult<sublinkAddRsp> add(List<sublinkAddItem> aItems)
        {
            APIResult<sublinkAddRsp> r = StoreRows.NoAccount<sublinkAddRsp>(header);
            if (r != null)
            {
                return r;
            }
            var ids = new List<long>();
            foreach (sublinkAddItem item in aItems)
            {
                ids.Add(StoreRows.Add(header.accountID, Kind, item));
            }
            return StoreRows.Ok(new sublinkAddRsp { sublinkIdList = ids, failKeywordIds = "[]" });
        }

        public APIResult<sublinkUpdateRsp> update(List<sublinkUpdateItem> aItems)
        {
            APIResult<sublinkUpdateRsp> r = StoreRows.NoAccount<sublinkUpdateRsp>(header);
            if (r != null)
            {
                return r;
            }
            var failed = new List<long>();
            var failures = new List<FailureItem>();
            foreach (sublinkUpdateItem item in aItems)
            {
                if (!StoreRows.Update(header.accountID, Kind, item.id, item))
                {
                    failed.Add(item.id);
                    failures.Add(StoreRows.NotFound(item.id));
                }
            }
            return StoreRows.Ok(new sublinkUpdateRsp { affectedRecords = aItems.Count - failed.Count, failKeywordIds = StoreJson.Ids(failed) }, failures);
        }

        public APIResult<sublinkDeleteByIdListRsp> deleteByIdList(List<long> aIDs)
        {
            APIResult<sublinkDeleteByIdListRsp> r = StoreRows.NoAccount<sublinkDeleteByIdListRsp>(header);
            if (r != null)
            {
                return r;
            }
            List<long> gone = StoreRows.Delete(header.accountID, Kind, aIDs);
            List<long> failed = aIDs.FindAll(id => !gone.Contains(id));
            return StoreRows.Ok(new sublinkDeleteByIdListRsp { affectedRecords = gone.Count, failKeywordIds = StoreJson.Ids(failed) }, failed.ConvertAll(StoreRows.NotFound));
        }
    }
}
