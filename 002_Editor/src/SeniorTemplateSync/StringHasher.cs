namespace SeniorTemplateSync
{
    /// <summary>
    /// The string hash that C# switch statements on strings compare first (32-bit FNV-1a).
    /// </summary>
    internal static class StringHasher
    {
        internal static uint ComputeStringHash(string s)
        {
            uint num = 0;
            if (s != null)
            {
                num = 2166136261u;
                for (int i = 0; i < s.Length; i++)
                {
                    num = (s[i] ^ num) * 16777619u;
                }
            }
            return num;
        }
    }
}
