/*
 * Runs an action off the calling thread, either on the thread pool or on a dedicated background
 * thread. Any exception is logged under the given method name, or under a default name from the
 * string table, and is not allowed to escape the thread.
 */
using System;
using System.Threading;

namespace Pro.EditorQH360Enterprise.Common
{
    public class ThreadWorkHelper
    {
        #region 线程池管理器
        /// <summary>
        /// 线程池管理
        /// </summary>
        /// <param name="Fun"></param>
        /// <param name="MethodName"></param>
        public static void Pool(Action Fun, string MethodName = "")
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    // Catching here matters because an exception that escapes a pool work item
                    // ends the process.
                    Fun();
                }
                catch (Exception ex)
                {
                    string strMethodName = MethodName;
                    if (string.IsNullOrEmpty(strMethodName))
                    {
                        strMethodName = Resources2.StringTable.UEYV8xkk1s(37470);
                    }
                    Diagnostics.AppLog.Log.Print.Error(strMethodName, ex);
                }
            });
        }
        #endregion


        #region 子线程中执行 (使用常规线程，设置为后台线程)
        /// <summary>
        /// 子线程中执行 (使用常规线程，设置为后台线程)
        /// </summary>
        /// <param name="Fun"></param>
        /// <param name="MethodName"></param>
        public static void NewThread(Action Fun, string MethodName = "")
        {
            // Each call creates a new thread, unlike Pool, so long-running work does not hold a
            // pool thread.
            Thread td = new Thread(() =>
            {
                try
                {
                    Fun();
                }
                catch (Exception ex)
                {
                    string strMethodName = MethodName;
                    if (string.IsNullOrEmpty(strMethodName))
                    {
                        strMethodName = Resources2.StringTable.UEYV8xkk1s(37516);
                    }
                    Diagnostics.AppLog.Log.Print.Error(strMethodName, ex);
                }
            });

            // A background thread does not keep the process alive once the foreground threads
            // finish, so the work can be cut off at exit.
            td.IsBackground = true;//设置为后台线程
            td.Start();
        }
        #endregion
    }
}
