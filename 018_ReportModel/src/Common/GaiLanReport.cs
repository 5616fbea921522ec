/*
 * Pairs a left and a right AccountSevenCost report with the start and end of a date range.
 */
using System;

namespace Report.Model.Common
{
    public class GaiLanReport
    {
        public AccountSevenCost L_Report { get; set; }

        public AccountSevenCost R_Report { get; set; }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public GaiLanReport()
        {
        }
    }
}
