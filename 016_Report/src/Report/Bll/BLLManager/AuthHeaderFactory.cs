/*
 * Builds an API authentication header from a stored account's access token and account ID, found
 * by a numeric or string ID. Both overloads return null for a zero or empty ID, for an account
 * that is not found, or for any exception, which is logged first.
 */
using System;
using System.Runtime.CompilerServices;
using Privonex.qh360api.Common;
using Pro.Common;
using Report.Bll.Log;

namespace Report.Bll.BLLManager;

public class AuthHeaderFactory
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static APIAuthHeader GetAuthHeaderByID(long aID)
    {
        // Zero is treated as no account, so the lookup is skipped entirely.
        if (aID == 0)
        {
            return null;
        }
        try
        {
            var mAccountData = AccountManager.GetAccountByID(aID);
            if (mAccountData != null)
            {
                return new APIAuthHeader()
                {
                    accessToken = mAccountData.AToken, accountID = mAccountData.Aid
                };
            }

            return null;
        }
        catch (Exception e)
        {
            BllLog.Bll.Print.Error(e);
            return null;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static APIAuthHeader GetAuthHeaderByID(string aID)
    {
        if (string.IsNullOrEmpty(aID))
        {
            return null;
        }

        try
        {
            // Conversion runs inside the try, so any exception it throws is logged and yields
            // null, like a failed lookup.
            var aID1 = MyConvert.ToLong(aID);
            var mAccountData = AccountManager.GetAccountByID(aID1);
            if (mAccountData != null)
            {
                return new APIAuthHeader()
                {
                    accessToken = mAccountData.AToken, accountID = mAccountData.Aid
                };
            }

            return null;
        }
        catch (Exception e)
        {
            BllLog.Bll.Print.Error(e);
            return null;
        }
    }
}
