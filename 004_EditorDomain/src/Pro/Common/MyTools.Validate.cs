using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Pro.Common
{
    /// <summary>
    /// 校验用的文字与网址工具: the parts of a creative's text that do not count toward its length,
    /// and the checks of an address against the account's domains.
    /// Wildcards in creative text: {关键词} inserts the keyword, ^地域^ inserts the region.
    /// </summary>
    public static partial class MyTools
    {
        private static readonly Regex _RegionRegex = new Regex(@"\^[^\^]*\^");

        /// <summary>
        /// 去除文字中的指定区域: drops each ^地域^ region wildcard with its text.
        /// </summary>
        public static string GetStringExcludeRegion(this string aValue)
        {
            if (string.IsNullOrEmpty(aValue))
                return string.Empty;
            return _RegionRegex.Replace(aValue, string.Empty);
        }

        /// <summary>
        /// 去除通配符括号: drops the braces of {关键词} and keeps the text inside them, which counts.
        /// </summary>
        public static string GetStringExcludeBrackets(this string aValue)
        {
            if (string.IsNullOrEmpty(aValue))
                return string.Empty;
            return aValue.Replace("{", string.Empty).Replace("}", string.Empty);
        }

        /// <summary>
        /// 过滤掉不该计算在内的字符: white space and control characters.
        /// </summary>
        public static string GetPunctuationString(this string aValue)
        {
            if (string.IsNullOrEmpty(aValue))
                return string.Empty;
            StringBuilder sb = new StringBuilder(aValue.Length);
            foreach (char c in aValue)
            {
                if (char.IsWhiteSpace(c) || char.IsControl(c))
                    continue;
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 网址的域名是否属于允许的域名之一: the host equals an allowed domain or ends with
        /// "." + domain. aIsShowUrl: the address is a display URL, written without http://.
        /// </summary>
        public static bool ValidateDomain(List<string> aDomains, string aUrl, bool aIsShowUrl)
        {
            if (aDomains == null || aDomains.Count == 0)
                return true;
            string host = GetHost(aUrl);
            if (string.IsNullOrEmpty(host))
                return false;
            foreach (string item in aDomains)
            {
                string domain = GetHost(item);
                if (string.IsNullOrEmpty(domain))
                    continue;
                if (domain.StartsWith("www."))
                    domain = domain.Substring(4);
                if (host == domain || host.EndsWith("." + domain))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 是否合法的网址: an absolute http or https address.
        /// </summary>
        public static bool IsValidUrl(string aUrl)
        {
            Uri uri;
            if (string.IsNullOrEmpty(aUrl) || !Uri.TryCreate(aUrl.Trim(), UriKind.Absolute, out uri))
                return false;
            return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
        }

        private static string GetHost(string aUrl)
        {
            if (string.IsNullOrWhiteSpace(aUrl))
                return string.Empty;
            string url = aUrl.Trim();
            if (url.IndexOf("://", StringComparison.Ordinal) < 0)
                url = "http://" + url;
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
                return string.Empty;
            return uri.Host.ToLowerInvariant();
        }
    }
}
