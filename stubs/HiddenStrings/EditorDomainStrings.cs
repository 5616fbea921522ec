// Stand-ins for the hidden string tables read by part 004 (Editor.Domain): placeholders from the
// index alone, like the others in this folder.
namespace tKSRdteImEwKAtJAGh
{
    public static class fNSXCEuY2H1V7YrSe3
    {
        public static string PabTddZYKL6(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}

namespace rkZwrtH8cwGXtQeF6J
{
    public static class E4PFwx1qnLZMbKCh5f
    {
        public static string Lf9Dz7NHyf(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}

// The string tables' start-up call, made from some constructors: with placeholders there is
// nothing to load, so it does nothing.
namespace b5EllC4mcpAhmcM8oB
{
    public static class s4L21fkRGXKGyt8LKM
    {
        public static void vyT34HqzfNyr6() { }
    }
}

namespace EBv5QFdPatjp4nn7ox
{
    public static class sFhbLtMSZTjjH2nwPY
    {
        public static void MchvgLQzFop4x() { }
    }
}

public static class EncryptedStrings
{
    public static string Get(int index) { return HiddenStrings.Placeholder.For(index); }
}

public static class EncodedStrings
{
    public static string Get(int index) { return HiddenStrings.Placeholder.For(index); }

    // The same table read through an instance (EncodedStrings.Instance.Decode(n)).
    public static readonly EncodedStringsReader Instance = new EncodedStringsReader();
}

public sealed class EncodedStringsReader
{
    public string Decode(int index) { return HiddenStrings.Placeholder.For(index); }
}

public static class StringDecryptor
{
    public static string Decrypt(int index) { return HiddenStrings.Placeholder.For(index); }
}

// Stand-in for the hidden string accessor JW_SeniorHolography.jFxhJqpY2xpSpmbjsRhJxvxkn (part 004), which
// BSeniorHolography.ParentPaste names its columns by; JW_SeniorHolography's member hands on to it.
namespace HiddenStrings
{
    public static class SeniorHolographyStrings
    {
        public static string jFxhJqpY2xpSpmbjsRhJxvxkn(int index) { return Placeholder.For(index); }
    }
}
