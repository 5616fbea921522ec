using System;
using System.Globalization;

namespace Pro.Common
{
    /// <summary>
    /// 通用工具: constants and helpers shared by the report and editor models.
    /// </summary>
    public static partial class MyTools
    {
        /// <summary>日志: this assembly's log.</summary>
        public static Pro.Common.Log.MyLogParent Log { get { return Pro.Custom.Log.MyLog.Log; } }

        /// <summary>
        /// 点击率存储倍数: RCtr holds clicks / impressions multiplied by this, so RCtr 250 is 2.5%.
        /// A double, so RCtr / CtrMultiples is not an integer division.
        /// </summary>
        public const double CtrMultiples = 10000;

        /// <summary>
        /// 平均点击价格显示格式
        /// </summary>
        public const string formatRCpc = "0.00";

        /// <summary>
        /// 日期格式: the day format of the platforms' report requests (startDate, endDate).
        /// </summary>
        public const string dateFormat = "yyyy-MM-dd";

        /// <summary>
        /// 日期格式 (the same day format under the name the sublink download uses)
        /// </summary>
        public const string G_DateString = dateFormat;

        /// <summary>
        /// 新的GUID文本 (a fresh uuid, also used as a unique lock object)
        /// </summary>
        public static string NewGuid()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Base64 文本 of the text's UTF-8 bytes
        /// </summary>
        public static string ToBase64String(string aValue)
        {
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(aValue ?? string.Empty));
        }

        /// <summary>
        /// 由新GUID得到的长整型ID (the first 8 bytes of a fresh GUID, kept positive)
        /// </summary>
        public static long GuidToLongID()
        {
            return BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0) & long.MaxValue;
        }

        /// <summary>
        /// 进度计数: adds one to a counter that several task threads share and returns the new value.
        /// </summary>
        public static int CountIncrement(ref this int aCount)
        {
            return System.Threading.Interlocked.Increment(ref aCount);
        }

        public static long CountIncrement(ref this long aCount)
        {
            return System.Threading.Interlocked.Increment(ref aCount);
        }

        /// <summary>
        /// 当前时间: the edit and create time the editor's tables store (bound as a parameter
        /// value or written into SQL text).
        /// </summary>
        public static DateTime CurrentDateTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// 值转为SQL文本常量: text in single quotes (quotes doubled), numbers as they are, null as NULL.
        /// </summary>
        public static string SqlStringGetValue(this object aValue)
        {
            if (aValue == null || aValue == DBNull.Value)
                return "NULL";
            if (aValue is string)
                return "'" + ((string)aValue).Replace("'", "''") + "'";
            if (aValue is DateTime)
                return "'" + ((DateTime)aValue).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            if (aValue is bool)
                return (bool)aValue ? "1" : "0";
            if (aValue is Enum)
                return Convert.ToInt64(aValue).ToString(CultureInfo.InvariantCulture);
            if (aValue is IFormattable)
                return ((IFormattable)aValue).ToString(null, CultureInfo.InvariantCulture);
            return "'" + aValue.ToString().Replace("'", "''") + "'";
        }

        /// <summary>
        /// 文件MD5: the MD5 of a file's bytes as 32 lower-case hex digits (the form a download's
        /// fileMd5 is compared in).
        /// </summary>
        public static string GetMD5HashFromFile(string aFileName)
        {
            using (var file = System.IO.File.OpenRead(aFileName))
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                var sb = new System.Text.StringBuilder();
                foreach (var b in md5.ComputeHash(file))
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 词之间的分隔符
        /// </summary>
        public const string WordSeparator = KsConst.Semicolon;

        /// <summary>
        /// 按分隔符拆分，每段去空白，空段不要
        /// </summary>
        public static System.Collections.Generic.List<string> StringTrimSplit(string aValue, string aSeparator)
        {
            if (aValue == null) { return null; }
            return new System.Collections.Generic.List<string>(aValue.Split(new[] { aSeparator }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
        }
    }
}
