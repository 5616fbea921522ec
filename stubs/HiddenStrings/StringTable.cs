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
        public static string DPeb7QN7b9O(int index) { return HiddenStrings.Placeholder.For(index); }
        public static string TPQArl5rNU(int index) { return HiddenStrings.Placeholder.For(index); }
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
        public static string pJoQUjjrTna(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}

// Stand-ins for the hidden string tables named without a namespace.
public static class StringResources
{
    public static string Get(int index) { return HiddenStrings.Placeholder.For(index); }
    public static string Tjv9MHrKN2(int index) { return HiddenStrings.Placeholder.For(index); }
    public static string y3XMnirJDZ(int index) { return HiddenStrings.Placeholder.For(index); }

    public static class StringLookup
    {
        public static string cpw2TH6x76(int index) { return HiddenStrings.Placeholder.For(index); }
        public static string Get(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}

public static class MessageStrings
{
    public static string cMv8S6vS1b(int index) { return HiddenStrings.Placeholder.For(index); }
}

// Stand-in for the hidden string table Strings (no namespace).
public static class Strings
{
    public static string Get(int index) { return HiddenStrings.Placeholder.For(index); }
    public static string dFpVGWpYY4(int index) { return HiddenStrings.Placeholder.For(index); }
    public static string GetErrorInfo(int index) { return HiddenStrings.Placeholder.For(index); }

    public static class Literals
    {
        public static string SgNe833LTi(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}

// Stand-in for the hidden string table ScriptStringTable (no namespace).
public static class ScriptStringTable
{
    public static string GetString(int index) { return HiddenStrings.Placeholder.For(index); }
}

// Stand-in for the hidden string table lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.
namespace lmZkZvPPHaf9bA5bhir
{
    public static class l9wDCmPW3qw7BIJsprb
    {
        public static string oqqFtsfPOW0(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}

// Stand-in for the hidden string table m2oynPqdAtB6FN7wa0.StringTable.
namespace m2oynPqdAtB6FN7wa0
{
    public static class StringTable
    {
        public static string sog680xcFV(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}

// Stand-in for the hidden string table AJVSGGymFwyxc0YGN6.Cj7tohTsHhJeVmP48r.
namespace AJVSGGymFwyxc0YGN6
{
    public static class Cj7tohTsHhJeVmP48r
    {
        public static string cXKfDDsrWTI(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}

// Stand-in for the hidden string table EncryptedText (BSeniorDetail's pieces).
public static class EncryptedText
{
    public static string Get(int index) { return HiddenStrings.Placeholder.For(index); }
}

// Stand-in for the hidden string accessor ((byte)key).pcs(index) (BSeniorGoodsCardSubChain's pieces).
public static class HiddenStringByteExtensions
{
    public static string pcs(this byte key, int index) { return HiddenStrings.Placeholder.For(index); }
}

// Stand-in for the hidden string table LanguageHelper.GetChnEngValue (BSeniorGoodsCardSubChain's pieces).
public static class LanguageHelper
{
    public static string GetChnEngValue(int index) { return HiddenStrings.Placeholder.For(index); }
}

// Stand-in for the hidden string table that BIos.QueriesChecksEdits reads as StringTable.ObfuscationString(n) (its
// column names and labels): placeholders from the index alone.
namespace HiddenStrings
{
    public static class ObfuscationStringTable
    {
        public static string ObfuscationString(int index) { return Placeholder.For(index); }
    }
}
