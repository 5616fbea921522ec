/*
 * Reports editor usage events to a tracking SDK. Each public Click or Show overload returns at
 * once when ApiConfigSet.SdkProid is 0. Otherwise it queues a thread-pool work item that builds a
 * SoftEvent, sends it through the shared static SDKManager, and then hands it to ShowEvent.
 * ShowEvent can pop up a summary of the event on the WPF UI thread. Errors on the worker thread
 * are logged and not rethrown, so a tracking failure never reaches the caller.
 */
using System;
using System.Threading;
using System.Windows;
using Jw.Common;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.Track;
namespace Editor.BLL.Factory
{
    public class EditorTrackingManager
    {
        /// <summary>
        /// One SDK instance, created when the class is first used and shared by every queued work
        /// item of every overload.
        /// </summary>
        static SDKManager manager = new SDKManager();
        /// <summary>
        /// Off by default. When true, each event that is sent successfully is also shown in a
        /// message box.
        /// </summary>
        public static bool ShowTrack { get; set; } = false;
        private static void ShowEvent(SoftEvent c)//测试用
        {
            try
            {
                if (c != null && ShowTrack)
                {
                    if (Application.Current != null)
                    {
                        // The caller is a thread-pool thread, so the message box is posted to the
                        // UI dispatcher. BeginInvoke does not wait, so the worker thread is not
                        // blocked while the box is open.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            string str = "";
                            // For example, a click with pnum "5-03-007" and no tags shows the
                            // event name followed by "|产品ID:5-03-007".
                            str = string.Format("类型:{0}|产品ID:{1}", c.en.ToString(), c.pnum);
                            if (!string.IsNullOrEmpty(c.et))
                            {
                                str += string.Format("|Tag:{0}", c.et);
                            }
                            if (!string.IsNullOrEmpty(c.ed))
                            {
                                str += string.Format("|Tag:{0}", c.ed);
                            }
                            MessageBox.Show(str);
                        }));
                    }

                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("埋点事件显示异常:", ex);
            }
        }
        /// <summary>
        /// 功能单击事件
        /// </summary>
        /// <param name="aModuleID">模块ID</param>
        /// <param name="aEventID">按钮ID</param>
        /// <param name="aEventTag">备用标签字段</param>
        /// <param name="aData">备用数据字段</param>
        /// <param name="aAsync">备用数据字段</param>
        public static void Click(EModuleCode aModuleID, long aEventID, string aEventTag = "", string aData = "", bool aAsync = true)
        {
            // A product id of 0 stops the call here, before any work is queued, so nothing reaches
            // the SDK.
            if (ApiConfigSet.SdkProid == 0)//试用
            {
                return;
            }
           // The caller returns as soon as the item is queued. The event is built and sent later
           // on a pool thread.
           ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    // SdkProid is read inside the work item, so the value used is the one current
                    // when the item runs, not when Click was called.
                    string proid = ((int)ApiConfigSet.SdkProid).ToString();
                    SoftEvent eve = new SoftEvent();
                    eve.en = EventName.单击;
                    eve.et = aEventTag;
                    eve.ed = aData;
                    eve.pid = proid;
                    // The code joins the product id, the module code padded to two digits and the
                    // event id padded to three. For example, product 5, module 3 and event 7 give
                    // "5-03-007". Padding only adds zeros, so module 123 stays "123".
                    eve.pnum = string.Format("{0}-{1}-{2}", proid, ((int)aModuleID).ToString("D2"), aEventID.ToString("D3"));
                    manager.EventSyn(eve);//埋点SDK点击泛型
                    // Runs only if EventSyn did not throw. If it throws, the catch logs the error
                    // and no message box appears.
                    ShowEvent(eve);
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error("埋点事件异常(点击按钮):", ex);
                }

            });
        }



        /// <summary>
        /// 功能单击事件v2
        /// </summary>
        /// <param name="aModuleID">模块ID</param>
        /// <param name="aEventID">按钮ID</param>
        /// <param name="aEventTag">备用标签字段</param>
        /// <param name="aData">备用数据字段</param>
        /// <param name="aAsync">备用数据字段</param>
        public static void Click(EModuleCodeV2 aModuleID, long aEventID, string aEventTag = "", string aData = "", bool aAsync = true)
        {
            if (ApiConfigSet.SdkProid == 0)//试用
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    string proid = ((int)ApiConfigSet.SdkProid).ToString();
                    SoftEvent eve = new SoftEvent();
                    eve.en = EventName.单击;
                    eve.et = aEventTag;
                    eve.ed = aData;
                    eve.pid = proid;
                    // For this overload the module code is padded to three digits, so product 5,
                    // module 3 and event 7 give "5-003-007".
                    eve.pnum = string.Format("{0}-{1}-{2}", proid, ((int)aModuleID).ToString("D3"), aEventID.ToString("D3"));
                    manager.EventSyn(eve);//埋点SDK点击泛型
                    ShowEvent(eve);
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error("埋点事件异常(点击按钮):", ex);
                }

            });
        }

        /// <summary>
        /// 功能显示事件
        /// </summary>
        /// <param name="aModuleID">模块ID</param>
        /// <param name="aEventID">按钮ID</param>
        /// <param name="aEventTag">备用标签字段</param>
        /// <param name="adata">备用数据字段</param>
        public static void Show(EModuleCode aModuleID, long aEventID, string aEventTag = "", string aData = "")
        {
            if (ApiConfigSet.SdkProid == 0)//试用
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    string proid = ((int)ApiConfigSet.SdkProid).ToString();
                    SoftEvent eve = new SoftEvent();
                    // Same flow as Click, but the event is recorded under the display event name
                    // instead of the click name.
                    eve.en = EventName.展现;
                    eve.et = aEventTag;
                    eve.ed = aData;
                    eve.pid = proid;
                    eve.pnum = string.Format("{0}-{1}-{2}", proid, ((int)aModuleID).ToString("D2"), aEventID.ToString("D3"));
                    manager.EventSyn(eve);
                    ShowEvent(eve);
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error("埋点事件异常(点击按钮):", ex);
                }

            });
        }

        /// <summary>
        /// 功能显示事件v2
        /// </summary>
        /// <param name="aModuleID">模块ID</param>
        /// <param name="aEventID">按钮ID</param>
        /// <param name="aEventTag">备用标签字段</param>
        /// <param name="adata">备用数据字段</param>
        public static void Show(EModuleCodeV2 aModuleID, long aEventID, string aEventTag = "", string aData = "")
        {
            if (ApiConfigSet.SdkProid == 0)//试用
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    string proid = ((int)ApiConfigSet.SdkProid).ToString();
                    SoftEvent eve = new SoftEvent();
                    eve.en = EventName.展现;
                    eve.et = aEventTag;
                    eve.ed = aData;
                    eve.pid = proid;
                    // Uses the same three-digit module padding as the v2 Click overload, so both
                    // v2 overloads produce pnum values of the same shape.
                    eve.pnum = string.Format("{0}-{1}-{2}", proid, ((int)aModuleID).ToString("D3"), aEventID.ToString("D3"));
                    manager.EventSyn(eve);
                    ShowEvent(eve);
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error("埋点事件异常(点击按钮):", ex);
                }

            });
        }
    }
}
