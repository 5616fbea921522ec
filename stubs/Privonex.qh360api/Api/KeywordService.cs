// Stand-in for Privonex.qh360api.Api.KeywordService (360 search-ads API client): the account's keywords in
// the local store, kind "keyword". getInfoByIdList answers them; add keeps each request as a new row
// with a new id, update writes the fields a request sets over its row (ids the account lacks fail),
// deleteByIdList drops the rows (StoreRows).
using System.Collections.Generic;
using System.Linq;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MKeywordInfo;

namespace Privonex.qh360api.Api
{
    public class KeywordService
    {
        private readonly APIAuthHeader header;

        public KeywordService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        /// <summary>The account's keywords whose ids are in aIdList; ids it does not have are left out.</summary>
        public APIResult<keywordInfoItemRsp> getInfoByIdList(List<long> aIdList)
        {
            if (header == null || header.accountID == 0)
            {
                return new APIResult<keywordInfoItemRsp>
                {
                    status = ResultStatus.failure,
                    failures = new List<FailureItem> { new FailureItem { code = 1, message = "no account" } }
                };
            }
            var ids = new HashSet<long>(aIdList ?? new List<long>());
            return new APIResult<keywordInfoItemRsp>
            {
                status = ResultStatus.success,
                failures = new List<FailureItem>(),
                body = new keywordInfoItemRsp
                {
                    keywordList = LocalStore.Get<keywordInfoItem>(header.accountID, "keyword").Where(k => ids.Contains(k.id)).ToList()
                }
            };
        }
    
        public APIResult<keywordAddRsp> add(List<keywordAddReq> aItems)
        {
            APIResult<keywordAddRsp> r = StoreRows.NoAccount<keywordAddRsp>(header);
            if (r != null)
            {
                return r;
            }
            var ids = new List<long>();
            foreach (keywordAddReq item in aItems)
            {
                ids.Add(StoreRows.Add(header.accountID, "keyword", item));
            }
            return StoreRows.Ok(new keywordAddRsp { keywordIdList = ids, failKeywordIds = "[]" });
        }

        public APIResult<keywordUpdateRsp> update(List<keywordUpdateReq> aItems)
        {
            APIResult<keywordUpdateRsp> r = StoreRows.NoAccount<keywordUpdateRsp>(header);
            if (r != null)
            {
                return r;
            }
            var failed = new List<long>();
            var failures = new List<FailureItem>();
            foreach (keywordUpdateReq item in aItems)
            {
                if (!StoreRows.Update(header.accountID, "keyword", item.id, item))
                {
                    failed.Add(item.id);
                    failures.Add(StoreRows.NotFound(item.id));
                }
            }
            return StoreRows.Ok(new keywordUpdateRsp { affectedRecords = aItems.Count - failed.Count, failKeywordIds = StoreJson.Ids(failed) }, failures);
        }

        public APIResult<keywordDeleteByIdListRsp> deleteByIdList(List<long> aIDs)
        {
            APIResult<keywordDeleteByIdListRsp> r = StoreRows.NoAccount<keywordDeleteByIdListRsp>(header);
            if (r != null)
            {
                return r;
            }
            List<long> gone = StoreRows.Delete(header.accountID, "keyword", aIDs);
            List<long> failed = aIDs.FindAll(id => !gone.Contains(id));
            return StoreRows.Ok(new keywordDeleteByIdListRsp { affectedRecords = gone.Count, failKeywordIds = StoreJson.Ids(failed) }, failed.ConvertAll(StoreRows.NotFound));
        }
    }
}
