// Stand-in for Privonex.qh360api.Api.GroupService (360 search-ads API client): the account's groups
// in the local store (StoreRows), kind "group"; the groups' pictures, kind "grouppicture"
// (groupGetPictureListByGroupIdItem rows that a test or a picture upload put there).
using System.Collections.Generic;
using System.Linq;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MGroupInfo;

namespace Privonex.qh360api.Api
{
    public class GroupService
    {
        private const string Kind = "group";

        private readonly APIAuthHeader header;

        public GroupService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        public APIResult<groupAddRsp> add(groupAddReq aReq)
        {
            return StoreRows.NoAccount<groupAddRsp>(header) ?? StoreRows.Ok(new groupAddRsp { id = StoreRows.Add(header.accountID, Kind, aReq) });
        }

        public APIResult<groupUpdateRsp> update(groupUpdateReq aReq)
        {
            APIResult<groupUpdateRsp> r = StoreRows.NoAccount<groupUpdateRsp>(header);
            if (r != null)
            {
                return r;
            }
            if (!StoreRows.Update(header.accountID, Kind, aReq.id, aReq))
            {
                return new APIResult<groupUpdateRsp> { status = ResultStatus.failure, failures = new List<FailureItem> { StoreRows.NotFound(aReq.id) } };
            }
            return StoreRows.Ok(new groupUpdateRsp { id = aReq.id });
        }

        public APIResult<groupBatchAddRsp> batchAdd(List<groupAddReq> aReqs)
        {
            return StoreRows.NoAccount<groupBatchAddRsp>(header)
                ?? StoreRows.Ok(new groupBatchAddRsp { groupIdList = aReqs.Select(r => StoreRows.Add(header.accountID, Kind, r)).ToList(), failures = new List<FailureItem>() });
        }

        public APIResult<groupBatchUpdateRsp> batchUpdate(List<groupUpdateReq> aReqs)
        {
            APIResult<groupBatchUpdateRsp> r = StoreRows.NoAccount<groupBatchUpdateRsp>(header);
            if (r != null)
            {
                return r;
            }
            var body = new groupBatchUpdateRsp { success = new List<long>(), failures = new List<FailureItem>() };
            foreach (groupUpdateReq req in aReqs)
            {
                if (StoreRows.Update(header.accountID, Kind, req.id, req))
                {
                    body.success.Add(req.id);
                }
                else
                {
                    body.failures.Add(StoreRows.NotFound(req.id));
                }
            }
            return StoreRows.Ok(body, body.failures);
        }

        public APIResult<groupDeleteByIdRsp> deleteById(long aID)
        {
            APIResult<groupDeleteByIdRsp> r = StoreRows.NoAccount<groupDeleteByIdRsp>(header);
            if (r != null)
            {
                return r;
            }
            List<long> gone = StoreRows.Delete(header.accountID, Kind, new[] { aID });
            if (gone.Count == 0)
            {
                return new APIResult<groupDeleteByIdRsp> { status = ResultStatus.failure, failures = new List<FailureItem> { StoreRows.NotFound(aID) } };
            }
            return StoreRows.Ok(new groupDeleteByIdRsp { affectedRecords = gone });
        }

        /// <summary>The pictures bound to these groups.</summary>
        public APIResult<groupGetPictureListByGroupIdRsp> getPictureListByGroupId(List<long> aGroupIDs)
        {
            APIResult<groupGetPictureListByGroupIdRsp> r = StoreRows.NoAccount<groupGetPictureListByGroupIdRsp>(header);
            if (r != null)
            {
                return r;
            }
            var ids = new HashSet<long>(aGroupIDs ?? new List<long>());
            return StoreRows.Ok(new groupGetPictureListByGroupIdRsp
            {
                pictureList = LocalStore.Get<groupGetPictureListByGroupIdItem>(header.accountID, "grouppicture").Where(p => ids.Contains(p.groupId)).ToList()
            });
        }

        /// <summary>Binds the pictures to each group (rows of kind "grouppicture").</summary>
        public APIResult<groupBindGroupPictureRsp> bindPictures(List<groupBindGroupPictureItem> aReqs)
        {
            APIResult<groupBindGroupPictureRsp> r = StoreRows.NoAccount<groupBindGroupPictureRsp>(header);
            if (r != null)
            {
                return r;
            }
            var body = new groupBindGroupPictureRsp { successGroupIdList = new List<long>(), failures = new List<groupBindGroupPictureFailure>() };
            var rows = LocalStore.Get<groupGetPictureListByGroupIdItem>(header.accountID, "grouppicture");
            foreach (groupBindGroupPictureItem req in aReqs)
            {
                foreach (string pic in req.picIdList ?? new List<string>())
                {
                    if (!rows.Any(p => p.groupId == req.groupId && p.picId == pic))
                    {
                        rows.Add(new groupGetPictureListByGroupIdItem { groupId = req.groupId, picId = pic });
                    }
                }
                body.successGroupIdList.Add(req.groupId);
            }
            LocalStore.Replace(header.accountID, "grouppicture", rows);
            return StoreRows.Ok(body);
        }

        /// <summary>Takes the pictures off each group.</summary>
        public APIResult<groupBindGroupPictureRsp> unbindPictures(List<groupBindGroupPictureItem> aReqs)
        {
            APIResult<groupBindGroupPictureRsp> r = StoreRows.NoAccount<groupBindGroupPictureRsp>(header);
            if (r != null)
            {
                return r;
            }
            var body = new groupBindGroupPictureRsp { successGroupIdList = new List<long>() };
            var rows = LocalStore.Get<groupGetPictureListByGroupIdItem>(header.accountID, "grouppicture");
            foreach (groupBindGroupPictureItem req in aReqs)
            {
                var pics = new HashSet<string>(req.picIdList ?? new List<string>());
                rows.RemoveAll(p => p.groupId == req.groupId && pics.Contains(p.picId));
                body.successGroupIdList.Add(req.groupId);
            }
            LocalStore.Replace(header.accountID, "grouppicture", rows);
            return StoreRows.Ok(body);
        }
    }
}
