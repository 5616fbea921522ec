/*
 * A dialog showing how many days remain, passed into the constructor; it has the same buttons and
 * Go flow as ExpiredWindow but no opt-out checkbox and no result property. The constructor stores
 * the day count and the payment-check flag before InitializeComponent. EventBind then wires the
 * handlers and writes the number into TextBlock_Desc. Go either opens the payment window and
 * closes on success, or opens an external member URL.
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
    /// Left7DaysWindow.xaml 的交互逻辑
    /// </summary>
    public partial class Left7DaysWindow : Window
    {
        private bool isEducationPermission = false;

        /// <summary>
        /// Used only for display; there is no range check, so 0 or a negative value is shown as
        /// given.
        /// </summary>
        private int leftDays = 0;
        public Left7DaysWindow(int aLeftDays)
        {
            this.isEducationPermission = false;
            this.leftDays = aLeftDays;
            if (PaymentManager.CheckPayment())
            {
                this.isEducationPermission = true;
            }
            else
            {
                this.isEducationPermission = false;
            }
            // Must precede EventBind, because EventBind reads the XAML-named elements and sets the
            // description text.
            InitializeComponent();
            EventBind();
        }

        private void EventBind()
        {
            try
            {
                EditorTrackingManager.Show(EModuleCode.PC版QhEditor, 203, EEditorWindows.会员推荐特权窗口, "");

                Button_Go.Click += Button_Go_Click;
                Button_Cancel.Click += Button_Cancel_Click;
                Button_Close.Click += Button_Close_Click;
                Button_Contact.Click += Button_Contact_Click;
                Button_VersionCompare.Click += Button_VersionCompare_Click;

                MouseMove += Window_MouseMove;

                // Shows only the bare number, for example 7 becomes "7". Because it comes after
                // the subscriptions in the same try block, the handlers are already attached if
                // this line fails.
                this.TextBlock_Desc.Text = this.leftDays.ToString();
            }
            catch (Exception ex)
            {
                Log.Print.Error("ExpiredWindow.EventBind", ex);
            }
        }

        private void Button_VersionCompare_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EditorTrackingManager.Click(EModuleCodeV2.QHEditorPluginInAutoCAD, 1005000, "", "", true);
                OpenFileHelper.OpenPermissionCompare();
            }
            catch (Exception ex)
            {
                Log.Print.Error("ExpiredWindow.Button_VersionCompare_Click", ex);
            }
        }

        private void Button_Contact_Click(object sender, RoutedEventArgs e)
        {
            OpenFileHelper.OpenOfficerQQ();
        }

        private void Button_Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Button_Go_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EditorTrackingManager.Click(EModuleCode.PC版QhEditor, 204, EEditorWindows.试用期剩最后1天窗口, "", true);

                if (this.isEducationPermission)
                {
                    // The payment result is not stored, so a caller cannot learn the outcome from
                    // this window after it closes.
                    if (PaymentManager.ShowPaymentWindow(EEditorWindows.试用期剩7天窗口))
                    {
                        Close();
                    }
                }
                else
                {
                    // When the payment check failed in the constructor, the member page opens
                    // externally and the dialog remains open.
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
                // The surrounding check keeps DragMove from being called without the left button
                // held.
                DragMove();
            }
        }
    }
}
