/*
 * Extends the template row with display text for the click rate, cost per click, date and account
 * name, plus a selection flag, all raising PropertyChanged like the base properties. CopyNew loads
 * a base row and then derives the display text from it. CopyDate copies another view row field by
 * field, display text included, without recomputing anything.
 */
namespace Report.Model.ReportDB
{
    using System;
    using Pro.Common;
    using static global::Report.Model.Log.MyLog;

    public class VTemplate : MTemplate
    {
        #region 自定义属性
        /// <summary> 点击率显示文本</summary>
        public string VRCtr
        {
            get { return _VRCtr; }
            set { _VRCtr = value; NotifyPropertyChanged("VRCtr"); }
        }
        /// <summary> 平均单次点击费用显示文本</summary>
        public string VRCpc
        {
            get { return _VRCpc; }
            set { _VRCpc = value; NotifyPropertyChanged("VRCpc"); }
        }
        /// <summary> 日期显示文本</summary>
        public string VDateRange
        {
            get { return _VDateRange; }
            set { _VDateRange = value; NotifyPropertyChanged("VDateRange"); }
        }
        /// <summary> 是否选中</summary>
        public bool ProSelected
        {
            get { return _ProSelected; }
            set { _ProSelected = value; NotifyPropertyChanged("ProSelected"); }
        }
        /// <summary> 账户名显示文本</summary>
        public string VAccountName
        {
            get { return _VAccountName; }
            set { _VAccountName = value; NotifyPropertyChanged("VAccountName"); }
        }
        #endregion
        #region 自定义方法

        /// <summary>
        /// Builds VRCpc and VRCtr from RCpc and RCtr. The rate is RCtr / CtrMultiples * 100: zero
        /// shows LogStr.On_None, and a result below 0.01 (including any negative RCtr) shows
        /// LogStr.On_Meager. Otherwise it is passed through formatRCpc and parsed back, capped at
        /// 100, and suffixed with %. For example, if RCtr is half of CtrMultiples, the rate is 50
        /// and the text is 50%.
        /// </summary>
        private void SetVData()
        {
            try
            {
                VRCpc = RCpc.ToString(MyTools.formatRCpc);
                if (this.RCtr == 0)
                    VRCtr = LogStr.On_None;
                else
                {
                    double tempD = (double)this.RCtr / (double)MyTools.CtrMultiples * 100;
                    if (tempD < 0.01)
                    {
                        VRCtr = LogStr.On_Meager;
                    }
                    else
                    {
                        tempD = MyConvert.ToDouble(tempD.ToString(MyTools.formatRCpc));
                        if (tempD > 100) tempD = 100;
                        VRCtr = tempD.ToString() + "%";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed; VRCpc may already be set while VRCtr
                // keeps its previous text.
                Log.Print.Error(ex);
            }
        }

        public void CopyNew(MTemplate model)
        {
            if (model != null)
            {
                // Copy must run first because SetVData reads the RCpc and RCtr just copied;
                // VAccountName is not set here and keeps whatever it held.
                Copy(model);
                VDateRange = model.RDate.ToShortDateString();

                SetVData();

                ProSelected = false;
            }
        }

        public void CopyDate(VTemplate model)
        {
            if (model != null)
            {
                ID = model.ID;
                AccountID = model.AccountID;
                AccountName = model.AccountName;
                TemplateID = model.TemplateID;
                TemIdeaID = model.TemIdeaID;
                TemIdeaDes = model.TemIdeaDes;
                PlanID = model.PlanID;
                PlanName = model.PlanName;
                GroupID = model.GroupID;
                GroupName = model.GroupName;
                RDate = model.RDate;
                RCost = model.RCost;
                RImpression = model.RImpression;
                RClick = model.RClick;
                RCpc = model.RCpc;
                RCtr = model.RCtr;

                VDateRange = model.VDateRange;
                VAccountName = model.VAccountName;
                VRCpc = model.VRCpc;
                VRCtr = model.VRCtr;
                ProSelected = model.ProSelected;
            }
        }
        #endregion
        #region 成员变量
        private string _VRCtr = null;
        private string _VRCpc = null;
        private string _VDateRange = null;
        private bool _ProSelected = false;
        private string _VAccountName = null;
        #endregion
    }
}
