/*
 * Hosts the client's main WPF window. The constructor runs a login flow chosen by
 * ProductConfig.LogonWayType. On success, GuestLoginedCallback sets up the user session, takes a
 * per-user named mutex, builds the first modules and calls InitWindow, which wires the navigation
 * buttons, API callbacks, tray menu and a 12-hour permission-refresh timer before the window is
 * made visible. Navigation handlers create module controls lazily, and ShowModuleControl keeps at
 * most one of them visible in ModuleContainer. Two settings flags steer closing between a prompt,
 * hiding to a tray icon, or ending the process with Environment.Exit; JwWindowMain_Closed and
 * Button_Change_Click clear both flags so their Close goes straight to exit.
 */
using Editor.Application.Manager;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Jw.Common;
using Jw.Control;
using Privonex.AdSDK;
using Privonex.Login.Manager;
using Privonex.Login.Model;
using Privonex.Login.Windows;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels;
using Privonex.MainSDK.V2.MyModels.Acc;
using Privonex.MainSDK.V2.MyModels.DetailPermission;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model;
using log4net;
using LogManager = log4net.LogManager;
using Pro.EditorQH360Enterprise.Common;
using Pro.EditorQH360Enterprise.Config;
using Pro.EditorQH360Enterprise.Manager;
using Pro.EditorQH360Enterprise.Module;
using Pro.EditorQH360Enterprise.ProSystem;
using Pro.EditorQH360Enterprise.Update;
using Pro.ExControls.Windows;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using WpfAnimatedGif;
using Application = System.Windows.Application;
using ContextMenuStrip = System.Windows.Forms.ContextMenuStrip;
using EProduct = Privonex.MainSDK.V2.MyEnums.EProduct;

namespace Pro.EditorQH360Enterprise
{
    public partial class MainWindow : JwWindowMain
    {
        /// <summary>
        /// Named mutex taken in GuestLoginedCallback with initial ownership. Holding it in a field
        /// keeps it referenced for the window's lifetime, so a second instance logging in the same
        /// user sees the name as already existing.
        /// </summary>
        private Mutex Mutex_Main;

        private Result<object> SerialNumberr = new Result<object>();

        /// <summary>
        /// One-shot timer created in InitWindow. GetPermissions_TimerCallback re-arms it after each
        /// run, so two refreshes never run at the same time.
        /// </summary>
        private System.Threading.Timer _timer_Permissions;
        /// <summary>
        /// Refresh delay in milliseconds: 12 × 60 × 60 × 1000 = 43,200,000, which is 12 hours.
        /// </summary>
        private int _Time_Permissions = 12 * 60 * 60 * 1000;



        /// <summary>
        /// 是否正在关闭
        /// </summary>
        private bool _IsClose;

        /// <summary>
        /// Each module field is created on first use and kept afterwards: editor and account in
        /// GuestLoginedCallback, the rest in their button handlers. Switching modules therefore
        /// only changes visibility and preserves each module's state.
        /// </summary>
        private ModuleAccount Module_AccountControl;

        private ModuleEditor Module_EditorControl;

        private ModuleBidding Module_BiddingControl;

        private ModuleReportCenter Module_ReportCenterControl;

        private ModulePrograms Module_ProgramsControl;

        private ModuleAppStore Module_AppStoreControl;

        /// <summary>
        /// 系统托盘
        /// </summary>
        private System.Windows.Forms.NotifyIcon _NotifyIcon;

        /// <summary>
        /// 已经托盘
        /// </summary>
        private bool _IsNotify;

