/*
 * Shows a WPF pie chart comparing the click-through rate of PC and mobile traffic for one account
 * over a date range. The constructor creates the two slice brushes and then builds both series
 * with placeholder values. LoadChartData builds date filters, fetches report rows, sums clicks and
 * impressions per device and turns them into percentages. It hands them to LoadChartDataHelper,
 * which replaces each series' single value and calls SetVisible to hide the slice that was not
 * asked for. ClearChartData empties both series instead; PointLabel writes every slice label with
 * a percent sign.
 */
using LiveCharts;
using LiveCharts.Wpf;
using Report.Bll.BLLManager;
using Report.Bll.ReportDB;
using Report.Model;
using Report.Model.Common;
using Editor.Domain.Common;
using InvokeHelper = Report.Model.Common.InvokeHelper;
using Report.Model.Config;
using Report.Model.Log;
using Report.Model.Report;
using Report.Model.ReportDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Report.MainReport.ReportChart
{
    /// <summary>
    /// AccountCtrPie.xaml 的交互逻辑
    /// </summary>
    public partial class AccountCtrPie : UserControl
    {
        /// <summary>
        /// 图表字体大小
        /// </summary>
        private double fontSize = 14;

        /// <summary>
        /// 图表中数据(某段时间)饼状图(PC)
        /// </summary>
        private PieSeries pieSeriesPC = new PieSeries();

        /// <summary>
        /// 图表中数据(某段时间)饼状图(移动)
        /// </summary>
        private PieSeries pieSeriesMobile = new PieSeries();

        /// <summary>
        /// PC点击区域颜色
        /// </summary>
        private SolidColorBrush PCSolidColorBrush;

        /// <summary>
        /// 移动点击区域颜色
        /// </summary>
        private SolidColorBrush MobileSolidColorBrush;

        /// <summary>
        /// 构造函数
        /// </summary>
        public AccountCtrPie()
        {
            InitializeComponent();

            // The brushes must exist before InitCharts runs, because InitCharts assigns them as
            // the slice fills; in the other order both fills would be null.
            this.PCSolidColorBrush = new SolidColorBrush(Color.FromRgb(61, 171, 255));
            this.MobileSolidColorBrush = new SolidColorBrush(Color.FromRgb(143, 224, 255));
            this.InitCharts();
        }

        /// <summary>
        /// 初始化数据及准备工作
        /// </summary>
        private void InitCharts()
        {
            try
            {
                // The values 3 and 4 are placeholders that stay on screen until the first
                // LoadChartData or ClearChartData call replaces them.
                this.pieSeriesPC.Values = new ChartValues<double>()
                {
                    3
                };
                this.pieSeriesPC.FontSize = this.fontSize;
                this.pieSeriesPC.Foreground = new SolidColorBrush(Colors.Black);
                this.pieSeriesPC.Title = "PC";
                this.pieSeriesPC.Fill = this.PCSolidColorBrush;
                this.pieSeriesPC.LabelPoint = new Func<ChartPoint, string>(PointLabel);

                this.pieSeriesMobile.Values = new ChartValues<double>()
                {
                    4
                };
                this.pieSeriesMobile.FontSize = this.fontSize;
                this.pieSeriesMobile.Foreground = new SolidColorBrush(Colors.Black);
                this.pieSeriesMobile.Title = "Mobile";
                this.pieSeriesMobile.Fill = this.MobileSolidColorBrush;
                this.pieSeriesMobile.LabelPoint = new Func<ChartPoint, string>(PointLabel);

                // Clearing first keeps the chart at exactly the two series built here, whatever
                // the XAML declared.
                this.pieChart.Series.Clear();
                //饼状图的数据
                this.pieChart.Series.Add(this.pieSeriesPC);
                this.pieChart.Series.Add(this.pieSeriesMobile);
                //显示方式
                this.pieChart.LegendLocation = LiveCharts.LegendLocation.Right;
                // The configured speed is read as milliseconds, the last argument of this TimeSpan
                // constructor.
                this.pieChart.AnimationsSpeed = new TimeSpan(0, 0, 0, 0, ReportConfig.ReportAnimationsSpeed);
                this.pieChart.ZoomingSpeed = ReportConfig.ReportZoomingSpeed;
                this.pieChart.DisableAnimations = ReportConfig.DisableAnimations;
            }
            catch (Exception e)
            {
                // Errors are only logged, so the control is still constructed, possibly with a
                // half-configured chart.
                MyLog.Log.Print.Error("初始化图表出现错误：", e);
            }
        }

        /// <summary>
        /// 清空统计图
        /// </summary>
        public void ClearChartData()
        {
            try
            {
                // The update goes through InvokeHelper with the chart control and Normal
                // dispatcher priority, since it changes chart series and the tooltip.
                InvokeHelper.InvokeOnCheck(this.pieChart, () =>
                {
                    //设置数据为空
                    this.pieSeriesPC.Values.Clear();
                    this.pieSeriesMobile.Values.Clear();
                    // The tooltip replaces the slices as the visible cue that nothing was loaded;
                    // LoadChartDataHelper sets it back to null.
                    this.pieChart.ToolTip = "没有数据";
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception e)
            {
                MyLog.Log.Print.Error(e);
            }
        }

        /// <summary>
        /// [获取数据显示统计图]
        /// </summary>
        /// <param name="akey">客户信息</param>
        /// <param name="type">(PC, 移动)设备类型, 如果type是Mobile,那么获取移动的各项指标之和, 否则获取PC的各项指标之和</param>
        /// <param name="startDate">起始日期</param>
        /// <param name="endDate">截止日期</param>
        public void LoadChartData(DBKey akey, DeviceType type, DateTime startDate, DateTime endDate)
        {
            try
            {
                var chartCtrModel = new ChartCtrModel();
                var chartClickModel = new ChartClickModel();
                var chartImpressionModel = new ChartImpressionModel();

                List<SqlWhere> sqlWhereList = new List<SqlWhere>();
                // Dates are compared as short date strings, which ignores the time of day. When
                // the start is today, only today's rows are requested and endDate is not used.
                if (startDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) //起始时间是今天
                {
                    //根据条件来搜索
                    SqlWhere mSqlWhere = BLLFactory.AccountRpt.GetWhereEqual(ESqlConnectionSign.And,
                        "RDate", "Today");
                    sqlWhereList.Add(mSqlWhere);
                }
                else if (endDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) //截止时间是今天
                {
                    //根据条件来搜索
                    SqlWhere mSqlWhere = BLLFactory.AccountRpt.GetWhereEqual(ESqlConnectionSign.And,
                        "RDate", "Today");
                    sqlWhereList.Add(mSqlWhere);

                    // Today's rows plus the range from startDate to yesterday. This second
                    // condition is added with the OR sign, while the first uses And.
                    SqlWhere mSqlWhere1 = BLLFactory.AccountRpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, "RDate", startDate, DateTime.Now.AddDays(-1));
                    sqlWhereList.Add(mSqlWhere1);
                }
                else //截止时间不包含今天
                {
                    SqlWhere mSqlWhere = BLLFactory.AccountRpt.GetWhereBetweenAnd(ESqlConnectionSign.And,
                        "RDate", startDate, endDate);
                    sqlWhereList.Add(mSqlWhere);
                }

                var openCampTrafficList = BAccountRpt.GetList(akey, sqlWhereList);
                // A null or empty result leaves every sum at zero, so all rates become 0 and both
                // slices get zero values.
                if (openCampTrafficList != null && openCampTrafficList.Count > 0)
                {
                    foreach (MAccountRpt item in openCampTrafficList)
                    {
                        // Rows whose RType is neither mobile nor computer are skipped and count
                        // toward no total.
                        switch (item.RType)
                        {
                            case DeviceType.mobile:
                                chartClickModel.Mobile_Click += item.RClick;
                                chartImpressionModel.Mobile_RImpression += item.RImpression;
                                break;
                            case DeviceType.computer:
                                chartClickModel.PC_Click += item.RClick;
                                chartImpressionModel.PC_RImpression += item.RImpression;
                                break;
                        }
                    }
                }

                var rClick = chartClickModel.PC_Click;
                var rClickMobile = chartClickModel.Mobile_Click;
                var rClickTotal = rClick + rClickMobile;

                var rImpression = chartImpressionModel.PC_RImpression;
                var rImpressionMobile = chartImpressionModel.Mobile_RImpression;
                var rImpressionTotal = rImpression + rImpressionMobile;

                //点击率(PC) = (点击数/展示数) * 100%,如果展示数为0则结果为0%
                chartCtrModel.PC_Ctr = Math.Round(rImpression == 0 ? 0 : (1.0 * rClick * 100 / rImpression), 2);
                //点击率(移动) = (点击数/展示数) * 100%,如果展示数为0则结果为0%
                chartCtrModel.Mobile_Ctr = Math.Round(rImpressionMobile == 0 ? 0 : (1.0 * rClickMobile * 100 / rImpressionMobile), 2);
                //点击率(合计) = (点击数/展示数) * 100%,如果展示数为0则结果为0%
                chartCtrModel.Total_Ctr = Math.Round(rImpressionTotal == 0 ? 0 : (1.0 * rClickTotal * 100 / rImpressionTotal), 2);

                // The pie is drawn from the two rates, not from traffic shares. PC at 2 and mobile
                // at 1 draw as two thirds and one third.
                this.LoadChartDataHelper(chartCtrModel, type);
            }
            catch (Exception)
            {
                // Unlike the other methods, which only log, this one rethrows, so a failed query
                // or calculation reaches the caller.
                throw;
            }
        }

        /// <summary>
        /// [显示统计图]
        /// </summary>
        private void LoadChartDataHelper(ChartCtrModel aData, DeviceType type)
        {
            try
            {
                if (aData == null)
                {
                    // A null model clears the chart and shows the no-data tooltip.
                    this.ClearChartData();
                }
                else
                {
                    InvokeHelper.Invoke(this.pieChart, () =>
                    {
                        //设置数据为空
                        this.pieSeriesPC.Values.Clear();
                        this.pieSeriesMobile.Values.Clear();

                        this.pieSeriesPC.Values.Add(aData.PC_Ctr);
                        this.pieSeriesMobile.Values.Add(aData.Mobile_Ctr);

                        this.pieChart.ToolTip = null;

                        // Visibility is set inside the same delegate as the value update, so both
                        // slice changes are made together.
                        this.SetVisible(type);
                    }, System.Windows.Threading.DispatcherPriority.Normal);
                }
            }
            catch (Exception e)
            {
                MyLog.Log.Print.Error(e);
            }
        }

        /// <summary>
        /// [显示统计图](PC, 移动)是否可见
        /// </summary>
        private void SetVisible(DeviceType type)
        {
            // DeviceType.none shows both slices. Any value not listed here leaves the current
            // visibility unchanged.
            switch (type)
            {
                case DeviceType.none:
                    this.pieSeriesPC.Visibility = Visibility.Visible;
                    this.pieSeriesMobile.Visibility = Visibility.Visible;
                    break;
                case DeviceType.computer:
                    this.pieSeriesPC.Visibility = Visibility.Visible;
                    this.pieSeriesMobile.Visibility = Visibility.Collapsed;
                    break;
                case DeviceType.mobile:
                    this.pieSeriesPC.Visibility = Visibility.Collapsed;
                    this.pieSeriesMobile.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// 绘图点的标签-->返回该点的标签
        /// </summary>
        /// <param name="chartPoint">点</param>
        private string PointLabel(ChartPoint chartPoint)
        {
            // Y is the rounded rate, so 33.33 is labelled "33.33%"; the number is written with the
            // current culture's default formatting.
            return string.Format("{0}%", chartPoint.Y);
        }
    }
}
