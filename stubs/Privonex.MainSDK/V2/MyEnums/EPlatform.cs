// Stand-in for Privonex.MainSDK.V2.MyEnums.EPlatform (the ad platforms that the maker's account
// service knows): the members that the callers name.
namespace Privonex.MainSDK.V2.MyEnums
{
    public enum EPlatform
    {
        None = 0,
        Baidu = 1,
        QH360 = 2,
        QH = QH360,
        Sogou = 3,
        Shenma = 4,
        神马 = Shenma,
        Win_Standalone = 5,
    }
}
