using System.Globalization;

namespace Pro.Common.Log
{
    /// <summary>
    /// The language texts of a MyLogParent (its Lang), read by key. The language tables are not in
    /// the first commit: like the hidden string tables, a text is a placeholder, here the key itself
    /// (as stubs/HiddenStrings/ResourceLookup does).
    /// </summary>
    public class LogLang
    {
        public string GetString(CultureInfo culture, string key)
        {
            return key;
        }
    }
}
