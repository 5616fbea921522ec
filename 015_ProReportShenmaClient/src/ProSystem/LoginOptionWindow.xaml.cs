/*
 * Edits login settings in a modal dialog. On load it fills check boxes and two combo boxes from
 * the stored settings. On Submit it copies the controls back into the same settings object, saves
 * it and marks the window as saved. Auto-start is read from whether a Startup-folder shortcut
 * exists, and Submit creates or deletes that shortcut. The caller reads IsSaved and appSetting
 * after ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Privonex.Login.Manager;
using Privonex.Login.Model;
using Pro.Common;
using Pro.ExControls.Windows;

namespace Pro.ReportShenmaClient.ProSystem
{
    public partial class LoginOptionWindow : PopupWindow
    {
        /// <summary>
        /// Replaced by the loaded settings in the Loaded handler, so fields with no control in this
        /// dialog keep their stored values when it is saved.
        /// </summary>
        internal AppSetting appSetting = new AppSetting();

        /// <summary>
        /// Set only after SaveAppSetting returns; it stays false on Cancel or when any step of
        /// Submit throws.
        /// </summary>
        internal bool IsSaved { get; set; }

        public LoginOptionWindow()
        {
            InitializeComponent();

            Loaded += ProcessOptionWindow_Loaded;
            Button_Submit.Click += Button_Submit_Click;
            Button_Cancel.Click += Button_Cancel_Click;
        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Button_Submit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                appSetting.IsAutoSystemStart = CheckBox_AutoComputerStart.IsChecked.Value;
                // The shortcut is written or removed before anything is saved, so it changes even
                // if a later step fails and the settings are not stored.
                SetSystemInitStart(appSetting.IsAutoSystemStart);

                appSetting.IsAutoLogin = CheckBox_AutoLogin.IsChecked.Value;
                appSetting.IsRememberPWD = CheckBox_RemeberPWD.IsChecked.Value;

                // Index 1 is the second proxy entry added on load; any other index, including -1
                // for no selection, turns the proxy flag off.
                if (this.ComboBox_WebSet.SelectedIndex == 1)
                {
                    appSetting.IsProxyOpen = true;
                }
                else
                {
                    appSetting.IsProxyOpen = false;
                }

                // If no entry matched the stored protocol value on load, SelectedItem is null and
                // reading Key throws. The exception is logged, IsSaved stays false and the window
                // stays open.
                KeyValue selectValue = this.ComboBox_SecurityProtocol.SelectedItem as KeyValue;
                appSetting.SecurityProtocolType = selectValue.Key.ToInt();

                LoginSettingManager.SaveAppSetting(appSetting);
                IsSaved = true;
                Close();
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error("出错", ex);
            }
        }

        private void SetSystemInitStart(bool InitRun)
        {
            try
            {
                if (InitRun)//添加开机启动
                {
                    // The same Startup-folder path, the product name plus .lnk, is built in the
                    // other branch and in GetSystemInitStart, so all three must stay in step.
                    string shortcutPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Startup) + "\\" + Config.ProductConfig.ProductName + ".lnk";
                    Pro.Common.Helper.FileHelper.ShortCutHelper ShortCut = new Pro.Common.Helper.FileHelper.ShortCutHelper()
                    {
                        Path = System.Windows.Forms.Application.ExecutablePath.ToString(),
                        WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                        Arguments = "",
                        Description = Title
                    };
                    // The shortcut points at the running executable, starts in the application's
                    // base directory, passes no arguments and uses the window title as its
                    // description.
                    ShortCut.Save(shortcutPath);
                }
                else
                {
                    //在开始菜单(启动菜单)，创建启动程序快捷方式的位置
                    String shortcutPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Startup) + "\\" + Config.ProductConfig.ProductName + ".lnk";
                    if (File.Exists(shortcutPath))
                    {
                        File.Delete(shortcutPath);
                    }
                }
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error("出错", ex);
            }
        }

        private bool GetSystemInitStart()
        {
            // The check box shows whether the shortcut file exists now, not a saved flag, so a
            // shortcut added or removed outside the program shows as it is.
            return File.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.Startup) + "\\" + Config.ProductConfig.ProductName + ".lnk");
        }


        private void ProcessOptionWindow_Loaded(object sender, RoutedEventArgs e)
        {
            //加载用户设置
            try
            {
                //自动运行
                appSetting = LoginSettingManager.LoadAppSetting();
                CheckBox_AutoComputerStart.IsChecked = GetSystemInitStart();
                CheckBox_AutoLogin.IsChecked = appSetting.IsAutoLogin;
                CheckBox_RemeberPWD.IsChecked = appSetting.IsRememberPWD;

                // Entry order matters because Submit maps the selected index, not the Key, to the
                // proxy flag: index 0 means off, index 1 means on.
                List<KeyValue> keys = new List<KeyValue>();
                keys.Add(new KeyValue() { Key = 0, Value = "使用系统代理" });
                keys.Add(new KeyValue() { Key = 1, Value = "使用IE代理" });
                this.ComboBox_WebSet.ItemsSource = keys;
                this.ComboBox_WebSet.SelectedValuePath = "Key";
                this.ComboBox_WebSet.DisplayMemberPath = "Value";

                if (appSetting.IsProxyOpen)
                {
                    this.ComboBox_WebSet.SelectedIndex = 1;
                }
                else
                {
                    this.ComboBox_WebSet.SelectedIndex = 0;
                }

                List<KeyValue> keys2 = new List<KeyValue>();
                keys2.Add(new KeyValue() { Key = 0, Value = "auto" });
                keys2.Add(new KeyValue() { Key = 1, Value = "Ssl3" });
                keys2.Add(new KeyValue() { Key = 2, Value = "Tls" });
                keys2.Add(new KeyValue() { Key = 4, Value = "Tls 1.2" });

                this.ComboBox_SecurityProtocol.ItemsSource = keys2;
                this.ComboBox_SecurityProtocol.SelectedValuePath = "Key";
                this.ComboBox_SecurityProtocol.DisplayMemberPath = "Value";

                // Selects the entry whose Key equals the stored protocol value; with no match
                // nothing is selected, and Submit fails until the user picks one.
                foreach (KeyValue item in keys2)
                {
                    if (item.Key.ToInt() == appSetting.SecurityProtocolType)
                    {
                        ComboBox_SecurityProtocol.SelectedItem = item;
                    }
                }
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error("读取配置出错", ex);
            }
        }
    }
}
