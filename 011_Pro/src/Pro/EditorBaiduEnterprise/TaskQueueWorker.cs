using AppLogging;
using Privonex.MQSDK.CustomMsg;
using Privonex.MQSDK.Model.Response;
using Pro.Common;
using Pro.Common.HttpRequest;
using Pro.Common.HttpRequest.Enum;
using Pro.EditorBaiduEnterprise.Config;
using Pro.EditorBaiduEnterprise.Manager;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Threading;

namespace Pro.EditorBaiduEnterprise
{
    /// <summary>
    /// 消息馆  
    /// </summary>
    internal class TaskQueueWorker
    {
        /// <summary>
        /// The queue is never completed, so Take() can wait forever and no task is dropped by the
        /// worker on shutdown.
        /// </summary>
        private BlockingCollection<Res_Task_Info> readMsgQueue;

        private Thread readMsgThread;

        private bool readMsgClose;
        public TaskQueueWorker()
        {
            this.readMsgQueue = new BlockingCollection<Res_Task_Info>();
        }

        internal void Start2()
        {
            try
            {
                this.readMsgClose = false;
                // The thread is created once and never recreated: after Stop() lets the loop end,
                // Start2() only resets the flag, and the finished thread stays assigned.
                if (this.readMsgThread == null)
                {
                    this.readMsgThread = new Thread(new ThreadStart(this.OnExecCustomMsgThread));
                    this.readMsgThread.IsBackground = true;
                    this.readMsgThread.Start();
                }
            }
            catch (Exception ex)
            {
                LogProvider.Log.Print.Error("启动任务线程失败", ex);
            }
        }

        internal void Stop()
        {
            this.readMsgClose = true;
        }

        internal void Enqueue(Res_Task_Info resTaskInfo)
        {
            try
            {
                if (resTaskInfo == null)
                {
                    LogProvider.Log.Print.Error("任务为空");
                    return;
                }
                this.readMsgQueue.Add(resTaskInfo);
            }
            catch (Exception ex)
            {
                LogProvider.Log.Print.Error("任务入队失败", ex);
            }
        }

        /// <summary>
        /// 读取CustomMsg事件
        /// </summary>
        internal string SerializePendingTasks()
        {
            try
            {
                if (readMsgQueue != null && readMsgQueue.Count > 0)
                {
                    // ToArray takes a snapshot, so the worker thread can keep taking tasks while
                    // this runs; a task being executed is no longer in the queue and is not
                    // serialized.
                    var list = readMsgQueue.ToArray().ToList();
                    if (list != null && list.Count > 0)
                    {
                        return MyJson.SerializeObject(list);
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                LogProvider.Log.Print.Error("序列化任务失败", ex);
                return null;
            }

        }

        /// <summary>
        /// 执行Task任务
        /// </summary>
        private void OnExecCustomMsgThread()
        {
            // The flag is only checked between tasks: Take() blocks on an empty queue, so Stop()
            // takes effect after the next task arrives and finishes, not immediately.
            while (!this.readMsgClose)
            {
                try
                {
                    Res_Task_Info res_Task_Info = readMsgQueue.Take();

                    int status = ExecuteTask(res_Task_Info);

                    // The callback is sent even when the task threw or returned 0, so the server
                    // always gets a status for every task taken off the queue.
                    TaskCallBack(res_Task_Info.id, (int)res_Task_Info.type, status);
                }
                catch (Exception ex)
                {
                    LogProvider.Log.Print.Error("任务线程异常", ex);
                }
            }
        }

        /// <summary>
        /// 执行Task 
        /// </summary>
        internal int ExecuteTask(Res_Task_Info e)
        {
            // 0 is returned when the task has no extension, when the extension fails to
            // deserialize, or when the handler throws; unknown message types return 1 instead.
            int status = 0;
            try
            {
                if (e.extension == null)
                {
                    return status;
                }
                Req_SendMsg send = MyJson.Deserialize<Req_SendMsg>(e.extension.ToString());

                if (send == null)
                {
                    return status;
                }
                switch (send.Type)
                {
                    case ESendMsgType.DATA_QUERY:
                        return Privonex.UploadFolder.Task.UploadFileTask.QueryWork(e.id, send);

                    case ESendMsgType.DATA_UPLOAD:
                        return Privonex.UploadFolder.Task.UploadFileTask.UploadWork(e.id, send, ProductConfig.ExecProductType);

                    case ESendMsgType.DATA_ONLINE:
                        // Needs a logged-in current user; if none is set, the exception is caught
                        // below and the task reports 0.
                        return Privonex.UploadFolder.Task.UploadFileTask.OnlinekWork(e.id, send, UserManager.CurrrentUser.Mobile, ProductConfig.ExecProductType);
                    case  ESendMsgType.USER_ACCOUNT:
                        return AccountAlertMananger.AlertNotice(send);

                    default:
                        return 1;

                }

            }
            catch (Exception ex)
            {
                LogProvider.Log.Print.Error("执行任务失败", ex);
            }
            return status;
        }

        /// <summary>
        /// 任务 Status回调
        /// </summary>
        private static void TaskCallBack(string messageid, int type, int status)
        {
            try
            {
                RequestParament requestData = new RequestParament(HttpUrlConfig.MsgTopicCallback, RequestMethod.POST);

                requestData.KeepAlive = true;

                requestData.HttpwebVersion = new Version(1, 0);

                requestData.OpenSecurityProtocol = true;

                requestData.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                requestData.ContentType = "application/x-www-form-urlencoded";

                MsgTopicCallbackReq req_data = new MsgTopicCallbackReq() {
                    messageid = messageid,
                    type = type,
                    status = status
                };

                // The form body is the task status as JSON, then Base64-encoded, then UTF-8 bytes,
                // not key=value pairs, despite the form content type.
                var dataItmes = MyTools.ToBase64String(MyJson.SerializeObject(req_data));

                var dataObj = Encoding.UTF8.GetBytes(dataItmes);

                requestData.Data = dataObj;

                // A failed post is only logged; the status is not retried, and the task is already
                // out of the queue.
                HttpRequestBase.HttpWebRequestHtml(requestData);

            }
            catch (Exception ex)
            {
                LogProvider.Log.Print.Error("任务回调失败", ex);
            }
        }
    }

}
