using System.Data.SqlClient;
using System.Windows;
using Pro.Common;
using Editor.Common.DomainEnums;
using System.ComponentModel;
using Jw.Common.DomainClasses;
using System.Data.SqlTypes;
using Editor.Domain.GeneralizedContracts;
using System.Data.Common;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 指派客戶手機業績統計數據
    /// </summary>
    public class MSeniorAndroidMultiSupremacyRpt:JW_SeniorAndroidMultiSupremacyRpt
    {
        /// <summary>
        /// 構造函數
        /// </summary>
        public MSeniorAndroidMultiSupremacyRpt() 
        {
             
        }
    }
}
