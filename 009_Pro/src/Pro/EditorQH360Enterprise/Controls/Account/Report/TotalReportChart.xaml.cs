/*
 * A WPF user control that shows account report totals in summary text boxes and draws two report
 * metrics as line series against one shared daily X axis. UpdateReportSource passes its input to
 * ConvertAccountRptData, which returns one row per calendar day and also refills _ShowModel with
 * grand totals. The same method then, on the control's thread, writes the totals, fills both
 * series for the metrics picked in the two dropdowns, and sets the date labels and the label step.
 * When a dropdown changes, ChangerReportShow rebuilds only that side's series from _ListSelected,
 * so a chart can switch metrics without a new query. ClearDataSource resets every display part to
 * placeholders, and it runs once during construction and again whenever there is nothing to draw.
 */
using LiveCharts;
using LiveCharts.Wpf;
using Pro.Common;
using Pro.EditorQH360Enterprise.Controls.Account.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Pro.EditorQH360Enterprise.Model;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Privonex.MainSDK.V2.MyModels.User;
using Editor.Domain.Config;

namespace Pro.EditorQH360Enterprise.Controls.Account.Report
{
    public partial class TotalReportChart : UserControl
    {
        /// <summary>
        /// 視窗左上角的指標下拉
        /// </summary>
        ObservableCollection<CommonControlItem> _SourceLeft = new ObservableCollection<CommonControlItem>()
        {
             new CommonControlItem(){ Text = EnumExtensions.GetAttachBinderData(EReportColumn.Cost),Value = (int)EReportColumn.Cost},
             new CommonControlItem(){ Text = EnumExtensions.GetAttachBinderData(EReportColumn.Click),Value = (int)EReportColumn.Click},
             new CommonControlItem(){ Text = EnumExtensions.GetAttachBinderData(EReportColumn.Impression),Value = (int)EReportColumn.Impression},
             new CommonControlItem(){ Text = EnumExtensions.GetAttachBinderData(EReportColumn.Cpc),Value = (int)EReportColumn.Cpc},
             new CommonControlItem(){ Text = EnumExtensions.GetAttachBinderData(EReportColumn.Ctr),Value = (int)EReportColumn.Ctr},
        };
        /// <summary>
        /// Options for the right-hand dropdown: the same five metrics as the left list, but in a
        /// collection of its own. Each Value is the metric's enum value as an int, which the
        /// selection handlers cast back to EReportColumn.
        /// </summary>
        ObservableCollection<CommonControlItem> _SourceRight = new ObservableCollection<CommonControlItem>()
        {
             new CommonControlItem(){ Text = EnumExtensions.GetAttachBinderData(EReportColumn.Cost),Value = (int)EReportColumn.Cost},
             new CommonControlItem(){ Text = EnumExtensions.GetAttachBinderData(EReportColumn.Click),Value = (int)EReportColumn.Click},
             new CommonControlItem(){ Text = EnumExtensions.GetAttachBinderData(EReportColumn.Impression),Value = (int)EReportColumn.Impression},
             new CommonControlItem(){ Text = EnumExtensions.GetAttachBinderData(EReportColumn.Cpc),Value = (int)EReportColumn.Cpc},
             new CommonControlItem(){ Text = EnumExtensions.GetAttachBinderData(EReportColumn.Ctr),Value = (int)EReportColumn.Ctr},
        };

        /// <summary>
        /// One aggregated row per calendar day from the last successful update, kept in date order.
        /// The dropdown handlers rebuild a series from this list without querying again.
        /// </summary>
        List<MAccountRpt> _ListSelected = new List<MAccountRpt>();
        /// <summary>
        /// Grand totals over every day in the last converted range. ConvertAccountRptData replaces
        /// it on each call, so totals never carry over between queries.
        /// </summary>
        TotalReportModel _ShowModel = null;

        public TotalReportChart()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it reads the dropdowns, axes and chart that
            // the XAML creates.
            ucTotalReportChart_Load();
        }

