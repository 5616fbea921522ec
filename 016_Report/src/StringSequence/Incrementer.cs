/*
 * Advances a string label like a counter with carry. Advance applies Increment repeatedly, and
 * Increment raises the last character's code by one. When the last character equals the rollover
 * literal, Increment carries into the prefix recursively and then appends the start literal.
 */
using System;
using System.Runtime.CompilerServices;

namespace StringSequence
{
    internal static class Incrementer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Advance(string value, int count)
        {
            string result = value;
            // A count of zero or less skips the loop and returns the value unchanged.
            for (int i = 1; i <= count; i++)
            {
                result = Increment(result);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Increment(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Null or empty input yields the start literal.
                return Strings.Literals.SgNe833LTi(71352);
            }

            string trimmed = "";
            // Leading and trailing whitespace is dropped, so it never appears in the result.
            trimmed = value.Trim();
            string last = trimmed.Substring(trimmed.Length - 1, 1);
            if (last == Strings.Literals.SgNe833LTi(67540))
            {
                if (trimmed.Replace(Strings.Literals.SgNe833LTi(67540), "").Length == 0)
                {
                    // When every character is the rollover literal, each occurrence is
                    // replaced and one more character is appended, so the label grows by one.
                    return trimmed.Replace(Strings.Literals.SgNe833LTi(67540), Strings.Literals.SgNe833LTi(71352)) + Strings.Literals.SgNe833LTi(71352);
                }

                // The carry increments the shorter prefix and then appends the start literal in
                // place of the rolled-over character.
                return Increment(trimmed.Substring(0, trimmed.Length - 1)) + Strings.Literals.SgNe833LTi(71352);
            }

            string prefix = trimmed.Substring(0, trimmed.Length - 1);
            // The next code point is used, so 'a' (97) becomes 'b' (98).
            last = Convert.ToChar(Convert.ToInt32(last[0]) + 1).ToString() ?? "";
            return prefix + last;
        }
    }
}
