// Stand-in for Prilarix.Common.IniFileHelper (reads and writes an ini file): a plain reader and writer of
// [section] and key=value lines.
using System;
using System.Collections.Generic;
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

        /// <summary>
        /// Sets key=value in [section], adding the section or key when missing; a null value
        /// removes the key (as the Windows profile API does).
        /// </summary>
        public void WriteString(string section, string key, string value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            string current = null;
            int sectionEnd = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase))
                    {
                        sectionEnd = i + 1;
                    }
                    continue;
                }
                if (!string.Equals(current, section, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (line.Length > 0)
                {
                    sectionEnd = i + 1;
                }
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    if (value == null)
                    {
                        lines.RemoveAt(i);
                    }
                    else
                    {
                        lines[i] = key + "=" + value;
                    }
                    File.WriteAllLines(path, lines);
                    return;
                }
            }
            if (value == null)
            {
                return;
            }
            if (sectionEnd < 0)
            {
                lines.Add("[" + section + "]");
                sectionEnd = lines.Count;
            }
            lines.Insert(sectionEnd, key + "=" + value);
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(folder);
            File.WriteAllLines(path, lines);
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
