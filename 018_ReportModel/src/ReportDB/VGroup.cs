/*
 * Wraps a group report row from MGroup with extra properties for display: region, city, province,
 * account, plan and group names and codes, date text, cost and traffic numbers, formatted CTR and
 * CPC, and a selection flag. Each setter stores its value and then raises NotifyPropertyChanged
 * with the property's own name, so those strings must match the property names. CopyNew,
 * CopyAccountRegion and CopyCityRegion fill the object from a source record and turn the numeric
 * CTR and CPC into text. CopyDate copies text that is already formatted. A null source is ignored.
 */
using System;
using Report.Model.Log;
using Pro.Common;

namespace Report.Model.ReportDB
{
    /// <summary>
    /// 视图-单元
    /// </summary>
    public class VGroup : MGroup
    {
        /// <summary>
        /// Backing fields are private and are written only by the setters below, so every change
        /// raises a notification.
        /// </summary>
        private long _VRegionID;
        private string _VRegionName;
        private long _VCityID;
        private string _VCityName;
        private string _VProvinceName;
        private string _VAccountName;
        private long _VPlanID;
        private string _VPlanName;
        private long _VGroupID;
        private string _VGroupName;
        private string _VReportEndDate;
        private string _VReportStartDate;
        private DeviceType _VReportType;
        private double _VReportCost;
        private long _VReportImpression;
        private long _VReportClick;
        /// <summary>
        /// CTR and CPC are kept as text because they can hold values such as "&lt;0.01%" or a
        /// number followed by a percent sign.
        /// </summary>
        private string _VReportCtr;
        private string _VReportCpc;
        /// <summary>
        /// CopyNew clears this selection flag, and CopyDate copies it from the source.
        /// </summary>
        private bool _ProSelected;
        private string _VDataRange;

        /// <summary>
        /// 省名称
        /// </summary>
        public string VProvinceName
        {
            get { return _VProvinceName; }
            set { _VProvinceName = value; NotifyPropertyChanged("VProvinceName"); }
        }

        /// <summary>
        /// 报告类型
        /// </summary>
        public DeviceType VReportType
        {
            get { return _VReportType; }
            set { _VReportType = value; NotifyPropertyChanged("VReportType"); }
        }

        /// <summary>
        /// 地域代码
        /// </summary>
        public long VRegionID
        {
            get { return _VRegionID; }
            set { _VRegionID = value; NotifyPropertyChanged("VRegionID"); }
        }

        /// <summary>
        /// 地域名称
        /// </summary>
        public string VRegionName
        {
            get { return _VRegionName; }
            set { _VRegionName = value; NotifyPropertyChanged("VRegionName"); }
        }

        /// <summary>
        /// 城市代码
        /// </summary>
        public long VCityID
        {
            get { return _VCityID; }
            set { _VCityID = value; NotifyPropertyChanged("VCityID"); }
        }

        /// <summary>
        /// 城市名称
        /// </summary>
        public string VCityName
        {
            get { return _VCityName; }
            set { _VCityName = value; NotifyPropertyChanged("VCityName"); }
        }

        /// <summary>
        /// 已选
        /// </summary>
        public bool ProSelected
        {
            get { return _ProSelected; }
            set { _ProSelected = value; NotifyPropertyChanged("ProSelected"); }
        }


        /// <summary>
        /// 计划代码
        /// </summary>
        public long VPlanID
        {
            get { return _VPlanID; }
            set { _VPlanID = value; NotifyPropertyChanged("VPlanID"); }
        }

        /// <summary>
        /// 用户名称
        /// </summary>
        public string VAccountName
        {
            get { return _VAccountName; }
            set { _VAccountName = value; NotifyPropertyChanged("VAccountName"); }
        }

        /// <summary>
        /// 计划名称
        /// </summary>
        public string VPlanName
        {
            get { return _VPlanName; }
            set { _VPlanName = value; NotifyPropertyChanged("VPlanName"); }
        }


        /// <summary>
        /// 分组代码
        /// </summary>
        public long VGroupID
        {
            get { return _VGroupID; }
            set { _VGroupID = value; NotifyPropertyChanged("VGroupID"); }
        }

        /// <summary>
        /// 关键词分组名称
        /// </summary>
        public string VGroupName
        {
            get { return _VGroupName; }
            set { _VGroupName = value; NotifyPropertyChanged("VGroupName"); }
        }

