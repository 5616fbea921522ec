// Stand-in for the hidden resource key table ResourceKeys.KeyTable (read by
// Localization.LocalizedStrings in part 018): returns a placeholder made from the index alone.
namespace ResourceKeys
{
    public static class KeyTable
    {
        public static string GetResourceKey(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}
