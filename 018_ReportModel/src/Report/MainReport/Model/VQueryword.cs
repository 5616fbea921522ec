/*
 * Wraps a query-word report record with display-ready strings for binding. CopyNew takes a record
 * with a date range and CopySingleNew a single-day record. Each fills the inherited fields and
 * then calls CalculateRates to derive the formatted CPC and CTR. CopyDate instead clones another
 * instance, taking its formatted strings as they are without recalculating. Every view property
 * setter raises a change notification through the inherited NotifyPropertyChanged.
 */
namespace Report.MainReport.Model
{

    using Pro.Common;
    using Report.Model;
    using ReportDB = Report.Model.ReportDB;
    using Report.Model.Log;
    using System;

    /// <summary>
    /// 关键词落地页转化效果报告
    /// </summary>
    public class VQueryword : ReportDB.MQueryword
    {

        private string vrCtr;
        public string VRCtr
        {
            get => this.vrCtr;
            set
            {
                this.vrCtr = value;
                this.NotifyPropertyChanged("VRCtr");
            }
        }
        private string vrCpc;
        public string VRCpc
        {
            get => this.vrCpc;
            set
            {
                this.vrCpc = value;
                this.NotifyPropertyChanged("VRCpc");
            }
        }
        private string vDateRange;
        public string VDateRange
        {
            get { return this.vDateRange; }
            set
            {
                this.vDateRange = value;
                NotifyPropertyChanged("VDateRange");
            }
        }
        private bool proSelected;
        public bool ProSelected
        {
            get { return this.proSelected; }
            set
            {
                this.proSelected = value;
                NotifyPropertyChanged("ProSelected");
            }
        }
        private string vAccountName;
        public string VAccountName
        {
            get => this.vAccountName;
            set
            {
                this.vAccountName = value;

                this.NotifyPropertyChanged("VAccountName");
            }
        }

        /// <summary>
        /// 计算转化率
        /// </summary>
        private void CalculateRates()
        {
            try
            {
                // CPC is shown with at most two decimals and no trailing zeros, e.g. 3.456 becomes
                // "3.46" and 2.50 becomes "2.5". The "#0" part keeps a leading 0 for values under
                // 1.
                this.VRCpc = base.RCpc.ToString("#0.##");
                if (base.RCtr == 0)
                {
                    this.VRCtr = "0";
                }
                else
                {
                    // RCtr is stored scaled by MyTools.CtrMultiples, and dividing by it and
                    // multiplying by 100 gives a percentage. For example, an RCtr of a quarter of
                    // CtrMultiples gives 25.
                    double num = (double)base.RCtr / (double)MyTools.CtrMultiples * 100.0;
                    if (num < 0.01)
                    {
                        // Nonzero rates below 0.01 percent show as "<0.01" instead of rounding
                        // down to 0.
                        this.VRCtr = "<" + (0.01).ToString();
                    }
                    else
                    {
                        // Rounds to two decimals by formatting and parsing back, e.g. 12.3456
                        // becomes 12.35. The value is then capped at 100, so the text never
                        // exceeds "100%".
                        num = MyConvert.ToDouble(num.ToString("#0.##"));
                        if (num > 100)
                        {
                            num = 100;
                        }
                        this.VRCtr = num.ToString() + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed. A property set before the failure keeps
                // its new value, and the rest keep their old ones.
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 拷贝
        /// </summary>
        /// <param name="model"></param>
        public void CopyNew(ReportDB.MQueryword model)
        {
            if (model != null)
            {
                // A null model is ignored. After the base copy, the range text is the start and
                // end short dates joined by "-", in the current culture's date format.
                base.Copy(model);
                this.VDateRange = model.RStartDate.ToShortDateString() + "-" + model.REndDate.ToShortDateString();
                // VAccountName and ProSelected are left untouched on this path.
                this.CalculateRates();
            }
        }


        /// <summary>
        /// 拷贝
        /// </summary>
        /// <param name="model"></param>
        public void CopySingleNew(ReportDB.MSingleQueryword model)
        {
            if (model != null)
            {
                // Fills the fields one by one from a single-day record. RStartDate and REndDate
                // are not assigned, so they keep whatever this instance held, and VDateRange shows
                // only the one RDate.
                base.ID = model.ID;
                base.ReportUuid = model.ReportUuid;
                this.VDateRange = model.RDate.ToShortDateString();
                base.Queryword = model.Queryword;
                base.Keyword = model.Keyword;
                base.TriggerType = model.TriggerType;
                base.AccountID = model.AccountID;
                base.AccountName = model.AccountName;
                base.PlanID = model.PlanID;
                base.PlanName = model.PlanName;
                base.GroupID = model.GroupID;
                base.GroupName = model.GroupName;
                base.IdeaID = model.IdeaID;
                base.IdeaName = model.IdeaName;
                base.RType = model.RType;
                base.RCost = model.RCost;
                base.RImpression = model.RImpression;
                base.RClick = model.RClick;
                base.RCtr = model.RCtr;
                base.RCpc = model.RCpc;

                this.CalculateRates();
            }
        }

        /// <summary>
        /// 拷贝
        /// </summary>
        /// <param name="model"></param>
        public void CopyDate(VQueryword model)
        {
            if (model != null)
            {
                // Clones every stored field from another view item and takes its VDateRange,
                // VRCtr, VRCpc and VAccountName as they are. CalculateRates is not called, so the
                // texts match the source exactly. ProSelected is not copied.
                base.ID = model.ID;
                base.ReportUuid = model.ReportUuid;
                base.RStartDate = model.RStartDate;
                base.REndDate = model.REndDate;
                base.Queryword = model.Queryword;
                base.Keyword = model.Keyword;
                base.TriggerType = model.TriggerType;
                base.AccountID = model.AccountID;
                base.AccountName = model.AccountName;
                base.PlanID = model.PlanID;
                base.PlanName = model.PlanName;
                base.GroupID = model.GroupID;
                base.GroupName = model.GroupName;
                base.IdeaID = model.IdeaID;
                base.IdeaName = model.IdeaName;
                base.RType = model.RType;
                base.RCost = model.RCost;
                base.RImpression = model.RImpression;
                base.RClick = model.RClick;
                base.RCtr = model.RCtr;
                base.RCpc = model.RCpc;
                this.VDateRange = model.VDateRange;
                this.VRCtr = model.VRCtr;
                this.VRCpc = model.VRCpc;
                this.VAccountName = model.VAccountName;
            }
        }
    }
}
