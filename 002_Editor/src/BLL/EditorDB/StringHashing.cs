namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The string hash that a compiled switch over strings routes by (BMobileShortSublinks.UrlEditReplace's column
    /// switch): 32-bit FNV-1a over the UTF-16 characters, as the C# compiler's ComputeStringHash.
    /// </summary>
    internal static class StringHashing
    {
        internal static uint ComputeStringHash(string s)
        {
            uint num = 2166136261u;
            if (s != null)
            {
                for (int i = 0; i < s.Length; i++)
                {
                    num = (s[i] ^ num) * 16777619u;
                }
            }
            return num;
        }
    }
}
