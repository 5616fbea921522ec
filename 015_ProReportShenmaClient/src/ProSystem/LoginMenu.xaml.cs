/*
 * Builds the login screen's menu from three buttons. One asks the update manager to check for a
 * new version, one calls FileManager.OpenOfficerQQ, and one opens the login options dialog. A
 * successful save in that dialog passes its settings object to SettingChanged subscribers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Privonex.Login.Interface;
using LogHelpers;
using Pro.ReportShenmaClient.Common;

namespace Pro.ReportShenmaClient.ProSystem
{
    public partial class LoginMenu : UserControl, IMenu
    {
        /// <summary>
        /// Owner window from the constructor; it becomes the owner of the options dialog.
        /// </summary>
        Window ParentWindow = null;

        public event MenuSettingChangedEventHandler SettingChanged;

        public LoginMenu(Window owner)
        {
            InitializeComponent();
            this.ParentWindow = owner;
            this.Button_Option.Click += new RoutedEventHandler(this.Button_Option_Click);
            this.Button_Update.Click += Button_Update_Click;
            this.Button_Online.Click += Button_Online_Click;
        }

        /// <summary>
        /// Exceptions from the update check and from OpenOfficerQQ are caught and logged with an
        /// empty message, so a click never throws back into the UI.
        /// </summary>
        private void Button_Update_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Update.UpdateManager.CheckUpdate();
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error("", ex);
            }
        }

        private void Button_Online_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Manager.FileManager.OpenOfficerQQ();
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error("", ex);
            }
        }

        public void Button_Option_Click(object sender, RoutedEventArgs e)
        {
            LoginOptionWindow optionWindow = new LoginOptionWindow();
            optionWindow.Owner = this.ParentWindow;
            optionWindow.ShowDialog();
            // IsSaved is true only after Submit stored the settings, so Cancel or a failed save
            // raises no event.
            if (optionWindow.IsSaved)
            {
                if (this.SettingChanged != null)
                {
                    this.SettingChanged(optionWindow.appSetting);
                }
            }
        }

        public UserControl GetContent()
        {
            return this;
        }
    }
}
