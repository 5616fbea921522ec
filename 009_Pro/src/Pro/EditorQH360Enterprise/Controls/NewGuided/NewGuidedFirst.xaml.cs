/*
 * Shows the guide's first screen, whose single button closes this popup and opens NewGuidedContent
 * as a modal dialog owned by the main window. Any failure is logged and followed by a call to
 * PopupManager.SetManual.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain;
using Privonex.MainSDK;
using Privonex.Login;
using Privonex.AdSDK;
using Editor.BLL;
using Jw.Control;

namespace Pro.EditorQH360Enterprise.Controls.NewGuided
{
    public partial class NewGuidedFirst : JwWindowPopup
    {
        public NewGuidedFirst()
        {
            InitializeComponent();
            InitEvents();
        }

        private void InitEvents()
        {
            Button_First.Click += Button_First_Click;
        }

        void Button_First_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This popup closes before the next one opens, so only one guide window is on
                // screen. ShowDialog then blocks until that window closes.
                this.Close();

                new NewGuidedContent()
            {
                // With Manual startup, Left 5 and Top 80 take effect, and later steps move the
                // window from this Top.
                Owner = Pro.EditorQH360Enterprise.Manager.MianManager.Main,
                WindowStartupLocation = WindowStartupLocation.Manual,
                Left = 5,
                Top = 80
            }.ShowDialog();
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("NewGuidedContent NewGuidedFirst_Loaded 异常：", ex);
                Pro.EditorQH360Enterprise.Manager.PopupManager.SetManual();
            }
        }
    }
}
