namespace Pro.Common
{
    /// <summary>
    /// 字符串转换扩展
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// 文字转为数值，规则同 MyConvert.ToDouble
        /// </summary>
        public static double ToDouble(this string aValue)
        {
            return MyConvert.ToDouble(aValue);
        }

        /// <summary>
        /// 值转为数值（如数据库读出的值），规则同 MyConvert.ToDouble
        /// </summary>
        public static double ToDouble(this object aValue)
        {
            return MyConvert.ToDouble(aValue);
        }

        /// <summary>
        /// 值转为整数，规则同 MyConvert.ToInt
        /// </summary>
        public static int ToInt(this object aValue)
        {
            return MyConvert.ToInt(aValue);
        }

        /// <summary>
        /// 值转为日期，规则同 MyConvert.ToDateTime
        /// </summary>
        public static System.DateTime ToDateTime(this object aValue)
        {
            return MyConvert.ToDateTime(aValue);
        }
    }
}
