/*
 * Carries a DbCommand, a DBKey and an integer Tag together as one grid query request.
 */
using System.Data.Common;
using Report.Model.Common;
using Editor.Domain.Common;

namespace Report.MainReport.CustomControls.CenterGrid
{
    class DataGridViewCommand
    {
        /// <summary>
        /// 只代表请求前20条还是正个查询
        /// </summary>
        public int Tag { get; set; }

        internal DbCommand Comm { get; set; }

        internal DBKey Key { get; set; }
    }
}
