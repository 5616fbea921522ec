/*
 * Shows and saves the client's options in a popup window. The constructor loads the stored app
 * setting, copies it into the check boxes, radio buttons and two combo boxes, and then wires the
 * buttons. Submit reloads the setting from storage, overwrites the fields this window edits,
 * persists it, and hands it to ProductConfig. Auto-start is not read from the stored setting: it
 * is the presence of a ProductName.lnk shortcut in the Windows Startup folder, which SetStart
 * creates or deletes and AutoStart checks.
 */
using Privonex.Login.Manager;
using Privonex.Login.Model;
using Pro.Common.Helper.FileHelper;
using Pro.ExControls.Windows;
using Pro.ReportShenmaClient.Config;
using Pro.ReportShenmaClient.Manager;
using System;
using System.Collections.Generic;
using System.Windows;
using static Report.Model.Log.MyLog;

namespace Pro.ReportShenmaClient.ProSystem
{
    /// <summary>
    /// 选项界面
    /// </summary>
    public partial class OptionWindow : PopupWindow
    {
        /// <summary>
        /// Starts with a default instance so the field is never null; the constructor and the
        /// submit handler replace it with the stored setting.
        /// </summary>
        Privonex.Login.Model.AppSetting appSetting = new Privonex.Login.Model.AppSetting();
        public OptionWindow()
        {
            InitializeComponent();
            try
            {
                appSetting = LoginSettingManager.LoadAppSetting();
                // The check box shows whether the Startup shortcut exists, not the stored
                // IsAutoSystemStart value.
                this.CheckBox_AutoComputerStart.IsChecked = AutoStart();
                this.CheckBox_AutoLogin.IsChecked = appSetting.IsAutoLogin;
                this.CheckBox_AutoBid.IsChecked = appSetting.IsAutoBidding;
                this.RadioButton_noExit.IsChecked = appSetting.MinimizeValue;
                this.RadioButton_Exit.IsChecked = appSetting.ExitValue;
                this.CheckBox_IsTips.IsChecked = appSetting.TipsValue;

                // Index 1 means the proxy is on, so the order of these two items must match the
                // IsProxyOpen mapping here and in the submit handler.
                List<KeyValue> webSet = new List<KeyValue>();
                webSet.Add(new KeyValue() { Key = 0, Value = "直连" });
                webSet.Add(new KeyValue() { Key = 1, Value = "HTTP代理" });

                this.ComboBox_WebSet.ItemsSource = webSet;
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
                List<KeyValue> securityList = new List<KeyValue>();
                securityList.Add(new KeyValue() { Key = 0, Value = "Ssl3" });
                securityList.Add(new KeyValue() { Key = 1, Value = "Tls" });
                securityList.Add(new KeyValue() { Key = 2, Value = "Tls11" });
                securityList.Add(new KeyValue() { Key = 4, Value = "Tls12" });
                this.ComboBox_SecurityProtocol.ItemsSource = securityList;
                this.ComboBox_SecurityProtocol.SelectedValuePath = "Key";
                this.ComboBox_SecurityProtocol.DisplayMemberPath = "Value";
                // Selects the item whose converted Key equals the stored SecurityProtocolType; if
                // no key matches, the combo box keeps no selection.
                foreach (var item in securityList)
                {
                    if (Pro.Common.MyConvert.ToInt(item.Key) == appSetting.SecurityProtocolType)
                    {
                        this.ComboBox_SecurityProtocol.SelectedItem = item;
                    }
                }
              


                // These handlers are attached only after every step above has succeeded; if any
                // step throws, the catch logs the error and the buttons stay unwired.
                this.Button_Submit.Click += new RoutedEventHandler(Button_Submit_Click);
                this.Button_Cancel.Click += new RoutedEventHandler(Button_Cancel_Click);
                this.Button_OpenDBPath.Click += new RoutedEventHandler(Button_OpenDBPath_Click);
                this.Button_OpenLog.Click += new RoutedEventHandler(Button_OpenLog_Click);
                this.Button_OpenProgramPath.Click += new RoutedEventHandler(Button_OpenProgramPath_Click);

                // The editor settings load here and are saved first in the submit handler.
                this.MyEditorSetting.LoadConfig();
            }
            catch (Exception ex)
            {
                Log.Print.Error(this.GetType().Name + ".OptionWindow", ex);
            }
        }

