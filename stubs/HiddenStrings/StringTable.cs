// Stand-in for the hidden string table StringTable.StringTable: placeholders from the index alone.
namespace StringTable
{
    public static class StringTable
    {
        public static string GetString(int index) { return HiddenStrings.Placeholder.For(index); }
        public static string Get(int index) { return HiddenStrings.Placeholder.For(index); }
        public static string dFpVGWpYY4(int index) { return HiddenStrings.Placeholder.For(index); }
        public static string EncodeString(int index) { return HiddenStrings.Placeholder.For(index); }
        public static string eFxsRujn9v(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}

// Stand-in for the hidden string table StringLookup.StringTable.
namespace StringLookup
{
    public static class StringTable
    {
        public static string Get(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}

// Stand-in for the hidden string table ResourceStrings.StringTable.
namespace ResourceStrings
{
    public static class StringTable
    {
        public static string GetString(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}

// Stand-ins for the hidden string tables named without a namespace.
public static class StringResources
{
    public static string Get(int index) { return HiddenStrings.Placeholder.For(index); }
    public static string Tjv9MHrKN2(int index) { return HiddenStrings.Placeholder.For(index); }
    public static string y3XMnirJDZ(int index) { return HiddenStrings.Placeholder.For(index); }
}

public static class MessageStrings
{
    public static string cMv8S6vS1b(int index) { return HiddenStrings.Placeholder.For(index); }
}
