// Stand-in for the obfuscator's runtime class NJexmoPeeBQTXfhhygw.TPF3WPP1a9VANXKtexs, whose
// iW35GyhzjxjSR() the protected constructors call before their own body (it readies the
// protection's runtime; the program's logic takes nothing from it), so here it does nothing.
namespace NJexmoPeeBQTXfhhygw
{
    public static class TPF3WPP1a9VANXKtexs
    {
        public static void iW35GyhzjxjSR() { }
    }
}
