using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_Plan 表：列见 TableColumn.CPlan
    /// </summary>
    public class JW_Plan : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_Plan";
        public static readonly List<String> Primarykey = new List<String>() { "UUID" };

        private long _UUID;
        public virtual long UUID
        {
            get { return _UUID; }
            set
            {
                _UUID = value;
                NotifyPropertyChanged("UUID");
            }
        }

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

        private string _LocalStatus;
        public virtual string LocalStatus
        {
            get { return _LocalStatus; }
            set
            {
                _LocalStatus = value;
                NotifyPropertyChanged("LocalStatus");
            }
        }

        private EOnlineStatus _OnlineStatus;
        public virtual EOnlineStatus OnlineStatus
        {
            get { return _OnlineStatus; }
            set
            {
                _OnlineStatus = value;
                NotifyPropertyChanged("OnlineStatus");
            }
        }

        private int _RepeatStatus;
        public virtual int RepeatStatus
        {
            get { return _RepeatStatus; }
            set
            {
                _RepeatStatus = value;
                NotifyPropertyChanged("RepeatStatus");
            }
        }

        private int _ConflictsStatus;
        public virtual int ConflictsStatus
        {
            get { return _ConflictsStatus; }
            set
            {
                _ConflictsStatus = value;
                NotifyPropertyChanged("ConflictsStatus");
            }
        }

        private int _ChildStatus;
        public virtual int ChildStatus
        {
            get { return _ChildStatus; }
            set
            {
                _ChildStatus = value;
                NotifyPropertyChanged("ChildStatus");
            }
        }

        private ETagType _Tag;
        public virtual ETagType Tag
        {
            get { return _Tag; }
            set
            {
                _Tag = value;
                NotifyPropertyChanged("Tag");
            }
        }

        private ETagType _TagBak;
        public virtual ETagType TagBak
        {
            get { return _TagBak; }
            set
            {
                _TagBak = value;
                NotifyPropertyChanged("TagBak");
            }
        }

        private string _Name;
        public virtual string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                NotifyPropertyChanged("Name");
            }
        }

        private string _NameBak;
        public virtual string NameBak
        {
            get { return _NameBak; }
            set
            {
                _NameBak = value;
                NotifyPropertyChanged("NameBak");
            }
        }

        private string _PinYin;
        public virtual string PinYin
        {
            get { return _PinYin; }
            set
            {
                _PinYin = value;
                NotifyPropertyChanged("PinYin");
            }
        }

        private string _PinYinBak;
        public virtual string PinYinBak
        {
            get { return _PinYinBak; }
            set
            {
                _PinYinBak = value;
                NotifyPropertyChanged("PinYinBak");
            }
        }

        private double _Budget;
        public virtual double Budget
        {
            get { return _Budget; }
            set
            {
                _Budget = value;
                NotifyPropertyChanged("Budget");
            }
        }

        private double _BudgetBak;
        public virtual double BudgetBak
        {
            get { return _BudgetBak; }
            set
            {
                _BudgetBak = value;
                NotifyPropertyChanged("BudgetBak");
            }
        }

        private string _Regions;
        public virtual string Regions
        {
            get { return _Regions; }
            set
            {
                _Regions = value;
                NotifyPropertyChanged("Regions");
            }
        }

        private string _RegionsBak;
        public virtual string RegionsBak
        {
            get { return _RegionsBak; }
            set
            {
                _RegionsBak = value;
                NotifyPropertyChanged("RegionsBak");
            }
        }

        private ESearchIntention _SearchIntention;
        public virtual ESearchIntention SearchIntention
        {
            get { return _SearchIntention; }
            set
            {
                _SearchIntention = value;
                NotifyPropertyChanged("SearchIntention");
            }
        }

        private ESearchIntention _SearchIntentionBak;
        public virtual ESearchIntention SearchIntentionBak
        {
            get { return _SearchIntentionBak; }
            set
            {
                _SearchIntentionBak = value;
                NotifyPropertyChanged("SearchIntentionBak");
            }
        }

        private EPrecise _Precise;
        public virtual EPrecise Precise
        {
            get { return _Precise; }
            set
            {
                _Precise = value;
                NotifyPropertyChanged("Precise");
            }
        }

        private EPrecise _PreciseBak;
        public virtual EPrecise PreciseBak
        {
            get { return _PreciseBak; }
            set
            {
                _PreciseBak = value;
                NotifyPropertyChanged("PreciseBak");
            }
        }

        private string _Schedule;
        public virtual string Schedule
        {
            get { return _Schedule; }
            set
            {
                _Schedule = value;
                NotifyPropertyChanged("Schedule");
            }
        }

        private string _ScheduleBak;
        public virtual string ScheduleBak
        {
            get { return _ScheduleBak; }
            set
            {
                _ScheduleBak = value;
                NotifyPropertyChanged("ScheduleBak");
            }
        }

        private DateTime _StartDate;
        public virtual DateTime StartDate
        {
            get { return _StartDate; }
            set
            {
                _StartDate = value;
                NotifyPropertyChanged("StartDate");
            }
        }

        private DateTime _StartDateBak;
        public virtual DateTime StartDateBak
        {
            get { return _StartDateBak; }
            set
            {
                _StartDateBak = value;
                NotifyPropertyChanged("StartDateBak");
            }
        }

        private DateTime _EndDate;
        public virtual DateTime EndDate
        {
            get { return _EndDate; }
            set
            {
                _EndDate = value;
                NotifyPropertyChanged("EndDate");
            }
        }

        private DateTime _EndDateBak;
        public virtual DateTime EndDateBak
        {
            get { return _EndDateBak; }
            set
            {
                _EndDateBak = value;
                NotifyPropertyChanged("EndDateBak");
            }
        }

        private string _ExtendAdType;
        public virtual string ExtendAdType
        {
            get { return _ExtendAdType; }
            set
            {
                _ExtendAdType = value;
                NotifyPropertyChanged("ExtendAdType");
            }
        }

        private string _ExtendAdTypeBak;
        public virtual string ExtendAdTypeBak
        {
            get { return _ExtendAdTypeBak; }
            set
            {
                _ExtendAdTypeBak = value;
                NotifyPropertyChanged("ExtendAdTypeBak");
            }
        }

        private long _Repeat;
        public virtual long Repeat
        {
            get { return _Repeat; }
            set
            {
                _Repeat = value;
                NotifyPropertyChanged("Repeat");
            }
        }

        private long _RepeatBak;
        public virtual long RepeatBak
        {
            get { return _RepeatBak; }
            set
            {
                _RepeatBak = value;
                NotifyPropertyChanged("RepeatBak");
            }
        }

        private EPause _Pause;
        public virtual EPause Pause
        {
            get { return _Pause; }
            set
            {
                _Pause = value;
                NotifyPropertyChanged("Pause");
            }
        }

        private EPause _PauseBak;
        public virtual EPause PauseBak
        {
            get { return _PauseBak; }
            set
            {
                _PauseBak = value;
                NotifyPropertyChanged("PauseBak");
            }
        }

        private double _PriceRatio;
        public virtual double PriceRatio
        {
            get { return _PriceRatio; }
            set
            {
                _PriceRatio = value;
                NotifyPropertyChanged("PriceRatio");
            }
        }

        private double _PriceRatioBak;
        public virtual double PriceRatioBak
        {
            get { return _PriceRatioBak; }
            set
            {
                _PriceRatioBak = value;
                NotifyPropertyChanged("PriceRatioBak");
            }
        }

        private string _Negative;
        public virtual string Negative
        {
            get { return _Negative; }
            set
            {
                _Negative = value;
                NotifyPropertyChanged("Negative");
            }
        }

        private string _NegativeBak;
        public virtual string NegativeBak
        {
            get { return _NegativeBak; }
            set
            {
                _NegativeBak = value;
                NotifyPropertyChanged("NegativeBak");
            }
        }

        private string _ExactNegative;
        public virtual string ExactNegative
        {
            get { return _ExactNegative; }
            set
            {
                _ExactNegative = value;
                NotifyPropertyChanged("ExactNegative");
            }
        }

        private string _ExactNegativeBak;
        public virtual string ExactNegativeBak
        {
            get { return _ExactNegativeBak; }
            set
            {
                _ExactNegativeBak = value;
                NotifyPropertyChanged("ExactNegativeBak");
            }
        }

        private long _NegativeCount;
        public virtual long NegativeCount
        {
            get { return _NegativeCount; }
            set
            {
                _NegativeCount = value;
                NotifyPropertyChanged("NegativeCount");
            }
        }

        private long _ExactNegativeCount;
        public virtual long ExactNegativeCount
        {
            get { return _ExactNegativeCount; }
            set
            {
                _ExactNegativeCount = value;
                NotifyPropertyChanged("ExactNegativeCount");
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

        private EDeviceType _DeviceTypeBak;
        public virtual EDeviceType DeviceTypeBak
        {
            get { return _DeviceTypeBak; }
            set
            {
                _DeviceTypeBak = value;
                NotifyPropertyChanged("DeviceTypeBak");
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

        public virtual void Copy(JW_Plan aSource)
        {
            if (aSource == null)
                return;

            UUID = aSource.UUID;
            ID = aSource.ID;
            LocalStatus = aSource.LocalStatus;
            OnlineStatus = aSource.OnlineStatus;
            RepeatStatus = aSource.RepeatStatus;
            ConflictsStatus = aSource.ConflictsStatus;
            ChildStatus = aSource.ChildStatus;
            Tag = aSource.Tag;
            TagBak = aSource.TagBak;
            Name = aSource.Name;
            NameBak = aSource.NameBak;
            PinYin = aSource.PinYin;
            PinYinBak = aSource.PinYinBak;
            Budget = aSource.Budget;
            BudgetBak = aSource.BudgetBak;
            Regions = aSource.Regions;
            RegionsBak = aSource.RegionsBak;
            SearchIntention = aSource.SearchIntention;
            SearchIntentionBak = aSource.SearchIntentionBak;
            Precise = aSource.Precise;
            PreciseBak = aSource.PreciseBak;
            Schedule = aSource.Schedule;
            ScheduleBak = aSource.ScheduleBak;
            StartDate = aSource.StartDate;
            StartDateBak = aSource.StartDateBak;
            EndDate = aSource.EndDate;
            EndDateBak = aSource.EndDateBak;
            ExtendAdType = aSource.ExtendAdType;
            ExtendAdTypeBak = aSource.ExtendAdTypeBak;
            Repeat = aSource.Repeat;
            RepeatBak = aSource.RepeatBak;
            Pause = aSource.Pause;
            PauseBak = aSource.PauseBak;
            PriceRatio = aSource.PriceRatio;
            PriceRatioBak = aSource.PriceRatioBak;
            Negative = aSource.Negative;
            NegativeBak = aSource.NegativeBak;
            ExactNegative = aSource.ExactNegative;
            ExactNegativeBak = aSource.ExactNegativeBak;
            NegativeCount = aSource.NegativeCount;
            ExactNegativeCount = aSource.ExactNegativeCount;
            DeviceType = aSource.DeviceType;
            DeviceTypeBak = aSource.DeviceTypeBak;
            LastUpdateTime = aSource.LastUpdateTime;
        }

        public virtual void SqlSetUUID(object value)
        {
            _UUID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetID(object value)
        {
            _ID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetLocalStatus(object value)
        {
            _LocalStatus = (String)Convert.ToString(value);
        }

        public virtual void SqlSetOnlineStatus(object value)
        {
            _OnlineStatus = (EOnlineStatus)Convert.ToInt32(value);
        }

        public virtual void SqlSetRepeatStatus(object value)
        {
            _RepeatStatus = (Int32)Convert.ToInt32(value);
        }

        public virtual void SqlSetConflictsStatus(object value)
        {
            _ConflictsStatus = (Int32)Convert.ToInt32(value);
        }

        public virtual void SqlSetChildStatus(object value)
        {
            _ChildStatus = (Int32)Convert.ToInt32(value);
        }

        public virtual void SqlSetTag(object value)
        {
            _Tag = (ETagType)Convert.ToInt32(value);
        }

        public virtual void SqlSetTagBak(object value)
        {
            _TagBak = (ETagType)Convert.ToInt32(value);
        }

        public virtual void SqlSetName(object value)
        {
            _Name = (String)Convert.ToString(value);
        }

        public virtual void SqlSetNameBak(object value)
        {
            _NameBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetPinYin(object value)
        {
            _PinYin = (String)Convert.ToString(value);
        }

        public virtual void SqlSetPinYinBak(object value)
        {
            _PinYinBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetBudget(object value)
        {
            _Budget = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetBudgetBak(object value)
        {
            _BudgetBak = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetRegions(object value)
        {
            _Regions = (String)Convert.ToString(value);
        }

        public virtual void SqlSetRegionsBak(object value)
        {
            _RegionsBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetSearchIntention(object value)
        {
            _SearchIntention = (ESearchIntention)Convert.ToInt32(value);
        }

        public virtual void SqlSetSearchIntentionBak(object value)
        {
            _SearchIntentionBak = (ESearchIntention)Convert.ToInt32(value);
        }

        public virtual void SqlSetPrecise(object value)
        {
            _Precise = (EPrecise)Convert.ToInt32(value);
        }

        public virtual void SqlSetPreciseBak(object value)
        {
            _PreciseBak = (EPrecise)Convert.ToInt32(value);
        }

        public virtual void SqlSetSchedule(object value)
        {
            _Schedule = (String)Convert.ToString(value);
        }

        public virtual void SqlSetScheduleBak(object value)
        {
            _ScheduleBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetStartDate(object value)
        {
            _StartDate = (DateTime)Convert.ToDateTime(value);
        }

        public virtual void SqlSetStartDateBak(object value)
        {
            _StartDateBak = (DateTime)Convert.ToDateTime(value);
        }

        public virtual void SqlSetEndDate(object value)
        {
            _EndDate = (DateTime)Convert.ToDateTime(value);
        }

        public virtual void SqlSetEndDateBak(object value)
        {
            _EndDateBak = (DateTime)Convert.ToDateTime(value);
        }

        public virtual void SqlSetExtendAdType(object value)
        {
            _ExtendAdType = (String)Convert.ToString(value);
        }

        public virtual void SqlSetExtendAdTypeBak(object value)
        {
            _ExtendAdTypeBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetRepeat(object value)
        {
            _Repeat = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetRepeatBak(object value)
        {
            _RepeatBak = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetPause(object value)
        {
            _Pause = (EPause)Convert.ToInt32(value);
        }

        public virtual void SqlSetPauseBak(object value)
        {
            _PauseBak = (EPause)Convert.ToInt32(value);
        }

        public virtual void SqlSetPriceRatio(object value)
        {
            _PriceRatio = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetPriceRatioBak(object value)
        {
            _PriceRatioBak = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetNegative(object value)
        {
            _Negative = (String)Convert.ToString(value);
        }

        public virtual void SqlSetNegativeBak(object value)
        {
            _NegativeBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetExactNegative(object value)
        {
            _ExactNegative = (String)Convert.ToString(value);
        }

        public virtual void SqlSetExactNegativeBak(object value)
        {
            _ExactNegativeBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetNegativeCount(object value)
        {
            _NegativeCount = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetExactNegativeCount(object value)
        {
            _ExactNegativeCount = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetDeviceType(object value)
        {
            _DeviceType = (EDeviceType)Convert.ToInt32(value);
        }

        public virtual void SqlSetDeviceTypeBak(object value)
        {
            _DeviceTypeBak = (EDeviceType)Convert.ToInt32(value);
        }

        public virtual void SqlSetLastUpdateTime(object value)
        {
            _LastUpdateTime = (DateTime)Convert.ToDateTime(value);
        }

        public virtual Int64 SqlGetUUID()
        {
            return _UUID;
        }

        public virtual Int64 SqlGetID()
        {
            return _ID;
        }

        public virtual String SqlGetLocalStatus()
        {
            return _LocalStatus;
        }

        public virtual Int16 SqlGetOnlineStatus()
        {
            return (Int16)_OnlineStatus;
        }

        public virtual Int32 SqlGetRepeatStatus()
        {
            return _RepeatStatus;
        }

        public virtual Int32 SqlGetConflictsStatus()
        {
            return _ConflictsStatus;
        }

        public virtual Int32 SqlGetChildStatus()
        {
            return _ChildStatus;
        }

        public virtual Int16 SqlGetTag()
        {
            return (Int16)_Tag;
        }

        public virtual Int16 SqlGetTagBak()
        {
            return (Int16)_TagBak;
        }

        public virtual String SqlGetName()
        {
            return _Name;
        }

        public virtual String SqlGetNameBak()
        {
            return _NameBak;
        }

        public virtual String SqlGetPinYin()
        {
            return _PinYin;
        }

        public virtual String SqlGetPinYinBak()
        {
            return _PinYinBak;
        }

        public virtual Double SqlGetBudget()
        {
            return _Budget;
        }

        public virtual Double SqlGetBudgetBak()
        {
            return _BudgetBak;
        }

        public virtual String SqlGetRegions()
        {
            return _Regions;
        }

        public virtual String SqlGetRegionsBak()
        {
            return _RegionsBak;
        }

        public virtual Int16 SqlGetSearchIntention()
        {
            return (Int16)_SearchIntention;
        }

        public virtual Int16 SqlGetSearchIntentionBak()
        {
            return (Int16)_SearchIntentionBak;
        }

        public virtual Int16 SqlGetPrecise()
        {
            return (Int16)_Precise;
        }

        public virtual Int16 SqlGetPreciseBak()
        {
            return (Int16)_PreciseBak;
        }

        public virtual String SqlGetSchedule()
        {
            return _Schedule;
        }

        public virtual String SqlGetScheduleBak()
        {
            return _ScheduleBak;
        }

        public virtual DateTime SqlGetStartDate()
        {
            return _StartDate;
        }

        public virtual DateTime SqlGetStartDateBak()
        {
            return _StartDateBak;
        }

        public virtual DateTime SqlGetEndDate()
        {
            return _EndDate;
        }

        public virtual DateTime SqlGetEndDateBak()
        {
            return _EndDateBak;
        }

        public virtual String SqlGetExtendAdType()
        {
            return _ExtendAdType;
        }

        public virtual String SqlGetExtendAdTypeBak()
        {
            return _ExtendAdTypeBak;
        }

        public virtual Int64 SqlGetRepeat()
        {
            return _Repeat;
        }

        public virtual Int64 SqlGetRepeatBak()
        {
            return _RepeatBak;
        }

        public virtual Int16 SqlGetPause()
        {
            return (Int16)_Pause;
        }

        public virtual Int16 SqlGetPauseBak()
        {
            return (Int16)_PauseBak;
        }

        public virtual Double SqlGetPriceRatio()
        {
            return _PriceRatio;
        }

        public virtual Double SqlGetPriceRatioBak()
        {
            return _PriceRatioBak;
        }

        public virtual String SqlGetNegative()
        {
            return _Negative;
        }

        public virtual String SqlGetNegativeBak()
        {
            return _NegativeBak;
        }

        public virtual String SqlGetExactNegative()
        {
            return _ExactNegative;
        }

        public virtual String SqlGetExactNegativeBak()
        {
            return _ExactNegativeBak;
        }

        public virtual Int64 SqlGetNegativeCount()
        {
            return _NegativeCount;
        }

        public virtual Int64 SqlGetExactNegativeCount()
        {
            return _ExactNegativeCount;
        }

        public virtual Int16 SqlGetDeviceType()
        {
            return (Int16)_DeviceType;
        }

        public virtual Int16 SqlGetDeviceTypeBak()
        {
            return (Int16)_DeviceTypeBak;
        }

        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _LastUpdateTime;
        }
    }
}
