/*
 * Shows a per-minute line chart covering the last hour for one selected account, with two series
 * drawn against the left and right y-axes. Each series shows a metric chosen in its own combo box.
 * Picking an account through the EditAccount dialog stores it in SelectedAccount and asks
 * ReportCommand to refresh that account's data, passing a delegate that calls LoadChartData.
 * LoadChartData pulls rows through GetDataSource, lays them into one slot per minute and keeps
 * them sorted in mReportResult. SetChartData and SetYLineAxisList then fill the two series from
 * that buffer. A self-rescheduling timer counts down ReportInterval on Label_Time and reloads the
 * chart each time the countdown runs out.
 */
using FontAwesome.WPF;
using LiveCharts;
using LiveCharts.Wpf;
using Pro.Common;
using Report.Bll;
using Report.Bll.BCommons;
using BLLManager = Report.Bll.BLLManager;
using Report.MainReport.Manage;
using Report.Model;
using Report.Model.CommEnum;
using Editor.Domain.CommEnum;
using Report.Model.Common;
using Editor.Domain.Common;
using InvokeHelper = Report.Model.Common.InvokeHelper;
using Report.Model.CommonEnum;
using Report.Model.Config;
using Report.Model.ReportDB;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Privonex.MainSDK.V2.MyModels.User;
using Report.Model.Log;

namespace Report.MainReport.View.MinReport
{
	public partial class SameAccountReport : UserControl
	{
		/// <summary>
		/// Placeholder instance; PermissionPreInitialize replaces it with the series actually added
		/// to the chart, and later code mutates that one.
		/// </summary>
		private LineSeries LeftLineSeries = new LineSeries();

		private LineSeries RightLineSeries = new LineSeries();

		private SolidColorBrush BorderBrush_Left;

		private SolidColorBrush BorderBrush_Right;

		private SolidColorBrush Fill_Left;

		private SolidColorBrush Fill_Right;

		/// <summary>
		/// True until an account is first picked; that first pick starts the stopwatch and the
		/// timer. Clearing the selection sets it back to true.
		/// </summary>
		private bool isStart = true;

		/// <summary>
		/// One-shot timer that re-arms itself after every callback, so callbacks never overlap.
		/// </summary>
		private Timer timer;

		private Stopwatch stopwatchRefresh;

		internal PermissionConfig Permission;

		private string intervaltime = "";

		/// <summary>
		/// Milliseconds between timer callbacks.
		/// </summary>
		private int CheckInterval = 500;

		/// <summary>
		/// Time between automatic reloads; the remaining part of it is shown as the countdown.
		/// </summary>
		private TimeSpan ReportInterval = new TimeSpan(0, 0, 60);

		public MoudleAccountViewModel SelectedAccount;

		public Func<PermissionConfig> GetPermission;

		/// <summary>
		/// Supplies the stored report rows for an account id; LoadChartData and the timer skip
		/// loading while this is null.
		/// </summary>
		public Func<long, List<MAccountRpt>> GetDataSource;

		public object freshTokenLock = new object();

		public Action<ConcurrentDictionary<long, List<MAccountRpt>>> EditDataSource;

		private ERDateTypeEnum LeftType = ERDateTypeEnum.Click;

		private ERDateTypeEnum RightType = ERDateTypeEnum.Cost;

		/// <summary>
		/// Minute rows for the current hour, sorted by RDate; both series are rebuilt from this
		/// buffer.
		/// </summary>
		private BlockingCollection<MAccountRpt> mReportResult = new BlockingCollection<MAccountRpt>();

		public SameAccountReport()
		{
			InitializeComponent();
			// Brushes are created before PermissionPreInitialize because the series built there
			// use them. The fill brushes reuse the border colours with alpha 31 of 255, so the
			// area under each line stays mostly transparent.
			BorderBrush_Left = new SolidColorBrush(Color.FromRgb(byte.MaxValue, 199, 112));
			BorderBrush_Right = new SolidColorBrush(Color.FromRgb(142, 207, 245));
			Fill_Left = new SolidColorBrush(Color.FromArgb(31, byte.MaxValue, 199, 112));
			Fill_Right = new SolidColorBrush(Color.FromArgb(31, 142, 207, 245));
			PermissionPreInitialize();
			FillContextLinkHandle();
		}

