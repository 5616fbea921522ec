// Stand-in for Privonex.MQSDK.CustomMsg.ESendMsgType (kinds of message that the maker's message
// service pushes to a program). The callers name the kinds in two spellings; each pair is one value.
namespace Privonex.MQSDK.CustomMsg
{
    public enum ESendMsgType
    {
        None = 0,
        DATA_QUERY = 1,
        DATA_UPLOAD = 2,
        DATA_ONLINE = 3,
        USER_ACCOUNT = 4,
        上传查询 = DATA_QUERY,
        FTP上传 = DATA_UPLOAD,
        在线文件打开 = DATA_ONLINE,
        账户预警消息推送 = USER_ACCOUNT,
        QueryStatus = DATA_QUERY,
        UploadInfoStaus = DATA_UPLOAD,
        OnlineInfoStaus = DATA_ONLINE,
        AccountAlert = USER_ACCOUNT,
    }
}
