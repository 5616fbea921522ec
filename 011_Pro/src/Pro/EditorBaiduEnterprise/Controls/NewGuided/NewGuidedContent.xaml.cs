/*
 * A three-step guided tour popup in which each button click hides the current panel, shows the
 * next one and moves the window lower. The Editor button leads to the Bidding panel and the
 * Bidding button leads to the Report panel, each through InvokeHelper at Normal dispatcher
 * priority. The Report button closes the window. Whenever a step fails or the tour ends, the error
 * is logged and PopupManager.SetManual is called.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pro.EditorBaiduEnterprise.Manager;

namespace Pro.EditorBaiduEnterprise.Controls.NewGuided
{
    public partial class NewGuidedContent : Editor.Application.ExControls.Windows.ShellPopupTransparentWindow
    {
        public NewGuidedContent()
        {
            InitializeComponent();
            // The handlers are attached after InitializeComponent because the named buttons exist
            // only once the XAML has loaded.
            Loaded_Function();
        }

        private void Loaded_Function()
        {
            Button_Editor.Click += new RoutedEventHandler(Button_Editor_Click);
            Button_Bidding.Click += new RoutedEventHandler(Button_Bidding_Click);
            Button_Report.Click += new RoutedEventHandler(Button_Report_Click);
        }

        void Button_Editor_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The panel switch itself lives in Action_Click. This catch only sees exceptions
                // raised by the Invoke call, because Action_Click has its own catch.
                Editor.Domain.Common.InvokeHelper.Invoke(
                            this,
                            new Action(Action_Click),
                            System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                AppLogging.LogProvider.Log.Print.Error("NewGuidedContent.Action_Click", ex);
                PopupManager.SetManual();
            }
        }

        void Button_Bidding_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Editor.Domain.Common.InvokeHelper.Invoke(
                            this,
                            new Action(Action_Click_Bidding),
                            System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                AppLogging.LogProvider.Log.Print.Error("NewGuidedContent.Action_Click_Bidding", ex);
                PopupManager.SetManual();
            }
        }

        void Button_Report_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Closing is the final step of the tour and needs no panel change.
                this.Close();
            }
            catch (Exception ex)
            {
                AppLogging.LogProvider.Log.Print.Error("NewGuidedContent.Button_Report_Click", ex);
            }
            finally
            {
                // Because this is in finally, SetManual runs whether Close succeeds or throws, so
                // the Report step always ends with it.
                PopupManager.SetManual();
            }
        }

        private void Action_Click_Bidding()
        {
            try
            {
                // Exactly one of the three grids is visible after each step. Hidden keeps the
                // other panels' layout space reserved.
                this.Grid_NewGuided_Editor.Visibility = Visibility.Hidden;
                this.Grid_NewGuided_Bidding.Visibility = Visibility.Hidden;
                this.Grid_NewGuided_Report.Visibility = Visibility.Visible;

                // Top climbs with each step, from 80 when NewGuidedFirst opens the window to 160
                // for Bidding and 240 for Report. Left stays at 5.
                this.Top = 240;
            }
            catch (Exception ex)
            {
                AppLogging.LogProvider.Log.Print.Error("NewGuidedContent.Action_Click_Bidding", ex);
                PopupManager.SetManual();
            }
        }

        private void Action_Click()
        {
            try
            {
                this.Grid_NewGuided_Editor.Visibility = Visibility.Hidden;
                this.Grid_NewGuided_Bidding.Visibility = Visibility.Visible;
                this.Grid_NewGuided_Report.Visibility = Visibility.Hidden;

                this.Top = 160;
            }
            catch (Exception ex)
            {
                AppLogging.LogProvider.Log.Print.Error("NewGuidedContent.Action_Click", ex);
                PopupManager.SetManual();
            }
        }
    }
}
