// Stand-in for Privonex.Login.Model.AppSetting (the sign-in SDK's program options: close
// behaviour, auto sign-in, start with the system, proxy, security protocol).
namespace Privonex.Login.Model
{
    public class AppSetting
    {
        public bool TipsValue { get; set; } = true;
        public bool MinimizeValue { get; set; } = true;
        public bool ExitValue { get; set; }
        public bool IsAutoLogin { get; set; }
        public bool IsRememberPWD { get; set; }
        public bool IsAutoSystemStart { get; set; }
        public bool IsAutoBidding { get; set; }
        public bool IsProxyOpen { get; set; }
        public int SecurityProtocolType { get; set; }
    }
}
