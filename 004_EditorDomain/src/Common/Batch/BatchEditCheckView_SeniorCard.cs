/*
 * Holds one row of editable values, an Int64 key and fifteen strings, as an object that reports
 * each assignment through INotifyPropertyChanged. Each public property wraps a private backing
 * field. Its setter writes the field first and then calls NotifyPropertyChanged with the
 * property's own name, so a handler reading the property already sees the new value. The Pro*
 * properties form two numbered groups of title, description, price and URL with the same shape. No
 * setter compares the old and new values, so assigning the same value again still raises the
 * event.
 */
using System;

namespace Editor.Domain.Common.Batch
{
    public class BatchEditCheckView_SeniorCard : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// 开关设置中定义的唯一值
        /// </summary>
        private Int64 intLine;
        /// <summary>
        /// Starts at 0 until set, since an Int64 field has no initializer here, unlike the string
        /// fields below.
        /// </summary>
        public Int64 Line
        {
            get { return intLine; }
            // Raises PropertyChanged for "Line" on every assignment, including one that repeats
            // the current value.
            set { intLine = value; NotifyPropertyChanged(nameof(Line)); }
        }

        /// <summary>
        /// 订单编号
        /// </summary>
        private string strPlanName = "";
        /// <summary>
        /// Backing fields start as empty strings rather than null, so a new row reads as blank
        /// text. A setter can still store null, and the getter returns it unchanged.
        /// </summary>
        public string PlanName
        {
            get { return strPlanName; }
            set { strPlanName = value; NotifyPropertyChanged(nameof(PlanName)); }
        }
        /// <summary>
        /// 任务组
        /// </summary>
        private string strGroupName = "";
        public string GroupName
        {
            get { return strGroupName; }
            set { strGroupName = value; NotifyPropertyChanged(nameof(GroupName)); }
        }
        /// <summary>
        /// 大标题
        /// </summary>
        private string strTitle = "";
        public string Title
        {
            get { return strTitle; }
            set { strTitle = value; NotifyPropertyChanged(nameof(Title)); }
        }
        /// <summary>
        /// 描述
        /// </summary>
        private string strDesc = "";
        public string Desc
        {
            get { return strDesc; }
            set { strDesc = value; NotifyPropertyChanged(nameof(Desc)); }
        }
        /// <summary>
        /// 立即访问链接
        /// </summary>
        private string strVisitUrl = "";
        public string VisitUrl
        {
            get { return strVisitUrl; }
            set { strVisitUrl = value; NotifyPropertyChanged(nameof(VisitUrl)); }
        }
        /// <summary>
        /// 展示链接
        /// </summary>
        private string strShowUrl = "";
        public string ShowUrl
        {
            get { return strShowUrl; }
            set { strShowUrl = value; NotifyPropertyChanged(nameof(ShowUrl)); }
        }
        /// <summary>
        /// 投放暂停
        /// </summary>
        private string strPause = "";
        public string Pause
        {
            get { return strPause; }
            set { strPause = value; NotifyPropertyChanged(nameof(Pause)); }
        }
        /// <summary>
        /// 实时标题1
        /// </summary>
        private string strProTitle1 = "";
        /// <summary>
        /// ProTitle1 to ProUrl1 and ProTitle2 to ProUrl2 are two parallel groups of four properties
        /// each. Each property is stored and notified on its own, and nothing here links one group
        /// to the other.
        /// </summary>
        public string ProTitle1
        {
            get { return strProTitle1; }
            set { strProTitle1 = value; NotifyPropertyChanged(nameof(ProTitle1)); }
        }
        /// <summary>
        /// 实时描述1
        /// </summary>
        private string strProDesc1 = "";
        public string ProDesc1
        {
            get { return strProDesc1; }
            set { strProDesc1 = value; NotifyPropertyChanged(nameof(ProDesc1)); }
        }
        /// <summary>
        /// 实时价格1
        /// </summary>
        private string strProPrice1 = "";
        public string ProPrice1
        {
            get { return strProPrice1; }
            set { strProPrice1 = value; NotifyPropertyChanged(nameof(ProPrice1)); }
        }
        /// <summary>
        /// 链接1
        /// </summary>
        private string strProUrl1 = "";
        public string ProUrl1
        {
            get { return strProUrl1; }
            set { strProUrl1 = value; NotifyPropertyChanged(nameof(ProUrl1)); }
        }
        /// <summary>
        /// 实时标题2
        /// </summary>
        private string strProTitle2 = "";
        public string ProTitle2
        {
            get { return strProTitle2; }
            set { strProTitle2 = value; NotifyPropertyChanged(nameof(ProTitle2)); }
        }
        /// <summary>
        /// 实时描述2
        /// </summary>
        private string strProDesc2 = "";
        public string ProDesc2
        {
            get { return strProDesc2; }
            set { strProDesc2 = value; NotifyPropertyChanged(nameof(ProDesc2)); }
        }
        /// <summary>
        /// 实时价格2
        /// </summary>
        private string strProPrice2 = "";
        public string ProPrice2
        {
            get { return strProPrice2; }
            set { strProPrice2 = value; NotifyPropertyChanged(nameof(ProPrice2)); }
        }
        /// <summary>
        /// 链接2
        /// </summary>
        private string strProUrl2 = "";
        public string ProUrl2
        {
            get { return strProUrl2; }
            set { strProUrl2 = value; NotifyPropertyChanged(nameof(ProUrl2)); }
        }

        /// <summary>
        /// Stays null until the first handler is attached, which is why NotifyPropertyChanged
        /// checks it before invoking.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public, so callers can raise a notification for any name, even one that matches no
        /// property. The argument becomes PropertyChangedEventArgs.PropertyName as given.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event is null, and the call returns without doing anything
            // instead of throwing.
            if (PropertyChanged != null)
            {
                // Passes this row as the sender, so one handler attached to many rows can tell
                // which row changed.
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
}
