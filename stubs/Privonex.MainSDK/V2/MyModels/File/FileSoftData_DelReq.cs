// Stand-in for Privonex.MainSDK.V2.MyModels.File.FileSoftData_DelReq (a delete of files that the
// maker's cloud file service keeps, by file id).
using System.Collections.Generic;

namespace Privonex.MainSDK.V2.MyModels.File
{
    public class FileSoftData_DelReq
    {
        public List<string> fids { get; set; }
    }
}
