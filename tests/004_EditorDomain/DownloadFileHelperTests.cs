using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Editor.Domain.Common;
using Privonex.qh360api.Common;
using Xunit;

namespace Tests.EditorDomain
{
    public class DownloadFileHelperTests
    {
        /// <summary>A server on this machine that answers every request with one body.</summary>
        private static HttpListener Serve(byte[] body, out string url)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            url = "http://127.0.0.1:" + port + "/file.zip";
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        var ctx = listener.GetContext();
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (System.ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        [Fact]
        public void DownloadKeepsAFileWhoseMd5MatchesAndFailsOtherwise()
        {
            byte[] body = Encoding.UTF8.GetBytes("account backup body");
            string md5 = System.Convert.ToHexString(MD5.HashData(body)).ToLowerInvariant();
            string dir = Path.Combine(Path.GetTempPath(), "dl-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var server = Serve(body, out string url);
            try
            {
                string good = Path.Combine(dir, "good.zip");
                APIResult ok = DownloadFileHelper.DownloadFile(new TaskCommand(), "t", new DownloadFileInfo { filePath = url, fileMd5 = md5 }, good, false, null, false);
                Assert.Equal(ResultStatus.success, ok.status);
                Assert.Equal(body, File.ReadAllBytes(good));

                // A file whose content does not give the announced MD5 is a failed download.
                APIResult bad = DownloadFileHelper.DownloadFile(new TaskCommand(), "t", new DownloadFileInfo { filePath = url, fileMd5 = "0123456789abcdef0123456789abcdef" }, Path.Combine(dir, "bad.zip"), false, null, false);
                Assert.Equal(ResultStatus.failure, bad.status);
                Assert.Equal(3, bad.resultCode);

                // A cancelled task downloads nothing.
                var cancelled = new TaskCommand();
                cancelled.IsCancel = true;
                string none = Path.Combine(dir, "none.zip");
                APIResult stopped = DownloadFileHelper.DownloadFile(cancelled, "t", new DownloadFileInfo { filePath = url, fileMd5 = md5 }, none, false, null, false);
                Assert.Equal(ResultStatus.failure, stopped.status);
                Assert.False(File.Exists(none));
            }
            finally
            {
                server.Stop();
                Directory.Delete(dir, true);
            }
        }
    }
}
