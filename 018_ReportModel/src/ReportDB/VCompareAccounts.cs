/*
 * Holds one account's report for a selected period beside a reference period, with raw numbers and
 * display strings for both. The inherited R fields carry the selected period, and the RefReport
 * fields carry the reference period. The matching V strings hold the text for display.
 * SetRefReportData computes the click-rate and average click price strings for both periods from
 * their raw values. The cost, impression and click comparison strings are not computed here; Copy
 * only moves them across. Copy overwrites this object from another VCompareAccounts and does
 * nothing when given null.
 */
using Pro.Common;

namespace Report.Model.ReportDB
{
    /// <summary>
    /// 对比账户报告
    /// </summary>
    public class VCompareAccounts : VAccountRpt
    {
        /// <summary>
        /// Raw reference-period figures. Each setter stores the value and calls
        /// NotifyPropertyChanged with its property name.
        /// </summary>
        private double refReportCtr;
        private double refReportCpc;
        private double refReportCost;
        private double refReportImpression;
        private double refReportClick;
        /// <summary>
        /// Text shown for the comparison columns. VRefDateRange holds the label of the reference
        /// period.
        /// </summary>
        private string vRefReportCtr;
        private string vRefReportCpc;
        private string vRefReportCost;
        private string vRefReportImpression;
        private string vRefReportClick;
        private string vRefDateRange;

        /// <summary>
        /// 对比日期点击率
        /// </summary>
        public double RefReportCtr
        {
            get { return refReportCtr; }
            set
            {
                refReportCtr = value;
                NotifyPropertyChanged(nameof(RefReportCtr));
            }
        }

        /// <summary>
        /// 对比日期平均点击价格
        /// </summary>
        public double RefReportCpc
        {
            get { return refReportCpc; }
            set
            {
                refReportCpc = value;
                NotifyPropertyChanged(nameof(RefReportCpc));
            }
        }

        /// <summary>
        /// 对比日期消费
        /// </summary>
        public double RefReportCost
        {
            get { return refReportCost; }
            set
            {
                refReportCost = value;
                NotifyPropertyChanged(nameof(RefReportCost));
            }
        }

        /// <summary>
        /// 对比日期展现
        /// </summary>
        public double RefReportImpression
        {
            get { return refReportImpression; }
            set
            {
                refReportImpression = value;
                NotifyPropertyChanged(nameof(RefReportImpression));
            }
        }

        /// <summary>
        /// 对比日期点击
        /// </summary>
        public double RefReportClick
        {
            get { return refReportClick; }
            set
            {
                refReportClick = value;
                NotifyPropertyChanged(nameof(RefReportClick));
            }
        }

        /// <summary>
        /// 选择日期对比日期点击率比值
        /// </summary>
        public string VRefReportCtr
        {
            get { return vRefReportCtr; }
            set
            {
                vRefReportCtr = value;
                NotifyPropertyChanged(nameof(VRefReportCtr));
            }
        }

        /// <summary>
        /// 选择日期对比日期平均点击价格比值
        /// </summary>
        public string VRefReportCpc
        {
            get { return vRefReportCpc; }
            set
            {
                vRefReportCpc = value;
                NotifyPropertyChanged(nameof(VRefReportCpc));
            }
        }

        /// <summary>
        /// 选择日期对比日期消费比值
        /// </summary>
        public string VRefReportCost
        {
            get { return vRefReportCost; }
            set
            {
                vRefReportCost = value;
                NotifyPropertyChanged(nameof(VRefReportCost));
            }
        }

        /// <summary>
        /// 选择日期对比日期展现比值
        /// </summary>
        public string VRefReportImpression
        {
            get { return vRefReportImpression; }
            set
            {
                vRefReportImpression = value;
                NotifyPropertyChanged(nameof(VRefReportImpression));
            }
        }

        /// <summary>
        /// 选择日期对比日期点击比值
        /// </summary>
        public string VRefReportClick
        {
            get { return vRefReportClick; }
            set
            {
                vRefReportClick = value;
                NotifyPropertyChanged(nameof(VRefReportClick));
            }
        }

