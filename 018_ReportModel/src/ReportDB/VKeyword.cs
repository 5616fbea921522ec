/*
 * Adds display properties to a keyword report row from MKeyword: formatted CPC, CTR and two
 * average positions, plus account name, date range text and a selection flag. Each setter raises
 * NotifyPropertyChanged with its own name. CopyNew builds all the text from a raw record after the
 * base Copy. CopyDate moves the numbers and the finished text from another VKeyword without
 * recalculating.
 */
using System;
using Report.Model.Log;
using Pro.Common;

namespace Report.Model.ReportDB
{
    /// <summary>
    /// 视图-关键词
    /// </summary>
    public class VKeyword:MKeyword
    {
        private string _VAccountName;
        private string _VDateRange;
        private bool _ProSelected;
        private string _VReportCpc;
        private string _VReportCtr;
        private string _VAvgPosition;
        private string _VMAvgPosition;

        /// <summary>
        /// 排名
        /// </summary>
        public string VAvgPosition
        {
            get { return _VAvgPosition; }
            set { _VAvgPosition = value; NotifyPropertyChanged("VAvgPosition"); }
        }

        /// <summary>
        /// 移动排名
        /// </summary>
        public string VMAvgPosition
        {
            get { return _VMAvgPosition; }
            set { _VMAvgPosition = value; NotifyPropertyChanged("VMAvgPosition"); }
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
        /// 数据范围
        /// </summary>
        public string VDateRange
        {
            get { return _VDateRange; }
            set { _VDateRange = value; NotifyPropertyChanged("VDateRange"); }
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
        /// 平均点击价格
        /// </summary>
        public string VReportCpc
        {
            get { return _VReportCpc; }
            set { _VReportCpc = value; NotifyPropertyChanged("VReportCpc"); }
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
        /// Reads this object's RCpc and RCtr, so it runs only after Copy. CPC gets two decimals.
        /// CTR is RCtr divided by MyTools.CtrMultiples times 100: zero shows as "0.00%", below 0.01
        /// as "&lt;0.01%", and values above 100 are capped at "100%".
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
                        // Formatting and parsing again rounds to two places. The plain ToString
                        // drops trailing zeros, so 7.10 shows as "7.1%".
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
                // The error is only logged. VReportCpc may already have changed while VReportCtr
                // keeps its old text.
                MyLog.Log.Print.Error(ex);
            }

        }

        /// <summary>
        /// A null model is ignored. The date range and both positions come straight from the model,
        /// so an average position of 1.5 becomes "1.50". ProSelected is cleared so the new row
        /// starts unselected.
        /// </summary>
        public void CopyNew(MKeyword model)
        {
            if (model != null)
            {
                Copy(model);
                VDateRange = model.RDate.ToShortDateString();
                CalcCpcCtr();
                VAvgPosition = model.RAvgPosition.ToString("F2");
                VMAvgPosition = model.RmAvgPosition.ToString("F2");
                ProSelected = false;
            }
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="model"></param>
        public void CopyDate(VKeyword model)
        {
            // Copies IDs, names, raw metrics and formatted strings as they are. Nothing is
            // recalculated, so the text equals the source's text even if the source's numbers
            // changed after it was formatted.
            if (model != null)
            {
                ID = model.ID;
                PlanID = model.PlanID;
                PlanName = model.PlanName;
                GroupID = model.GroupID;
                GroupName = model.GroupName;
                KeywordID = model.KeywordID;
                KeywordName = model.KeywordName;
                RDate = model.RDate;
                RType = model.RType;
                RCost = model.RCost;
                RImpression = model.RImpression;
                RClick = model.RClick;
                RCtr = model.RCtr;
                RCpc = model.RCpc;
                RAvgPosition = model.RAvgPosition;
                RmAvgPosition = model.RmAvgPosition;
                VDateRange = model.VDateRange;
                VAccountName = model.VAccountName;
                VReportCpc = model.VReportCpc;
                VReportCtr = model.VReportCtr;
                VAvgPosition = model.VAvgPosition;
                VMAvgPosition=model.VMAvgPosition;
                ProSelected = model.ProSelected;
            }
        }
    }
}
