/*
 * Holds one row of app promotion report figures (clicks, cost, impressions, cost per click, click
 * rate, report date, device type and update time) and raises PropertyChanged when a public
 * property setter runs. Each field can be written two ways: the public properties, which notify,
 * or the SqlSet methods, which convert a raw database value and write the backing field directly
 * with no notification. The SqlGet methods read the fields back, with DeviceType returned as its
 * Int16 number. Copy assigns every field through the properties, so each copied field raises its
 * own notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 手机APP推广详情数据对象
    /// </summary>
    public class JW_PhoneRpt : INotifyPropertyChanged
    {
        /// <summary>
        /// 属性变化通知事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 属性变化通知函数
        /// </summary>
        /// <param name="info">属性名</param>
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event field is null, so this check keeps the call below from
            // throwing NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// 数据表名称
        /// </summary>
        public static readonly string TableName = "JW_PhoneRpt";

        /// <summary>
        /// 主键字段名列表
        /// </summary>
        public static readonly List<string> Primarykey = new List<String> { "ID", "ReportDate", "DeviceType" };

        /// <summary>
        /// 拷贝数据（以对象为参数）
        /// </summary>
        /// <param name="aSource">源对象</param>
        public virtual void Copy(JW_PhoneRpt aSource)
        {
            // A null source leaves the object unchanged instead of throwing.
            if (aSource == null) return;
            // Each assignment goes through a property setter, so one Copy raises nine
            // PropertyChanged events, one per field, even when the values are already equal.
            ID = aSource.ID;
            Click = aSource.Click;
            Cost = aSource.Cost;
            Impression = aSource.Impression;
            Cpc = aSource.Cpc;
            Ctr = aSource.Ctr;
            ReportDate = aSource.ReportDate;
            DeviceType = aSource.DeviceType;
            LastUpdateTime = aSource.LastUpdateTime;
        }

        /// <summary>
        /// 从SQLTable设置当前对象的 编号（自动生成） 字段
        /// </summary>
        public virtual void SqlSetID(object value)
        {
            // Writes the backing field directly and bypasses the ID setter, so loading from a row
            // raises no PropertyChanged. Convert.ToInt64 accepts any IConvertible input, such as
            // an Int32 or decimal column, and a null reference yields 0.
            _ID = Convert.ToInt64(value);
        }

        /// <summary>
        /// 从SQLTable设置当前对象的 点击量（次） 字段
        /// </summary>
        public virtual void SqlSetClick(object value)
        {
            _Click = Convert.ToInt64(value);
        }

        /// <summary>
        /// 从SQLTable设置当前对象的 消费（元） 字段
        /// </summary>
        public virtual void SqlSetCost(object value)
        {
            _Cost = Convert.ToDouble(value);
        }

        /// <summary>
        /// 从SQLTable设置当前对象的 展现量（次） 字段
        /// </summary>
        public virtual void SqlSetImpression(object value)
        {
            _Impression = Convert.ToInt64(value);
        }

        /// <summary>
        /// 从SQLTable设置当前对象的 平均点击价格（元） 字段
        /// </summary>
        public virtual void SqlSetCpc(object value)
        {
            _Cpc = Convert.ToDouble(value);
        }

        /// <summary>
        /// 从SQLTable设置当前对象的 点击率（%） 字段
        /// </summary>
        public virtual void SqlSetCtr(object value)
        {
            _Ctr = Convert.ToDouble(value);
        }

        /// <summary>
        /// 从SQLTable设置当前对象的 报表日期 字段
        /// </summary>
        public virtual void SqlSetReportDate(object value)
        {
            // Convert.ToDateTime returns DateTime.MinValue for a null reference and parses string
            // input with the current culture.
            _ReportDate = Convert.ToDateTime(value);
        }

        /// <summary>
        /// 从SQLTable设置当前对象的 平台 字段
        /// </summary>
        public virtual void SqlSetDeviceType(object value)
        {
            // Unlike the other SqlSet methods this is a direct unboxing cast, so the value must be
            // a boxed Int16 exactly; a boxed Int32 or byte throws InvalidCastException and null
            // throws NullReferenceException.
            _DeviceType = (EDeviceType)(Int16)value;
        }

        /// <summary>
        /// 从SQLTable设置当前对象的 更新时间 字段
        /// </summary>
        public virtual void SqlSetLastUpdateTime(object value)
        {
            _LastUpdateTime = Convert.ToDateTime(value);
        }

        /// <summary>
        /// 获取当前对象的 编号（自动生成） 字段
        /// </summary>
        public virtual Int64 SqlGetID()
        {
            // The SqlGet methods only read the backing fields and have no side effects.
            return _ID;
        }

        /// <summary>
        /// 获取当前对象的 点击量（次） 字段
        /// </summary>
        public virtual Int64 SqlGetClick()
        {
            return _Click;
        }

        /// <summary>
        /// 获取当前对象的 消费（元） 字段
        /// </summary>
        public virtual Double SqlGetCost()
        {
            return _Cost;
        }

        /// <summary>
        /// 获取当前对象的 展现量（次） 字段
        /// </summary>
        public virtual Int64 SqlGetImpression()
        {
            return _Impression;
        }

        /// <summary>
        /// 获取当前对象的 平均点击价格（元） 字段
        /// </summary>
        public virtual Double SqlGetCpc()
        {
            return _Cpc;
        }

        /// <summary>
        /// 获取当前对象的 点击率（%） 字段
        /// </summary>
        public virtual Double SqlGetCtr()
        {
            return _Ctr;
        }

        /// <summary>
        /// 获取当前对象的 报表日期 字段
        /// </summary>
        public virtual DateTime SqlGetReportDate()
        {
            return _ReportDate;
        }

        /// <summary>
        /// 获取当前对象的 平台 字段
        /// </summary>
        public virtual Int16 SqlGetDeviceType()
        {
            // Returns the enum's underlying number, the inverse of SqlSetDeviceType, so a value
            // passed from one to the other comes back unchanged.
            return (Int16)_DeviceType;
        }

        /// <summary>
        /// 获取当前对象的 更新时间 字段
        /// </summary>
        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _LastUpdateTime;
        }

        /// <summary>
        /// Backing fields are shared by the properties and the SqlSet and SqlGet methods; only
        /// writes through the properties are announced.
        /// </summary>
        Int64 _ID;

        /// <summary>
        /// 编号（自动生成）
        /// </summary>
        public virtual Int64 ID
        {
            get { return _ID; }
            set
            {
                // The setter notifies unconditionally, even when the new value equals the old one.
                _ID = value;
                NotifyPropertyChanged("ID");
            }
        }

        Int64 _Click;

        /// <summary>
        /// 点击量（次）
        /// </summary>
        public virtual Int64 Click
        {
            get { return _Click; }
            set
            {
                _Click = value;
                NotifyPropertyChanged("Click");
            }
        }

        Double _Cost;

        /// <summary>
        /// 消费（元）
        /// </summary>
        public virtual Double Cost
        {
            get { return _Cost; }
            set
            {
                _Cost = value;
                NotifyPropertyChanged("Cost");
            }
        }

        Int64 _Impression;

        /// <summary>
        /// 展现量（次）
        /// </summary>
        public virtual Int64 Impression
        {
            get { return _Impression; }
            set
            {
                _Impression = value;
                NotifyPropertyChanged("Impression");
            }
        }

        /// <summary>
        /// Cpc and Ctr are stored as given; nothing here derives them from Click, Impression or
        /// Cost, so a caller that changes those must set these too.
        /// </summary>
        Double _Cpc;

        /// <summary>
        /// 平均点击价格（元）
        /// </summary>
        public virtual Double Cpc
        {
            get { return _Cpc; }
            set
            {
                _Cpc = value;
                NotifyPropertyChanged("Cpc");
            }
        }

        Double _Ctr;

        /// <summary>
        /// 点击率（%）
        /// </summary>
        public virtual Double Ctr
        {
            get { return _Ctr; }
            set
            {
                _Ctr = value;
                NotifyPropertyChanged("Ctr");
            }
        }

        /// <summary>
        /// Defaults to the local time of construction, time of day included, rather than
        /// DateTime.MinValue, so an object whose date is never set still carries a plausible date.
        /// </summary>
        DateTime _ReportDate = DateTime.Now;

        /// <summary>
        /// 报表日期
        /// </summary>
        public virtual DateTime ReportDate
        {
            get { return _ReportDate; }
            set
            {
                _ReportDate = value;
                NotifyPropertyChanged("ReportDate");
            }
        }

        /// <summary>
        /// Holds the enum's zero value until a setter, Copy or SqlSetDeviceType assigns it.
        /// </summary>
        EDeviceType _DeviceType;

        /// <summary>
        /// 平台
        /// </summary>
        public virtual EDeviceType DeviceType
        {
            get { return _DeviceType; }
            set
            {
                _DeviceType = value;
                NotifyPropertyChanged("DeviceType");
            }
        }

        /// <summary>
        /// Also starts at the construction time; Copy and SqlSetLastUpdateTime overwrite it, and
        /// nothing here refreshes it when other fields change.
        /// </summary>
        DateTime _LastUpdateTime = DateTime.Now;

        /// <summary>
        /// 更新时间
        /// </summary>
        public virtual DateTime LastUpdateTime
        {
            get { return _LastUpdateTime; }
            set
            {
                _LastUpdateTime = value;
                NotifyPropertyChanged("LastUpdateTime");
            }
        }
    }
}
