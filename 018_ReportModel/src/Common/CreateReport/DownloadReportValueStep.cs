using Pro.Common;

namespace Report.Model.Common.CreateReport
{
    /// <summary>
    /// 下载报告取值步骤
    /// </summary>
    public enum DownloadReportValueStep
    {
        /// <summary>
        /// 发送请求
        /// </summary>
        [AttachBinderData("发送请求")]
        SendReques = 0,
        /// <summary>
        /// 生成任务
        /// </summary>
        [AttachBinderData("生成任务")]
        CreateTask = 1,
        /// <summary>
        /// 生成数据
        /// </summary>
        [AttachBinderData("生成数据")]
        CreateData = 2,
        /// <summary>
        /// 下载文件
        /// </summary>
        [AttachBinderData("下载文件")]
        CreateFile = 3,
        /// <summary>
        /// 保存数据
        /// </summary>
        [AttachBinderData("保存数据")]
        SaveData = 4,
        /// <summary>
        /// 完成
        /// </summary>
        [AttachBinderData("下载完成")]
        Complate = 5,
    }
}
