// Stand-in store of the 360 platform in place of its servers: accounts are JSON files
// <StoreFolder>/accounts/<uid>.json, manager (agent) sign-ins <StoreFolder>/managers/<name>.json,
// under a folder a setting names (environment QH360_PLATFORM_STORE, else a folder beside the
// program). Put adds what an upload or a test gives; the services read it back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Pro.QH360API.Common
{
    public static class PlatformStore
    {
        public static string StoreFolder =
            Environment.GetEnvironmentVariable("QH360_PLATFORM_STORE")
            ?? Path.Combine(AppContext.BaseDirectory, "qh360-platform-store");

        private static readonly object sync = new object();

        public class Account
        {
            public long uid { get; set; }
            public string userName { get; set; }
            public string password { get; set; }
            public string accessToken { get; set; }
        }

        public class Manager
        {
            public string name { get; set; }
            public string password { get; set; }
            public List<long> customers { get; set; } = new List<long>();
        }

        private static T Read<T>(string aFile) where T : class
        {
            lock (sync)
            {
                return File.Exists(aFile) ? JsonSerializer.Deserialize<T>(File.ReadAllText(aFile)) : null;
            }
        }

        private static void Write(string aFile, object aValue)
        {
            lock (sync)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(aFile));
                File.WriteAllText(aFile, JsonSerializer.Serialize(aValue));
            }
        }

        public static Account GetAccount(long aUid)
        {
            return Read<Account>(Path.Combine(StoreFolder, "accounts", aUid + ".json"));
        }

        public static void PutAccount(Account aAccount)
        {
            Write(Path.Combine(StoreFolder, "accounts", aAccount.uid + ".json"), aAccount);
        }

        public static Account FindAccount(string aUserName)
        {
            string folder = Path.Combine(StoreFolder, "accounts");
            if (!Directory.Exists(folder))
            {
                return null;
            }
            foreach (string file in Directory.GetFiles(folder, "*.json"))
            {
                Account a = Read<Account>(file);
                if (a != null && a.userName == aUserName)
                {
                    return a;
                }
            }
            return null;
        }

        public static Manager GetManager(string aName)
        {
            return Read<Manager>(Path.Combine(StoreFolder, "managers", aName + ".json"));
        }

        public static void PutManager(Manager aManager)
        {
            Write(Path.Combine(StoreFolder, "managers", aManager.name + ".json"), aManager);
        }
    }
}
