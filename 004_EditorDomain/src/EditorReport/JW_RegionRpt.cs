using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorReport
{
    /// <summary>
    /// JW_RegionRpt 表（报告库）：列见 TableColumn.CRegionRpt
    /// </summary>
    public class JW_RegionRpt : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_RegionRpt";

        private long _RegionID;
        public virtual long RegionID
        {
            get { return _RegionID; }
            set
            {
                _RegionID = value;
                NotifyPropertyChanged("RegionID");
            }
        }

        private string _GroupName;
        public virtual string GroupName
        {
            get { return _GroupName; }
            set
            {
                _GroupName = value;
                NotifyPropertyChanged("GroupName");
            }
        }

        private long _GroupID;
        public virtual long GroupID
        {
            get { return _GroupID; }
            set
            {
                _GroupID = value;
                NotifyPropertyChanged("GroupID");
            }
        }

        private string _PlanName;
        public virtual string PlanName
        {
            get { return _PlanName; }
            set
            {
                _PlanName = value;
                NotifyPropertyChanged("PlanName");
            }
        }

        private long _PlanID;
        public virtual long PlanID
        {
            get { return _PlanID; }
            set
            {
                _PlanID = value;
                NotifyPropertyChanged("PlanID");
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

        private EDeviceType _DeviceType;
        public virtual EDeviceType DeviceType
        {
            get { return _DeviceType; }
            set
            {
                _DeviceType = value;
                NotifyPropertyChanged("DeviceType");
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

        public virtual void Copy(JW_RegionRpt aSource)
        {
            if (aSource == null)
                return;

            RegionID = aSource.RegionID;
            GroupName = aSource.GroupName;
            GroupID = aSource.GroupID;
            PlanName = aSource.PlanName;
            PlanID = aSource.PlanID;
            Click = aSource.Click;
            Cost = aSource.Cost;
            Impression = aSource.Impression;
            Cpc = aSource.Cpc;
            Ctr = aSource.Ctr;
            ReportDate = aSource.ReportDate;
            DeviceType = aSource.DeviceType;
            LastUpdateTime = aSource.LastUpdateTime;
        }

        public virtual void SqlSetRegionID(object value)
        {
            _RegionID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetGroupName(object value)
        {
            _GroupName = (String)Convert.ToString(value);
        }

        public virtual void SqlSetGroupID(object value)
        {
            _GroupID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetPlanName(object value)
        {
            _PlanName = (String)Convert.ToString(value);
        }

        public virtual void SqlSetPlanID(object value)
        {
            _PlanID = (Int64)Convert.ToInt64(value);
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

        public virtual void SqlSetDeviceType(object value)
        {
            _DeviceType = (EDeviceType)Convert.ToInt32(value);
        }

        public virtual void SqlSetLastUpdateTime(object value)
        {
            _LastUpdateTime = (DateTime)Convert.ToDateTime(value);
        }

        public virtual Int64 SqlGetRegionID()
        {
            return _RegionID;
        }

        public virtual String SqlGetGroupName()
        {
            return _GroupName;
        }

        public virtual Int64 SqlGetGroupID()
        {
            return _GroupID;
        }

        public virtual String SqlGetPlanName()
        {
            return _PlanName;
        }

        public virtual Int64 SqlGetPlanID()
        {
            return _PlanID;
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

        public virtual Int16 SqlGetDeviceType()
        {
            return (Int16)_DeviceType;
        }

        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _LastUpdateTime;
        }
    }
}
