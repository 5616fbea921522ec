/*
 * Registers containsStr, a one-argument SQLite scalar function that returns 1 when its argument's
 * text matches the shared pattern mRegex, else 0.
 */
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace Editor.BLL.EditorDB
{
    // 构建一个SQLite自定义函数的名称必须是containsStr，重载了Invoke方法，来满足SQLite字符包含在一个正则表达式的查询
    [SQLiteFunction(Name = "containsStr", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class ContainsStr : SQLiteFunction
    {
        /// <summary>
        /// Static, so one pattern applies to every invocation and must be set before queries run.
        /// </summary>
        public static string mRegex;

        public override object Invoke(object[] args)
        {
            Regex reg = new Regex(mRegex, RegexOptions.Singleline);
            if (reg.Match(args[0].ToString()).Success)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }
}