		/// <summary>
		/// Builds the initial x-axis labels, one "HH:mm" per minute from an hour ago up to but
		/// excluding now. At 10:05:20 this gives 09:05 through 10:04, which is 60 labels.
		/// </summary>
		private List<string> Compute()
		{
			List<string> list = new List<string>();
			DateTime dateTime = DateTime.Now.AddHours(-1.0);
			DateTime now = DateTime.Now;
			while (dateTime < now)
			{
				list.Add(dateTime.ToString("HH:mm"));
				dateTime = dateTime.AddMinutes(1.0);
			}
			return list;
		}

		private void PermissionPreInitialize()
		{
			try
			{
				// Seven zero points act as a placeholder line until data arrives. ScalesYAt 0
				// binds this series to the left y-axis and 1 binds the right series to the right
				// axis.
				LeftLineSeries = new LineSeries
				{
					Stroke = BorderBrush_Left,
					Fill = Fill_Left,
					Title = "",
					Margin = new Thickness(15.0),
					ScalesYAt = 0,
					Values = new ChartValues<long> { 0L, 0L, 0L, 0L, 0L, 0L, 0L }
				};
				RightLineSeries = new LineSeries
				{
					Stroke = BorderBrush_Right,
					Fill = Fill_Right,
					Margin = new Thickness(15.0),
					Title = "",
					ScalesYAt = 1,
					Values = new ChartValues<long> { 0L, 0L, 0L, 0L, 0L, 0L, 0L }
				};
				axisXTitle.Labels = Compute();
				axisYTitleLeft.LabelFormatter = (double value) => value.ToString("f2");
				axisYTitleRight.LabelFormatter = (double value) => value.ToString("f2");
				axisXTitle.Title = "";
				axisYTitleLeft.Title = "";
				axisYTitleRight.Title = "";
				MinReportChart.Series.Add(LeftLineSeries);
				MinReportChart.Series.Add(RightLineSeries);
				MinReportChart.LegendLocation = LegendLocation.Right;
				// Animation and zoom settings come from ReportConfig. Any exception here is logged
				// and leaves the chart partly configured.
				MinReportChart.AnimationsSpeed = new TimeSpan(0, 0, 0, 0, ReportConfig.ReportAnimationsSpeed);
				MinReportChart.ZoomingSpeed = ReportConfig.ReportZoomingSpeed;
				MinReportChart.DisableAnimations = ReportConfig.DisableAnimations;
			}
			catch (Exception ex)
			{
				MyLog.Log.Print.Error("趋势图表错误", ex);
			}
		}

