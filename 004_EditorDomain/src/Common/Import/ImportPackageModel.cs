using System.Collections.Generic;

namespace Editor.Domain.Common.Import
{
    /// <summary>
    /// 导入文件中的一行：行号、所属计划/组名和各单元格
    /// </summary>
    public class ImportPackageModel
    {
        /// <summary>
        /// 行号
        /// </summary>
        public int Line { get; set; }

        /// <summary>
        /// 所属计划名称
        /// </summary>
        public string ParentPlanName { get; set; }

        /// <summary>
        /// 所属组名称
        /// </summary>
        public string ParentGroupName { get; set; }

        private List<ImportDataModel> _Package = new List<ImportDataModel>();
        /// <summary>
        /// 单元格
        /// </summary>
        public List<ImportDataModel> Package { get { return this._Package; } set { this._Package = value; } }
    }
}
