// Stand-in for iBoxDB.LocalServer.AutoBox (the iBoxDB embedded database's table access): rows are
// kept as JSON in <folder>/<table>.json (Newtonsoft.Json), told apart by the table's key members.
// A key given with fewer values than the table has keys matches on the leading ones. Select and
// Count read the query forms "from <table>" and "from <table> where <member>=? [and|or <member>=?]...",
// the ? taking the arguments in order.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace iBoxDB.LocalServer
{
    public class AutoBox
    {
        private static readonly object sync = new object();

        private readonly DatabaseConfig config;

        internal AutoBox(DatabaseConfig aConfig)
        {
            config = aConfig;
        }

        private string FileOf(string aTable)
        {
            return Path.Combine(config.Folder, aTable + ".json");
        }

        private List<JObject> Load(string aTable)
        {
            string file = FileOf(aTable);
            return File.Exists(file) ? JsonConvert.DeserializeObject<List<JObject>>(File.ReadAllText(file)) ?? new List<JObject>() : new List<JObject>();
        }

        private void Save(string aTable, List<JObject> aRows)
        {
            File.WriteAllText(FileOf(aTable), JsonConvert.SerializeObject(aRows));
        }

        private string[] KeysOf(string aTable)
        {
            string[] keys;
            if (!config.Keys.TryGetValue(aTable, out keys) || keys.Length == 0)
            {
                throw new InvalidOperationException("table " + aTable + " was not ensured");
            }
            return keys;
        }

        private static string Text(object aValue)
        {
            return aValue is JToken ? ((JToken)aValue).ToString(Formatting.None).Trim('"') : Convert.ToString(aValue, CultureInfo.InvariantCulture);
        }

        private static JToken Member(JObject aRow, string aName)
        {
            JProperty p = aRow.Properties().FirstOrDefault(x => string.Equals(x.Name, aName, StringComparison.OrdinalIgnoreCase));
            return p == null ? null : p.Value;
        }

        private static bool SameKey(JObject aRow, string[] aKeys, object[] aValues)
        {
            for (int i = 0; i < aValues.Length && i < aKeys.Length; i++)
            {
                JToken v = Member(aRow, aKeys[i]);
                if (v == null || Text(v) != Text(aValues[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private object[] KeyValues(string aTable, JObject aRow)
        {
            return KeysOf(aTable).Select(k => (object)Member(aRow, k)).ToArray();
        }

        /// <summary>Adds the row; false when a row of the same key is there already.</summary>
        public bool Insert<T>(string aTable, T aValue)
        {
            lock (sync)
            {
                List<JObject> rows = Load(aTable);
                JObject row = JObject.FromObject(aValue);
                object[] key = KeyValues(aTable, row);
                if (rows.Any(r => SameKey(r, KeysOf(aTable), key)))
                {
                    return false;
                }
                rows.Add(row);
                Save(aTable, rows);
                return true;
            }
        }

        /// <summary>Puts the row in place of the row of the same key, or adds it.</summary>
        public bool Replace<T>(string aTable, T aValue)
        {
            lock (sync)
            {
                List<JObject> rows = Load(aTable);
                JObject row = JObject.FromObject(aValue);
                object[] key = KeyValues(aTable, row);
                rows.RemoveAll(r => SameKey(r, KeysOf(aTable), key));
                rows.Add(row);
                Save(aTable, rows);
                return true;
            }
        }

        /// <summary>Deletes the rows of the key; false when there is none.</summary>
        public bool Delete(string aTable, params object[] aKey)
        {
            lock (sync)
            {
                List<JObject> rows = Load(aTable);
                int removed = rows.RemoveAll(r => SameKey(r, KeysOf(aTable), aKey));
                Save(aTable, rows);
                return removed > 0;
            }
        }

        /// <summary>The row of the key, or null.</summary>
        public T Get<T>(string aTable, params object[] aKey) where T : class
        {
            lock (sync)
            {
                JObject row = Load(aTable).FirstOrDefault(r => SameKey(r, KeysOf(aTable), aKey));
                return row == null ? null : row.ToObject<T>();
            }
        }

        public List<T> Select<T>(string aQuery, params object[] aArgs)
        {
            lock (sync)
            {
                return Query(aQuery, aArgs).Select(r => r.ToObject<T>()).ToList();
            }
        }

        public long Count(string aQuery, params object[] aArgs)
        {
            lock (sync)
            {
                return Query(aQuery, aArgs).Count;
            }
        }

        private List<JObject> Query(string aQuery, object[] aArgs)
        {
            Match m = Regex.Match(aQuery ?? "", @"^\s*from\s+(\w+)\s*(?:where\s+(.+))?$", RegexOptions.IgnoreCase);
            if (!m.Success)
            {
                throw new ArgumentException("query not understood: " + aQuery);
            }
            List<JObject> rows = Load(m.Groups[1].Value);
            if (!m.Groups[2].Success)
            {
                return rows;
            }
            // Terms joined by and/or, read left to right; each term is <member>=?.
            string[] parts = Regex.Split(m.Groups[2].Value.Trim(), @"\s+(and|or)\s+", RegexOptions.IgnoreCase);
            return rows.Where(r =>
            {
                bool result = false;
                string join = "or";
                int arg = 0;
                for (int i = 0; i < parts.Length; i++)
                {
                    if (i % 2 == 1)
                    {
                        join = parts[i].ToLowerInvariant();
                        continue;
                    }
                    Match t = Regex.Match(parts[i], @"^(\w+)\s*=\s*\?$");
                    if (!t.Success)
                    {
                        throw new ArgumentException("condition not understood: " + parts[i]);
                    }
                    JToken v = Member(r, t.Groups[1].Value);
                    bool term = v != null && Text(v) == Text(aArgs[arg++]);
                    result = join == "and" ? result && term : result || term;
                }
                return result;
            }).ToList();
        }
    }
}