        void Button_OpenProgramPath_Click(object sender, RoutedEventArgs e)
        {
            FileManager.OpenFilePath(FileManager.ProgramPath);
        }

        void Button_OpenLog_Click(object sender, RoutedEventArgs e)
        {
            FileManager.OpenFilePath(FileManager.ProgramLogPath);
        }

        void Button_OpenDBPath_Click(object sender, RoutedEventArgs e)
        {

            // Does nothing when no user is logged in.
            if (UserManager.CurrrentUser != null)
            {
                 FileManager.OpenFilePath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"MyData\userid_" + UserManager.CurrrentUser.Id));
            }
          
        }

        void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        void Button_Submit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.MyEditorSetting.SaveConfig();
                // Reloads the setting from storage, so fields this window does not edit keep their
                // stored values and only the fields below are overwritten.
                appSetting = LoginSettingManager.LoadAppSetting();
                appSetting.IsAutoSystemStart = this.CheckBox_AutoComputerStart.IsChecked.Value;
                // Creates or deletes the shortcut at once, before the setting is saved; SetStart
                // logs its own errors, so the save still goes ahead if it fails.
                SetStart(appSetting.IsAutoSystemStart);
                appSetting.IsAutoLogin = this.CheckBox_AutoLogin.IsChecked.Value;
                appSetting.IsAutoBidding = this.CheckBox_AutoBid.IsChecked.Value;


              appSetting.MinimizeValue = RadioButton_noExit.IsChecked.Value;
              appSetting.ExitValue= RadioButton_Exit.IsChecked.Value;
              appSetting.TipsValue = CheckBox_IsTips.IsChecked.Value;


                // SelectedIndex 1 (HTTP proxy) gives true; any other index gives false.
                appSetting.IsProxyOpen = this.ComboBox_WebSet.SelectedIndex == 1 ? true : false;


                KeyValue securityProtocolType = this.ComboBox_SecurityProtocol.SelectedItem as KeyValue;

                // Key is typed as object, so it is converted to int before it is stored.
                appSetting.SecurityProtocolType = Pro.Common.MyConvert.ToInt(securityProtocolType.Key);

                // Persists the setting, then passes the same object to ProductConfig; the window
                // closes only if every step succeeds, otherwise the error is logged and the window
                // stays open.
                LoginSettingManager.SaveAppSetting(appSetting);
                ProductConfig.SetAppSetting(appSetting);


                this.Close();
            }
            catch (Exception ex)
            {
                Log.Print.Error(this.GetType().Name + ".StartUpOnMachine", ex);
            }
        }


        /// <summary>
        /// When check is true, writes the Startup shortcut to the running executable with
        /// BaseDirectory as the working directory and no arguments. When false, deletes the
        /// shortcut if it exists. Errors are logged and not rethrown.
        /// </summary>
        private void SetStart(bool check)
        {
            try
            {
                //获取启动目录
                if (check)
                {
                    string startupPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Startup)
                        + "\\" + ProductConfig.ProductName + ".lnk";
                    new ShortCutHelper()
                    {
                        Path = System.Windows.Forms.Application.ExecutablePath.ToString(),
                        WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                        Arguments = "",
                        Description = this.Title
                    }.Save(startupPath);
                }

                else if (!check)
                {  //不是开机启动，则在启动目录删除该快捷方式
                    string startupPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Startup)
                        + "\\" + ProductConfig.ProductName + ".lnk";
                    if (System.IO.File.Exists(startupPath))
                    {
                        System.IO.File.Delete(startupPath);
                    }
                }

            }
            catch (Exception ex) { Log.Print.Error(this.GetType().Name + ".StartUpOnMachine", ex); }
        }
        /// <summary>
        /// Builds the same path as SetStart, so the two methods must keep the same file name.
        /// </summary>
        private bool AutoStart()
        {
            string startupPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Startup)
                     + "\\" + ProductConfig.ProductName + ".lnk";
            return System.IO.File.Exists(startupPath);
        }
    }

    /// <summary>
    /// Item type for both combo boxes: Key is read through SelectedValuePath and Value is displayed
    /// through DisplayMemberPath.
    /// </summary>
    public class KeyValue
    {
        public object Key { get; set; }
        public object Value { get; set; }

    }
}
