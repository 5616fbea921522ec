/*
 * Shows daily account impressions as PC and mobile columns plus a total line. The constructor
 * starts the chart with seven zero points labelled by the past seven days. LoadChartData makes one
 * empty entry per day in the chosen range and loads report rows through BAccountRpt.GetList, using
 * a date filter that depends on whether the range starts or ends today. It adds each row's
 * impressions into its day by device, sorts the days, sets the X-axis label step, and passes the
 * list to SetChartData. SetChartData refills all three series and the axis labels in one chart
 * callback, then shows only the series that match the device type.
 */
using LiveCharts;
using LiveCharts.Wpf;
using Pro.Common;
using Report.Bll.BLLManager;
using Report.Bll.ReportDB;
using Report.MainReport.ReportChart;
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
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Report.MainReport.ReportChart
{
    /// <summary>
    /// AccountView.xaml 的交互逻辑
    /// </summary>
    public partial class AccountView : UserControl
    {
        //定义变量PC展现、移动展现、展现存储的数据源
        private ColumnSeries series = new ColumnSeries(), series1 = new ColumnSeries();
        private LineSeries series2 = new LineSeries();

        /// <summary>
        /// The names don't match their use: chartColorImp is the line stroke, chartColorMouseOver
        /// fills the PC columns and chartColorClick fills the mobile columns. The first two share
        /// one colour.
        /// </summary>
        private SolidColorBrush chartColorImp = new SolidColorBrush(System.Windows.Media.Color.FromRgb(132, 226, 181));
        private SolidColorBrush chartColorMouseOver = new SolidColorBrush(System.Windows.Media.Color.FromRgb(132, 226, 181));
        private SolidColorBrush chartColorClick = new SolidColorBrush(System.Windows.Media.Color.FromRgb(142, 207, 245));

        public AccountView()
        {
            InitializeComponent();
            // ChartStyle uses the XAML-created chart and axes, so it must run after
            // InitializeComponent.
            ChartStyle();
        }
        /// <summary>
        /// Returns seven labels from seven days ago through yesterday. For example, if today is the
        /// 10th, the labels run from the 3rd to the 9th. This matches the seven zero placeholders
        /// in each series.
        /// </summary>
        private List<string> GetChartDate()
        {
            List<string> aDate = new List<string>();
            for (DateTime i = DateTime.Now.AddDays(-7).Date; i <= DateTime.Now.AddDays(-1).Date; i = i.AddDays(1))
            {
                aDate.Add(i.ToString("yyyy-MM-dd"));
            }
            return aDate;
        }

        /// <summary>
        /// 初始化图表
        /// </summary>
        private void ChartStyle()
        {
            try
            {
                // Replaces the instances made by the field initializers; these new objects are the
                // ones added to the chart and refilled later.
                series = new ColumnSeries
                {
                    Fill = chartColorMouseOver,
                    Title = "PC展现",
                    Values = new ChartValues<long> { 0, 0, 0, 0, 0, 0, 0 }
                };
                series1 = new ColumnSeries
                {
                    Fill = chartColorClick,
                    Title = "移动展现",
                    Values = new ChartValues<long> { 0, 0, 0, 0, 0, 0, 0 }
                };
                series2 = new LineSeries
                {
                    Stroke = chartColorImp,
                    Title = "展现",
                    Values = new ChartValues<long> { 0, 0, 0, 0, 0, 0, 0 },
                };

                axisXTitle.Labels = GetChartDate();
                // N0 shows whole numbers with group separators and no decimals.
                axisYTitle.LabelFormatter = y => y.ToString("N0");
                axisXTitle.Title = "";
                axisYTitle.Title = "";

                AccountViewChart.Series.Add(series);
                AccountViewChart.Series.Add(series1);
                AccountViewChart.Series.Add(series2);

                AccountViewChart.LegendLocation = LegendLocation.Bottom;

                // The configured animation speed is taken as milliseconds.
                AccountViewChart.AnimationsSpeed = new TimeSpan(0, 0, 0, 0, ReportConfig.ReportAnimationsSpeed);
                AccountViewChart.ZoomingSpeed = ReportConfig.ReportZoomingSpeed;
                AccountViewChart.DisableAnimations = ReportConfig.DisableAnimations;
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the control still opens with whatever setup finished
                // before the failure.
                MyLog.Log.Print.Error("AccountViewChart 初始化图表异常", ex);
            }

        }
        /// <summary>
        /// 清理数据
        /// </summary>
        public void ClearChartData()//清除图表数据
        {
            try
            {
                // Clears only the values and tooltip; the X-axis labels from the last load stay in
                // place.
                InvokeHelper.InvokeOnCheck(AccountViewChart, () =>
                {
                    series.Values.Clear();
                    series1.Values.Clear();
                    series2.Values.Clear();
                    AccountViewChart.ToolTip = "";
                });
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        #region 账户展现图
        /// <summary>
        /// 计算X轴的刻度数
        /// </summary>
        private void ModifyChartXaxts(DateTime startDate, DateTime endDate)
        {
            try
            {
                // The day count includes both ends, and the step is a ceiling division. For
                // example, with a setting of 7, a 31-day range gives 31/7 = 4 remainder 3, so the
                // step is 5 and about seven labels show.
                int sumDate = (endDate.Date - startDate.Date).Days + 1;
                int pretty = sumDate / ReportConfig.Chart_X_PrettyNum;

                if (sumDate % ReportConfig.Chart_X_PrettyNum != 0)//余数不为零
                {
                    pretty = pretty + 1;
                }

                InvokeHelper.Invoke(axisXTitle, () =>
                {
                    axisXTitle.Separator.Step = pretty;
                });
            }
            catch (Exception)
            {
                // Any failure, including division by zero when the setting is 0, falls back to the
                // configured default step.
                InvokeHelper.Invoke(axisXTitle, () =>
                {
                    axisXTitle.Separator.Step = ReportConfig.Chart_X_DefaultNum;
                });
            }
        }
        /// <summary>
        /// The device type only picks which series are visible; the query always fetches every
        /// device. Exceptions are rethrown to the caller.
        /// </summary>
        public void LoadChartData(
            DBKey akey,
            DeviceType type,
            DateTime startDate,//开始日期
            DateTime endDate//结束日期
            )
        {
            try
            {
                Dictionary<DateTime, ChartImpressionModel> dicData = new Dictionary<DateTime, ChartImpressionModel>();
                #region Dictionary添加初始日期数据
                // Pre-filling every day at midnight means days with no rows still plot as zero. If
                // start is after end, the dictionary stays empty.
                for (DateTime i = startDate.Date; i <= endDate.Date; i = i.AddDays(1))
                {
                    ChartImpressionModel iMode = new ChartImpressionModel();
                    iMode.RDate = i;
                    dicData[i] = iMode;
                }
                #endregion

                #region 查询数据添加到dicData中
                List<SqlWhere> aWhere = new List<SqlWhere>();


                // Chooses among three filters. If the range starts today, only today's rows are
                // queried, whatever the end date. If it ends today, the filter is today OR start
                // through one day back from now. Otherwise it is start through end.
                if (startDate.ToShortDateString().Equals(System.DateTime.Now.ToShortDateString())//开始日期=今日
                    )
                {
                    SqlWhere where = BLLFactory.AccountRpt.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, CommonField.RDATE, DateTime.Now.Date);
                    aWhere.Add(where);
                }
                else if (endDate.ToShortDateString().Equals(System.DateTime.Now.ToShortDateString())//截止日期=今日
                    )
                {
                    SqlWhere where1 = BLLFactory.AccountRpt.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, CommonField.RDATE, DateTime.Now.Date);
                    aWhere.Add(where1);
                    SqlWhere where2 = BLLFactory.AccountRpt.GetWhereBetweenAnd(Editor.Domain.SQL.Enum.ESqlConnectionSign.OR, CommonField.RDATE, startDate, DateTime.Now.AddDays(-1));
                    aWhere.Add(where2);
                }
                else
                {
                    SqlWhere where3 = BLLFactory.AccountRpt.GetWhereBetweenAnd(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, CommonField.RDATE, startDate, endDate);
                    aWhere.Add(where3);
                }

                List<MAccountRpt> dbaccount = BAccountRpt.GetList(akey, aWhere);
                if (dbaccount != null && dbaccount.Count > 0)
                {
                    foreach (MAccountRpt item in dbaccount)
                    {
                        // Rows whose date prints as 1001/1/1 are counted as today's rows.
                        if (item.RDate.ToShortDateString().Equals("1001/1/1"))
                        {
                            item.RDate = MyConvert.ToDateTime(System.DateTime.Now.ToShortDateString(), "");//当今存在1001/1/1的脏数据,需要修改
                        }
                        // A row counts only if its RDate exactly equals one of the midnight keys;
                        // any other row is dropped.
                        if (dicData.ContainsKey(item.RDate))
                        {
                            // Several rows for the same day and device add together. Types other
                            // than mobile and computer are ignored.
                            switch (item.RType)
                            {
                                case DeviceType.mobile:
                                    dicData[item.RDate].Mobile_RImpression = dicData[item.RDate].Mobile_RImpression + item.RImpression;
                                    break;
                                case DeviceType.computer:
                                    dicData[item.RDate].PC_RImpression = dicData[item.RDate].PC_RImpression + item.RImpression;
                                    break;
                            }
                        }
                    }
                }
                

             
                #endregion
                #region  获取最终数据

                List<ChartImpressionModel> aData = new List<ChartImpressionModel>();
                // Sorting is needed because dictionary order isn't guaranteed, and the series and
                // labels must run in date order.
                if (dicData.Count > 0)
                {
                    aData = dicData.Values.ToList();
                    aData.Sort((x, y) => DateTime.Compare(x.RDate, y.RDate));//排序
                }


                #endregion

                // The label step is set from the requested range, not from how many days hold
                // data.
                ModifyChartXaxts(startDate, endDate);
                SetChartData(aData, type);

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 将数据填充到图表
        /// </summary>
        private void SetChartData(List<ChartImpressionModel> aData, DeviceType type)
        {
            try
            {
                // A null list clears the chart. An empty list leaves the series and labels empty.
                if (aData == null)
                {
                    ClearChartData();
                }
                else
                {
                    // Values, labels and visibility all change inside one chart callback, so they
                    // update together.
                    InvokeHelper.Invoke(AccountViewChart, () =>
                    {
                        List<string> axisXLbles = new List<string>();
                        series.Values.Clear();
                        series1.Values.Clear();
                        series2.Values.Clear();

                        // Each list is built in the same pass so that point i in every series
                        // lines up with label i.
                        List<object> PC_RImpression = new List<object>();
                        List<object> Mobile_RImpression = new List<object>();
                        List<object> Total_RImpression = new List<object>();


                        List<string> diDate = new List<string>();

                        foreach (ChartImpressionModel item in aData)
                        {
                            PC_RImpression.Add(item.PC_RImpression);
                            Mobile_RImpression.Add(item.Mobile_RImpression);
                            Total_RImpression.Add(item.Total_RImpression);
                            // This date fix only changes the label; the values for the item were
                            // added above. Labels use the same yyyy-MM-dd format as GetChartDate.
                            if (item.RDate.ToShortDateString().Equals("1001/1/1"))
                            {
                                item.RDate = MyConvert.ToDateTime(System.DateTime.Now.ToShortDateString(), "");//当今存在1001/1/1的脏数据,需要修改
                            }
                            diDate.Add(item.RDate.ToString("yyyy-MM-dd"));
                        }

                        series.Values.AddRange(PC_RImpression);
                        series1.Values.AddRange(Mobile_RImpression);
                        series2.Values.AddRange(Total_RImpression);

                        axisXLbles.AddRange(diDate);

                        AccountViewChart.ToolTip = null;

                        axisXTitle.Labels = axisXLbles;
                        // Visibility is applied after the data is replaced, so changing only the
                        // device type still needs a reload.
                        SetVisible(type);
                    });
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 设置图表源显示与否
        /// </summary>
        private void SetVisible(DeviceType type) {
            // all shows the two columns and the line; computer shows only the PC columns; mobile
            // shows only the mobile columns. Any other value leaves the current visibility
            // unchanged.
            switch (type) {
                case DeviceType.all:
                    series.Visibility = Visibility.Visible;
                    series1.Visibility = Visibility.Visible;
                    series2.Visibility = Visibility.Visible;
                    break;
                case DeviceType.computer:
                    series.Visibility = Visibility.Visible;
                    series1.Visibility = Visibility.Collapsed;
                    series2.Visibility = Visibility.Collapsed;
                    break;
                case DeviceType.mobile:
                    series.Visibility = Visibility.Collapsed;
                    series1.Visibility = Visibility.Visible;
                    series2.Visibility = Visibility.Collapsed;
                    break;
            }
        }
        #endregion


    }
}
