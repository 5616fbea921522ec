// Stand-in setting of the 360 search-ads API client: the folder of the local store that keeps
// each account's data in place of the platform's servers (environment QH360API_STORE, else a
// folder beside the program).
using System;
using System.IO;

namespace Privonex.qh360api.Common
{
    public static class ApiSettings
    {
        public static string StoreFolder =
            Environment.GetEnvironmentVariable("QH360API_STORE")
            ?? Path.Combine(AppContext.BaseDirectory, "qh360api-store");

        /// <summary>The address under which uploaded pictures are answered (a local listener serving the store folder).</summary>
        public static string PictureHost = "http://127.0.0.1:8360";
    }
}
