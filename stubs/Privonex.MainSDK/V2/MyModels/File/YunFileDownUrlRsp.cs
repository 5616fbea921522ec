// Stand-in for Privonex.MainSDK.V2.MyModels.File.YunFileDownUrlRsp (the answer of the maker's cloud
// file service to an upload: the stored file's id and download address).
namespace Privonex.MainSDK.V2.MyModels.File
{
    public class YunFileDownUrlRsp
    {
        public string fid { get; set; }

        public string ed { get; set; }
    }
}
