/*
 * Extends the account report row with values used only for display in a view: province, city and
 * account names, a region ID, formatted CTR and CPC text, a date-range label and a selection flag.
 * Each Copy* method fills the row from a different source: an account report, an account-region
 * row, a city report, or another view row. The methods that bring in raw figures finish by calling
 * VMake, so the CTR and CPC text match the copied numbers. Each property declared here raises
 * PropertyChanged when set.
 */
using System;
using System.Windows;
using Report.Model.Log;
using Pro.Common;

namespace Report.Model.ReportDB
{
    /// <summary>
    /// 账户推广日报的V层
    /// </summary>
    public class VAccountRpt : MAccountRpt
    {
        private long _VRegionID;
        private string _VProvinceName;
        private long _VCityID;
        private string _VCityName;
        private string _VAccountName;
        private string _VReportCtr;
        private string _VReportCpc;
        private bool _ProSelected;
        private string _VReportEndDate;
        private string _VReportStartDate;
        private string _VDataRange;
        /// <summary>
        /// 报表日期区域ID
        /// </summary>
        public long VRegionID { get => _VRegionID; set { _VRegionID = value; NotifyPropertyChanged(info: "VRegionID"); } }
        /// <summary>
        /// 省份名称
        /// </summary>
        public string VProvinceName { get => _VProvinceName; set { _VProvinceName = value; NotifyPropertyChanged(info: "VProvinceName"); } }
        /// <summary>
        /// 城市ID
        /// </summary>
        public long VCityID { get => _VCityID; set { _VCityID = value; NotifyPropertyChanged(info: "VCityID"); } }
        /// <summary>
        /// 城市名称
        /// </summary>
        public string VCityName { get => _VCityName; set { _VCityName = value; NotifyPropertyChanged(info: "VCityName"); } }
        /// <summary>
        /// 账户名称
        /// </summary>
        public string VAccountName { get => _VAccountName; set { _VAccountName = value; NotifyPropertyChanged(info: "VAccountName"); } }

        /// <summary>
        /// 报表统计CTR值
        /// </summary>
        public string VReportCtr { get => _VReportCtr; set { _VReportCtr = value; NotifyPropertyChanged(info: "VReportCtr"); } }
        /// <summary>
        /// 报表统计CPC值
        /// </summary>
        public string VReportCpc { get => _VReportCpc; set { _VReportCpc = value; NotifyPropertyChanged(info: "VReportCpc"); } }
        /// <summary>
        /// 是否为选中状态
        /// </summary>
        public bool ProSelected { get => _ProSelected; set { _ProSelected = value; NotifyPropertyChanged(info: "ProSelected"); } }
        /// <summary>
        /// 报表统计结束日期
        /// </summary>
        public string VReportEndDate { get => _VReportEndDate; set { _VReportEndDate = value; NotifyPropertyChanged(info: "VReportEndDate"); } }
        /// <summary>
        /// 报表统计开始日期
        /// </summary>
        public string VReportStartDate { get => _VReportStartDate; set { _VReportStartDate = value; NotifyPropertyChanged(info: "VReportStartDate"); } }
        /// <summary>
        /// 统计区域范围
        /// </summary>
        public string VDataRange { get => _VDataRange; set { _VDataRange = value; NotifyPropertyChanged(info: "VDataRange"); } }

