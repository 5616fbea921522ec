// Stand-in for Prilarix.Common.IniFileHelper (reads an ini file): a plain reader of
// [section] and key=value lines.
using System;
using System.IO;

namespace Prilarix.Common
{
    public class IniFileHelper
    {
        private readonly string path;

        public IniFileHelper(string path)
        {
            this.path = path;
        }

        public string ReadString(string section, string key, string defaultValue = "")
        {
            if (!File.Exists(path))
            {
                return defaultValue;
            }
            string current = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(eq + 1).Trim();
                }
            }
            return defaultValue;
        }

        public bool ReadBool(string section, string key, bool defaultValue)
        {
            string value = ReadString(section, key, null);
            if (value == null)
            {
                return defaultValue;
            }
            if (value == "1")
            {
                return true;
            }
            if (value == "0")
            {
                return false;
            }
            return bool.TryParse(value, out bool b) ? b : defaultValue;
        }
    }
}
