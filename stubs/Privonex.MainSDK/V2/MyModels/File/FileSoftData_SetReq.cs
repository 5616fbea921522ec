// Stand-in for Privonex.MainSDK.V2.MyModels.File.FileSoftData_SetReq (an upload to the maker's cloud
// file service: the file's description, kind, platform and product).
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.MainSDK.V2.MyModels.File
{
    public class FileSoftData_SetReq
    {
        /// <summary>Description of the file.</summary>
        public string dc { get; set; }

        /// <summary>The file's id, when the program names it (else the service gives one).</summary>
        public string fid { get; set; }

        /// <summary>Account the file belongs to (0: none).</summary>
        public long accid { get; set; }

        public EFileYunType ft { get; set; }

        public Jw.Common.EPlatform pf { get; set; }

        public Jw.Common.EProduct proid { get; set; }
    }
}
