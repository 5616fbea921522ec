/*
 * A WPF window that parks itself off-screen when PopupWindowHelper raises HideEvent and moves back
 * to its saved Top on ShowEvent. It drops both subscriptions when it closes. Its ShowDialog
 * disables the window behind EditorConfig.SelfHandle and flags the owner, or else the main window,
 * as background. It then calls PopupWindowHelper.PopupClose and shows modally, and its finally
 * block undoes both changes.
 */
using System;
using System.Windows;
using Editor.Domain.Config;

namespace Pro.ExControls.Windows
{
    public class PopupNoMenuWindow: Window
    {
        /// <summary>
        /// Set in OnClosed, so ShowDialog can skip showing a window that has already closed.
        /// </summary>
        public Boolean IsClosed { get; private set; }
        public Double TempTop { get; set; }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            IsClosed = true;
            // The events are static, so without this the closed window stays referenced and keeps
            // reacting to them.
            PopupWindowHelper.ShowEvent -= PopupWindowHelper_ShowEvent;
            PopupWindowHelper.HideEvent -= PopupWindowHelper_HideEvent;
        }
        public PopupNoMenuWindow()
        {
            PopupWindowHelper.ShowEvent += PopupWindowHelper_ShowEvent;
            PopupWindowHelper.HideEvent += PopupWindowHelper_HideEvent;
        }

        private void PopupWindowHelper_HideEvent()
        {
            try
            {
                TempTop = Top; 
                // Moves the window out of view rather than hiding it. For example, Top 300 is
                // saved and becomes -2000, then ShowEvent restores 300.
                Top = -2000;
            }
            catch (Exception ex)
            {
                AppLogging.LoggerHost.Log.Print.Error("PopupNoMenuWindow ShowDialog() 发生错误", ex);
            }
        }
        private void PopupWindowHelper_ShowEvent()
        {
            try
            {
                Top = TempTop;
            }
            catch (Exception ex)
            {
                AppLogging.LoggerHost.Log.Print.Error("PopupNoMenuWindow ShowDialog() 发生错误", ex);
            }
        }
        /// <summary>
        /// 'new' hides Window.ShowDialog, so only calls through a PopupNoMenuWindow-typed reference
        /// run this code.
        /// </summary>
        public new Nullable<Boolean> ShowDialog()
        {
            if (EditorConfig.SelfHandle != IntPtr.Zero)
            {
                Win32Helper.EnableWindow(EditorConfig.SelfHandle, false);
            }

            Window wnd = null;
            // Lets finally clear the background flag only if this call set it, leaving a flag set
            // by someone else alone.
            bool bAsBackground = false;
            try
            {
                if (Owner == null)
                {
                    wnd = System.Windows.Application.Current.MainWindow;
                }
                else
                {
                    wnd = Owner;
                }

                if (null != wnd)
                {
                    if (!ExWindow.GetIsBackground(wnd))
                    {
                        //不当背景置1
                        ExWindow.SetIsBackground(wnd, true);
                        bAsBackground = true;
                    }
                }
                if (IsClosed)
                {
                    // WPF cannot show a closed window again, so the result of its earlier run is
                    // returned.
                    return DialogResult;
                }
                else
                {
                    PopupWindowHelper.PopupClose();
                    return base.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                AppLogging.LoggerHost.Log.Print.Error("PopupNoMenuWindow ShowDialog() 发生错误", ex);
                // A failure reads the same as a cancelled dialog.
                return false;
            }
            finally
            {
                // Runs on every path, including the early return.
                if (EditorConfig.SelfHandle != IntPtr.Zero)
                {
                    Win32Helper.EnableWindow(EditorConfig.SelfHandle, true);
                }
                if (null != wnd)
                {
                    if (bAsBackground)
                    {
                        ExWindow.SetIsBackground(wnd, false);
                        bAsBackground = false;
                    }
                }
            }
        }
    }
}
