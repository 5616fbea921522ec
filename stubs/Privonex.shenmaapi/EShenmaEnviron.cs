// Stand-in for Privonex.shenmaapi.EShenmaEnviron (the Shenma API environments).
namespace Privonex.shenmaapi
{
    public enum EShenmaEnviron
    {
        生产环境 = 0,
        测试环境 = 1,
    }
}
