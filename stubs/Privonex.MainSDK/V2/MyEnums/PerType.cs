// Stand-ins for Privonex.MainSDK.V2.MyEnums.PerType and UserType (the state of a permission and
// the kind of user).
namespace Privonex.MainSDK.V2.MyEnums
{
    public enum PerType
    {
        Error = 0,
        Normal = 1,
        DeadSoon = 2,
        Deadline = 3,
    }

    public enum UserType
    {
        Normal = 0,
        Monomer = 1,
        Enterprise = 2,
    }
}
