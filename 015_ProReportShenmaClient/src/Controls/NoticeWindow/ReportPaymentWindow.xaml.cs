/*
 * Shows a purchase window that loads one goods record, turns a payment request into a QR code and
 * then waits for that order to be confirmed. UI actions call OnBtnPaymentClick, which queues a
 * PaymentTaskModel; one background thread started in Init takes each task, calls the payment
 * service, renders the returned code_url as a QR image and starts a separate thread that queries
 * the order status. The static counter _TaskState is raised on every new request, and each stage
 * compares its task's stamp with it, so results from replaced requests are dropped. A
 * DispatcherTimer asks for a fresh code every 180 seconds, up to ten times. After a confirmed
 * payment, a one-shot threading Timer counts down and closes the window.
 */
#pragma warning disable

using Editor.Domain;
using Editor.Domain.Common;
using FontAwesome.WPF;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.Goods;
using Privonex.MainSDK.V2.MyModels.State;
using Privonex.MainSDK.V2.MyModels.User;
using Pro.Common.ExAttachedProperty;
using Pro.ExControls.Windows;
using Pro.ReportShenmaClient.Common;
using Pro.ReportShenmaClient.Manager;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using static LogHelpers.AppLogger;
using Brushes = System.Windows.Media.Brushes;

namespace Pro.ReportShenmaClient.Controls.NoticeWindow
{
    /// <summary>
    /// ReportPaymentWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ReportPaymentWindow : Window
    {

        /// <summary>
        /// 是否完成并关闭
        /// </summary>
        public bool ReturnResult { get; set; }
        /// <summary>
        /// 商品信息
        /// </summary>
        ResGoodsList _GoodsList { get; set; }
        /// <summary>
        /// 支付线程
        /// </summary>
        Thread _PaymentThread { get; set; }
        /// <summary>
        /// 任务队列
        /// </summary>
        BlockingCollection<PaymentTaskModel> _BlockingCollectionTask = new BlockingCollection<PaymentTaskModel>();
        /// <summary>
        /// 支付超时 TimeOut
        /// </summary>
        int _PaymentTimeOut = 3000;
        /// <summary>
        /// 请求次数
        /// </summary>
        int _PaymentTryCount = 2;
        /// <summary>
        /// 任务状态，与当前值不一致的任务将被跳过
        /// </summary>
        static int _TaskState = 0;
        /// <summary>
        /// Holds the uniqueid of the latest payment passed to the status query; the next query
        /// sends it as removeid. Because it is static, all instances of the window share it, and it
        /// starts empty.
        /// </summary>
        static string _LastOrderId = "";
        /// <summary>
        /// 来源描述
        /// </summary>
        string _SourceDesc = "";
        /// <summary>
        /// 倒计时刷新间隔 0.5秒
        /// </summary>
        int _BackGroundMillisecondsTimeout = 500;

        /// <summary>
        /// Length of the countdown shown after a successful payment; ClickTimer subtracts the
        /// stopwatch's elapsed time from it.
        /// </summary>
        TimeSpan _TimeLimit = new TimeSpan(0, 0, 4);

        /// <summary>
        /// Created and started only once payment is confirmed, so ClickTimer must not run before
        /// that.
        /// </summary>
        Stopwatch stopwatch;
        /// <summary>
        /// One-shot System.Threading timer (period -1) that ClickTimer re-arms itself, so its
        /// callbacks run on pool threads rather than the UI thread.
        /// </summary>
        Timer _UIUpdateTimer;
        /// <summary>
        /// Written on the timer thread by ClickTimer and read on the UI thread by UITimer.
        /// </summary>
        string _TimeConsumingString = "";

        /// <summary>
        /// Used only as the monitor in TimerFinishingIsStart, so starting and stopping the refresh
        /// timer from the UI and payment threads are serialized.
        /// </summary>
        object _TimerLock = Pro.Common.MyTools.NewGuid();
        /// <summary>
        /// DispatcherTimer, so its Tick handler runs on the dispatcher thread; created in Init but
        /// started only after a QR code is rendered.
        /// </summary>
        DispatcherTimer _TimerFinishing;
        /// <summary>
        /// 二维码刷新间隔
        /// </summary>
        int _MinuteCount = 180000;

        /// <summary>
        /// Set when the window closes; it ends the Payment loop and stops refresh ticks and timer
        /// restarts.
        /// </summary>
        bool _IsLoadFinish;// 窗口是否已关闭
        /// <summary>
        /// Counts automatic refreshes; at 10 the tick shows the refresh button instead of
        /// requesting again, and the refresh button resets it to 0.
        /// </summary>
        int _RefreshCount;

        /// <summary>
        /// aSourceDesc is only forwarded to the tracking calls. InitializeComponent must run before
        /// Init because Init reads and wires the named elements.
        /// </summary>
        public ReportPaymentWindow(string aSourceDesc = "")
        {
            _SourceDesc = aSourceDesc;
            InitializeComponent();

            Init();
        }

        #region 事件

        /// <summary>
        /// 关闭倒计时
        /// </summary>
        /// <param name="a"></param>
        private void ClickTimer(object a)
        {
            // Remaining countdown. Example: 4 s limit with 1.3 s elapsed leaves 2.7 s, whose
            // Seconds part is 2, so "2秒" is shown. Once under one second, Seconds is 0 and the
            // window closes.
            TimeSpan vTemplate = _TimeLimit - stopwatch.Elapsed;
            try
            {
                if (_UIUpdateTimer == null)
                {
                    return;
                }
                // Compares the Seconds component, not TotalSeconds; negative remaining time also
                // takes the close branch.
                if (vTemplate.Seconds > 0)
                {
                    _TimeConsumingString = GetTimeString(vTemplate);

                    InvokeHelper.Invoke(this, () => { UITimer(); });
                }
                else
                {
                    UICloseTimer();
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }
            finally
            {
                // Re-arms the one-shot timer 500 ms later only while time remains, so ticks stop
                // once closing was requested.
                if (vTemplate.Seconds > 0)
                    _UIUpdateTimer.Change(_BackGroundMillisecondsTimeout, -1);
            }
        }

        /// <summary>
        /// 定时刷新支付二维码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _TimerComplete_Tick(object sender, EventArgs e)
        {
            try
            {
                // Refreshes only while the window is open and payment has not been confirmed.
                // Below 10 rounds a new code is requested; after that the refresh button replaces
                // the code.
                if (!_IsLoadFinish)
                {
                    if (_RefreshCount < 10)
                    {
                        if (!ReturnResult)
                        {
                            _RefreshCount++;

                            OnBtnPaymentClick();
                        }
                    }
                    else
                    {
                        UpdateImageQRCode(false);
                    }

                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(LogHead.H1099999999, ex);
            }
            finally
            {
                // Always stops the timer, so each interval fires at most once; Payment starts it
                // again after the next code renders successfully.
                TimerFinishingIsStart(false);
            }
        }
        /// <summary>
        /// 计时器启动，暂停
        /// </summary>
        /// <param name="aIsStart"></param>
        private void TimerFinishingIsStart(bool aIsStart)
        {
            // With aIsStart true the timer is started if it exists; otherwise it is stopped only
            // when it exists and is running.
            lock (_TimerLock)
            {
                if (aIsStart)
                {
                    if (_TimerFinishing != null)
                    {
                        _TimerFinishing.Start();
                    }
                }
                else
                {
                    if (_TimerFinishing != null && _TimerFinishing.IsEnabled)
                    {
                        _TimerFinishing.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// Marks the window as closed, stops the refresh timer and returns the main window from the
        /// background state that Window_Loaded set.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            InvokeHelper.InvokeOnCheck(this, () =>
            {
                try
                {
                    TimerFinishingIsStart(false);

                    _IsLoadFinish = true;
                    ShowBackground();
                }
                catch (Exception ex)
                {
                    Log.Print.Error(LogHead.H7777777777, ex);
                }
            });
        }

        /// <summary>
        /// Records the click, then opens the contact channel through FileManager.
        /// </summary>
        private void Button_Contact_Click(object sender, RoutedEventArgs e)
        {
            TrackManager.ClickV2(EModuleCodeV2.UserBuyClient, 2002000, LogHead.H7777777777, "");
            FileManager.OpenOfficerQQ();
        }

        private void Button_Refresh_OnClick(object sender, RoutedEventArgs e)
        {
            // Resetting the counter gives the automatic refresh another ten rounds after a manual
            // refresh.
            _RefreshCount = 0;
            OnBtnPaymentClick();
        }

        private void Image_Close_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TrackManager.ClickV2(EModuleCodeV2.UserBuyClient, 2007000, LogHead.H7777777777, "");
            // Before payment, closing asks for confirmation: Yes records the choice and closes, No
            // records it and keeps the window open. After payment the window closes directly.
            if (!ReturnResult)
            {
                if (MessageDialog.Show("无支付版本会导致您的体验功能无法拦截，\r\n建议安装支付V A N过期的用户无法享受续期价格！\r\n是否确认取消并不再提示？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    TrackManager.ClickV2(EModuleCodeV2.UserBuyClient, 2007003, LogHead.H7777777777, "");
                    UICloseTimer();
                }
                else
                {
                    TrackManager.ClickV2(EModuleCodeV2.UserBuyClient, 2007002, LogHead.H7777777777, "");
                }
            }
            else
            {
                UICloseTimer();
            }

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Puts the main window into its background state while this window is shown.
            LeaveBackGround();
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Lets the borderless window be dragged with the left button. DragMove throws if
                // the button is not pressed, so failures are only logged.
                if (e.MouseDevice.LeftButton == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error("", ex);
            }
        }

        /// <summary>
        /// Each option handler records its own click code and requests a new QR code for the
        /// changed selection. UI attaches these handlers to Checked only after setting the default
        /// selection.
        /// </summary>
        private void RadioButton_Month_Click(object sender, RoutedEventArgs e)
        {
            TrackManager.ClickV2(EModuleCodeV2.UserBuyClient, 2004000, LogHead.H7777777777, "");
            OnBtnPaymentClick();
        }

        /// <summary>
        /// 微信支付
        /// </summary>
        private void RadioButton_WX_Click(object sender, RoutedEventArgs e)
        {
            TrackManager.ClickV2(EModuleCodeV2.UserBuyClient, 2005000, LogHead.H7777777777, "");
            OnBtnPaymentClick();
        }

        /// <summary>
        /// 续费一年
        /// </summary>
        private void RadioButton_Year_Click(object sender, RoutedEventArgs e)
        {
            TrackManager.ClickV2(EModuleCodeV2.UserBuyClient, 2003000, LogHead.H7777777777, "");
            OnBtnPaymentClick();
        }

        private void RadioButton_ZFB_Click(object sender, RoutedEventArgs e)
        {
            TrackManager.ClickV2(EModuleCodeV2.UserBuyClient, 2006000, LogHead.H7777777777, "");
            OnBtnPaymentClick();
        }

        /// <summary>
        /// Opens the service agreement address; a failure is logged and the window stays as it is.
        /// </summary>
        private void TextBlock_Agreement_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                FileManager.OpenFilePath(UrlHelper.GetServicAgreementUrl());
            }
            catch (Exception ex)
            {
                Log.Print.Error("UrlHelper.GetServicAgreementUrl()", ex);
            }
        }

        #endregion


        /// <summary>
        /// 初始化对象
        /// </summary>
        private void Init()
        {
            // Order: record the display, start the single payment consumer thread, create the
            // refresh timer without starting it, begin loading the goods, then wire the window's
            // events.
            try
            {
                TrackManager.ShowV2(EModuleCodeV2.UserBuyClient, 2001000, _SourceDesc, "");
                TrackManager.Click(EModuleCode.ClientDownloadPayment, 176, _SourceDesc, "");
                // Guards against starting a second consumer; only this thread takes tasks from the
                // queue.
                if (_PaymentThread == null)
                {
                    _PaymentThread = new Thread(new ThreadStart(Payment));
                    // A background thread, so the blocked Take does not keep the process alive.
                    _PaymentThread.IsBackground = true;
                    _PaymentThread.Start();
                }
                _TimerFinishing = new DispatcherTimer();
                _TimerFinishing.Interval = new TimeSpan(0, 0, 0, 0, _MinuteCount);
                _TimerFinishing.Tick += new EventHandler(_TimerComplete_Tick);

                UI();

                this.Loaded += Window_Loaded;
                this.MouseMove += Window_MouseMove;
                Image_Close.MouseLeftButtonDown += Image_Close_OnMouseLeftButtonDown;
                Button_Contact.Click += Button_Contact_Click;
                Button_Refresh.Click += Button_Refresh_OnClick;
                TextBlock_Agreement.MouseLeftButtonDown += TextBlock_Agreement_MouseLeftButtonDown;
                this.Closing += Window_Closing;
            }
            catch (Exception ex)
            {
                Log.Print.Error(LogHead.H170106481130, ex);
            }
        }

        private void UI()
        {
            try
            {
                // Disables the selection and shows the spinner until the goods arrive, so no
                // payment can be requested without _GoodsList.
                Grid_Select.IsEnabled = false;
                RadioButton_Year.Content = "获取中..";
                RadioButton_Month.Content = "获取中..";
                UpdateComplete(LogHead.H0407135822);

                // Runs the goods request on a pool thread; UI changes go back through
                // InvokeHelper.
                ThreadPool.QueueUserWorkItem(task =>
                {
                    try
                    {
                        GoodsService module = new GoodsService();

                        //常规版
                        GetList aGetListReq = new GetList();
                        // Requests a single fixed goods id.
                        aGetListReq.Goodsids = new List<long>
                        {
                           134001
                        };

                        var vResult = module.GetList(aGetListReq);
                        // Needs an Ok status and at least one record; otherwise the load-failure
                        // message is shown and the selection stays disabled.
                        if (vResult.status == ResutStatus.Ok && vResult.body != null && vResult.body.Count > 0)
                        {
                            UpdateComplete("");

                            List<ResGoodsList> vModule = vResult.body;

                            // Only the first returned record is used by all later payment
                            // requests.
                            _GoodsList = vModule[0];

                            InvokeHelper.Invoke(this, () =>
                            {
                                // 公告
                                if (!string.IsNullOrEmpty(_GoodsList.Note))
                                {
                                    StackPanel_Notice.Visibility = Visibility.Visible;
                                    TextBlock_Notice.Text = _GoodsList.Note;
                                }
                                else
                                {
                                    StackPanel_Notice.Visibility = Visibility.Collapsed;
                                }

                                // 续费
                                Grid_Select.IsEnabled = true;
                                GoodsAmount aYear = null;
                                GoodsAmount aMoth = null;
                                if (_GoodsList.Amounts != null && _GoodsList.Amounts.Count > 0)
                                {
                                    // Unit 2 backs the year option and Unit 1 the month option.
                                    // Find returns null when a unit is missing, and that option is
                                    // then hidden.
                                    aYear = _GoodsList.Amounts.Find(c => c.Unit == 2);
                                    aMoth = _GoodsList.Amounts.Find(c => c.Unit == 1); ;
                                }

                                if (aYear != null)
                                {
                                    // The price is formatted with one decimal, so 99 shows as
                                    // "一年（¥99.0）".
                                    RadioButton_Year.Content = string.Format("一年（¥{0}）", aYear.PayAmount.ToString("F1"));
                                }
                                else
                                {
                                    RadioButton_Year.Visibility = Visibility.Collapsed;
                                }
                                if (aMoth != null)
                                {
                                    RadioButton_Month.Content = string.Format("一月（¥{0}）", aMoth.PayAmount.ToString("F1"));
                                }
                                else
                                {
                                    RadioButton_Month.Visibility = Visibility.Collapsed;
                                }

                                // Defaults are set before the Checked handlers are attached, so
                                // setting them does not fire extra payment requests.
                                RadioButton_Year.IsChecked = true;
                                RadioButton_WX.IsChecked = true;
                                RadioButton_Year.Checked += RadioButton_Year_Click;
                                RadioButton_Month.Checked += RadioButton_Month_Click;
                                RadioButton_WX.Checked += RadioButton_WX_Click;
                                RadioButton_ZFB.Checked += RadioButton_ZFB_Click;
                            });

                            // Queues the first QR code request as soon as the goods are loaded.
                            OnBtnPaymentClick();
                        }
                        else
                        {
                            UpdateComplete(LogHead.H0407135823);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Print.Error(LogHead.H170106481130, ex);
                    }
                });
            }
            catch (Exception ex)
            {
                Log.Print.Error(LogHead.H170106481130, ex);
            }
        }

        /// <summary>
        /// 请求支付数据
        /// </summary>
        private void Payment()
        {

            // Consumer loop: each pass blocks in Take until OnBtnPaymentClick queues a task.
            while (!_IsLoadFinish)
            {
                try
                {
                    PaymentTaskModel vTask = this._BlockingCollectionTask.Take();
                    if (vTask != null)
                    {
                        // The stamp is compared before the call, after it, and again before
                        // rendering, so a request replaced while the network call was running is
                        // silently dropped.
                        if (vTask.TaskState != _TaskState)
                        {
                            continue;
                        }

                        Result<ResPayment> vResult = GetPayment(vTask);

                        if (vTask.TaskState != _TaskState)
                        {
                            continue;
                        }

                        // 链接加载成功
                        if (vResult.status == ResutStatus.Ok && vResult.body != null)
                        {
                            ResPayment aResPayment = vResult.body;

                            if (vTask.TaskState != _TaskState)
                            {
                                continue;
                            }

                            // 生成二维码成功
                            if (UpdateTextBlockMessage(aResPayment.code_url))
                            {
                                // 输入启动监听
                                PaymentStateModel aInfo = new PaymentStateModel();
                                aInfo.Payment = aResPayment;
                                aInfo.TaskState = vTask.TaskState;

                                // Each rendered code gets its own status-query thread carrying the
                                // task stamp, so its result is ignored once a newer code is
                                // requested.
                                Thread th = new Thread(new ParameterizedThreadStart(PaymentResultState)) { IsBackground = true };
                                th.Start(aInfo);

                                // Stopping before starting restarts the 180-second interval from
                                // the moment this code appeared.
                                TimerFinishingIsStart(false);

                                // No restart after closing, since the window no longer needs
                                // refreshing.
                                if (!_IsLoadFinish)
                                {
                                    TimerFinishingIsStart(true);//启动刷新定时器
                                }

                                // true shows the QR image and hides the refresh button.
                                UpdateImageQRCode(true);
                            }
                            else
                            {
                                TimerFinishingIsStart(false);
                                UpdateImageQRCode(false);
                            }
                        }
                        else
                        {
                            // A failed or empty payment response shows the refresh button and
                            // leaves the timer stopped.
                            TimerFinishingIsStart(false);
                            UpdateImageQRCode(false);
                        }

                    }

                }
                catch (Exception ex)
                {
                    Log.Print.Error(LogHead.H170106481810, ex);
                }
            }
        }

        /// <summary>
        /// 查询订单状态
        /// </summary>
        /// <param name="_PaymentData"></param>
        private void PaymentResultState(object _PaymentData)
        {
            try
            {
                // Receives the PaymentStateModel built in Payment; any other argument type is
                // ignored.
                PaymentStateModel aInfo = _PaymentData as PaymentStateModel;

                if (aInfo != null)
                {
                    if (aInfo.TaskState != _TaskState)
                    {
                        return;
                    }

                    StateService module = new StateService();

                    QueueStatus aQueueStatus = new QueueStatus();
                    aQueueStatus.uniqueid = aInfo.Payment.uniqueid;
                    // The previous order id is sent as removeid and then replaced by this code's
                    // id, in that order.
                    aQueueStatus.removeid = _LastOrderId;

                    _LastOrderId = aInfo.Payment.uniqueid;


                    // One blocking query per code; an Ok status is taken as a completed payment.
                    var vResult = module.QueueStatus(aQueueStatus);
                    // Checked after the blocking call so that a code replaced meanwhile does not
                    // show success or an error.
                    if (aInfo.TaskState == _TaskState)
                    {
                        if (vResult.status == ResutStatus.Ok)
                        {
                            if (aInfo.TaskState == _TaskState)
                            {
                                TrackManager.Click(EModuleCode.ClientDownloadPayment, 178, _SourceDesc, "");

                                // On success: refresh permissions, hide the message, show the
                                // success panel and set ReturnResult, which stops automatic
                                // refreshes and lets the close button skip its confirmation.
                                MianManager.RefreshPermission();
                                UpdateComplete("");
                                InvokeHelper.Invoke(this, () => { UIFinish(); });
                                ReturnResult = true;

                                // Starts the 4-second close countdown; dueTime 0 runs ClickTimer
                                // at once, and period -1 makes every later tick depend on
                                // ClickTimer re-arming the timer.
                                stopwatch = new Stopwatch();
                                stopwatch.Start();
                                _UIUpdateTimer = new Timer(new TimerCallback(ClickTimer), null, 0, -1);
                            }
                        }
                        else
                        {
                            // A non-Ok status hides the code and shows the error message.
                            InvokeHelper.Invoke(this, () =>
                            {
                                Grid_QRCode.Visibility = Visibility.Collapsed;
                            });
                            UpdateComplete(LogHead.H170106481132);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(LogHead.H170401143520, ex);
            }
        }

        /// <summary>
        /// Called from the UI thread (options, refresh, timer tick) and from the pool thread in UI
        /// after the goods load.
        /// </summary>
        private void OnBtnPaymentClick()
        {
            try
            {
                PaymentTaskModel aTask = new PaymentTaskModel();

                // Raising the counter invalidates every task still queued or in flight, because
                // each carries an older stamp.
                _TaskState++;
                ShowPaymentLoading();

                Payment _PaymentData = new Payment();
                // If the goods have not loaded, _GoodsList is null; the exception is logged and
                // nothing is queued.
                _PaymentData.describe = _GoodsList.GoodsName;
                _PaymentData.goodsid = _GoodsList.GoodsId;

                // Option states are read through InvokeOnCheck because this method can run off the
                // UI thread.
                Action aAction = () =>
                {
                    if (RadioButton_ZFB.IsChecked == true)
                    {
                        // RadioButton_ZFB checked gives payway 1; any other choice gives payway 2.
                        _PaymentData.payway = 1;
                    }
                    else
                    {
                        _PaymentData.payway = 2;
                    }

                    // 获取金额type
                    GoodsAmount aYear = null;
                    GoodsAmount aMoth = null;
                    if (_GoodsList.Amounts != null && _GoodsList.Amounts.Count > 0)
                    {
                        aYear = _GoodsList.Amounts.Find(c => c.Unit == 2);
                        aMoth = _GoodsList.Amounts.Find(c => c.Unit == 1);
                    }

                    // The year choice sends the Unit 2 price with unit 2, otherwise the Unit 1
                    // price with unit 1. If the matching amount is missing, price and unit keep
                    // their defaults.
                    if (RadioButton_Year.IsChecked == true)
                    {
                        if (aYear != null)
                        {
                            _PaymentData.price = aYear.PayAmount;
                            _PaymentData.unit = 2;
                        }

                    }
                    else
                    {
                        if (aMoth != null)
                        {
                            _PaymentData.price = aMoth.PayAmount;
                            _PaymentData.unit = 1;
                        }
                    }
                };
                InvokeHelper.InvokeOnCheck(this, aAction);

                aTask.Payment = _PaymentData;
                // The stamp is taken after the increment. Example: _TaskState 3 becomes 4 and the
                // task is stamped 4; a later click makes it 5, so task 4 is skipped at its next
                // check.
                aTask.TaskState = _TaskState;

                _BlockingCollectionTask.Add(aTask);

            }
            catch (Exception ex)
            {
                Log.Print.Error(LogHead.H170106481131, ex);
            }

        }

        /// <summary>
        /// 重新获取二维码时显示加载状态
        /// </summary>
        private void ShowPaymentLoading()
        {
            try
            {
                // Shows the spinner, stops the refresh timer and hides the previous code while a
                // new one is requested.
                UpdateComplete(LogHead.H0407135822);
                TimerFinishingIsStart(false);
                InvokeHelper.Invoke(this, () =>
                {
                    Grid_QRCode.Visibility = Visibility.Collapsed;
                });
            }
            catch (Exception ex)
            {
                Log.Print.Error(LogHead.H170106481134, ex);
            }
        }

        /// <summary>
        /// 更改窗口提示内容
        /// </summary>
        /// <param name="aText"></param>
        private void UpdateComplete(string aText)
        {
            try
            {
                Action aAction = () =>
                {
                    // Three states: empty text hides both message and spinner; the loading marker
                    // LogHead.H0407135822 shows only the spinner; any other text shows only the
                    // message. The text is assigned in every case.
                    if (string.IsNullOrEmpty(aText))
                    {
                        TextBlock_Message.Visibility = Visibility.Collapsed;
                        ImageAwesome_Spinner.Visibility = Visibility.Collapsed;
                    }
                    else if (aText == LogHead.H0407135822)
                    {
                        TextBlock_Message.Visibility = Visibility.Collapsed;
                        ImageAwesome_Spinner.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        TextBlock_Message.Visibility = Visibility.Visible;
                        ImageAwesome_Spinner.Visibility = Visibility.Collapsed;
                    }
                    TextBlock_Message.Text = aText;
                };
                InvokeHelper.Invoke(this, aAction);
            }
            catch (Exception ex)
            {
                Log.Print.Error(LogHead.H170106481120, ex);
            }
        }

        /// <summary>
        /// 获取绑定数据
        /// </summary>
        /// <param name="aTask"></param>
        /// <returns></returns>
        private Result<ResPayment> GetPayment(PaymentTaskModel aTask)
        {
            // Starts as Error, so an exception before the first call still returns a failed
            // result.
            Result<ResPayment> result = new Result<ResPayment>();
            result.status = Privonex.MainSDK.V2.MyEnums.ResutStatus.Error;

            try
            {
                UserService module = new UserService();

                // Two attempts whose timeout grows by one second each: 3000 ms, then 4000 ms.
                for (int i = 0; i < _PaymentTryCount; i++)
                {
                    int aMillisecondsTimeout = _PaymentTimeOut + (i * 1000);
                    result = module.Payment(aTask.Payment, aMillisecondsTimeout);

                    // Stops at the first Ok result, so the last result is returned whether it
                    // succeeded or not.
                    if (result != null && result.status == ResutStatus.Ok)
                    {
                        break;
                    }
                    else
                    {
                        // The server's head.des is used when present, else a fixed message; it is
                        // only logged, not shown.
                        string aErrorMessage = LogHead.H170106481132;
                        if (result != null && result.head != null)
                        {
                            aErrorMessage = result.head.des;
                        }
                        if (string.IsNullOrEmpty(aErrorMessage))
                        {
                            aErrorMessage = LogHead.H170106481132;
                        }
                        Log.Print.Error("LogHead.H170106481132" + aErrorMessage);
                    }

                    // Pause between failed attempts; a successful attempt breaks out before it.
                    Thread.Sleep(10);
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(LogHead.H170106481810, ex);
            }

            return result;
        }

        /// <summary>
        /// 将主窗体置为背景状态
        /// </summary>
        private void LeaveBackGround()
        {
            // Sets the main window's background state only if it was not already set, and records
            // that this window set it.
            if (!ExWindow.GetIsBackground(MianManager.Main))
            {
                ExWindow.SetIsBackground(MianManager.Main, true);
                _IsBackGround = true;
            }
        }

        /// <summary>
        /// True only while this window owns the main window's background state; ShowBackground uses
        /// it so it only undoes its own change.
        /// </summary>
        bool _IsBackGround;
        /// <summary>
        /// 恢复主窗体状态
        /// </summary>
        private void ShowBackground()
        {
            if (_IsBackGround)
            {
                ExWindow.SetIsBackground(MianManager.Main, false);
                _IsBackGround = false;
            }
        }

        /// <summary>
        /// Always clears the message and shows Grid_QRCode. isHide true shows the image and hides
        /// the refresh button; false does the reverse.
        /// </summary>
        private void UpdateImageQRCode(bool isHide)
        {
            try
            {
                UpdateComplete("");
                Action aAction = () =>
                {
                    Grid_QRCode.Visibility = Visibility.Visible;
                    if (isHide)
                    {
                        Button_Refresh.Visibility = Visibility.Collapsed;
                        Image_QRCode.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        Button_Refresh.Visibility = Visibility.Visible;
                        Image_QRCode.Visibility = Visibility.Collapsed;
                    }
                };
                InvokeHelper.Invoke(this, aAction);
            }
            catch (Exception ex)
            {
                Log.Print.Error(LogHead.H170106481134, ex);
            }
        }

        /// <summary>
        /// 更新二维码
        /// </summary>
        /// <param name="aText"></param>
        /// <returns></returns>
        private bool UpdateTextBlockMessage(string aText)
        {
            try
            {
                Action aAction = () =>
                 {
                     // ZXing encodes aText as a 200x200 QR code with no margin, then
                     // TanslateBitmap converts it for the WPF Image.
                     var option = new ZXing.BarcodeWriter
                     {
                         Format = ZXing.BarcodeFormat.QR_CODE, //设置二维码
                         Options = new ZXing.QrCode.QrCodeEncodingOptions
                         {
                             Height = 200, //设置二维码的高和宽
                             Width = 200,
                             Margin = 0
                         }
                     };

                     Image_QRCode.BeginInit();
                     Image_QRCode.Source = TanslateBitmap(option.Write(aText));
                     Image_QRCode.EndInit();

                 };
                InvokeHelper.Invoke(this, aAction);
                // true is returned once the Invoke call returns without throwing.
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error(LogHead.H170116171853, ex);
                return false;
            }
        }

        /// <summary>
        /// 显示成功界面
        /// </summary>
        private void UIFinish()
        {
            // Records two success events, one for the chosen period and one for the chosen payment
            // option, both read from the option states at that time.
            if (RadioButton_Year.IsChecked == true)
            {
                TrackManager.ClickV2(EModuleCodeV2.UserBuyClient, 2008000, "一年支付成功", _SourceDesc);
            }
            else
            {
                TrackManager.ClickV2(EModuleCodeV2.UserBuyClient, 2008000, "一月支付成功", _SourceDesc);
            }

            if (RadioButton_WX.IsChecked == true)
            {
                TrackManager.ClickV2(EModuleCodeV2.UserBuyClient, 2008000, "微信支付成功", _SourceDesc);
            }
            else
            {
                TrackManager.ClickV2(EModuleCodeV2.UserBuyClient, 2008000, "支付宝支付成功", _SourceDesc);
            }

            // Hides both the code and the refresh button, then shows the completion panel.
            Button_Refresh.Visibility = Visibility.Collapsed;
            Image_QRCode.Visibility = Visibility.Collapsed;
            StackPanel_Complete.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// 窗口关闭
        /// </summary>
        private void UICloseTimer()
        {
            // Closing goes through InvokeOnCheck because it is also called from the
            // threading-timer callback.
            InvokeHelper.InvokeOnCheck(this, () => { Close(); });
        }

        #region 工具

        /// <summary>
        /// 将Bitmap转换成Bitmap.Image
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        private BitmapImage TanslateBitmap(System.Drawing.Bitmap bitmap)
        {
            try
            {
                // Saves the bitmap as BMP into memory and rewinds it; OnLoad caching makes EndInit
                // read the whole stream, so the stream can be disposed when the using block ends.
                // Returns null on failure.
                using (MemoryStream memory = new MemoryStream())
                {
                    bitmap.Save(memory, System.Drawing.Imaging.ImageFormat.Bmp);/*这里也可以参数指 Bmp/Gif/Jpe/Exif/Icon/Png/Tiff/Wmf/Emf/MemoryBmp等格式*/
                    memory.Position = 0;
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.StreamSource = memory;
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.EndInit();
                    return bitmapImage;
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error(LogHead.H170116171852, ex);
                return null;
            }
        }
        /// <summary>
        /// 获取剩余时间文本
        /// </summary>
        private string GetTimeString(TimeSpan time)
        {
            StringBuilder ts = new StringBuilder();
            try
            {
                // Each unit is added only when the total reaches at least one of it. Examples: 2.7
                // s gives "2秒", 65 s gives "1分5秒", 1 h 0 m 3 s gives "1小时0分3秒".
                if ((int)time.TotalDays > 0)
                {
                    ts.Append(time.Days + "天");
                }

                if ((int)time.TotalHours > 0)
                {
                    ts.Append(time.Hours + "小时");
                }

                if ((int)time.TotalMinutes > 0)
                {
                    ts.Append(time.Minutes + "分");
                }
                ts.Append(time.Seconds + "秒");
            }
            catch (Exception ex)
            {
                Log.Print.Error(ex);
            }

            return ts.ToString();
        }

        private void UITimer()
        {
            // Runs on the UI thread through InvokeHelper and shows the last string ClickTimer
            // computed.
            TextBlock_Second.Text = _TimeConsumingString.ToString();
        }

        #endregion
    }
}
#pragma warning restore
