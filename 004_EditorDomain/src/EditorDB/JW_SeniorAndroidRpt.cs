using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_SeniorAndroidRpt 表（报告数据）：列见 TableColumn.CSeniorAndroidRpt
    /// </summary>
    public class JW_SeniorAndroidRpt : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_SeniorAndroidRpt";

        private long _ID;
        public virtual long ID
        {
            get { return _ID; }
            set
            {
                _ID = value;
                NotifyPropertyChanged("ID");
            }
        }

        private long _Click;
        public virtual long Click
        {
            get { return _Click; }
            set
            {
                _Click = value;
                NotifyPropertyChanged("Click");
            }
        }

        private double _Cost;
        public virtual double Cost
        {
            get { return _Cost; }
            set
            {
                _Cost = value;
                NotifyPropertyChanged("Cost");
            }
        }

        private long _Impression;
        public virtual long Impression
        {
            get { return _Impression; }
            set
            {
                _Impression = value;
                NotifyPropertyChanged("Impression");
            }
        }

        private double _Cpc;
        public virtual double Cpc
        {
            get { return _Cpc; }
            set
            {
                _Cpc = value;
                NotifyPropertyChanged("Cpc");
            }
        }

        private double _Ctr;
        public virtual double Ctr
        {
            get { return _Ctr; }
            set
            {
                _Ctr = value;
                NotifyPropertyChanged("Ctr");
            }
        }

        private DateTime _ReportDate;
        public virtual DateTime ReportDate
        {
            get { return _ReportDate; }
            set
            {
                _ReportDate = value;
                NotifyPropertyChanged("ReportDate");
            }
        }

        private DateTime _LastUpdateTime;
        public virtual DateTime LastUpdateTime
        {
            get { return _LastUpdateTime; }
            set
            {
                _LastUpdateTime = value;
                NotifyPropertyChanged("LastUpdateTime");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public virtual void Copy(JW_SeniorAndroidRpt aSource)
        {
            if (aSource == null)
                return;

            ID = aSource.ID;
            Click = aSource.Click;
            Cost = aSource.Cost;
            Impression = aSource.Impression;
            Cpc = aSource.Cpc;
            Ctr = aSource.Ctr;
            ReportDate = aSource.ReportDate;
            LastUpdateTime = aSource.LastUpdateTime;
        }

        public virtual void SqlSetID(object value)
        {
            _ID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetClick(object value)
        {
            _Click = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetCost(object value)
        {
            _Cost = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetImpression(object value)
        {
            _Impression = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetCpc(object value)
        {
            _Cpc = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetCtr(object value)
        {
            _Ctr = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetReportDate(object value)
        {
            _ReportDate = (DateTime)Convert.ToDateTime(value);
        }

        public virtual void SqlSetLastUpdateTime(object value)
        {
            _LastUpdateTime = (DateTime)Convert.ToDateTime(value);
        }

        public virtual Int64 SqlGetID()
        {
            return _ID;
        }

        public virtual Int64 SqlGetClick()
        {
            return _Click;
        }

        public virtual Double SqlGetCost()
        {
            return _Cost;
        }

        public virtual Int64 SqlGetImpression()
        {
            return _Impression;
        }

        public virtual Double SqlGetCpc()
        {
            return _Cpc;
        }

        public virtual Double SqlGetCtr()
        {
            return _Ctr;
        }

        public virtual DateTime SqlGetReportDate()
        {
            return _ReportDate;
        }

        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _LastUpdateTime;
        }
    }
}
