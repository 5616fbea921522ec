// Stand-in for the hidden message table msg (members msgNNNNN): placeholders from the index alone.
public static class msg
{
    public static string msg38158 { get { return HiddenStrings.Placeholder.For(38158); } }
    public static string msg38159 { get { return HiddenStrings.Placeholder.For(38159); } }
}
