using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Report.Model.Common;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.DataInterface.ReportDB.Basic;
using Report.Model.ReportDB;
using fi = Report.Model.ReportDB.TableColumn.EAccountRpt;

namespace Report.Bll.ReportDB
{
    /// <summary>
    /// ##账户报告业务逻辑操作处理##
    /// </summary>
    public class BAccountRpt
    {
        private static IAccountRpt idao = BLLFactory.AccountRpt;

        /// <summary>
        /// 功能简述：检索
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aWheres">检索条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aColumns">检索字段集合</param>
        /// <returns>出错时为null</returns>
        public static List<MAccountRpt> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts = null, List<SqlGroup> aGroups = null, params SqlColumn[] aColumns)
        {
            try
            {
                List<MAccountRpt> list = new List<MAccountRpt>();
                DbConnection conn = BLLFactory.DBManager.DbCon.GetConn(aKey);
                DbCommand command = idao.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = idao.ExecuteReader(command))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MAccountRpt m = new MAccountRpt();
                            ReaderToModel(reader, m, aColumns);
                            list.Add(m);
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 功能简述：Reader数据赋值给实体类（未指定字段时读取全部字段）
        /// </summary>
        public static void ReaderToModel(DbDataReader aReader, MAccountRpt aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                if (aTargetModel == null)
                {
                    return;
                }
                if (aColumns == null || aColumns.Length == 0)
                {
                    if (!(aReader[fi.ID] is DBNull)) aTargetModel.SetID(aReader[fi.ID]);
                    if (!(aReader[fi.AccountID] is DBNull)) aTargetModel.SetAccountID(aReader[fi.AccountID]);
                    if (!(aReader[fi.AccountName] is DBNull)) aTargetModel.SetAccountName(aReader[fi.AccountName]);
                    if (!(aReader[fi.RType] is DBNull)) aTargetModel.SetRType(aReader[fi.RType]);
                    if (!(aReader[fi.RDate] is DBNull)) aTargetModel.SetRDate(aReader[fi.RDate]);
                    if (!(aReader[fi.RCost] is DBNull)) aTargetModel.SetRCost(aReader[fi.RCost]);
                    if (!(aReader[fi.RImpression] is DBNull)) aTargetModel.SetRImpression(aReader[fi.RImpression]);
                    if (!(aReader[fi.RClick] is DBNull)) aTargetModel.SetRClick(aReader[fi.RClick]);
                    if (!(aReader[fi.RCpc] is DBNull)) aTargetModel.SetRCpc(aReader[fi.RCpc]);
                    if (!(aReader[fi.RCtr] is DBNull)) aTargetModel.SetRCtr(aReader[fi.RCtr]);
                }
                else
                {
                    foreach (var column in aColumns)
                    {
                        object valObj = aReader[column.ColumnName];
                        if (valObj is DBNull)
                        {
                            continue;
                        }
                        switch (column.ColumnName)
                        {
                            case fi.ID: aTargetModel.SetID(valObj); break;
                            case fi.AccountID: aTargetModel.SetAccountID(valObj); break;
                            case fi.AccountName: aTargetModel.SetAccountName(valObj); break;
                            case fi.RType: aTargetModel.SetRType(valObj); break;
                            case fi.RDate: aTargetModel.SetRDate(valObj); break;
                            case fi.RCost: aTargetModel.SetRCost(valObj); break;
                            case fi.RImpression: aTargetModel.SetRImpression(valObj); break;
                            case fi.RClick: aTargetModel.SetRClick(valObj); break;
                            case fi.RCpc: aTargetModel.SetRCpc(valObj); break;
                            case fi.RCtr: aTargetModel.SetRCtr(valObj); break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
            }
        }
        /// <summary>
        /// 计算机端账户报告: the account's desktop rows from aStart to aEnd (days), by date; null on
        /// error.
        /// </summary>
        public static List<MAccountRpt> GetPcReportData(DBKey aKey, DateTime aStart, DateTime aEnd)
        {
            return GetDeviceReportData(aKey, Report.Model.DeviceType.computer, aStart, aEnd);
        }

        /// <summary>
        /// 无线端账户报告: the account's mobile rows from aStart to aEnd (days), by date; null on error.
        /// </summary>
        public static List<MAccountRpt> GetMobileReportData(DBKey aKey, DateTime aStart, DateTime aEnd)
        {
            return GetDeviceReportData(aKey, Report.Model.DeviceType.mobile, aStart, aEnd);
        }

        private static List<MAccountRpt> GetDeviceReportData(DBKey aKey, Report.Model.DeviceType aDevice, DateTime aStart, DateTime aEnd)
        {
            List<MAccountRpt> list = GetList(aKey, null);
            if (list == null)
            {
                return null;
            }
            return list.FindAll(r => r.RType == aDevice && r.RDate.Date >= aStart.Date && r.RDate.Date <= aEnd.Date)
                .OrderBy(r => r.RDate).ToList();
        }

        /// <summary>
        /// 近七天消费: the account's cost, clicks and impressions of the seven days before today (all
        /// devices) and their daily average cost; null on error.
        /// </summary>
        public static AccountSevenCost GetSevenDaysReport(DBKey aKey)
        {
            List<MAccountRpt> list = GetList(aKey, null);
            if (list == null)
            {
                return null;
            }
            DateTime end = DateTime.Today.AddDays(-1), start = DateTime.Today.AddDays(-7);
            List<MAccountRpt> days = list.FindAll(r => r.RDate.Date >= start && r.RDate.Date <= end);
            AccountSevenCost seven = new AccountSevenCost();
            long accountID;
            if (long.TryParse(aKey.Key, out accountID))
            {
                seven.AccId = accountID;
            }
            seven.RCost = days.Sum(r => r.RCost);
            seven.RClick = days.Sum(r => r.RClick);
            seven.RImpression = days.Sum(r => r.RImpression);
            seven.SevenCostAvg = seven.RCost / 7;
            return seven;
        }
    }
}
