using Pro.Common;

namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 批量编辑的失败原因
    /// </summary>
    public enum EFeedBack
    {
        [AttachBinderData("无")]
        None,

        [AttachBinderData("已取消")]
        Cancel,

        [AttachBinderData("参数错误")]
        ParamError,

        [AttachBinderData("系统错误")]
        SystemError,

        [AttachBinderData("进度失败")]
        ProgressFailed,

        [AttachBinderData("其他错误")]
        OtherError
    }
}
