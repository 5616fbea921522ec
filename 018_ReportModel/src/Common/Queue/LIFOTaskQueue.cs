/*
 * Runs only the most recently added task and stops the one in progress. A background dispatcher
 * thread takes items from a blocking collection and skips any item that has newer ones queued
 * behind it. For the newest item, it sets TaskCancel on the running task, waits until bTaskFinish
 * is set, then starts the item on its own background thread. ExceTaskThread calls the handler and
 * sets bTaskFinish when it ends. The handler is expected to poll its state's TaskCancel to stop
 * early. CurExceLife and bTaskFinish are shared by the dispatcher, the worker and ClearTask.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Report.Model.Log;
using System.Collections.Concurrent;
using System.Threading;

using Pro.Common;
using System.Windows;

namespace Report.Model.Common.Queue
{
    //后进先出的消息队列
    public class LIFOTaskQueue
    {
        #region Private member
        //线程安全队列
        private BlockingCollection<LIFOTaskState> taskQueue;
        //任务处理函数
        Action<LIFOTaskState> TaskSolveFun;

        //任务处理线程
        private Thread taskthread = null;

        //当前处理的任务
        private LIFOTaskState CurExceLife = null;
        //任务是否处理完成
        private bool bTaskFinish = false;
        #endregion

        #region Public Method

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="aWordFun">任务处理函数(任何时候有最新的任务到来，都会将之前的任务进行停止)</param>
        public LIFOTaskQueue(Action<LIFOTaskState> aWordFun)
        {
            // The collection is created before the dispatcher starts, so TaskThread never takes
            // from a null queue.
            taskQueue = new BlockingCollection<LIFOTaskState>();
            try
            {
                TaskSolveFun = aWordFun;

                if (taskthread == null)
                {
                    taskthread = new Thread(TaskThread);
                    // Background threads do not keep the process alive, which matters because the
                    // dispatcher loop never returns.
                    taskthread.IsBackground = true;
                    taskthread.Start();
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }



        /// <summary>
        /// 构造函数()
        /// </summary>
        public LIFOTaskQueue()
        {
            // With this constructor TaskSolveFun stays null, so tasks are taken and marked
            // finished but nothing is run.
            taskQueue = new BlockingCollection<LIFOTaskState>();
            try
            {
                if (taskthread == null)
                {
                    taskthread = new Thread(TaskThread);
                    taskthread.IsBackground = true;
                    taskthread.Start();
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 清理队列
        /// </summary>
        public void ClearTask()
        {
            try
            {
                // This only flags the running task; it does not wait for it, and the worker still
                // sets bTaskFinish when the handler returns.
                if (CurExceLife != null)
                    CurExceLife.TaskCancel = true;

                // TryTake returns false once the queue is empty, so this drains pending tasks
                // without blocking.
                while (taskQueue.TryTake(out _)) { }
                //显示的将当前残留的内存清理掉
                GC.Collect();
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 添加任务
        /// </summary>
        public void AddTask(LIFOTaskState state)
        {
            try
            {
                // The collection is unbounded, so Add returns at once and wakes the dispatcher
                // blocked in Take.
                this.taskQueue.Add(state);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }
        #endregion

        #region Private Method

        /// <summary>
        /// 线程工作函数
        /// </summary>
        /// <param name="obj"></param>
        public void TaskThread(Object obj)
        {
            while (true)
            {
                try
                {
                    // Take blocks until a task arrives. For example, if A, B and C are queued, A
                    // (Count 2) and B (Count 1) are skipped and only C is run.
                    LIFOTaskState state = this.taskQueue.Take();
                    //如果队列中还有元素，则直接跳过，进行最后一个元素的处理
                    if (this.taskQueue.Count > 0)
                    {
                        continue;
                    }

                    //终止上一个任务(等任务停止或者完成)
                    if (CurExceLife != null)
                    {
                        CurExceLife.TaskCancel = true;
                        // On the first task CurExceLife is null and this wait is skipped.
                        // Otherwise it polls every millisecond until the worker reports the
                        // previous handler has returned.
                        while (bTaskFinish != true)
                        {
                            Thread.Sleep(1);
                            DoEventHelper.DoEventPro();
                        }
                    }

                    //如果队列中还有元素，则直接跳过，进行最后一个元素的处理
                    if (this.taskQueue.Count > 0)
                    {
                        // Tasks added during the wait supersede this one. The old task has already
                        // stopped, so nothing runs until the newest item is taken.
                        continue;
                    }

                    // Reset before starting, so the next dispatch waits for this task rather than
                    // for the previous one.
                    bTaskFinish = false;
                    //当前正在处理的对象
                    CurExceLife = state;

                    //开线程进行处理，因为不知道具体处理时间
                    Thread exceTask = new Thread(ExceTaskThread);
                    exceTask.IsBackground = true;
                    // Start passes state as object, and ExceTaskThread casts it back.
                    exceTask.Start(state);
                }
                catch (Exception ex)
                {
                    MyLog.Log.Print.Error(ex);
                }
            }
        }


        /// <summary>
        /// 任务执行线程
        /// </summary>
        /// <param name="o"></param>
        private void ExceTaskThread(object o)
        {
            try
            {
                LIFOTaskState state = o as LIFOTaskState;

                try
                {
                    // Handler exceptions are caught here so that bTaskFinish below is still set
                    // and the dispatcher's wait loop ends.
                    if (TaskSolveFun != null)
                        TaskSolveFun(state);
                }
                catch (Exception ex1)
                {
                    MyLog.Log.Print.Error(ex1);
                }

                bTaskFinish = true;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }
        #endregion
    }

    //任务描述
    public class LIFOTaskState
    {
        /// <summary>
        /// Set by the queue when a newer task arrives or ClearTask runs; the handler must check it
        /// to stop.
        /// </summary>
        public bool TaskCancel;
        /// <summary>
        /// Passed to the handler unchanged inside this state object.
        /// </summary>
        public object[] TaskParam;
        public LIFOTaskState(object[] aTaskParam)
        {
            TaskCancel = false;
            TaskParam = aTaskParam;
        }
    }
}
