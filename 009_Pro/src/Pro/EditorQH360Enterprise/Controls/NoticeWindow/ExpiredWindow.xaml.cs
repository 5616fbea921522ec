/*
 * A notice dialog that decides once, at construction, whether PaymentManager.CheckPayment passes,
 * then builds the XAML UI and wires its buttons, opt-out checkbox and drag handler. The Go button
 * branches on that stored flag. When it passed, the in-app payment window opens, its result goes
 * into ReturnResult, and the dialog closes on success. Otherwise an external member URL opens
 * through Process.Start and the dialog stays up. The checkbox persists the inverse of its state
 * through EditorSettingManager. Most handlers catch and log exceptions, so a failure leaves the
 * window open.
 */
using Editor.Application.Manager;
using Pro.EditorQH360Enterprise.Manager;
using Editor.BLL.Factory;
using Privonex.MainSDK.V2.MyEnums;
using Pro.EditorQH360Enterprise.Common;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using static Diagnostics.AppLog;

namespace Pro.EditorQH360Enterprise.Controls.NoticeWindow
{
    /// <summary>
    /// ExpiredWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ExpiredWindow : Window
    {
        /// <summary>
        /// Only Button_Go_Click assigns this, so closing through Close or Cancel leaves it false;
        /// callers read it after the window has closed.
        /// </summary>
        public bool ReturnResult { get; set; } = false;

        /// <summary>
        /// Captured once in the constructor, so a change in payment state while the window is open
        /// does not change what Go does.
        /// </summary>
        private bool isEducationPermission = false;

        public ExpiredWindow()
        {
            this.isEducationPermission = false;
            if (PaymentManager.CheckPayment())
            {
                this.isEducationPermission = true;
            }
            else
            {
                this.isEducationPermission = false;
            }
            // InitializeComponent must run before EventBind, because EventBind uses the named XAML
            // elements, which are null until then.
            InitializeComponent();
            EventBind();
        }

        private void EventBind()
        {
            try
            {
                // The show event and every handler subscription share one try block, so if this
                // call throws, no button, checkbox or drag handler gets attached.
                EditorTrackingManager.Show(EModuleCode.PC版QhEditor, 203, EEditorWindows.会员推荐特权窗口, "");

                Button_Go.Click += Button_Go_Click;
                Button_Cancel.Click += Button_Cancel_Click;
                Button_Close.Click += Button_Close_Click;
                Button_Contact.Click += Button_Contact_Click;
                Button_VersionCompare.Click += Button_VersionCompare_Click;

                // The saved setting is the inverse of the checkbox: checked means "do not notify"
                // and saves false.
                CheckBox_ExpiredNotNotice.Checked += CheckBox_ExpiredNotNotice_Checked;
                CheckBox_ExpiredNotNotice.Unchecked += CheckBox_ExpiredNotNotice_Unchecked;

                // The window is moved by dragging anywhere on it, handled in Window_MouseMove.
                MouseMove += Window_MouseMove;
            }
            catch (Exception ex)
            {
                Log.Print.Error("ExpiredWindow.EventBind", ex);
            }
        }

        private void CheckBox_ExpiredNotNotice_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unchecking turns expiry notices back on by saving true.
                EditorSettingManager.SaveIsNoticeExpired(true);
            }
            catch (Exception ex)
            {
                Log.Print.Error("ExpiredWindow.CheckBox_ExpiredNotNotice_Unchecked", ex);
            }
        }

        private void CheckBox_ExpiredNotNotice_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                EditorSettingManager.SaveIsNoticeExpired(false);
            }
            catch (Exception ex)
            {
                Log.Print.Error("ExpiredWindow.CheckBox_ExpiredNotNotice_Unchecked", ex);
            }
        }

        private void Button_VersionCompare_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EditorTrackingManager.Click(EModuleCodeV2.QHEditorPluginInAutoCAD, 1005000, "", "", true);
                // The tracking call runs first, so if it throws, the comparison page is not opened
                // and only a log entry results.
                OpenFileHelper.OpenPermissionCompare();
            }
            catch (Exception ex)
            {
                Log.Print.Error("ExpiredWindow.Button_VersionCompare_Click", ex);
            }
        }
        private void Button_Contact_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other non-closing handlers, this call has no try/catch, so any exception
            // reaches the WPF dispatcher.
            OpenFileHelper.OpenOfficerQQ();
        }

        private void Button_Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel behaves exactly like Close and does not touch ReturnResult.
            Close();
        }

        private void Button_Go_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EditorTrackingManager.Click(EModuleCode.PC版QhEditor, 204, EEditorWindows.试用期剩最后1天窗口, "", true);

                if (this.isEducationPermission)
                {
                    // If the payment window returns false, ReturnResult becomes false and the
                    // dialog stays open, so the user can try again.
                    this.ReturnResult = PaymentManager.ShowPaymentWindow(EEditorWindows.试用期剩最后1天窗口);
                    if (this.ReturnResult)
                    {
                        Close();
                    }
                }
                else
                {
                    // The external page opens through the shell, and this dialog stays open behind
                    // it.
                    System.Diagnostics.Process.Start(Common.Constant.GoSetMemberUrl);
                }
            }
            catch (Exception ex)
            {
                Log.Print.Error("试用期剩最后1天窗口 Button_Go_Click", ex);
            }
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            //当窗口左击左键时，整个窗口可以随着鼠标移动
            if (e.MouseDevice.LeftButton == MouseButtonState.Pressed)
            {
                // DragMove is only valid while the left button is down, which is why the call sits
                // behind this check.
                DragMove();
            }
        }
    }
}
