/*
 * The guide's opening popup, whose single button closes it and shows NewGuidedContent as a modal
 * dialog owned by the main window at a fixed position.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pro.EditorBaiduEnterprise.Manager;

namespace Pro.EditorBaiduEnterprise.Controls.NewGuided
{
    public partial class NewGuidedFirst : Editor.Application.ExControls.Windows.ShellPopupTransparentWindow
    {
        public NewGuidedFirst()
        {
            InitializeComponent();
            Loaded_Function();
        }

        private void Loaded_Function()
        {
            Button_First.Click += new RoutedEventHandler(Button_First_Click);
        }

        private void Button_First_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This window closes before the next one is shown, so only one guide popup is open
                // at a time.
                this.Close();
                NewGuidedContent newGuidedContent = new NewGuidedContent();
                newGuidedContent.Owner = Manager.MianManager.Main;
                newGuidedContent.WindowStartupLocation = WindowStartupLocation.Manual;
                // With Manual startup, the window opens at Left 5 and Top 80.
                newGuidedContent.Left = 5;
                newGuidedContent.Top = 80;
                // ShowDialog blocks here until the content window closes.
                newGuidedContent.ShowDialog();
            }
            catch (Exception ex)
            {
                AppLogging.LogProvider.Log.Print.Error("NewGuidedFirst.Button_First_Click", ex);
                PopupManager.SetManual();
            }
        }
    }
}
