/*
 * Adds display fields for plan reports, including province, region and city, to a stored plan row
 * type, and fills them from three kinds of source row. Each added property stores its value and
 * raises NotifyPropertyChanged with its own name. CopyNew copies a stored plan row through the
 * base Copy, then formats CPC and CTR in ReSetCCC and clears ProSelected. CopyAccountRegion and
 * CopyCityRegion instead map region or city rows straight onto the display properties and format
 * CTR inline. CopyDate copies from another instance without recomputing.
 */
using Report.Model;
using System;

namespace Report.MainReport.Model
{
    /// <summary>
    /// 计划 报表
    /// </summary>
    public class VPlan : Report.Model.ReportDB.MPlan
    {

        /// <summary>
        /// Setters have no equality check, so reassigning the same value still notifies; the name
        /// string has to match the property for bindings to update.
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

        private string _VProvinceName;
        /// <summary>
        /// 省
        /// </summary>
        public string VProvinceName
        {
            get { return _VProvinceName; }
            set
            {
                _VProvinceName = value;
                this.NotifyPropertyChanged("VProvinceName");
            }
        }
        private long _VRegionID;
        public long VRegionID
        {
            get { return _VRegionID; }
            set
            {
                _VRegionID = value;
                this.NotifyPropertyChanged("VRegionID");
            }
        }
        private string _VRegionName;

        /// <summary>
        /// 地区
        /// </summary>
        public string VRegionName
        {
            get { return _VRegionName; }
            set
            {
                _VRegionName = value;
                this.NotifyPropertyChanged("VRegionName");
            }
        }

        /// <summary>
        /// Within this class only CopyCityRegion sets it, giving it the same CityID value that goes
        /// into VRegionID.
        /// </summary>
        private long _VCityID;
        /// <summary>
        /// 市
        /// </summary>
        public long VCityID
        {
            get { return _VCityID; }
            set
            {
                _VCityID = value;
                this.NotifyPropertyChanged("VCityID");
            }
        }

        private string _VCityName;

        public string VCityName
        {
            get { return _VCityName; }
            set
            {
                _VCityName = value;
                this.NotifyPropertyChanged("VCityName");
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
        /// Applies the same rules as VFengwuRpt.ReSetCCC: two-decimal CPC, and CTR scaled as RCtr /
        /// CtrMultiples * 100. Zero gives "0.00%" and anything under 0.01 gives the below-threshold
        /// label. Other values are rounded to two decimals and capped at 100. Unlike that version
        /// it does not derive a type string.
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
                        // Round-tripping through an "f2" string trims trailing zeros in the
                        // output: 3.456 gives "3.46%", while 7.5 gives "7.5%" rather than "7.50%".
                        CtrVal = Pro.Common.MyConvert.ToDouble(CtrVal.ToString("f2"));
                        if (CtrVal > 100)
                        {
                            CtrVal = 100;
                        }
                        VReportCtr = CtrVal + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failure leaves VReportCpc or VReportCtr at
                // whatever was last assigned.
                global::Report.Model.Log.MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// Null input is ignored. Copy must come before ReSetCCC so the CPC and CTR strings are
        /// built from model's values. VDataRange uses the current culture's short date pattern, and
        /// ProSelected is reset so reloaded rows start unselected.
        /// </summary>
        public void CopyNew(Report.Model.ReportDB.MPlan model)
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
        /// 地域计划
        /// </summary>
        public void CopyAccountRegion(Report.Model.ReportDB.MAccountRegion model)
        {
            // Maps a region row onto this instance: the base fields receive only ID and RDate,
            // while plan name, cost, impressions, clicks, CPC and CTR go to the display
            // properties. The region ID fills VRegionID; city and province fields are left
            // unchanged.
            if (model != null)
            {
                ID = model.ID;//ID
                VRegionID = model.RegionID;
                // The enum cast does not check that RType names a defined DeviceType member; an
                // out-of-range number is stored as is.
                VReportType = (DeviceType)model.RType;
                VDataRange = model.RDate.ToShortDateString();
                this.RDate = model.RDate;
                this.VPlanName = model.PlanName;
                this.VReportCost = model.RCost;
                this.VReportImpression = model.RImpression;
                this.VReportClick = model.RClick;
                // CTR here is formatted straight from RCtr / CtrMultiples * 100 with two decimals,
                // so it skips ReSetCCC's rules. Zero shows "0.00%", a tiny value such as 0.004
                // shows "0.00%" rather than the below-threshold label, and values over 100 are not
                // capped.
                this.VReportCtr = ((double)model.RCtr / Pro.Common.MyTools.CtrMultiples * 100).ToString("f2") + "%";
                this.VReportCpc = model.RCpc.ToString("f2");
            }
        }
        /// <summary>
        /// 区域计划
        /// </summary>
        public void CopyCityRegion(Report.Model.ReportDB.MCityReport model)
        {
            // Maps a city row the same way as CopyAccountRegion and also fills the city and
            // province names. CityID goes into both VRegionID and VCityID, so for city rows the
            // region key equals the city key.
            if (model != null)
            {
                ID = model.ID;//ID
                VRegionID = model.CityID;
                VCityID = model.CityID;
                VCityName = model.CityName;
                VProvinceName = model.ProvinceName;

                VReportType = (DeviceType)model.RType;
                VDataRange = model.RDate.ToShortDateString();
                this.RDate = model.RDate;
                this.VPlanName = model.PlanName;
                this.VReportCost = model.RCost;
                this.VReportImpression = model.RImpression;
                this.VReportClick = model.RClick;
                // Uses the same inline two-decimal CTR as CopyAccountRegion, without the zero,
                // threshold or cap handling of ReSetCCC.
                this.VReportCtr = ((double)model.RCtr / Pro.Common.MyTools.CtrMultiples * 100).ToString("f2") + "%";
                this.VReportCpc = model.RCpc.ToString("f2");
            }
        }
        /// <summary>
        /// 赋值 （传入类 不会重构新对象）
        /// </summary>
        /// <param name="model">传入类</param>
        public void CopyDate(VPlan model)
        {
            // Copies the stored plan fields and the already formatted VDataRange, VReportCpc,
            // VReportCtr and ProSelected without recomputing them. Region, city, province,
            // VReportType and the cost, impression and click display properties keep this
            // instance's current values.
            if (model != null)
            {
                ID = model.ID;
                PlanID = model.PlanID;//PlanID
                PlanName = model.PlanName;//PlanName
                RDate = model.RDate;//RDate
                RType = model.RType;//RType
                RCost = model.RCost;//RCost
                RImpression = model.RImpression;//RImpression
                RClick = model.RClick;//RClick
                RCtr = model.RCtr;//RCtr
                RCpc = model.RCpc;//RCpc
                VDataRange = model.VDataRange;

                VReportCpc = model.VReportCpc;
                VReportCtr = model.VReportCtr;
                ProSelected = model.ProSelected;
            }

        }

    }
}
