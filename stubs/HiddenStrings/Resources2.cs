// Stand-in for the hidden string table Resources2.StringTable: placeholders from the index alone.
namespace Resources2
{
    public static class StringTable
    {
        public static string UEYV8xkk1s(int index) { return HiddenStrings.Placeholder.For(index); }
        public static string ijQQ1kxJcM(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}
