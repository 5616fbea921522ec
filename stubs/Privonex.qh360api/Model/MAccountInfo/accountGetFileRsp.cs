// Stand-in for Privonex.qh360api.Model.MAccountInfo.accountGetFileRsp (360 search-ads API client):
// where the account's file (all its objects) is fetched from: its address, MD5 (32 lower-case hex
// digits) and size in bytes.
namespace Privonex.qh360api.Model.MAccountInfo
{
    public class accountGetFileRsp
    {
        public string filePath { get; set; }

        public string fileMd5 { get; set; }

        public string fileSize { get; set; }
    }
}
