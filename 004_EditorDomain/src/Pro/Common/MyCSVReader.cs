using System.Collections.Generic;
using System.Text;

namespace Pro.Common
{
    /// <summary>
    /// CSV 行读取：one line of comma-separated values into its fields; a field that starts with a
    /// double quote runs to the closing quote and may hold commas, a doubled quote in it standing
    /// for one quote.
    /// </summary>
    public class MyCSVReader
    {
        public string[] GetReadLine(string aLine)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < aLine.Length; i++)
            {
                char c = aLine[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < aLine.Length && aLine[i + 1] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        field.Append(c);
                    }
                }
                else if (c == '"' && field.Length == 0)
                {
                    quoted = true;
                }
                else if (c == ',')
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                {
                    field.Append(c);
                }
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }
    }
}
