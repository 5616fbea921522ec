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
    }
}
