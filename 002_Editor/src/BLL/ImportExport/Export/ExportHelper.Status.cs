using Editor.Domain.CommEnum;
using Editor.Domain.Common;

namespace Editor.BLL.ImportExport.Export
{
    public partial class ExportHelper
    {
        /// <summary>
        /// 状态的显示文字（导出用）
        /// </summary>
        public string GetOnlineStatus(EOnlineStatus aData)
        {
            return aData.GetAttachBinderData();
        }

        /// <summary>
        /// 启用/暂停的显示文字（导出用）
        /// </summary>
        public string GetPause(EPause aData)
        {
            return aData.GetAttachBinderData();
        }

        /// <summary>
        /// 投放设备的显示文字（导出用）
        /// </summary>
        public string GetDeviceType(EDeviceType aData)
        {
            return aData.GetAttachBinderData();
        }
    }
}
