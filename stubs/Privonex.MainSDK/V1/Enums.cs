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
        Test = 5,
    }

    /// <summary>Kinds of 360 platform settings the maker's software service hands out.</summary>
    public enum EAppDianjingInfo
    {
        Qon360_ApiSet_Download = 1,
    }

    public enum EUserType
    {
        Normal = 0,
        Monomer = 1,
        Enterprise = 2,
        企业 = Enterprise,
        Trial = 3,
        Experience = 4,
        TestUser = 5,
    }

}
