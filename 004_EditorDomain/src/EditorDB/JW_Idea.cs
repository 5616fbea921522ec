using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_Idea 表：列见 TableColumn.CIdea
    /// </summary>
    public class JW_Idea : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_Idea";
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

        private string _Title;
        public virtual string Title
        {
            get { return _Title; }
            set
            {
                _Title = value;
                NotifyPropertyChanged("Title");
            }
        }

        private string _TitleBak;
        public virtual string TitleBak
        {
            get { return _TitleBak; }
            set
            {
                _TitleBak = value;
                NotifyPropertyChanged("TitleBak");
            }
        }

        private string _Desc1;
        public virtual string Desc1
        {
            get { return _Desc1; }
            set
            {
                _Desc1 = value;
                NotifyPropertyChanged("Desc1");
            }
        }

        private string _Desc1Bak;
        public virtual string Desc1Bak
        {
            get { return _Desc1Bak; }
            set
            {
                _Desc1Bak = value;
                NotifyPropertyChanged("Desc1Bak");
            }
        }

        private string _Desc2;
        public virtual string Desc2
        {
            get { return _Desc2; }
            set
            {
                _Desc2 = value;
                NotifyPropertyChanged("Desc2");
            }
        }

        private string _Desc2Bak;
        public virtual string Desc2Bak
        {
            get { return _Desc2Bak; }
            set
            {
                _Desc2Bak = value;
                NotifyPropertyChanged("Desc2Bak");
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

        private string _MobileShowUrl;
        public virtual string MobileShowUrl
        {
            get { return _MobileShowUrl; }
            set
            {
                _MobileShowUrl = value;
                NotifyPropertyChanged("MobileShowUrl");
            }
        }

        private string _MobileShowUrlBak;
        public virtual string MobileShowUrlBak
        {
            get { return _MobileShowUrlBak; }
            set
            {
                _MobileShowUrlBak = value;
                NotifyPropertyChanged("MobileShowUrlBak");
            }
        }

        private string _ShowUrl;
        public virtual string ShowUrl
        {
            get { return _ShowUrl; }
            set
            {
                _ShowUrl = value;
                NotifyPropertyChanged("ShowUrl");
            }
        }

        private string _ShowUrlBak;
        public virtual string ShowUrlBak
        {
            get { return _ShowUrlBak; }
            set
            {
                _ShowUrlBak = value;
                NotifyPropertyChanged("ShowUrlBak");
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

        private string _IsMedical;
        public virtual string IsMedical
        {
            get { return _IsMedical; }
            set
            {
                _IsMedical = value;
                NotifyPropertyChanged("IsMedical");
            }
        }

        private string _IsMedicalBak;
        public virtual string IsMedicalBak
        {
            get { return _IsMedicalBak; }
            set
            {
                _IsMedicalBak = value;
                NotifyPropertyChanged("IsMedicalBak");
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

        public virtual void Copy(JW_Idea aSource)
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
            Title = aSource.Title;
            TitleBak = aSource.TitleBak;
            Desc1 = aSource.Desc1;
            Desc1Bak = aSource.Desc1Bak;
            Desc2 = aSource.Desc2;
            Desc2Bak = aSource.Desc2Bak;
            MobileVisitUrl = aSource.MobileVisitUrl;
            MobileVisitUrlBak = aSource.MobileVisitUrlBak;
            VisitUrl = aSource.VisitUrl;
            VisitUrlBak = aSource.VisitUrlBak;
            MobileShowUrl = aSource.MobileShowUrl;
            MobileShowUrlBak = aSource.MobileShowUrlBak;
            ShowUrl = aSource.ShowUrl;
            ShowUrlBak = aSource.ShowUrlBak;
            Pause = aSource.Pause;
            PauseBak = aSource.PauseBak;
            Repeat = aSource.Repeat;
            RepeatBak = aSource.RepeatBak;
            LastUpdateTime = aSource.LastUpdateTime;
            IsMedical = aSource.IsMedical;
            IsMedicalBak = aSource.IsMedicalBak;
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

        public virtual void SqlSetTitle(object value)
        {
            _Title = (String)Convert.ToString(value);
        }

        public virtual void SqlSetTitleBak(object value)
        {
            _TitleBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetDesc1(object value)
        {
            _Desc1 = (String)Convert.ToString(value);
        }

        public virtual void SqlSetDesc1Bak(object value)
        {
            _Desc1Bak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetDesc2(object value)
        {
            _Desc2 = (String)Convert.ToString(value);
        }

        public virtual void SqlSetDesc2Bak(object value)
        {
            _Desc2Bak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetMobileVisitUrl(object value)
        {
            _MobileVisitUrl = (String)Convert.ToString(value);
        }

        public virtual void SqlSetMobileVisitUrlBak(object value)
        {
            _MobileVisitUrlBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetVisitUrl(object value)
        {
            _VisitUrl = (String)Convert.ToString(value);
        }

        public virtual void SqlSetVisitUrlBak(object value)
        {
            _VisitUrlBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetMobileShowUrl(object value)
        {
            _MobileShowUrl = (String)Convert.ToString(value);
        }

        public virtual void SqlSetMobileShowUrlBak(object value)
        {
            _MobileShowUrlBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetShowUrl(object value)
        {
            _ShowUrl = (String)Convert.ToString(value);
        }

        public virtual void SqlSetShowUrlBak(object value)
        {
            _ShowUrlBak = (String)Convert.ToString(value);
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

        public virtual void SqlSetLastUpdateTime(object value)
        {
            _LastUpdateTime = (DateTime)Convert.ToDateTime(value);
        }

        public virtual void SqlSetIsMedical(object value)
        {
            _IsMedical = (String)Convert.ToString(value);
        }

        public virtual void SqlSetIsMedicalBak(object value)
        {
            _IsMedicalBak = (String)Convert.ToString(value);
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

        public virtual String SqlGetTitle()
        {
            return _Title;
        }

        public virtual String SqlGetTitleBak()
        {
            return _TitleBak;
        }

        public virtual String SqlGetDesc1()
        {
            return _Desc1;
        }

        public virtual String SqlGetDesc1Bak()
        {
            return _Desc1Bak;
        }

        public virtual String SqlGetDesc2()
        {
            return _Desc2;
        }

        public virtual String SqlGetDesc2Bak()
        {
            return _Desc2Bak;
        }

        public virtual String SqlGetMobileVisitUrl()
        {
            return _MobileVisitUrl;
        }

        public virtual String SqlGetMobileVisitUrlBak()
        {
            return _MobileVisitUrlBak;
        }

        public virtual String SqlGetVisitUrl()
        {
            return _VisitUrl;
        }

        public virtual String SqlGetVisitUrlBak()
        {
            return _VisitUrlBak;
        }

        public virtual String SqlGetMobileShowUrl()
        {
            return _MobileShowUrl;
        }

        public virtual String SqlGetMobileShowUrlBak()
        {
            return _MobileShowUrlBak;
        }

        public virtual String SqlGetShowUrl()
        {
            return _ShowUrl;
        }

        public virtual String SqlGetShowUrlBak()
        {
            return _ShowUrlBak;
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

        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _LastUpdateTime;
        }

        public virtual String SqlGetIsMedical()
        {
            return _IsMedical;
        }

        public virtual String SqlGetIsMedicalBak()
        {
            return _IsMedicalBak;
        }
    }
}
