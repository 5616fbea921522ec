/*
 * A WPF window that moves itself off-screen and back when PopupWindowHelper raises its static hide
 * and show events. Its ShowDialog wraps the base modal call with setup and teardown. While the
 * dialog runs, the window at ReportConfig.SelfHandle is disabled through Win32, and the owner (or
 * the application main window) gets the ExWindow background flag if it lacked it; both are undone
 * in finally. The constructor subscribes to the events, and OnClosed removes the subscriptions and
 * sets IsClosed.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;
using Pro.Common.ExAttachedProperty;
using Report.ExControls.Windows;
using Application = System.Windows.Application;

namespace Report.MainReport.ExControls.Windows
{
    public class PopupNoMenuWindow : Window
    {
        #region 弹窗隐藏Win7兼容
        /// <summary>
        /// 当前窗体是否关闭
        /// </summary>
        public bool IsClosed { get; private set; }
        /// <summary>
        /// Top容器
        /// </summary>
        public double TempTop { get; set; }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            IsClosed = true;
            // Unsubscribing releases the static events' references to this window, so a closed
            // window stops receiving show and hide calls and does not stay reachable through them.
            PopupWindowHelper.ShowEvent -= PopupWindowHelper_ShowEvent;
            PopupWindowHelper.HideEvent -= PopupWindowHelper_HideEvent;
        }
        public PopupNoMenuWindow()
        {
            PopupWindowHelper.ShowEvent += PopupWindowHelper_ShowEvent;
            PopupWindowHelper.HideEvent += PopupWindowHelper_HideEvent;
        }

        /// <summary>
        /// 隐藏弹窗
        /// </summary>
        void PopupWindowHelper_HideEvent()
        {
            HidePopup();
        }
        /// <summary>
        /// 显示弹窗
        /// </summary>
        void PopupWindowHelper_ShowEvent()
        {
            ShowPopup();
        }
        /// <summary>
        /// 隐藏弹窗,通过设置位置
        /// </summary>
        private void HidePopup()
        {
            try
            {
                // The current Top is saved so ShowPopup can restore it; for example, Top 300
                // becomes -2000 and later returns to 300.
                TempTop = Top;
                Top = -2000;
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error("方法", ex);
            }
        }
        /// <summary>
        /// 显示弹窗
        /// </summary>
        private void ShowPopup()
        {
            try
            {
                Top = TempTop;
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error("方法", ex);
            }
        }
        #endregion

        /// <summary>
        /// Because of `new`, this wrapping runs only when the call is made through a
        /// PopupNoMenuWindow reference; a call through a Window reference goes straight to the base
        /// method.
        /// </summary>
        public new bool? ShowDialog()
        {
            if (Report.Model.Config.ReportConfig.SelfHandle != IntPtr.Zero)
            {
                Pro.Common.Tools.Win32Helper.EnableWindow(Report.Model.Config.ReportConfig.SelfHandle, false);
            }
            Window o = null;
            bool isBack = false;
            try
            {
                //获取当前弹窗所属的窗体
                if (Owner == null)
                {
                    o = Application.Current.MainWindow;
                }
                else
                {
                    o = this.Owner;
                }
                //如果当前未设置模糊背景，则设置
                if (o != null && !ExWindow.GetIsBackground(o))
                {
                    ExWindow.SetIsBackground(o, true);
                    // isBack records that this call set the flag, so finally clears only a
                    // background it set itself and leaves one set by an enclosing dialog.
                    isBack = true;
                }

                // A closed window cannot be shown again, so the stored DialogResult is returned;
                // finally still re-enables the handle and clears the background.
                if (IsClosed)
                {
                    return DialogResult;
                }

                PopupWindowHelper.PopupClose();

                return base.ShowDialog();
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error("报告打开报错", ex);
                // Any exception, including one from base.ShowDialog, is logged and returned as
                // false instead of being rethrown.
                return false;
            }
            finally
            {
                if (Report.Model.Config.ReportConfig.SelfHandle != IntPtr.Zero)
                {
                    Pro.Common.Tools.Win32Helper.EnableWindow(Report.Model.Config.ReportConfig.SelfHandle, true);
                }
                if (o != null)
                {
                    //取消模糊背景
                    if (isBack)
                    {
                        ExWindow.SetIsBackground(o, false);
                        isBack = false;
                    }
                }
            }
        }

    }
}
