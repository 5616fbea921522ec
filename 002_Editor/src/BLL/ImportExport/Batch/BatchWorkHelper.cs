using System;
using Editor.BLL.ImportExport.Import;
using Editor.Domain.CommEnum;

namespace Editor.BLL.ImportExport.Batch
{
    /// <summary>
    /// 批量编辑的单元格解析：文档的一行按批量导出的分隔符（制表符）分列；启用/暂停、匹配模式、价格按导入的规则解析
    /// </summary>
    public class BatchWorkHelper
    {
        private readonly CsvImportQH360Helper importHelper = new CsvImportQH360Helper();

        /// <summary>
        /// 文档的一行 -> 各列（批量导出以制表符分列）
        /// </summary>
        public string[] GetBatchLine(string aLine)
        {
            return (aLine ?? string.Empty).TrimEnd('\r', '\n').Split(new string[] { Pro.Common.Class.ConstanceField.EXPORT_SEPARATOR }, StringSplitOptions.None);
        }

        /// <summary>
        /// 地址：去掉两端空白，没有协议头的加 http://（与CSV导入相同）
        /// </summary>
        public string GetUrl(string aText)
        {
            string url = (aText ?? string.Empty).Trim();
            if (url.Length > 0 && url.IndexOf("://", StringComparison.Ordinal) < 0)
            {
                url = "http://" + url;
            }
            return url;
        }

        /// <summary>
        /// 启用/暂停：枚举的显示文字、名称或数值；不认识的为启用
        /// </summary>
        public EPause GetPause(string aText)
        {
            EPause pause;
            return importHelper.TryParsePause(aText, out pause) ? pause : EPause.enable;
        }

        /// <summary>
        /// 匹配模式：枚举的显示文字、名称或数值；不认识的为枚举的默认值
        /// </summary>
        public EMatchType GetMatchType(string aText)
        {
            EMatchType matchType;
            return importHelper.TryParseMatchType(aText, out matchType) ? matchType : default(EMatchType);
        }

        /// <summary>
        /// 价格：不认识的为0（由ToValid记下错误）
        /// </summary>
        public double GetPrice(string aText)
        {
            double price;
            return importHelper.TryParsePrice(aText, out price) ? price : 0;
        }
    }
}
