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
