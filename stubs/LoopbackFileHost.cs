// Stand-in helper (no outside counterpart): the listener on this machine (127.0.0.1) through which the
// stand-ins whose platform answers a file's address serve that file (the maker's file service, the
// 360 API's account file).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Stubs
{
    internal static class LoopbackFileHost
    {
        /// <summary>
        /// Starts a listener on 127.0.0.1 (aPort, else a free port) that answers a request with the
        /// file that aPathOf names for the request path's segments (404 when it names none or no
        /// file is there); returns the listener's address.
        /// </summary>
        public static string Start(Func<string[], string> aPathOf, int aPort = 0)
        {
            if (aPort == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                aPort = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            string prefix = "http://127.0.0.1:" + aPort + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Task.Run(() => Serve(listener, aPathOf));
            return prefix;
        }

        private static async Task Serve(HttpListener listener, Func<string[], string> aPathOf)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = await listener.GetContextAsync();
                try
                {
                    string path = aPathOf(context.Request.Url.AbsolutePath.Trim('/').Split('/'));
                    if (path == null || !File.Exists(path))
                    {
                        context.Response.StatusCode = 404;
                    }
                    else
                    {
                        byte[] data = File.ReadAllBytes(path);
                        context.Response.ContentLength64 = data.Length;
                        await context.Response.OutputStream.WriteAsync(data, 0, data.Length);
                    }
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }
    }
}
