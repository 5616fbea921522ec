using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Diagnostics;
using Privonex.MQSDK.CustomMsg;
using Privonex.MQSDK.Model.Response;
using Pro.Common.HttpRequest;
using Pro.Common.HttpRequest.Enum;
using Pro.EditorShenmaEnterprise.Config;
using Pro.EditorShenmaEnterprise.Manager;
using Privonex.MainSDK.V2;
using Privonex.UploadFolder.Task;
using Pro.Common;
 
namespace App.TaskDispatch
{
	internal class TaskDispatcher
	{
		/// <summary>
		/// Any failure while starting the thread is logged and not rethrown.
		/// </summary>
		internal void Start2()
		{
			try
			{
                this.IsStopped = false;
                // The thread is created only once, so calling Start2 again after Stop clears the
                // flag but starts no new thread.
                if (this.ConsumerThread == null)
				{
					this.ConsumerThread = new Thread(ConsumeLoop);
                    this.ConsumerThread.IsBackground = true;
                    this.ConsumerThread.Start();
				}
			}
			catch (Exception ex)
			{
				LogHost.Log.Print.Error("ShenmaAction 开启本地消息消费线程 StartCosume", ex);
			}
		}

		internal void Stop()
		{
            this.IsStopped = true;
		}

		internal void Enqueue(Res_Task_Info msg)
		{
			try
			{
				// A null task is logged and never queued, so the consumer never takes a null.
				if (msg == null)
				{
					LogHost.Log.Print.Error("ShenmaAction 加入本地消息消费线程 AddLocalCosumeMsg 添加消息为空:msg == null ");
				}
				else
				{
					this._pendingTasks.Add(msg);
				}
			}
			catch (Exception ex)
			{
				LogHost.Log.Print.Error("ShenmaAction 加入本地消息消费线程 AddLocalCosumeMsg ", ex);
			}
		}

		internal string SerializePendingTasks()
		{
			try
			{
				if (this._pendingTasks != null && this._pendingTasks.Count > 0)
				{
					// Copies a snapshot so the consumer can keep taking items while the list is
					// serialized; items already taken are not included.
					List<Res_Task_Info> list = this._pendingTasks.ToArray().ToList<Res_Task_Info>();
					if (list != null && list.Count > 0)
					{
						return MyJson.SerializeObject(list);
					}
				}
				// Returns null, not an empty JSON array, when nothing is waiting.
				return null;
			}
			catch (Exception ex)
			{
				LogHost.Log.Print.Error("ShenmaAction 本地消息消费线程 GetLocalCosumeMsg ", ex);
			}
			return null;
		}

		private void ConsumeLoop()
		{
			while (!this.IsStopped)
			{
				try
				{
					// Take blocks until an item arrives, so setting IsStopped only ends the loop
					// after one more task has been taken and processed.
					Res_Task_Info item = this._pendingTasks.Take();
					int num = this.ProcessTask(item);
					// The report is sent for every task taken, including the 0 returned when the
					// payload is missing, unreadable or throws, and the 1 for unknown types.
					TaskDispatcher.NotifyTaskResult(item.id, (int)item.type, num);
				}
				catch (Exception ex)
				{
					LogHost.Log.Print.Error("ShenmaAction 本地消息消费线程 DoCosume ", ex);
				}
			}
		}

		/// <summary>
		/// Returns 0 when there is no extension, it will not deserialize, or a handler throws; any
		/// type not handled below returns 1.
		/// </summary>
		internal int ProcessTask(Res_Task_Info task)
		{
			int num = 0;
			try
			{
				if (task.extension == null)
				{
					return num;
				}
				Req_SendMsg res_SendMsg = MyJson.Deserialize<Req_SendMsg>(task.extension.ToString());
				if (res_SendMsg == null)
				{
					return num;
				}
				switch (res_SendMsg.Type)
				{
				case ESendMsgType.上传查询:
					return UploadFileTask.QueryWork(task.id, res_SendMsg);
				case ESendMsgType.FTP上传:
					return UploadFileTask.UploadWork(task.id, res_SendMsg, ProductConfig.ExecProductType);
				case ESendMsgType.在线文件打开:
					return UploadFileTask.OnlinekWork(task.id, res_SendMsg, UserManager.CurrrentUser.Mobile, ProductConfig.ExecProductType);
				case ESendMsgType.账户预警消息推送:
					return AccountAlertMananger.AlertNotice(res_SendMsg);
				default:
					return 1;
				}
			}
			catch (Exception ex)
			{
				LogHost.Log.Print.Error("ShenmaAction 本地消息消费线程 Work ", ex);
			}
			return num;
		}

		private static void NotifyTaskResult(string messageid, int @type, int status)
		{
			new Result<object>();
			try
			{
                var requestParament = new RequestParament(HttpUrlConfig.MsgTopicCallback, RequestMethod.POST)
                {
                    KeepAlive = true,
                    HttpwebVersion = new Version(1, 0),
                    OpenSecurityProtocol = true,
                    SecurityProtocol = SecurityProtocolType.Tls12,
                    ContentType = "application/json"
                };
				// The JSON body is sent as Base64 text, then encoded as UTF-8 bytes.
				string text = MyTools.ToBase64String(MyJson.SerializeObject(new MsgTopicCallbackReq
				{
					messageid = messageid,
					type = @type,
					status = status
				}));
				byte[] array = Encoding.UTF8.GetBytes(text);
				requestParament.Data = array;
				HttpRequestBase.HttpWebRequestHtml(requestParament);
			}
			catch (Exception ex)
			{
				LogHost.Log.Print.Error("ShenmaAction 信息消费回调通知服务器结果 MsgTopicCallback ", ex);
			}
		}

		public TaskDispatcher()
		{
			this._pendingTasks = new BlockingCollection<Res_Task_Info>();
		}

		private Thread ConsumerThread { get; set; }

		private bool IsStopped { get; set; }

        private BlockingCollection<Res_Task_Info> _pendingTasks;
	}
}
