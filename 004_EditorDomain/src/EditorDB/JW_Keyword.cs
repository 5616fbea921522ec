using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_Keyword 表：列见 TableColumn.CKeyword
    /// </summary>
    public class JW_Keyword : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_Keyword";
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

        private long _GroupUUID;
        public virtual long GroupUUID
        {
            get { return _GroupUUID; }
            set
            {
                _GroupUUID = value;
                NotifyPropertyChanged("GroupUUID");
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

        private EOnlineStatus _MobileOnlineStatus;
        public virtual EOnlineStatus MobileOnlineStatus
        {
            get { return _MobileOnlineStatus; }
            set
            {
                _MobileOnlineStatus = value;
                NotifyPropertyChanged("MobileOnlineStatus");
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

        private string _Word;
        public virtual string Word
        {
            get { return _Word; }
            set
            {
                _Word = value;
                NotifyPropertyChanged("Word");
            }
        }

        private string _WordBak;
        public virtual string WordBak
        {
            get { return _WordBak; }
            set
            {
                _WordBak = value;
                NotifyPropertyChanged("WordBak");
            }
        }

        private long _WordLength;
        public virtual long WordLength
        {
            get { return _WordLength; }
            set
            {
                _WordLength = value;
                NotifyPropertyChanged("WordLength");
            }
        }

        private long _WordLengthBak;
        public virtual long WordLengthBak
        {
            get { return _WordLengthBak; }
            set
            {
                _WordLengthBak = value;
                NotifyPropertyChanged("WordLengthBak");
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

        private string _VisitUrl;
        public virtual string VisitUrl
        {
            get { return _VisitUrl; }
            set
            {
                _VisitUrl = value;
                NotifyPropertyChanged("VisitUrl");
            }
        }

        private string _VisitUrlBak;
        public virtual string VisitUrlBak
        {
            get { return _VisitUrlBak; }
            set
            {
                _VisitUrlBak = value;
                NotifyPropertyChanged("VisitUrlBak");
            }
        }

        private EMatchType _MatchType;
        public virtual EMatchType MatchType
        {
            get { return _MatchType; }
            set
            {
                _MatchType = value;
                NotifyPropertyChanged("MatchType");
            }
        }

        private EMatchType _MatchTypeBak;
        public virtual EMatchType MatchTypeBak
        {
            get { return _MatchTypeBak; }
            set
            {
                _MatchTypeBak = value;
                NotifyPropertyChanged("MatchTypeBak");
            }
        }

        private string _MobileVisitUrl;
        public virtual string MobileVisitUrl
        {
            get { return _MobileVisitUrl; }
            set
            {
                _MobileVisitUrl = value;
                NotifyPropertyChanged("MobileVisitUrl");
            }
        }

        private string _MobileVisitUrlBak;
        public virtual string MobileVisitUrlBak
        {
            get { return _MobileVisitUrlBak; }
            set
            {
                _MobileVisitUrlBak = value;
                NotifyPropertyChanged("MobileVisitUrlBak");
            }
        }

        private int _Quality;
        public virtual int Quality
        {
            get { return _Quality; }
            set
            {
                _Quality = value;
                NotifyPropertyChanged("Quality");
            }
        }

        private int _MobileQuality;
        public virtual int MobileQuality
        {
            get { return _MobileQuality; }
            set
            {
                _MobileQuality = value;
                NotifyPropertyChanged("MobileQuality");
            }
        }

        private double _PCLowestPrice;
        public virtual double PCLowestPrice
        {
            get { return _PCLowestPrice; }
            set
            {
                _PCLowestPrice = value;
                NotifyPropertyChanged("PCLowestPrice");
            }
        }

        private double _MobileLowestPrice;
        public virtual double MobileLowestPrice
        {
            get { return _MobileLowestPrice; }
            set
            {
                _MobileLowestPrice = value;
                NotifyPropertyChanged("MobileLowestPrice");
            }
        }

        private double _LeftLowestPrice;
        public virtual double LeftLowestPrice
        {
            get { return _LeftLowestPrice; }
            set
            {
                _LeftLowestPrice = value;
                NotifyPropertyChanged("LeftLowestPrice");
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

        private string _RankMobile;
        public virtual string RankMobile
        {
            get { return _RankMobile; }
            set
            {
                _RankMobile = value;
                NotifyPropertyChanged("RankMobile");
            }
        }

        private string _RankPC;
        public virtual string RankPC
        {
            get { return _RankPC; }
            set
            {
                _RankPC = value;
                NotifyPropertyChanged("RankPC");
            }
        }

        private double _PCLeftThreePrice;
        public virtual double PCLeftThreePrice
        {
            get { return _PCLeftThreePrice; }
            set
            {
                _PCLeftThreePrice = value;
                NotifyPropertyChanged("PCLeftThreePrice");
            }
        }

        private double _PCLeftPrice;
        public virtual double PCLeftPrice
        {
            get { return _PCLeftPrice; }
            set
            {
                _PCLeftPrice = value;
                NotifyPropertyChanged("PCLeftPrice");
            }
        }

        private DateTime _RankTime;
        public virtual DateTime RankTime
        {
            get { return _RankTime; }
            set
            {
                _RankTime = value;
                NotifyPropertyChanged("RankTime");
            }
        }

        private string _RankRegion;
        public virtual string RankRegion
        {
            get { return _RankRegion; }
            set
            {
                _RankRegion = value;
                NotifyPropertyChanged("RankRegion");
            }
        }

        private string _Tab;
        public virtual string Tab
        {
            get { return _Tab; }
            set
            {
                _Tab = value;
                NotifyPropertyChanged("Tab");
            }
        }

        private string _Tabs;
        public virtual string Tabs
        {
            get { return _Tabs; }
            set
            {
                _Tabs = value;
                NotifyPropertyChanged("Tabs");
            }
        }

        private string _OnlineTabs;
        public virtual string OnlineTabs
        {
            get { return _OnlineTabs; }
            set
            {
                _OnlineTabs = value;
                NotifyPropertyChanged("OnlineTabs");
            }
        }

        private string _OnlineTabsBak;
        public virtual string OnlineTabsBak
        {
            get { return _OnlineTabsBak; }
            set
            {
                _OnlineTabsBak = value;
                NotifyPropertyChanged("OnlineTabsBak");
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

        public virtual void Copy(JW_Keyword aSource)
        {
            if (aSource == null)
                return;

            UUID = aSource.UUID;
            ID = aSource.ID;
            PlanUUID = aSource.PlanUUID;
            PlanID = aSource.PlanID;
            GroupUUID = aSource.GroupUUID;
            GroupID = aSource.GroupID;
            ConflictsStatus = aSource.ConflictsStatus;
            RepeatStatus = aSource.RepeatStatus;
            OnlineStatus = aSource.OnlineStatus;
            MobileOnlineStatus = aSource.MobileOnlineStatus;
            LocalStatus = aSource.LocalStatus;
            Tag = aSource.Tag;
            TagBak = aSource.TagBak;
            Pause = aSource.Pause;
            PauseBak = aSource.PauseBak;
            Repeat = aSource.Repeat;
            RepeatBak = aSource.RepeatBak;
            Word = aSource.Word;
            WordBak = aSource.WordBak;
            WordLength = aSource.WordLength;
            WordLengthBak = aSource.WordLengthBak;
            PinYin = aSource.PinYin;
            PinYinBak = aSource.PinYinBak;
            Price = aSource.Price;
            PriceBak = aSource.PriceBak;
            VisitUrl = aSource.VisitUrl;
            VisitUrlBak = aSource.VisitUrlBak;
            MatchType = aSource.MatchType;
            MatchTypeBak = aSource.MatchTypeBak;
            MobileVisitUrl = aSource.MobileVisitUrl;
            MobileVisitUrlBak = aSource.MobileVisitUrlBak;
            Quality = aSource.Quality;
            MobileQuality = aSource.MobileQuality;
            PCLowestPrice = aSource.PCLowestPrice;
            MobileLowestPrice = aSource.MobileLowestPrice;
            LeftLowestPrice = aSource.LeftLowestPrice;
            LastUpdateTime = aSource.LastUpdateTime;
            RankMobile = aSource.RankMobile;
            RankPC = aSource.RankPC;
            PCLeftThreePrice = aSource.PCLeftThreePrice;
            PCLeftPrice = aSource.PCLeftPrice;
            RankTime = aSource.RankTime;
            RankRegion = aSource.RankRegion;
            Tab = aSource.Tab;
            Tabs = aSource.Tabs;
            OnlineTabs = aSource.OnlineTabs;
            OnlineTabsBak = aSource.OnlineTabsBak;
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

        public virtual void SqlSetGroupUUID(object value)
        {
            _GroupUUID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetGroupID(object value)
        {
            _GroupID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetConflictsStatus(object value)
        {
            _ConflictsStatus = (Int32)Convert.ToInt32(value);
        }

        public virtual void SqlSetRepeatStatus(object value)
        {
            _RepeatStatus = (Int32)Convert.ToInt32(value);
        }

        public virtual void SqlSetOnlineStatus(object value)
        {
            _OnlineStatus = (EOnlineStatus)Convert.ToInt32(value);
        }

        public virtual void SqlSetMobileOnlineStatus(object value)
        {
            _MobileOnlineStatus = (EOnlineStatus)Convert.ToInt32(value);
        }

        public virtual void SqlSetLocalStatus(object value)
        {
            _LocalStatus = (String)Convert.ToString(value);
        }

        public virtual void SqlSetTag(object value)
        {
            _Tag = (ETagType)Convert.ToInt32(value);
        }

        public virtual void SqlSetTagBak(object value)
        {
            _TagBak = (ETagType)Convert.ToInt32(value);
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

        public virtual void SqlSetWord(object value)
        {
            _Word = (String)Convert.ToString(value);
        }

        public virtual void SqlSetWordBak(object value)
        {
            _WordBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetWordLength(object value)
        {
            _WordLength = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetWordLengthBak(object value)
        {
            _WordLengthBak = (Int64)Convert.ToInt64(value);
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

        public virtual void SqlSetVisitUrl(object value)
        {
            _VisitUrl = (String)Convert.ToString(value);
        }

        public virtual void SqlSetVisitUrlBak(object value)
        {
            _VisitUrlBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetMatchType(object value)
        {
            _MatchType = (EMatchType)Convert.ToInt32(value);
        }

        public virtual void SqlSetMatchTypeBak(object value)
        {
            _MatchTypeBak = (EMatchType)Convert.ToInt32(value);
        }

        public virtual void SqlSetMobileVisitUrl(object value)
        {
            _MobileVisitUrl = (String)Convert.ToString(value);
        }

        public virtual void SqlSetMobileVisitUrlBak(object value)
        {
            _MobileVisitUrlBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetQuality(object value)
        {
            _Quality = (Int32)Convert.ToInt32(value);
        }

        public virtual void SqlSetMobileQuality(object value)
        {
            _MobileQuality = (Int32)Convert.ToInt32(value);
        }

        public virtual void SqlSetPCLowestPrice(object value)
        {
            _PCLowestPrice = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetMobileLowestPrice(object value)
        {
            _MobileLowestPrice = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetLeftLowestPrice(object value)
        {
            _LeftLowestPrice = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetLastUpdateTime(object value)
        {
            _LastUpdateTime = (DateTime)Convert.ToDateTime(value);
        }

        public virtual void SqlSetRankMobile(object value)
        {
            _RankMobile = (String)Convert.ToString(value);
        }

        public virtual void SqlSetRankPC(object value)
        {
            _RankPC = (String)Convert.ToString(value);
        }

        public virtual void SqlSetPCLeftThreePrice(object value)
        {
            _PCLeftThreePrice = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetPCLeftPrice(object value)
        {
            _PCLeftPrice = (Double)Convert.ToDouble(value);
        }

        public virtual void SqlSetRankTime(object value)
        {
            _RankTime = (DateTime)Convert.ToDateTime(value);
        }

        public virtual void SqlSetRankRegion(object value)
        {
            _RankRegion = (String)Convert.ToString(value);
        }

        public virtual void SqlSetTab(object value)
        {
            _Tab = (String)Convert.ToString(value);
        }

        public virtual void SqlSetTabs(object value)
        {
            _Tabs = (String)Convert.ToString(value);
        }

        public virtual void SqlSetOnlineTabs(object value)
        {
            _OnlineTabs = (String)Convert.ToString(value);
        }

        public virtual void SqlSetOnlineTabsBak(object value)
        {
            _OnlineTabsBak = (String)Convert.ToString(value);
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

        public virtual Int64 SqlGetGroupUUID()
        {
            return _GroupUUID;
        }

        public virtual Int64 SqlGetGroupID()
        {
            return _GroupID;
        }

        public virtual Int32 SqlGetConflictsStatus()
        {
            return _ConflictsStatus;
        }

        public virtual Int32 SqlGetRepeatStatus()
        {
            return _RepeatStatus;
        }

        public virtual Int16 SqlGetOnlineStatus()
        {
            return (Int16)_OnlineStatus;
        }

        public virtual Int16 SqlGetMobileOnlineStatus()
        {
            return (Int16)_MobileOnlineStatus;
        }

        public virtual String SqlGetLocalStatus()
        {
            return _LocalStatus;
        }

        public virtual Int16 SqlGetTag()
        {
            return (Int16)_Tag;
        }

        public virtual Int16 SqlGetTagBak()
        {
            return (Int16)_TagBak;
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

        public virtual String SqlGetWord()
        {
            return _Word;
        }

        public virtual String SqlGetWordBak()
        {
            return _WordBak;
        }

        public virtual Int64 SqlGetWordLength()
        {
            return _WordLength;
        }

        public virtual Int64 SqlGetWordLengthBak()
        {
            return _WordLengthBak;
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

        public virtual String SqlGetVisitUrl()
        {
            return _VisitUrl;
        }

        public virtual String SqlGetVisitUrlBak()
        {
            return _VisitUrlBak;
        }

        public virtual Int16 SqlGetMatchType()
        {
            return (Int16)_MatchType;
        }

        public virtual Int16 SqlGetMatchTypeBak()
        {
            return (Int16)_MatchTypeBak;
        }

        public virtual String SqlGetMobileVisitUrl()
        {
            return _MobileVisitUrl;
        }

        public virtual String SqlGetMobileVisitUrlBak()
        {
            return _MobileVisitUrlBak;
        }

        public virtual Int32 SqlGetQuality()
        {
            return _Quality;
        }

        public virtual Int32 SqlGetMobileQuality()
        {
            return _MobileQuality;
        }

        public virtual Double SqlGetPCLowestPrice()
        {
            return _PCLowestPrice;
        }

        public virtual Double SqlGetMobileLowestPrice()
        {
            return _MobileLowestPrice;
        }

        public virtual Double SqlGetLeftLowestPrice()
        {
            return _LeftLowestPrice;
        }

        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _LastUpdateTime;
        }

        public virtual String SqlGetRankMobile()
        {
            return _RankMobile;
        }

        public virtual String SqlGetRankPC()
        {
            return _RankPC;
        }

        public virtual Double SqlGetPCLeftThreePrice()
        {
            return _PCLeftThreePrice;
        }

        public virtual Double SqlGetPCLeftPrice()
        {
            return _PCLeftPrice;
        }

        public virtual DateTime SqlGetRankTime()
        {
            return _RankTime;
        }

        public virtual String SqlGetRankRegion()
        {
            return _RankRegion;
        }

        public virtual String SqlGetTab()
        {
            return _Tab;
        }

        public virtual String SqlGetTabs()
        {
            return _Tabs;
        }

        public virtual String SqlGetOnlineTabs()
        {
            return _OnlineTabs;
        }

        public virtual String SqlGetOnlineTabsBak()
        {
            return _OnlineTabsBak;
        }
    }
}
