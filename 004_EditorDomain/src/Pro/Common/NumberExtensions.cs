using System;

namespace Pro.Common
{
    /// <summary>
    /// 数值取两位小数
    /// </summary>
    public static class NumberExtensions
    {
        public static double ToDoubleF2(this int aValue)
        {
            return aValue;
        }

        public static double ToDoubleF2(this double aValue)
        {
            return Math.Round(aValue, 2);
        }
    }
}
