/*
 * Holds one table per report database kind, mapping a version key to the step that upgrades a
 * database stored below that version. UpdateDBHelper.GetCommandsForType picks the table for a key,
 * and every step whose key is greater than the stored version is run. The static constructor fills
 * every table once, before any field is first used. The step instances are then shared by all
 * callers and threads.
 */
using Privonex.MainSDK.V2.MyModels.User;
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.DataSqlite.Manager;
using Report.Model.Common;
using Report.Model.CommEnum;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Report.Bll.UpdateDB
{
    public class UpdateVersion
    {
        /// <summary>
        /// Keys must be strings that System.Version can parse, because _CompareVersion parses every
        /// key. A malformed key throws there and makes the upgrade of each existing database of
        /// that kind return false.
        /// </summary>
        public static Dictionary<String, IUpdateCommand> Version_PlanReport;
        public static Dictionary<String, IUpdateCommand> Version_KeywordReport;
        public static Dictionary<String, IUpdateCommand> Version_AccountReport;
        public static Dictionary<String, IUpdateCommand> Version_QuerywordReport;
        public static Dictionary<String, IUpdateCommand> Version_GroupReport;
        public static Dictionary<String, IUpdateCommand> Version_CreativeReport;
        public static Dictionary<String, IUpdateCommand> Version_InvalidateReport;
        public static Dictionary<String, IUpdateCommand> Version_RegionReport;
        public static Dictionary<String, IUpdateCommand> Version_SublinkReport;
        public static Dictionary<String, IUpdateCommand> Version_ReportClient;

        static UpdateVersion()
        {
            // 计划Report
            Version_PlanReport = new Dictionary<string, IUpdateCommand>()
            {
                {"0.0.0.0",new Plan.PlanReport_20170923()},
                {"0.0.0.18",new Plan.PlanReport_20171222()},
                {"0.0.0.36",new Plan.PlanReport_20180102()}
            };
            // 关键词Report
            Version_KeywordReport = new Dictionary<string, IUpdateCommand>()
            {
                {"0.0.0.0",new Keyword.KeywordReport_20170923()},
                {"0.0.0.18",new Keyword.KeywordReport_20171222()},
                {"0.0.0.36",new Keyword.KeywordReport_20180102()}
            };
            // 帐户Report
            Version_AccountReport = new Dictionary<string, IUpdateCommand>()
            {
                {"0.0.0.0",new Account.AccountReport_20170923()},
                {"0.0.0.18",new Account.AccountReport_20171222()},
                {"0.0.0.36",new Account.AccountReport_20180102()}
            };
            // 搜索词Report
            Version_QuerywordReport = new Dictionary<string, IUpdateCommand>()
            {
                {"0.0.0.0",new Queryword.QuerywordReport_20170923()},
                {"0.0.0.18",new Queryword.QuerywordReport_20171222()},
                {"0.0.0.36",new QuerywordPairPatch.PairPatchCommand()},
                {"0.0.0.54",new QuerywordTriplePatch.TriplePatchCommand()}
            };
            // 组Report
            Version_GroupReport = new Dictionary<string, IUpdateCommand>()
            {
                {"0.0.0.18",new Group.GroupReport_20171222()},
                {"0.0.0.36",new Group.GroupReport_20180102()}
            };
            // 创意Report
            Version_CreativeReport = new Dictionary<string, IUpdateCommand>()
            {
                {"0.0.0.18",new Creative.CreativeReport_20171222()},
                {"0.0.0.36",new Creative.CreativeReport_20180102()}
            };
            // 无效流量Report
            Version_InvalidateReport = new Dictionary<string, IUpdateCommand>()
            {
                {"0.0.0.18",new Invalidate.InvalidateReport_20171222()},
                {"0.0.0.36",new Invalidate.InvalidateReport_20180102()}
            };
            // 地域Report
            Version_RegionReport = new Dictionary<string, IUpdateCommand>()
            {
                {"0.0.0.18",new Region.RegionReport_20171222()},
                {"0.0.0.36",new Region.RegionReport_20180102()}
            };
            // 创意链接Report
            Version_SublinkReport = new Dictionary<string, IUpdateCommand>()
            {
                {"0.0.0.18",new Sublink.SublinkReport_20171222()},
                {"0.0.0.36",new Sublink.SublinkReport_20180102()}
            };

            Version_ReportClient = new Dictionary<string, IUpdateCommand>()
            {
                {"0.0.0.18",new ReportClient.ReportClient_20171222()},
                {"0.0.0.36",new ReportClient.ReportClient_20180102()}
            };
        }
    }
}
