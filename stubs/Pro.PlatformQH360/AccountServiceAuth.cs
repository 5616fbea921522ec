// Stand-in for Pro.PlatformQH360.AccountServiceAuth (the 360 platform SDK's account list): the
// signed-in user's 360 accounts, from the main SDK stand-in.
using System.Collections.Generic;
using Privonex.MainSDK;
using Privonex.MainSDK.Api;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2.MyEnums;

namespace Pro.PlatformQH360
{
    public class AccountServiceAuth
    {
        public static readonly AccountServiceAuth Current = new AccountServiceAuth();

        public Result<List<ResGetAccList>> GetAccounts()
        {
            return new UserService().GetAccList(EPlatform.QH360);
        }
    }
}