		private void FillContextLinkHandle()
		{
			// GetPermission must be assigned before the click; otherwise the call throws and the
			// exception is only logged.
			EditAccount.Click += delegate
			{
				try
				{
					Permission = GetPermission();
					List<ResAccList> accountList = BLLManager.AccountManager.GetAccountList();
					// Without the permission flag, the limit window is shown only when
					// GeneralCheck passes. When there are no accounts, only GeneralCheck runs.
					if (Permission != null && !Permission.IsMinValiable)
					{
						if (!CheckManager.GeneralCheck())
						{
							return;
						}
						FileTypeLimit fileTypeLimit = new FileTypeLimit(FileExtension.min);
						fileTypeLimit.TextBlock_Desc.Text = "只有专业版和企业版才可以使用此功能";
						fileTypeLimit.Owner = Application.Current.MainWindow;
						fileTypeLimit.WindowStartupLocation = WindowStartupLocation.CenterOwner;
						fileTypeLimit.Show();
					}
					else if (accountList.Count == 0)
					{
						CheckManager.GeneralCheck();
					}
					else
					{
						// The current account, if any, is passed in so the dialog opens with it
						// preselected.
						ObservableCollection<MoudleAccountViewModel> checkedAccs = null;
						if (SelectedAccount != null)
						{
							checkedAccs = new ObservableCollection<MoudleAccountViewModel> { SelectedAccount };
						}
						AddReport obj = new AddReport(checkedAccs, 1)
						{
							Owner = Application.Current.MainWindow,
							WindowStartupLocation = WindowStartupLocation.CenterOwner
						};
						obj.ShowDialog();
						// Only the first returned account is charted. DB keys are still built for
						// every returned account.
						ObservableCollection<MoudleAccountViewModel> _result = obj.ResultAccount;
						if (_result != null && _result.Count > 0)
						{
							SelectedAccount = _result[0];
							// The stopwatch is recreated on each fresh start. TimerStart does
							// nothing once the timer exists, so one timer serves every later
							// selection.
							if (isStart)
							{
								isStart = false;
								stopwatchRefresh = new Stopwatch();
								stopwatchRefresh.Start();
								TimerStart();
							}
							List<DBKey> list = new List<DBKey>();
							foreach (MoudleAccountViewModel item in _result)
							{
								DBKey dBKey = new DBKey
								{
									DBType = EDBType.XMage,
									Key = item.VAccountID.ToString()
								};
								list.Add(dBKey);
							}
							ReportCommand.RefreshSingeReport(list, EditDataSource, delegate
							{
								LoadChartData();
							});
							// The spinner is hidden again in LoadChart's finally block.
							InvokeHelper.Invoke(ImageAwesome_Spinner, delegate
							{
								ImageAwesome_Spinner.Visibility = Visibility.Visible;
							});
							InvokeHelper.Invoke(this, delegate
							{
								AccountName.Text = _result[0].VAccountName;
								AccNames.Visibility = Visibility.Visible;
								NoData.Visibility = Visibility.Hidden;
								LastUpdateTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
							});
						}
						else
						{
							// An empty or cancelled dialog result clears the chart and stops the
							// countdown. The timer keeps running and shows 00:00:00 while no
							// account is selected.
							SelectedAccount = null;
							ClearChartData();
							isStart = true;
							stopwatchRefresh?.Stop();
							InvokeHelper.Invoke(this, delegate
							{
								AccNames.Visibility = Visibility.Collapsed;
								LastUpdateTime.Text = string.Empty;
								NoData.Visibility = Visibility.Visible;
							});
						}
					}
				}
				catch (Exception ex2)
				{
					MyLog.Log.Print.Error(ex2);
				}
			};
			button_Refresh.Click += delegate
			{
				try
				{
					if (GetDataSource != null && SelectedAccount != null)
					{
						LoadChartData();
					}
				}
				catch (Exception ex2)
				{
					MyLog.Log.Print.Error(ex2);
				}
			};
			// Setting SelectedIndex after the handler is attached fires it once, which sets
			// LeftType and the series title from the first item.
			dateComboxLeft.DisplayMemberPath = "Text";
			dateComboxLeft.SelectedValuePath = "Value";
			dateComboxLeft.ItemsSource = CommonDataSource.RDataTypeSource;
			dateComboxLeft.SelectionChanged += delegate
			{
				// Fallback title used while nothing is selected.
				string text = "花费";
				if (dateComboxLeft.SelectedItem != null)
				{
					CommonControlItem commonControlItem = dateComboxLeft.SelectedItem as CommonControlItem;
					LeftType = (ERDateTypeEnum)commonControlItem.Value;
					text = commonControlItem.Text;
				}
				SetChartData(text, LeftType);
			};
			dateComboxLeft.SelectedIndex = 0;
			dateComboxRight.DisplayMemberPath = "Text";
			dateComboxRight.SelectedValuePath = "Value";
			dateComboxRight.ItemsSource = CommonDataSource.RDataTypeSource;
			dateComboxRight.SelectionChanged += delegate
			{
				string text = "花费";
				if (dateComboxRight.SelectedItem != null)
				{
					CommonControlItem commonControlItem = dateComboxRight.SelectedItem as CommonControlItem;
					RightType = (ERDateTypeEnum)commonControlItem.Value;
					text = commonControlItem.Text;
				}
				SetYLineAxisList(text, RightType);
			};
			// Index 1 fires the right handler the same way, so the right series starts on the
			// second data type.
			dateComboxRight.SelectedIndex = 1;
		}

