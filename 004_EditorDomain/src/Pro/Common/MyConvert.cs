using System;
using System.Globalization;

namespace Pro.Common
{
    /// <summary>
    /// 安全类型转换: a value that is null, DBNull or does not convert gives the type's default
    /// (0, or DateTime.MinValue) instead of throwing.
    /// </summary>
    public static class MyConvert
    {
        public static double ToDouble(object aValue)
        {
            if (aValue == null || aValue == DBNull.Value)
                return 0;
            try
            {
                return Convert.ToDouble(aValue, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static long ToLong(object aValue)
        {
            if (aValue == null || aValue == DBNull.Value)
                return 0;
            try
            {
                return Convert.ToInt64(aValue, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // "12.0" and the like: through double
                return (long)ToDouble(aValue);
            }
        }

        public static int ToInt(object aValue)
        {
            if (aValue == null || aValue == DBNull.Value)
                return 0;
            try
            {
                return Convert.ToInt32(aValue, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return (int)ToDouble(aValue);
            }
        }

        public static short ToShort(object aValue)
        {
            if (aValue == null || aValue == DBNull.Value)
                return 0;
            try
            {
                return Convert.ToInt16(aValue, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return (short)ToDouble(aValue);
            }
        }

        /// <summary>
        /// null and DBNull give "" (not null), so the result can be measured and compared directly.
        /// </summary>
        public static string ToString(object aValue)
        {
            if (aValue == null || aValue == DBNull.Value)
                return "";
            return Convert.ToString(aValue, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// aFormat: exact format of the text; empty means any form DateTime.Parse reads.
        /// </summary>
        public static DateTime ToDateTime(object aValue, string aFormat = "")
        {
            if (aValue == null || aValue == DBNull.Value)
                return DateTime.MinValue;
            if (aValue is DateTime)
                return (DateTime)aValue;
            DateTime r;
            string s = aValue.ToString();
            if (!string.IsNullOrEmpty(aFormat))
            {
                if (DateTime.TryParseExact(s, aFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out r))
                    return r;
                return DateTime.MinValue;
            }
            if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out r))
                return r;
            return DateTime.MinValue;
        }
    
        /// <summary>
        /// 日期文本（yyyy-MM-dd）；DateTimeToStringN 对未设置的日期（DateTime.MinValue）给出空文本
        /// </summary>
        public static string DateTimeToString(DateTime aValue)
        {
            return aValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public static string DateTimeToStringN(DateTime aValue)
        {
            return aValue == DateTime.MinValue ? string.Empty : DateTimeToString(aValue);
        }

        /// <summary>
        /// The enum member of the stored number (null and DBNull give the member 0).
        /// </summary>
        public static T ToEnum<T>(object aValue) where T : struct, Enum
        {
            return (T)Enum.ToObject(typeof(T), ToInt(aValue));
        }
    }
}
