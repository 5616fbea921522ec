/*
 * Holds one row of editable values, an Int64 key and twelve strings, as an object that reports
 * each assignment through INotifyPropertyChanged. Setters write the private field and then raise
 * PropertyChanged with the property's name taken from nameof, so renaming a property keeps its
 * notification in step. It follows the same pattern as the SeniorCard row. It has a single Price
 * and ProUrl, no Desc, and Attribute/Text pairs numbered 2 and 3 only.
 */
using System;

namespace Editor.Domain.Common.Batch
{
    public class BatchEditCheckView_SeniorHolography : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// 开关设置中定义的唯一值
        /// </summary>
        private Int64 intLine;
        /// <summary>
        /// Defaults to 0. Like every other setter here, it notifies even when the value does not
        /// change.
        /// </summary>
        public Int64 Line
        {
            get { return intLine; }
            set { intLine = value; NotifyPropertyChanged(nameof(Line)); }
        }

        /// <summary>
        /// 订单编号
        /// </summary>
        private string strPlanName = "";
        /// <summary>
        /// Strings default to empty, so an unset field reads as "" rather than null, though a
        /// setter may still store null.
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
        /// 实时价格
        /// </summary>
        private string strPrice = "";
        public string Price
        {
            get { return strPrice; }
            set { strPrice = value; NotifyPropertyChanged(nameof(Price)); }
        }
        /// <summary>
        /// 属性2
        /// </summary>
        private string strAttribute2 = "";
        /// <summary>
        /// Attribute2/Text2 and Attribute3/Text3 are two independent pairs, and this class has no
        /// Attribute1 or Text1.
        /// </summary>
        public string Attribute2
        {
            get { return strAttribute2; }
            set { strAttribute2 = value; NotifyPropertyChanged(nameof(Attribute2)); }
        }
        /// <summary>
        /// 文字2
        /// </summary>
        private string strText2 = "";
        public string Text2
        {
            get { return strText2; }
            set { strText2 = value; NotifyPropertyChanged(nameof(Text2)); }
        }
        /// <summary>
        /// 属性3
        /// </summary>
        private string strAttribute3 = "";
        public string Attribute3
        {
            get { return strAttribute3; }
            set { strAttribute3 = value; NotifyPropertyChanged(nameof(Attribute3)); }
        }
        /// <summary>
        /// 文字3
        /// </summary>
        private string strText3 = "";
        public string Text3
        {
            get { return strText3; }
            set { strText3 = value; NotifyPropertyChanged(nameof(Text3)); }
        }
        /// <summary>
        /// 跳转链接
        /// </summary>
        private string strProUrl = "";
        public string ProUrl
        {
            get { return strProUrl; }
            set { strProUrl = value; NotifyPropertyChanged(nameof(ProUrl)); }
        }

        /// <summary>
        /// Null until a handler is attached. NotifyPropertyChanged guards against that case.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Can also be called from outside to announce a property again. The name given is not
        /// checked against the class's properties.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers, nothing is raised and no exception is thrown.
            if (PropertyChanged != null)
            {
                // The sender is this row, letting a shared handler identify which row's property
                // changed.
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
}