		/// <summary>
		/// Returns early without an account or data source. This leaves any visible spinner as it
		/// is, because only LoadChart hides it.
		/// </summary>
		public void LoadChartData()
		{
			try
			{
				if (SelectedAccount == null || GetDataSource == null)
				{
					return;
				}
				Dictionary<DateTime, MAccountRpt> dictionary = new Dictionary<DateTime, MAccountRpt>();
				DateTime dateTime = DateTime.Now.AddHours(-1.0);
				DateTime now = DateTime.Now;
				// The bounds are inclusive, so there are 61 slots. For example, from 09:05:20 to
				// 10:05:20 the keys run 09:05 to 10:05. Each key is the minute-precision text of
				// the step parsed back by MyConvert.ToDateTime.
				for (DateTime dateTime2 = dateTime; dateTime2 <= now; dateTime2 = dateTime2.AddMinutes(1.0))
				{
					DateTime dateTime3 = Pro.Common.MyConvert.ToDateTime(dateTime2.ToString("yyyy-MM-dd HH:mm"), "");
					MAccountRpt mAccountRpt = new MAccountRpt();
					mAccountRpt.RDate = dateTime3;
					dictionary[dateTime3] = mAccountRpt;
				}
				if (SelectedAccount == null || GetDataSource == null)
				{
					return;
				}
				List<MAccountRpt> list = GetDataSource(SelectedAccount.VAccountID);
				if (list != null && list.Count > 0)
				{
					foreach (MAccountRpt item in list)
					{
						// A row is used only when its RDate equals a slot key exactly. Rows
						// outside the hour are dropped, and a later row for the same minute
						// overwrites an earlier one.
						if (dictionary.ContainsKey(item.RDate))
						{
							dictionary[item.RDate] = item;
						}
					}
				}
				if (dictionary.Count > 0)
				{
					List<MAccountRpt> list2 = dictionary.Values.ToList();
					// Sorted explicitly so the points are in time order and not in whatever order
					// the dictionary enumerates.
					list2.Sort((MAccountRpt x, MAccountRpt y) => DateTime.Compare(x.RDate, y.RDate));
					mReportResult.Clear();
					foreach (MAccountRpt item2 in list2)
					{
						mReportResult.Add(item2);
					}
				}
				SetAxisMarkLabel(dateTime, now);
				LoadChart(dateTime, now);
			}
			catch (Exception ex)
			{
				MyLog.Log.Print.Error(ex);
			}
		}

		public void ClearChartData()
		{
			try
			{
				// Clears both value collections in place on the chart's dispatcher and shows a
				// no-data tooltip.
				InvokeHelper.InvokeOnCheck(MinReportChart, delegate
				{
					((IList)LeftLineSeries.Values).Clear();
					((IList)RightLineSeries.Values).Clear();
					MinReportChart.ToolTip = "当前时间段没有数据";
				});
			}
			catch (Exception ex)
			{
				MyLog.Log.Print.Error(ex);
			}
		}

