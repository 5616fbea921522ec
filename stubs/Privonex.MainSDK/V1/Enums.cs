// Stand-ins for the first version's enums of the main SDK (Privonex.MainSDK): permission states,
// user kinds, platforms.
namespace Privonex.MainSDK
{
    public enum EPerType
    {
        Error = 0,
        Normal = 1,
        DeadSoon = 2,
        Deadline = 3,
        Probation = 4,
    }

    public enum EUserType
    {
        Normal = 0,
        Monomer = 1,
        Enterprise = 2,
        企业 = Enterprise,
    }

}
