using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Pro.Common;

namespace Editor.BLL.Validate
{
    /// <summary>
    /// 通用校验：the checks every creative and component validator shares. Wildcards in creative
    /// text: {关键词} inserts the keyword, ^地域^ inserts the region (see MyTools).
    /// The wildcard checks give null when the text is right, else the error result to return.
    /// </summary>
    public static class CommonValidate
    {
        /// <summary>
        /// 标题通配符格式错误
        /// </summary>
        public const long TitleWildError = 9902101;

        /// <summary>
        /// 描述通配符格式错误
        /// </summary>
        public const long DescWildError = 9902102;

        /// <summary>
        /// 地域通配符格式错误
        /// </summary>
        public const long RegionWildError = 9902103;

        private static readonly Regex _PhoneRegex = new Regex(@"^[0-9\-+() ]+$");

        /// <summary>
        /// 是否为空
        /// </summary>
        public static bool IsNullOrEmpty(string aValue)
        {
            return string.IsNullOrEmpty(aValue);
        }

        /// <summary>
        /// 字符长度：一个中文（双字节）字符算2，英文算1，so 1024 means 1024 English or 512 Chinese.
        /// </summary>
        public static int GetLength(string aValue)
        {
            if (string.IsNullOrEmpty(aValue))
                return 0;
            int length = 0;
            foreach (char c in aValue)
            {
                length += c > 0xFF ? 2 : 1;
            }
            return length;
        }

        /// <summary>
        /// 网址以 http:// 或 https:// 开头
        /// </summary>
        public static bool CheckURLHttpHeader(string aUrl)
        {
            if (string.IsNullOrEmpty(aUrl))
                return false;
            string url = aUrl.TrimStart().ToLower();
            return url.StartsWith("http://") || url.StartsWith("https://");
        }

        /// <summary>
        /// 网址的域名须为账户的推广域名: an account with no domains restricts nothing.
        /// aIsShowUrl: a display URL (written without http://).
        /// </summary>
        public static bool DomainValid(DBKey aKey, string aUrl, bool aIsShowUrl = false)
        {
            List<string> domains = AllowDomainFactory.GetPCAllowDomain(aKey);
            if (domains == null || domains.Count == 0)
                return true;
            return MyTools.ValidateDomain(domains, aUrl, aIsShowUrl);
        }

        /// <summary>
        /// 电话号码：数字、-、+、括号和空格
        /// </summary>
        public static bool PhoneRegex(string aPhone)
        {
            if (string.IsNullOrEmpty(aPhone))
                return false;
            return _PhoneRegex.IsMatch(aPhone);
        }

        /// <summary>
        /// 标题通配符：{ } 成对、不嵌套、不为空
        /// </summary>
        public static ValidResult TitleWildValid(string aValue)
        {
            return BracketsValid(aValue) ? null : ErrorManager.GetValidationResult(TitleWildError);
        }

        /// <summary>
        /// 描述通配符：{ } 成对、不嵌套、不为空
        /// </summary>
        public static ValidResult DescWildValid(string aValue)
        {
            return BracketsValid(aValue) ? null : ErrorManager.GetValidationResult(DescWildError);
        }

        /// <summary>
        /// 地域通配符：^ 成对，^ ^ 之间不为空
        /// </summary>
        public static ValidResult RegionWildValid(string aValue)
        {
            if (string.IsNullOrEmpty(aValue))
                return null;
            string[] parts = aValue.Split('^');
            if (parts.Length % 2 == 0)
                return ErrorManager.GetValidationResult(RegionWildError);
            for (int i = 1; i < parts.Length; i += 2)
            {
                if (parts[i].Trim().Length == 0)
                    return ErrorManager.GetValidationResult(RegionWildError);
            }
            return null;
        }

        private static bool BracketsValid(string aValue)
        {
            if (string.IsNullOrEmpty(aValue))
                return true;
            int open = -1;
            for (int i = 0; i < aValue.Length; i++)
            {
                char c = aValue[i];
                if (c == '{')
                {
                    if (open >= 0)
                        return false;
                    open = i;
                }
                else if (c == '}')
                {
                    if (open < 0 || aValue.Substring(open + 1, i - open - 1).Trim().Length == 0)
                        return false;
                    open = -1;
                }
            }
            return open < 0;
        }
    }
}
