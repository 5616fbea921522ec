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

        /// <summary>The value as a truth: "true"/"false", or a number (not 0 is true); else the default.</summary>
        public static bool ToBool(this object aValue, bool aDefault)
        {
            bool flag;
            if (aValue != null && bool.TryParse(Convert.ToString(aValue), out flag))
                return flag;
            long number;
            if (aValue != null && long.TryParse(Convert.ToString(aValue), out number))
                return number != 0;
            return aDefault;
        }
    }
}
