using Editor.Domain.CommEnum;

namespace Editor.Domain.Common.Import
{
    /// <summary>
    /// 一类数据导入的结果
    /// </summary>
    public class ImportReportModel
    {
        /// <summary>
        /// 数据类型
        /// </summary>
        public EDataType DataType { get; set; }

        /// <summary>
        /// 是否出错
        /// </summary>
        public bool isError { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public ImportErrorModel ErrorData { get; set; }
    }
}
