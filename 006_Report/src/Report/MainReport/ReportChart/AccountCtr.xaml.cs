/*
 * Draws a seven-day placeholder chart and then, on request, a per-day click-through-rate chart
 * with PC and mobile columns and a combined line. The constructor builds the brushes and calls
 * Init, which creates the three series with seven zero points and labels the X axis with the
 * previous seven days. LoadChartData builds one empty slot per calendar day, reads report rows for
 * the range and sums clicks and impressions by device. It then turns them into percentages and
 * passes the date-sorted list to SetAccountCtrChart. SetAccountCtrChart and the clear/axis helpers
 * touch the chart only through InvokeHelper, so LoadChartData can be called from any thread.
 */
using LiveCharts;
using LiveCharts.Definitions.Series;
using LiveCharts.Wpf;
using Pro.Common;
using Report.Bll;
using Report.Bll.ReportDB;
using BLLManager = Report.Bll.BLLManager;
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
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Report.MainReport.ReportChart
{
    /// <summary>
    /// 账户点击率趋势图表
    /// </summary>
    public partial class AccountCtr : UserControl
    {
        /// <summary>
        /// The three series are replaced in Init; later methods clear and refill these same
        /// instances, so the chart's Series collection must keep holding them.
        /// </summary>
        private ColumnSeries pc = new ColumnSeries();
        private ColumnSeries mobile = new ColumnSeries();
        private LineSeries ctr = new LineSeries();
        /// <summary>
        /// Created in the constructor before Init runs, because Init reads them when it builds the
        /// series.
        /// </summary>
        private SolidColorBrush PCBrush;
        private SolidColorBrush MobileBrush;
        private SolidColorBrush CtrBrush;  

        /// <summary>
        /// 构造函数
        /// </summary>
        public AccountCtr()
        {
            InitializeComponent();

            #region 初始化颜色值
            PCBrush = new SolidColorBrush(Color.FromRgb(255, 199, 112));
            MobileBrush = new SolidColorBrush(Color.FromRgb(132, 226, 181));
            CtrBrush = new SolidColorBrush(Color.FromRgb(142, 207, 245));
            #endregion

            //初始化统计图表
            Init();
        }

        /// <summary>
        /// 最近7天
        /// </summary>
        /// <returns></returns>
        List<string> GetLast7Day()
        {
            List<string> data = new List<string>();
            // Both bounds are taken at midnight, and the loop includes both, so the list has
            // exactly seven entries for days N-7 through N-1 and leaves out today.
            DateTime start = DateTime.Now.AddDays(-7).Date;
            DateTime end = DateTime.Now.AddDays(-1).Date;
            for (DateTime val = new DateTime(start.Year, start.Month, start.Day); val <= end; val = val.AddDays(1))
            {
                data.Add(val.ToString("MM-dd"));
            }
            return data;
        }

        /// <summary>
        /// 初始化统计图表数据
        /// </summary>
        private void Init()
        {
            // Any failure while building the series, axes or chart settings is only logged, so the
            // control can come up with a partly set-up chart.
            try
            {
                #region 初始化图表控件
                //初始化折线控件
                this.pc = new ColumnSeries
                {

                    //柱状图背景
                    Fill = MobileBrush,
                    Title = "PC"
                };
                // Seven zeros match the seven labels from GetLast7Day, so the placeholder chart
                // shows one flat point per label.
                this.pc.Values = new ChartValues<double> { 0, 0, 0, 0, 0, 0, 0 };

                this.mobile = new ColumnSeries
                {

                    //柱状图背景
                    Fill = CtrBrush,
                    Title = "移动"
                };
                this.mobile.Values = new ChartValues<double> { 0, 0, 0, 0, 0, 0, 0 };

                this.ctr = new LineSeries
                {

                    //折线颜色
                    Stroke = PCBrush,
                    Title = "全网"
                };
                this.ctr.Values = new ChartValues<double> { 0, 0, 0, 0, 0, 0, 0 };              
                #endregion

                #region X Y 坐标轴数据处理

                //X轴显示点击时间(默认最近7天数据)
                axisXTitle.Labels = GetLast7Day();
                //Y轴格式化(显示Ctr+小数位数)
                axisYTitle.LabelFormatter = value => value.ToString("###.##'%'");
                //默认为空
                axisXTitle.Title = "";
                axisYTitle.Title = "";
                #endregion

                #region 将图表控件添加进Chart
                //绑定控件
                AccountCtrChart.Series.Add(pc);
                AccountCtrChart.Series.Add(mobile);
                // Series are added in this order (PC, mobile, combined), which fixes their order
                // in the legend at the bottom.
                AccountCtrChart.Series.Add(ctr);
                #endregion

                #region 控件基础属性初始化
                //折线/柱图表图例显示位置
                AccountCtrChart.LegendLocation = LegendLocation.Bottom;
                //折线/柱图表动画速度
                AccountCtrChart.AnimationsSpeed = new TimeSpan(0, 0, 0, 0, ReportConfig.ReportAnimationsSpeed);
                //折线/柱图表滑动速度
                AccountCtrChart.ZoomingSpeed = ReportConfig.ReportZoomingSpeed;
                //禁止折线/柱图表动画
                AccountCtrChart.DisableAnimations = ReportConfig.DisableAnimations;
                #endregion
            }
            catch (Exception ex)
            {
                // Errors here are swallowed after logging; the constructor never sees them.
                MyLog.Log.Print.Error("初始化统计图表数据异常！", ex);
            }
        }

        /// <summary>
        /// 清除统计图表数据
        /// </summary>
        public void ClearChartData()
        {
            // InvokeOnCheck runs the clearing on the chart's dispatcher thread, because series
            // values and the tooltip can only be changed there.
            try
            {
                //调用控件线程执行切换操作（使用控件的线程来切换）
                InvokeHelper.InvokeOnCheck(AccountCtrChart, new Action(() =>
                {
                    //清除图表数据
                    pc.Values.Clear();
                    mobile.Values.Clear();
                    ctr.Values.Clear();
                    //设置提示信息
                    AccountCtrChart.ToolTip = "暂无数据";
                }), System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 设置90%坐标轴
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        private void SetAxisX(DateTime startDate, DateTime endDate)
        {
            try
            {
                // The label step is a ceiling division of the inclusive day count by
                // Chart_X_PrettyNum. For example 30 days with a value of 7 gives 30 / 7 = 4,
                // remainder 2, so the step becomes 5.
                int step = 0;
                int totalCount = endDate.Date.Subtract(startDate.Date).Days + 1;
                step = totalCount / ReportConfig.Chart_X_PrettyNum;
                if (totalCount % ReportConfig.Chart_X_PrettyNum != 0)
                {
                    step += 1;
                }

                //调用控件线程执行切换操作（使用控件的线程来切换）
                InvokeHelper.Invoke(axisXTitle, new Action(() =>
                {
                    // Only the separator step is changed on the UI thread; the labels themselves
                    // are set later in SetAccountCtrChart.
                    axisXTitle.Separator.Step = step;
                }), System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception)
            {
                //调用控件线程执行切换操作（使用控件的线程来切换）
                InvokeHelper.Invoke(axisXTitle, new Action(() =>
                {
                    // Reached if the calculation throws, for instance integer division by a
                    // Chart_X_PrettyNum of zero, in which case the configured default step is
                    // used.
                    axisXTitle.Separator.Step = ReportConfig.Chart_X_DefaultNum;
                }), System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// 加载统计图表数据
        /// </summary>
        /// <param name="akey"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        public void LoadChartData(DBKey akey, DeviceType type, DateTime startDate, DateTime endDate)
        {
            // Exceptions from building the query, reading rows or updating the chart are rethrown
            // to the caller unchanged.
            try
            {                
                // The three dictionaries share the same keys, one midnight DateTime per day from
                // startDate to endDate inclusive. That lets report rows be matched by date and
                // keeps days with no rows in the result as zero points.
                Dictionary<DateTime, ChartCtrModel> ChartCtrDic = new Dictionary<DateTime, ChartCtrModel>();

                Dictionary<DateTime, ChartClickModel> ChartClickDic = new Dictionary<DateTime, ChartClickModel>();

                Dictionary<DateTime, ChartImpressionModel> ChartImpressionDic = new Dictionary<DateTime, ChartImpressionModel>();

                //格式化数据
                for (DateTime val = new DateTime(startDate.Year, startDate.Month, startDate.Day); val <= new DateTime(endDate.Year, endDate.Month, endDate.Day); val = val.AddDays(1))
                {
                    ChartCtrModel model = new ChartCtrModel();

                    model.RDate = val;

                    ChartCtrDic[val] = model;

                    ChartClickModel clickModel = new ChartClickModel();

                    clickModel.RDate = val;

                    ChartClickDic[val] = clickModel;

                    ChartImpressionModel impressionModel = new ChartImpressionModel();

                    impressionModel.RDate = val;

                    ChartImpressionDic[val] = impressionModel;

                }

                // The query filter depends on whether the range touches today. If startDate is
                // today, only the "Now" condition is used. If endDate is today, the "Now"
                // condition is combined with a between-range from startDate to yesterday.
                // Otherwise a plain between-range from startDate to endDate is used.
                List<SqlWhere> whereList = new List<SqlWhere>();

                if(startDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                {
                    //获取当前
                    SqlWhere whereInfo = BLLManager.BLLFactory.AccountRpt.GetWhereEqual(ESqlConnectionSign.And, "RDate", "Now");

                    whereList.Add(whereInfo);
                }
                else if(endDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                {
                    //获取当前
                    SqlWhere whereInfo = BLLManager.BLLFactory.AccountRpt.GetWhereEqual(ESqlConnectionSign.And, "RDate", "Now");

                    whereList.Add(whereInfo);

                    SqlWhere whereInfo2 = BLLManager.BLLFactory.AccountRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, "RDate", startDate, DateTime.Now.AddDays(-1));

                    whereList.Add(whereInfo2);
                }
                else
                {
                    SqlWhere whereInfo2 = BLLManager.BLLFactory.AccountRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, "RDate", startDate, endDate);

                    whereList.Add(whereInfo2);
                }

                //获取数据            
                List<MAccountRpt> listRpt = BAccountRpt.GetList(akey, whereList);

                // A null or empty result skips aggregation, and every day keeps its zero click and
                // impression counts.
                if(listRpt != null && listRpt.Count > 0)
                {
                    foreach(MAccountRpt rpt in listRpt)
                    {
                        // A row whose date renders as "9999-12-31" under the current culture's
                        // short date format is moved to today's midnight, so it lands in today's
                        // slot.
                        if(rpt.RDate.ToShortDateString().Equals("9999-12-31"))
                        {
                            rpt.RDate = MyConvert.ToDateTime(DateTime.Now.ToShortDateString());
                        }
                        //点击赋值
                        if (ChartClickDic.ContainsKey(rpt.RDate))
                        {
                            // Clicks add up when several rows share a date and device. Rows of any
                            // other device type, and rows dated outside the range (no matching
                            // key), contribute nothing.
                            switch (rpt.RType)
                            {
                                //WAP端
                                case DeviceType.mobile:
                                    ChartClickDic[rpt.RDate].Mobile_Click += rpt.RClick;
                                    break;
                                //PC端
                                case DeviceType.computer:
                                    ChartClickDic[rpt.RDate].PC_Click += rpt.RClick;
                                    break;
                                default:
                                    break;
                            }                            
                        }

                        //展现赋值
                        if (ChartImpressionDic.ContainsKey(rpt.RDate))
                        {
                            // Impressions are summed the same way as clicks, by date and device
                            // type.
                            switch (rpt.RType)
                            {
                                //WAP端
                                case DeviceType.mobile:
                                    ChartImpressionDic[rpt.RDate].Mobile_RImpression += rpt.RImpression;
                                    break;
                                //PC端
                                case DeviceType.computer:
                                    ChartImpressionDic[rpt.RDate].PC_RImpression += rpt.RImpression;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }

                // ResultList is never null, so an empty range (startDate after endDate) reaches
                // SetAccountCtrChart as an empty list rather than taking its null path.
                List<ChartCtrModel> ResultList = new List<ChartCtrModel>();
                if (ChartCtrDic.Count > 0)
                {
                    foreach (KeyValuePair<DateTime, ChartCtrModel> item in ChartCtrDic)
                    {
                        // CTR is clicks times 100 divided by impressions, rounded to two decimals,
                        // and 0 when there are no impressions. For example 37 clicks over 1500
                        // impressions gives 3700 / 1500 = 2.4667, shown as 2.47. The
                        // multiplication by 100.00 makes the division floating-point instead of
                        // integer.
                        if (ChartClickDic.ContainsKey(item.Key)
                            && ChartImpressionDic.ContainsKey(item.Key))
                        {
                            //PC的CTR
                            long Click = ChartClickDic[item.Key].PC_Click;

                            long Impression = ChartImpressionDic[item.Key].PC_RImpression;
                            double pcCtr = Impression == 0 ? 0 : Math.Round((Click * 100.00) / Impression, 2);

                            item.Value.PC_Ctr = pcCtr;

                            //移动端的CTR
                            Click = ChartClickDic[item.Key].Mobile_Click;

                            Impression = ChartImpressionDic[item.Key].Mobile_RImpression;
                            double MobileCtr = Impression == 0 ? 0 : Math.Round((Click * 100.00) / Impression, 2);

                            item.Value.Mobile_Ctr = MobileCtr;

                            //PC+移动端的总CTR
                            Click = ChartClickDic[item.Key].Total_Click;

                            // The combined rate reads the models' Total_Click and
                            // Total_RImpression values rather than summing the PC and mobile
                            // figures here.
                            Impression = ChartImpressionDic[item.Key].Total_RImpression;
                            double TotalCtr = Impression == 0 ? 0 : Math.Round((Click * 100.00) / Impression, 2);

                            item.Value.Total_Ctr = TotalCtr;
                        }
                    }

                    // Dictionary enumeration order is not guaranteed, so the list is sorted by
                    // date afterwards to keep points and labels in chronological order.
                    ResultList = ChartCtrDic.Values.ToList();

                    ResultList.Sort((x, y) => DateTime.Compare(x.RDate, y.RDate));//默认按时间排序
                }

                //90%全自动
                SetAxisX(startDate, endDate);
                //加载数据
                SetAccountCtrChart(ResultList, type);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 设置统计图表数据
        /// </summary>
        /// <param name="aData"></param>
        private void SetAccountCtrChart(List<ChartCtrModel> aData, DeviceType type)
        {
            // Only a null list goes to ClearChartData. Any list, including an empty one, replaces
            // the series values and the axis labels.
            try
            {
                //判断没数据情况
                if (aData == null)
                {
                    //清除数据
                    ClearChartData();
                }
                else
                {
                    //调用控件线程执行切换操作（使用控件的线程来切换）
                    InvokeHelper.Invoke(AccountCtrChart, new Action(() =>
                    {
                        // Everything below runs on the chart's dispatcher thread, because series
                        // values, labels and visibility are UI state.
                        List<string> listDate = new List<string>();
                        //清除图表数据
                        pc.Values.Clear();
                        mobile.Values.Clear();
                        ctr.Values.Clear();

                        // Values are gathered as boxed objects for the AddRange calls, so each
                        // series gets its points in one call instead of one Add per day.
                        List<object> listPc = new List<object>();
                        List<object> listMobile = new List<object>();
                        List<object> listCtr = new List<object>();
                        List<string> listDateStr = new List<string>();

                        foreach (ChartCtrModel model in aData)
                        {
                            listPc.Add(model.PC_Ctr);
                            listMobile.Add(model.Mobile_Ctr);
                            listCtr.Add(model.Total_Ctr);
                            // Dates rendering as "9999-12-31" are mapped to today again here
                            // before the "MM-dd" label is built.
                            if (model.RDate.ToShortDateString().Equals("9999-12-31"))
                            {
                                model.RDate = MyConvert.ToDateTime(DateTime.Now.ToShortDateString());
                            }
                            // Each label is added in the same loop step as the three values, so
                            // the labels list has the same length as each series and stays aligned
                            // with the points.
                            listDateStr.Add(model.RDate.ToString("MM-dd"));
                        }

                        //PC端CTR
                        pc.Values.AddRange(listPc);
                        //移动端CTR
                        mobile.Values.AddRange(listMobile);
                        //全网CTR
                        ctr.Values.AddRange(listCtr);

                        //X轴数据
                        listDate.AddRange(listDateStr);

                        //去除限制提示信息
                        AccountCtrChart.ToolTip = null;
                        // The labels are replaced with the loaded days, so the X axis follows the
                        // requested range and not the seven-day placeholder.
                        axisXTitle.Labels = listDate;

                        SetVisible(type);
                    }), System.Windows.Threading.DispatcherPriority.Normal);
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 设置显示的端
        /// </summary>
        /// <param name="type"></param>
        private void SetVisible(DeviceType type)
        {
            // Selects which series are shown. "all" shows all three, computer shows only the PC
            // columns, and mobile shows only the mobile columns. The combined line appears only
            // for "all".
            switch (type)
            {
                case DeviceType.all:
                    pc.Visibility = Visibility.Visible;
                    mobile.Visibility = Visibility.Visible;
                    ctr.Visibility = Visibility.Visible;
                    break;
                case DeviceType.computer:
                    pc.Visibility = Visibility.Visible;
                    mobile.Visibility = Visibility.Collapsed;
                    ctr.Visibility = Visibility.Collapsed;
                    break;
                case DeviceType.mobile:
                    pc.Visibility = Visibility.Collapsed;
                    mobile.Visibility = Visibility.Visible;
                    ctr.Visibility = Visibility.Collapsed;
                    break;
                // Any other device type leaves the visibility from the previous call unchanged.
                default:
                    break;
            }
        }

    }
}
