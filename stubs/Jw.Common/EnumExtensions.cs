// Stand-in for the Jw SDK's enum helper (Jw.Common): ToStr gives an enum value's number as text.
using System;

namespace Jw.Common
{
    public static class EnumExtensions
    {
        public static string ToStr(this Enum aValue)
        {
            return Convert.ToInt64(aValue).ToString();
        }
    }
}
