using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Pro.Common;
using System;
using System.ComponentModel;

namespace Pro.EditorQH360Enterprise.Controls.Account
{
    /// <summary>
    /// 账户列表行: an account with its favourite mark, remark and the totals of its two report
    /// periods; the V* values are the texts the grid shows, set by SetViewValue.
    /// </summary>
    public class AccountItemViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool _ProSelected;
        /// <summary>
        /// 选中
        /// </summary>
        public bool ProSelected
        {
            get { return _ProSelected; }
            set { _ProSelected = value; OnPropertyChanged("ProSelected"); }
        }

        /// <summary>
        /// 常用(1) or not (0)
        /// </summary>
        public int Common { get; set; }

        public long AccountID { get; set; }

        public string AccountName { get; set; } = "";

        public string CompanyName { get; set; } = "";

        /// <summary>
        /// 代理 (empty for a customer account)
        /// </summary>
        public string AgentName { get; set; } = "";

        public double? Balance { get; set; }

        public double? Budget { get; set; }

        public long? Quota { get; set; }

        public EOnlineStatus Status { get; set; }

        public string VStatus { get; set; }

        public string Remark { get; set; } = "";

        #region 报表
        public DateTime? RStartDate { get; set; }
        public DateTime? REndDate { get; set; }
        public DateTime? RStartDateCompared { get; set; }
        public DateTime? REndDateCompared { get; set; }

        public long RClick { get; set; }
        public double RCost { get; set; }
        public long RImpression { get; set; }
        /// <summary>
        /// 点击率, times MyTools.CtrMultiples
        /// </summary>
        public long RCtr { get; set; }
        public double RCpc { get; set; }

        public long RClickCompared { get; set; }
        public double RCostCompared { get; set; }
        public long RImpressionCompared { get; set; }
        public long RCtrCompared { get; set; }
        public double RCpcCompared { get; set; }

        public string VRDateRange { get; set; } = "";
        public string VRDateRangeCompared { get; set; } = "";
        public string VRClick { get; set; }
        public string VRCost { get; set; }
        public string VRImpression { get; set; }
        public string VRCtr { get; set; }
        public string VRCpc { get; set; }
        public string VRClickCompared { get; set; }
        public string VRCostCompared { get; set; }
        public string VRImpressionCompared { get; set; }
        public string VRCtrCompared { get; set; }
        public string VRCpcCompared { get; set; }
        #endregion

        /// <summary>
        /// 设置显示值: the status text, the report ranges and the totals; a period without a
        /// range shows "--".
        /// </summary>
        public void SetViewValue()
        {
            VStatus = EnumExtensions.GetAttachBinderData(Status);
            bool hasSelect = RStartDate != null && REndDate != null;
            bool hasCompared = RStartDateCompared != null && REndDateCompared != null;
            VRDateRange = hasSelect ? RStartDate.Value.ToString("yyyy-MM-dd") + "~" + REndDate.Value.ToString("yyyy-MM-dd") : "--";
            VRDateRangeCompared = hasCompared ? RStartDateCompared.Value.ToString("yyyy-MM-dd") + "~" + REndDateCompared.Value.ToString("yyyy-MM-dd") : "--";
            VRClick = hasSelect ? RClick.ToString() : "--";
            VRCost = hasSelect ? RCost.ToString("0.00") : "--";
            VRImpression = hasSelect ? RImpression.ToString() : "--";
            VRCtr = hasSelect ? (RCtr / MyTools.CtrMultiples * 100).ToString("0.00") + "%" : "--";
            VRCpc = hasSelect ? RCpc.ToString("0.00") : "--";
            VRClickCompared = hasCompared ? RClickCompared.ToString() : "--";
            VRCostCompared = hasCompared ? RCostCompared.ToString("0.00") : "--";
            VRImpressionCompared = hasCompared ? RImpressionCompared.ToString() : "--";
            VRCtrCompared = hasCompared ? (RCtrCompared / MyTools.CtrMultiples * 100).ToString("0.00") + "%" : "--";
            VRCpcCompared = hasCompared ? RCpcCompared.ToString("0.00") : "--";
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// 复制: takes every value of aSource but the selection.
        /// </summary>
        public void Copy(AccountItemViewModel aSource)
        {
            if (aSource == null || ReferenceEquals(aSource, this))
            {
                return;
            }
            Common = aSource.Common;
            AccountID = aSource.AccountID;
            AccountName = aSource.AccountName;
            CompanyName = aSource.CompanyName;
            AgentName = aSource.AgentName;
            Balance = aSource.Balance;
            Budget = aSource.Budget;
            Quota = aSource.Quota;
            Status = aSource.Status;
            Remark = aSource.Remark;
            RStartDate = aSource.RStartDate;
            REndDate = aSource.REndDate;
            RStartDateCompared = aSource.RStartDateCompared;
            REndDateCompared = aSource.REndDateCompared;
            RClick = aSource.RClick;
            RCost = aSource.RCost;
            RImpression = aSource.RImpression;
            RCtr = aSource.RCtr;
            RCpc = aSource.RCpc;
            RClickCompared = aSource.RClickCompared;
            RCostCompared = aSource.RCostCompared;
            RImpressionCompared = aSource.RImpressionCompared;
            RCtrCompared = aSource.RCtrCompared;
            RCpcCompared = aSource.RCpcCompared;
            SetViewValue();
        }

        private void OnPropertyChanged(string aName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(aName));
            }
        }
    }
}
