// Stand-in for the hidden text table RuleLanguages (the sign-in package's messages, looked up by
// index): placeholders from the index alone.
namespace Privonex.MainSDK.ControlPkg.Common
{
    public static class RuleLanguages
    {
        public static string GetLanguage(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}
