using System;
using System.Windows;
using System.Windows.Controls;
using Editor.Domain.Common;

namespace Editor.Application.CustomControls.CustomProgressBar
{
    /// <summary>
    /// 任务进度框: ShowDialog runs the command on a background thread with the given arguments and
    /// shows its progress and messages; the dialog closes when the command completes (if the
    /// command closes itself) or is cancelled.
    /// </summary>
    public class TaskProgressBar : Window
    {
        private readonly TaskCommand mCommand;
        private readonly ProgressBar mBar = new ProgressBar { Height = 18, Minimum = 0, Maximum = 1 };
        private readonly TextBlock mMessage = new TextBlock { Margin = new Thickness(0, 0, 0, 8) };

        public TaskProgressBar(TaskCommand aCommand, bool aCanCancel = true, bool aCanHide = false, bool aIsTopmost = false)
        {
            mCommand = aCommand;
            Title = aCommand == null ? "" : aCommand.TaskName;
            Width = 420;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Topmost = aIsTopmost;
            if (Owner == null && System.Windows.Application.Current != null && System.Windows.Application.Current.MainWindow != this)
            {
                Owner = System.Windows.Application.Current.MainWindow;
            }

            StackPanel panel = new StackPanel { Margin = new Thickness(16) };
            mMessage.Text = Title;
            panel.Children.Add(mMessage);
            panel.Children.Add(mBar);
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
            if (aCanHide)
            {
                Button hide = new Button { Content = "隐藏", MinWidth = 70, Margin = new Thickness(4, 0, 0, 0) };
                hide.Click += (s, e) => { if (mCommand != null) mCommand.Hidden(); Hide(); };
                buttons.Children.Add(hide);
            }
            if (aCanCancel)
            {
                Button cancel = new Button { Content = "取消", MinWidth = 70, Margin = new Thickness(4, 0, 0, 0) };
                cancel.Click += (s, e) => { if (mCommand != null) mCommand.Cancel(); };
                buttons.Children.Add(cancel);
            }
            panel.Children.Add(buttons);
            Content = panel;

            if (mCommand != null)
            {
                mCommand.ReportValueEvent += Command_ReportValue;
                mCommand.ReportMessageEvent += Command_ReportMessage;
                mCommand.CompleteEvent += Command_Complete;
                mCommand.CancelEvent += Command_Cancel;
                mCommand.ShowEvent += c => Dispatcher.BeginInvoke(new Action(() => { if (!IsVisible) Show(); }));
            }
        }

        /// <summary>
        /// 执行任务并显示进度; returns when the dialog closes.
        /// </summary>
        public bool? ShowDialog(params object[] args)
        {
            if (mCommand == null)
            {
                return false;
            }
            Loaded += (s, e) => mCommand.AsynExcute(args);
            return base.ShowDialog();
        }

        private void Command_ReportValue(TaskCommand comm, double avalue, double amaxvalue, object data)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                mBar.Maximum = amaxvalue <= 0 ? 1 : amaxvalue;
                mBar.Value = Math.Min(avalue, mBar.Maximum);
            }));
        }

        private void Command_ReportMessage(TaskCommand comm, object data)
        {
            Dispatcher.BeginInvoke(new Action(() => { mMessage.Text = data == null ? "" : data.ToString(); }));
        }

        private void Command_Complete(TaskCommand comm, bool? result, string message, object data)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (!string.IsNullOrEmpty(message))
                {
                    mMessage.Text = message;
                }
                if (comm.IsAutoClose != false)
                {
                    Close();
                }
            }));
        }

        private void Command_Cancel(TaskCommand comm)
        {
            Dispatcher.BeginInvoke(new Action(Close));
        }
    }
}
