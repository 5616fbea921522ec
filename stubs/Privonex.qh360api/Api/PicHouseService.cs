// Stand-in for Privonex.qh360api.Api.PicHouseService (360 search-ads API client): the account's
// picture library in the local store (LocalStore), kind "picture", answered a page at a time; an
// upload keeps each picture's bytes under <StoreFolder>/<accountID>/pictures/<id> and answers its
// address under ApiSettings.PictureHost (what a test's local listener serves).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MPicHouseInfo;

namespace Privonex.qh360api.Api
{
    public class PicHouseService
    {
        private readonly APIAuthHeader header;

        public PicHouseService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        public APIResult<picHouseGetPictureListRsp> getPictureList(picHouseGetPictureListReq aReq)
        {
            APIResult<picHouseGetPictureListRsp> r = StoreRows.NoAccount<picHouseGetPictureListRsp>(header);
            if (r != null)
            {
                return r;
            }
            var all = LocalStore.Get<picHousePictureItem>(header.accountID, "picture");
            int size = aReq.pageSize > 0 ? aReq.pageSize : 200;
            int page = aReq.page > 0 ? aReq.page : 1;
            return StoreRows.Ok(new picHouseGetPictureListRsp { count = all.Count, pictureList = all.Skip((page - 1) * size).Take(size).ToList() });
        }

        public APIResult<picHouseUploadRsp> upload(picHouseUploadReq aReq)
        {
            APIResult<picHouseUploadRsp> r = StoreRows.NoAccount<picHouseUploadRsp>(header);
            if (r != null)
            {
                return r;
            }
            var all = LocalStore.Get<picHousePictureItem>(header.accountID, "picture");
            long next = all.Select(p => p.picId).DefaultIfEmpty(0).Max();
            var body = new picHouseUploadRsp { picList = new List<picHouseUploadRspItem>() };
            var added = new List<picHousePictureItem>();
            string folder = Path.Combine(ApiSettings.StoreFolder, header.accountID.ToString(), "pictures");
            Directory.CreateDirectory(folder);
            foreach (picHouseUploadItem item in aReq.picList ?? new List<picHouseUploadItem>())
            {
                next++;
                File.WriteAllBytes(Path.Combine(folder, next.ToString()), Convert.FromBase64String(item.picture ?? ""));
                string url = ApiSettings.PictureHost.TrimEnd('/') + "/" + header.accountID + "/pictures/" + next;
                string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                added.Add(new picHousePictureItem { picId = next, picUrl = url, tags = item.tags, source = "1", addTime = now, updateTime = now });
                body.picList.Add(new picHouseUploadRspItem { id = next, picUrl = url });
            }
            LocalStore.Put(header.accountID, "picture", added);
            return StoreRows.Ok(body);
        }

        public APIResult<picHouseUpdateTagsRsp> updateTags(List<picHouseUpdateTagsItem> aReqs)
        {
            APIResult<picHouseUpdateTagsRsp> r = StoreRows.NoAccount<picHouseUpdateTagsRsp>(header);
            if (r != null)
            {
                return r;
            }
            var all = LocalStore.Get<picHousePictureItem>(header.accountID, "picture");
            var body = new picHouseUpdateTagsRsp { success = new List<long>(), failures = new List<FailureItem>() };
            foreach (picHouseUpdateTagsItem req in aReqs)
            {
                picHousePictureItem pic = all.FirstOrDefault(p => p.picId == req.picId);
                if (pic == null)
                {
                    body.failures.Add(StoreRows.NotFound(req.picId));
                    continue;
                }
                pic.tags = req.tags;
                body.success.Add(req.picId);
            }
            LocalStore.Replace(header.accountID, "picture", all);
            return StoreRows.Ok(body, body.failures);
        }

        public APIResult<picHouseDeleteByIdListRsp> deleteByIdList(List<long> aIDs)
        {
            APIResult<picHouseDeleteByIdListRsp> r = StoreRows.NoAccount<picHouseDeleteByIdListRsp>(header);
            if (r != null)
            {
                return r;
            }
            var ids = new HashSet<long>(aIDs ?? new List<long>());
            var all = LocalStore.Get<picHousePictureItem>(header.accountID, "picture");
            LocalStore.Replace(header.accountID, "picture", all.Where(p => !ids.Contains(p.picId)));
            return StoreRows.Ok(new picHouseDeleteByIdListRsp { affectedRecords = all.Where(p => ids.Contains(p.picId)).Select(p => p.picId).ToList() });
        }
    }
}
