// Stand-in for Pro.QH360API.Model.Response.ReportResponse (360 platform API client): an account's
// daily figures.
using System;
using System.Collections.Generic;

namespace Pro.QH360API.Model.Response
{
    public class ReportResponse
    {
        public class AccountDailyType
        {
            public List<AccountDailyItem> dailyList { get; set; }
        }

        public class AccountDailyItem
        {
            public DateTime date { get; set; }
            public long views { get; set; }
            public long clicks { get; set; }
            public double totalCost { get; set; }
        }
    }
}
