/*
 * Holds one account's figures for the account list: identity and status, budget and balance, the
 * average spend over the last seven days, the estimated days the balance lasts, and report cost,
 * clicks and impressions. Stored values are set by callers. LeftDaysString, RCtr and RCpc are
 * computed from them on each read, and RCtr and RCpc return 0 instead of dividing by zero.
 */
using System;
using Report.Model.Common;
using Report.Model.ReportDB;

namespace Report.Model.Common
{
    /// <summary>
    /// 账户列表账户近7天数据实体
    /// </summary>
    public class AccountSevenCost
    {
        /// <summary>
        /// 账户编号
        /// </summary>
        private long _AccId;
        public long AccId
        {
            get { return _AccId; }
            set { _AccId = value; }
        }

        /// <summary>
        /// 账户名称
        /// </summary>
        private String _AccName;
        public String AccName
        {
            get { return _AccName; }
            set { _AccName = value; }
        }

        /// <summary>
        /// 账户邮箱
        /// </summary>
        private String _AccEmail;
        public String AccEmail
        {
            get { return _AccEmail; }
            set { _AccEmail = value; }
        }

        /// <summary>
        /// 账户名
        /// </summary>
        private String _CompanyName;
        public String CompanyName
        {
            get { return _CompanyName; }
            set { _CompanyName = value; }
        }

        /// <summary>
        /// 账户状态
        /// </summary>
        private String _AccStatus;
        public String AccStatus
        {
            get { return _AccStatus; }
            set { _AccStatus = value; }
        }

        /// <summary>
        /// 账户预算
        /// </summary>
        private double _Budget;
        public double Budget
        {
            get { return _Budget; }
            set { _Budget = value; }
        }

        /// <summary>
        /// 账户余额
        /// </summary>
        private double _Blance;
        public double Blance
        {
            get { return _Blance; }
            set { _Blance = value; }
        }

        /// <summary>
        /// 最近七天消费均值
        /// </summary>
        private double _SevenCostAvg;
        public double SevenCostAvg
        {
            get { return _SevenCostAvg; }
            set { _SevenCostAvg = value; }
        }

        /// <summary>
        /// 余额预计可用天数
        /// </summary>
        private double _LeftDays;
        public double LeftDays
        {
            get { return _LeftDays; }
            set { _LeftDays = value; }
        }
        /// <summary>
        /// 余额预计可用天数字符串
        /// </summary>
        public string LeftDaysString
        {
            get
            {
                String left = "";
                // NaN must be tested with IsNaN because NaN never compares equal to itself, so the
                // equality checks below would miss it.
                if (double.IsNaN(LeftDays))
                {
                    left = "NaN";
                }
                else if (LeftDays == Double.PositiveInfinity)
                {
                    // Each non-finite value maps to a fixed English word, independent of the
                    // symbols the current culture would print.
                    left = "Infinity";
                }
                else if (LeftDays == Double.NegativeInfinity)
                {
                    left = "NegativeInfinity";
                }
                else
                {
                    // Finite values use ToString() with the current culture, so the decimal
                    // separator follows its formatting; for example, 12.5 may print as "12,5"
                    // under a comma-decimal culture.
                    left = LeftDays.ToString();
                }
                return left;
            }
        }
        /// <summary>
        /// 报表消费
        /// </summary>
        private double _RCost;
        public double RCost
        {
            get { return _RCost; }
            set { _RCost = value; }
        }
        /// <summary>
        /// 报表点击
        /// </summary>
        private long _RClick;
        public long RClick
        {
            get { return _RClick; }
            set { _RClick = value; }
        }
        /// <summary>
        /// 报表展现
        /// </summary>
        private long _RImpression;
        public long RImpression
        {
            get { return _RImpression; }
            set { _RImpression = value; }
        }
        /// <summary>
        /// 报表点击率
        /// </summary>
        public double RCtr
        {
            get
            {
                try
                {
                    // Click-through rate as a percentage rounded to two places: 3 clicks on 400
                    // impressions gives 3*100.0/400 = 0.75. Multiplying by 100.0 makes the
                    // division floating-point, so the long counts are not truncated. Zero
                    // impressions gives 0, and any exception also yields 0.
                    return Math.Round(RImpression == 0 ? 0 : RClick * 100.0 / RImpression, 2);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 报表平均点击价格
        /// </summary>
        public double RCpc
        {
            get
            {
                try
                {
                    // Average cost per click, rounded to two places with Math.Round's default
                    // to-even rule: cost 12.5 over 4 clicks gives 3.125, which rounds to 3.12, not
                    // 3.13. Zero clicks gives 0.
                    return Math.Round(RClick == 0 ? 0 : RCost / RClick, 2);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
    }
}