        public MainWindow()
        {
            SerialNumberr = new Result<object>();
            _Time_Permissions = 12 * 60 * 60 * 1000;
            try
            {
                // SoftInit runs before InitializeComponent, so whatever it prepares exists before
                // the XAML controls are built.
                InitializationManager.SoftInit();
                InitializeComponent();
                // Registering this window with MianManager before any login dialog opens lets code
                // going through MianManager reach it while those dialogs run.
                MianManager.Main = this;
                StateChanged += MainWindow_StateChanged;
                // RefreshVIP raised elsewhere re-runs OnLogonCallback, so VIP badge changes reach
                // this window.
                MianManager.RefreshVIP += OnLogonCallback;
                WindowState = System.Windows.WindowState.Maximized;


                // The window is maximized but hidden; only GuestLoginedCallback makes it visible,
                // after InitWindow has run.
                Visibility = Visibility.Hidden;

                // Closing holds the prompt / tray / exit decision; Activated re-shows the window
                // from the tray unless a close is in progress.
                Closing += MainWindow_Closing;
                Closed += MainWindow_Closed;
                Loaded += MainWindow_Loaded;
                Activated += MainWindow_Activated;

                Label_VersionCompare.MouseDown += PermissionCompare_MouseDown;

                // Each branch either completes a login or calls JwWindowMain_Closed and returns,
                // which skips the common setup after the switch.
                switch (ProductConfig.LogonWayType)
                {
                    case ELogonWayType.Unified:
                        {
                            // For this product type the manager login dialog is the whole session:
                            // once it returns, the main window is closed whatever the dialog's
                            // outcome, so the main window is never shown.
                            if (ProductConfig.ExecProductType == EProduct.SearchEngineBrowsersQH360)
                            {
                                PlatManagerLoginWindow window = new PlatManagerLoginWindow(new PlatManagerLoginWindowData()
                                {
                                    Product = ProductConfig.ExecProductType,
                                });
                                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                window.ShowDialog();

                                JwWindowMain_Closed(null, null);
                                return;
                            }
                            // With no saved users a guest login dialog is shown; otherwise the
                            // regular login dialog with its option menu. Both receive
                            // GuestLoginedCallback as the login callback, and that callback builds
                            // the modules and shows this window.
                            List<UserSetting> users = LoginSettingManager.LoadUserSetting();
                            if (users == null || users.Count < 1)
                            {
                                GuestSetting guest = LoginSettingManager.LoadGuestSetting();
                                GuestLoginWindow window = new GuestLoginWindow(new GuestLoginWindowData()
                                {
                                    Product = ProductConfig.ExecProductType,
                                    LoginedCallback = GuestLoginedCallback,
                                    SoftUpdateCallback = SoftUpdate,
                                    Guest = guest,
                                }
                                );
                                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                window.ShowDialog();
                                // ReturnResult false ends the program through the flag-clearing
                                // close path, so no prompt or tray icon appears.
                                if (!window.ReturnResult)
                                {
                                    JwWindowMain_Closed(null, null);
                                    return;
                                }
                            }
                            else
                            {
                                LoginWindow window_manager = new LoginWindow(new LoginWindowData()
                                {
                                    Product = ProductConfig.ExecProductType,
                                    LoginedCallback = GuestLoginedCallback,
                                    SoftUpdateCallback = SoftUpdate
                                });
                                window_manager.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                LoginMenu loginMenu = new LoginMenu(window_manager);
                                window_manager.SetOptionMenu(loginMenu);
                                window_manager.ShowDialog();
                                if (!window_manager.ReturnResult)
                                {
                                    JwWindowMain_Closed(null, null);
                                    return;
                                }
                            }
                        }
                        break;
                    case ELogonWayType.PlatAccount:
                        {
                            // Title is the product name followed by the platform session title.
                            this.Title = ProductConfig.ProductName + ProductConfig.PlatResSession.Title;
                            // The dialog's loaded callback runs PlatWayUserInit and maps its bool
                            // to a Success or Fatal status, passing the dialog's user info through
                            // unchanged as the body.
                            PlatLoginWindow window = new PlatLoginWindow(new PlatLoginWindowData()
                            {
                                Product = ProductConfig.ExecProductType,
                                LoadedCallback = u => new Privonex.MainSDK.Result<Privonex.MainSDK.Models.ResGetInfo> { Status = PlatWayUserInit() ? Privonex.MainSDK.EResutStatus.Success : Privonex.MainSDK.EResutStatus.Fatal, Body = u },
                                SoftUpdateCallback = SoftUpdate,
                            });
                            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                            window.ShowDialog();
                            if (!window.ReturnResult)
                            {
                                JwWindowMain_Closed(null, null);
                                return;
                            }
                        }
                        break;
                    case ELogonWayType.Script:
                        // Script logins have no dialog. The update check runs on a thread-pool
                        // thread so it does not delay PlatWayUserInit, which runs at once on this
                        // thread for the user already in UserManager.CurrrentUser.
                        ThreadPool.QueueUserWorkItem((a) =>
                        {
                            SoftUpdate();
                        });

                        if (!PlatWayUserInit())
                        {
                            JwWindowMain_Closed(null, null);
                            return;
                        }
                        break;
                    // Any other logon way skips login and falls through to the common setup,
                    // leaving the window hidden.
                    default:
                        break;
                }
                MianManager.ShowRightADCheck();

                // The system menu's exit button goes through JwWindowMain_Closed, so it exits
                // without the closing prompt or tray minimizing.
                SystemMenu_Set.Button_Exit.Click += JwWindowMain_Closed;
                SystemMenu_Set.Button_Change.Click += Button_Change_Click;
                // Popup preloading runs on a background thread, so it neither blocks the
                // constructor nor keeps the process alive at exit.
                new Thread(initPopupBox) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
            }

        }
        /// <summary>
        /// Forwards every window state change to the bidding keyword manager.
        /// </summary>
        private void MainWindow_StateChanged(object sender, EventArgs e)
        {
            Pro.BidQH360.Client.BidKeyword.SetMainManager.WindowStateChange(this.WindowState);
        }
        /// <summary>
        /// 预加载竞价系统
        /// </summary>
        private static void initPopupBox()
        {
            // Runs on the background thread started at the end of the constructor.
            PopupManager.PopupBox();
        }
        /// <summary>
        /// 初始化页面
        /// </summary>
        private void InitWindow()
        {
            // Called from GuestLoginedCallback on the UI thread after the editor and account
            // modules exist. It finishes user setup and wires everything that depends on a
            // logged-in user.
            try
            {

                InitializationManager.UserInit();
                // AfterLoginRefresh is assigned rather than added to, so LoginName_Setting
                // replaces any earlier handler.
                MianManager.AfterLoginRefresh = LoginName_Setting;
                Version version = InitializationManager.GetVersion();
                string main_versionvalue = string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
                this.Label_Version.Content = main_versionvalue;
                // The key checked here is the same ExecProductType key that the lookup below uses,
                // so a missing key leaves the version name unset.
                if (UserManager.CurrrentPermission.ContainsKey(ProductConfig.ExecProductType))
                {
                    this.Label_VersionName.Content = UserManager.CurrrentPermission[ProductConfig.ExecProductType].PerName;
                }

                // The result event is subscribed with +=, while AccountGetInfoCallback is assigned
                // and so holds only AccountGetInfo.
                APIConfig.APIResultEvent += ApiConfig_APIResultEvent;
                APIConfig.AccountGetInfoCallback = AccountGetInfo;

                // These are Checked handlers, so they fire when a button becomes checked. Each
                // handler sets IsChecked to true itself, which raises no second event when the
                // button is already checked.
                this.Button_Editor.Checked += Button_Editor_Checked;
                this.Button_ReportCenter.Checked += Button_ReportCenter_Checked;
                this.Button_Account.Checked += Button_Account_Click;
                this.Button_Bidding.Checked += Button_Bidding_Click;
                this.Button_Programs.Checked += Button_Programs_Checked;
                this.Button_AppStore.Checked += Button_AppStore_Checked;
                ToggleButton_UserName.Checked += ToggleButton_UserName_Checked;
                // Account switching from the identity control goes to MianManager.SwitchUser; name
                // refresh, toggle enabling and VIP refresh come back to this window.
                ChangeIdentity_Control.RefreshAccount += MianManager.SwitchUser;
                ChangeIdentity_Control.SetLoginName += LoginName_Setting;
                ChangeIdentity_Control.IsSwitchIdentity += This_IsSwitchIdentity;
                ChangeIdentity_Control.RefreshVIP += OnLogonCallback;
                // Builds the static tray menu that NotifyClient attaches when it creates the tray
                // icon.
                initQuite();
                // The null check keeps a single timer even if InitWindow runs again. The first due
                // time is 12 hours away and the period is infinite.
                if (_timer_Permissions == null)
                {
                    _timer_Permissions = new System.Threading.Timer(GetPermissions_TimerCallback, null, _Time_Permissions, Timeout.Infinite);
                }

                // For this product type the bidding, report center and programs buttons are
                // hidden, along with the hot-word badge.
                if (ProductConfig.ExecProductType == EProduct.SearchEngineBrowsersQH360)
                {
                    Button_Bidding.Visibility = Visibility.Collapsed;
                    Button_ReportCenter.Visibility = Visibility.Collapsed;
                    Button_Programs.Visibility = Visibility.Collapsed;
                    Image_Hot.Visibility = Visibility.Collapsed;
                }
                // Sets the VIP badge once now; later updates arrive through the RefreshVIP events.
                OnLogonCallback();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
            }
        }

