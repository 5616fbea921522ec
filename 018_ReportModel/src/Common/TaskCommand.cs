/*
 * Wraps one unit of work and reports its progress to listeners. A caller builds it with a key, a
 * name and a work delegate, subscribes to the events, then starts it once through Excute on the
 * calling thread or AsynExcute on a background thread. The work delegate gets this command back
 * and drives the listeners through ReportValue, ReportMessage, Complate, Cancel, Hidden and Show.
 * Each of these stores the reported state in a property before raising its event. Handlers
 * therefore run on whichever thread makes the report call.
 */
namespace Editor.Domain.Common
{
    using global::System;
    using global::Editor.Domain.CommEnum;
    using global::Pro.Custom.Log;
    using global::System.Threading;

    public class TaskCommand
    {
        /// <summary>
        /// A public delegate field rather than an event, so assigning it replaces any earlier work
        /// function; the constructor fills it.
        /// </summary>
        public WorkEventHandler WorkEvent;

        public delegate void WorkEventHandler(TaskCommand comm, params object[] Params);

        public event CancelEventHandler CancelEvent;

        public event CompleteEventHandler CompleteEvent;

        //关闭窗口
        public event HiddenEventHandler HiddenEvent;

        public event ReportValueEventHandler ReportValueEvent;

        public event ReportMessageEventHandler ReportMessageEvent;

        public event ShowEventHandler ShowEvent;

        public delegate void CancelEventHandler(TaskCommand comm);

        public delegate void CompleteEventHandler(TaskCommand comm, bool? result, string message, object data);

        public delegate void HiddenEventHandler(TaskCommand comm);

        public delegate void ReportMessageEventHandler(TaskCommand comm, object data);

        public delegate void ReportValueEventHandler(TaskCommand comm, double avalue, double amaxvalue, object data);

        public delegate void ShowEventHandler(TaskCommand comm);

        public delegate void SwitchEventHandler(TaskCommand comm);

        public TaskCommand()
        {
        }

