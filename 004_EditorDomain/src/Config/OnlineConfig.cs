using Editor.Domain.Setting;

namespace Editor.Domain.Config
{
    /// <summary>
    /// 上传下载运行参数: the settings a user keeps are copied here when the program starts.
    /// </summary>
    public static class OnlineConfig
    {
        /// <summary>
        /// 上传每次数量
        /// </summary>
        public static UploadSetting Upload = new UploadSetting();
    }
}
