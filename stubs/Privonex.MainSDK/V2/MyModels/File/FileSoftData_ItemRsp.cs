// Stand-in for Privonex.MainSDK.V2.MyModels.File.FileSoftData_ItemRsp (one file that the maker's
// cloud file service keeps: its id, description and download address).
namespace Privonex.MainSDK.V2.MyModels.File
{
    public class FileSoftData_ItemRsp
    {
        /// <summary>File id.</summary>
        public string fid { get; set; }

        /// <summary>Description given at upload.</summary>
        public string dc { get; set; }

        /// <summary>Download address.</summary>
        public string ed { get; set; }

        /// <summary>Upload time.</summary>
        public string cdd { get; set; }
    }
}
