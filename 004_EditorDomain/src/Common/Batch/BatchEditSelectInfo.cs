using System.Collections.Generic;
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// 批量编辑的选择：数据类型、内容增量方式、文档来源和文档的各行
    /// </summary>
    public class BatchEditSelectInfo
    {
        /// <summary>
        /// 数据类型
        /// </summary>
        public EDataType DataType { get; set; }

        /// <summary>
        /// 内容增量方式
        /// </summary>
        public AddType TypeOfAdd { get; set; }

        /// <summary>
        /// 文档来源（表格的行从第一个字段起；文本文档的行先有计划名称、单元名称两列）
        /// </summary>
        public EBatchEditSelectType BatchType { get; set; }

        /// <summary>
        /// 文档的各行
        /// </summary>
        public List<string> Document { get; set; } = new List<string>();
    }
}