		/// <summary>
		/// Rebuilds the left series from mReportResult for the chosen metric. A fresh collection is
		/// made whose element type matches the field, because values are added through the
		/// non-generic IList.
		/// </summary>
		private void SetChartData(string aTitle, ERDateTypeEnum aType)
		{
			try
			{
				InvokeHelper.InvokeOnCheck(MinReportChart, delegate
				{
					try
					{
						LeftLineSeries.Title = aTitle;
						LeftLineSeries.Values = null;
						switch (aType)
						{
						case ERDateTypeEnum.Click:
							LeftLineSeries.Values = new ChartValues<long>();
							foreach (MAccountRpt item in mReportResult)
							{
								((IList)LeftLineSeries.Values).Add(item.RClick);
							}
							break;
						case ERDateTypeEnum.Cost:
							LeftLineSeries.Values = new ChartValues<double>();
							foreach (MAccountRpt item in mReportResult)
							{
								((IList)LeftLineSeries.Values).Add(item.RCost);
							}
							break;
						case ERDateTypeEnum.Cpc:
							LeftLineSeries.Values = new ChartValues<double>();
							foreach (MAccountRpt item in mReportResult)
							{
								((IList)LeftLineSeries.Values).Add(item.RCpc);
							}
							break;
						case ERDateTypeEnum.Ctr:
							LeftLineSeries.Values = new ChartValues<double>();
							foreach (MAccountRpt item in mReportResult)
							{
								// Click-through rate as a percentage rounded to two places, and 0
								// when there are no impressions. For example, 3 clicks over 250
								// impressions gives 1.2.
								double rate = Math.Round(item.RImpression == 0L ? 0.0 : item.RClick * 100.0 / item.RImpression, 2);
								((IList)LeftLineSeries.Values).Add(rate);
							}
							break;
						case ERDateTypeEnum.Impression:
							LeftLineSeries.Values = new ChartValues<long>();
							foreach (MAccountRpt item in mReportResult)
							{
								((IList)LeftLineSeries.Values).Add(item.RImpression);
							}
							break;
						}
					}
					catch (Exception ex2)
					{
						MyLog.Log.Print.Error(ex2);
					}
				});
			}
			catch (Exception ex)
			{
				MyLog.Log.Print.Error(ex);
			}
		}

		/// <summary>
		/// Same metric mapping as SetChartData, but for the right series, and marshalled through
		/// this control rather than the chart.
		/// </summary>
		private void SetYLineAxisList(string aTitle, ERDateTypeEnum aType)
		{
			try
			{
				InvokeHelper.InvokeOnCheck(this, delegate
				{
					try
					{
						RightLineSeries.Title = aTitle;
						RightLineSeries.Values = null;
						switch (aType)
						{
						case ERDateTypeEnum.Click:
							RightLineSeries.Values = new ChartValues<long>();
							foreach (MAccountRpt item in mReportResult)
							{
								((IList)RightLineSeries.Values).Add(item.RClick);
							}
							break;
						case ERDateTypeEnum.Cost:
							RightLineSeries.Values = new ChartValues<double>();
							foreach (MAccountRpt item in mReportResult)
							{
								((IList)RightLineSeries.Values).Add(item.RCost);
							}
							break;
						case ERDateTypeEnum.Cpc:
							RightLineSeries.Values = new ChartValues<double>();
							foreach (MAccountRpt item in mReportResult)
							{
								((IList)RightLineSeries.Values).Add(item.RCpc);
							}
							break;
						case ERDateTypeEnum.Ctr:
							RightLineSeries.Values = new ChartValues<double>();
							foreach (MAccountRpt item in mReportResult)
							{
								double rate = Math.Round(item.RImpression == 0L ? 0.0 : item.RClick * 100.0 / item.RImpression, 2);
								((IList)RightLineSeries.Values).Add(rate);
							}
							break;
						case ERDateTypeEnum.Impression:
							RightLineSeries.Values = new ChartValues<long>();
							foreach (MAccountRpt item in mReportResult)
							{
								((IList)RightLineSeries.Values).Add(item.RImpression);
							}
							break;
						}
					}
					catch (Exception ex2)
					{
						MyLog.Log.Print.Error(ex2);
					}
				});
			}
			catch (Exception ex)
			{
				MyLog.Log.Print.Error(ex);
			}
		}

