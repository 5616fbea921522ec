using System;
using System.Text.RegularExpressions;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 文字批量编辑：统一修改、插入、查找替换. Each gives the new value and whether it differs from
    /// the old one. The *Http forms are for address fields: the http:// or https:// head of the
    /// address is kept as it is and the edit applies to the rest.
    /// </summary>
    public static class WordEditHelper
    {
        /// <summary>
        /// 统一修改为 aCommonString
        /// </summary>
        public static WordEditResult WordEditCommon(string aOldValue, string aCommonString)
        {
            return MakeResult(aOldValue, aCommonString ?? string.Empty);
        }

        /// <summary>
        /// 统一修改网址：a new value written without http:// or https:// takes the old one's head
        /// </summary>
        public static WordEditResult WordEditCommonHttp(string aOldValue, string aCommonString)
        {
            string newValue = aCommonString ?? string.Empty;
            string oldHead = GetHttpHead(aOldValue);
            if (newValue.Length > 0 && GetHttpHead(newValue).Length == 0)
            {
                newValue = oldHead + newValue;
            }
            return MakeResult(aOldValue, newValue);
        }

        /// <summary>
        /// 插入文字：aPost true 在原文字之后，false 在之前
        /// </summary>
        public static WordEditResult WordEditInsert(string aOldValue, string aInsertString, bool aPost)
        {
            string oldValue = aOldValue ?? string.Empty;
            string insert = aInsertString ?? string.Empty;
            return MakeResult(aOldValue, aPost ? oldValue + insert : insert + oldValue);
        }

        /// <summary>
        /// 在网址中插入文字：before the address means after its http:// or https:// head
        /// </summary>
        public static WordEditResult WordEditInsertHttp(string aOldValue, string aInsertString, bool aPost)
        {
            string head = GetHttpHead(aOldValue);
            string rest = (aOldValue ?? string.Empty).Substring(head.Length);
            string insert = aInsertString ?? string.Empty;
            return MakeResult(aOldValue, head + (aPost ? rest + insert : insert + rest));
        }

        /// <summary>
        /// 查找替换：every match of aRegex becomes aReplaceString
        /// </summary>
        public static WordEditResult WordEditReplace(string aOldValue, string aReplaceString, Regex aRegex)
        {
            if (string.IsNullOrEmpty(aOldValue) || aRegex == null)
            {
                return MakeResult(aOldValue, aOldValue);
            }
            return MakeResult(aOldValue, aRegex.Replace(aOldValue, (aReplaceString ?? string.Empty).Replace("$", "$$")));
        }

        /// <summary>
        /// 网址查找替换：the http:// or https:// head is not searched
        /// </summary>
        public static WordEditResult WordEditReplaceHttp(string aOldValue, string aReplaceString, Regex aRegex)
        {
            if (string.IsNullOrEmpty(aOldValue) || aRegex == null)
            {
                return MakeResult(aOldValue, aOldValue);
            }
            string head = GetHttpHead(aOldValue);
            string rest = aOldValue.Substring(head.Length);
            return MakeResult(aOldValue, head + aRegex.Replace(rest, (aReplaceString ?? string.Empty).Replace("$", "$$")));
        }

        private static string GetHttpHead(string aValue)
        {
            if (string.IsNullOrEmpty(aValue))
                return string.Empty;
            if (aValue.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                return aValue.Substring(0, 8);
            if (aValue.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                return aValue.Substring(0, 7);
            return string.Empty;
        }

        private static WordEditResult MakeResult(string aOldValue, string aNewValue)
        {
            return new WordEditResult()
            {
                Result = !string.Equals(aOldValue ?? string.Empty, aNewValue ?? string.Empty, StringComparison.Ordinal),
                NewValue = aNewValue
            };
        }
    }
}
