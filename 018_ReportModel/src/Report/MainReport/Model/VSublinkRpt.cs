/*
 * Wraps a sublink report record with display strings for binding: a date text, a device-type
 * label, formatted CPC and CTR, an account name and a selection flag. CopyNew loads a record and
 * derives those strings, while CopyDate clones another instance along with its derived strings.
 * Each view setter raises a change notification through the inherited NotifyPropertyChanged.
 */
namespace Report.MainReport.Model
{

    using Pro.Common;
    using Report.Model;
    using ReportDB = Report.Model.ReportDB;
    using Report.Model.Log;
    using System;
    using Editor.Domain.Common;

    /// <summary>
    /// 渠道效果数据视图模型
    /// </summary>
    public class VSublinkRpt : ReportDB.MSublinkRpt
    {

        private string vrCtr;
        private string vrCpc;
        private string vDateRange;
        private bool proSelected;
        private string vAccountName;
        private string vrType;

        /*得出转化率*/
        public string VRCtr
        {
            get => this.vrCtr;
            set
            {
                this.vrCtr = value;

                this.NotifyPropertyChanged("VRCtr");
            }
        }

        /*得出平均消费*/
        public string VRCpc
        {
            get => this.vrCpc;
            set
            {
                this.vrCpc = value;
                this.NotifyPropertyChanged("VRCpc");
            }
        }
        public string VDateRange
        {

            get => this.vDateRange;
            set
            {
                this.vDateRange = value;
                this.NotifyPropertyChanged("VDateRange");
            }
        }
        public bool ProSelected
        {
            get => this.proSelected;
            set
            {
                this.proSelected = value;
                this.NotifyPropertyChanged("ProSelected");
            }
        }

        public string VAccountName
        {
            get => this.vAccountName;
            set
            {
                this.vAccountName = value;

                this.NotifyPropertyChanged("VAccountName");
            }
        }
        public string VRType
        {
            get => this.vrType;
            set
            {
                this.vrType = value;
                this.NotifyPropertyChanged("VRType");
            }
        }

        /// <summary>
        /// 计算转化率
        /// </summary>
        private void CalculateRates()
        {
            try
            {
                // Same rule as in VQueryword: CTR is shown as "0" when zero, "<0.01" below that
                // threshold, and otherwise rounded to two decimals, capped at 100 and suffixed
                // with "%". Failures are logged and swallowed.
                this.VRCpc = base.RCpc.ToString("#0.##");
                if (base.RCtr == 0L)
                {
                    this.VRCtr = "0";
                }
                else
                {
                    // For example, an RCtr equal to one eighth of CtrMultiples gives 12.5, shown
                    // as "12.5%".
                    double num = (double)base.RCtr / (double)MyTools.CtrMultiples * 100.0;
                    if (num < 0.01)
                    {
                        this.VRCtr = "<" + (0.01).ToString();
                    }
                    else
                    {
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
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 拷贝
        /// </summary>
        /// <param name="model"></param>
        public void CopyNew(ReportDB.MSublinkRpt model)
        {
            // There is no null check here, unlike CopyDate, so a null model throws. The date text
            // is a single short date, since this record has one RDate.
            base.Copy(model);
            this.VDateRange = model.RDate.ToShortDateString();
            // RType is cast to DeviceType and replaced by that member's display text. This is the
            // same enum DeviceTypeSource lists, with 0 for all, 1 for mobile and 2 for computer.
            // Casting a number outside the enum does not throw by itself.
            this.VRType = ((DeviceType)model.RType).GetAttachBinderData();
            // Each load clears the selection flag, so a reused instance does not keep an earlier
            // checkbox state.
            this.ProSelected = false;
            this.CalculateRates();
        }

        /// <summary>
        /// 拷贝
        /// </summary>
        /// <param name="model"></param>
        public void CopyDate(VSublinkRpt model)
        {
            if (model != null)
            {
                // Copies stored fields and the already-derived strings directly, so no rate
                // calculation or enum lookup happens. ProSelected is not copied, and a null model
                // is ignored.
                base.ID = model.ID;
                base.SublinkID = model.SublinkID;
                base.Description = model.Description;
                base.PlanID = model.PlanID;
                base.PlanName = model.PlanName;
                base.GroupID = model.GroupID;
                base.GroupName = model.GroupName;
                base.RDate = model.RDate;
                base.RType = model.RType;
                base.RCost = model.RCost;
                base.RImpression = model.RImpression;
                base.RClick = model.RClick;
                base.RCpc = model.RCpc;
                base.RCtr = model.RCtr;
                this.VAccountName = model.VAccountName;
                this.VDateRange = model.VDateRange;
                this.VRType = model.VRType;
                this.VRCpc = model.VRCpc;
                this.VRCtr = model.VRCtr;
            }
        }
    }
}
