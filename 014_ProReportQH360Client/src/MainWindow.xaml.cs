/*
 * Runs the main shell window of the reporting client. It signs the user in, sets up the session,
 * shows the report center and keeps the app alive in the tray. The constructor keeps the maximized
 * window hidden and opens a sign-in dialog chosen by ProductConfig.LogonWayType. On the account
 * path, the dialog's loaded callback runs OnLoginLoaded and then InitializeSession, which fills
 * ProductConfig.PlatResSession, opens the user database, takes a per-user named mutex, builds the
 * report center and calls InitUserView; only after InitConfigInfo has run does the window become
 * visible. Closing is decided by ProductConfig.AppSetting TipsValue and MinimizeValue: ask the
 * user, hide to the tray, or really close, after which Closed ends the process.
 */
using System;
using System.Linq;
using Pro.QH360API;
using Pro.QH360API.Common;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Reflection;
using Privonex.MainSDK.Models;
using System.Windows.Forms;
using Pro.ReportQH360Client.Config;
using Pro.QH360API.Common.Config;
using System.Diagnostics;
using System.Threading;
using Pro.ReportQH360Client.Manager;
using Pro.ReportQH360Client.Module;
using Pro.ReportQH360Client.ProSystem.Window;
using Report.ExControls.Windows;
using MessageDialog = Pro.ExControls.Windows.MessageDialog;
using static Report.Model.Log.MyLog;
using MyLog = Report.Model.Log.MyLog;
using Pro.ReportQH360Client.Update;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK;
using Report.Model.Common;
using System.Windows.Threading;
using Privonex.Login.Manager;
using Privonex.Login.Model;
using System.ComponentModel;
using Report.BLL;
using Privonex.MainSDK.V2.Common;
using Pro.ReportQH360Client.ProSystem;
using Privonex.MainSDK.V2;

