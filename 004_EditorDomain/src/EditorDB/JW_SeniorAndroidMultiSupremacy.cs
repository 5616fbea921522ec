using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_SeniorAndroidMultiSupremacy 表：列见 TableColumn.CSeniorAndroidMultiSupremacy
    /// </summary>
    public class JW_SeniorAndroidMultiSupremacy : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_SeniorAndroidMultiSupremacy";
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

        private string _DescText;
        public virtual string DescText
        {
            get { return _DescText; }
            set
            {
                _DescText = value;
                NotifyPropertyChanged("DescText");
            }
        }

        private string _DescTextBak;
        public virtual string DescTextBak
        {
            get { return _DescTextBak; }
            set
            {
                _DescTextBak = value;
                NotifyPropertyChanged("DescTextBak");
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

        private string _TargetUrl;
        public virtual string TargetUrl
        {
            get { return _TargetUrl; }
            set
            {
                _TargetUrl = value;
                NotifyPropertyChanged("TargetUrl");
            }
        }

        private string _TargetUrlBak;
        public virtual string TargetUrlBak
        {
            get { return _TargetUrlBak; }
            set
            {
                _TargetUrlBak = value;
                NotifyPropertyChanged("TargetUrlBak");
            }
        }

        private string _App1Desc;
        public virtual string App1Desc
        {
            get { return _App1Desc; }
            set
            {
                _App1Desc = value;
                NotifyPropertyChanged("App1Desc");
            }
        }

        private string _App1DescBak;
        public virtual string App1DescBak
        {
            get { return _App1DescBak; }
            set
            {
                _App1DescBak = value;
                NotifyPropertyChanged("App1DescBak");
            }
        }

        private string _App2Desc;
        public virtual string App2Desc
        {
            get { return _App2Desc; }
            set
            {
                _App2Desc = value;
                NotifyPropertyChanged("App2Desc");
            }
        }

        private string _App2DescBak;
        public virtual string App2DescBak
        {
            get { return _App2DescBak; }
            set
            {
                _App2DescBak = value;
                NotifyPropertyChanged("App2DescBak");
            }
        }

        private string _App3Desc;
        public virtual string App3Desc
        {
            get { return _App3Desc; }
            set
            {
                _App3Desc = value;
                NotifyPropertyChanged("App3Desc");
            }
        }

        private string _App3DescBak;
        public virtual string App3DescBak
        {
            get { return _App3DescBak; }
            set
            {
                _App3DescBak = value;
                NotifyPropertyChanged("App3DescBak");
            }
        }

        private string _More;
        public virtual string More
        {
            get { return _More; }
            set
            {
                _More = value;
                NotifyPropertyChanged("More");
            }
        }

        private string _MoreBak;
        public virtual string MoreBak
        {
            get { return _MoreBak; }
            set
            {
                _MoreBak = value;
                NotifyPropertyChanged("MoreBak");
            }
        }

        private string _PicImg;
        public virtual string PicImg
        {
            get { return _PicImg; }
            set
            {
                _PicImg = value;
                NotifyPropertyChanged("PicImg");
            }
        }

        private string _PicImgBak;
        public virtual string PicImgBak
        {
            get { return _PicImgBak; }
            set
            {
                _PicImgBak = value;
                NotifyPropertyChanged("PicImgBak");
            }
        }

        private string _App1Name;
        public virtual string App1Name
        {
            get { return _App1Name; }
            set
            {
                _App1Name = value;
                NotifyPropertyChanged("App1Name");
            }
        }

        private string _App1NameBak;
        public virtual string App1NameBak
        {
            get { return _App1NameBak; }
            set
            {
                _App1NameBak = value;
                NotifyPropertyChanged("App1NameBak");
            }
        }

        private string _Pic1Img;
        public virtual string Pic1Img
        {
            get { return _Pic1Img; }
            set
            {
                _Pic1Img = value;
                NotifyPropertyChanged("Pic1Img");
            }
        }

        private string _Pic1ImgBak;
        public virtual string Pic1ImgBak
        {
            get { return _Pic1ImgBak; }
            set
            {
                _Pic1ImgBak = value;
                NotifyPropertyChanged("Pic1ImgBak");
            }
        }

        private string _App1DownloadUrl;
        public virtual string App1DownloadUrl
        {
            get { return _App1DownloadUrl; }
            set
            {
                _App1DownloadUrl = value;
                NotifyPropertyChanged("App1DownloadUrl");
            }
        }

        private string _App1DownloadUrlBak;
        public virtual string App1DownloadUrlBak
        {
            get { return _App1DownloadUrlBak; }
            set
            {
                _App1DownloadUrlBak = value;
                NotifyPropertyChanged("App1DownloadUrlBak");
            }
        }

        private string _App2Name;
        public virtual string App2Name
        {
            get { return _App2Name; }
            set
            {
                _App2Name = value;
                NotifyPropertyChanged("App2Name");
            }
        }

        private string _App2NameBak;
        public virtual string App2NameBak
        {
            get { return _App2NameBak; }
            set
            {
                _App2NameBak = value;
                NotifyPropertyChanged("App2NameBak");
            }
        }

        private string _Pic2Img;
        public virtual string Pic2Img
        {
            get { return _Pic2Img; }
            set
            {
                _Pic2Img = value;
                NotifyPropertyChanged("Pic2Img");
            }
        }

        private string _Pic2ImgBak;
        public virtual string Pic2ImgBak
        {
            get { return _Pic2ImgBak; }
            set
            {
                _Pic2ImgBak = value;
                NotifyPropertyChanged("Pic2ImgBak");
            }
        }

        private string _App2DownloadUrl;
        public virtual string App2DownloadUrl
        {
            get { return _App2DownloadUrl; }
            set
            {
                _App2DownloadUrl = value;
                NotifyPropertyChanged("App2DownloadUrl");
            }
        }

        private string _App2DownloadUrlBak;
        public virtual string App2DownloadUrlBak
        {
            get { return _App2DownloadUrlBak; }
            set
            {
                _App2DownloadUrlBak = value;
                NotifyPropertyChanged("App2DownloadUrlBak");
            }
        }

        private string _App3Name;
        public virtual string App3Name
        {
            get { return _App3Name; }
            set
            {
                _App3Name = value;
                NotifyPropertyChanged("App3Name");
            }
        }

        private string _App3NameBak;
        public virtual string App3NameBak
        {
            get { return _App3NameBak; }
            set
            {
                _App3NameBak = value;
                NotifyPropertyChanged("App3NameBak");
            }
        }

        private string _Pic3Img;
        public virtual string Pic3Img
        {
            get { return _Pic3Img; }
            set
            {
                _Pic3Img = value;
                NotifyPropertyChanged("Pic3Img");
            }
        }

        private string _Pic3ImgBak;
        public virtual string Pic3ImgBak
        {
            get { return _Pic3ImgBak; }
            set
            {
                _Pic3ImgBak = value;
                NotifyPropertyChanged("Pic3ImgBak");
            }
        }

        private string _App3DownloadUrl;
        public virtual string App3DownloadUrl
        {
            get { return _App3DownloadUrl; }
            set
            {
                _App3DownloadUrl = value;
                NotifyPropertyChanged("App3DownloadUrl");
            }
        }

        private string _App3DownloadUrlBak;
        public virtual string App3DownloadUrlBak
        {
            get { return _App3DownloadUrlBak; }
            set
            {
                _App3DownloadUrlBak = value;
                NotifyPropertyChanged("App3DownloadUrlBak");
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

        private string _Reason;
        public virtual string Reason
        {
            get { return _Reason; }
            set
            {
                _Reason = value;
                NotifyPropertyChanged("Reason");
            }
        }

        private string _PhoneLibRelationsBak;
        public virtual string PhoneLibRelationsBak
        {
            get { return _PhoneLibRelationsBak; }
            set
            {
                _PhoneLibRelationsBak = value;
                NotifyPropertyChanged("PhoneLibRelationsBak");
            }
        }

        private string _PhoneLibRelations;
        public virtual string PhoneLibRelations
        {
            get { return _PhoneLibRelations; }
            set
            {
                _PhoneLibRelations = value;
                NotifyPropertyChanged("PhoneLibRelations");
            }
        }

        private string _AppLibRelationsBak;
        public virtual string AppLibRelationsBak
        {
            get { return _AppLibRelationsBak; }
            set
            {
                _AppLibRelationsBak = value;
                NotifyPropertyChanged("AppLibRelationsBak");
            }
        }

        private string _AppLibRelations;
        public virtual string AppLibRelations
        {
            get { return _AppLibRelations; }
            set
            {
                _AppLibRelations = value;
                NotifyPropertyChanged("AppLibRelations");
            }
        }

        private string _ImageLibRelationsBak;
        public virtual string ImageLibRelationsBak
        {
            get { return _ImageLibRelationsBak; }
            set
            {
                _ImageLibRelationsBak = value;
                NotifyPropertyChanged("ImageLibRelationsBak");
            }
        }

        private string _ImageLibRelations;
        public virtual string ImageLibRelations
        {
            get { return _ImageLibRelations; }
            set
            {
                _ImageLibRelations = value;
                NotifyPropertyChanged("ImageLibRelations");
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

        public virtual void Copy(JW_SeniorAndroidMultiSupremacy aSource)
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
            LocalStatus = aSource.LocalStatus;
            Tag = aSource.Tag;
            TagBak = aSource.TagBak;
            Title = aSource.Title;
            TitleBak = aSource.TitleBak;
            DescText = aSource.DescText;
            DescTextBak = aSource.DescTextBak;
            ShowUrl = aSource.ShowUrl;
            ShowUrlBak = aSource.ShowUrlBak;
            TargetUrl = aSource.TargetUrl;
            TargetUrlBak = aSource.TargetUrlBak;
            App1Desc = aSource.App1Desc;
            App1DescBak = aSource.App1DescBak;
            App2Desc = aSource.App2Desc;
            App2DescBak = aSource.App2DescBak;
            App3Desc = aSource.App3Desc;
            App3DescBak = aSource.App3DescBak;
            More = aSource.More;
            MoreBak = aSource.MoreBak;
            PicImg = aSource.PicImg;
            PicImgBak = aSource.PicImgBak;
            App1Name = aSource.App1Name;
            App1NameBak = aSource.App1NameBak;
            Pic1Img = aSource.Pic1Img;
            Pic1ImgBak = aSource.Pic1ImgBak;
            App1DownloadUrl = aSource.App1DownloadUrl;
            App1DownloadUrlBak = aSource.App1DownloadUrlBak;
            App2Name = aSource.App2Name;
            App2NameBak = aSource.App2NameBak;
            Pic2Img = aSource.Pic2Img;
            Pic2ImgBak = aSource.Pic2ImgBak;
            App2DownloadUrl = aSource.App2DownloadUrl;
            App2DownloadUrlBak = aSource.App2DownloadUrlBak;
            App3Name = aSource.App3Name;
            App3NameBak = aSource.App3NameBak;
            Pic3Img = aSource.Pic3Img;
            Pic3ImgBak = aSource.Pic3ImgBak;
            App3DownloadUrl = aSource.App3DownloadUrl;
            App3DownloadUrlBak = aSource.App3DownloadUrlBak;
            Pause = aSource.Pause;
            PauseBak = aSource.PauseBak;
            Repeat = aSource.Repeat;
            RepeatBak = aSource.RepeatBak;
            Reason = aSource.Reason;
            PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;
            PhoneLibRelations = aSource.PhoneLibRelations;
            AppLibRelationsBak = aSource.AppLibRelationsBak;
            AppLibRelations = aSource.AppLibRelations;
            ImageLibRelationsBak = aSource.ImageLibRelationsBak;
            ImageLibRelations = aSource.ImageLibRelations;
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

        public virtual void SqlSetDescText(object value)
        {
            _DescText = (String)Convert.ToString(value);
        }

        public virtual void SqlSetDescTextBak(object value)
        {
            _DescTextBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetShowUrl(object value)
        {
            _ShowUrl = (String)Convert.ToString(value);
        }

        public virtual void SqlSetShowUrlBak(object value)
        {
            _ShowUrlBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetTargetUrl(object value)
        {
            _TargetUrl = (String)Convert.ToString(value);
        }

        public virtual void SqlSetTargetUrlBak(object value)
        {
            _TargetUrlBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp1Desc(object value)
        {
            _App1Desc = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp1DescBak(object value)
        {
            _App1DescBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp2Desc(object value)
        {
            _App2Desc = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp2DescBak(object value)
        {
            _App2DescBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp3Desc(object value)
        {
            _App3Desc = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp3DescBak(object value)
        {
            _App3DescBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetMore(object value)
        {
            _More = (String)Convert.ToString(value);
        }

        public virtual void SqlSetMoreBak(object value)
        {
            _MoreBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetPicImg(object value)
        {
            _PicImg = (String)Convert.ToString(value);
        }

        public virtual void SqlSetPicImgBak(object value)
        {
            _PicImgBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp1Name(object value)
        {
            _App1Name = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp1NameBak(object value)
        {
            _App1NameBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetPic1Img(object value)
        {
            _Pic1Img = (String)Convert.ToString(value);
        }

        public virtual void SqlSetPic1ImgBak(object value)
        {
            _Pic1ImgBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp1DownloadUrl(object value)
        {
            _App1DownloadUrl = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp1DownloadUrlBak(object value)
        {
            _App1DownloadUrlBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp2Name(object value)
        {
            _App2Name = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp2NameBak(object value)
        {
            _App2NameBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetPic2Img(object value)
        {
            _Pic2Img = (String)Convert.ToString(value);
        }

        public virtual void SqlSetPic2ImgBak(object value)
        {
            _Pic2ImgBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp2DownloadUrl(object value)
        {
            _App2DownloadUrl = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp2DownloadUrlBak(object value)
        {
            _App2DownloadUrlBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp3Name(object value)
        {
            _App3Name = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp3NameBak(object value)
        {
            _App3NameBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetPic3Img(object value)
        {
            _Pic3Img = (String)Convert.ToString(value);
        }

        public virtual void SqlSetPic3ImgBak(object value)
        {
            _Pic3ImgBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp3DownloadUrl(object value)
        {
            _App3DownloadUrl = (String)Convert.ToString(value);
        }

        public virtual void SqlSetApp3DownloadUrlBak(object value)
        {
            _App3DownloadUrlBak = (String)Convert.ToString(value);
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

        public virtual void SqlSetReason(object value)
        {
            _Reason = (String)Convert.ToString(value);
        }

        public virtual void SqlSetPhoneLibRelationsBak(object value)
        {
            _PhoneLibRelationsBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetPhoneLibRelations(object value)
        {
            _PhoneLibRelations = (String)Convert.ToString(value);
        }

        public virtual void SqlSetAppLibRelationsBak(object value)
        {
            _AppLibRelationsBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetAppLibRelations(object value)
        {
            _AppLibRelations = (String)Convert.ToString(value);
        }

        public virtual void SqlSetImageLibRelationsBak(object value)
        {
            _ImageLibRelationsBak = (String)Convert.ToString(value);
        }

        public virtual void SqlSetImageLibRelations(object value)
        {
            _ImageLibRelations = (String)Convert.ToString(value);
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

        public virtual String SqlGetDescText()
        {
            return _DescText;
        }

        public virtual String SqlGetDescTextBak()
        {
            return _DescTextBak;
        }

        public virtual String SqlGetShowUrl()
        {
            return _ShowUrl;
        }

        public virtual String SqlGetShowUrlBak()
        {
            return _ShowUrlBak;
        }

        public virtual String SqlGetTargetUrl()
        {
            return _TargetUrl;
        }

        public virtual String SqlGetTargetUrlBak()
        {
            return _TargetUrlBak;
        }

        public virtual String SqlGetApp1Desc()
        {
            return _App1Desc;
        }

        public virtual String SqlGetApp1DescBak()
        {
            return _App1DescBak;
        }

        public virtual String SqlGetApp2Desc()
        {
            return _App2Desc;
        }

        public virtual String SqlGetApp2DescBak()
        {
            return _App2DescBak;
        }

        public virtual String SqlGetApp3Desc()
        {
            return _App3Desc;
        }

        public virtual String SqlGetApp3DescBak()
        {
            return _App3DescBak;
        }

        public virtual String SqlGetMore()
        {
            return _More;
        }

        public virtual String SqlGetMoreBak()
        {
            return _MoreBak;
        }

        public virtual String SqlGetPicImg()
        {
            return _PicImg;
        }

        public virtual String SqlGetPicImgBak()
        {
            return _PicImgBak;
        }

        public virtual String SqlGetApp1Name()
        {
            return _App1Name;
        }

        public virtual String SqlGetApp1NameBak()
        {
            return _App1NameBak;
        }

        public virtual String SqlGetPic1Img()
        {
            return _Pic1Img;
        }

        public virtual String SqlGetPic1ImgBak()
        {
            return _Pic1ImgBak;
        }

        public virtual String SqlGetApp1DownloadUrl()
        {
            return _App1DownloadUrl;
        }

        public virtual String SqlGetApp1DownloadUrlBak()
        {
            return _App1DownloadUrlBak;
        }

        public virtual String SqlGetApp2Name()
        {
            return _App2Name;
        }

        public virtual String SqlGetApp2NameBak()
        {
            return _App2NameBak;
        }

        public virtual String SqlGetPic2Img()
        {
            return _Pic2Img;
        }

        public virtual String SqlGetPic2ImgBak()
        {
            return _Pic2ImgBak;
        }

        public virtual String SqlGetApp2DownloadUrl()
        {
            return _App2DownloadUrl;
        }

        public virtual String SqlGetApp2DownloadUrlBak()
        {
            return _App2DownloadUrlBak;
        }

        public virtual String SqlGetApp3Name()
        {
            return _App3Name;
        }

        public virtual String SqlGetApp3NameBak()
        {
            return _App3NameBak;
        }

        public virtual String SqlGetPic3Img()
        {
            return _Pic3Img;
        }

        public virtual String SqlGetPic3ImgBak()
        {
            return _Pic3ImgBak;
        }

        public virtual String SqlGetApp3DownloadUrl()
        {
            return _App3DownloadUrl;
        }

        public virtual String SqlGetApp3DownloadUrlBak()
        {
            return _App3DownloadUrlBak;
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

        public virtual String SqlGetReason()
        {
            return _Reason;
        }

        public virtual String SqlGetPhoneLibRelationsBak()
        {
            return _PhoneLibRelationsBak;
        }

        public virtual String SqlGetPhoneLibRelations()
        {
            return _PhoneLibRelations;
        }

        public virtual String SqlGetAppLibRelationsBak()
        {
            return _AppLibRelationsBak;
        }

        public virtual String SqlGetAppLibRelations()
        {
            return _AppLibRelations;
        }

        public virtual String SqlGetImageLibRelationsBak()
        {
            return _ImageLibRelationsBak;
        }

        public virtual String SqlGetImageLibRelations()
        {
            return _ImageLibRelations;
        }

        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _LastUpdateTime;
        }
    }
}
