/*
 * Runs a guide in one popup window with three panels, only one of which is visible at a time. The
 * first button switches to the bidding panel and moves the window to Top 160. The second button
 * switches to the report panel and moves the window to Top 240. The third button closes the
 * window. Every error path logs the exception and calls PopupManager.SetManual. The closing step
 * calls SetManual whatever the outcome.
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
    /// <summary>
    /// NewGuidedContent.xaml 的交互逻辑
    /// </summary>
    public partial class NewGuidedContent : JwWindowPopup
    {
        public NewGuidedContent()
        {
            InitializeComponent();
            // The buttons are created from XAML inside InitializeComponent, so the handlers can
            // only be attached after it has run.
            InitEvents();
        }

        /// <summary>
        /// Each button moves the guide forward one step: Button_Editor leads to the bidding panel,
        /// Button_Bidding to the report panel, and Button_Report to closing the window.
        /// </summary>
        private void InitEvents()
        {
            Button_Editor.Click += Button_Editor_Click;
            Button_Bidding.Click += Button_Bidding_Click;
            Button_Report.Click += Button_Report_Click;
        }

        /// <summary>
        /// 报表设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Button_Report_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("NewGuidedContent Button_Report_Click 异常：", ex);
            }
            finally
            {
                // This call sits in finally, so SetManual runs whether Close succeeds or throws.
                Pro.EditorQH360Enterprise.Manager.PopupManager.SetManual();
            }
        }


        /// <summary>
        /// 竞价排名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Button_Bidding_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The panel swap and the move both go through InvokeHelper with this window as the
                // target and Normal dispatcher priority.
                Editor.Domain.Common.InvokeHelper.Invoke(this, () =>
                {
                    try
                    {
                        Grid_NewGuided_Editor.Visibility = Visibility.Collapsed;
                        Grid_NewGuided_Bidding.Visibility = Visibility.Collapsed;
                        // All three visibilities are set explicitly, so exactly one panel shows
                        // afterwards, here the report panel.
                        Grid_NewGuided_Report.Visibility = Visibility.Visible;

                        // The window moves down in steps: the opener places it at Top 80, the
                        // second step at 160 and this last step at 240.
                        base.Top = 240;
                    }
                    catch (Exception ex)
                    {
                        // The inner catch handles failures in the swap itself, and the outer catch
                        // handles failures from the Invoke call. Both log the exception and call
                        // SetManual.
                        Diagnostics.AppLog.Log.Print.Error("NewGuidedContent Button_Bidding_Click 异常：", ex);
                        Pro.EditorQH360Enterprise.Manager.PopupManager.SetManual();
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("NewGuidedContent Button_Bidding_Click 异常：", ex);
                Pro.EditorQH360Enterprise.Manager.PopupManager.SetManual();
            }
        }

        /// <summary>
        /// 引流
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Button_Editor_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Editor.Domain.Common.InvokeHelper.Invoke(this, () =>
                {
                    try
                    {
                        Grid_NewGuided_Editor.Visibility = Visibility.Collapsed;
                        // The first step hides its own panel and reveals the bidding panel.
                        Grid_NewGuided_Bidding.Visibility = Visibility.Visible;
                        Grid_NewGuided_Report.Visibility = Visibility.Collapsed;

                        base.Top = 160;
                    }
                    catch (Exception ex)
                    {
                        Diagnostics.AppLog.Log.Print.Error("NewGuidedContent Button_Editor_Click 异常：", ex);
                        Pro.EditorQH360Enterprise.Manager.PopupManager.SetManual();
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("NewGuidedContent Button_Editor_Click 异常：", ex);
                Pro.EditorQH360Enterprise.Manager.PopupManager.SetManual();
            }
        }
    }
}
