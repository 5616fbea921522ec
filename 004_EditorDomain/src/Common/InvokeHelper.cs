using System;
using System.Windows;
using System.Windows.Threading;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 界面线程调用: runs an action on the dispatcher of the given control (or of the application
    /// when the control is null). Errors are only logged; the caller carries on.
    /// </summary>
    public class InvokeHelper
    {
        /// <summary>
        /// Waits for the action on the control's dispatcher. With neither a control nor an
        /// application the action runs on the calling thread.
        /// </summary>
        public static void Invoke(DispatcherObject control, Action action, DispatcherPriority aPriority = DispatcherPriority.Normal)
        {
            try
            {
                Dispatcher dispatcher = GetDispatcher(control);
                if (dispatcher != null)
                    dispatcher.Invoke(action, aPriority);
                else
                    action();
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("InvokeHelper Invoke", ex);
            }
        }

        /// <summary>
        /// Like Invoke, but runs the action at once when already on the dispatcher's thread.
        /// </summary>
        public static void InvokeOnCheck(DispatcherObject control, Action action, DispatcherPriority aPriority = DispatcherPriority.Normal)
        {
            try
            {
                Dispatcher dispatcher = GetDispatcher(control);
                if (dispatcher == null || dispatcher.CheckAccess())
                    action();
                else
                    dispatcher.Invoke(action, aPriority);
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("InvokeHelper InvokeOnCheck", ex);
            }
        }

        /// <summary>
        /// Queues the action without waiting, so it runs after the current work.
        /// </summary>
        public static void BeginInvoke(DispatcherObject control, Action action, DispatcherPriority aPriority = DispatcherPriority.Background)
        {
            try
            {
                Dispatcher dispatcher = GetDispatcher(control);
                if (dispatcher != null)
                    dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Queued work runs later, outside this try, so it needs its own handler.
                        try
                        {
                            action();
                        }
                        catch (Exception ex1)
                        {
                            Pro.Custom.Log.MyLog.Log.Print.Error("InvokeHelper BeginInvoke", ex1);
                        }
                    }), aPriority);
                else
                    action();
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("InvokeHelper BeginInvoke", ex);
            }
        }

        private static Dispatcher GetDispatcher(DispatcherObject control)
        {
            if (control != null)
                return control.Dispatcher;
            return System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : null;
        }
    }
}