        /// <summary>
        /// Field initializers give both series a non-null instance before ucTotalReportChart_Load
        /// replaces them with configured ones.
        /// </summary>
        LineSeries _LineSeriesLeft = new LineSeries();
        LineSeries _LineSeriesRight = new LineSeries();
        /// <summary>
        /// The largest number of date labels the X axis should show. CalculateSeparatorStep divides
        /// the day count by it, and it is the step used if that calculation fails.
        /// </summary>
        int _ReportCount = 15;
        void ucTotalReportChart_Load()
        {
            try
            {
                // The dropdowns bind to CommonControlItem, so Value supplies SelectedValue and
                // Text is what the user sees.
                ComboBox_ReportColumn1.SelectedValuePath = "Value";
                ComboBox_ReportColumn1.DisplayMemberPath = "Text";
                ComboBox_ReportColumn1.ItemsSource = _SourceLeft;
                ComboBox_ReportColumn1.SelectedIndex = 0;
                // The handler is attached only after SelectedIndex is set, so the initial
                // selection does not trigger a series rebuild before any data exists.
                ComboBox_ReportColumn1.SelectionChanged += ComboBox_ReportColumn1_SelectionChanged;

                ComboBox_ReportColumn2.SelectedValuePath = "Value";
                ComboBox_ReportColumn2.DisplayMemberPath = "Text";
                ComboBox_ReportColumn2.ItemsSource = _SourceRight;
                // The numeric value of EReportColumn.Ctr is used as a position in _SourceRight;
                // Ctr is the fifth entry there (index 4).
                ComboBox_ReportColumn2.SelectedIndex = (int)EReportColumn.Ctr;
                ComboBox_ReportColumn2.SelectionChanged += ComboBox_ReportColumn2_SelectionChanged;

                //初始化Chart
                _LineSeriesLeft = new LineSeries()
                {
                    Title = EnumExtensions.GetAttachBinderData(EReportColumn.Cost),
                    Values = new ChartValues<double>(),
                    Stroke = new SolidColorBrush(Color.FromRgb(0xFF, 0xA2, 0x9F)),
                    Fill = Brushes.Transparent,
                    ScalesYAt = 0,
                };

                // Like the left series, this one starts with the metric its dropdown starts on
                // (Ctr on the right, Cost on the left). ScalesYAt picks the Y axis by index, so
                // the right series plots on the chart's second Y axis.
                _LineSeriesRight = new LineSeries()
                {
                    Title = EnumExtensions.GetAttachBinderData(EReportColumn.Ctr),
                    Values = new ChartValues<double>(),
                    Stroke = new SolidColorBrush(Color.FromRgb(0x8E, 0xCF, 0xF5)),
                    Fill = Brushes.Transparent,
                    ScalesYAt = 1
                };

                MyCustomChart.LegendLocation = LegendLocation.Bottom;
                MyCustomChart.Series.Add(_LineSeriesLeft);
                MyCustomChart.Series.Add(_LineSeriesRight);
                // This TimeSpan constructor takes days, hours, minutes, seconds and milliseconds,
                // so ReportAnimationsSpeed is read as milliseconds.
                MyCustomChart.AnimationsSpeed = new TimeSpan(0, 0, 0, 0, EditorConfig.ReportAnimationsSpeed);
                MyCustomChart.ZoomingSpeed = EditorConfig.ReportZoomingSpeed;
                // Starts the control in its empty state: "--" totals, no points, and a tooltip
                // asking the user to query first.
                ClearDataSource();
            }
            catch (Exception ex)
            {
                // A failure here is logged and not rethrown, so construction still finishes,
                // possibly with the chart only partly set up.
                Diagnostics.AppLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Rebuilds only the left series and the left Y axis, using the rows already in
        /// _ListSelected.
        /// </summary>
        void ComboBox_ReportColumn1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Cost is the fallback when nothing is selected, matching the default used in
            // UpdateReportSource.
            EReportColumn eColumn = EReportColumn.Cost;
            if (ComboBox_ReportColumn1.SelectedItem != null)
            {
                eColumn = (EReportColumn)(ComboBox_ReportColumn1.SelectedItem as CommonControlItem).Value;
            }
            ChangerReportShow(AxisYL, _LineSeriesLeft, eColumn);
        }

        /// <summary>
        /// Same as the left handler but for the right series and the right Y axis.
        /// </summary>
        void ComboBox_ReportColumn2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            EReportColumn eColumn = EReportColumn.Cost;
            if (ComboBox_ReportColumn2.SelectedItem != null)
            {
                eColumn = (EReportColumn)(ComboBox_ReportColumn2.SelectedItem as CommonControlItem).Value;
            }
            ChangerReportShow(AxisYR, _LineSeriesRight, eColumn);
        }

