using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_TrackingRpt 表（报告数据）：列见 TableColumn.CTrackingRpt
    /// </summary>
    public class JW_TrackingRpt : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_TrackingRpt";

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

        private long _Clickwx;
        public virtual long Clickwx
        {
            get { return _Clickwx; }
            set
            {
                _Clickwx = value;
                NotifyPropertyChanged("Clickwx");
            }
        }

        private long _Clickbtnwx;
        public virtual long Clickbtnwx
        {
            get { return _Clickbtnwx; }
            set
            {
                _Clickbtnwx = value;
                NotifyPropertyChanged("Clickbtnwx");
            }
        }

        private long _Copywx;
        public virtual long Copywx
        {
            get { return _Copywx; }
            set
            {
                _Copywx = value;
                NotifyPropertyChanged("Copywx");
            }
        }

        private long _Openwx;
        public virtual long Openwx
        {
            get { return _Openwx; }
            set
            {
                _Openwx = value;
                NotifyPropertyChanged("Openwx");
            }
        }

        private long _Scanwx;
        public virtual long Scanwx
        {
            get { return _Scanwx; }
            set
            {
                _Scanwx = value;
                NotifyPropertyChanged("Scanwx");
            }
        }

        private long _Submit;
        public virtual long Submit
        {
            get { return _Submit; }
            set
            {
                _Submit = value;
                NotifyPropertyChanged("Submit");
            }
        }

        private long _Phone;
        public virtual long Phone
        {
            get { return _Phone; }
            set
            {
                _Phone = value;
                NotifyPropertyChanged("Phone");
            }
        }

        private long _Download;
        public virtual long Download
        {
            get { return _Download; }
            set
            {
                _Download = value;
                NotifyPropertyChanged("Download");
            }
        }

        private long _Register;
        public virtual long Register
        {
            get { return _Register; }
            set
            {
                _Register = value;
                NotifyPropertyChanged("Register");
            }
        }

        private long _Login;
        public virtual long Login
        {
            get { return _Login; }
            set
            {
                _Login = value;
                NotifyPropertyChanged("Login");
            }
        }

        private long _Consulting;
        public virtual long Consulting
        {
            get { return _Consulting; }
            set
            {
                _Consulting = value;
                NotifyPropertyChanged("Consulting");
            }
        }

        private long _Cart;
        public virtual long Cart
        {
            get { return _Cart; }
            set
            {
                _Cart = value;
                NotifyPropertyChanged("Cart");
            }
        }

        private long _Order;
        public virtual long Order
        {
            get { return _Order; }
            set
            {
                _Order = value;
                NotifyPropertyChanged("Order");
            }
        }

        private long _Payment;
        public virtual long Payment
        {
            get { return _Payment; }
            set
            {
                _Payment = value;
                NotifyPropertyChanged("Payment");
            }
        }

        private long _Signup;
        public virtual long Signup
        {
            get { return _Signup; }
            set
            {
                _Signup = value;
                NotifyPropertyChanged("Signup");
            }
        }

        private long _Activity;
        public virtual long Activity
        {
            get { return _Activity; }
            set
            {
                _Activity = value;
                NotifyPropertyChanged("Activity");
            }
        }

        private long _TConv1;
        public virtual long TConv1
        {
            get { return _TConv1; }
            set
            {
                _TConv1 = value;
                NotifyPropertyChanged("TConv1");
            }
        }

        private long _TConv2;
        public virtual long TConv2
        {
            get { return _TConv2; }
            set
            {
                _TConv2 = value;
                NotifyPropertyChanged("TConv2");
            }
        }

        private long _TConv3;
        public virtual long TConv3
        {
            get { return _TConv3; }
            set
            {
                _TConv3 = value;
                NotifyPropertyChanged("TConv3");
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

        public virtual void Copy(JW_TrackingRpt aSource)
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
            Clickwx = aSource.Clickwx;
            Clickbtnwx = aSource.Clickbtnwx;
            Copywx = aSource.Copywx;
            Openwx = aSource.Openwx;
            Scanwx = aSource.Scanwx;
            Submit = aSource.Submit;
            Phone = aSource.Phone;
            Download = aSource.Download;
            Register = aSource.Register;
            Login = aSource.Login;
            Consulting = aSource.Consulting;
            Cart = aSource.Cart;
            Order = aSource.Order;
            Payment = aSource.Payment;
            Signup = aSource.Signup;
            Activity = aSource.Activity;
            TConv1 = aSource.TConv1;
            TConv2 = aSource.TConv2;
            TConv3 = aSource.TConv3;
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

        public virtual void SqlSetClickwx(object value)
        {
            _Clickwx = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetClickbtnwx(object value)
        {
            _Clickbtnwx = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetCopywx(object value)
        {
            _Copywx = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetOpenwx(object value)
        {
            _Openwx = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetScanwx(object value)
        {
            _Scanwx = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetSubmit(object value)
        {
            _Submit = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetPhone(object value)
        {
            _Phone = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetDownload(object value)
        {
            _Download = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetRegister(object value)
        {
            _Register = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetLogin(object value)
        {
            _Login = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetConsulting(object value)
        {
            _Consulting = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetCart(object value)
        {
            _Cart = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetOrder(object value)
        {
            _Order = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetPayment(object value)
        {
            _Payment = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetSignup(object value)
        {
            _Signup = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetActivity(object value)
        {
            _Activity = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetTConv1(object value)
        {
            _TConv1 = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetTConv2(object value)
        {
            _TConv2 = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetTConv3(object value)
        {
            _TConv3 = (Int64)Convert.ToInt64(value);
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

        public virtual Int64 SqlGetClickwx()
        {
            return _Clickwx;
        }

        public virtual Int64 SqlGetClickbtnwx()
        {
            return _Clickbtnwx;
        }

        public virtual Int64 SqlGetCopywx()
        {
            return _Copywx;
        }

        public virtual Int64 SqlGetOpenwx()
        {
            return _Openwx;
        }

        public virtual Int64 SqlGetScanwx()
        {
            return _Scanwx;
        }

        public virtual Int64 SqlGetSubmit()
        {
            return _Submit;
        }

        public virtual Int64 SqlGetPhone()
        {
            return _Phone;
        }

        public virtual Int64 SqlGetDownload()
        {
            return _Download;
        }

        public virtual Int64 SqlGetRegister()
        {
            return _Register;
        }

        public virtual Int64 SqlGetLogin()
        {
            return _Login;
        }

        public virtual Int64 SqlGetConsulting()
        {
            return _Consulting;
        }

        public virtual Int64 SqlGetCart()
        {
            return _Cart;
        }

        public virtual Int64 SqlGetOrder()
        {
            return _Order;
        }

        public virtual Int64 SqlGetPayment()
        {
            return _Payment;
        }

        public virtual Int64 SqlGetSignup()
        {
            return _Signup;
        }

        public virtual Int64 SqlGetActivity()
        {
            return _Activity;
        }

        public virtual Int64 SqlGetTConv1()
        {
            return _TConv1;
        }

        public virtual Int64 SqlGetTConv2()
        {
            return _TConv2;
        }

        public virtual Int64 SqlGetTConv3()
        {
            return _TConv3;
        }

        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _LastUpdateTime;
        }
    }
}
