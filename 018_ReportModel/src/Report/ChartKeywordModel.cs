/*
 * Holds one keyword's cost, clicks and views next to totals across all keywords, which the caller
 * must set. The three read-only properties turn each figure into its share of the matching total,
 * formatted as a percentage string. A zero total gives "--" instead of a division.
 */
namespace Report.Model.Report
{
    /// <summary>
    /// 图表数据关键词实体
    /// </summary>
    public class ChartKeywordModel
    {
        /// <summary>
        /// 关键词名称
        /// </summary>
        public string KeywordName { get; set; }

        /// <summary>
        /// 计划名称
        /// </summary>
        public string PlanName { get; set; }

        /// <summary>
        /// 组名
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// 消费
        /// </summary>
        public double Cost { get; set; }

        /// <summary>
        /// 点击
        /// </summary>
        public long Click { get; set; }

        /// <summary>
        /// 展现
        /// </summary>
        public long Views { get; set; }

        /// <summary>
        /// 点击均价
        /// </summary>
        public double Cpc { get; set; }

        /// <summary>
        /// 全部消费
        /// </summary>
        public double AllCost { get; set; }

        /// <summary>
        /// 全部展现
        /// </summary>
        public long AllViews { get; set; }

        /// <summary>
        /// 全部点击
        /// </summary>
        public long AllClick { get; set; }
        /// <summary>
        /// 消费占比
        /// </summary>
        public string CostPercent
        {
            get
            {
                double p = 0;
                if (this.AllCost != 0)
                {
                    // The share is worked out in double. For example, Cost 25 with AllCost 200
                    // gives 12.5, which formats as "12.50%". The "f2" format uses the current
                    // culture's decimal separator.
                    p = this.Cost * 100 / this.AllCost;
                    return p.ToString("f2") + "%";
                }
                else
                    return "--";
            }
        }

        /// <summary>
        /// 展现占比
        /// </summary>
        public string ViewsPercent
        {
            get
            {
                double p = 0;
                if (this.AllViews != 0)
                {
                    // Views * 100 is computed as a long and cast to double before dividing, so the
                    // fraction is kept. For example, 3 of 8 views gives 37.5, shown as "37.50%".
                    p = (double)(this.Views * 100) / AllViews;
                    return p.ToString("f2") + "%";
                }
                else
                    return "--";
            }
        }

        /// <summary>
        /// 点击占比
        /// </summary>
        public string ClickPercent
        {
            get
            {
                double p = 0;
                if (this.AllClick != 0)
                {
                    // Same pattern as ViewsPercent. For example, 1 click of 3 gives 33.333…, which
                    // rounds to "33.33%".
                    p = (double)(this.Click * 100) / AllClick;
                    return p.ToString("f2") + "%";
                }
                else
                    return "--";
            }
        }
    }
}
