// Stand-in for Privonex.MainSDK.V2.MyModels.File.FileSoftData_QueryReq (a search of the files that
// the maker's cloud file service keeps for the signed-in user: by product, platform and kind).
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.Search;

namespace Privonex.MainSDK.V2.MyModels.File
{
    public class FileSoftData_QueryReq : iSearch
    {
        /// <summary>Account the files belong to (0: any).</summary>
        public long accid { get; set; }

        public string search { get; set; }

        public int page { get; set; }

        public Jw.Common.EProduct proid { get; set; }

        public Jw.Common.EPlatform pf { get; set; }

        public EFileYunType ft { get; set; }
    }
}
