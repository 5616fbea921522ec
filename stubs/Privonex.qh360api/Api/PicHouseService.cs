// Stand-in for Privonex.qh360api.Api.PicHouseService (360 search-ads API client): the account's
// picture library in the local store (LocalStore), kind "picture", answered a page at a time.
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
    }
}