        /// <summary>
        /// Shows or hides the animated VIP badge from the edit permission. The permission's Details
        /// are deserialized into PermissionQH360Edit. A missing entry, a null result or IsVIP of 0
        /// hides the badge; any other IsVIP value shows it. UI changes go through InvokeOnCheck
        /// because the RefreshVIP events that call this come from other components.
        /// </summary>
        private void OnLogonCallback()
        {
            try
            {
                PermissionQH360Edit Permission = null;
                if (UserManager.CurrrentPermission.ContainsKey(ProductConfig.EditType))
                {
                    Permission = UserManager.CurrrentPermission[ProductConfig.EditType].Details.Deserialize<PermissionQH360Edit>();
                }
                if (Permission == null || Permission.IsVIP == 0)
                {
                    InvokeHelper.InvokeOnCheck(this, () =>
                    {
                        ImageVIP.Visibility = Visibility.Collapsed;
                    }, DispatcherPriority.Normal);
                }
                else
                {
                    InvokeHelper.InvokeOnCheck(this, () =>
                    {
                        ImageVIP.Visibility = Visibility.Visible;
                        // The animated source is cleared before a freshly loaded BitmapImage is
                        // set, so each call replaces the animation rather than layering on the
                        // previous one.
                        WpfAnimatedGif.ImageBehavior.SetAnimatedSource(ImageVIP, null);
                        var image = new BitmapImage();
                        image.BeginInit();
                        // The pack URI loads the GIF from the application's own resources, not
                        // from disk.
                        image.UriSource = new Uri(@"pack://application:,,,/Res/Image/VIP.gif", UriKind.Absolute);
                        image.EndInit();
                        ImageVIP.Source = image;
                        WpfAnimatedGif.ImageBehavior.SetAnimatedSource(ImageVIP, image);
                    }, DispatcherPriority.Normal);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(LogRemark.Login, ex);
            }
        }

        /// <summary>
        /// Registered in InitWindow as APIConfig.AccountGetInfoCallback. Copies each field of the
        /// account-info response one to one into AccInfoDJ_Full and hands it to AccService. A
        /// failure is logged under the API remark and that response is dropped.
        /// </summary>
        private void AccountGetInfo(accountGetInfoRsp apiobj)
        {
            try
            {
                AccInfoDJ_Full acc = new AccInfoDJ_Full()
                {
                    a = apiobj.agency,
                    ad = apiobj.allowDomain,
                    amd = apiobj.allowMobileDomain,
                    ba = apiobj.balance,
                    bu = apiobj.budget,
                    c = apiobj.category,
                    cn = apiobj.companyName,
                    e = apiobj.email,
                    i1 = apiobj.industry1,
                    i2 = apiobj.industry2,
                    mbu = apiobj.mvBudget,
                    r = apiobj.resources,
                    s = apiobj.status,
                    uid = apiobj.uid,
                    un = apiobj.userName
                };
                AccService service = new AccService();
                service.SetInfoDianjing(acc);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(LogRemark.Api, ex);
            }
        }

        /// <summary>
        /// 账户改变
        /// </summary>
        /// <param name="apiobj"></param>
        private void ApiConfig_APIResultEvent(APIResultBase apiobj)
        {
            // Only results carrying an auth header are examined. Every result code other than the
            // three checked below is ignored.
            try
            {
                if (apiobj != null && apiobj.authheader != null)
                {
                    //掉线
                    if (apiobj.resultCode == 80101 || apiobj.resultCode == 80102)
                    {
                        long id = apiobj.authheader.accountID.ToLong(0);
                        LoginManager.SetLoginStatus(id, false);
                        // The account is matched by Aid. An id matching no cached account changes
                        // nothing beyond the LoginManager call above.
                        if (UserManager.UserAccounts != null)
                        {
                            var item = UserManager.UserAccounts.Find(c => c.Aid == id);
                            if (item != null)
                            {
                                item.QH360Data.OnlineStatus = (int)EOnlineStatus.Offline;
                                if (MianManager.AccountModule != null)
                                {
                                    MianManager.AccountModule.SetOnlineStatus(item.Aid, EOnlineStatus.Offline);
                                }
                            }
                        }
                    }
                    //重新登录
                    if (apiobj.resultCode == 90401)
                    {
                        long id = apiobj.authheader.accountID.ToLong(0);
                        if (UserManager.UserAccounts != null)
                        {
                            var item = UserManager.UserAccounts.Find(c => c.Aid == id);
                            if (item != null)
                            {
                                item.QH360Data.OnlineStatus = (int)EOnlineStatus.LoginError;
                                if (MianManager.AccountModule != null)
                                {
                                    MianManager.AccountModule.SetOnlineStatus(item.Aid, EOnlineStatus.LoginError);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
            }
        }

        /// <summary>
        /// 访客用户登录回调
        /// </summary>
        /// <param name="userCache"></param>
        /// <returns></returns>
        private Result<MUserCache> GuestLoginedCallback(MUserCache userCache)
        {
            // The result starts as Err_ServiceError with no header, so every early return below
            // reports failure. Only reaching the end of the try sets Success.
            Result<MUserCache> result = new Result<MUserCache>()
            {
                status = ResutStatus.Err_ServiceError
            };
            try
            {
                // Post-login setup runs in this order: per-user data key, current user and
                // platform session, user initialization, single-instance check, first modules,
                // InitWindow, then the optional editor hooks. It serves as the login dialogs'
                // callback and is also run by PlatWayUserInit.
                long uid = userCache.Uid;
                //本地日志目录
                Editor.Domain.Common.DBKey.UserIndex = uid.ToString();
                UserManager.CurrrentUser = userCache;
                var apiSession = ApiConfigSet.GetSession();
                // The platform session is rebuilt from the API session's token and session id plus
                // this user's Uid, replacing whatever PlatResSession held before.
                ProductConfig.PlatResSession = new ResSessionDescript()
                {
                    Accesstoken = apiSession.Accesstoken,
                    SessionID = apiSession.SessionID,
                    UserId = userCache.Uid,
                    Title = ""
                };
                // If user initialization does not report Success, the default failure result is
                // returned and no modules are built.
                var userIni = UserManager.ToInitialization();
                ResutStatus resultInit = userIni.status;
                if (resultInit != ResutStatus.Success)
                {
                    return result;
                }
                bool createdNew = false;
                // The mutex name combines the product code with the user's UMid, so one user holds
                // one running instance of this product while different users can run side by side.
                // createdNew is false when the name already exists; the login is then refused with
                // a message and an error header.
                Mutex_Main = new Mutex(true, ProductConfig.ProductMutexCode + "用户唯一标示" + userCache.UMid, out createdNew);
                if (!createdNew)
                {
                    // The message window is shown through a blocking Invoke on the application
                    // dispatcher, so the callback waits until it is dismissed.
                    Application.Current.Dispatcher.Invoke(() => { new MessageWindow() { Desc = "请重启试试", WindowStartupLocation = WindowStartupLocation.CenterScreen, Title = "您的账户已在其它应用端登录", ButtonType = MessageBoxButton.OK }.ShowDialog(); });
                    return new Result<MUserCache>()
                    {
                        status = ResutStatus.Err_ServiceError,
                        head = new ResultHeader()
                        {
                            s = (int)ResutStatus.Err_ServiceError,
                            des = "您的账户已在其它应用端登录"
                        }
                    };
                }

                // Editor and account modules are created collapsed and added up front. The editor
                // is chosen when the user has at least one account, otherwise the account module.
                // IsChecked is set before InitWindow subscribes the Checked handlers, hence the
                // explicit ShowModuleControl calls.
                InvokeHelper.InvokeOnCheck(this, () =>
                {
                    //编辑器默认打开
                    Module_EditorControl = new ModuleEditor();
                    Module_EditorControl.Visibility = Visibility.Collapsed;
                    //模块列表
                    ModuleContainer.Children.Add(Module_EditorControl);
                    Module_AccountControl = new ModuleAccount();
                    Module_AccountControl.Visibility = Visibility.Collapsed;
                    ModuleContainer.Children.Add(Module_AccountControl);
                    if (UserManager.UserAccounts != null && UserManager.UserAccounts.Count > 0)
                    {
                        Button_Editor.IsChecked = true;
                        ShowModuleControl(Module_EditorControl);
                    }
                    else
                    {
                        Button_Account.IsChecked = true;
                        ShowModuleControl(Module_AccountControl);
                    }
                }, DispatcherPriority.Normal);
                LoginName_Setting();

                // InitWindow and making the window visible share one dispatcher call, so the
                // window appears only once its handlers and timer are set up.
                InvokeHelper.InvokeOnCheck(this, () =>
                {
                    InitWindow();
                    Visibility = Visibility.Visible;
                }, DispatcherPriority.Normal);
                // Both editor hooks are optional delegates and are skipped when unset.
                MianManager.F_Editor_Availability?.Invoke();
                MianManager.F_Editor_InitScope?.Invoke();
                result.status = ResutStatus.Success;
                result.body = userCache;
            }
            catch (Exception ex)
            {
                // Any exception replaces the result with a failure whose header carries a
                // client-startup error text for the caller.
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
                result = new Result<MUserCache>()
                {
                    status = ResutStatus.Err_ServiceError,
                    head = new ResultHeader()
                    {
                        s = (int)ResutStatus.Err_ServiceError,
                        des = "客户端启动异常"
                    },
                };
            }
            return result;
        }

        /// <summary>
        /// 中级用户登录回调
        /// </summary>
        /// <returns></returns>
        private bool PlatWayUserInit()
        {
            // Runs GuestLoginedCallback for the user already held in UserManager.CurrrentUser and
            // turns its result into a bool. A failed status shows PopupManager's
            // ShowTipsMsgForPastInvalidation tip; an exception shows the login-failed message.
            // Both run on the application dispatcher.
            try
            {
                Result<MUserCache> uget = GuestLoginedCallback(UserManager.CurrrentUser);
                if (uget.status != ResutStatus.Success)
                {
                    Application.Current.Dispatcher.Invoke(PopupManager.ShowTipsMsgForPastInvalidation, DispatcherPriority.Normal);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
                Application.Current.Dispatcher.Invoke(PopupManager.ShowLoginFailedMsg, DispatcherPriority.Normal);
                return false;
            }
        }

        /// <summary>
        /// Starts the update manager and returns true when StartUpdate returns without throwing;
        /// true does not say whether an update was found. Passed to the login dialogs as their
        /// update callback and queued on the thread pool in the script flow.
        /// </summary>
        private bool SoftUpdate()
        {
            try
            {
                //软件更新
                global::Pro.EditorQH360Enterprise.Update.UpdateManager.StartUpdate();
                return true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(LogRemark.VersionUpdate, ex);
                return false;
            }
        }

        /// <summary>
        /// 切换身份列表
        /// </summary>
        private void ToggleButton_UserName_Checked(object sender, RoutedEventArgs e)
        {
            // With no mobile number the guest binding flow starts. Otherwise the identity list is
            // filled with every identity of the current user except the active one, matched by
            // Uid.
            try
            {
                if (string.IsNullOrEmpty(UserManager.CurrrentUser.Mobile))
                {
                    MianManager.BindingGuest();
                }
                else
                {
                    List<MUserCacheItem> users = UserManager.CurrrentUser.Users.FindAll(c => c.Uid != UserManager.CurrrentUser.Uid);
                    ChangeIdentity_Control.DataSource(users, ToggleButton_UserName);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
            }
        }

        /// <summary>
        /// Puts the window back in the taskbar and shows it if hidden, for example after hiding to
        /// the tray. Skipped while Closing runs, because activation caused by the closing prompt
        /// would otherwise re-show a window being hidden.
        /// </summary>
        private void MainWindow_Activated(object sender, EventArgs e)
        {
            try
            {
                if (_IsClose)
                {
                    return;
                }
                ShowInTaskbar = true;
                if (!IsVisible)
                {
                    Show();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
            }
        }

        /// <summary>
        /// Puts the mobile number in parentheses on the user name label and sets the identity
        /// toggle text by role. Super shows the mobile number, Admin a fixed admin label, and
        /// Agency or Desk the agency name in parentheses. Other roles leave the toggle text
        /// unchanged. A user without a mobile number gets an empty toggle text and an unchanged
        /// label.
        /// </summary>
        private void LoginName_Setting()
        {
            try
            {
                InvokeHelper.InvokeOnCheck(this, () =>
                {
                    //登录名
                    if (UserManager.CurrrentUser != null && UserManager.CurrrentUser != null && !string.IsNullOrEmpty(UserManager.CurrrentUser.Mobile))
                    {
                        Label_UserName.Content = string.Format("({0})", UserManager.CurrrentUser.Mobile);
                    }
                    if (UserManager.CurrrentUser != null)
                    {
                        if (UserManager.CurrrentUser != null)
                        {
                            if (!string.IsNullOrEmpty(UserManager.CurrrentUser.Mobile))
                            {
                                switch ((UserRole)UserManager.CurrrentUser.Role)
                                {
                                    case UserRole.Super:
                                        ToggleButton_UserName.Content = UserManager.CurrrentUser.Mobile;
                                        break;
                                    case UserRole.Admin:
                                        ToggleButton_UserName.Content = "管理员";
                                        break;
                                    case UserRole.Agency:
                                    case UserRole.Desk:
                                        ToggleButton_UserName.Content = string.Format("({0})", UserManager.CurrrentUser.AgName);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                ToggleButton_UserName.Content = "";
                            }
                        }
                        else
                        {
                            ToggleButton_UserName.Content = UserManager.CurrrentUser.Mobile;
                        }
                    }
                }, DispatcherPriority.Normal);

            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
            }
        }

        /// <summary>
        /// 当前显示的模块
        /// </summary>
        private FrameworkElement CurrentModule;


        /// <summary>
        /// 显示模块
        /// </summary>
        /// <param name="control"></param>
        private void ShowModuleControl(FrameworkElement control)
        {
            // Collapses the module shown so far, adds the new one to ModuleContainer if it is not
            // already a child, and makes it the visible CurrentModule. Modules are never removed:
            // going from editor to account collapses the editor and shows the account module, and
            // returning only flips visibility back.
            Action action = new Action(() =>
            {
                if (CurrentModule != null)
                {
                    CurrentModule.Visibility = Visibility.Collapsed;
                }
                if (!ModuleContainer.Children.Contains(control))
                {
                    ModuleContainer.Children.Add(control);
                }
                CurrentModule = control;
                CurrentModule.Visibility = Visibility.Visible;
            });
            try
            {
                InvokeHelper.InvokeOnCheck(this, action, DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
            }
        }

        /// <summary>
        /// Enables or disables the identity toggle when the identity control raises
        /// IsSwitchIdentity, applied on the window's dispatcher.
        /// </summary>
        private void This_IsSwitchIdentity(bool value)
        {
            Action action = new Action(() =>
            {
                ToggleButton_UserName.IsEnabled = value;
            });
            try
            {
                this.Invoke(action, DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
            }
        }

        /// <summary>
        /// 账户管理模块
        /// </summary>
        public void Button_Account_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // An existing account control reloads its account list every time this module is
                // entered.
                if (Module_AccountControl != null && Module_AccountControl.mAccountControl != null)
                {
                    this.Module_AccountControl.mAccountControl.RefreshAccount();
                }
                // Created here only when GuestLoginedCallback has not already made it.
                if (Module_AccountControl == null)
                {
                    Module_AccountControl = new ModuleAccount();
                    Module_AccountControl.Visibility = Visibility.Collapsed;
                }
                ShowModuleControl(Module_AccountControl);
                // Setting IsChecked keeps the button in step when this public method is called
                // from outside the button; an already-checked button raises no further Checked
                // event.
                this.Button_Account.IsChecked = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
            }
        }

        private void Button_ReportCenter_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Created on the first visit and reused afterwards, like the other lazily built
                // modules.
                if (Module_ReportCenterControl == null)
                {
                    Module_ReportCenterControl = new ModuleReportCenter();
                    Module_ReportCenterControl.Visibility = Visibility.Collapsed;
                }
                ShowModuleControl(Module_ReportCenterControl);
                this.Button_ReportCenter.IsChecked = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
            }
        }


        /// <summary>
        /// 编辑器菜单
        /// </summary>
        private void Button_Editor_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Module_EditorControl == null)
                {
                    Module_EditorControl = new ModuleEditor();
                    Module_EditorControl.Visibility = Visibility.Collapsed;
                }
                ShowModuleControl(Module_EditorControl);
                this.Button_Editor.IsChecked = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
            }
        }



        #region 竞价菜单


        /// <summary>
        /// 竞价模块
        /// </summary>
        public void Button_Bidding_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Module_BiddingControl == null)
                {
                    Module_BiddingControl = new ModuleBidding();
                    Module_BiddingControl.Visibility = Visibility.Collapsed;
                }
                //竞价的热词
                HotAD_Remove_Bidding();
                ShowModuleControl(Module_BiddingControl);
                // D_Bidding_Ative is called on every entry, after the module has been made
                // visible.
                this.Module_BiddingControl.D_Bidding_Ative();
                this.Button_Bidding.IsChecked = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
            }
        }

        #endregion

        #region 程序菜单

        /// <summary>
        /// 程序菜单
        /// </summary>
        private void Button_Programs_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Module_ProgramsControl == null)
                {
                    Module_ProgramsControl = new ModulePrograms();
                    Module_ProgramsControl.Visibility = Visibility.Collapsed;
                }
                ShowModuleControl(Module_ProgramsControl);
                this.Button_Programs.IsChecked = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
            }
        }

