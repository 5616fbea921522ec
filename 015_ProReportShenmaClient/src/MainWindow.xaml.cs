/*
 * Runs the reporting client's main window. The constructor keeps the window hidden, picks a login
 * flow from the configured logon way and, for platform logon, passes Init to the login window as
 * its loaded callback. Init stores the user, runs the user manager's initialisation and takes a
 * per-account named mutex. It then mounts the report module and, on the dispatcher, fills the user
 * label, loads settings, initialises the ad and message-queue services, builds the tray menu and
 * starts a self re-arming refresh timer. ApiResult updates account status from API results, and
 * the closing handlers choose between asking, hiding to the tray and ending the process.
 */
using Privonex.MainSDK;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2.Common;
using Privonex.MQSDK;
using Privonex.shenmaapi;
using LogHelpers;
using Pro.Common;
using Pro.ExControls.Windows;
using Pro.ReportShenmaClient.Config;
using Pro.ReportShenmaClient.Manager;
using Pro.ReportShenmaClient.Module;
using Pro.ReportShenmaClient.ProSystem;
using Pro.ReportShenmaClient.Update;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace Pro.ReportShenmaClient
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : ProWindow
    {
        /// <summary>
        /// 验证软件启动互斥锁
        /// </summary>
        System.Threading.Mutex RunOneOnlyMutex;
        /// <summary>
        /// 获取团队成员信息入参
        /// </summary>
        Result<object> gtaInput = new Result<object>();
        /// <summary>
        /// 获取账户
        /// </summary>
        Timer _gttm;
        /// <summary>
        /// 计时器计时周期
        /// </summary>
        int GetAccTimeCycle = 720 * 60 * 1000;

        /// <summary>
        /// 是否执行窗口Close事件
        /// </summary>
        bool IsClose = false;
        /// <summary>
        /// 统计窗口
        /// </summary>
        ModuleReportCenter ModuleReporter;
        /// <summary>
        /// 前一显示窗口
        /// </summary>
        FrameworkElement CurrControls;

        /// <summary>
        /// Tray icon, null until CreateNotify first builds it and reused after that; the closing
        /// paths check ExistNotify before hiding and disposing it.
        /// </summary>
        System.Windows.Forms.NotifyIcon mNotifyIcon;
        /// <summary>
        /// 是否存在通知图表 用于隐藏
        /// </summary>
        bool ExistNotify = false;
        /// <summary>
        /// 右键菜单
        /// </summary>
        static System.Windows.Forms.ContextMenuStrip mMenu;
        /// <summary>
        /// 关闭时提示窗口
        /// </summary>
        SystemClosingTip closingtip;
        /// <summary>
        /// 初始化主窗口
        /// </summary>
        public MainWindow()
        {
            // Any exception in the constructor is logged and swallowed, and nothing on this path
            // shows the window.
            try
            {
                InitializeComponent();

                //初始化Manager
                MianManager.Main = this;
                //窗口初始化
                WindowState = WindowState.Maximized;
                // The window starts maximised but hidden. It becomes visible only at the end of
                // Init's dispatcher block, once the user label and settings are in place.
                Visibility = Visibility.Hidden;
                // Closing decides between asking, hiding to the tray or really closing. Closed
                // ends the process. Activated puts the window back in the taskbar when it is
                // brought forward.
                this.Closing += MainWindow_Closing;
                this.Closed += MainWindow_Closed;
                this.Activated += MainWindow_Activated;

                //菜单单击事件
                SystemMenu_Set.Button_Exit.Click += Button_Exit_Click;
                // Both system menu buttons clear the ask and minimise flags before closing, so
                // Closing lets the window close instead of hiding it.
                SystemMenu_Set.Button_Change.Click += Button_Change_Click;
                #region -- SDK封装

                //1.3.15 新增登录方式
                switch (ProductConfig.LogonWayType)
                {
                    // Manager logon shows its login dialog modally. Whatever the dialog returns,
                    // the window is then closed through the exit path and the constructor returns
                    // without reaching Init.
                    case ELogonWayType.WithMgr:
                        var logwin = new Privonex.Login.Windows.PlatManagerLoginWindow(new Privonex.Login.Windows.PlatManagerLoginWindowData()
                        {
                            Product = ProductConfig.ProductType,
                        });
                        logwin.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        logwin.ShowDialog();
                        this.Button_Exit_Click(null, null); ;
                        return;
                    case ELogonWayType.WithPlat:
                        // Platform logon starts the update check on a thread-pool thread, so it
                        // does not hold up the login dialog.
                        ThreadPool.QueueUserWorkItem(obj => { UpdateManager.StartUpdate(); });
                        //当前系统显示这种标题
                        this.Title = string.Concat(ProductConfig.ProductName, ProductConfig.PlatResSession.Title);
                        //登录窗口
                        var loginwin = new Privonex.Login.Windows.PlatLoginWindow(new Privonex.Login.Windows.PlatLoginWindowData()
                        {
                            Product = ProductConfig.ProductType,
                            LoadedCallback = Init
                        });
                        loginwin.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        // ShowDialog blocks here until the login window closes. Meanwhile the
                        // login window calls Init through LoadedCallback, so user setup runs
                        // inside the login flow.
                        loginwin.ShowDialog();
                        // A false ReturnResult closes the window through the exit path; only a
                        // successful login goes on to HideReportRightADCheck.
                        if (!loginwin.ReturnResult)
                        {
                            this.Button_Exit_Click(null, null); ;
                            return;
                        }
                        break;
                }
                #endregion
                // A logon way that matches neither case also comes straight here.
                MianManager.HideReportRightADCheck();
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 加载配置到Editor
        /// </summary>
        private void LoadApplicationConfig()
        {
            // Called from Init's dispatcher block after UserManager.CurrrentUser is set, which the
            // service initialisation below reads. An exception is logged and skips every later
            // step, including the tray menu and the timer.
            try
            {
                //加载设置项
                var uploadSettingItem = Editor.Application.Manager.EditorSettingManager.LoadUploadSetting();
                // Loaded upload settings are normalised: an APICount of 0 becomes 5, and a delete
                // count above 3000 is cut to 1000. For example, 3500 becomes 1000 while 3000
                // stays. A null load falls back to a new default UploadSetting.
                if (uploadSettingItem != null)
                {
                    Editor.Domain.Config.OnlineConfig.Upload = uploadSettingItem;

                    if (Editor.Domain.Config.OnlineConfig.Upload.APICount == 0)
                    {
                        Editor.Domain.Config.OnlineConfig.Upload.APICount = 5;
                    }

                    if (Editor.Domain.Config.OnlineConfig.Upload.IdeaDeleteCount > 3000)
                    {
                        Editor.Domain.Config.OnlineConfig.Upload.IdeaDeleteCount = 1000;
                    }
                    if (Editor.Domain.Config.OnlineConfig.Upload.TemplateDeleteCount > 3000)
                    {
                        Editor.Domain.Config.OnlineConfig.Upload.TemplateDeleteCount = 1000;
                    }
                }
                else
                {
                    Editor.Domain.Config.OnlineConfig.Upload = new Editor.Domain.Setting.UploadSetting();
                }

                // The per-minute API count is pushed into the API configuration after
                // normalisation, so a stored 0 reaches it as 5.
                Privonex.shenmaapi.ApiConfig.APICountPerminute = Editor.Domain.Config.OnlineConfig.Upload.APICount;


                var editorSettingItem = Editor.Application.Manager.EditorSettingManager.LoadEditorConfigSetting();
                if (editorSettingItem != null)
                {
                    // The chained assignment gives IgnoreRepeatCheck and IgnoreValidate the same
                    // stored IgnoreValidate value. With no stored editor settings, both keep their
                    // current values.
                    Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck
                        =
                        Editor.Domain.Config.EditorConfig.IgnoreValidate = editorSettingItem.IgnoreValidate;
                    Editor.Domain.Config.EditorConfig.ChosedAccountCount = editorSettingItem.ChosedAccount;
                }


                // IsCommon entries still found in the editor settings file are re-saved through
                // SaveIsCommonSetting and then deleted from that file's EditorSetting section. A
                // null or empty result does nothing.
                var commonSettingItem
                  = Editor.Application.Manager.EditorSettingManager.LoadIsCommonSetting(Editor.Domain.Config.EditorConfig.EditorSettingFilePath);

                if (commonSettingItem != null && commonSettingItem.Count > 0)
                {
                    Editor.Application.Manager.EditorSettingManager.SaveIsCommonSetting(commonSettingItem, string.Empty);
                    Editor.Application.Manager.EditorSettingManager.DeleteSetting(Editor.Domain.Config.EditorConfig.EditorSettingFilePath, "EditorSetting", "IsCommon");
                }


                // Remark entries go through the same move as the IsCommon entries above.
                var remarkSettingItem
                    = Editor.Application.Manager.EditorSettingManager.LoadRemarkSetting(Editor.Domain.Config.EditorConfig.EditorSettingFilePath);

                if (remarkSettingItem != null && remarkSettingItem.Count > 0)
                {
                    Editor.Application.Manager.EditorSettingManager.SaveRemarkSetting(remarkSettingItem, string.Empty);
                    Editor.Application.Manager.EditorSettingManager.DeleteSetting(Editor.Domain.Config.EditorConfig.EditorSettingFilePath, "EditorSetting", "Remark");
                }
                var cversion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                string version = string.Format("V{0}.{1}.{2}", cversion.Major, cversion.Minor, cversion.Build);

                // Both services are keyed by the current user's Id, so this must run after Init
                // has stored the user.
                Privonex.AdSDK.AdConfig.Initialize(UserManager.CurrrentUser.Id, ApiConfigSet.GetComputerKeySyn(), ApiConfigSet.GetOSKey(), version, null);
                MQService.Initialize(UserManager.CurrrentUser.Id, UserManager.CurrrentUser.Mobile, ProductConfig.ProductType, version, null, "");
                // From here on, results raised by the API configuration's event reach ApiResult.
                Privonex.shenmaapi.ApiConfig.ApiResultEvent += ApiResult;
                // The tray menu is built here so that mMenu exists before CreateNotify attaches
                // it. The timer created next is one-shot: it is due after 720 × 60 × 1000 =
                // 43,200,000 ms with period -1, and GetEntity re-arms it. The null check stops a
                // second call from creating another timer.
                CreateNotifyMenu();
                //创建时钟, 12小时获取
                if (_gttm == null)
                    _gttm = new Timer(GetEntity, null, GetAccTimeCycle, -1);
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error(ex);
            }

        }

        /// <summary>
        /// API结果回调
        /// </summary>
        /// <param name="header"></param>
        void ApiResult(ApiHeader header,ApiResHeader body)
        {
            // Results with no header, no account id or no body are ignored, and any exception is
            // logged so it does not reach the event's raiser.
            try
            {
                if (header != null && header.AccountID != null && body != null)
                {
                    long _AccountID = MyConvert.ToLong(header.AccountID);
                    // Only failed responses that carry failures are examined, and only the first
                    // failure's code decides what happens.
                    if (body.status != 0
                        && body.Failures != null
                        && body.Failures.Count > 0)
                    {
                        ApiResFailure Failures = body.Failures[0];
                        // For codes 8401, 8402 and 8403, the account id from the header is marked
                        // logged out in LoginManager. If that account is in UserAccounts, its
                        // online status is also set to 10000.
                        if (Failures.code == 8401
                        || Failures.code == 8402
                        || Failures.code == 8403
                        )
                        {

                            LoginManager.SetLoginStatus(_AccountID, false);
                            if (UserManager.UserAccounts != null)
                            {
                                var account = UserManager.UserAccounts.Find(p => p.AccID == _AccountID);
                                if (account != null)
                                    account.ShenmaData.OnlineStatus = 10000;
                            }
                        }
                        // Code 8501 only sets the online status, to 10001, and leaves the login
                        // status alone; any other code changes nothing.
                        if (Failures.code == 8501)
                        {

                            if (UserManager.UserAccounts != null)
                            {
                                var account = UserManager.UserAccounts.Find(p => p.AccID == _AccountID);
                                if (account != null)
                                    account.ShenmaData.OnlineStatus = 10001;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error(ex);
            }
        }


        /// <summary>
        /// 初始化用户信息
        /// </summary>
        Result<ResGetInfo> Init(ResGetInfo res)
        {
            // The result starts as Error and becomes OK only after every step. The early return on
            // failed initialisation therefore reports Error with that initialisation's header.
            var Result = new Result<ResGetInfo>()
            {
                Status = EResutStatus.Error
            };
            try
            {
                // A null res throws here and is reported through the catch as API_Failure with the
                // exception message.
                var id = res.Id;
                Editor.Domain.Common.DBKey.UserIndex = id.ToString();
                UserManager.CurrrentUser = res;
                //获取内容库、创意ID、搜索词
                var IdeaCrowdSeachResult = UserManager.ToInitialization();
                if (IdeaCrowdSeachResult.Status != EResutStatus.OK)
                {
                    Result.Header = IdeaCrowdSeachResult.Header;
                    return Result;
                }

                bool ret = false;
                // The mutex name joins the product mutex code with the account's UMid, so two
                // processes for the same account clash while different accounts can run side by
                // side. ret is false when a mutex of that name already exists. The mutex is kept
                // in a field so it stays held while this window lives.
                RunOneOnlyMutex = new System.Threading.Mutex(true, Pro.ReportShenmaClient.Config.ProductConfig.ProductMutexCode + "_UMID_" + res.User.UMid, out ret);
                if (!ret)
                {
                    // Invoke waits until the warning box is dismissed. Only then is the
                    // API_Failure result, with its shorter message, returned to the login flow.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        new Pro.ExControls.Windows.MessageWindow()
                        {
                            Desc = "一个账号只可以运行1个程序，请关闭已经运行的程序或者更改设置\n\n在菜单\\系统设置\\高级设置中修改程序运行模式。",
                            WindowStartupLocation = WindowStartupLocation.CenterScreen,
                            Title = "提示",
                            ButtonType = MessageBoxButton.OK,
                        }.ShowDialog();
                    }));
                    return new Result<ResGetInfo>()
                    {
                        Status = EResutStatus.API_Failure,
                        Header = new ResutHeader()
                        {
                            Falures = new ResutHeader.ResutFalure[] { 
                                new ResutHeader.ResutFalure(){ 
                                Mess="一个账号只可以运行1个程序，请关闭已经运行的程序后重试！" 
                                } },
                        }
                    };
                }

                // The report module is created collapsed and added to ModuleContainer on the
                // window's dispatcher. MoveView below relies on ModuleReporter having been set by
                // this block.
                Editor.Domain.Common.InvokeHelper.InvokeOnCheck(this, () =>
                {
                    //加载统计窗口
                    ModuleReporter = new ModuleReportCenter();
                    ModuleReporter.Visibility = Visibility.Collapsed;
                    ModuleContainer.Children.Add(ModuleReporter);
                }, DispatcherPriority.Normal);

                
                MoveView(ModuleReporter);

                // Label text depends on the role. None shows UName, Personal shows the mobile, and
                // Agent and AgentMember show "mobile(AgName)". A role outside these cases leaves
                // the label unchanged, and a missing User shows UName.
                Editor.Domain.Common.InvokeHelper.InvokeOnCheck(this, () =>
                {
                    if (UserManager.CurrrentUser != null)
                    {
                        if (UserManager.CurrrentUser.User != null)
                        {
                            switch (UserManager.CurrrentUser.User.Role)
                            {
                                case Privonex.MainSDK.V2.UserRole.None:
                                    this.Label_UserName.Content = UserManager.CurrrentUser.UName;
                                    break;
                                case Privonex.MainSDK.V2.UserRole.Personal:
                                    this.Label_UserName.Content = string.Format("{0}", UserManager.CurrrentUser.Mobile);
                                    break;
                                case Privonex.MainSDK.V2.UserRole.Agent:
                                case Privonex.MainSDK.V2.UserRole.AgentMember:
                                    this.Label_UserName.Content = string.Format("{0}({1})", UserManager.CurrrentUser.Mobile, UserManager.CurrrentUser.User.AgName);
                                    break;
                            }
                        }
                        else
                        {
                            this.Label_UserName.Content = UserManager.CurrrentUser.UName;
                        }
                    }
                    // Settings are loaded after the label is set and before the window is made
                    // visible, so the window first appears with configuration in place.
                    LoadApplicationConfig();
                    this.Visibility = Visibility.Visible;

                }, DispatcherPriority.Normal);

                // Reaching here means every step ran; the same ResGetInfo is returned as Body.
                Result.Status = EResutStatus.OK;
                Result.Body = res;
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error(ex);
                // An exception at any step returns API_Failure with the exception message, instead
                // of the Error status prepared above.
                return new Result<ResGetInfo>()
                {
                    Status = EResutStatus.API_Failure,
                    Header = new ResutHeader()
                    {
                        Falures = new ResutHeader.ResutFalure[] { 
                            new ResutHeader.ResutFalure(){ Mess=ex.Message } },
                    }
                };
            }


            return Result;
        }

        /// <summary>
        /// 初始化SDK相关（平台用户）
        /// </summary>
        bool Init()
        {
            // Re-runs the full Init for the stored user and reduces its status to a bool. A non-OK
            // result and an exception each show a message box on the window's dispatcher and
            // return false.
            try
            {
                var LoginResult = Init(UserManager.CurrrentUser);
                if (LoginResult.Status != EResutStatus.OK)
                {
                    Editor.Domain.Common.InvokeHelper.Invoke(this,
                          () =>
                          {
                              MessageDialog.Show("主程序登录不成功，请检查您的登陆信息或者网络环境。");
                          }, DispatcherPriority.Normal);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error("调用登录API出错", ex);
                Editor.Domain.Common.InvokeHelper.Invoke(this,
                    () =>
                    {
                        MessageDialog.Show("调用登录API出错,请联系系统管理员。");
                    }, DispatcherPriority.Normal);
                return false;

            }
        }


        /// <summary>
        /// 检查自动更新
        /// </summary>
        bool CheckUpdate()
        {
            // Unlike the constructor's thread-pool call, StartUpdate runs here on the caller's
            // thread. A thrown exception is logged and reported as false.
            try
            {
                UpdateManager.StartUpdate();
                return true;
            }
            catch (Exception ex)
            {

                AppLogger.Log.Print.Error("自动更新检查失败", ex);
                return false;
            }
        }
        /// <summary>
        /// 主框架已经显示
        /// </summary>
        void MainWindow_Activated(object sender, EventArgs e)
        {
            try
            {
                // IsClose is true only while MainWindow_Closing runs, for example while its
                // closing dialog is open, so activation during that time does not reshow the
                // window.
                if (IsClose) return;//关闭时不执行
                // Restores the taskbar entry that the tray paths remove, and shows the window
                // again if it is hidden.
                ShowInTaskbar = true;

                if (!IsVisible)
                {
                    this.Show();
                }
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error("主框架已经显示,执行失败", ex);
            }
        }
        /// <summary>
        /// 关闭
        /// </summary>
        void MainWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                // Closing the main window ends the whole process with exit code 1, which also
                // stops the refresh timer.
                System.Environment.Exit(1);
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 关闭时
        /// </summary>
        void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Marks the close as in progress for MainWindow_Activated; the finally block
                // clears it again however this handler ends.
                IsClose = true;

                // With TipsValue set, the close is cancelled and the closing tip decides. noExit
                // minimises, drops the taskbar entry and adds the tray icon. Exit shuts the
                // application down and removes the tray icon. If the dialog is not confirmed, the
                // window stays open.
                if (ProductConfig.AppSetting.TipsValue)
                {
                    //询问是否关闭
                    e.Cancel=true;
                    closingtip = new SystemClosingTip();

                    // Owner is set only when this window is loaded and visible, because WPF
                    // rejects an owner window that has not been shown.
                    if (this.IsLoaded && this.Visibility == System.Windows.Visibility.Visible) { closingtip.Owner = this; }

                    closingtip.ShowDialog();
                    if (closingtip.DialogResult == true)
                    {
                        if (closingtip.noExit.IsChecked == true)
                        {
                            //缩小到任务栏
                            closingtip.Close();
                            this.WindowState = WindowState.Minimized;
                            //不在显示任务栏
                            this.ShowInTaskbar = false;
                            if (ExistNotify == false)
                            {
                                CreateNotify();
                            }

                        }
                        if (closingtip.Exit.IsChecked == true)
                        {//退出
                            Application.Current.Shutdown();
                            if (ExistNotify == true)
                            {
                                mNotifyIcon.Visible = false;
                                mNotifyIcon.Dispose();
                            }

                        }
                    }

                }
                else if (ProductConfig.AppSetting.MinimizeValue)
                {
                    //不提醒,直接缩小
                    e.Cancel = true;
                    // With MinimizeValue set and TipsValue off, the window is hidden without
                    // asking and can then be reached from the tray icon, created here on first
                    // use.
                    this.Visibility = System.Windows.Visibility.Hidden;
                    //不在显示任务栏
                    if (ExistNotify == false)
                    {
                        CreateNotify();
                    }
                }
                else
                {
                    // With both flags off, the close goes ahead: an existing tray icon is hidden
                    // and disposed, and Closed then ends the process.
                    if (ExistNotify == true)
                    {
                        mNotifyIcon.Visible = false;
                        mNotifyIcon.Dispose();
                    }

                }

            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error("主框架已经关闭,执行失败", ex);
            }
            finally
            {
                IsClose = false;

            }
        }

        /// <summary>
        /// 显示平台框架(添加到当前窗口)
        /// </summary>
        void MoveView(FrameworkElement aControl)
        {
            try
            {

                // The previous control is collapsed, and the new one is added to ModuleContainer
                // only if it is not there already. Calling this twice with the same control leaves
                // a single copy, visible and current.
                Editor.Domain.Common.InvokeHelper.InvokeOnCheck(
                    this, () =>
                    {
                        if (CurrControls != null)
                        {
                            CurrControls.Visibility = Visibility.Collapsed;
                        }

                        if (!ModuleContainer.Children.Contains(aControl))
                        {
                            ModuleContainer.Children.Add(aControl);
                        }

                        CurrControls = aControl;
                        CurrControls.Visibility = Visibility.Visible;


                    }, DispatcherPriority.Normal);



            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 退出
        /// </summary>
        void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // Clearing both flags sends MainWindow_Closing to its last branch, so Close really
            // closes and the Closed handler ends the process.
            ProductConfig.AppSetting.TipsValue = false;
            ProductConfig.AppSetting.MinimizeValue = false;
            this.Close();
        }

        /// <summary>
        /// 切换账户
        /// </summary>
        void Button_Change_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Auto-login is turned off and saved before a new instance of the executable
                // starts, so the relaunched process reads the setting with auto-login off. If no
                // app setting is stored, this step is skipped.
                var appsetting = Privonex.Login.Manager.LoginSettingManager.LoadAppSetting();
                if (appsetting != null)
                {
                    appsetting.IsAutoLogin = false;
                    Privonex.Login.Manager.LoginSettingManager.SaveAppSetting(appsetting);
                }

                ProductConfig.AppSetting.TipsValue = false;
                ProductConfig.AppSetting.MinimizeValue = false;
                // The new process is started before this window closes; the close then ends this
                // process the same way Button_Exit_Click does.
                System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath);
                this.Close();
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error("切换账户出错", ex);
            }
        }

        /// <summary>
        /// 创建通知图标右键菜单
        /// </summary>
        void CreateNotifyMenu()
        {
            //左键 -- 打开主程序 右键 -- 菜单
            mMenu = new System.Windows.Forms.ContextMenuStrip();

            //创建菜单配置
            System.Windows.Forms.ToolStripMenuItem sm_option = new System.Windows.Forms.ToolStripMenuItem();
            // mMenu is static, so each call replaces the single menu the class holds. CreateNotify
            // attaches whichever menu is current when the icon is first built.
            sm_option.Text = "系统设置";
            mMenu.Items.Add(sm_option);
            sm_option.Click += new EventHandler(sm_option_Click);

            mMenu.Items.Add(new System.Windows.Forms.ToolStripSeparator());
            
            //创建切换账户按钮
            System.Windows.Forms.ToolStripMenuItem sm_change = new System.Windows.Forms.ToolStripMenuItem();
            sm_change.Text = "切换账户";
            mMenu.Items.Add(sm_change);
            sm_change.Click += new EventHandler(sm_change_Click);

            //创建退出按钮
            System.Windows.Forms.ToolStripMenuItem sm_exit = new System.Windows.Forms.ToolStripMenuItem();
            sm_exit.Text = "退出";

            // The exit item's image is read from the logo icon packed in that assembly's
            // resources.
            var streamInfo = Application.GetResourceStream(new Uri("pack://application:,,,/Pro.Product.Client;component/Images/logo.ico", UriKind.Absolute));
            sm_exit.Image = System.Drawing.Image.FromStream(streamInfo.Stream);
            sm_exit.Click += new EventHandler(sm_exit_Click);
            mMenu.Items.Add(sm_exit);

        }
        /// <summary>
        /// 创建切换账户
        /// </summary>
        void sm_change_Click(object sender, EventArgs e)
        {
            // The tray item reuses the button handler, which does not read its event args.
            Button_Change_Click(sender, null);
        }
        /// <summary>
        /// 点击退出
        /// </summary>
        void sm_exit_Click(object sender, EventArgs e)
        {
            try
            {
                // Environment.Exit ends the process without raising Closing, so the tray icon is
                // hidden first to keep it from lingering in the notification area.
                mNotifyIcon.Visible = false;
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error("点击退出", ex);
            }

        }
        /// <summary>
        /// 系统设置
        /// </summary>
        void sm_option_Click(object sender, EventArgs e)
        {
            // Opened modally and owned by the application's main window, so it blocks until it is
            // closed.
            new OptionWindow()
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            }.ShowDialog();
        }
        /// <summary>
        /// 显示通知图标
        /// </summary>
        void CreateNotify()
        {
            try
            {
                // The icon is built once, with the window title as tooltip and balloon text, the
                // executable's associated icon, a 1000 ms balloon and the menu from
                // CreateNotifyMenu. Later calls only make it visible again.
                if (mNotifyIcon == null)
                {
                    //实例化通知图表
                    mNotifyIcon = new System.Windows.Forms.NotifyIcon();
                    mNotifyIcon.BalloonTipText = this.Title + " 运行中";
                    mNotifyIcon.Text = this.Title;
                    mNotifyIcon.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
                    mNotifyIcon.Visible = true;

                    mNotifyIcon.ShowBalloonTip(1000);
                    mNotifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(m_notifyicon_MouseClick);
                    mNotifyIcon.ContextMenuStrip = mMenu;
                }
                mNotifyIcon.Visible = true;
                ExistNotify = true;
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error("主程序隐藏时处理过程出错", ex);
            }
        }
        /// <summary>
        /// 点击图标事件
        /// </summary>
        void m_notifyicon_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only left clicks are handled, and each one toggles the window. A minimised window is
            // restored to Normal, shown, focused and put back in the taskbar; any other state is
            // minimised and taken out of the taskbar. Right clicks open the attached context menu.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (this.WindowState == WindowState.Minimized)
                {
                    this.ShowInTaskbar = true;
                    this.WindowState = WindowState.Normal;
                    this.ShowActivated = true;
                    this.Show();
                    this.Focus();
                }
                else
                {
                    this.WindowState = WindowState.Minimized;
                    //不在显示任务栏
                    this.ShowInTaskbar = false;
                }
            }
        }
        /// <summary>
        /// 计时服务
        /// </summary>
        /// <param name="obj"></param>
        void GetEntity(object obj)
        {
            // Runs on a thread-pool thread when the timer fires; permissions are refreshed before
            // user info.
            try
            {
                //获取账户列表
                UserManager.InitPermissions();
                UserManager.InitUserInfo();
            }
            catch (Exception ex) { AppLogger.Log.Print.Error("计时服务", ex); }
            finally
            {
                // Re-arming in finally schedules the next run 43,200,000 ms (12 hours) after this
                // one ends, even when the refresh threw. Because the period stays -1, runs never
                // overlap.
                if (_gttm != null)
                {
                    _gttm.Change(this.GetAccTimeCycle, -1);
                }
            }
        }

    }
}
