/*
 * Advances letter strings in spreadsheet-column style: Increment bumps the last character by one
 * code point, carrying when it is Z, and AdvanceTimes applies Increment repeatedly.
 */
namespace Text.Sequences
{
    internal class StringSequence
    {
        public static string AdvanceTimes(string value, int times)
        {
            string result = value;
            // Zero or negative times returns value untouched, without trimming.
            for (int i = 1; i <= times; i++)
            {
                result = Increment(result);
            }
            return result;
        }
        public static string Increment(string value){
            if (string.IsNullOrEmpty(value))
            {
                return "A";
            }
            string trimmed = "";
            trimmed = value.Trim();
            string last = trimmed.Substring(trimmed.Length - 1, 1);
            string first = trimmed.Substring(0, 1);
            if (last == "Z")
            {
                // All-Z input grows by one letter, e.g. ZZ becomes AAA.
                if (first == "Z" && trimmed.TrimStart('Z').Length == 0)
                {
                    return trimmed.Replace("Z", "A") + "A";
                }
                // Carry: AZ increments A to B and appends A, giving BA.
                return Increment(trimmed.Substring(0, trimmed.Length - 1)) + "A";
            }
            string prefix = trimmed.Substring(0, trimmed.Length - 1);
            last = System.Convert.ToChar(System.Convert.ToInt32(last[0]) + 1).ToString() ?? "";
            return prefix + last;
        }
    }
}
