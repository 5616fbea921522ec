/*
 * Gathers the data for one account's optimization report into an OptimizeReportData. It returns
 * false only when the config is null or an exception is thrown. LoadOptimizeReport reuses one
 * DBKey and changes its DBType before each group of queries: first PC and mobile daily account
 * rows for the current and relative date ranges, then the top plans, keywords and query words for
 * the current range. PC and mobile rows are merged by date into combined totals. A query that
 * returns null is logged and leaves its list empty rather than stopping the load.
 */
using Report.Bll.BReportFactory.OptimizeReport;
using Report.Bll.KeywordReport;
using Report.Bll.PlanReport;
using Report.Bll.ReportDB;
using Report.Bll.SingleQuerywordReport;
using Report.Model;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.CommEnum;
using Editor.Domain.CommEnum;
using Report.Model.ReportDB;
using System;
using System.Collections.Generic;
using System.Linq;
using Log = Report.Bll.Log;

namespace OptimizeReportLoading
{
    internal class OptimizeReportLoader
    {

        /// <summary>
        /// 获得优化报告的数据
        /// </summary>
        public static bool LoadOptimizeReport(DBKey dbKey, OptimizeReportConfig config, out OptimizeReportData reportData)
        {
            // reportData stays null on every false return, including a caught exception, because
            // it is assigned only at the two success points.
            reportData = null;
            try
            {
                DBKey dbKeyReport = dbKey;
                OptimizeReportData result = new OptimizeReportData();

                // A null config returns false before any query runs.
                if (config == null)
                {
                    return false;
                }
                // This runs before DBType is first assigned, so the seven-day query gets the key
                // with whatever DBType it arrived with.
                var dtSevenCost = BAccountRpt.GetSevenDaysReport(dbKeyReport);

                result.AccountSevenRpt = dtSevenCost;


                // From here on, DBType is set on the same key before each query group, so each
                // call below receives the key with the type set just before it.
                dbKeyReport.DBType = EDBType.AccountRpt;
                var list_accountRpt_Pc = new List<MAccountRpt>();
                var list_accountRpt_Mobile = new List<MAccountRpt>();


                // The current-period rows use CurrentStartDate to CurrentEndDate. The same call is
                // repeated below with the Relative dates to fill the comparison lists.
                list_accountRpt_Pc = BAccountRpt.GetPcReportData(dbKeyReport, config.CurrentStartDate, config.CurrentEndDate);

                // A null result means the query failed: the failure is logged and the list stays
                // empty.
                if (list_accountRpt_Pc != null)
                {
                    result.List_AccountRpt_PC.AddRange(list_accountRpt_Pc);
                }
                else
                {
                    Log.BllLog.Bll.Print.Error("获取PC端账户数据失败");
                }

                //相对数据
                var refAccountReportPc = new List<MAccountRpt>();
                refAccountReportPc = BAccountRpt.GetPcReportData(dbKeyReport, config.RelativeStartDate, config.RelativeEndDate);
                if (refAccountReportPc != null)
                {
                    result.RefList_AccountRpt_PC.AddRange(refAccountReportPc);
                }
                else
                {
                    Log.BllLog.Bll.Print.Error("获取PC端账户数据失败");
                }

                list_accountRpt_Mobile = BAccountRpt.GetMobileReportData(dbKeyReport, config.CurrentStartDate, config.CurrentEndDate);
                if (list_accountRpt_Mobile != null)
                {
                    result.List_AccountRpt_Mobile.AddRange(list_accountRpt_Mobile);
                }
                else
                {
                    Log.BllLog.Bll.Print.Error("获取无线账户数据失败");
                }

                //相对数据
                var refAccountReportMobile = new List<MAccountRpt>();
                refAccountReportMobile = BAccountRpt.GetMobileReportData(dbKeyReport, config.RelativeStartDate, config.RelativeEndDate);
                if (refAccountReportMobile != null)
                {
                    result.RefList_AccountRpt_Mobile.AddRange(refAccountReportMobile);
                }
                else
                {
                    Log.BllLog.Bll.Print.Error("获取无线账户数据失败");
                }

                // Combined totals are built only when both current lists loaded. Otherwise
                // List_AccountRpt stays empty.
                if (list_accountRpt_Pc != null && list_accountRpt_Mobile != null)
                {
                    // This is an inner join on RDate, so a date present in only one of the PC or
                    // mobile lists gets no combined row.
                    var join = from hView in list_accountRpt_Pc
                               join mView in list_accountRpt_Mobile on hView.RDate equals mView.RDate
                               select new MAccountRpt
                               {
                                   // Example: PC cost 30 with 10 clicks and 400 impressions, plus
                                   // mobile cost 20 with 15 clicks and 600 impressions, gives cost
                                   // 50, clicks 25, RCpc 50/25 = 2 and RCtr 25*100.00/1000 = 2.5.
                                   // A zero click or impression total yields 0 instead of
                                   // dividing.
                                   RCost = hView.RCost + mView.RCost,
                                   RImpression = hView.RImpression + mView.RImpression,
                                   RClick = hView.RClick + mView.RClick,
                                   RCpc = (hView.RClick + mView.RClick) == 0 ? 0 : ((hView.RCost + mView.RCost)) / ((hView.RClick + mView.RClick)),
                                   RCtr = (hView.RImpression + mView.RImpression) == 0 ? 0 : ((hView.RClick + mView.RClick) * 100.00) / (hView.RImpression + mView.RImpression),
                                   RDate = hView.RDate
                               };
                    result.List_AccountRpt.AddRange(join);
                }

                // The comparison period gets the same merge, filling RefList_AccountRpt only when
                // both Ref lists loaded.
                if (refAccountReportPc != null && refAccountReportMobile != null)
                {
                    //账户 相对数据
                    var refjoin = from hView in refAccountReportPc
                                  join mView in refAccountReportMobile on hView.RDate equals mView.RDate
                                  select new MAccountRpt
                                  {
                                      RCost = hView.RCost + mView.RCost,
                                      RImpression = hView.RImpression + mView.RImpression,
                                      RClick = hView.RClick + mView.RClick,
                                      RCpc = (hView.RClick + mView.RClick) == 0 ? 0 : ((hView.RCost + mView.RCost)) / ((hView.RClick + mView.RClick)),
                                      RCtr = (hView.RImpression + mView.RImpression) == 0 ? 0 : ((hView.RClick + mView.RClick) * 100.00) / (hView.RImpression + mView.RImpression),
                                      RDate = hView.RDate
                                  };
                    result.RefList_AccountRpt.AddRange(refjoin);
                }


                dbKeyReport.DBType = EDBType.PlanRpt;
                //计划TOP10
                var list_PlanRpt = BPlan.GetTop10CostPlan(dbKeyReport, config.CurrentStartDate, config.CurrentEndDate);
                if (list_PlanRpt != null)
                {
                    result.List_PlanRpt.AddRange(list_PlanRpt);
                    // With zero top plans, every list gathered so far is cleared and true is
                    // returned at once. The keyword and query word queries are skipped, and
                    // AccountSevenRpt is kept.
                    if (list_PlanRpt.Count() == 0)
                    {
                        result.List_AccountRpt_PC.Clear();
                        result.RefList_AccountRpt_PC.Clear();
                        result.List_AccountRpt_Mobile.Clear();
                        result.RefList_AccountRpt_Mobile.Clear();
                        result.List_AccountRpt.Clear();
                        result.RefList_AccountRpt.Clear();
                        result.List_PlanRpt.Clear();
                        reportData = result;
                        return true;
                    }
                }
                else
                {
                    // A null plan result is only logged, and loading continues with keywords.
                    Log.BllLog.Bll.Print.Error("获取消耗TOP10的计划 失败");
                }


                dbKeyReport.DBType = EDBType.KeywordRpt;
                //关键词Top10
                var reportDataKeyword = BKeyword.GetKeywordTop10Cost(dbKeyReport, config.CurrentStartDate, config.CurrentEndDate, 10);
                if (reportDataKeyword != null)
                {
                    result.List_KeywordRpt.AddRange(reportDataKeyword);
                }
                else
                {
                    Log.BllLog.Bll.Print.Error("获取消耗TOP20的关键词 失败");
                }


                dbKeyReport.DBType = EDBType.QuerywordRpt;
                //搜索词Top20
                var list_QuerywordRpt = BSingleQueryword.GetTop20(dbKeyReport, config.CurrentStartDate, config.CurrentEndDate);
                if (list_QuerywordRpt != null)
                {
                    result.List_QuerywordRpt.AddRange(list_QuerywordRpt);
                }
                else
                {
                    Log.BllLog.Bll.Print.Error("获取消耗TOP20的搜索词 失败");
                }
                // The result is published only after every query has run, so an exception thrown
                // mid-load never exposes a partial result.
                reportData = result;

            }
            catch (Exception e)
            {
                // The exception is logged and false is returned while reportData is still null.
                Log.BllLog.Bll.Print.Error(e);
                return false;
            }
            return true;
        }
    }
}
