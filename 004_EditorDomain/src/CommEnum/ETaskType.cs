using Pro.Common;

namespace Editor.Domain.CommEnum
{
    public enum ETaskType
    {
        /// <summary>
        /// None = 0 is the default for an unassigned task. Keep the remaining values in their
        /// current order.
        /// </summary>
        [AttachBinderData("无")]
        None,
        [AttachBinderData("上传")]
        Upload,
        [AttachBinderData("下载")]
        Download,
        [AttachBinderData("导入")]
        Import,
        [AttachBinderData("导出")]
        Export,
        [AttachBinderData("编辑")]
        Edit,
        /// <summary>
        /// 初始化报告 (the report client's task type, joined here with TaskCommand)
        /// </summary>
        [AttachBinderData("初始化报告")]
        ReportLoad,
        /// <summary>
        /// 查排名
        /// </summary>
        [AttachBinderData("查排名")]
        QueryRank,
        /// <summary>
        /// 普通任务 (the report client's loading task)
        /// </summary>
        normal
    }
}