        /// <summary>
        /// 截至日期
        /// </summary>
        public string VReportEndDate
        {
            get { return _VReportEndDate; }
            set { _VReportEndDate = value; NotifyPropertyChanged("VReportEndDate"); }
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        public string VReportStartDate
        {
            get { return _VReportStartDate; }
            set { _VReportStartDate = value; NotifyPropertyChanged("VReportStartDate"); }
        }

        /// <summary>
        /// 数据范围
        /// </summary>
        public string VDataRange
        {
            get { return _VDataRange; }
            set { _VDataRange = value; NotifyPropertyChanged("VDataRange"); }
        }

        /// <summary>
        /// 消费
        /// </summary>
        public double VReportCost
        {
            get { return _VReportCost; }
            set { _VReportCost = value; NotifyPropertyChanged("VReportCost"); }
        }

        /// <summary>
        /// 展现量
        /// </summary>
        public long VReportImpression
        {
            get { return _VReportImpression; }
            set { _VReportImpression = value; NotifyPropertyChanged("VReportImpression"); }
        }

        /// <summary>
        /// 点击量
        /// </summary>
        public long VReportClick
        {
            get { return _VReportClick; }
            set { _VReportClick = value; NotifyPropertyChanged("VReportClick"); }
        }

        /// <summary>
        /// 点击率
        /// </summary>
        public string VReportCtr
        {
            get { return _VReportCtr; }
            set { _VReportCtr = value; NotifyPropertyChanged("VReportCtr"); }
        }

        /// <summary>
        /// 平均点击价格
        /// </summary>
        public string VReportCpc
        {
            get { return _VReportCpc; }
            set { _VReportCpc = value; NotifyPropertyChanged("VReportCpc"); }
        }

        /// <summary>
        /// Builds the text from this object's own RCpc and RCtr, so it must run after they are set.
        /// CPC gets two decimals. For CTR, RCtr is divided by MyTools.CtrMultiples and multiplied
        /// by 100. Zero gives "0.00%". A result below 0.01, including a negative one, gives
        /// "&lt;0.01%". A result above 100 is shown as "100%".
        /// </summary>
        private void CalcCpcCtr()
        {
            try
            {
                VReportCpc = RCpc.ToString("F2");
                if (RCtr == 0)
                {
                    VReportCtr = "0.00%";
                }
                else
                {
                    double _ctr = ((double)RCtr / (double)MyTools.CtrMultiples) * 100;
                    if (_ctr < 0.01)
                    {
                        VReportCtr = "<0.01%";
                    }
                    else
                    {
                        // Formatting and parsing again rounds the value to two places. The plain
                        // ToString then drops trailing zeros, so a ratio of 0.035 becomes 3.5 and
                        // shows as "3.5%", not "3.50%".
                        _ctr = MyConvert.ToDouble(_ctr.ToString("F2"));
                        if (_ctr > 100)
                        {
                            _ctr = 100;
                        }
                        VReportCtr = _ctr.ToString() + "%";
                    }
                }

            }
            catch (System.Exception ex)
            {
                // A failure is only logged. VReportCpc may already be updated while VReportCtr
                // keeps its old text.
                MyLog.Log.Print.Error(ex);
            }

        }

        /// <summary>
        /// Copy runs first because CalcCpcCtr reads this object's inherited RCpc and RCtr, not the
        /// model's. The date range text comes straight from model.RDate as a short date in the
        /// current culture.
        /// </summary>
        public void CopyNew(MGroup model)
        {
            if (model != null)
            {
                Copy(model);
                VDataRange = model.RDate.ToShortDateString();
                CalcCpcCtr();

                // A newly copied row always starts unselected.
                ProSelected = false;
            }
        }

        /// <summary>
        /// Fills the row from an account region record. Only the fields assigned here change. The
        /// plan ID, account name, city and province keep their current values.
        /// </summary>
        public void CopyAccountRegion(MAccountRegion model)
        {
            if (model != null)
            {
                ID = model.ID;
                VRegionID = model.RegionID;
                VReportType = (DeviceType)model.RType;
                VDataRange = model.RDate.ToShortDateString();
                RDate = model.RDate;
                VPlanName = model.PlanName;
                VGroupID = model.GroupID;
                VGroupName = model.GroupName;
                VReportCost = model.RCost;
                VReportImpression = model.RImpression;
                VReportClick = model.RClick;
                // CTR is formatted directly, without the zero, below-0.01 and over-100 branches of
                // CalcCpcCtr and outside its try/catch. For example, a ratio of 0.00004 gives
                // 0.004, which shows as "0.00%".
                VReportCtr = ((double)model.RCtr / (double)MyTools.CtrMultiples * 100).ToString("F2") + "%";
                VReportCpc = model.RCpc.ToString("F2");

            }
        }

        /// <summary>
        /// Uses the same mapping as CopyAccountRegion and adds the city and province names. The
        /// city code is written to both VRegionID and VCityID.
        /// </summary>
        public void CopyCityRegion(MCityReport model)
        {
            if (model != null)
            {
                ID = model.ID;
                VRegionID = model.CityID;
                VCityID = model.CityID;
                VCityName = model.CityName;
                VProvinceName = model.ProvinceName;
                VReportType = (DeviceType)model.RType;
                VDataRange = model.RDate.ToShortDateString();
                RDate = model.RDate;
                VPlanName = model.PlanName;
                VGroupID = model.GroupID;
                VGroupName = model.GroupName;
                VReportCost = model.RCost;
                VReportImpression = model.RImpression;
                VReportClick = model.RClick;
                VReportCtr = ((double)model.RCtr / (double)MyTools.CtrMultiples * 100).ToString("F2") + "%";
                VReportCpc = model.RCpc.ToString("F2");

            }
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="model"></param>
        public void CopyDate(VGroup model)
        {
            // Copies the base report values and the formatted strings from another VGroup without
            // recalculating them. The region, city, province, account and V plan and group fields
            // are not copied, so this object keeps its own values for them.
            if (model != null)
            {
                ID = model.ID;
                PlanID = model.PlanID;
                PlanName = model.PlanName;
                GroupID = model.GroupID;
                GroupName = model.GroupName;
                RDate = model.RDate;
                RType = model.RType;
                RCost = model.RCost;
                RImpression = model.RImpression;
                RClick = model.RClick;
                RCtr = model.RCtr;
                RCpc = model.RCpc;
                VDataRange = model.VDataRange;
                VReportCpc = model.VReportCpc;
                VReportCtr = model.VReportCtr;
                ProSelected = model.ProSelected;
            }
        }

    }
}
