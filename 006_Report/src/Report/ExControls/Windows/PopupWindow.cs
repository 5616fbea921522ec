/*
 * A modal popup base window that greys out its owner, or the main window when it has no owner,
 * while it is shown. It does this by setting the ExWindow.IsBackground attached property for the
 * duration of ShowDialog and clearing it afterwards. Command bindings route the standard close,
 * maximise, minimise and restore commands to SystemCommands, enabled according to ResizeMode.
 * IsClosed lets ShowDialog return the stored DialogResult for a window that has already closed
 * instead of showing it again. OnApplyTemplate picks the WindowLayer grid out of the applied
 * template.
 */
using log4net;
using Report.Model.Log;
using Pro.Common;
using Pro.Common.ExAttachedProperty;
using Pro.Common.ExControls.Windows;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Report.ExControls.Windows
{
    /// <summary>
    /// 弹出窗体
    /// <para>为了实现复杂的弹框，ShowDialog弹出的窗体在关闭时，会强制关闭</para>
    /// </summary>
    public class PopupWindow : CommonWindow
    {
        /// <summary>
        /// Set only after base.OnClosed runs. WPF cannot show a closed window again, so ShowDialog
        /// checks this first.
        /// </summary>
        public bool IsClosed { get; private set; }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            IsClosed = true;
        }

        public PopupWindow()
            : base()
        {
            // Makes WPF apply the style keyed to PopupWindow; that template is expected to supply
            // the "WindowLayer" part.
            DefaultStyleKey = typeof(PopupWindow);

            // Maximise and Restore share OnCanResizeWindow, so both are disabled together when the
            // window is not resizable.
            this.CommandBindings.Add(new CommandBinding(SystemCommands.CloseWindowCommand, this.OnCloseWindow));
            this.CommandBindings.Add(new CommandBinding(SystemCommands.MaximizeWindowCommand, this.OnMaximizeWindow, this.OnCanResizeWindow));
            this.CommandBindings.Add(new CommandBinding(SystemCommands.MinimizeWindowCommand, this.OnMinimizeWindow, this.OnCanMinimizeWindow));
            this.CommandBindings.Add(new CommandBinding(SystemCommands.RestoreWindowCommand, this.OnRestoreWindow, this.OnCanResizeWindow));
        }

        #region 逻辑操作，XAML绑定操作


        private void OnCanMinimizeWindow(object target, CanExecuteRoutedEventArgs e)
        {
            // Minimise is allowed for CanMinimize, CanResize and CanResizeWithGrip; only NoResize
            // disables it.
            e.CanExecute = ResizeMode != ResizeMode.NoResize;
        }

        private void OnCloseWindow(object target, ExecutedRoutedEventArgs e)
        {
            
            SystemCommands.CloseWindow(this);
        }

        private void OnMaximizeWindow(object target, ExecutedRoutedEventArgs e)
        {
            SystemCommands.MaximizeWindow(this);
        }

        private void OnMinimizeWindow(object target, ExecutedRoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        private void OnRestoreWindow(object target, ExecutedRoutedEventArgs e)
        {
            SystemCommands.RestoreWindow(this);
        }

        private void OnCanResizeWindow(object target, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.ResizeMode == ResizeMode.CanResize || this.ResizeMode == ResizeMode.CanResizeWithGrip;
        }

        #endregion

        /// <summary>
        /// 以模式弹出窗口(如果没有设置Owner，默认为主窗口)
        ///  <para>说明：一般外部调用的时候，如果没有明确知道Owner是什么，就不要使用该方法，会造成找不到Owner的情况</para>
        ///  <para>解决办法（二选一）：</para>
        ///  <para>1、Owner明确指定</para>
        ///  <para>2、使用ShowDialog2方法</para>
        /// </summary>
        public new bool? ShowDialog()
        {
            Window win = null;
            bool oldIsBackground = false;
            try
            {
                if (this.Owner == null)
                {
                    win = Application.Current.MainWindow;
                }
                else
                {
                    win = this.Owner;
                }
                {
                    if (win != null)
                    {
                        // Greys the window only if it is not already grey, and records that this
                        // call did it. Example: an outer dialog greys the main window; an inner
                        // dialog finds it grey and leaves oldIsBackground false, so only the outer
                        // dialog clears it.
                        if (!ExWindow.GetIsBackground(win))
                        {
                            ExWindow.SetIsBackground(win, true);
                            oldIsBackground = true;
                        }
                    }
                }
                //当窗口已经关闭，已经手动关闭了
                if (IsClosed)
                {
                    return this.DialogResult;
                }
                // Blocks until the dialog closes; the finally block then removes the grey state.
                return base.ShowDialog();
            }
            catch (Exception ex)
            {
                // Any exception, including one from base.ShowDialog, is logged and returned as
                // false; the finally block still runs.
                MyLog.Log.Print.Error("ShowDialog", ex);
                return false;
            }
            finally
            {
                if (win != null)
                {
                    //ExWindow相关的属性因为是结合Background一起用的，
                    //需要在弹出窗体前设置，否则会出现Background还没绑定到ExWindows的属性中，
                    //就获取了，从而导致没有曲线

                    //因为通过Attached实现了，刚好可以通过外部设置
                    {
                        // Clears the grey state only when this call set it, so the greying of an
                        // enclosing dialog survives.
                        if (oldIsBackground == true)
                        {
                            ExWindow.SetIsBackground(win, false);
                            oldIsBackground = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 以模式弹出窗口(不确定Owner的时候使用)
        ///  <para>说明：这里设置的灰色，其中主窗口内部Owner中的窗体也会根据ExWindow的background变灰，
        ///  ，这样就会造成Owner的Owner都变灰了，就要求所有的Window都放入FrameBack，不能有开连弹窗，和独立窗口</para>
        ///  <para>解决办法（三选一）：</para>
        ///  <para>1、确保所有的Window都在FrameBack</para>
        ///  <para>2、确保最终的Window没有非法的窗口关系（不能在FrameBack包含的Window中弹出窗口，如果要，必须明确Owner）</para>
        ///  <para>2、如果确实有复杂的窗口层级关系，可以使用该方法</para>
        /// </summary>
        public bool? ShowDialog2()
        {
            // Shows the dialog with no greying, no IsClosed check and no exception handling.
            return base.ShowDialog();
        }

        /// <summary>
        /// 以模式弹出窗口(如果没有设置Owner，默认为主窗口)
        /// <para>此方法，你可以指定窗体是否变灰</para>
        /// </summary>
        /// <param name="IsGray">true:变灰,false:不变灰</param>
        public bool? ShowDialog(bool IsGray = true)
        {
            // Unlike the parameterless overload, this sets the flag to true and back to false
            // unconditionally. It therefore clears greying that was already on before the call,
            // and exceptions reach the caller.
            if (IsGray)
            {
                Window win = null;
                try
                {
                    if (this.Owner == null)
                    {
                        win = Application.Current.MainWindow;
                    }
                    else
                    {
                        win = this.Owner;
                    }
                    if (win != null)
                    {
                        ExWindow.SetIsBackground(win, true);
                    }
                   return base.ShowDialog();
                }
                finally
                {
                    if (win != null)
                    {
                        ExWindow.SetIsBackground(win, false);
                    }
                }
            }
            else
            {
                return base.ShowDialog();
            }
        }


        #region Windows 属性

        //部分属性在父类
        //表示移动信息的层
        private Grid _WindowLayer;

        /// <summary>
        /// Null until OnApplyTemplate has run, and stays null if the template has no "WindowLayer"
        /// part.
        /// </summary>
        public override Grid WindowLayer
        {
            get { return _WindowLayer; }
        }

        #endregion

        #region 自定义模板启用

        /// <summary>
        /// 自定义模板启用必须
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            try
            {
                // GetTemplateChild returns null for a missing part, and casting null succeeds. A
                // part that is not a Grid throws on the cast, and that exception is logged below.
                _WindowLayer = (Grid)GetTemplateChild("WindowLayer");
            }
            catch (Exception ex)
            {
                Report.MainReport.Log.ReportLog.Report.Print.Error(ex);
            }
        }

        #endregion
    }
}