        #endregion

        #region 应用商店菜单

        /// <summary>
        /// 应用商店
        /// </summary>
        private void Button_AppStore_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button's new-feature adorner is hidden on every entry. The tracking click
                // inside the null check is sent only when the module is first created.
                AdornerManager.HideNewAdorner("JJ_DT_TS_AppStoreTurquoise", Button_AppStore);
                if (Module_AppStoreControl == null)
                {
                    EditorTrackingManager.Click(EModuleCodeV2.Editor, 1007000L, "进入应用商店", "", true);
                    Module_AppStoreControl = new ModuleAppStore();
                    Module_AppStoreControl.Visibility = Visibility.Collapsed;
                }
                ShowModuleControl(Module_AppStoreControl);
                this.Button_AppStore.IsChecked = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(LogRemark.AppStorePop, ex);
            }
        }

        #endregion

        #region 窗体事件
        /// <summary>
        /// Runs when the window really closes: shuts down the tray manager, sends the exit tracking
        /// click, and ends the process with exit code 1.
        /// </summary>
        private void MainWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                TrayManager.Exit();
                EditorTrackingManager.Click(EModuleCodeV2.Editor, 3002000L, "", "", true);
                Environment.Exit(1);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
            }
        }

        /// <summary>
        /// Closing depends on two settings. With TipsValue a prompt offers tray or exit. Otherwise
        /// MinimizeValue hides the window to the tray. With both false the process exits at once.
        /// Paths that keep the process alive set args.Cancel; exit paths call Environment.Exit
        /// themselves.
        /// </summary>
        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs args)
        {
            try
            {
                // _IsClose blocks MainWindow_Activated for the duration of this handler and is
                // cleared in finally.
                _IsClose = true;
                if (ProductConfig.AppSetting.TipsValue)
                {
                    // Cancel is set before the prompt, so dismissing it without a choice leaves
                    // the window open.
                    args.Cancel = true;
                    hint_Control = new SystemClosingTip();
                    // Owner is set only when this window is loaded and visible, because WPF
                    // rejects an owner window that has not been shown.
                    if (this != null && this.IsLoaded && this.Visibility == System.Windows.Visibility.Visible)
                    {
                        hint_Control.Owner = this;
                    }
                    hint_Control.ShowDialog();
                    if (hint_Control.DialogResult == true)
                    {
                        // Tray choice: the window is minimized and removed from the taskbar, and
                        // the tray icon is created if none is shown yet.
                        if (hint_Control.noExit.IsChecked == true)
                        {
                            hint_Control.Close();
                            this.WindowState = WindowState.Minimized;
                            this.ShowInTaskbar = false;
                            if (_IsNotify == false)
                            {
                                NotifyClient();
                            }
                        }
                        // Exit choice: the tray icon is hidden and disposed first so it does not
                        // stay in the notification area, then the window is hidden and the process
                        // ends.
                        if (hint_Control.Exit.IsChecked == true)
                        {
                            if (_IsNotify == true)
                            {
                                _NotifyIcon.Visible = false;
                                _NotifyIcon.Dispose();
                            }
                            EditorTrackingManager.Click(EModuleCodeV2.Editor, 3002000L, "", "", true);
                            try
                            {
                                // Hide has its own try so a failure there is logged and
                                // Environment.Exit still runs.
                                this.Hide();
                            }
                            catch (Exception ex)
                            {
                                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
                            }
                            Environment.Exit(1);
                        }
                    }
                }
                else
                {
                    // Without the prompt, MinimizeValue hides the window rather than minimizing
                    // it, and shows the tray icon.
                    if (ProductConfig.AppSetting.MinimizeValue)
                    {
                        args.Cancel = true;
                        this.Visibility = System.Windows.Visibility.Hidden;
                        if (_IsNotify == false)
                        {
                            NotifyClient();
                        }
                    }
                    else
                    {
                        // Both flags false gives the plain exit. JwWindowMain_Closed and
                        // Button_Change_Click take this path.
                        if (_IsNotify == true)
                        {
                            _NotifyIcon.Visible = false;
                            _NotifyIcon.Dispose();
                        }
                        EditorTrackingManager.Click(EModuleCodeV2.Editor, 3002000L, "", "", true);
                        try
                        {
                            this.Hide();
                        }
                        catch (Exception ex)
                        {
                            LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
                        }
                        Environment.Exit(1);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(LogRemark.MainWindowClosingEvent, ex);
            }
            finally
            {
                _IsClose = false;
            }
        }
        /// <summary>
        /// Shows the bidding hot-word badge from its saved setting, only for the two product types
        /// checked here.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (ProductConfig.ExecProductType == EProduct.SearchEngineSmart || ProductConfig.ExecProductType == EProduct.刷客户端)
            {
                HotAD_Load_Bidding();
            }
        }

        /// <summary>
        /// 权限对比
        /// </summary>
        private void PermissionCompare_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The tracking click is sent before the permission comparison is opened, so it is
                // recorded even if opening fails.
                EditorTrackingManager.Click(EModuleCodeV2.Editor, 3003000L, "", "", true);
                OpenFileHelper.OpenPermissionCompare();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(LogRemark.PermissionCompare, ex);
            }
        }

        #endregion

        #region 关闭/最小化到托盘
        /// <summary>
        /// 托盘菜单
        /// </summary>
        private static ContextMenuStrip _ToolStripMenu;

        /// <summary>
        /// 关闭提示
        /// </summary>
        private SystemClosingTip hint_Control;
        /// <summary>
        /// Creates the tray icon once: 1000 ms balloon tip, and left click toggling between a
        /// normal window and a minimized one hidden from the taskbar. Every call makes the icon
        /// visible and sets _IsNotify. It attaches the static menu from initQuite as it stands at
        /// creation time.
        /// </summary>
        private void NotifyClient()
        {
            try
            {
                if (_NotifyIcon == null)
                {
                    _NotifyIcon = new System.Windows.Forms.NotifyIcon();
                    _NotifyIcon.BalloonTipText = Title + "欢迎使用";
                    _NotifyIcon.Text = Title;
                    _NotifyIcon.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
                    _NotifyIcon.Visible = true;
                    _NotifyIcon.ShowBalloonTip(1000);
                    _NotifyIcon.MouseClick += (s, e2) =>
                    {
                        if (e2.Button == System.Windows.Forms.MouseButtons.Left)
                        {
                            if (WindowState == WindowState.Minimized)
                            {
                                ShowInTaskbar = true;
                                WindowState = WindowState.Normal;
                                this.ShowActivated = true;
                                Show();
                                Focus();
                            }
                            else
                            {
                                WindowState = WindowState.Minimized;
                                ShowInTaskbar = false;
                            }
                        }
                    };
                    _NotifyIcon.ContextMenuStrip = _ToolStripMenu;
                }
                _NotifyIcon.Visible = true;
                _IsNotify = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
            }
        }
        /// <summary>
        /// 托盘菜单初始化
        /// </summary>
        private void initQuite()
        {
            // Rebuilds the tray menu on each call: system settings, a separator, switch identity,
            // and an exit item whose icon is read from the Res/Image/Exit.ico resource stream.
            // Replacing the static field leaves an existing tray icon holding the menu it was
            // given.
            _ToolStripMenu = new System.Windows.Forms.ContextMenuStrip();
            System.Windows.Forms.ToolStripMenuItem systemSet = new System.Windows.Forms.ToolStripMenuItem();
            systemSet.Text = "系统设置";
            _ToolStripMenu.Items.Add(systemSet);
            systemSet.Click += SystemSetClick;
            _ToolStripMenu.Items.Add(new System.Windows.Forms.ToolStripSeparator());
            System.Windows.Forms.ToolStripMenuItem switchIdentity = new System.Windows.Forms.ToolStripMenuItem();
            switchIdentity.Text = "切换身份";
            _ToolStripMenu.Items.Add(switchIdentity);

            switchIdentity.Click += SwitchIdentityClick;

            System.Windows.Forms.ToolStripMenuItem Exit = new System.Windows.Forms.ToolStripMenuItem();
            Exit.Text = "退出巨推引擎";
            var streamResourceInfo = Application.GetResourceStream(new Uri("Res/Image/Exit.ico", UriKind.Relative));
            Exit.Image = System.Drawing.Image.FromStream(streamResourceInfo.Stream);
            Exit.Click += ExitClick;
            _ToolStripMenu.Items.Add(Exit);
        }
        /// <summary>
        /// 系统设置
        /// </summary>
        private void SystemSetClick(object sender, EventArgs e)
        {
            // Opens the settings dialog modally, owned by and centered on the application's main
            // window.
            OptionWindow window = new OptionWindow();
            window.Owner = Application.Current.MainWindow;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.ShowDialog();
        }

        /// <summary>
        /// 切换身份
        /// </summary>
        private void SwitchIdentityClick(object sender, EventArgs e)
        {
            // Forwards to Button_Change_Click with null event args; that handler does not read
            // them.
            Button_Change_Click(sender, null);
        }

        /// <summary>
        /// 退出客户端
        /// </summary>
        private void ExitClick(object sender, EventArgs e)
        {
            try
            {
                // Exits from the tray menu without going through Closing. It hides the tray icon,
                // sends the exit tracking click, hides the window and ends the process with exit
                // code 1.
                _NotifyIcon.Visible = false;
                EditorTrackingManager.Click(EModuleCodeV2.Editor, 3002000L, "", "", true);
                try
                {
                    this.Hide();
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
                }
                Environment.Exit(1);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(ex);
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void JwWindowMain_Closed(object sender, RoutedEventArgs e)
        {
            // Clearing both flags before Close sends MainWindow_Closing down its plain-exit
            // branch, so this path never prompts or minimizes to the tray.
            ProductConfig.AppSetting.TipsValue = false;
            ProductConfig.AppSetting.MinimizeValue = false;
            Close();
        }

        /// <summary>
        /// 切换账号（回到登录页面）
        /// </summary>
        private void Button_Change_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Switches accounts by restarting. Auto-login is turned off in the saved settings,
                // both close flags are cleared, and a new instance of this executable is started.
                // Close then ends this instance through the plain-exit branch.
                AppSetting appSetting = LoginSettingManager.LoadAppSetting();
                if (appSetting != null)
                {
                    appSetting.IsAutoLogin = false;
                    LoginSettingManager.SaveAppSetting(appSetting);
                }
                ProductConfig.AppSetting.TipsValue = false;
                ProductConfig.AppSetting.MinimizeValue = false;

                System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath);
                if (appSetting != null)
                {
                    // Runs only when settings were loaded; the stored integer is cast to the HTTP
                    // helper's protocol enum and applied.
                    Pro.Common.HttpRequest.HttpRequestBase.SetSecurityProtocol((Pro.Common.HttpRequest.Enum.ESecurityProtocolType)appSetting.SecurityProtocolType, true);
                }
                Close();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(LogRemark.SwitchAccount, ex);
            }
        }
        #endregion

        /// <summary>
        /// 定时获取账户权限
        /// </summary>
        /// <param name="state"></param>
        private void GetPermissions_TimerCallback(object state)
        {
            try
            {
                // Runs on a thread-pool thread, reloading permissions and then user info. The
                // finally block re-arms the one-shot timer even after a failure, so the next
                // refresh is due 12 hours after this one ends.
                UserManager.InitPermissions();
                UserManager.InitUserInfo();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error("定时获取账户权限", ex);
            }
            finally
            {
                if (_timer_Permissions != null)
                {
                    _timer_Permissions.Change(_Time_Permissions, Timeout.Infinite);
                }
            }
        }

        #region 竞价的热词

        /// <summary>
        /// 热词
        /// </summary>
        private void HotAD_Load_Bidding()
        {
            try
            {
                // The saved flag alone decides whether the badge shows. The visibility change is
                // applied through the application dispatcher.
                bool _IsShow = EditorSettingManager.LoadBiddingHotSetting();
                Application.Current.Dispatcher.Invoke(() =>
                {
                    Image_Hot.Visibility = _IsShow ? Visibility.Visible : Visibility.Collapsed;
                }, DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(LogRemark.BiddingHot, ex);
            }
        }
        private void HotAD_Remove_Bidding()
        {
            try
            {
                // The setting is written only while it is still true, so later bidding visits skip
                // the save; the badge is collapsed either way.
                if (EditorSettingManager.LoadBiddingHotSetting())
                {
                    EditorSettingManager.SaveBiddingHotSetting(false);
                }
                Application.Current.Dispatcher.Invoke(() =>
                {
                    Image_Hot.Visibility = Visibility.Collapsed;
                }, DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LogKeyWord.Exception).Error(LogRemark.BiddingHot, ex);
            }
        }
        #endregion
    }



}
