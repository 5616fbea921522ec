/*
 * Runs an action on a WPF dispatcher thread and logs any exception instead of letting it reach the
 * caller. Each method uses the given object's dispatcher, or the application's dispatcher when the
 * object is null. The OnCheck methods run the action inline when already on that dispatcher's
 * thread and otherwise marshal it. The Begin variants queue the action and return at once, while
 * the others block until it has run. Exceptions inside a marshalled action are logged with the
 * method name, and failures around the dispatch are caught by an outer catch.
 */
using MyLog = Report.Model.Log.MyLog;
using System;
using System.Windows;
using System.Windows.Threading;

namespace Report.Model.Common
{
    public class InvokeHelper
    {
        /// <summary>
        /// With neither an object nor a current application, the action still runs, inline on the
        /// calling thread.
        /// </summary>
        public static void BeginInvokeOnCheck(DispatcherObject control, Action action, DispatcherPriority aPriority = DispatcherPriority.Background)
        {
            try
            {
                if (control != null)
                {
                    // When CheckAccess is true the action runs directly, so it has finished before
                    // this method returns; otherwise it only gets queued.
                    if (control.Dispatcher.CheckAccess())
                        action();
                    else
                        control.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                action();
                            }
                            catch (Exception ex1)
                            {
                                MyLog.Log.Print.Error("InvokeHelper BeginInvokeOnCheck", ex1);
                            }
                        }));
                }
                else if (Application.Current != null)
                {
                    if (Application.Current.Dispatcher.CheckAccess())
                        action();
                    else
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                action();
                            }
                            catch (Exception ex1)
                            {
                                MyLog.Log.Print.Error("InvokeHelper BeginInvokeOnCheck", ex1);
                            }
                        }));
                }
                else
                {
                    // No dispatcher is reachable, for example outside a running WPF application,
                    // so the action runs on the caller's thread.
                    action();
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Blocks until the action has run on the target thread; unlike BeginInvokeOnCheck, when
        /// there is neither an object nor a current application the action is not run at all.
        /// </summary>
        public static void InvokeOnCheck(DispatcherObject control, Action action, DispatcherPriority aPriority = DispatcherPriority.Normal)
        {
            try
            {
                if (control != null)
                {
                    if (control.Dispatcher.CheckAccess())
                        action();
                    else
                        control.Dispatcher.Invoke(new Action(() =>
                        {
                            try
                            {
                                action();
                            }
                            catch (Exception ex1)
                            {
                                MyLog.Log.Print.Error("InvokeHelper InvokeOnCheck", ex1);
                            }
                        }));
                }
                else if (Application.Current != null)
                {
                    if (Application.Current.Dispatcher.CheckAccess())
                        action();
                    else
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            try
                            {
                                action();
                            }
                            catch (Exception ex1)
                            {
                                MyLog.Log.Print.Error("InvokeHelper InvokeOnCheck", ex1);
                            }
                        }));
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Queues the action even when already on the dispatcher thread, so it runs after the
        /// current work and this method returns immediately; with no object and no application
        /// nothing is queued.
        /// </summary>
        public static void BeginInvoke(DispatcherObject control, Action action, DispatcherPriority aPriority = DispatcherPriority.Background)
        {
            try
            {
                if (control != null)
                    control.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            action();
                        }
                        catch (Exception ex1)
                        {
                            MyLog.Log.Print.Error("InvokeHelper BeginInvoke", ex1);
                        }
                    }));
                else if (Application.Current != null)
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            action();
                        }
                        catch (Exception ex1)
                        {
                            MyLog.Log.Print.Error("InvokeHelper BeginInvoke", ex1);
                        }
                    }));
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        public static void Invoke(DispatcherObject control, Action action, DispatcherPriority aPriority = DispatcherPriority.Normal)
        {
            try
            {
                // The action is passed unwrapped here, so an exception it throws comes back out of
                // Invoke and is logged by the outer catch without the method name.
                if (control != null)
                    control.Dispatcher.Invoke(action);
                else if (Application.Current != null)
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            action();
                        }
                        catch (Exception ex1)
                        {
                            MyLog.Log.Print.Error("InvokeHelper Invoke", ex1);
                        }
                    }));
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }
    }
}
