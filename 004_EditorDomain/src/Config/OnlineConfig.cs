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

        /// <summary>
        /// FengWu下载线程数: the number of plan groups that download review statuses at the same time
        /// </summary>
        public static int FengWuDownloadThreadCount = 8;

        /// <summary>
        /// 单元批量上传: 1 = new and changed groups are sent in batches, otherwise one by one
        /// </summary>
        public static int IsGroupBatchAdd = 0;
    }
}
