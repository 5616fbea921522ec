// Stand-in for Privonex.qh360api.Api.MobileService (360 search-ads API client): the account's
// mobile phone numbers in the local store (StoreRows), kind "mobile": add, update, delete.
using System.Collections.Generic;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MMobileInfo;

namespace Privonex.qh360api.Api
{
    public class MobileService
    {
        private const string Kind = "mobile";

        private readonly APIAuthHeader header;

        public MobileService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        public APIResult<mobileAddPhoneRsp> addPhone(List<mobileAddPhoneReq> aItems)
        {
            APIResult<mobileAddPhoneRsp> r = StoreRows.NoAccount<mobileAddPhoneRsp>(header);
            if (r != null)
            {
                return r;
            }
            var ids = new List<long>();
            foreach (mobileAddPhoneReq item in aItems)
            {
                ids.Add(StoreRows.Add(header.accountID, Kind, item));
            }
            return StoreRows.Ok(new mobileAddPhoneRsp { mobileSublinkPhoneIdList = ids, failMobileSublinkPhoneIds = "[]" });
        }

        public APIResult<mobileUpdatePhoneRsp> updatePhone(List<mobileUpdatePhoneReq> aItems)
        {
            APIResult<mobileUpdatePhoneRsp> r = StoreRows.NoAccount<mobileUpdatePhoneRsp>(header);
            if (r != null)
            {
                return r;
            }
            var failed = new List<long>();
            var failures = new List<FailureItem>();
            foreach (mobileUpdatePhoneReq item in aItems)
            {
                if (!StoreRows.Update(header.accountID, Kind, item.id, item))
                {
                    failed.Add(item.id);
                    failures.Add(StoreRows.NotFound(item.id));
                }
            }
            return StoreRows.Ok(new mobileUpdatePhoneRsp { affectedRecords = aItems.Count - failed.Count, failMobileSublinkPhoneIds = StoreJson.Ids(failed) }, failures);
        }

        public APIResult<mobileDeleteByIdListRsp> deletePhoneByIdList(List<long> aIDs)
        {
            APIResult<mobileDeleteByIdListRsp> r = StoreRows.NoAccount<mobileDeleteByIdListRsp>(header);
            if (r != null)
            {
                return r;
            }
            List<long> gone = StoreRows.Delete(header.accountID, Kind, aIDs);
            List<long> failed = aIDs.FindAll(id => !gone.Contains(id));
            return StoreRows.Ok(new mobileDeleteByIdListRsp { affectedRecords = gone.Count, failMobileSublinkPhoneIds = StoreJson.Ids(failed) }, failed.ConvertAll(StoreRows.NotFound));
        }
    }
}