        /// <summary>
        /// Copies the key's type, key and tag into a new DBKey rather than keeping the caller's
        /// object. Any exception is logged and swallowed, which can leave later properties unset.
        /// </summary>
        public TaskCommand(DBKey aKey, string aTaskName, WorkEventHandler aWorkFun, ETaskType aTaskType = ETaskType.ReportLoad, bool? aIsAutoClose = true)
        {
            try
            {
                if (aKey != null)
                {
                    Key = new DBKey();
                    Key.DBType = aKey.GetDBType();
                    Key.Key = aKey.Key;
                    if (aKey.Tag != null)
                        Key.Tag = aKey.Tag;
                }
                TaskName = aTaskName;
                TaskType = aTaskType;
                WorkEvent = aWorkFun;
                IsAutoClose = aIsAutoClose;
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        public object Content { get; set; }

        public double CurrrentValue { get; set; }

        public object Data { get; set; }

        public bool IsCancel { get; set; }

        public bool IsComplate { get; set; }

        public bool? IsAutoClose { get; set; }

        public bool IsExcute { get; set; }

        public DBKey Key { get; set; }

        public double MaxValue { get; set; }

        public string TaskName { get; set; }

        public ETaskType TaskType { get; set; }

        public object[] Params { get; set; }

        //取消事件
        public void Cancel()
        {
            try
            {
                IsCancel = true;

                if (CancelEvent != null)
                    CancelEvent(this);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        //完成事件
        public void Complate(bool? resu, object data = null, string message = "", int aSleep = 0)
        {
            try
            {
                IsComplate = true;
                Data = data;

                if (aSleep != 0)
                    Thread.Sleep(aSleep);

                if (CompleteEvent != null)
                    CompleteEvent(this, resu, message, data);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }


        //执行
        public void Excute(params object[] Params)
        {
            // reset() leaves IsExcute set, so a second Excute or AsynExcute call returns at once
            // unless a caller clears the flag. Work is started at most once per instance.
            if (IsExcute)
                return;

            this.Params = Params;

            reset();
            IsExcute = true;
            try
            {
                // Runs synchronously on the caller's thread; exceptions from the work or its
                // handlers are logged, not rethrown.
                if (WorkEvent != null)
                    WorkEvent(this, Params);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        //执行
        public void AsynExcute(params object[] Params)
        {
            if (IsExcute)
                return;

            this.Params = Params;

            reset();
            IsExcute = true;

            try
            {
                if (WorkEvent != null)
                {
                    // A background thread does not keep the process alive, so work can be cut off
                    // at exit. The thread reads the Params stored just above.
                    var thread_ = new Thread(work);
                    thread_.IsBackground = true;
                    thread_.Start();
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        void reset()
        {
            CurrrentValue = 0;
            // Defaults to progress 0 of 1 before each run.
            MaxValue = 1;
            Content = "";
            Data = null;
            IsComplate = false;
            IsCancel = false;
        }

        public void Hidden()
        {
            // Unlike the report methods there is no try here, so a handler's exception reaches the
            // caller; the same holds for Show.
            if (HiddenEvent != null)
                HiddenEvent(this);
        }

        public void ReportValue(double avalue, double amaxvalue, object data = null)
        {
            try
            {
                CurrrentValue = avalue;
                MaxValue = amaxvalue;
                // Data is overwritten even when data is null, so Progress, SendMessage and
                // CallBack clear any earlier Data.
                Data = data;

                if (ReportValueEvent != null)
                    ReportValueEvent(this, avalue, amaxvalue, data);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        public void ReportMessage(object data)
        {
            try
            {
                Content = data;
                if (ReportMessageEvent != null)
                    ReportMessageEvent(this, data);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        public void Show()
        {
            if (ShowEvent != null)
                ShowEvent(this);
        }


        void work(object o)
        {
            try
            {
                WorkEvent(this, Params);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }
    

        /// <summary>
        /// 进度（百分比）: setting it reports the value out of 100.
        /// </summary>
        public double Progress
        {
            get { return CurrrentValue; }
            // Setting Progress = 45 calls ReportValue(45, 100): CurrrentValue becomes 45, MaxValue
            // 100, Data null, and ReportValueEvent fires.
            set { ReportValue(value, 100); }
        }

        /// <summary>
        /// 任务总数: the maximum that ReportValue reports against.
        /// </summary>
        public int TotalCount
        {
            // The cast truncates a fractional maximum; setting it raises no event, and any
            // percentage report resets MaxValue to 100.
            get { return (int)MaxValue; }
            set { MaxValue = value; }
        }

        /// <summary>
        /// 发送进度消息: reports the message and the percentage (out of 100).
        /// </summary>
        public void SendMessage(string aMessage, int aPercent)
        {
            ReportMessage(aMessage);
            // The message goes out before the value, so listeners see text first.
            ReportValue(aPercent, 100);
        }

        /// <summary>
        /// 进度回调: reports the percentage (out of 100), as the iOS pieces (BIos.AddRestoreDelete) call it.
        /// </summary>
        public void CallBack(int aPercent)
        {
            ReportValue(aPercent, 100);
        }

        private long mTaskKey;

        /// <summary>
        /// 任务键: this command's own key, taken once from the clock (the highlight copy reads it).
        /// </summary>
        public long GetTaskKey()
        {
            // Zero marks an unset key; the first call fixes it to the current clock ticks and
            // later calls return that same value.
            if (mTaskKey == 0)
            {
                mTaskKey = DateTime.Now.Ticks;
            }
            return mTaskKey;
        }

        /// <summary>
        /// 界面同步上下文 (BGuides.WordDelete sends its progress through it): the screen sets its own; by
        /// default a call runs on the calling thread.
        /// </summary>
        public SynchronizationContext UiSyn { get; set; } = new SynchronizationContext();
    }
}
