/*
 * Registers a one-argument SQLite scalar function "regexp" that returns 1 when the argument's text
 * matches the shared pattern in mRegex, else 0.
 */
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace Editor.BLL.EditorDB
{
    [SQLiteFunction(Name = "regexp", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class Regexp : SQLiteFunction
    {
        /// <summary>
        /// Must be set before a query calls regexp.
        /// </summary>
        public static string mRegex;

        public override object Invoke(object[] args)
        {
            // Singleline lets '.' match newlines too.
            var regexp = new Regex(mRegex, RegexOptions.Singleline);
            if (regexp.Match(args[0].ToString()).Success)
                return 1;
            else
                return 0;
        }
    }
}
