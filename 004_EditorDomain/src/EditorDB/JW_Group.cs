using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_Group 表：列见 TableColumn.CGroup
    /// </summary>
    public class JW_Group : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_Group";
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

        private long _PlanUUID;
        public virtual long PlanUUID
        {
            get { return _PlanUUID; }
            set
            {
                _PlanUUID = value;
                NotifyPropertyChanged("PlanUUID");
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

        private double _Price;
        public virtual double Price
        {
            get { return _Price; }
            set
            {
                _Price = value;
                NotifyPropertyChanged("Price");
            }
        }

        private double _PriceBak;
        public virtual double PriceBak
        {
            get { return _PriceBak; }
            set
            {
                _PriceBak = value;
                NotifyPropertyChanged("PriceBak");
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

        private string _ImageIDs;
        public virtual string ImageIDs
        {
            get { return _ImageIDs; }
            set
            {
                _ImageIDs = value;
                NotifyPropertyChanged("ImageIDs");
            }
        }

        private string _ImageCounts;
        public virtual string ImageCounts
        {
            get { return _ImageCounts; }
            set
            {
                _ImageCounts = value;
                NotifyPropertyChanged("ImageCounts");
            }
        }

        private long _ImagePCCount;
        public virtual long ImagePCCount
        {
            get { return _ImagePCCount; }
            set
            {
                _ImagePCCount = value;
                NotifyPropertyChanged("ImagePCCount");
            }
        }

        private long _ImageMobileCount;
        public virtual long ImageMobileCount
        {
            get { return _ImageMobileCount; }
            set
            {
                _ImageMobileCount = value;
                NotifyPropertyChanged("ImageMobileCount");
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

        public virtual void Copy(JW_Group aSource)
        {
            if (aSource == null)
                return;

            UUID = aSource.UUID;
            ID = aSource.ID;
            PlanUUID = aSource.PlanUUID;
            PlanID = aSource.PlanID;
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
            Price = aSource.Price;
            PriceBak = aSource.PriceBak;
            Negative = aSource.Negative;
            NegativeBak = aSource.NegativeBak;
            ExactNegative = aSource.ExactNegative;
            ExactNegativeBak = aSource.ExactNegativeBak;
            Pause = aSource.Pause;
            PauseBak = aSource.PauseBak;
            Repeat = aSource.Repeat;
            RepeatBak = aSource.RepeatBak;
            NegativeCount = aSource.NegativeCount;
            ExactNegativeCount = aSource.ExactNegativeCount;
            ImageIDs = aSource.ImageIDs;
            ImageCounts = aSource.ImageCounts;
            ImagePCCount = aSource.ImagePCCount;
            ImageMobileCount = aSource.ImageMobileCount;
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

        public virtual void SqlSetPlanUUID(object value)
        {
            _PlanUUID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetPlanID(object value)
        {
            _PlanID = (Int64)Convert.ToInt64(value);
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

        public virtual void SqlSetPrice(object value)
        {
            _Price = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetPriceBak(object value)
        {
            _PriceBak = (Double)Convert.ToDouble(value);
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

        public virtual void SqlSetPause(object value)
        {
            _Pause = (EPause)Convert.ToInt32(value);
        }

        public virtual void SqlSetPauseBak(object value)
        {
            _PauseBak = (EPause)Convert.ToInt32(value);
        }

        public virtual void SqlSetRepeat(object value)
        {
            _Repeat = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetRepeatBak(object value)
        {
            _RepeatBak = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetNegativeCount(object value)
        {
            _NegativeCount = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetExactNegativeCount(object value)
        {
            _ExactNegativeCount = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetImageIDs(object value)
        {
            _ImageIDs = (String)Convert.ToString(value);
        }

        public virtual void SqlSetImageCounts(object value)
        {
            _ImageCounts = (String)Convert.ToString(value);
        }

        public virtual void SqlSetImagePCCount(object value)
        {
            _ImagePCCount = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetImageMobileCount(object value)
        {
            _ImageMobileCount = (Int64)Convert.ToInt64(value);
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

        public virtual Int64 SqlGetPlanUUID()
        {
            return _PlanUUID;
        }

        public virtual Int64 SqlGetPlanID()
        {
            return _PlanID;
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

        public virtual Double SqlGetPrice()
        {
            return _Price;
        }

        public virtual Double SqlGetPriceBak()
        {
            return _PriceBak;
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

        public virtual Int16 SqlGetPause()
        {
            return (Int16)_Pause;
        }

        public virtual Int16 SqlGetPauseBak()
        {
            return (Int16)_PauseBak;
        }

        public virtual Int64 SqlGetRepeat()
        {
            return _Repeat;
        }

        public virtual Int64 SqlGetRepeatBak()
        {
            return _RepeatBak;
        }

        public virtual Int64 SqlGetNegativeCount()
        {
            return _NegativeCount;
        }

        public virtual Int64 SqlGetExactNegativeCount()
        {
            return _ExactNegativeCount;
        }

        public virtual String SqlGetImageIDs()
        {
            return _ImageIDs;
        }

        public virtual String SqlGetImageCounts()
        {
            return _ImageCounts;
        }

        public virtual Int64 SqlGetImagePCCount()
        {
            return _ImagePCCount;
        }

        public virtual Int64 SqlGetImageMobileCount()
        {
            return _ImageMobileCount;
        }

        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _LastUpdateTime;
        }
    }
}
