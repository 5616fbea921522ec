/*
 * Carries the results of one optimization report load: a seven-day cost object, combined, PC and
 * mobile daily account rows for both the current period and the Ref comparison period, and the top
 * plan, keyword and query word lists.
 */
using Report.Model;
using Report.Model.Common;
using Report.Model.ReportDB;
using System.Collections.Generic;

namespace Report.Bll.BReportFactory.OptimizeReport
{
    /// <summary>
    ///优化报告数据
    /// </summary>
    public class OptimizeReportData
    {
        //前7天数据［消耗］趋势
        public AccountSevenCost AccountSevenRpt;
        //账户整体消耗趋势
        public List<MAccountRpt> List_AccountRpt;
        //账户PC消耗趋势
        public List<MAccountRpt> List_AccountRpt_PC;
        //账户app消耗趋势 无线
        public List<MAccountRpt> List_AccountRpt_Mobile;
        //账户整体消耗趋势
        public List<MAccountRpt> RefList_AccountRpt;
        //账户PC消耗趋势
        public List<MAccountRpt> RefList_AccountRpt_PC;
        //账户app消耗趋势 无线
        public List<MAccountRpt> RefList_AccountRpt_Mobile;
        //消耗TOP10的计划
        public List<MPlan> List_PlanRpt;
        //消耗TOP10的关键词
        public List<MKeyword> List_KeywordRpt;
        //消耗TOP20的搜索词
        public List<MQueryword> List_QuerywordRpt;

        /// <summary>
        /// Every member is created non-null here, so the loader can call AddRange or Clear on any
        /// list without a null check. A list whose query failed is therefore empty rather than
        /// null.
        /// </summary>
        public OptimizeReportData()
        {
            this.AccountSevenRpt = new AccountSevenCost();
            // The combined lists receive only rows built from PC and mobile entries that share an
            // RDate.
            this.List_AccountRpt = new List<MAccountRpt>();
            this.List_AccountRpt_PC = new List<MAccountRpt>();
            this.List_AccountRpt_Mobile = new List<MAccountRpt>();
            this.RefList_AccountRpt = new List<MAccountRpt>();
            this.RefList_AccountRpt_PC = new List<MAccountRpt>();
            this.RefList_AccountRpt_Mobile = new List<MAccountRpt>();
            this.List_PlanRpt = new List<MPlan>();
            this.List_KeywordRpt = new List<MKeyword>();
            this.List_QuerywordRpt = new List<MQueryword>();
        }
    }
}
