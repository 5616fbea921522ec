using System;
using System.Threading;
using Pro.Custom.Log;

namespace Editor.Domain.Common.TaskQueue
{
    /// <summary>
    /// 后进先出的定时任务: tasks added in quick succession collapse into the last one. Each new task
    /// cancels the one waiting before it, and the handler runs on a pool thread once no newer task
    /// has arrived for the delay.
    /// </summary>
    public class LIFOTaskTimer
    {
        private readonly Action<LIFOTaskState> mTaskFun;
        private readonly Timer mTimer;
        private readonly int mDelay;
        private readonly object mLock = new object();
        private LIFOTaskState mPending;

        /// <param name="aTaskFun">任务处理函数</param>
        /// <param name="aDelay">等待的毫秒数</param>
        public LIFOTaskTimer(Action<LIFOTaskState> aTaskFun, int aDelay = 100)
        {
            mTaskFun = aTaskFun;
            mDelay = aDelay;
            mTimer = new Timer(TimerCallback, null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// 添加任务; the task waiting before it is cancelled.
        /// </summary>
        public void AddTask(LIFOTaskState aState)
        {
            lock (mLock)
            {
                if (mPending != null)
                {
                    mPending.TaskCancel = true;
                }
                mPending = aState;
                mTimer.Change(mDelay, Timeout.Infinite);
            }
        }

        private void TimerCallback(object aState)
        {
            LIFOTaskState task;
            lock (mLock)
            {
                task = mPending;
                mPending = null;
            }
            if (task == null || task.TaskCancel || mTaskFun == null)
            {
                return;
            }
            try
            {
                mTaskFun(task);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }
    }
}
