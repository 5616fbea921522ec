/*
 * Adds display-ready fields to a stored report row type and fills them from it. Every added
 * property stores its value and then raises NotifyPropertyChanged with its own name, so bound
 * views refresh. CopyNew takes a fresh stored row and copies it through the base Copy. It then
 * writes the short date into VDataRange, derives the CPC, CTR and type strings in ReSetCCC, and
 * clears ProSelected. CopyDate instead takes another instance of this class and copies stored
 * fields and already formatted strings without recomputing them.
 */
using Report.Model;
using System;

namespace Report.MainReport.Model
{
    public class VFengwuRpt : Report.Model.ReportDB.MFengwuRpt
    {
        /// <summary>
        /// The setters have no equality check, so assigning the same value still raises a change
        /// notification; the string passed must match the property name for bindings to pick it up.
        /// </summary>
        private DeviceType _VReportType;
        public DeviceType VReportType
        {
            get { return _VReportType; }
            set
            {
                _VReportType = value;
                this.NotifyPropertyChanged("VReportType");
            }
        }
        private bool _ProSelected;
        public bool ProSelected
        {
            get { return _ProSelected; }
            set
            {
                _ProSelected = value;
                this.NotifyPropertyChanged("ProSelected");
            }
        }
        private long _VPlanID;
        public long VPlanID
        {
            get { return _VPlanID; }
            set
            {
                _VPlanID = value;
                this.NotifyPropertyChanged("VPlanID");
            }
        }
        private string _VAccountName;

        public string VAccountName
        {
            get { return _VAccountName; }
            set
            {
                _VAccountName = value;
                this.NotifyPropertyChanged("VAccountName");
            }
        }
        private string _VFengwuType;

        public string VFengwuType
        {
            get { return _VFengwuType; }
            set
            {
                _VFengwuType = value;
                this.NotifyPropertyChanged("VFengwuType");
            }
        }
        private string _VPlanName;

        public string VPlanName
        {
            get { return _VPlanName; }
            set
            {
                _VPlanName = value;
                this.NotifyPropertyChanged("VPlanName");
            }
        }
        private string _VReportEndDate;

        public string VReportEndDate
        {
            get { return _VReportEndDate; }
            set
            {
                _VReportEndDate = value;
                this.NotifyPropertyChanged("VReportEndDate");
            }
        }
        private string _VReportStartDate;

        public string VReportStartDate
        {
            get { return _VReportStartDate; }
            set
            {
                _VReportStartDate = value;
                this.NotifyPropertyChanged("VReportStartDate");
            }
        }
        private string _VDataRange;

        public string VDataRange
        {
            get { return _VDataRange; }
            set
            {
                _VDataRange = value;
                this.NotifyPropertyChanged("VDataRange");
            }
        }
        private double _VReportCost;

        public double VReportCost
        {
            get { return _VReportCost; }
            set
            {
                _VReportCost = value;
                this.NotifyPropertyChanged("VReportCost");
            }
        }
        private long _VReportImpression;

        public long VReportImpression
        {
            get { return _VReportImpression; }
            set
            {
                _VReportImpression = value;
                this.NotifyPropertyChanged("VReportImpression");
            }
        }
        private long _VReportClick;

        public long VReportClick
        {
            get { return _VReportClick; }
            set
            {
                _VReportClick = value;
                this.NotifyPropertyChanged("VReportClick");
            }
        }
        private string _VReportCtr;

        public string VReportCtr
        {
            get { return _VReportCtr; }
            set
            {
                _VReportCtr = value;
                this.NotifyPropertyChanged("VReportCtr");
            }
        }
        private string _VReportCpc;

        public string VReportCpc
        {
            get { return _VReportCpc; }
            set
            {
                _VReportCpc = value;
                this.NotifyPropertyChanged("VReportCpc");
            }
        }

        /// <summary>
        /// Rebuilds the formatted strings from RCpc, RCtr and FengwuType. CPC is always two
        /// decimals. CTR is scaled as RCtr / CtrMultiples * 100. Zero gives "0.00%", and any result
        /// under 0.01 (including negatives) gives the below-threshold label. Otherwise the value is
        /// rounded to two decimals and capped at 100.
        /// </summary>
        private void ReSetCCC()
        {
            try
            {
                VReportCpc = RCpc.ToString("f2");
                if (RCtr == 0)
                {
                    VReportCtr = "0.00%";
                }
                else
                {
                    double CtrVal = ((double)RCtr / Pro.Common.MyTools.CtrMultiples * 100);
                    if (CtrVal < 0.01)
                    {
                        VReportCtr = "0.01% 以下";
                    }
                    else
                    {
                        // Rounding goes through an "f2" string and back to double, so trailing
                        // zeros are lost in the final text: 12.5 becomes "12.50", converts back to
                        // 12.5 and shows as "12.5%"; 100.4 is capped to 100 and shows "100%".
                        CtrVal = Pro.Common.MyConvert.ToDouble(CtrVal.ToString("f2"));
                        if (CtrVal > 100)
                        {
                            CtrVal = 100;
                        }
                        VReportCtr = CtrVal + "%";
                    }
                }
                // Runs after the CTR steps, so if any earlier step throws, VFengwuType keeps its
                // previous value.
                VFengwuType = Editor.Domain.Common.EnumExtensions.GetAttachBinderData(this.FengwuType);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed; properties already assigned in this call
                // keep their new values and the rest stay as they were.
                global::Report.Model.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Null input is ignored. Copy runs first so ReSetCCC formats the values just taken from
        /// model. VDataRange uses the current culture's short date pattern, and ProSelected is
        /// cleared so a freshly loaded row starts unselected.
        /// </summary>
        public void CopyNew(Report.Model.ReportDB.MFengwuRpt model)
        {
            if (model != null)
            {
                Copy(model);
                VDataRange = model.RDate.ToShortDateString();
                ReSetCCC();
                ProSelected = false;
            }
        }

        /// <summary>
        /// Copies the stored fields and the already formatted VFengwuType, VDataRange, VReportCpc,
        /// VReportCtr and ProSelected as they are, without calling ReSetCCC. VReportType, VPlanID,
        /// VAccountName, VPlanName, the start and end dates, and the cost, impression and click
        /// display fields keep this instance's current values.
        /// </summary>
        public void CopyDate(VFengwuRpt model)
        {
            if (model != null)
            {
                ID = model.ID;//ID
                FengwuId = model.FengwuId;//FengwuId
                FengwuType = model.FengwuType;//FengwuType
                PlanID = model.PlanID;//PlanID
                PlanName = model.PlanName;//PlanName
                GroupID = model.GroupID;//GroupID
                GroupName = model.GroupName;//GroupName
                RDate = model.RDate;//RDate
                RType = model.RType;//RType
                RCost = model.RCost;//RCost
                RImpression = model.RImpression;//RImpression
                RClick = model.RClick;//RClick
                RCpc = model.RCpc;//RCpc
                RCtr = model.RCtr;//RCtr
                VFengwuType = model.VFengwuType;
                VDataRange = model.VDataRange;

                VReportCpc = model.VReportCpc;
                VReportCtr = model.VReportCtr;
                ProSelected = model.ProSelected;
            }

        }
    }
}
