using System.Data.SqlClient;
using System.Windows;
using Pro.Common;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Data.Common;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 指派文章手機安卓業績數據
    /// </summary>
    public class MSeniorArticleDetailRpt:JW_SeniorArticleDetailRpt
    {
        /// <summary>
        /// 構造函數
        /// </summary>
        public MSeniorArticleDetailRpt() 
        {
             
        }
    }
}
