using System.Data.SqlClient;
using System.Windows;
using Pro.Common;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Data.Common;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 指派客戶手機安卓業績數據
    /// </summary>
    public class MSeniorAndroidDetailRpt:JW_SeniorAndroidDetailRpt
    {
        /// <summary>
        /// 構造函數
        /// </summary>
        public MSeniorAndroidDetailRpt() 
        {
             
        }
    }
}
