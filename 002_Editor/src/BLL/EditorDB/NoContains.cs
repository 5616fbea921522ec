/*
 * SQLite scalar function NoContains(x) returns 0 when x's text matches the pattern in mRegex and 1
 * otherwise, so SQL can filter out regex matches.
 */
using System.Data.SQLite;
using System.Text.RegularExpressions;


namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SQLITE不包含的自定义函数
    /// </summary>
    [SQLiteFunctionAttribute(Name = "NoContains", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class NoContains : SQLiteFunction
    {
        /// <summary>
        /// Static and shared by every call, so it must hold a pattern before SQL uses the function.
        /// </summary>
        public static string mRegex = null;
        public override object Invoke(object[] args)
        {
            Regex regex=new Regex(mRegex, RegexOptions.Singleline) ;
            if (regex.Match(args[0].ToString()).Success)
                return 0;
            else
                return 1;
        }

    }
}