        /// <summary>
        /// Entry point for new query results. If the input is empty or nothing can be converted, it
        /// clears the control; otherwise it redraws totals, both series and the X axis.
        /// </summary>
        public void UpdateReportSource(List<ResAccList> aData)
        {
            try
            {
                // Null and empty input both take the clear path, so the count label ends at "0".
                if (aData == null || aData.Count == 0)
                {
                    ClearDataSource();
                }
                else
                {
                    // This also rebuilds _ShowModel as a side effect. A null result means the
                    // conversion threw; an empty one means no entry had a usable report date
                    // range.
                    _ListSelected = ConvertAccountRptData(aData);
                    if (_ListSelected == null || _ListSelected.Count == 0)
                    {
                        ClearDataSource();
                        InvokeHelper.InvokeOnCheck(this, () =>
                        {
                            try
                            {
                                // The count is written after ClearDataSource so the label shows
                                // how many input entries arrived, not the 0 that clearing writes.
                                Label_Count.Text = aData.Count().ToString();
                            }
                            catch (Exception ex)
                            {
                                Diagnostics.AppLog.Log.Print.Error("UpdateReportSource" + " has an exception", ex);
                            }
                        });
                        return;
                    }
                    // Every change to the controls below runs through InvokeHelper.InvokeOnCheck,
                    // so that data from a background caller reaches the UI elements on the
                    // control's own thread.
                    InvokeHelper.InvokeOnCheck(this, () =>
                    {
                        try
                        {
                            //計算模組數量統計摘要
                            if (_ShowModel != null)
                            {
                                // Cost is shown with one decimal place; Impression and Click are
                                // shown as whole numbers.
                                TextBox_Cost.Text = _ShowModel.Cost.ToString("0.0");
                                TextBox_Impression.Text = _ShowModel.Impression.ToString();
                                TextBox_Click.Text = _ShowModel.Click.ToString();

                                //CTR = Click/Impression 
                                if (_ShowModel.Click == 0 || _ShowModel.Impression == 0)
                                {
                                    TextBox_Ctr.Text = "0%";
                                }
                                else
                                {
                                    // The double cast makes this a floating-point division, giving
                                    // a percentage. Example: 25 clicks over 1000 impressions gives
                                    // 2.5, shown as "2.5%"; 3 over 1000 gives 0.3, shown as
                                    // "0.30%" because values under 1 get two decimals.
                                    double ctr = (double)_ShowModel.Click / _ShowModel.Impression * 100;
                                    if (ctr >= 1)
                                    {
                                        TextBox_Ctr.Text = ctr.ToString("0.0") + "%";
                                    }
                                    else
                                    {
                                        TextBox_Ctr.Text = ctr.ToString("0.00") + "%";
                                    }

                                }
                                //Check消耗/點擊數:Cpc公式 = 【Cost消耗】/【Click點擊數】 
                                if (_ShowModel.Cost == 0 || _ShowModel.Click == 0)
                                {
                                    TextBox_Cpc.Text = "0";
                                }
                                else
                                {
                                    // Example: a cost of 150 over 60 clicks gives 2.5, shown as
                                    // "2.5"; 12 over 40 gives 0.3, shown as "0.30". The zero check
                                    // above prevents division by zero.
                                    double cpc = _ShowModel.Cost / _ShowModel.Click;
                                    if (cpc >= 1)
                                    {
                                        TextBox_Cpc.Text = cpc.ToString("0.0");
                                    }
                                    else
                                    {
                                        TextBox_Cpc.Text = cpc.ToString("0.00");
                                    }
                                }
                            }
                            else
                            {
                                // Placeholders are shown when no totals have been computed.
                                TextBox_Cost.Text = "--";
                                TextBox_Impression.Text = "--";
                                TextBox_Click.Text = "--";
                                TextBox_Ctr.Text = "--";
                                TextBox_Cpc.Text = "--";
                            }

                            //Left
                            EReportColumn eleftColumn = EReportColumn.Cost;
                            // The current dropdown choices decide which field feeds each series,
                            // so a redraw keeps whatever metrics the user last picked.
                            if (ComboBox_ReportColumn1.SelectedItem != null)
                            {
                                eleftColumn = (EReportColumn)(ComboBox_ReportColumn1.SelectedItem as CommonControlItem).Value;
                            }
                            //Right
                            EReportColumn erightColumn = EReportColumn.Cost;
                            if (ComboBox_ReportColumn2.SelectedItem != null)
                            {
                                erightColumn = (EReportColumn)(ComboBox_ReportColumn2.SelectedItem as CommonControlItem).Value;
                            }

                            // Both series are emptied and then filled with exactly one point per
                            // day in _ListSelected, so point i lines up with X label i.
                            _LineSeriesLeft.Values.Clear();
                            _LineSeriesRight.Values.Clear();
                            foreach (MAccountRpt item in _ListSelected)
                            {
                                switch (eleftColumn)
                                {
                                    case EReportColumn.Cost:
                                        // Money values are rounded to one decimal for display.
                                        // Click and Impression go in unchanged.
                                        _LineSeriesLeft.Values.Add(ConvretDouble(item.Cost));
                                        break;
                                    case EReportColumn.Click:
                                        _LineSeriesLeft.Values.Add(item.Click);
                                        break;
                                    case EReportColumn.Impression:
                                        _LineSeriesLeft.Values.Add(item.Impression);
                                        break;
                                    case EReportColumn.Cpc:
                                        _LineSeriesLeft.Values.Add(ConvretDouble(item.Cpc));
                                        break;
                                    case EReportColumn.Ctr:
                                        // Ctr is stored as a scaled integer, and ConvretCtr turns
                                        // it back into a percentage number for plotting.
                                        _LineSeriesLeft.Values.Add(ConvretCtr(item.Ctr));
                                        break;
                                }
                                switch (erightColumn)
                                {
                                    case EReportColumn.Cost:
                                        _LineSeriesRight.Values.Add(ConvretDouble(item.Cost));
                                        break;
                                    case EReportColumn.Click:
                                        _LineSeriesRight.Values.Add(item.Click);
                                        break;
                                    case EReportColumn.Impression:
                                        _LineSeriesRight.Values.Add(item.Impression);
                                        break;
                                    case EReportColumn.Cpc:
                                        _LineSeriesRight.Values.Add(ConvretDouble(item.Cpc));
                                        break;
                                    case EReportColumn.Ctr:
                                        _LineSeriesRight.Values.Add(ConvretCtr(item.Ctr));
                                        break;
                                }
                            }

                            // Only the Ctr axis gets a formatter, which adds "%". Every other
                            // metric clears it so that a previous Ctr selection does not leave
                            // stray percent signs.
                            switch (eleftColumn)
                            {
                                case EReportColumn.Cost:
                                    AxisYL.LabelFormatter = null;
                                    break;
                                case EReportColumn.Click:
                                    AxisYL.LabelFormatter = null;
                                    break;
                                case EReportColumn.Impression:
                                    AxisYL.LabelFormatter = null;
                                    break;
                                case EReportColumn.Cpc:
                                    AxisYL.LabelFormatter = null;
                                    break;
                                case EReportColumn.Ctr:
                                    //Ctr 需要轉換為百分比
                                    AxisYL.LabelFormatter = CtrFormatter;
                                    break;
                            }
                            switch (erightColumn)
                            {
                                case EReportColumn.Cost:
                                    AxisYR.LabelFormatter = null;
                                    break;
                                case EReportColumn.Click:
                                    AxisYR.LabelFormatter = null;
                                    break;
                                case EReportColumn.Impression:
                                    AxisYR.LabelFormatter = null;
                                    break;
                                case EReportColumn.Cpc:
                                    AxisYR.LabelFormatter = null;
                                    break;
                                case EReportColumn.Ctr:
                                    //Ctr 需要轉換為百分比
                                    AxisYR.LabelFormatter = CtrFormatter;
                                    break;
                            }

                            //Left/Right 都是指同一個 日期
                            List<string> datas = new List<string>();
                            foreach (MAccountRpt item in _ListSelected)
                            {
                                // Labels are month/day with no leading zeros and no year. They
                                // come from the same ordered rows as the series points.
                                datas.Add(item.ReportDate.ToString("M/d"));
                            }
                            AxisX.Labels = datas;
                            // The rows are consecutive days in ascending order, so these are the
                            // first and last dates. They set the day span used to size the label
                            // step.
                            DateTime beginDate = _ListSelected.Min(c => c.ReportDate);
                            DateTime endDate = _ListSelected.Max(c => c.ReportDate);
                            //繪製圖表
                            //動態計算與變更X軸刻度大小
                            CalculateSeparatorStep(beginDate, endDate);
                            // Removes the "query first" tooltip that ClearDataSource set.
                            MyCustomChart.ToolTip = null;
                            Label_Count.Text = aData.Count().ToString();
                        }
                        catch (Exception ex)
                        {
                            Diagnostics.AppLog.Log.Print.Error("UpdateReportSource" + " has an exception", ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Resets totals, both series, the X labels, the tooltip and the count. Called at load
        /// time, for empty input and when conversion gives nothing.
        /// </summary>
        public void ClearDataSource()
        {
            try
            {
                InvokeHelper.InvokeOnCheck(this, () =>
                {
                    try
                    {
                        TextBox_Cost.Text = "--";
                        TextBox_Impression.Text = "--";
                        TextBox_Click.Text = "--";
                        TextBox_Ctr.Text = "--";
                        TextBox_Cpc.Text = "--";
                        // The series objects are kept and only their points are removed, so the
                        // combo handlers and the next update still work on the same instances.
                        _LineSeriesLeft.Values.Clear();
                        _LineSeriesRight.Values.Clear();
                        // The labels are checked for null because AxisX.Labels has not been
                        // assigned before the first successful update.
                        if (AxisX.Labels != null)
                        {
                            AxisX.Labels.Clear();
                        }
                        // The tooltip text asks the user to query the report data first;
                        // UpdateReportSource removes it once data is drawn.
                        MyCustomChart.ToolTip = "請先查詢報表數據";
                        Label_Count.Text = "0";
                    }
                    catch (Exception ex)
                    {
                        Diagnostics.AppLog.Log.Print.Error("ClearDataSource" + " has an exception", ex);
                    }
                });
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 轉換Account數據
        /// </summary>
        /// <param name="aData"></param>
        /// <returns></returns>
        List<MAccountRpt> ConvertAccountRptData(List<ResAccList> aData)
        {
            // Combines every input entry's account report into one row per calendar day across the
            // widest date range found, and adds everything up into _ShowModel.
            try
            {
                List<MAccountRpt> result = new List<MAccountRpt>();
                // Replaced here instead of in UpdateReportSource, so the totals always match the
                // rows this call builds. If this call throws, _ShowModel keeps whatever it had
                // added up so far.
                _ShowModel = new TotalReportModel();
                //統計模組數量,報告日期區間範圍
                DateTime? MinReportDate = null, MaxReportDate = null;
                //紀錄所有查詢報表明細
                List<MAccountRpt> alRpts = new List<MAccountRpt>();
                // A null QH360Data throws inside this loop; the catch below logs it and the whole
                // conversion returns null.
                foreach (ResAccList item in aData)
                {
                    // Entries whose ReportData is not an AccountReportData fail the as-cast, give
                    // null, and are skipped.
                    AccountReportData DataModel = item.QH360Data.ReportData as AccountReportData;
                    if (DataModel != null)
                    {
                        //紀錄報表日期區間範圍
                        if (DataModel.SelectRange != null)
                        {
                            //起始日期
                            if (MinReportDate == null)
                            {
                                // The first range seeds the minimum with its full value. Later
                                // comparisons use .Date, and the day loop below takes .Date as
                                // well, so any time of day is dropped.
                                MinReportDate = DataModel.SelectRange.StartDte;
                            }
                            else if (MinReportDate > DataModel.SelectRange.StartDte.Date)
                            {
                                MinReportDate = DataModel.SelectRange.StartDte.Date;
                            }
                            //結束日期
                            if (MaxReportDate == null)
                            {
                                // The maximum end date is tracked the same way, so the range runs
                                // from the earliest start to the latest end across all entries.
                                MaxReportDate = DataModel.SelectRange.EndDte;
                            }
                            else if (MaxReportDate < DataModel.SelectRange.EndDte.Date)
                            {
                                MaxReportDate = DataModel.SelectRange.EndDte.Date;
                            }
                        }
                        //累計報表數據
                        if (DataModel != null && DataModel.SelectReport != null)
                        {
                            // Report rows from all entries go into one list; rows for the same
                            // date from different entries are added together below.
                            alRpts.AddRange(DataModel.SelectReport);
                        }
                    }
                }
                //匯總合計各日期報表數據
                if (MinReportDate != null && MaxReportDate != null)
                {
                    // Walks every calendar day from start to end inclusive. Days with no rows
                    // still get a row of zeros, so the chart has no gaps. Example: a range from
                    // the 1st to the 3rd gives exactly three rows.
                    for (DateTime _CurrentDate = MinReportDate.Value.Date; _CurrentDate <= MaxReportDate.Value.Date; _CurrentDate = _CurrentDate.AddDays(1).Date)
                    {
                        // Assumes MAccountRpt numeric fields start at zero, so the += sums below
                        // begin from nothing.
                        MAccountRpt rpt = new MAccountRpt();
                        rpt.ReportDate = _CurrentDate;
                        //Accounts
                        var resultDatas = alRpts.FindAll(c => c.ReportDate.Date == _CurrentDate.Date);
                        // Only rows dated inside the range are matched, so rows outside every
                        // selected range add nothing to the daily rows or to the totals.
                        if (resultDatas != null)
                        {
                            //匯總各個數據
                            foreach (var rptItem in resultDatas)
                            {
                                // Grand totals add up only Cost, Click and Impression. The summary
                                // CTR and CPC are worked out from these when displayed, not by
                                // averaging the daily ratios.
                                _ShowModel.Cost += rptItem.Cost;
                                _ShowModel.Click += rptItem.Click;
                                _ShowModel.Impression += rptItem.Impression;
                                //計算關鍵指標
                                rpt.Click += rptItem.Click;
                                rpt.Cost += rptItem.Cost;
                                rpt.Impression += rptItem.Impression;
                            }
                            //Check統計關鍵指標CTR,CTR = Click/Impression 
                            if (rpt.Click == 0 || rpt.Impression == 0)
                            {
                                // A day with no clicks or no impressions gets a Ctr of 0 instead
                                // of a division by zero.
                                rpt.Ctr = 0;
                            }
                            else
                            {
                                // Ctr is stored as a ratio scaled by MyTools.CtrMultiples and
                                // truncated to a long. Example: 8 clicks over 1000 impressions
                                // stores 0.008 × CtrMultiples, and ConvretCtr later turns that
                                // back into 0.8.
                                rpt.Ctr = (long)((double)rpt.Click / rpt.Impression * MyTools.CtrMultiples);
                            }
                            //Check消耗/點擊數:Cpc公式 = 【Cost消耗】/【Click點擊數】 
                            if (rpt.Click == 0 || rpt.Cost == 0)
                            {
                                rpt.Cpc = 0;
                            }
                            else
                            {
                                // Daily CPC is cost per click, worked out from that day's sums;
                                // the zero check above covers days with no cost or no clicks.
                                rpt.Cpc = rpt.Cost / rpt.Click;
                            }
                        }
                        // Every day is added, even days with no matching rows, so the result is a
                        // continuous daily series.
                        result.Add(rpt);
                    }
                }
                // If no entry had a SelectRange, the day loop never runs and the list comes back
                // empty.
                return result;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("ConvertAccountRptData" + " has an exception", ex);
                // Returning null makes UpdateReportSource take its clear-and-count path.
                return null;
            }
        }

        /// <summary>
        /// 根據傳入的數值GroupColumn,過濾數據，設置圖表數據源
        /// </summary>
        /// <param name="aAxis"></param>
        /// <param name="aLineSeries"></param>
        /// <param name="aColumn"></param>
        void ChangerReportShow(Axis aAxis, LineSeries aLineSeries, EReportColumn aColumn)
        {
            try
            {
                // The legend title follows the newly chosen metric.
                aLineSeries.Title = EnumExtensions.GetAttachBinderData(aColumn);
                // The collection is replaced, not cleared, so its element type can match the
                // metric: long for counts, double for money and Ctr.
                aLineSeries.Values = null;
                switch (aColumn)
                {
                    case EReportColumn.Impression:
                        // Impression and Click are whole counts, so they go in a long collection
                        // without rounding.
                        aLineSeries.Values = new ChartValues<long>();
                        foreach (var item in _ListSelected)
                        {
                            aLineSeries.Values.Add(item.Impression);
                        }
                        break;
                    case EReportColumn.Click:
                        aLineSeries.Values = new ChartValues<long>();
                        foreach (var item in _ListSelected)
                        {
                            aLineSeries.Values.Add(item.Click);
                        }
                        break;
                    case EReportColumn.Cost:
                        aLineSeries.Values = new ChartValues<double>();
                        foreach (var item in _ListSelected)
                        {
                            aLineSeries.Values.Add(ConvretDouble(item.Cost));
                        }
                        break;
                    case EReportColumn.Cpc:
                        aLineSeries.Values = new ChartValues<double>();
                        foreach (var item in _ListSelected)
                        {
                            aLineSeries.Values.Add(ConvretDouble(item.Cpc));
                        }
                        break;
                    case EReportColumn.Ctr:
                        // Each stored Ctr value is turned into a percentage rounded to one
                        // decimal, the same way UpdateReportSource does it.
                        aLineSeries.Values = new ChartValues<double>();
                        foreach (var item in _ListSelected)
                        {
                            //Ctr 需要轉換為百分比(儲存的數據要存CTR比例,圖表呈現的時候使用百分比)
                            //0.8% = 0.008 = 800
                            aLineSeries.Values.Add(ConvretCtr(item.Ctr));
                        }
                        break;
                }
                // Mirrors the formatter choice in UpdateReportSource: only Ctr gets the "%"
                // formatter, and the others reset it to the default labels.
                switch (aColumn)
                {
                    case EReportColumn.Cost:
                        aAxis.LabelFormatter = null;;
                        break;
                    case EReportColumn.Click:
                        aAxis.LabelFormatter = null; ;
                        break;
                    case EReportColumn.Impression:
                        aAxis.LabelFormatter = null; ;
                        break;
                    case EReportColumn.Cpc:
                        aAxis.LabelFormatter = null;
                        break;
                    case EReportColumn.Ctr:
                        aAxis.LabelFormatter = CtrFormatter;
                        break;
                }
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("ChangerReportShow" + " has an exception", ex);
            }
        }

        /// <summary>
        /// 動態計算與變更X軸刻度大小
        /// </summary>
        void CalculateSeparatorStep(DateTime beginDate, DateTime endDate)
        {
            try
            {
                //計算Step,由於Step要設置成整數，所以如果有小數就無條件進位
                int days = (endDate.Date - beginDate.Date).Days + 1;
                // Rounds days / _ReportCount up so no more than about _ReportCount labels appear.
                // Example: 31 days gives 31 / 15 = 2 with remainder 1, so the step is 3; 15 days
                // gives a step of 1; 30 days gives 2.
                int step = days / _ReportCount;
                if (days % _ReportCount != 0)
                {
                    step = step + 1;
                }
                // The step is set through InvokeHelper.Invoke on AxisX, so the axis update runs
                // through the same helper as the other display changes.
                InvokeHelper.Invoke(AxisX, () =>
                {
                    AxisX.Separator.Step = step;
                });
            }
            catch (Exception)
            {
                // If the calculation throws, the step falls back to _ReportCount, which gives
                // sparse but readable labels.
                InvokeHelper.Invoke(AxisX, () =>
                {
                    AxisX.Separator.Step = _ReportCount;
                });
            }
        }

        /// <summary>
        /// 金額轉換，保留小數一位
        /// </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        public double ConvretDouble(double aValue)
        {
            // Rounds to one decimal by formatting the number and parsing it back. Example: 12.345
            // becomes "12.3" and then 12.3.
            return MyConvert.ToDouble(aValue.ToString("0.0"));
        }
        /// <summary>
        /// Ctr轉換.將儲存的Ctr數值轉換為百分比數值
        /// </summary>
        /// <param name="aCtr"></param>
        /// <returns></returns>
        public double ConvretCtr(double aCtr)
        {
            // Undoes the scaling applied in ConvertAccountRptData, multiplies by 100 to get a
            // percentage, then rounds to one decimal.
            return MyConvert.ToDouble((aCtr / MyTools.CtrMultiples * 100).ToString("0.0"));
        }
        /// <summary>
        /// 百分比格式化
        /// </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        public string CtrFormatter(double aValue)
        {
            // Used as the Y-axis LabelFormatter for Ctr; the value is already a percentage, so
            // only the sign is added. Example: 0.8 becomes "0.8%".
            return aValue.ToString() + "%";
        }
    }
}
