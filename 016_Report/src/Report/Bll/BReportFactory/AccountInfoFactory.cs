/*
 * Turns an account's user level into a number (91 for level 1, 61 for level 2, 31 otherwise or on
 * any failure), calling the account service once per account ID and keeping the result in a static
 * dictionary.
 */
using System;
using System.Collections.Generic;
using Privonex.baiduapi;
using Privonex.baiduapi.Model;
using Report.Bll.BLLManager;
using Report.Model;

namespace Report.Bll.BReportFactory
{
    public class AccountInfoFactory
    {
        /// <summary>
        /// Entries are never removed, so an account's level is looked up only once per process.
        /// </summary>
        private static Dictionary<long, AccountInfoType> _AccountInfoTypeDic;

        public static int GetAccountInfo(long aAccountID)
        {
            try
            {
                if (_AccountInfoTypeDic == null)
                    _AccountInfoTypeDic = new Dictionary<long, AccountInfoType>();
                if (!_AccountInfoTypeDic.ContainsKey(aAccountID))
                {
                    var head = AuthHeaderFactory.GetAuthHeaderByID(aAccountID);
                    // A missing header returns 31 without caching, so the next call tries again.
                    if (head == null) return 31;
                    AccountService accountService = new AccountService(head);
                    ApiResult<AccountInfoType> resultBaiduAccount = accountService.getAccountInfo(true);
                    // Only the first returned record is kept; an empty response throws into the
                    // catch and caches nothing.
                    _AccountInfoTypeDic[aAccountID] = resultBaiduAccount.body.data[0];
                }

                switch (_AccountInfoTypeDic[aAccountID].userLevel)
                {
                    case 1: return 91;
                    case 2: return 61;
                    default: return 31;
                }
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error("FjcqpGijhIbKqIGccX", ex);
                return 31;
            }
        }
    }
}
