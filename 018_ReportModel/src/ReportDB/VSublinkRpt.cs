/*
 * Extends MSublinkRpt with display-ready strings and a selection flag for a sublink report row.
 * CopyNew loads a stored model, then derives the date text, CPC and CTR strings. CopyDate clones
 * another view row field by field, display strings included. Every setter raises PropertyChanged
 * with a literal property name.
 */
using System;

using Report.Model.Log;

using Pro.Common;

namespace Report.Model.ReportDB
{
    public class VSublinkRpt : MSublinkRpt
    {
        #region Public Method
        /// <summary>
        /// A null model is ignored and the row keeps its current values.
        /// </summary>
        public void CopyNew(MSublinkRpt model)
        {
            if (model != null)
            {
                // The base fields must be filled first, because VerifyInfo formats the new RCpc
                // and RCtr.
                this.Copy(model);
                // ToShortDateString uses the current culture's short date pattern.
                VDateRange = model.RDate.ToShortDateString();
                VerifyInfo();

                // A freshly loaded row always starts unselected.
                ProSelected = false;
            }
        }



        /// <summary>
        /// VerifyInfo is not called here, so VRCpc and VRCtr are copied exactly as the source row
        /// shows them.
        /// </summary>
        public void CopyDate(VSublinkRpt model)
        {
            if (model != null)
            {
                this.ID = model.ID;
                this.AccountID = model.AccountID;
                this.AccountName = model.AccountName;
                this.SublinkID = model.SublinkID;
                this.SublinkID = model.SublinkID;
                this.PlanID = model.PlanID;
                this.PlanName = model.PlanName;
                this.GroupID = model.GroupID;
                this.GroupName = model.GroupName;

                this.RDate = model.RDate;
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

        //校验基础数据，将文字格式数据校验一下再赋值
        private void VerifyInfo()
        {
            try
            {
                // Fixed two decimals, for example a CPC of 1.5 is shown as "1.50".
                VRCpc = RCpc.ToString("0.00");
                if (RCtr == 0) VRCtr = "0.00%";
                else
                {
                    // RCtr is divided by MyTools.CtrMultiples to get a ratio, then converted to
                    // percent. For example, a ratio of 0.0345 gives 3.45.
                    double pct = (double)RCtr / (double)MyTools.CtrMultiples * 100;
                    // Nonzero rates that would round to 0.00 show as "<0.01%", and negative values
                    // also take this branch.
                    if (pct < 0.01)
                        VRCtr = "<0.01%";
                    else
                    {
                        // Rounds by formatting and parsing back. The later ToString drops trailing
                        // zeros, so 3.50 is shown as "3.5%".
                        pct = MyConvert.ToDouble(pct.ToString("0.00"));//保留两位
                        //超过100按100算
                        if (pct > 100) pct = 100;

                        VRCtr = pct.ToString() + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Log.Print.Error(ex);
            }
        }

        #endregion

        #region Property
        private string _VDateRange;
        /// <summary>
        /// Display text of the report date, filled by CopyNew.
        /// </summary>
        public string VDateRange
        { 
            get { return _VDateRange; }
            set
            {
                _VDateRange = value;
                NotifyPropertyChanged("VDateRange");
            }
        }

        private bool _ProSelected;
        public bool ProSelected
        {
            get { return _ProSelected; }
            set
            {
                _ProSelected = value;
                NotifyPropertyChanged("ProSelected");
            }
        }

        private string _VAccountName;
        public string VAccountName
        {
            get { return _VAccountName; }
            set
            {
                _VAccountName = value;
                NotifyPropertyChanged("VAccountName");
            }
        }

        private string _VRCpc;
        public string VRCpc
        {
            get { return _VRCpc; }
            set
            {
                _VRCpc = value;
                NotifyPropertyChanged("VRCpc");
            }
        }

        private string _VRCtr;
        public string VRCtr
        {
            get { return _VRCtr; }
            set
            {
                _VRCtr = value;
                NotifyPropertyChanged("VRCtr");
            }
        }
        #endregion
    }
}