        /// <summary>
        /// 选择日期对比日期
        /// </summary>
        public string VRefDateRange
        {
            get { return vRefDateRange; }
            set
            {
                vRefDateRange = value;
                NotifyPropertyChanged(nameof(VRefDateRange));
            }
        }

        #region Copy

        /// <summary>
        /// Copies raw values and formatted strings together, so no SetRefReportData call is needed
        /// afterwards for the copied values. A null model leaves every field unchanged.
        /// </summary>
        public void Copy(VCompareAccounts model)
        {
            if (model != null)
            {
                this.ID = model.ID;
                this.AccountID = model.AccountID;
                this.AccountName = model.AccountName;
                this.VAccountName = model.VAccountName;
                this.RType = model.RType;

                this.RImpression = model.RImpression;
                this.RefReportImpression = model.RefReportImpression;
                this.VRefReportImpression = model.VRefReportImpression;

                this.RClick = model.RClick;
                this.RefReportClick = model.RefReportClick;
                this.VRefReportClick = model.VRefReportClick;

                this.RCost = model.RCost;
                this.RefReportCost = model.RefReportCost;
                this.VRefReportCost = model.VRefReportCost;

                this.RCpc = model.RCpc;
                this.RCtr = model.RCtr;

                // The selected period's label comes from VDataRange and the reference period's
                // label from VRefDateRange.
                this.VDataRange = model.VDataRange;
                this.VRefDateRange = model.VRefDateRange;

                this.VReportCpc = model.VReportCpc;
                this.VRefReportCpc = model.VRefReportCpc;
                this.VReportCtr = model.VReportCtr;
                this.VRefReportCtr = model.VRefReportCtr;

                this.ProSelected = model.ProSelected;
            } 
        }

        /// <summary>
        /// RCpc, RCtr, RefReportCpc and RefReportCtr must be set first. The two halves apply the
        /// same rules: one writes VReportCpc and VReportCtr, the other VRefReportCpc and
        /// VRefReportCtr. Unlike SetData in the city and creative rows, there is no try/catch, so
        /// an exception reaches the caller.
        /// </summary>
        public void SetRefReportData()
        {
            // Average click price is shown with two decimals; for example, 1.5 becomes "1.50".
            VReportCpc = this.RCpc.ToString("0.00");

            // A zero rate is shown as the fixed text "0/10000" instead of a percentage.
            if (RCtr == 0)
            {
                VReportCtr = "0/10000";
            }
            else
            {
                // RCtr is multiplied by 100 with no CtrMultiples scaling, so it is read as a
                // fraction: 0.0523 gives 5.23.
                var ctr = this.RCtr * 100;

                // Any nonzero result below 0.01, negative values included, is shown as "0.01 %-".
                if (ctr < 0.01)
                {
                    VReportCtr = "0.01 %-";
                }
                else
                {
                    // Rounds by formatting to two decimals and parsing back, then caps at 100. For
                    // example, 0.05236 gives 5.236, shown as "5.24 %", and 1.7 gives 170, shown as
                    // "100 %".
                    ctr = Pro.Common.MyConvert.ToDouble(ctr.ToString("0.00"));
                    if (ctr > 100)
                    {
                        ctr = 100;
                    }

                    VReportCtr = ctr.ToString() + " %";
                }
            }

            VRefReportCpc = this.RefReportCpc.ToString("0.00");

            if (RefReportCtr == 0)
            {
                VRefReportCtr = "0/10000";
            }
            else
            {
                // Same rules for the reference period. A RefReportCtr of 0.002 gives 0.2, which
                // the format-and-parse step turns back into 0.2, so it is shown as "0.2 %" without
                // a trailing zero.
                var ctr = this.RefReportCtr * 100;

                if (ctr < 0.01)
                {
                    VRefReportCtr = "0.01 %-";
                }
                else
                {
                    ctr = Pro.Common.MyConvert.ToDouble(ctr.ToString("0.00"));
                    if (ctr > 100)
                    {
                        ctr = 100;
                    }

                    VRefReportCtr = ctr.ToString() + " %";
                }
            }  
        }

        #endregion
    } 
}
