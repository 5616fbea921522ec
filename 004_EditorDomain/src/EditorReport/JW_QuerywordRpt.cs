using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorReport
{
    /// <summary>
    /// JW_QuerywordRpt 表（报告库）：列见 TableColumn.CQuerywordRpt
    /// </summary>
    public class JW_QuerywordRpt : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_QuerywordRpt";

        private string _Queryword;
        public virtual string Queryword
        {
            get { return _Queryword; }
            set
            {
                _Queryword = value;
                NotifyPropertyChanged("Queryword");
            }
        }

        private string _Keyword;
        public virtual string Keyword
        {
            get { return _Keyword; }
            set
            {
                _Keyword = value;
                NotifyPropertyChanged("Keyword");
            }
        }

        private string _TriggerType;
        public virtual string TriggerType
        {
            get { return _TriggerType; }
            set
            {
                _TriggerType = value;
                NotifyPropertyChanged("TriggerType");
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

        private long _IdeaID;
        public virtual long IdeaID
        {
            get { return _IdeaID; }
            set
            {
                _IdeaID = value;
                NotifyPropertyChanged("IdeaID");
            }
        }

        private string _IdeaTitle;
        public virtual string IdeaTitle
        {
            get { return _IdeaTitle; }
            set
            {
                _IdeaTitle = value;
                NotifyPropertyChanged("IdeaTitle");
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

        public virtual void Copy(JW_QuerywordRpt aSource)
        {
            if (aSource == null)
                return;

            Queryword = aSource.Queryword;
            Keyword = aSource.Keyword;
            TriggerType = aSource.TriggerType;
            PlanID = aSource.PlanID;
            PlanName = aSource.PlanName;
            GroupID = aSource.GroupID;
            GroupName = aSource.GroupName;
            IdeaID = aSource.IdeaID;
            IdeaTitle = aSource.IdeaTitle;
            Click = aSource.Click;
            Cost = aSource.Cost;
            Impression = aSource.Impression;
            Cpc = aSource.Cpc;
            Ctr = aSource.Ctr;
            ReportDate = aSource.ReportDate;
            DeviceType = aSource.DeviceType;
            LastUpdateTime = aSource.LastUpdateTime;
        }

        public virtual void SqlSetQueryword(object value)
        {
            _Queryword = (String)Convert.ToString(value);
        }

        public virtual void SqlSetKeyword(object value)
        {
            _Keyword = (String)Convert.ToString(value);
        }

        public virtual void SqlSetTriggerType(object value)
        {
            _TriggerType = (String)Convert.ToString(value);
        }

        public virtual void SqlSetPlanID(object value)
        {
            _PlanID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetPlanName(object value)
        {
            _PlanName = (String)Convert.ToString(value);
        }

        public virtual void SqlSetGroupID(object value)
        {
            _GroupID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetGroupName(object value)
        {
            _GroupName = (String)Convert.ToString(value);
        }

        public virtual void SqlSetIdeaID(object value)
        {
            _IdeaID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetIdeaTitle(object value)
        {
            _IdeaTitle = (String)Convert.ToString(value);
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

        public virtual String SqlGetQueryword()
        {
            return _Queryword;
        }

        public virtual String SqlGetKeyword()
        {
            return _Keyword;
        }

        public virtual String SqlGetTriggerType()
        {
            return _TriggerType;
        }

        public virtual Int64 SqlGetPlanID()
        {
            return _PlanID;
        }

        public virtual String SqlGetPlanName()
        {
            return _PlanName;
        }

        public virtual Int64 SqlGetGroupID()
        {
            return _GroupID;
        }

        public virtual String SqlGetGroupName()
        {
            return _GroupName;
        }

        public virtual Int64 SqlGetIdeaID()
        {
            return _IdeaID;
        }

        public virtual String SqlGetIdeaTitle()
        {
            return _IdeaTitle;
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
