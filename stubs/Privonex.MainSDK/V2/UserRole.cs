// Stand-in for Privonex.MainSDK.V2.UserRole (a user's role in the maker's account service).
namespace Privonex.MainSDK.V2
{
    public enum UserRole
    {
        None = 0,
        Normal = 1,
        Admin = 2,
        Agent = 3,
        SubAccount = 4,
        Personal = 5,
        AgentMember = 6,
        SSP = 7,
        Client = 8,
    }
}
