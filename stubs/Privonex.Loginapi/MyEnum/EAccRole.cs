// Stand-in for Privonex.Loginapi.MyEnum.EAccRole (whether a 360 sign-in is a client's or an agent's).
namespace Privonex.Loginapi.MyEnum
{
    public enum EAccRole
    {
        Client = 0,
        Agent = 1,
    }
}
