using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Privonex.MQSDK.CustomMsg;
using Privonex.MQSDK.Model.Response;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.UploadFolder.Task;
using Pro.EditorSogouEnterprise.Config;
using Pro.EditorSogouEnterprise.MQTask;
using Xunit;

namespace Tests.SogouEditor
{
    /// <summary>
    /// The Sogou shell's message task (SendMsgTask) takes the tasks the message service pushes,
    /// carries them out through the upload stand-in and reports each result back to the service's
    /// callback address (a setting, here a listener on this machine).
    /// </summary>
    public class SendMsgTaskTests
    {
        private static Res_Task_Info Task(string id, ESendMsgType type, string path)
        {
            var msg = new Req_SendMsg { Type = type, Content = JsonConvert.SerializeObject(new { path }) };
            return new Res_Task_Info { id = id, type = (int)type, extension = JsonConvert.SerializeObject(msg) };
        }

        [Fact]
        public void AnUploadTaskIsDoneAndItsResultReportedToTheCallback()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sendmsg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "plan.csv");
            File.WriteAllText(file, "a,b");
            UploadFileTask.StoreFolder = Path.Combine(dir, "store");
            ProductConfig.ExecProductType = EProduct.standardtimeedit;

            int port = new Random().Next(20000, 40000);
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            HttpUrlConfig.MsgTopicCallback = $"http://127.0.0.1:{port}/v1/task/callback";
            Task<HttpListenerContext> received = listener.GetContextAsync();

            var task = new SendMsgTask();
            task.Push(Task("m-1", ESendMsgType.UploadInfoStaus, file));
            task.Start();

            Assert.True(received.Wait(10000));
            string body = new StreamReader(received.Result.Request.InputStream).ReadToEnd();
            received.Result.Response.Close();
            listener.Stop();
            task.Stop();
            var report = JsonConvert.DeserializeObject<MsgTopicCallbackReq>(Encoding.UTF8.GetString(Convert.FromBase64String(body)));

            Assert.Equal("m-1", report.messageid);
            Assert.Equal(1, report.status);
            Assert.True(File.Exists(Path.Combine(UploadFileTask.StoreFolder, EProduct.standardtimeedit.ToString(), "plan.csv")));
        }

        [Fact]
        public void ATaskWithoutPayloadIsNotDone()
        {
            Assert.Equal(0, new SendMsgTask().WorkFun(new Res_Task_Info { id = "m-2", type = 1, extension = null }));
        }

        [Fact]
        public void AnUploadOfAMissingFileIsNotDone()
        {
            Assert.Equal(0, new SendMsgTask().WorkFun(Task("m-3", ESendMsgType.UploadInfoStaus, "/no/such/file.csv")));
        }
    }
}