        /// <summary>
        /// 显示用的CTR和CPC加工
        /// </summary>
        private void VMake()
        {
            // Builds the display strings from RCpc and RCtr, so it must run after both are set.
            // Exceptions are logged and swallowed. Because VReportCpc is assigned first, a later
            // failure can leave the new CPC text next to the old CTR text.
            try
            {
                // "f2" gives two decimals, so 1.5 becomes "1.50", using the current culture's
                // number format.
                this.VReportCpc = this.RCpc.ToString("f2");
                // A zero CTR is shown as "--" instead of "0%".
                if (this.RCtr == 0)
                {
                    this.VReportCtr = "--";
                }
                else
                {
                    // Scales the stored CTR by MyTools.CtrMultiples and turns it into a
                    // percentage.
                    double ctr = this.RCtr / MyTools.CtrMultiples * 100;
                    // Any percentage below 0.01, negative ones included, is shown as "<0.01%"
                    // instead of rounding down to zero.
                    if (ctr < 0.01)
                    {
                        this.VReportCtr = "<0.01%";
                    }
                    else
                    {
                        // Rounds to two decimals by formatting and parsing back. For example,
                        // 12.3456 becomes 12.35 and prints "12.35%", while 12.5 prints "12.5%"
                        // because trailing zeros are dropped.
                        ctr = Pro.Common.MyConvert.ToDouble((ctr).ToString("f2"));
                        // Caps the value at 100, so a computed 150 prints "100%".
                        if (ctr > 100) ctr = 100;
                        this.VReportCtr = ctr.ToString() + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }
        /// <summary>
        /// 重写Copy方法，引用不同属性的重写
        /// </summary>
        public void CopyNew(MAccountRpt model)
        {
            if (model != null)
            {
                //复制公共属性
                this.Copy(model);
                // The range label for a single day is just the report date in the current
                // culture's short date format.
                this.VDataRange = model.RDate.ToShortDateString();
                // Runs after Copy so that the display text uses the copied RCpc and RCtr.
                this.VMake();
                // A freshly copied row always starts unselected.
                this.ProSelected = false;
            }
        }
        /// <summary>
        /// Fills the row from an account-region record. Region, plan and group names and the plan
        /// and group IDs are not copied, so this row keeps whatever it held before.
        /// </summary>
        public void CopyAccountRegion(MAccountRegion model)
        {
            if (model != null)
            {
                this.ID = model.ID;
                //属于省份的临时值
                this.VRegionID = model.RegionID;
                // The source stores RType as a short, and it is cast to DeviceType here.
                this.RType = (DeviceType)model.RType;
                this.VDataRange = model.RDate.ToShortDateString();
                this.RDate = model.RDate;
                this.RCost = model.RCost;
                this.RImpression = model.RImpression;
                this.RClick = model.RClick;
                this.RCpc = model.RCpc;
                this.RCtr = model.RCtr;
                // RCtr and RCpc are both assigned above, which VMake needs because it reads them.
                this.VMake();
            }
        }
        /// <summary>
        /// Fills the row from a city report. The city ID goes into both VRegionID and VCityID, so
        /// code keyed on VRegionID treats each city as a region.
        /// </summary>
        public void CopyCityRegion(MCityReport model)
        {
            if (model != null)
            {
                this.ID = model.ID;
                this.VRegionID = model.CityID;
                this.VCityID = model.CityID;
                this.VCityName = model.CityName;
                this.VProvinceName = model.ProvinceName;
                this.RType = (DeviceType)model.RType;
                this.VDataRange = model.RDate.ToShortDateString();
                this.RDate = model.RDate;
                this.RCost = model.RCost;
                this.RImpression = model.RImpression;
                this.RClick = model.RClick;
                this.RCpc = model.RCpc;
                this.RCtr = model.RCtr;
                this.VMake();
            }
        }

        /// <summary>
        /// Copies another view row field by field, including its already formatted CTR, CPC and
        /// range text, so VMake is not called. VReportStartDate and VReportEndDate are not copied
        /// and keep this row's values. Unlike CopyNew, this method carries ProSelected over.
        /// </summary>
        public void CopyDate(VAccountRpt model)
        {

            if (model != null)
            {
                this.ID = model.ID;
                this.AccountID = model.AccountID;
                this.VAccountName = model.VAccountName;
                this.RType = model.RType;
                this.RDate = model.RDate;
                this.RCost = model.RCost;
                this.RImpression = model.RImpression;
                this.RClick = model.RClick;
                this.RCpc = model.RCpc;
                this.RCtr = model.RCtr;
                this.VDataRange = model.VDataRange;
                this.VReportCpc = model.VReportCpc;
                this.VReportCtr = model.VReportCtr;
                this.VProvinceName = model.VProvinceName;
                this.VRegionID = model.VRegionID;
                this.VCityName = model.VCityName;
                this.VCityID = model.VCityID;
                this.ProSelected = model.ProSelected;
            }
        }
    }
}
