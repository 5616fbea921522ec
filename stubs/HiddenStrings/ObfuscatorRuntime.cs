// Stand-in for the obfuscator's runtime check NJexmoPeeBQTXfhhygw.TPF3WPP1a9VANXKtexs, which the
// protected build calls at the start of some constructors and methods. It guards the shipped
// assembly only and holds none of the program's work, so the stand-in checks nothing.
namespace NJexmoPeeBQTXfhhygw
{
    public static class TPF3WPP1a9VANXKtexs
    {
        public static void iW35GyhzjxjSR() { }
    }
}
