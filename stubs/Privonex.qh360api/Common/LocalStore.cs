// Stand-in store of the 360 search-ads API client: each account's rows of one kind are a JSON
// file <StoreFolder>/<accountID>/<kind>.json. Put adds rows (an upload, or a test), Get reads
// them back (a download).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Privonex.qh360api.Common
{
    public static class LocalStore
    {
        private static readonly object sync = new object();

        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        private static string FileOf(long aAccountID, string aKind)
        {
            return Path.Combine(ApiSettings.StoreFolder, aAccountID.ToString(), aKind + ".json");
        }

        public static List<T> Get<T>(long aAccountID, string aKind)
        {
            lock (sync)
            {
                string file = FileOf(aAccountID, aKind);
                if (!File.Exists(file))
                {
                    return new List<T>();
                }
                return JsonSerializer.Deserialize<List<T>>(File.ReadAllText(file), options) ?? new List<T>();
            }
        }

        public static void Put<T>(long aAccountID, string aKind, IEnumerable<T> aRows)
        {
            lock (sync)
            {
                List<T> rows = Get<T>(aAccountID, aKind);
                rows.AddRange(aRows);
                string file = FileOf(aAccountID, aKind);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, JsonSerializer.Serialize(rows, options));
            }
        }

        /// <summary>Keeps exactly aRows as the account's rows of that kind (an update or a delete).</summary>
        public static void Replace<T>(long aAccountID, string aKind, IEnumerable<T> aRows)
        {
            lock (sync)
            {
                string file = FileOf(aAccountID, aKind);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, JsonSerializer.Serialize(new List<T>(aRows), options));
            }
        }
    }
}
