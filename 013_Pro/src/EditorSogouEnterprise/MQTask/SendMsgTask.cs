/*
 * Queues MQ task records and works through them on one background thread. Push adds items to a
 * blocking queue, and the thread takes them one at a time. Each item is sent to a handler chosen
 * by the message type parsed from its extension JSON, and the handler's status is posted back over
 * HTTP. Pull returns a JSON snapshot of the items still waiting without removing them. Nothing is
 * processed until Start is called, and Stop only sets a flag that the loop checks between items.
 */
using Privonex.MQSDK.CustomMsg;
using Privonex.MQSDK.Model.Response;
using Privonex.UploadFolder.Task;
using Pro.Common;
using Pro.Common.HttpRequest;
using Pro.Common.HttpRequest.Enum;
using Pro.Custom.Log;
using Pro.EditorSogouEnterprise.Config;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Threading;

namespace Pro.EditorSogouEnterprise.MQTask
{
    class SendMsgTask
    {
        internal void Start()
        {
            try
            {
                // Only the first call creates the thread; later calls just clear the stop flag, so
                // a loop that has not yet exited keeps going.
                mTaskStop = false;
                if (mTaskThread == null)
                {
                    mTaskThread = new Thread(TaskThreadFun);
                    // A background thread does not keep the process alive when the foreground
                    // threads end.
                    mTaskThread.IsBackground = true;
                    mTaskThread.Start();
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("Start", ex);
            }
        }
        internal void Stop()
        {
            mTaskStop = true;
        }

        /// <summary>
        /// An unbounded queue shared by Push callers, Pull callers and the worker thread;
        /// BlockingCollection does the locking between them.
        /// </summary>
        BlockingCollection<Privonex.MQSDK.Model.Response.Res_Task_Info> mTaskQueue = new BlockingCollection<Res_Task_Info>();


        internal void Push(Res_Task_Info aTaskData)
        {
            try
            {
                // A null item is logged and dropped, never queued.
                if (aTaskData == null)
                {
                    MyLog.Log.Print.Error("Push 数据为空");
                    return;
                }
                mTaskQueue.Add(aTaskData);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("Push", ex);
            }
        }
        internal String Pull()
        {
            try
            {
                if (mTaskQueue != null && mTaskQueue.Count > 0)
                {
                    // ToArray copies the waiting items, and they stay queued. Repeated calls
                    // return the same items until the worker takes them, and the result is null
                    // when the queue is empty.
                    var lRes = mTaskQueue.ToArray().ToList();
                    if (lRes != null && lRes.Count > 0)
                    {
                        return MyJson.SerializeObject(lRes);
                    }
                    return null;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("Pull", ex);
                return null;
            }
        }
        private Thread mTaskThread { get; set; }
        /// <summary>
        /// Stop writes this flag and the worker loop reads it, only before each Take.
        /// </summary>
        private bool mTaskStop { get; set; }

        private void TaskThreadFun()
        {
            while (!mTaskStop)
            {
                try
                {
                    // Take blocks until an item arrives, so after Stop the loop stays parked here
                    // until one more item comes in.
                    var lSendMsgData = mTaskQueue.Take();
                    int res = WorkFun(lSendMsgData);

                    // A callback goes out for every item taken, including a status of 0 from a
                    // failed or skipped WorkFun.
                    CallBackPro(lSendMsgData.id, (int)lSendMsgData.type, res);
                }
                catch (Exception ex)
                {
                    MyLog.Log.Print.Error("TaskThreadFun 任务执行失败:", ex);
                }
            }
        }
        /// <summary>
        /// The returned status is 0 for a missing extension, an unparsable payload or any
        /// exception, and 1 for an unrecognised type. Otherwise it is the value returned by the
        /// matching handler.
        /// </summary>
        internal int WorkFun(Res_Task_Info aTaskInfo)
        {
            int lRes = 0;

            try
            {
                if (aTaskInfo.extension == null)
                {
                    return lRes;
                }
                // The extension object is turned back into text with ToString and then parsed as a
                // Req_SendMsg, whose Type picks the handler.
                var lMsgData = MyJson.Deserialize<Req_SendMsg>(aTaskInfo.extension.ToString());
                if (lMsgData == null)
                {
                    return lRes;
                }
                switch (lMsgData.Type)
                {
                    case ESendMsgType.QueryStatus:
                        {
                            return UploadFileTask.QueryWork(aTaskInfo.id, lMsgData);
                        }
                    case ESendMsgType.UploadInfoStaus:
                        {
                            return UploadFileTask.UploadWork(aTaskInfo.id, lMsgData, Config.ProductConfig.ExecProductType);
                        }
                    case ESendMsgType.OnlineInfoStaus:
                        {
                            // This case needs a current user; if CurrrentUser is null, the
                            // exception is caught below and the status becomes 0.
                            return UploadFileTask.OnlinekWork(aTaskInfo.id, lMsgData, Manager.UserManager.CurrrentUser.Mobile, Config.ProductConfig.ExecProductType);
                        }
                    case ESendMsgType.AccountAlert:
                        return Manager.AccountAlertMananger.AlertNotice(lMsgData);
                    default:
                        {
                            return 1;
                        }
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("WorkFun", ex);
            }
            return lRes;
        }





        /// <summary>
        /// Posts the outcome of one message back to the callback URL. Any error is logged and
        /// swallowed, so a failed report is not retried.
        /// </summary>
        private static void CallBackPro(string aMsgID, int aType, int aStatus)
        {
            var lHttpRes = new Privonex.MainSDK.Result<object>();

            try
            {

                //这个一定要用http
                RequestParament HttpRequestPremaent = new RequestParament(Config.HttpUrlConfig.MsgTopicCallback, RequestMethod.POST)
                {
                    KeepAlive = true,
                    HttpwebVersion = new Version(1, 0),
                    OpenSecurityProtocol = true,
                    SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls,
                    ContentType = "application/x-www-form-urlencoded",
                };
                // The body is the Base64 text of the JSON for the message id, type and status,
                // sent as raw UTF-8 bytes rather than as form fields.
                var lTokenStr = MyTools.ToBase64String(MyJson.SerializeObject(new Privonex.MQSDK.Model.Response.MsgTopicCallbackReq()
                {
                    messageid = aMsgID,
                    type = aType,
                    status = aStatus,
                }));
                var lTokenBuytes = Encoding.UTF8.GetBytes(lTokenStr);
                HttpRequestPremaent.Data = lTokenBuytes;

                HttpRequestBase.HttpWebRequestHtml(HttpRequestPremaent);
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error("CallBackPro", ex);
            }
        }

    }
}
