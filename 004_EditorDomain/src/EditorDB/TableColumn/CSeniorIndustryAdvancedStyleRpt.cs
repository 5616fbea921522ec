using System.Runtime.CompilerServices;


namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// 优选行业进阶式样式报表 字段
    /// </summary>
	public class CSeniorIndustryAdvancedStyleRpt
	{
        /// <summary>
        /// 平台ID
        /// </summary>
        public const string ID = nameof(ID);
        /// <summary>
        /// 点击数
        /// </summary>
        public const string Click = nameof(Click);
        /// <summary>
        /// 消费
        /// </summary>
        public const string Cost = nameof(Cost);
        /// <summary>
        /// 展现数
        /// </summary>
        public const string Impression = nameof(Impression);
        /// <summary>
        /// 平均点击价格
        /// </summary>
        public const string Cpc = nameof(Cpc);
        /// <summary>
        /// 点击率
        /// </summary>
        public const string Ctr = nameof(Ctr);
        /// <summary>
        /// 报表日期
        /// </summary>
        public const string ReportDate = nameof(ReportDate);
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public const string LastUpdateTime = nameof(LastUpdateTime);

        /// <summary>
        /// Column names for the industry advanced style's daily report rows. The rows hold only the
        /// platform ID and no UUID, so they join to creatives by ID. Cpc is Cost/Click and Ctr is
        /// Click/Impression. For example, cost 50 over 20 clicks gives a Cpc of 2.5, and 20 clicks
        /// in 1,000 impressions gives a Ctr of 2%.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CSeniorIndustryAdvancedStyleRpt()
        {
        }
	}
}
