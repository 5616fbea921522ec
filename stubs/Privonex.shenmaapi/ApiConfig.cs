// Stand-in for Privonex.shenmaapi.ApiConfig (settings of the Shenma search-ads API client). The
// platform's servers can't be had: the client keeps each account's data in a local store under
// StoreFolder (environment SHENMAAPI_STORE, else a folder beside the program).
using System;
using System.IO;

namespace Privonex.shenmaapi
{
    public static class ApiConfig
    {
        public static string StoreFolder =
            Environment.GetEnvironmentVariable("SHENMAAPI_STORE")
            ?? Path.Combine(AppContext.BaseDirectory, "shenmaapi-store");

        public static EShenmaEnviron Environ { get; private set; }

        /// <summary>The client tag (app key) that requests carry when none is given.</summary>
        public static string DefaultClientTag { get; private set; }

        /// <summary>Calls allowed per minute.</summary>
        public static int APICountPerminute { get; set; } = 5;

        /// <summary>Raised with the header of every request and the header of its reply.</summary>
        public static event Action<ApiHeader, ApiResHeader> ApiResultEvent;

        public static void SetDefaultClientConfig(EShenmaEnviron environ)
        {
            Environ = environ;
            DefaultClientTag = environ.ToString();
        }

        internal static void RaiseResult(ApiHeader header, ApiResHeader body)
        {
            ApiResultEvent?.Invoke(header, body);
        }
    }
}
