// Stand-ins for the hidden string tables StringDecoder and Lp2IIuSpvk0EwtKxJl.hG3RmcIM9M2E6EmvaO (no namespace), read
// by the editor's data access (part 003) and logic (part 002): placeholders from the index alone.
public static class StringDecoder
{
    public static string Decode(int index) { return HiddenStrings.Placeholder.For(index); }
}

public static class Lp2IIuSpvk0EwtKxJl
{
    public static class hG3RmcIM9M2E6EmvaO
    {
        public static string HSXmGZ4nyV(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}
