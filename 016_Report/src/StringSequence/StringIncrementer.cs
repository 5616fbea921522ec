/*
 * Advances a string like a counter: each step adds one to the final character, carrying through
 * trailing characters equal to a table string, and Repeat applies that step count times.
 */
using System;
using System.Runtime.CompilerServices;

namespace StringSequence
{
    internal class StringIncrementer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Repeat(string value, int count)
        {
            string result = value;
            // A count of zero or less skips the loop and returns value unchanged.
            for (int i = 1; i <= count; i++)
            {
                result = IncrementLast(result);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string IncrementLast(string value)
        {
            // Null or empty input yields the table string for key 71388 instead of throwing.
            if (string.IsNullOrEmpty(value))
            {
                return m2oynPqdAtB6FN7wa0.StringTable.sog680xcFV(71388);
            }
            string trimmed = "";
            trimmed = value.Trim();
            string last = trimmed.Substring(trimmed.Length - 1, 1);
            // A trailing carry character is replaced, and the increment moves one place left.
            if (last == m2oynPqdAtB6FN7wa0.StringTable.sog680xcFV(67576))
            {
                // Every character is the carry string, so the length grows by one.
                if (trimmed.Replace(m2oynPqdAtB6FN7wa0.StringTable.sog680xcFV(67576), "").Length == 0)
                {
                    return trimmed.Replace(m2oynPqdAtB6FN7wa0.StringTable.sog680xcFV(67576), m2oynPqdAtB6FN7wa0.StringTable.sog680xcFV(71388)) + m2oynPqdAtB6FN7wa0.StringTable.sog680xcFV(71388);
                }
                return IncrementLast(trimmed.Substring(0, trimmed.Length - 1)) + m2oynPqdAtB6FN7wa0.StringTable.sog680xcFV(71388);
            }
            string prefix = trimmed.Substring(0, trimmed.Length - 1);
            // Adds one to the character code, so "xa" becomes "xb".
            last = Convert.ToChar(Convert.ToInt32(last[0]) + 1).ToString() ?? "";
            return prefix + last;
        }
    }
}
