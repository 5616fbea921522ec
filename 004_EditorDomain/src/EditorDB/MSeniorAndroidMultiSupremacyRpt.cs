using System.Data.SqlClient;
using System.Windows;
using Pro.Common;
using System.ComponentModel;
using System.Data.SqlTypes;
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
