using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using App.Logging;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 上传任务队列: the upload work's queue of upload calls (UploadWorkHelper's pieces hand it a
    /// method and its data). AsynAddTask runs the call on the thread pool, AddTask on the calling
    /// thread; WaitAll returns when every queued call, and those they queued in turn, has ended.
    /// No file held it: written from its callers.
    /// </summary>
    internal class UploadTaskQueue
    {
        private readonly ConcurrentQueue<Task> mTasks = new ConcurrentQueue<Task>();

        internal void AsynAddTask(Action<object> aAction, object aData)
        {
            mTasks.Enqueue(Task.Run(() => Run(aAction, aData)));
        }

        internal void AddTask(Action<object> aAction, object aData)
        {
            Run(aAction, aData);
        }

        internal void WaitAll()
        {
            while (mTasks.TryDequeue(out Task task))
            {
                task.Wait();
            }
        }

        private static void Run(Action<object> aAction, object aData)
        {
            try
            {
                aAction(aData);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
