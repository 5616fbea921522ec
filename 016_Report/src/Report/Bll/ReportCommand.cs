using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Editor.Domain.Common;
using Privonex.MainSDK.V2.MyModels.User;
using Report.Bll.BLLManager;
using Report.Bll.Log;
using Report.Bll.ReportDownload;
using Report.Model.ReportDB;

namespace Report.Bll
{
    /// <summary>
    /// 报告命令
    /// </summary>
    public class ReportCommand
    {
        /// <summary>
        /// 刷新单账户报告: on a pool thread, each key's account (its Key is the account id) gets
        /// today's report rows from the platform (DownloadAccsReport); the rows are handed to
        /// aEditData by account id, then aDone runs. An unknown account or one without rows gets
        /// no entry.
        /// </summary>
        public static void RefreshSingeReport(List<DBKey> aKeys, Action<ConcurrentDictionary<long, List<MAccountRpt>>> aEditData, Action aDone)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    ConcurrentDictionary<long, List<MAccountRpt>> tData = new ConcurrentDictionary<long, List<MAccountRpt>>();
                    foreach (DBKey tKey in aKeys ?? new List<DBKey>())
                    {
                        long tID;
                        ResAccList tAccount = long.TryParse(tKey.Key, out tID) ? AccountManager.GetAccountByID(tID) : null;
                        if (tAccount == null)
                        {
                            continue;
                        }
                        List<MAccountRpt> tRows = DownloadAccsReport.GetAccountReport(tAccount, DateTime.Today, DateTime.Today);
                        if (tRows != null)
                        {
                            tData[tID] = tRows;
                        }
                    }
                    if (aEditData != null)
                    {
                        aEditData(tData);
                    }
                }
                catch (Exception ex)
                {
                    BllLog.Bll.Print.Error(ex);
                }
                finally
                {
                    if (aDone != null)
                    {
                        aDone();
                    }
                }
            });
        }
    }
}
