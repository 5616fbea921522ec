// Stand-in for Privonex.MainSDK.V2.Common.ApiConfigSet (the main SDK's process-wide settings:
// session, product, machine keys).
using System;
using System.Security.Cryptography;
using System.Text;
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.MainSDK.V2.Common
{
    public static class ApiConfigSet
    {
        public static string SessionId { get; private set; }

        public static string AccessToken { get; private set; }

        public static EProduct SdkProid { get; set; }

        public static void SetSessionId(string sessionId, string accessToken)
        {
            SessionId = sessionId;
            AccessToken = accessToken;
        }

        /// <summary>The session the SDK holds.</summary>
        public static ResSession GetSession()
        {
            return new ResSession { SessionID = SessionId, Accesstoken = AccessToken };
        }

        /// <summary>A key of this machine: a hash of its name and user.</summary>
        public static string GetComputerKeySyn()
        {
            return Hash(Environment.MachineName + "|" + Environment.UserName);
        }

        public static string GetOSKey()
        {
            return Hash(Environment.OSVersion.VersionString);
        }

        private static string Hash(string text)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        }
    }
}