		/// <summary>
		/// Fills both series from the current LeftType and RightType, titled by their enum binder
		/// text, then replaces the x labels. An empty buffer clears the chart instead.
		/// </summary>
		private void LoadChart(DateTime start, DateTime end)
		{
			try
			{
				if (mReportResult == null || mReportResult.Count == 0)
				{
					ClearChartData();
					return;
				}
				try
				{
					List<string> _AxisLabels = new List<string>();
					SetChartData(Editor.Domain.Common.EnumExtensions.GetAttachBinderData(LeftType), LeftType);
					SetYLineAxisList(Editor.Domain.Common.EnumExtensions.GetAttachBinderData(RightType), RightType);
					for (DateTime dateTime = start; dateTime <= end; dateTime = dateTime.AddMinutes(1.0))
					{
						DateTime dateTime2 = Pro.Common.MyConvert.ToDateTime(dateTime.ToString("yyyy-MM-dd HH:mm"), "");
						// Labels here are not zero-padded, so 09:05 becomes "9:5", unlike the
						// "HH:mm" labels from Compute.
						_AxisLabels.Add($"{dateTime2.Hour}:{dateTime2.Minute}");
					}
					InvokeHelper.Invoke(MinReportChart, delegate
					{
						MinReportChart.ToolTip = null;
						axisXTitle.Labels = _AxisLabels;
					});
				}
				catch (Exception ex2)
				{
					MyLog.Log.Print.Error(ex2);
				}
			}
			catch (Exception ex)
			{
				MyLog.Log.Print.Error(ex);
			}
			finally
			{
				// Hides the spinner on every path, including the early clear and any exceptions.
				InvokeHelper.Invoke(ImageAwesome_Spinner, delegate
				{
					ImageAwesome_Spinner.Visibility = Visibility.Collapsed;
				});
			}
		}

		/// <summary>
		/// Sets the x-axis separator step so that about Chart_X_PrettyNum labels span the range.
		/// The step is the total whole minutes divided by that setting, rounded up.
		/// </summary>
		private void SetAxisMarkLabel(DateTime start, DateTime end)
		{
			try
			{
				int num = 0;
				int hours = (end - start).Hours;
				int minutes = (end - start).Minutes;
				if (hours != 0)
				{
					num = hours * 60;
				}
				if (minutes != 0)
				{
					num += minutes;
				}
				// For example, 60 minutes with a setting of 7 gives 8 remainder 4, so the step is
				// 9.
				int step = num / ReportConfig.Chart_X_PrettyNum;
				if (num % ReportConfig.Chart_X_PrettyNum != 0)
				{
					step++;
				}
				InvokeHelper.Invoke(axisXTitle, delegate
				{
					axisXTitle.Separator.Step = Convert.ToDouble(step);
				});
			}
			catch (Exception)
			{
				// Any exception, such as dividing by a zero setting, falls back to
				// Chart_X_DefaultNum.
				InvokeHelper.Invoke(axisXTitle, delegate
				{
					axisXTitle.Separator.Step = Convert.ToDouble(ReportConfig.Chart_X_DefaultNum);
				});
			}
		}

		private void TimerStart()
		{
			if (timer == null)
			{
				// The due time is CheckInterval and the period is -1, so the timer fires once. The
				// finally block re-arms it, so each callback runs on a pool thread and UI updates
				// go through InvokeHelper.
				timer = new Timer(delegate(object obj)
				{
					try
					{
						if (SelectedAccount != null)
						{
							// The stopwatch is stopped when the selection is cleared, so it is
							// restarted on the first tick after a new account is chosen.
							if (!stopwatchRefresh.IsRunning)
							{
								stopwatchRefresh.Restart();
							}
							TimeSpan timeSpan = ReportInterval - stopwatchRefresh.Elapsed;
							// Compares only the seconds component of the remaining time. While it
							// is positive the countdown label is updated; otherwise the chart
							// reloads and the stopwatch restarts for the next interval.
							if (timeSpan.Seconds > 0)
							{
								intervaltime = MinuteReport.GetTotalTime(timeSpan);
								InvokeHelper.Invoke(this, delegate
								{
									Label_Time.Text = intervaltime;
								});
							}
							else
							{
								if (GetDataSource != null)
								{
									LoadChartData();
								}
								stopwatchRefresh.Restart();
								InvokeHelper.Invoke(LastUpdateTime, delegate
								{
									LastUpdateTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
								});
							}
						}
						else
						{
							InvokeHelper.Invoke(this, delegate
							{
								Label_Time.Text = "00:00:00";
							});
						}
					}
					catch (Exception ex)
					{
						MyLog.Log.Print.Error(ex);
					}
					finally
					{
						// Runs even after an exception, so the polling never stops once started.
						timer.Change(CheckInterval, -1);
					}
				}, false, CheckInterval, -1);
			}
		}
	}
}
