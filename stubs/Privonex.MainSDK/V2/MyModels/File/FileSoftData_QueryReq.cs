// Stand-in for Privonex.MainSDK.V2.MyModels.File.FileSoftData_QueryReq (a search of the files that
// the maker's cloud file service keeps for the signed-in user: by product, platform and kind).
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.MainSDK.V2.MyModels.File
{
    public class FileSoftData_QueryReq
    {
        public Jw.Common.EProduct proid { get; set; }

        public Jw.Common.EPlatform pf { get; set; }

        public EFileYunType ft { get; set; }
    }
}
