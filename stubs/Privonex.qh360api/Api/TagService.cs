// Stand-in for Privonex.qh360api.Api.TagService (360 search-ads API client): the account's tags
// in the local store (LocalStore), kind "tag". add gives a new tag the next free id; batchupdate
// and batchdelete change only the tags the account has and answer their ids.
using System.Collections.Generic;
using System.Linq;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MTagInfo;

namespace Privonex.qh360api.Api
{
    public class TagService
    {
        private const string Kind = "tag";

        private static readonly object sync = new object();

        private readonly APIAuthHeader header;

        public TagService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        private bool NoAccount<T>(out APIResult<T> aResult)
        {
            aResult = null;
            if (header != null && header.accountID != 0)
            {
                return false;
            }
            aResult = new APIResult<T>
            {
                status = ResultStatus.failure,
                failures = new List<FailureItem> { new FailureItem { code = 1, message = "no account" } }
            };
            return true;
        }

        public APIResult<AddTagRsp> add(string aTitle)
        {
            APIResult<AddTagRsp> r;
            if (NoAccount(out r))
            {
                return r;
            }
            lock (sync)
            {
                List<UpdateTagItem> tags = LocalStore.Get<UpdateTagItem>(header.accountID, Kind);
                long id = tags.Select(t => long.Parse(t.id)).DefaultIfEmpty(0).Max() + 1;
                LocalStore.Put(header.accountID, Kind, new[] { new UpdateTagItem { id = id.ToString(), title = aTitle } });
                return new APIResult<AddTagRsp> { status = ResultStatus.success, failures = new List<FailureItem>(), body = new AddTagRsp { id = id } };
            }
        }

        /// <summary>Renames the account's tags of those ids.</summary>
        public APIResult<tagBatchRsp> batchupdate(List<UpdateTagItem> aTags)
        {
            APIResult<tagBatchRsp> r;
            if (NoAccount(out r))
            {
                return r;
            }
            lock (sync)
            {
                List<UpdateTagItem> tags = LocalStore.Get<UpdateTagItem>(header.accountID, Kind);
                var affected = new List<long>();
                foreach (UpdateTagItem change in aTags ?? new List<UpdateTagItem>())
                {
                    UpdateTagItem tag = tags.Find(t => t.id == change.id);
                    if (tag != null)
                    {
                        tag.title = change.title;
                        affected.Add(long.Parse(tag.id));
                    }
                }
                LocalStore.Replace(header.accountID, Kind, tags);
                return new APIResult<tagBatchRsp> { status = ResultStatus.success, failures = new List<FailureItem>(), body = new tagBatchRsp { affectedRecords = affected } };
            }
        }

        /// <summary>Deletes the account's tags of those ids.</summary>
        public APIResult<tagBatchRsp> batchdelete(List<int> aIds)
        {
            APIResult<tagBatchRsp> r;
            if (NoAccount(out r))
            {
                return r;
            }
            lock (sync)
            {
                var ids = new HashSet<string>((aIds ?? new List<int>()).Select(i => i.ToString()));
                List<UpdateTagItem> tags = LocalStore.Get<UpdateTagItem>(header.accountID, Kind);
                List<long> affected = tags.Where(t => ids.Contains(t.id)).Select(t => long.Parse(t.id)).ToList();
                LocalStore.Replace(header.accountID, Kind, tags.Where(t => !ids.Contains(t.id)));
                return new APIResult<tagBatchRsp> { status = ResultStatus.success, failures = new List<FailureItem>(), body = new tagBatchRsp { affectedRecords = affected } };
            }
        }
    }
}
