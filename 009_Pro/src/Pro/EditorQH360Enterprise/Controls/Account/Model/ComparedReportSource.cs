using Editor.Domain.EditorDB;
using Privonex.MainSDK.V2.MyModels.User;
using System.Collections.Generic;

namespace Pro.EditorQH360Enterprise.Controls.Account.Model
{
    /// <summary>
    /// 对比帐户数据和帐户对象
    /// </summary>
    public class ComparedReportSource
    {
        /// <summary>
        /// 帐户报表数据
        /// </summary>
        public List<MAccountRpt> ReportDataList { get; set; }
        /// <summary>
        /// 帐户对象
        /// </summary>
        public ResAccList Acc { get; set; }
    }
}
