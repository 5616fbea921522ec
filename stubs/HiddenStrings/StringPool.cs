// Stand-ins for the hidden string tables StringPool (StringPool.Get, StringPool.Table.Get) and
// StringResource (StringResource.Get), no namespace, read by the editor's entity logic (part 002).
// Each returns the placeholder made from the index alone; nothing is decoded.
public static class StringPool
{
    public static string Get(int index) { return HiddenStrings.Placeholder.For(index); }

    public static class Table
    {
        public static string Get(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}

public static class StringResource
{
    public static string Get(int index) { return HiddenStrings.Placeholder.For(index); }
}
