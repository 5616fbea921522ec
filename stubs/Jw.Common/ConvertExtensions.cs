// Stand-in for the conversion helpers of the Jw SDK (Jw.Common): a value as a number, or the
// given default when it is none.
using System;

namespace Jw.Common
{
    public static class ConvertExtensions
    {
        /// <summary>The value as a number, 0 when it is none or not a number.</summary>
        public static long ToLong(this object aValue)
        {
            return aValue.ToLong(0);
        }

        public static long ToLong(this object aValue, long aDefault)
        {
            long result;
            if (aValue != null && long.TryParse(Convert.ToString(aValue), out result))
                return result;
            return aDefault;
        }
    }
}
