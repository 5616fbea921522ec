using System.Collections.Concurrent;
using System.Windows;
using Editor.BLL.CheckRank;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;

namespace Editor.Application.CheckRankWin
{
    /// <summary>
    /// 排名查询结果提示：how many keywords the run ranked.
    /// </summary>
    public partial class RankResultTips : Window
    {
        public RankResultTips(ConcurrentDictionary<long, QueryResult> aResults, DBKey aKey, EQueryType aQueryType)
        {
            InitializeComponent();
            txt_Result.Text = aResults.Count.ToString();
        }
    }
}
