// Stand-in helper of the 360 search-ads API client: keeps an account's objects of one kind as JSON
// rows in the local store (LocalStore). An add keeps what the request sends under a new id; an
// update writes the fields that the request sets (non-null) over the stored row of its id; a delete
// drops the rows. Downloads read the same rows back.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Privonex.qh360api.Common
{
    public static class StoreRows
    {
        private static readonly object sync = new object();

        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        private static long IdOf(JsonObject aRow)
        {
            return aRow.TryGetPropertyValue("id", out JsonNode id) && id != null ? id.GetValue<long>() : 0;
        }

        private static JsonObject ToRow(object aRequest)
        {
            JsonObject row = JsonSerializer.SerializeToNode(aRequest, aRequest.GetType(), options) as JsonObject ?? new JsonObject();
            foreach (string name in row.Where(p => p.Value == null).Select(p => p.Key).ToList())
            {
                row.Remove(name);
            }
            return row;
        }

        /// <summary>Keeps the request as a new row; its id is one more than the highest id that any of the account's kinds holds.</summary>
        public static long Add(long aAccountID, string aKind, object aRequest, long aParentID = 0, string aParentField = null)
        {
            lock (sync)
            {
                List<JsonObject> rows = LocalStore.Get<JsonObject>(aAccountID, aKind);
                long id = NextId(aAccountID, rows);
                JsonObject row = ToRow(aRequest);
                row["id"] = id;
                if (aParentField != null)
                {
                    row[aParentField] = aParentID;
                }
                rows.Add(row);
                LocalStore.Replace(aAccountID, aKind, rows);
                LocalStore.Replace(aAccountID, "_lastid", new List<long> { id });
                return id;
            }
        }

        private static long NextId(long aAccountID, List<JsonObject> aRows)
        {
            long last = LocalStore.Get<long>(aAccountID, "_lastid").DefaultIfEmpty(0).Max();
            long max = aRows.Select(IdOf).DefaultIfEmpty(0).Max();
            return System.Math.Max(last, max) + 1;
        }

        /// <summary>Writes the request's set fields over the row whose id is aID; false when the account has no such row.</summary>
        public static bool Update(long aAccountID, string aKind, long aID, object aRequest)
        {
            lock (sync)
            {
                List<JsonObject> rows = LocalStore.Get<JsonObject>(aAccountID, aKind);
                JsonObject row = rows.FirstOrDefault(r => IdOf(r) == aID);
                if (row == null)
                {
                    return false;
                }
                foreach (KeyValuePair<string, JsonNode> field in ToRow(aRequest).ToList())
                {
                    if (field.Key == "id")
                    {
                        continue;
                    }
                    row[field.Key] = field.Value?.DeepClone();
                }
                LocalStore.Replace(aAccountID, aKind, rows);
                return true;
            }
        }

        /// <summary>Drops the rows with these ids; answers the ids that were there.</summary>
        public static List<long> Delete(long aAccountID, string aKind, IEnumerable<long> aIDs)
        {
            lock (sync)
            {
                var ids = new HashSet<long>(aIDs ?? new long[0]);
                List<JsonObject> rows = LocalStore.Get<JsonObject>(aAccountID, aKind);
                List<long> found = rows.Select(IdOf).Where(ids.Contains).ToList();
                LocalStore.Replace(aAccountID, aKind, rows.Where(r => !ids.Contains(IdOf(r))));
                return found;
            }
        }

        /// <summary>The account's rows of that kind, read as T.</summary>
        public static List<T> Get<T>(long aAccountID, string aKind)
        {
            lock (sync)
            {
                return LocalStore.Get<JsonObject>(aAccountID, aKind).Select(r => r.Deserialize<T>(options)).ToList();
            }
        }

        public static APIResult<T> NoAccount<T>(APIAuthHeader aHeader)
        {
            if (aHeader != null && aHeader.accountID != 0)
            {
                return null;
            }
            return new APIResult<T> { status = ResultStatus.failure, failures = new List<FailureItem> { new FailureItem { code = 1, message = "no account" } } };
        }

        public static APIResult<T> Ok<T>(T aBody, List<FailureItem> aFailures = null)
        {
            return new APIResult<T> { status = aFailures != null && aFailures.Count > 0 ? ResultStatus.partial : ResultStatus.success, failures = aFailures ?? new List<FailureItem>(), body = aBody };
        }

        public static FailureItem NotFound(long aID)
        {
            return new FailureItem { code = 2, message = "no object with id " + aID };
        }
    }
}

namespace Privonex.qh360api.Common
{
    public static class StoreJson
    {
        /// <summary>A list of ids as the platform writes it in a result field (a JSON list).</summary>
        public static string Ids(List<long> aIDs)
        {
            return JsonSerializer.Serialize(aIDs ?? new List<long>());
        }
    }
}
