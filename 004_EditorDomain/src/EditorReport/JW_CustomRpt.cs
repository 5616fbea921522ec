using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorReport
{
    /// <summary>
    /// JW_CustomRpt 表（报告库）：列见 TableColumn.CCustomRpt
    /// </summary>
    public class JW_CustomRpt : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_CustomRpt";

        private long _KeywordID;
        public virtual long KeywordID
        {
            get { return _KeywordID; }
            set
            {
                _KeywordID = value;
                NotifyPropertyChanged("KeywordID");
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

        private string _QueryWord;
        public virtual string QueryWord
        {
            get { return _QueryWord; }
            set
            {
                _QueryWord = value;
                NotifyPropertyChanged("QueryWord");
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

        private long _UsefulConversation;
        public virtual long UsefulConversation
        {
            get { return _UsefulConversation; }
            set
            {
                _UsefulConversation = value;
                NotifyPropertyChanged("UsefulConversation");
            }
        }

        private long _SumConversation;
        public virtual long SumConversation
        {
            get { return _SumConversation; }
            set
            {
                _SumConversation = value;
                NotifyPropertyChanged("SumConversation");
            }
        }

        private long _UsefulCustomer;
        public virtual long UsefulCustomer
        {
            get { return _UsefulCustomer; }
            set
            {
                _UsefulCustomer = value;
                NotifyPropertyChanged("UsefulCustomer");
            }
        }

        private long _SumCustomer;
        public virtual long SumCustomer
        {
            get { return _SumCustomer; }
            set
            {
                _SumCustomer = value;
                NotifyPropertyChanged("SumCustomer");
            }
        }

        private long _Message;
        public virtual long Message
        {
            get { return _Message; }
            set
            {
                _Message = value;
                NotifyPropertyChanged("Message");
            }
        }

        private long _SumMessage;
        public virtual long SumMessage
        {
            get { return _SumMessage; }
            set
            {
                _SumMessage = value;
                NotifyPropertyChanged("SumMessage");
            }
        }

        private double _Reserved1;
        public virtual double Reserved1
        {
            get { return _Reserved1; }
            set
            {
                _Reserved1 = value;
                NotifyPropertyChanged("Reserved1");
            }
        }

        private double _Reserved2;
        public virtual double Reserved2
        {
            get { return _Reserved2; }
            set
            {
                _Reserved2 = value;
                NotifyPropertyChanged("Reserved2");
            }
        }

        private double _Reserved3;
        public virtual double Reserved3
        {
            get { return _Reserved3; }
            set
            {
                _Reserved3 = value;
                NotifyPropertyChanged("Reserved3");
            }
        }

        private double _Reserved4;
        public virtual double Reserved4
        {
            get { return _Reserved4; }
            set
            {
                _Reserved4 = value;
                NotifyPropertyChanged("Reserved4");
            }
        }

        private double _Reserved5;
        public virtual double Reserved5
        {
            get { return _Reserved5; }
            set
            {
                _Reserved5 = value;
                NotifyPropertyChanged("Reserved5");
            }
        }

        private double _Reserved6;
        public virtual double Reserved6
        {
            get { return _Reserved6; }
            set
            {
                _Reserved6 = value;
                NotifyPropertyChanged("Reserved6");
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

        public virtual void Copy(JW_CustomRpt aSource)
        {
            if (aSource == null)
                return;

            KeywordID = aSource.KeywordID;
            PlanID = aSource.PlanID;
            GroupID = aSource.GroupID;
            IdeaID = aSource.IdeaID;
            QueryWord = aSource.QueryWord;
            ReportDate = aSource.ReportDate;
            DeviceType = aSource.DeviceType;
            UsefulConversation = aSource.UsefulConversation;
            SumConversation = aSource.SumConversation;
            UsefulCustomer = aSource.UsefulCustomer;
            SumCustomer = aSource.SumCustomer;
            Message = aSource.Message;
            SumMessage = aSource.SumMessage;
            Reserved1 = aSource.Reserved1;
            Reserved2 = aSource.Reserved2;
            Reserved3 = aSource.Reserved3;
            Reserved4 = aSource.Reserved4;
            Reserved5 = aSource.Reserved5;
            Reserved6 = aSource.Reserved6;
            LastUpdateTime = aSource.LastUpdateTime;
        }

        public virtual void SqlSetKeywordID(object value)
        {
            _KeywordID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetPlanID(object value)
        {
            _PlanID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetGroupID(object value)
        {
            _GroupID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetIdeaID(object value)
        {
            _IdeaID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetQueryWord(object value)
        {
            _QueryWord = (String)Convert.ToString(value);
        }

        public virtual void SqlSetReportDate(object value)
        {
            _ReportDate = (DateTime)Convert.ToDateTime(value);
        }

        public virtual void SqlSetDeviceType(object value)
        {
            _DeviceType = (EDeviceType)Convert.ToInt32(value);
        }

        public virtual void SqlSetUsefulConversation(object value)
        {
            _UsefulConversation = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetSumConversation(object value)
        {
            _SumConversation = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetUsefulCustomer(object value)
        {
            _UsefulCustomer = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetSumCustomer(object value)
        {
            _SumCustomer = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetMessage(object value)
        {
            _Message = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetSumMessage(object value)
        {
            _SumMessage = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetReserved1(object value)
        {
            _Reserved1 = Convert.ToDouble(value);
        }

        public virtual void SqlSetReserved2(object value)
        {
            _Reserved2 = Convert.ToDouble(value);
        }

        public virtual void SqlSetReserved3(object value)
        {
            _Reserved3 = Convert.ToDouble(value);
        }

        public virtual void SqlSetReserved4(object value)
        {
            _Reserved4 = Convert.ToDouble(value);
        }

        public virtual void SqlSetReserved5(object value)
        {
            _Reserved5 = Convert.ToDouble(value);
        }

        public virtual void SqlSetReserved6(object value)
        {
            _Reserved6 = Convert.ToDouble(value);
        }

        public virtual void SqlSetLastUpdateTime(object value)
        {
            _LastUpdateTime = (DateTime)Convert.ToDateTime(value);
        }

        public virtual Int64 SqlGetKeywordID()
        {
            return _KeywordID;
        }

        public virtual Int64 SqlGetPlanID()
        {
            return _PlanID;
        }

        public virtual Int64 SqlGetGroupID()
        {
            return _GroupID;
        }

        public virtual Int64 SqlGetIdeaID()
        {
            return _IdeaID;
        }

        public virtual String SqlGetQueryWord()
        {
            return _QueryWord;
        }

        public virtual DateTime SqlGetReportDate()
        {
            return _ReportDate;
        }

        public virtual Int16 SqlGetDeviceType()
        {
            return (Int16)_DeviceType;
        }

        public virtual Int64 SqlGetUsefulConversation()
        {
            return _UsefulConversation;
        }

        public virtual Int64 SqlGetSumConversation()
        {
            return _SumConversation;
        }

        public virtual Int64 SqlGetUsefulCustomer()
        {
            return _UsefulCustomer;
        }

        public virtual Int64 SqlGetSumCustomer()
        {
            return _SumCustomer;
        }

        public virtual Int64 SqlGetMessage()
        {
            return _Message;
        }

        public virtual Int64 SqlGetSumMessage()
        {
            return _SumMessage;
        }

        public virtual Double SqlGetReserved1()
        {
            return _Reserved1;
        }

        public virtual Double SqlGetReserved2()
        {
            return _Reserved2;
        }

        public virtual Double SqlGetReserved3()
        {
            return _Reserved3;
        }

        public virtual Double SqlGetReserved4()
        {
            return _Reserved4;
        }

        public virtual Double SqlGetReserved5()
        {
            return _Reserved5;
        }

        public virtual Double SqlGetReserved6()
        {
            return _Reserved6;
        }

        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _LastUpdateTime;
        }
    }
}
