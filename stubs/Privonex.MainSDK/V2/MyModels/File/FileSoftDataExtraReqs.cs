// Stand-ins for Privonex.MainSDK.V2.MyModels.File.FileSoftDataDescriptEdit_Req (a stored file's
// new description), FileSoftDataLength_Req (the kinds of file whose space is asked for) and
// FileSoftDataLength_Rsp (that space in bytes).
using System.Collections.Generic;
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.MainSDK.V2.MyModels.File
{
    public class FileSoftDataDescriptEdit_Req
    {
        public string fid { get; set; }
        public string dc { get; set; }
    }

    public class FileSoftDataLength_Req
    {
        public List<EFileYunType> fts { get; set; }
    }

    public class FileSoftDataLength_Rsp
    {
        public long lg { get; set; }
    }
}
