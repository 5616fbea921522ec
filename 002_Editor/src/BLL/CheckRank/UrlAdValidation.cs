using System;

namespace Editor.BLL.CheckRank
{
    /// <summary>
    /// 推广地址比较: the forms of an ad's address that the rank lookup compares with the bid
    /// addresses.
    /// </summary>
    public class UrlAdValidation
    {
        /// <summary>
        /// The host of an address: scheme, path, query and port removed, lower case. With
        /// isSecondUrl the whole host is kept (a sub-domain is matched as itself); without it a
        /// leading "www." is dropped.
        /// </summary>
        public static string GetHostUrl(string url, bool isSecondUrl)
        {
            string host = NormalizeUrl(url);
            int end = host.IndexOfAny(new[] { '/', '?', '#', ':' });
            if (end >= 0)
            {
                host = host.Substring(0, end);
            }
            if (!isSecondUrl && host.StartsWith("www.", StringComparison.Ordinal))
            {
                host = host.Substring(4);
            }
            return host;
        }

        /// <summary>
        /// An address in the form the result pages show it: trimmed, lower case, without the
        /// scheme and without a trailing slash.
        /// </summary>
        public static string NormalizeUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            string result = url.Trim().ToLowerInvariant();
            if (result.StartsWith("http://", StringComparison.Ordinal))
            {
                result = result.Substring(7);
            }
            else if (result.StartsWith("https://", StringComparison.Ordinal))
            {
                result = result.Substring(8);
            }
            return result.TrimEnd('/');
        }
    }
}
