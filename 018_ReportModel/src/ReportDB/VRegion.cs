/*
 * Extends MAccountRegion with display properties for a region row, each raising a change
 * notification under its own name. GenVRateProp turns the numeric RCpc and RCtr into text, and
 * CopyNew runs it right after copying a base record, then clears the selection. CopyDate instead
 * copies another VRegion field by field, display strings and selection included, without
 * reformatting.
 */
using Report.Model.Log;
using System;


namespace Report.Model.ReportDB
{
    public class VRegion : MAccountRegion
    {
        private string _VProvinceName;
        public string VProvinceName
        {
            get
            {
                return _VProvinceName;
            }
            set
            {
                _VProvinceName = value;
                NotifyPropertyChanged("VProvinceName");
            }
        }

        private string _VAccountName;
        public string VAccountName
        {
            get
            {
                return _VAccountName;
            }
            set
            {
                _VAccountName = value;
                NotifyPropertyChanged("VAccountName");
            }
        }

        private string _VDateRange;
        public string VDateRange
        {
            get
            {
                return _VDateRange;
            }
            set
            {
                _VDateRange = value;
                NotifyPropertyChanged("VDateRange");
            }
        }

        /// <summary>
        /// CopyNew resets this flag to false while CopyDate carries it over.
        /// </summary>
        private bool _ProSelected;
        public bool ProSelected
        {
            get
            {
                return _ProSelected;
            }
            set
            {
                _ProSelected = value;
                NotifyPropertyChanged("ProSelected");
            }
        }




        private string _VRCtr;
        public string VRCtr
        {
            get
            {
                return _VRCtr;
            }
            set
            {
                _VRCtr = value;
                NotifyPropertyChanged("VRCtr");
            }
        }
        private string _VRCpc;
        public string VRCpc
        {
            get
            {
                return _VRCpc;
            }
            set
            {
                _VRCpc = value;
                NotifyPropertyChanged("VRCpc");
            }
        }

        /// <summary>
        /// VRCpc gets RCpc to two decimals. The rate is RCtr divided by MyTools.CtrMultiples times
        /// 100: zero RCtr gives "0%", anything below 0.01 (negatives included) gives "&lt;0.01%",
        /// otherwise it is rounded through a "0.00" string, capped at 100 and printed with default
        /// formatting, so 12.3456 becomes "12.35%" and 12.5 becomes "12.5%".
        /// </summary>
        private void GenVRateProp()
        {
            try
            {
                VRCpc = RCpc.ToString("0.00");
                if (this.RCtr == 0)
                {
                    this.VRCtr = "0%";
                }
                else
                {
                    double tmpRate = (double)this.RCtr / (double)Pro.Common.MyTools.CtrMultiples * 100;
                    if (tmpRate < 0.01)
                    {
                        this.VRCtr = "<0.01%";
                    }
                    else
                    {
                        tmpRate = Pro.Common.MyConvert.ToDouble(tmpRate.ToString("0.00"));
                        if (tmpRate > 100)
                        {
                            tmpRate = 100;
                        }
                        this.VRCtr = tmpRate.ToString() + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so VRCpc may already be set while VRCtr
                // keeps its old value.
                MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="model"></param>
        public void CopyNew(MAccountRegion model)
        {
            if (model == null)
            {
                return;
            }
            Copy(model);
            // Formatting runs after Copy so the rate strings reflect RCpc and RCtr as they stand
            // once the copy is done.
            this.GenVRateProp();
            ProSelected = false;
        }
        public void CopyDate(VRegion model)
        {
            // A null model returns early; otherwise the formatted VRCpc and VRCtr are taken as
            // they are, not regenerated.
            if (model == null)
            {
                return;
            }
            this.ID = model.ID;
            this.RegionID = model.RegionID;
            this.RegionName = model.RegionName;
            this.PlanID = model.PlanID;
            this.PlanName = model.PlanName;
            this.GroupID = model.GroupID;
            this.GroupName = model.GroupName;
            this.RDate = model.RDate;
            this.RType = model.RType;
            this.RCost = model.RCost;
            this.RImpression = model.RImpression;
            this.RClick = model.RClick;
            this.RCtr = model.RCtr;
            this.RCpc = model.RCpc;
            this.VAccountName = model.VAccountName;
            this.VDateRange = model.VDateRange;
            this.VRCpc = model.VRCpc;
            this.VRCtr = model.VRCtr;
            this.VProvinceName = model.VProvinceName;
            this.ProSelected = model.ProSelected;
        }
    }
}
