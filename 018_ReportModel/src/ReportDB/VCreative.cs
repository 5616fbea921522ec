/*
 * Wraps one creative report row with text ready for display. CopyNew copies the inherited fields
 * from an MIdeaRpt, sets the date label from RDate, formats RCpc and RCtr through SetData, and
 * clears the selection flag. CopyDate copies another VCreative field by field, including its
 * formatted strings. Each setter stores its value and calls NotifyPropertyChanged with its
 * property name.
 */
using System;
using log4net;

namespace Report.Model.ReportDB
{
    /// <summary>
    /// 创意效果报告
    /// </summary>
    public class VCreative : MIdeaRpt
    {
        private string vAccountName;
        private bool proSelected;
        private string vDateRange;
        private string vRCpc;
        private string vRCtr;

        /// <summary>
        /// 点击率
        /// </summary>
        public string VRCtr
        {
            get { return vRCtr; }
            set
            {
                vRCtr = value;
                NotifyPropertyChanged(nameof(VRCtr));
            }
        }

        /// <summary>
        /// 平均点击价格
        /// </summary>
        public string VRCpc
        {
            get { return vRCpc; }
            set
            {
                vRCpc = value;
                NotifyPropertyChanged(nameof(VRCpc));
            }
        }

        /// <summary>
        /// 日期范围
        /// </summary>
        public string VDateRange
        {
            get { return vDateRange; }
            set
            {
                vDateRange = value;
                NotifyPropertyChanged(nameof(VDateRange));
            }
        }

        /// <summary>
        /// 选择
        /// </summary>
        public bool ProSelected
        {
            get { return proSelected; }
            set
            {
                proSelected = value;
                NotifyPropertyChanged(nameof(ProSelected));
            }
        }

        /// <summary>
        /// 账户名称
        /// </summary>
        public string VAccountName
        {
            get { return vAccountName; }
            set
            {
                vAccountName = value;
                NotifyPropertyChanged(nameof(VAccountName));
            }
        }


        /// <summary>
        ///  非原子性数据类型处理
        /// 设置数据
        /// </summary>
        private void SetData()
        {
            // Must run after the inherited fields are copied because it reads RCpc and RCtr. A
            // failure is logged and leaves in place any strings already set.
            try
            {
                VRCpc = this.RCpc.ToString("0.00");

                if (RCtr == 0)
                {
                    VRCtr = "0/10000";
                }
                else
                {
                    // The rate is divided by CtrMultiples and multiplied by 100. A nonzero result
                    // under 0.01, including a negative one, is shown as "0.01 %-".
                    var ctr = (double)this.RCtr / (double)Pro.Common.MyTools.CtrMultiples * 100;

                    if (ctr < 0.01)
                    {
                        VRCtr = "0.01 %-";
                    }
                    else
                    {
                        // Rounds to two decimals by formatting and parsing back, then caps at 100.
                        // For example, 42.678 is shown as "42.68 %" and 250 as "100 %".
                        ctr = Pro.Common.MyConvert.ToDouble(ctr.ToString("0.00"));
                        if (ctr > 100)
                        {
                            ctr = 100;
                        }

                        VRCtr = ctr.ToString() + " %";
                    }
                }

            }
            catch (Exception ex)
            {
                global::Report.Model.Log.MyLog.Log.Print.Error(ex);
            }
        }

        public void CopyNew(MIdeaRpt model)
        {
            if (model == null) return;

            this.Copy(model);

            // The date label is the short date text of RDate in the current culture. It depends
            // only on RDate, not on SetData.
            this.VDateRange = model.RDate.ToShortDateString();

            SetData();

            // A freshly loaded row always starts unselected, even if the object is reused.
            this.ProSelected = false;
        }

        public void CopyDate(VCreative model)
        {
            if (model == null) return;

            // Nothing is recomputed here: the formatted VRCpc, VRCtr and VDateRange are taken from
            // the source as they stand.
            this.ID = model.ID;

            this.IdeaID = model.IdeaID;
            this.IdeaTitle = model.IdeaTitle;
            this.IdeaDes1 = model.IdeaDes1;
            this.IdeaDes2 = model.IdeaDes2;

            this.PlanID = model.PlanID;
            this.PlanName = model.PlanName;

            this.GroupID = model.GroupID;
            this.GroupName = model.GroupName;

            this.RDate = model.RDate;
            this.RType = model.RType;

            this.RCost = model.RCost;
            this.RImpression = model.RImpression;
            this.RClick = model.RClick;
            this.RCpc = model.RCpc;
            this.RCtr = model.RCtr;

            this.VDateRange = model.VDateRange;

            this.VAccountName = model.VAccountName;

            this.VRCpc = model.VRCpc;
            this.VRCtr = model.VRCtr;

            this.ProSelected = model.ProSelected;
        }
    }
}
