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
        // The names that the 360 editor's managers use: a signed-in user is a user, a guest none.
        user = Normal,
        admin = Admin,
        purGod = 9,
        superAdmin = 10,
        Super = superAdmin,
        Agency = Agent,
        Desk = 11,
        Operator = 12,
        // The sub-user roles that the 360 editor's account list tells apart.
        SubDeliveryPerson = 13,
        SubAccountDispatcher = 14,
        SubAgentDispatcher = 15,
    }
}
