using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using App.TaskDispatch;
using Privonex.MQSDK.CustomMsg;
using Privonex.MQSDK.Model.Response;
using Privonex.UploadFolder.Task;
using Pro.EditorShenmaEnterprise.Config;
using Pro.EditorShenmaEnterprise.Manager;
using Xunit;

namespace Tests.AppTaskDispatch
{
    /// <summary>
    /// A task that the message service hands over is read from its JSON payload and passed to the
    /// handler of its kind; the number returned is the status reported back.
    /// </summary>
    public class TaskDispatcherTests
    {
        private static Res_Task_Info Task(ESendMsgType type, string content)
        {
            string payload = Newtonsoft.Json.JsonConvert.SerializeObject(new Req_SendMsg { Type = type, Content = content });
            return new Res_Task_Info { id = Guid.NewGuid().ToString("N"), type = (int)type, extension = payload };
        }

        [Fact]
        public void AQueuedTaskIsDoneAndItsStatusPostedToTheCallbackSetting()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            HttpUrlConfig.MsgTopicCallback = $"http://127.0.0.1:{port}/v1/MqServer/MsgTopicCallback";
            Task<HttpListenerContext> received = listener.GetContextAsync();

            var dispatcher = new TaskDispatcher();
            Res_Task_Info task = Task(ESendMsgType.账户预警消息推送, "{\"accid\":7}");
            dispatcher.Enqueue(task);
            dispatcher.Start2();

            Assert.True(received.Wait(10000));
            string body = new StreamReader(received.Result.Request.InputStream).ReadToEnd();
            received.Result.Response.Close();
            listener.Stop();
            dispatcher.Stop();
            var report = Newtonsoft.Json.JsonConvert.DeserializeObject<MsgTopicCallbackReq>(Encoding.UTF8.GetString(Convert.FromBase64String(body)));

            Assert.Equal(task.id, report.messageid);
            Assert.Equal((int)ESendMsgType.账户预警消息推送, report.type);
            Assert.Equal(1, report.status);
        }

        [Fact]
        public void AnUploadTaskStoresTheNamedFileAndReportsDone()
        {
            string folder = Path.Combine(Path.GetTempPath(), "dispatch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            UploadFileTask.StoreFolder = Path.Combine(folder, "store");
            string file = Path.Combine(folder, "plan.csv");
            File.WriteAllText(file, "plan,group");

            int status = new TaskDispatcher().ProcessTask(Task(ESendMsgType.FTP上传, "{\"path\":" + Newtonsoft.Json.JsonConvert.ToString(file) + "}"));

            Assert.Equal(1, status);
            Assert.True(File.Exists(Path.Combine(UploadFileTask.StoreFolder, Pro.EditorShenmaEnterprise.Config.ProductConfig.ExecProductType.ToString(), "plan.csv")));
        }

        [Fact]
        public void AnAccountAlertIsKeptForTheAccountScreens()
        {
            int before = AccountAlertMananger.Alerts.Count;

            int status = new TaskDispatcher().ProcessTask(Task(ESendMsgType.账户预警消息推送, "{\"accid\":42}"));

            Assert.Equal(1, status);
            Assert.Equal(before + 1, AccountAlertMananger.Alerts.Count);
        }

        [Fact]
        public void ATaskWithoutPayloadReportsZeroAndAnUnknownKindReportsOne()
        {
            var dispatcher = new TaskDispatcher();

            Assert.Equal(0, dispatcher.ProcessTask(new Res_Task_Info { id = "1", type = 0, extension = null }));
            Assert.Equal(1, dispatcher.ProcessTask(Task(ESendMsgType.None, "{}")));
        }

        [Fact]
        public void AnOnlineFileTaskWithNoSignedInUserReportsZero()
        {
            UserManager.CurrrentUser = null;

            Assert.Equal(0, new TaskDispatcher().ProcessTask(Task(ESendMsgType.在线文件打开, "{\"path\":\"a.csv\"}")));
        }
    }
}
