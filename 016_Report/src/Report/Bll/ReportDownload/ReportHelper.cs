/*
 * Finds which days in a requested date range lack stored daily report records, and returns them as
 * runs of consecutive days. FindMissingReportDateRanges queries the day records between the two
 * dates and walks every calendar day from start to end. It collects the days without a matching
 * record, then folds them into a dictionary that maps each run's first day to its last. When
 * customDateType is nonzero, days after a cutoff counted back from today are treated as missing
 * regardless. Errors are logged and give a null result.
 */
using System;
using System.Collections.Generic;
using Report.Bll.BLLManager;
using Report.Bll.ReportDB;
using Report.Model;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.Log;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Report.Bll.ReportDownload
{
    public class ReportHelper
    {
        /// <summary>
        /// Returns run-start to run-end pairs of missing days, an empty dictionary when none are
        /// missing, or null if anything throws; customDateType is a count of days back from today,
        /// and zero disables the cutoff.
        /// </summary>
        internal static Dictionary<DateTime, DateTime> FindMissingReportDateRanges(DBKey sql, DateTime beginDate, DateTime endDate,
            int customDateType)
        {
            try
            {
                Dictionary<DateTime, DateTime> dic = new Dictionary<DateTime, DateTime>();
                //找到所有的开始日期和结束日期
                List<DateTime> noDealDateTimes = new List<DateTime>();
                // Time-of-day parts are dropped so the loop below steps whole calendar days,
                // including both ends.
                DateTime dtBeginDay = new DateTime(beginDate.Date.Year, beginDate.Date.Month, beginDate.Date.Day);
                DateTime dtEndDay = new DateTime(endDate.Date.Year, endDate.Date.Month, endDate.Date.Day);
                DateTime dt15DayAgo = dtBeginDay;
                if (customDateType != 0)
                {
                    //+++++++判断是否是称重模式，称重模式下按系统当前时间计算15天前的日期
                    dt15DayAgo = DateTime.Now.Date.AddDays(0 - customDateType).Date;
                    dt15DayAgo = new DateTime(dt15DayAgo.Date.Year, dt15DayAgo.Date.Month, dt15DayAgo.Date.Day);
                }

                Dictionary<DateTime, DateTime> localDateDic = new Dictionary<DateTime, DateTime>();
                Dictionary<DateTime, DateTime> jobDateDic = new Dictionary<DateTime, DateTime>();
                List<SqlWhere> listWhereReportDay = new List<SqlWhere>();
                // The filter uses the raw beginDate and endDate rather than the truncated days.
                SqlWhere whereReportDay =
                    BLLFactory.ReportDay.GetWhereBetweenAnd(ESqlConnectionSign.DateTimeBetweenNoLine,
                        MReportDay.fRDateTime, beginDate, endDate);
                listWhereReportDay.Add(whereReportDay);
                //自然日已有数据
                List<MReportDay> listReportDay =
                    BReportDay.GetList(sql, listWhereReportDay, null, null);
                if (listReportDay != null && listReportDay.Count > 0)
                {
                    foreach (MReportDay md in listReportDay)
                    {
                        // Indexer assignment rather than Add, so duplicate record dates do not
                        // throw.
                        jobDateDic[md.RDateTime] = md.RDateTime;
                    }
                }

                for (DateTime dt = dtBeginDay; dt <= dtEndDay; dt = dt.AddDays(1))
                {
                    DateTime dtTemp = new DateTime();
                    if (localDateDic.TryGetValue(dt.Date, out dtTemp))
                    { } //本地数据库已经存在
                    else
                    {
                        if (customDateType != 0 && dt > dt15DayAgo)
                        {
                            //称重模式下 开始日期与15天前比做对比处理 （称重模式仅15天内的查询）
                            noDealDateTimes.Add(dt);
                        }
                        else if (!jobDateDic.TryGetValue(dt.Date, out dtTemp))
                        {
                            noDealDateTimes.Add(dt);
                        }
                    }
                }

                dic.Clear();
                if (noDealDateTimes.Count > 0)
                {
                    DateTime minBegin = noDealDateTimes[0];
                    DateTime maxEnd = noDealDateTimes[0];
                    for (int i = 1; i < noDealDateTimes.Count; i++)
                    {
                        //...排除切换月份时的时间差问题，下一个日期比最大日期小于1天（如：6.30-7.2，因为数据库自然日与实际日期任务日期会有1天，这两个日期认为是连续的）
                        DateTime dt = noDealDateTimes[i];
                        // Days arrive in ascending order, so a gap of one day extends the run and
                        // anything larger closes it: days 3, 4, 5 and 8 yield {3:5, 8:8}.
                        if ((dt - maxEnd).Days <= 1)
                        {
                            //小于1天，则认为日期连续
                            maxEnd = noDealDateTimes[i];
                        }
                        else
                        {
                            // Stores the finished run before a new one starts at the current day.
                            dic[minBegin] = maxEnd;
                            minBegin = dt;
                            maxEnd = dt;
                        }
                    }

                    if (maxEnd >= minBegin)
                    {
                        // Stores the last open run, which the loop never flushes.
                        dic[minBegin] = maxEnd;
                    }
                }
                return dic;
            }
            catch (Exception ex)
            {
                // Exceptions from the query or the date arithmetic end here, so callers must check
                // for null.
                MyLog.Log.Print.Error(ex);
                return null;
            }
        }
    }
}
