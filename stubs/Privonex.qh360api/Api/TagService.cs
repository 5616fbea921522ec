// Stand-in for Privonex.qh360api.Api.TagService (360 search-ads API client): the account's tags
// in the local store (LocalStore), kind "tag". getList answers them; add gives a new tag the next
// free id; batchupdate and batchdelete change only the tags the account has and answer their ids;
// bindtag writes keyword tags into the keyword rows (kind "keyword").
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

        private static APIResult<T> Ok<T>(T aBody)
        {
            return new APIResult<T> { status = ResultStatus.success, failures = new List<FailureItem>(), body = aBody };
        }

        public APIResult<TagsRsp> getList()
        {
            APIResult<TagsRsp> r;
            if (NoAccount(out r))
            {
                return r;
            }
            return Ok(new TagsRsp { tagList = LocalStore.Get<TagItem>(header.accountID, Kind) });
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
                List<TagItem> tags = LocalStore.Get<TagItem>(header.accountID, Kind);
                long id = tags.Select(t => t.id).DefaultIfEmpty(0).Max() + 1;
                LocalStore.Put(header.accountID, Kind, new[] { new TagItem { id = id, title = aTitle } });
                return Ok(new AddTagRsp { id = id });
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
                List<TagItem> tags = LocalStore.Get<TagItem>(header.accountID, Kind);
                var affected = new List<long>();
                foreach (UpdateTagItem change in aTags ?? new List<UpdateTagItem>())
                {
                    TagItem tag = tags.Find(t => t.id.ToString() == change.id);
                    if (tag != null)
                    {
                        tag.title = change.title;
                        affected.Add(tag.id);
                    }
                }
                LocalStore.Replace(header.accountID, Kind, tags);
                return Ok(new tagBatchRsp { affectedRecords = affected });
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
                var ids = new HashSet<long>((aIds ?? new List<int>()).Select(i => (long)i));
                List<TagItem> tags = LocalStore.Get<TagItem>(header.accountID, Kind);
                List<long> affected = tags.Where(t => ids.Contains(t.id)).Select(t => t.id).ToList();
                LocalStore.Replace(header.accountID, Kind, tags.Where(t => !ids.Contains(t.id)));
                return Ok(new tagBatchRsp { affectedRecords = affected });
            }
        }
    
        /// <summary>
        /// Binds (or unbinds) tag titles to the account's keywords in the store (the keyword row's
        /// "tags"); a keyword id that the account does not have fails.
        /// </summary>
        public APIResult<BindTagRsp> bindtag(bindTagReq aReq)
        {
            APIResult<BindTagRsp> r;
            if (NoAccount(out r))
            {
                return r;
            }
            var body = new BindTagRsp { affectedRecords = new List<long>(), failures = new List<FailureItem>() };
            foreach (KeyValuePair<string, List<string>> pair in aReq.kwData ?? new Dictionary<string, List<string>>())
            {
                long id = long.Parse(pair.Key);
                List<string> tags = new List<string>();
                if (aReq.action == bindKeywordAction.bind)
                {
                    if (aReq.pattern == bindKeywordPattern.append)
                    {
                        var old = StoreRows.Get<Privonex.qh360api.Model.MKeywordInfo.keywordInfoItem>(header.accountID, "keyword").Find(k => k.id == id);
                        tags.AddRange(old?.tags ?? new List<string>());
                    }
                    tags.AddRange(pair.Value.Where(t => !tags.Contains(t)));
                }
                if (StoreRows.Update(header.accountID, "keyword", id, new { tags }))
                {
                    body.affectedRecords.Add(id);
                }
                else
                {
                    body.failures.Add(StoreRows.NotFound(id));
                }
            }
            return Ok(body);
        }
    }
}
