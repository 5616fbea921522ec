/*
 * Gives the system menu its actions. The constructor wires five buttons to handlers that open the
 * options, purchase or about dialogs, start an update check, or open customer contact through
 * FileManager. Each handler catches any exception and logs it under its own tag, so a failure is
 * written to the log and not raised out of the click event. The three dialogs are opened with
 * ShowDialog and so are modal.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Privonex.MainSDK.Models;
using LogHelpers;
using Pro.ReportShenmaClient.Config;
using Pro.ReportShenmaClient.Manager;
using Pro.ReportShenmaClient.Update;

namespace Pro.ReportShenmaClient.ProSystem
{
    /// <summary>
    /// SystemMenu.xaml 的交互逻辑
    /// </summary>
    public partial class SystemMenu : UserControl
    {
        public SystemMenu()
        {
            InitializeComponent();

            // The named buttons exist only after InitializeComponent. Calling Registions a second
            // time would attach every handler again, so each click would run twice.
            Registions();
        }

        #region Its Registions

        private void Registions()
        {
            this.Button_Option.Click += new RoutedEventHandler(Option_Click);

            this.Button_Update.Click += new RoutedEventHandler(OnlineUpdate_Click);                      
            this.Button_Online.Click += new RoutedEventHandler(OnlineKeFu_Click);
            
            this.Button_About.Click += new RoutedEventHandler(AboutSoft_Click);
            this.Button_Purchase.Click += new RoutedEventHandler(PurchaseOrRenew_Click);
        }

        /// <summary>
        /// 购买或则续费
        /// </summary>        
        private void PurchaseOrRenew_Click(object sender, RoutedEventArgs args)
        {
            try
            {                
                PurchaseOrRenew PPOR = new PurchaseOrRenew();
                // The purchase and about dialogs are owned by MianManager.Main, so they stay above
                // that window while open.
                PPOR.Owner = MianManager.Main;
                PPOR.ShowDialog();
            }
            catch (Exception e)
            {
                AppLogger.Log.Print.Error("访问：SystemMenu->PurchaseOrRenew_Click", e);
            }
        }

        /// <summary>
        /// 关于软件
        /// </summary>
        private void AboutSoft_Click(object sender, RoutedEventArgs args)
        {
            try
            {                
                // UserManager.SoftAboutUs is passed as it stands; if it is null, the about window
                // adds no item rows and widens the QR code area.
                Pro.ReportShenmaClient.ProSystem.About.AboutWindow P = new ProSystem.About.AboutWindow(UserManager.SoftAboutUs);
                P.Owner = MianManager.Main;
                P.ShowDialog();
            }
            catch (Exception e)
            {
                AppLogger.Log.Print.Error("访问：SystemMenu->SystemMenu->AboutSoft_Click", e);
            }
        }
        
        /// <summary>
        /// 在线客服窗口
        /// </summary>
        private void OnlineKeFu_Click(object sender, RoutedEventArgs args)
        {
            try
            {
                // Opening the contact channel is left wholly to FileManager; only its exceptions
                // are handled here.
                FileManager.OpenOfficerQQ();
            }
            catch (Exception e)
            {
                AppLogger.Log.Print.Error("访问：SystemMenu->OnlineKeFu_Click", e);
            }
        }

        /// <summary>
        /// 在线更新
        /// </summary>
        private void OnlineUpdate_Click(object sender, RoutedEventArgs args)
        {
            try
            {
                // Only exceptions thrown while CheckUpdate runs on this call reach the log below.
                UpdateManager.CheckUpdate();
            }
            catch (Exception e)
            {
                AppLogger.Log.Print.Error("访问：SystemMenu->OnlineUpdate_Click", e);
            }
        }

        /// <summary>
        /// 首选项窗口
        /// </summary>
        private void Option_Click(object sender, RoutedEventArgs args)
        {
            try
            {
                OptionWindow OW = new OptionWindow();
                // Unlike the other dialogs, this one is owned by Application.Current.MainWindow
                // and centred on it.
                OW.Owner = Application.Current.MainWindow;
                OW.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                OW.ShowDialog();
            }
            catch (Exception e)
            {
                AppLogger.Log.Print.Error("访问：SystemMenu->Option_Click", e);
            }
        }

        #endregion
    }
}
