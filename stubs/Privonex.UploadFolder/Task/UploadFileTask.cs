// Stand-in for Privonex.UploadFolder.Task.UploadFileTask (carries out the file tasks that the
// maker's message service pushes: look a file up, upload it, open an uploaded file). The
// message content names a file path as JSON {"path": ...}; uploads go to a local store folder
// (environment UPLOADFOLDER_STORE, else a folder beside the program), one folder per product.
// Each call returns 1 when the task was done and 0 when it was not.
using System;
using System.IO;
using Newtonsoft.Json.Linq;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MQSDK.CustomMsg;

namespace Privonex.UploadFolder.Task
{
    public static class UploadFileTask
    {
        public static string StoreFolder =
            Environment.GetEnvironmentVariable("UPLOADFOLDER_STORE")
            ?? Path.Combine(AppContext.BaseDirectory, "uploadfolder-store");

        private static string PathOf(Req_SendMsg msg)
        {
            if (msg == null || string.IsNullOrEmpty(msg.Content))
            {
                return null;
            }
            return (string)JObject.Parse(msg.Content)["path"];
        }

        public static int QueryWork(string taskId, Req_SendMsg msg)
        {
            string path = PathOf(msg);
            return path != null && File.Exists(path) ? 1 : 0;
        }

        public static int UploadWork(string taskId, Req_SendMsg msg, EProduct product)
        {
            string path = PathOf(msg);
            if (path == null || !File.Exists(path))
            {
                return 0;
            }
            string folder = Path.Combine(StoreFolder, product.ToString());
            Directory.CreateDirectory(folder);
            File.Copy(path, Path.Combine(folder, Path.GetFileName(path)), true);
            return 1;
        }

        public static int OnlinekWork(string taskId, Req_SendMsg msg, string mobile, EProduct product)
        {
            string path = PathOf(msg);
            if (path == null || string.IsNullOrEmpty(mobile))
            {
                return 0;
            }
            string stored = Path.Combine(StoreFolder, product.ToString(), Path.GetFileName(path));
            if (!File.Exists(stored))
            {
                return 0;
            }
            string folder = Path.Combine(StoreFolder, "online", mobile);
            Directory.CreateDirectory(folder);
            File.Copy(stored, Path.Combine(folder, Path.GetFileName(path)), true);
            return 1;
        }
    }
}
