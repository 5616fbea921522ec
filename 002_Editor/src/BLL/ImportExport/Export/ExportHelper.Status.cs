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

        /// <summary>
        /// 匹配方式的显示文字（导出用）
        /// </summary>
        public string GetMatchType(EMatchType aData)
        {
            return aData.GetAttachBinderData();
        }

        /// <summary>
        /// 否定关键词（词ID的JSON列表）的词，以分号分隔（导出用；CSV导入按分号读回）
        /// </summary>
        public string NegativeWordsToString(DBKey aKey, string aNegative)
        {
            if (string.IsNullOrEmpty(aNegative))
            {
                return string.Empty;
            }
            System.Collections.Generic.List<long> ids = JsonHelper.Deserialize<System.Collections.Generic.List<long>>(aNegative) ?? new System.Collections.Generic.List<long>();
            return string.Join(";", System.Linq.Enumerable.Where(System.Linq.Enumerable.Select(ids, id => Editor.BLL.Factory.NegativeWordFactory.GetNegativeWord(aKey, id)), w => !string.IsNullOrEmpty(w)));
        }
    }
}