namespace Pro.ReportQH360Client
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Pro.ExControls.Windows.ProWindow
    {
        /// <summary>
        /// Named from ProductConfig.ProductMutexCode, "USER" and the user's UMid, so a second
        /// process signing in with the same user finds it already created; keeping it in a field
        /// keeps the mutex referenced for the window's lifetime.
        /// </summary>
        private Mutex _userMutex;
        /// <summary>
        /// 登录结果
        /// </summary>
        Privonex.MainSDK.Result<object> _loginResult = new Privonex.MainSDK.Result<object>();
        /// <summary>
        /// 定时启动自动检查
        /// </summary>
        System.Threading.Timer _checkTimer;
        /// <summary>
        /// 定时检查间隔（12小时）
        /// </summary>
        int _checkInterval = 12 * 60 * 60 * 1000;

        /// <summary>
        /// True only while MainWindow_Closing runs (the finally resets it), so MainWindow_Activated
        /// ignores activations raised during that handler instead of re-showing the window.
        /// </summary>
        bool _isClosing = false;

        /// <summary>
        /// Created by CreateReportCenter during session setup and added collapsed; ShowModule then
        /// makes it the current module.
        /// </summary>
        Module.ModuleReportCenter _reportCenter;
        /// <summary>
        /// The single ModuleContainer child that ShowModule last made Visible; it is collapsed
        /// before another module is shown.
        /// </summary>
        FrameworkElement _currentModule;
        #region 任务栏显示功能
        /// <summary>
        /// 托盘图标
        /// </summary>
        System.Windows.Forms.NotifyIcon _notifyIcon;

        /// <summary>
        /// Set by ShowTrayIcon; the closing paths check it before calling ShowTrayIcon again or
        /// disposing _notifyIcon, so an icon never created is never touched.
        /// </summary>
        bool _isTrayShown;
        #region 右键菜单
        /// <summary>
        /// 右键菜单
        /// </summary>
        static System.Windows.Forms.ContextMenuStrip _trayMenu;
        #endregion
        /// <summary>
        /// 关闭界面
        /// </summary>
        private SystemClosingTip _SystemClosingTip;
        #endregion
        #region 构造函数及事件
        public MainWindow()
        {
            try
            {
                InitializeComponent();
                MianManager.Main = this;
                this.WindowState = WindowState.Maximized;
                // Kept hidden although maximized; InitUserView sets Visible only after session
                // setup and configuration loading succeed.
                this.Visibility = Visibility.Hidden;
                //任务栏关闭函数
                this.Closing += MainWindow_Closing;
                //窗口关闭（只允许从任务栏关闭）
                this.Closed += MainWindow_Closed;
                this.Activated += MainWindow_Activated;
                // Logon types without a case skip any sign-in dialog and fall through to the menu
                // wiring below.
                switch (ProductConfig.LogonWayType)
                {
                    // The manager dialog is modal and, whatever it returns, the app then exits
                    // through Button_Exit_Click, so this window is never used on this path.
                    case ELogonWayType.EmIDCardLogon:
                        var managerLoginWindow = new Privonex.Login.Windows.PlatManagerLoginWindow(new Privonex.Login.Windows.PlatManagerLoginWindowData()
                        {
                            Product = ProductConfig.ProductType
                        });
                        managerLoginWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                        managerLoginWindow.ShowDialog();
                        // Button_Exit_Click clears both closing flags, so Close is not cancelled
                        // and MainWindow_Closed ends the process.
                        Button_Exit_Click(null, null);
                        return;
                    case ELogonWayType.EmAccountLogon:
                        // Uses the title from the PlatResSession present before sign-in;
                        // InitializeSession later replaces that record with one whose Title is
                        // empty.
                        this.Title = ProductConfig.ProductName + ProductConfig.PlatResSession.Title;
                        var loginWindow = new Privonex.Login.Windows.PlatLoginWindow(new Privonex.Login.Windows.PlatLoginWindowData()
                        {
                            Product = ProductConfig.ProductType,
                            // The sign-in hands over the user; OnLoginLoaded reads it from UserManager.
                            LoadedCallback = u => { UserManager.CurrrentUser = u; return new Privonex.MainSDK.Result<ResGetInfo> { Status = OnLoginLoaded() ? EResutStatus.OK : EResutStatus.Fatal, Body = u }; },
                            SoftUpdateCallback = OnSoftUpdate
                        });
                        loginWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                        // 为了区分是否关闭
                        loginWindow.ShowDialog();
                        // ReturnResult false means the dialog closed without a finished sign-in,
                        // so the window closes and the process exits instead of continuing.
                        if (!loginWindow.ReturnResult)
                        {
                            Button_Exit_Click(null, null);
                            return;
                        }
                        break;
                }

                // Reached only after a successful account sign-in or a logon type with no case
                // above.
                MianManager.ShowReportRightADCheck();
                #region 系统部分
                // The system menu shares its exit and logout handlers with the tray menu, so both
                // routes behave the same.
                SystemMenu_Set.Button_Exit.Click += Button_Exit_Click;
                SystemMenu_Set.Button_Change.Click += Button_Change_Click;
                #endregion
            }
            catch (Exception ex) { MyLog.Log.Print.Error(ex); }
        }

        /// <summary>
        /// 初始化登录界面后进入本界面
        /// </summary>
        private void InitConfigInfo()
        {
            try
            {
                // Pulling API settings is wrapped in its own try, so a failed request is logged
                // and the upload settings, services, tray and timer below are still set up.
                Editor.Domain.Setting.UploadSetting _UploadSetting;
                try
                {
                    var apiService = new Privonex.MainSDK.V2.Api.SoftService();
                    var model1 = new Privonex.MainSDK.V2.MyModels.Soft.SoftAppSetDJ()
                    {
                        Type = Privonex.MainSDK.EAppDianjingInfo.Qon360_ApiSet_Download
                    };
                    var a1 = apiService.AppSetDianjing(model1);
                    // All five APIConfig values are overwritten together only when a body came
                    // back; otherwise APIConfig keeps whatever it held before.
                    if (a1 != null && a1.body != null)
                    {
                        var newInfo = a1.body;
                        if (newInfo != null)
                        {
                            APIConfig.ApiKey = newInfo.k;
                            APIConfig.ApiSecretID = newInfo.s;
                            APIConfig.ApiVersion = newInfo.v;
                            APIConfig.OAuthAppkey = newInfo.ok;
                            APIConfig.OAuthAppsecret = newInfo.os;
                        }
                    }
                    else
                    {
                        // Only a Yichang status is also sent to TrackManager with the header
                        // description; every failure is logged.
                        if (a1 != null && a1.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.Yichang)
                        {
                            Privonex.MainSDK.V2.TrackManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCode.PublicClient, (long)Privonex.MainSDK.V2.MyEnums.ECodeOperationAll.Err1, Privonex.MainSDK.V2.DataTrackingLoger.MyConst.Business.qhb_360_api, a1.head.des);
                        }
                        Log.Print.Error("拉取更改配置失败");
                    }
                }
                catch (Exception ex) { Log.Print.Error("拉取更改配置失败", ex); }
                #region 加载软件配置
                // Falls back to a new default UploadSetting, so OnlineConfig.Upload is not left
                // null by this step.
                _UploadSetting = Editor.Application.Manager.EditorSettingManager.LoadUploadSetting();
                if (_UploadSetting != null)
                {
                    Editor.Domain.Config.OnlineConfig.Upload = _UploadSetting;
                }
                else
                {
                    Editor.Domain.Config.OnlineConfig.Upload = new Editor.Domain.Setting.UploadSetting();
                }
                #endregion

                // 广告中心初始化
                var CApplication = Assembly.GetExecutingAssembly().GetName().Version;
                string SoftInfo = string.Format("{0}.{1}.{2}", CApplication.Major, CApplication.Minor, CApplication.Build);
                // Needs UserManager.CurrrentUser, which InitializeSession sets before InitUserView
                // calls this method; an exception here is caught by the outer catch, and the tray
                // menu and timer are then not created.
                Privonex.AdSDK.AdConfig.Initialize(UserManager.CurrrentUser.Id, Privonex.MainSDK.V2.Common.ApiConfigSet.GetComputerKeySyn(), Privonex.MainSDK.V2.Common.ApiConfigSet.GetOSKey(), SoftInfo);
                // 消息模块的初始化
                Privonex.MQSDK.MQService.Initialize(UserManager.CurrrentUser.Id, UserManager.CurrrentUser.Mobile, ProductConfig.ProductType, SoftInfo, null, "");
                // 当API的检查
                APICommon.APIResultEvent += OnApiResult;
                // 创建托盘
                CreateTrayMenu();
                // A one-shot timer: due time _checkInterval (12×60×60×1000 = 43,200,000 ms, twelve
                // hours) and period -1, so it fires once and CheckUserInfo re-arms it; the null
                // check stops a second call from creating another timer.
                if (_checkTimer == null) { _checkTimer = new System.Threading.Timer(CheckUserInfo, null, _checkInterval, -1); }
            }
            catch (Exception ex) { MyLog.Log.Print.Error(ex); }
        }

        /// <summary>
        /// Handles every result raised through APICommon.APIResultEvent; results without Auth are
        /// ignored, and the codes are checked in two separate ifs rather than an if/else chain.
        /// </summary>
        void OnApiResult(APIResult Result)
        {
            try
            {
                if (Result != null && Result.Auth != null)
                {
                    // 授权失效（或许权限发生变化）退出
                    if (Result.ResultCode == (int)EOPTypeMeth.授权失效 || Result.ResultCode == (int)EOPTypeMeth.授权权限不足)
                    {
                        // accountID is converted to long so it can be compared with AccID; Find
                        // updates only the first matching account in UserAccounts.
                        var xControl = Pro.Common.MyConvert.ToLong(Result.Auth.accountID);
                        // 解除授权
                        LoginManager.SetLoginStatus(xControl, false);
                        // 更新该用户的授权状态
                        if (UserManager.UserAccounts != null)
                        {
                            var aResult = UserManager.UserAccounts.Find(item => item.AccID == xControl);
                            if (aResult != null) { aResult.QH360Data.OnlineStatus = (int)EQH360OnlineStatus.离线; }
                        }
                    }
                    // An offline account is marked as needing authorization, not offline, and
                    // LoginManager is not called here.
                    if (Result.ResultCode == (int)EOPTypeMeth.账户离线)
                    {
                        var xControl = Pro.Common.MyConvert.ToLong(Result.Auth.accountID);
                        if (UserManager.UserAccounts != null)
                        {
                            var aResult = UserManager.UserAccounts.Find(item => item.AccID == xControl);
                            if (aResult != null) { aResult.QH360Data.OnlineStatus = (int)EQH360OnlineStatus.需授权; }
                        }
                    }
                }
            }
            catch (Exception ex) { MyLog.Log.Print.Error(ex); }
        }

        /// <summary>
        /// Order matters: DBKey.UserIndex and CurrrentUser are set before the user database is
        /// opened, the database before the mutex, and the mutex before any view is built, so each
        /// failure stops before the later steps.
        /// </summary>
        private Privonex.MainSDK.Result<ResGetInfo> InitializeSession(ResGetInfo userInfo)
        {
            // Starts as Fatal, so every early return reports failure unless the end of the try is
            // reached.
            var rResult = new Privonex.MainSDK.Result<ResGetInfo>() { Status = EResutStatus.Fatal };
            try
            {
                #region 用户数据库初始化
                #region 基础接口初始化
                Editor.Domain.Common.DBKey.UserIndex = userInfo.Id.ToString();
                UserManager.CurrrentUser = userInfo;
                // Copies the access token and session id of the SDK's current session into
                // ProductConfig.PlatResSession with this user's Id.
                var UReponse = Privonex.MainSDK.ApiConfig.GetSession();
                ProductConfig.PlatResSession = new ResSessionDescript()// 会话登录后
                {
                    Accesstoken = UReponse.Accesstoken,
                    SessionID = UReponse.SessionID,
                    UserId = userInfo.Id,
                    Title = "",
                };
                #endregion
                #region 初始化用户数据库
                var OpenRes = UserManager.ToInitialization();
                // On failure the database header is passed back and the method stops before a
                // mutex is taken or a view is built.
                if (OpenRes.Status != EResutStatus.OK)
                {
                    rResult.Header = OpenRes.Header;
                    return rResult;
                }
                #endregion
                #region 判断多实例问题
                bool createdNew;
                // initiallyOwned is true; createdNew false means a mutex with this name already
                // exists, so the same user is already running.
                _userMutex = new Mutex(true, ProductConfig.ProductMutexCode + "USER" + userInfo.User.UMid, out createdNew);
                if (!createdNew)
                {
                    // Dispatcher.Invoke runs the dialog on the UI thread and blocks until it
                    // closes; only then is MutexFatal returned.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(ShowErrorDialog));
                    return new Privonex.MainSDK.Result<ResGetInfo> { Status = EResutStatus.MutexFatal, Header = new ResutHeader { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure { Mess = "多实例" } } } };
                }
                #endregion
                #region 初始化界面
                // The report center is added collapsed, then shown, then InitUserView fills the
                // label, loads configuration and reveals the window as its final step.
                InvokeHelper.InvokeOnCheck(this, CreateReportCenter);
                ShowModule(_reportCenter);
                InvokeHelper.InvokeOnCheck(this, InitUserView);
                #endregion

                rResult.Status = EResutStatus.OK;
                rResult.Body = userInfo;
                return rResult;
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception is also reported as MutexFatal, carrying the exception message as
                // its single failure.
                MyLog.Log.Print.Error(ex);
                return new Privonex.MainSDK.Result<ResGetInfo>
                {
                    Status = EResutStatus.MutexFatal,
                    Header = new ResutHeader { Falures = new ResutHeader.ResutFalure[] { new ResutHeader.ResutFalure { Mess = ex.Message, } } }
                };
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns></returns>
        private bool OnLoginLoaded()
        {
            // Runs from the sign-in window's LoadedCallback after CurrrentUser has been set; a
            // false return becomes a Fatal status in that callback.
            try
            {
                var Result = this.InitializeSession(UserManager.CurrrentUser);
                // Any non-OK status shows ShowPermissionDenied, so in the duplicate-user case it
                // appears after ShowErrorDialog.
                if (Result.Status != EResutStatus.OK)
                {
                    // 初始化错误
                    InvokeHelper.Invoke(this, ShowPermissionDenied, DispatcherPriority.Normal);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Print.Error("转会话初始化错误", ex);
                // ShowLoadFailed is shown only when InitializeSession itself throws out of this
                // call.
                InvokeHelper.Invoke(this, ShowLoadFailed, DispatcherPriority.Normal);
                return false;
            }
        }
        /// <summary>
        /// 软件升级
        /// </summary>
        /// <returns></returns>
        private bool OnSoftUpdate()
        {
            try
            {
                // Exceptions from the update are logged and reported as false to the sign-in
                // window.
                UpdateManager.StartUpdate();
                return true;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("软件升级出现错误", ex);
                return false;
            }
        }
        /// <summary>
        /// 激活窗体及子窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MainWindow_Activated(object sender, EventArgs e)
        {
            try
            {
                // Outside a close, every activation puts the window back on the taskbar and shows
                // it if it is hidden.
                if (_isClosing) { return; }
                ShowInTaskbar = true;
                if (!IsVisible)
                {
                    Show();
                }
            }
            catch (Exception ex) { MyLog.Log.Print.Error("激活窗口时发生错误", ex); }
        }
        void MainWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                // Reached only when MainWindow_Closing did not cancel; it ends the whole process
                // with exit code 1.
                var exitCode = 1;
                Environment.Exit(exitCode);
            }
            catch (Exception ex) { MyLog.Log.Print.Error(ex); }
        }

        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                _isClosing = true;
                // Three outcomes: with TipsValue the close is always cancelled and the user is
                // asked; otherwise with MinimizeValue it is cancelled and the window hides to the
                // tray; otherwise the close goes ahead.
                if (ProductConfig.AppSetting.TipsValue)
                {
                    #region 关闭提示
                    e.Cancel = true;
                    _SystemClosingTip = new SystemClosingTip();
                    // Owner is set only when this window is loaded and visible; otherwise the tip
                    // opens without an owner.
                    if (IsLoaded && Visibility == System.Windows.Visibility.Visible)
                    {
                        _SystemClosingTip.Owner = this;
                    }
                    _SystemClosingTip.ShowDialog();
                    #region 结果
                    // The noExit choice keeps the app running: minimized, off the taskbar, with
                    // the tray icon shown. If the dialog is not confirmed, the close stays
                    // cancelled and nothing else changes.
                    if (_SystemClosingTip.DialogResult == true && _SystemClosingTip.noExit.IsChecked == true)
                    {
                        _SystemClosingTip.Close();
                        this.WindowState = System.Windows.WindowState.Minimized;
                        ShowInTaskbar = false;
                        if (!_isTrayShown)
                        {
                            ShowTrayIcon();
                        }
                    }
                    // The Exit choice shuts the application down and hides and disposes the tray
                    // icon, if one was shown, so it does not remain in the tray.
                    if (_SystemClosingTip.DialogResult == true && _SystemClosingTip.Exit.IsChecked == true)
                    {
                        System.Windows.Application.Current.Shutdown();
                        if (_isTrayShown)
                        {
                            _notifyIcon.Visible = false;
                            _notifyIcon.Dispose();
                        }
                    }

                    #endregion
                    #endregion
                }
                else
                {

                    if (ProductConfig.AppSetting.MinimizeValue)
                    {
                        #region 最小化设置
                        // Hides the window instead of minimizing it, which is unlike the tip path
                        // above.
                        e.Cancel = true;
                        Visibility = Visibility.Hidden;
                        if (!_isTrayShown)
                        {
                            ShowTrayIcon();
                        }
                        #endregion
                    }
                    else
                    {
                        // The close goes ahead; the tray icon is removed first because
                        // MainWindow_Closed then exits the process.
                        if (_isTrayShown)
                        {
                            _notifyIcon.Visible = false;
                            _notifyIcon.Dispose();
                        }
                    }
                }

            }
            catch (Exception ex) { MyLog.Log.Print.Error("关闭窗口时发生错误", ex); }
            finally
            {
                _isClosing = false;
            }
        }
        #endregion
        #region 业务
        /// <summary>
        /// 显示模块
        /// </summary>
        /// <param name="xControl"></param>
        private void ShowModule(FrameworkElement xControl)
        {
            try
            {
                // Collapses the previous module, adds the new one only if it is not already a
                // child, then makes it visible, so at most one module shown this way is visible.
                InvokeHelper.InvokeOnCheck(this, () =>
                {
                    if (_currentModule != null) { _currentModule.Visibility = Visibility.Collapsed; }
                    if (!ModuleContainer.Children.Contains(xControl)) { ModuleContainer.Children.Add(xControl); }
                    _currentModule = xControl;
                    _currentModule.Visibility = Visibility.Visible;
                });
            }
            catch (Exception ex) { MyLog.Log.Print.Error(ex); }
        }
        #endregion
        #region 系统默认菜单
        /// <summary>
        /// Clearing both flags sends MainWindow_Closing down its last branch, so Close is not
        /// cancelled.
        /// </summary>
        void Button_Exit_Click(object xControl, RoutedEventArgs e)
        {
            ProductConfig.AppSetting.TipsValue = false;
            ProductConfig.AppSetting.MinimizeValue = false;
            this.Close();
        }
        /// <summary>
        /// Logs out by turning off auto login in the saved settings, starting a new copy of this
        /// executable, and then closing this instance the same way as exit.
        /// </summary>
        void Button_Change_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AppSetting appSetting;
                #region 注销
                {
                    appSetting = LoginSettingManager.LoadAppSetting();
                    if (appSetting != null)
                    {
                        appSetting.IsAutoLogin = false;
                        LoginSettingManager.SaveAppSetting(appSetting);
                    }
                }
                #endregion
                #region 注销
                {
                    ProductConfig.AppSetting.TipsValue = false;
                    ProductConfig.AppSetting.MinimizeValue = false;
                    // The new process is started before this one closes.
                    Process.Start(System.Windows.Forms.Application.ExecutablePath);
                }
                #endregion
                this.Close();
            }
            catch (Exception ex) { MyLog.Log.Print.Error("注销错误", ex); }
        }
        #endregion
        #region 任务栏显示功能
        /// <summary>
        /// Builds the tray menu only; ShowTrayIcon attaches it when it first creates the icon. A
        /// later call replaces the static menu but not one that is already attached.
        /// </summary>
        void CreateTrayMenu()
        {
            #region 右键菜单
            _trayMenu = new System.Windows.Forms.ContextMenuStrip();
            {
                var xControl = new System.Windows.Forms.ToolStripMenuItem();
                xControl.Text = "设置选项(&O)";
                _trayMenu.Items.Add(xControl);
                xControl.Click += MenuOption_Click;
            }
            _trayMenu.Items.Add(new System.Windows.Forms.ToolStripSeparator());
            {
                var xControl = new System.Windows.Forms.ToolStripMenuItem();
                xControl.Text = "注销(&Z)";
                _trayMenu.Items.Add(xControl);
                xControl.Click += MenuLogout_Click;
            }
            {
                var xControl = new System.Windows.Forms.ToolStripMenuItem();
                xControl.Text = "退出(&E)";
                // The exit item's image is read from the Resources/icon.ico resource stream.
                var resourceInfo = System.Windows.Application.GetResourceStream(new Uri("Resources/icon.ico", UriKind.Relative));
                xControl.Image = System.Drawing.Image.FromStream(resourceInfo.Stream);
                xControl.Click += MenuExit_Click;
                _trayMenu.Items.Add(xControl);
            }
            #endregion
        }

        /// <summary>
        /// Opens the options window modally, centered on Application.Current.MainWindow.
        /// </summary>
        void MenuOption_Click(object sender, EventArgs e)
        {
            var optionWindow = new Pro.ReportQH360Client.ProSystem.OptionWindow();
            optionWindow.Owner = System.Windows.Application.Current.MainWindow;
            optionWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            optionWindow.ShowDialog();
        }
        /// <summary>
        /// Tray logout reuses Button_Change_Click, so it restarts the executable exactly as the
        /// system menu does.
        /// </summary>
        void MenuLogout_Click(object sender, EventArgs e)
        {
            Button_Change_Click(sender, null);
        }
        /// <summary>
        /// Tray exit bypasses Closing and Closed: it hides the icon and ends the process with exit
        /// code 0.
        /// </summary>
        void MenuExit_Click(object sender, EventArgs e)
        {
            try
            {
                _notifyIcon.Visible = false;
                int exitCode = 0;
                Environment.Exit(exitCode);
            }
            catch (Exception ex) { MyLog.Log.Print.Error("退出软件时发生错误", ex); }
        }
        /// <summary>
        /// Creates the icon once, using the executable's own icon and a 1000 ms balloon tip, and
        /// binds the click handler and menu; later calls only make it visible again.
        /// </summary>
        private void ShowTrayIcon()
        {
            try
            {
                if (_notifyIcon == null)
                {
                    _notifyIcon = new System.Windows.Forms.NotifyIcon();
                    _notifyIcon.BalloonTipText = this.Title + ",系统已经最小化到托盘，点击托盘一次，恢复程序工作！ ";
                    _notifyIcon.Text = this.Title;
                    _notifyIcon.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
                    _notifyIcon.Visible = true;
                    _notifyIcon.ShowBalloonTip(1000);
                    //绑定托盘事件
                    _notifyIcon.MouseClick += NotifyIcon_MouseClick;
                    _notifyIcon.ContextMenuStrip = _trayMenu;
                }
                _notifyIcon.Visible = true;
                _isTrayShown = true;
            }
            catch (Exception ex) { MyLog.Log.Print.Error("任务栏托盘设置错误", ex); }
        }
        void NotifyIcon_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the left button toggles the window; the context menu comes from the
            // ContextMenuStrip set in ShowTrayIcon.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // When minimized, the window is restored to Normal, put back on the taskbar, shown
                // and focused; in any other state it is minimized and taken off the taskbar.
                if (this.WindowState == System.Windows.WindowState.Minimized)
                {
                    ShowInTaskbar = true;
                    this.WindowState = System.Windows.WindowState.Normal;
                    this.ShowActivated = true;
                    this.Show();
                    this.Focus();
                }
                else
                {
                    this.WindowState = System.Windows.WindowState.Minimized;
                    ShowInTaskbar = false;
                }
            }
        }
        #endregion
        /// <summary>
        /// Runs on a System.Threading.Timer callback thread; it reloads permissions, then user
        /// info.
        /// </summary>
        void CheckUserInfo(object state)
        {
            try
            {
                // 重新加载以便更新客户信息
                UserManager.InitPermissions();
                UserManager.InitUserInfo();

            }
            catch (Exception ex) { MyLog.Log.Print.Error("APIToken定时检查器发生错误", ex); }
            finally
            {
                // Re-armed in finally, even after an error, for one more interval; the next check
                // therefore starts twelve hours after this one ends, so runs never overlap.
                if (_checkTimer != null)
                {
                    _checkTimer.Change(_checkInterval, -1);
                }
            }
        }
        #region 私有
        /// <summary>
        /// Adds the report center collapsed, so the later ShowModule call finds it already in
        /// Children and does not add it twice.
        /// </summary>
        private void CreateReportCenter()
        {
            _reportCenter = new Module.ModuleReportCenter();
            _reportCenter.Visibility = Visibility.Collapsed;
            this.ModuleContainer.Children.Add(_reportCenter);
        }

        /// <summary>
        /// Label text depends on role. A Client with mobile 123 gets "[客户] [123]". An Agent or
        /// Admin gets "[总代理/商务] [123][AgName]", because the format puts argument 2 first. Other
        /// roles leave the label unchanged.
        /// </summary>
        private void InitUserView()
        {
            if (UserManager.CurrrentUser != null)
            {
                if (UserManager.CurrrentUser.User != null)
                {
                    switch ((int)(UserManager.CurrrentUser.User.Role))
                    {
                        case (int)UserRole.Normal:
                            Label_UserName.Content = UserManager.CurrrentUser.UName;
                            break;
                        case (int)UserRole.Client:
                            Label_UserName.Content = string.Format("[客户] [{0}]", UserManager.CurrrentUser.Mobile);
                            break;
                        case (int)UserRole.Agent:
                        case (int)UserRole.Admin:
                            Label_UserName.Content = string.Format("[{2}] [{0}][{1}]", UserManager.CurrrentUser.Mobile, UserManager.CurrrentUser.User.AgName, "总代理/商务");
                            break;
                    }
                }
                else
                {
                    Label_UserName.Content = UserManager.CurrrentUser.UName;
                }
            }

            // Configuration, services and the tray menu are set up before the window is made
            // visible for the first time.
            InitConfigInfo();
            this.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Shown for the duplicate-user mutex case, centered on the screen with one OK button.
        /// </summary>
        void ShowErrorDialog()
        {
            MessageWindow messageWindow = new MessageWindow();
            messageWindow.Desc = "程序运行中，请勿重复打开。如果持续提示，请联系客服。";
            messageWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            messageWindow.Title = "多实例提示";
            messageWindow.ButtonType = MessageBoxButton.OK;
            messageWindow.ShowDialog();
        }

        void ShowPermissionDenied()
        {
            MessageDialog.Show("程序已在其他地方打开，请知悉！");
        }

        /// <summary>
        /// Used only when session setup throws out of OnLoginLoaded.
        /// </summary>
        void ShowLoadFailed()
        {
            MessageDialog.Show("程序已发生错误，请重新打开！");
        }
        #endregion
    }
}
