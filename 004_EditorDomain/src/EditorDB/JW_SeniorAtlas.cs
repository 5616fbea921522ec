/*
 * Holds one row of the JW_SeniorAtlas table as an object that user-interface bindings can watch.
 * Each public property keeps its value in a private backing field and raises PropertyChanged with
 * its own name on every set. Most content fields come in pairs with a Bak partner, and nothing in
 * this class moves values between the two. Copy overwrites every property from another instance
 * through the setters, so it raises one notification per property. The SqlSet methods convert raw
 * values straight into the backing fields without notifying, the SqlGet methods hand the fields
 * back with enums cast to short, and TableName and Primarykey name the table and its key column.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using Editor.Domain.CommEnum;



namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// AD广告表（分享）
    /// </summary>
    public class JW_SeniorAtlas : INotifyPropertyChanged
    {
        /// <summary>
        /// UUID
        /// </summary>
        public virtual long UUID
        {
            // The getter returns the backing field as is. Nothing is computed or loaded on read,
            // and every property below works the same way.
            get { return _UUID; }
            set
            {
                // The value is stored without comparing it to the old one, so assigning an equal
                // UUID still raises a change notification.
                _UUID = value;
                // This literal must match the property name exactly, because bindings match on the
                // string. If the property is renamed and the literal is not, listeners keep
                // watching a name that never fires.
                NotifyPropertyChanged("UUID");
            }
        }
        /// <summary>
        /// SqlSetUUID writes this field directly, so loading a row raises no PropertyChanged. UUID
        /// is the only column listed in Primarykey.
        /// </summary>
        private long _UUID;

        /// <summary>
        /// ID
        /// </summary>
        public virtual long ID
        {
            get { return _ID; }
            set
            {
                _ID = value;
                NotifyPropertyChanged("ID");
            }
        }
        /// <summary>
        /// SqlSetID fills this through Convert.ToInt64. A boxed int 7 or the string "7" both give
        /// 7, a null object gives 0, and DBNull.Value throws InvalidCastException.
        /// </summary>
        private long _ID;

        /// <summary>
        /// PlanUUID
        /// </summary>
        public virtual long PlanUUID
        {
            get { return _PlanUUID; }
            set
            {
                _PlanUUID = value;
                NotifyPropertyChanged("PlanUUID");
            }
        }
        /// <summary>
        /// Like the other long fields, this starts at 0 and is loaded through Convert.ToInt64, so a
        /// source value outside the Int64 range throws OverflowException instead of being
        /// truncated.
        /// </summary>
        private long _PlanUUID;

        /// <summary>
        /// PlanID
        /// </summary>
        public virtual long PlanID
        {
            get { return _PlanID; }
            set
            {
                _PlanID = value;
                NotifyPropertyChanged("PlanID");
            }
        }
        /// <summary>
        /// PlanID is independent of PlanUUID here, and nothing in this class keeps the two
        /// consistent.
        /// </summary>
        private long _PlanID;

        /// <summary>
        /// GroupUUID
        /// </summary>
        public virtual long GroupUUID
        {
            get { return _GroupUUID; }
            set
            {
                _GroupUUID = value;
                NotifyPropertyChanged("GroupUUID");
            }
        }
        /// <summary>
        /// GroupUUID follows the same long pattern as PlanUUID and defaults to 0, because neither
        /// the initializer nor the constructor sets it.
        /// </summary>
        private long _GroupUUID;

        /// <summary>
        /// GroupID
        /// </summary>
        public virtual long GroupID
        {
            get { return _GroupID; }
            set
            {
                _GroupID = value;
                NotifyPropertyChanged("GroupID");
            }
        }
        /// <summary>
        /// GroupID is loaded through Convert.ToInt64 like the other identifiers and reaches storage
        /// through SqlGetGroupID unchanged.
        /// </summary>
        private long _GroupID;

        /// <summary>
        /// ConflictsStatus
        /// </summary>
        public virtual int ConflictsStatus
        {
            get { return _ConflictsStatus; }
            set
            {
                _ConflictsStatus = value;
                NotifyPropertyChanged("ConflictsStatus");
            }
        }
        /// <summary>
        /// SqlSetConflictsStatus uses Convert.ToInt32, so a boxed long 5 becomes 5, while
        /// 3000000000 exceeds Int32 and throws OverflowException. The value is a plain int, not an
        /// enum.
        /// </summary>
        private int _ConflictsStatus;

        /// <summary>
        /// RepeatStatus
        /// </summary>
        public virtual int RepeatStatus
        {
            get { return _RepeatStatus; }
            set
            {
                _RepeatStatus = value;
                NotifyPropertyChanged("RepeatStatus");
            }
        }
        /// <summary>
        /// RepeatStatus is an int status, separate from the long Repeat count further down. Both
        /// default to 0.
        /// </summary>
        private int _RepeatStatus;

        /// <summary>
        /// OnlineStatus
        /// </summary>
        public virtual EOnlineStatus OnlineStatus
        {
            get { return _OnlineStatus; }
            set
            {
                _OnlineStatus = value;
                NotifyPropertyChanged("OnlineStatus");
            }
        }
        /// <summary>
        /// SqlSetOnlineStatus unboxes with (short)value, and C# unboxing needs the exact boxed
        /// type. A boxed Int16 3 becomes (EOnlineStatus)3, but a boxed Int32 3 throws
        /// InvalidCastException. SqlGetOnlineStatus casts back to short for the same column type.
        /// </summary>
        private EOnlineStatus _OnlineStatus = EOnlineStatus.None;

        /// <summary>
        /// LocalStatus
        /// </summary>
        public virtual string LocalStatus
        {
            get { return _LocalStatus; }
            set
            {
                _LocalStatus = value;
                NotifyPropertyChanged("LocalStatus");
            }
        }
        /// <summary>
        /// Convert.ToString in SqlSetLocalStatus turns both null and DBNull.Value into an empty
        /// string, so a loaded row never leaves this null. The public setter, however, accepts
        /// null.
        /// </summary>
        private string _LocalStatus = string.Empty;

        /// <summary>
        /// 标签
        /// </summary>
        public virtual ETagType Tag
        {
            get { return _Tag; }
            set
            {
                _Tag = value;
                NotifyPropertyChanged("Tag");
            }
        }
        /// <summary>
        /// This field has no initializer and the constructor does not set it, so a new object holds
        /// enum value 0 whether or not ETagType names it. SqlSetTag needs a boxed short, as
        /// OnlineStatus does.
        /// </summary>
        private ETagType _Tag;

        /// <summary>
        /// 标签备用
        /// </summary>
        public virtual ETagType TagBak
        {
            get { return _TagBak; }
            set
            {
                _TagBak = value;
                NotifyPropertyChanged("TagBak");
            }
        }
        /// <summary>
        /// TagBak is stored apart from Tag. Copy moves both, but no code here ever fills one from
        /// the other.
        /// </summary>
        private ETagType _TagBak;

        /// <summary>
        /// 标题
        /// </summary>
        public virtual string Title
        {
            get { return _Title; }
            set
            {
                _Title = value;
                NotifyPropertyChanged("Title");
            }
        }
        /// <summary>
        /// Title starts as an empty string through both this initializer and the constructor. When
        /// loaded from data, null becomes empty through Convert.ToString.
        /// </summary>
        private string _Title = string.Empty;

        /// <summary>
        /// 标题备用
        /// </summary>
        public virtual string TitleBak
        {
            get { return _TitleBak; }
            set
            {
                _TitleBak = value;
                NotifyPropertyChanged("TitleBak");
            }
        }
        /// <summary>
        /// TitleBak is written only through its own setter, Copy or SqlSetTitleBak. Changing Title
        /// leaves it untouched.
        /// </summary>
        private string _TitleBak = string.Empty;

        /// <summary>
        /// 描述
        /// </summary>
        public virtual string DescText
        {
            get { return _DescText; }
            set
            {
                _DescText = value;
                NotifyPropertyChanged("DescText");
            }
        }
        /// <summary>
        /// DescText is kept as a plain string with no length limit or trimming applied here.
        /// </summary>
        private string _DescText = string.Empty;

        /// <summary>
        /// 描述备用
        /// </summary>
        public virtual string DescTextBak
        {
            get { return _DescTextBak; }
            set
            {
                _DescTextBak = value;
                NotifyPropertyChanged("DescTextBak");
            }
        }
        /// <summary>
        /// DescTextBak pairs with DescText in the same independent way as the other Bak fields.
        /// </summary>
        private string _DescTextBak = string.Empty;

        /// <summary>
        /// 跳转地址
        /// </summary>
        public virtual string ShowUrl
        {
            get { return _ShowUrl; }
            set
            {
                _ShowUrl = value;
                NotifyPropertyChanged("ShowUrl");
            }
        }
        /// <summary>
        /// ShowUrl is stored as given, and nothing here checks that it is a well-formed address.
        /// </summary>
        private string _ShowUrl = string.Empty;

        /// <summary>
        /// 跳转地址备用
        /// </summary>
        public virtual string ShowUrlBak
        {
            get { return _ShowUrlBak; }
            set
            {
                _ShowUrlBak = value;
                NotifyPropertyChanged("ShowUrlBak");
            }
        }
        /// <summary>
        /// ShowUrlBak defaults to empty and is loaded through Convert.ToString like every string
        /// field.
        /// </summary>
        private string _ShowUrlBak = string.Empty;

        /// <summary>
        /// 目标地址
        /// </summary>
        public virtual string TargetUrl
        {
            get { return _TargetUrl; }
            set
            {
                _TargetUrl = value;
                NotifyPropertyChanged("TargetUrl");
            }
        }
        /// <summary>
        /// TargetUrl is a separate string from ShowUrl, and neither is derived from the other.
        /// </summary>
        private string _TargetUrl = string.Empty;

        /// <summary>
        /// 目标地址备用
        /// </summary>
        public virtual string TargetUrlBak
        {
            get { return _TargetUrlBak; }
            set
            {
                _TargetUrlBak = value;
                NotifyPropertyChanged("TargetUrlBak");
            }
        }
        /// <summary>
        /// TargetUrlBak follows the same empty-default string pattern.
        /// </summary>
        private string _TargetUrlBak = string.Empty;

        /// <summary>
        /// 图片1
        /// </summary>
        public virtual string PicImg1
        {
            get { return _PicImg1; }
            set
            {
                _PicImg1 = value;
                NotifyPropertyChanged("PicImg1");
            }
        }
        /// <summary>
        /// The three picture slots are independent strings. An empty string is the default for an
        /// unset slot, not null.
        /// </summary>
        private string _PicImg1 = string.Empty;

        /// <summary>
        /// 图片1备用
        /// </summary>
        public virtual string PicImg1Bak
        {
            get { return _PicImg1Bak; }
            set
            {
                _PicImg1Bak = value;
                NotifyPropertyChanged("PicImg1Bak");
            }
        }
        private string _PicImg1Bak = string.Empty;

        /// <summary>
        /// 图片2
        /// </summary>
        public virtual string PicImg2
        {
            get { return _PicImg2; }
            set
            {
                _PicImg2 = value;
                NotifyPropertyChanged("PicImg2");
            }
        }
        /// <summary>
        /// PicImg2 and its Bak partner behave exactly like slot 1.
        /// </summary>
        private string _PicImg2 = string.Empty;

        /// <summary>
        /// 图片2备用
        /// </summary>
        public virtual string PicImg2Bak
        {
            get { return _PicImg2Bak; }
            set
            {
                _PicImg2Bak = value;
                NotifyPropertyChanged("PicImg2Bak");
            }
        }
        private string _PicImg2Bak = string.Empty;

        /// <summary>
        /// 图片3
        /// </summary>
        public virtual string PicImg3
        {
            get { return _PicImg3; }
            set
            {
                _PicImg3 = value;
                NotifyPropertyChanged("PicImg3");
            }
        }
        /// <summary>
        /// PicImg3 is the last picture slot, and nothing here enforces any order of filling the
        /// three slots.
        /// </summary>
        private string _PicImg3 = string.Empty;

        /// <summary>
        /// 图片3备用
        /// </summary>
        public virtual string PicImg3Bak
        {
            get { return _PicImg3Bak; }
            set
            {
                _PicImg3Bak = value;
                NotifyPropertyChanged("PicImg3Bak");
            }
        }
        private string _PicImg3Bak = string.Empty;

        /// <summary>
        /// 暂停
        /// </summary>
        public virtual EPause Pause
        {
            get { return _Pause; }
            set
            {
                _Pause = value;
                NotifyPropertyChanged("Pause");
            }
        }
        /// <summary>
        /// Pause, like Tag, defaults to enum value 0 and is read from data by unboxing a short. A
        /// boxed value of any other integer type throws InvalidCastException.
        /// </summary>
        private EPause _Pause;

        /// <summary>
        /// 暂停备用
        /// </summary>
        public virtual EPause PauseBak
        {
            get { return _PauseBak; }
            set
            {
                _PauseBak = value;
                NotifyPropertyChanged("PauseBak");
            }
        }
        /// <summary>
        /// PauseBak is loaded and saved as a short just as Pause is, through SqlSetPauseBak and
        /// SqlGetPauseBak.
        /// </summary>
        private EPause _PauseBak;

        /// <summary>
        /// 重复
        /// </summary>
        public virtual long Repeat
        {
            get { return _Repeat; }
            set
            {
                _Repeat = value;
                NotifyPropertyChanged("Repeat");
            }
        }
        /// <summary>
        /// Repeat is a long, unlike the int RepeatStatus, so SqlGetRepeat returns long and
        /// SqlSetRepeat converts with Convert.ToInt64.
        /// </summary>
        private long _Repeat;

        /// <summary>
        /// 重复备用
        /// </summary>
        public virtual long RepeatBak
        {
            get { return _RepeatBak; }
            set
            {
                _RepeatBak = value;
                NotifyPropertyChanged("RepeatBak");
            }
        }
        /// <summary>
        /// RepeatBak mirrors Repeat in type and conversion.
        /// </summary>
        private long _RepeatBak;

        /// <summary>
        /// 理由
        /// </summary>
        public virtual string Reason
        {
            get { return _Reason; }
            set
            {
                _Reason = value;
                NotifyPropertyChanged("Reason");
            }
        }
        /// <summary>
        /// Reason has no Bak partner, and it is reset to empty in the constructor like the other
        /// strings.
        /// </summary>
        private string _Reason = string.Empty;

        /// <summary>
        /// PhoneLibRelations备用
        /// </summary>
        public virtual string PhoneLibRelationsBak
        {
            get { return _PhoneLibRelationsBak; }
            set
            {
                _PhoneLibRelationsBak = value;
                NotifyPropertyChanged("PhoneLibRelationsBak");
            }
        }
        /// <summary>
        /// The Bak field is declared before its partner here. Copy and the Sql methods follow the
        /// same order, which has no effect on the result.
        /// </summary>
        private string _PhoneLibRelationsBak = string.Empty;

        /// <summary>
        /// PhoneLibRelations
        /// </summary>
        public virtual string PhoneLibRelations
        {
            get { return _PhoneLibRelations; }
            set
            {
                _PhoneLibRelations = value;
                NotifyPropertyChanged("PhoneLibRelations");
            }
        }
        /// <summary>
        /// PhoneLibRelations is held as one string. Any structure inside it is not parsed or
        /// checked in this class.
        /// </summary>
        private string _PhoneLibRelations = string.Empty;

        /// <summary>
        /// AppLibRelations备用
        /// </summary>
        public virtual string AppLibRelationsBak
        {
            get { return _AppLibRelationsBak; }
            set
            {
                _AppLibRelationsBak = value;
                NotifyPropertyChanged("AppLibRelationsBak");
            }
        }
        /// <summary>
        /// AppLibRelationsBak follows the same pattern as the phone pair.
        /// </summary>
        private string _AppLibRelationsBak = string.Empty;

        /// <summary>
        /// AppLibRelations
        /// </summary>
        public virtual string AppLibRelations
        {
            get { return _AppLibRelations; }
            set
            {
                _AppLibRelations = value;
                NotifyPropertyChanged("AppLibRelations");
            }
        }
        /// <summary>
        /// AppLibRelations is stored opaquely, like PhoneLibRelations.
        /// </summary>
        private string _AppLibRelations = string.Empty;

        /// <summary>
        /// ImageLibRelations备用
        /// </summary>
        public virtual string ImageLibRelationsBak
        {
            get { return _ImageLibRelationsBak; }
            set
            {
                _ImageLibRelationsBak = value;
                NotifyPropertyChanged("ImageLibRelationsBak");
            }
        }
        /// <summary>
        /// ImageLibRelationsBak defaults to empty, and null from data becomes empty.
        /// </summary>
        private string _ImageLibRelationsBak = string.Empty;

        /// <summary>
        /// ImageLibRelations
        /// </summary>
        public virtual string ImageLibRelations
        {
            get { return _ImageLibRelations; }
            set
            {
                _ImageLibRelations = value;
                NotifyPropertyChanged("ImageLibRelations");
            }
        }
        /// <summary>
        /// ImageLibRelations completes the three relation pairs, and Copy moves them together.
        /// </summary>
        private string _ImageLibRelations = string.Empty;

        /// <summary>
        /// 当前记录最后一次操作时间
        /// </summary>
        public virtual DateTime LastUpdateTime
        {
            get { return _LastUpdateTime; }
            set
            {
                _LastUpdateTime = value;
                NotifyPropertyChanged("LastUpdateTime");
            }
        }
        /// <summary>
        /// SqlSetLastUpdateTime uses Convert.ToDateTime. A string is parsed with the current
        /// culture, a null object gives DateTime.MinValue, and DBNull.Value throws
        /// InvalidCastException.
        /// </summary>
        private DateTime _LastUpdateTime;

        /// <summary>
        /// 表名
        /// </summary>
        public static readonly string TableName = "JW_SeniorAtlas";

        /// <summary>
        /// 主键 
        /// </summary>
        public static readonly List<string> Primarykey = new List<string>() { "UUID" };

        #region 事件
        /// <summary>
        /// The event stays null until a handler subscribes. Copy does not carry handlers over from
        /// the source.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 通知属性改变
        /// </summary>
        /// <param name="info"></param>
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event is null, so this check skips the raise instead of
            // throwing NullReferenceException.
            if (PropertyChanged != null)
            {
                // Handlers run synchronously on the calling thread, with this object as sender and
                // the passed name in the arguments.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        #region Copy
        /// <summary>
        /// 复制到本体
        /// </summary>
        /// <param name="aSource">源对象</param>
        public virtual void Copy(JW_SeniorAtlas aSource)
        {
            // A null source leaves this object unchanged, with no exception and no notifications.
            if (aSource != null)
            {
                // Copy assigns through the public setters, so every line raises PropertyChanged. A
                // handler that fires during the UUID assignment sees the remaining properties
                // still holding their old values.
                this.UUID = aSource.UUID;  
                this.ID = aSource.ID;  
                this.PlanUUID = aSource.PlanUUID;  
                this.PlanID = aSource.PlanID;  
                this.GroupUUID = aSource.GroupUUID;  
                this.GroupID = aSource.GroupID;  
                this.ConflictsStatus = aSource.ConflictsStatus;  
                this.RepeatStatus = aSource.RepeatStatus;  
                // Enum values copy by value, so later changes on the source do not reach this
                // object.
                this.OnlineStatus = aSource.OnlineStatus;  
                this.LocalStatus = aSource.LocalStatus;  
                this.Tag = aSource.Tag;  
                this.TagBak = aSource.TagBak;  
                // Strings are shared by reference, which is harmless because .NET strings are
                // immutable.
                this.Title = aSource.Title;  
                this.TitleBak = aSource.TitleBak;  
                this.DescText = aSource.DescText;  
                this.DescTextBak = aSource.DescTextBak;  
                this.ShowUrl = aSource.ShowUrl;  
                this.ShowUrlBak = aSource.ShowUrlBak;  
                this.TargetUrl = aSource.TargetUrl;  
                this.TargetUrlBak = aSource.TargetUrlBak;  
                this.PicImg1 = aSource.PicImg1;  
                this.PicImg1Bak = aSource.PicImg1Bak;  
                this.PicImg2 = aSource.PicImg2;  
                this.PicImg2Bak = aSource.PicImg2Bak;  
                this.PicImg3 = aSource.PicImg3;  
                this.PicImg3Bak = aSource.PicImg3Bak;  
                // Pause and PauseBak are copied as they stand, with no check that the enum values
                // are named members.
                this.Pause = aSource.Pause;  
                this.PauseBak = aSource.PauseBak;  
                this.Repeat = aSource.Repeat;  
                this.RepeatBak = aSource.RepeatBak;  
                this.Reason = aSource.Reason;  
                // Each Bak value comes from the source's own Bak field, not from this object's
                // current primary value.
                this.PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;  
                this.PhoneLibRelations = aSource.PhoneLibRelations;  
                this.AppLibRelationsBak = aSource.AppLibRelationsBak;  
                this.AppLibRelations = aSource.AppLibRelations;  
                this.ImageLibRelationsBak = aSource.ImageLibRelationsBak;  
                this.ImageLibRelations = aSource.ImageLibRelations;  
                // LastUpdateTime takes the source's time rather than the current time, so a copy
                // keeps the source's timestamp.
                this.LastUpdateTime = aSource.LastUpdateTime;  
            }
        }
        #endregion

        #region Set Sql

        /// <summary>
        /// SetUUID
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetUUID(object value) { _UUID = Convert.ToInt64(value); }
        /// <summary>
        /// SetID
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetID(object value) { _ID = Convert.ToInt64(value); }
        /// <summary>
        /// SetPlanUUID
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetPlanUUID(object value) { _PlanUUID = Convert.ToInt64(value); }
        /// <summary>
        /// SetPlanID
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetPlanID(object value) { _PlanID = Convert.ToInt64(value); }
        /// <summary>
        /// SetGroupUUID
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetGroupUUID(object value) { _GroupUUID = Convert.ToInt64(value); }
        /// <summary>
        /// SetGroupID
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetGroupID(object value) { _GroupID = Convert.ToInt64(value); }
        /// <summary>
        /// SetConflictsStatus
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetConflictsStatus(object value) { _ConflictsStatus = Convert.ToInt32(value); }
        /// <summary>
        /// SetRepeatStatus
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetRepeatStatus(object value) { _RepeatStatus = Convert.ToInt32(value); }
        /// <summary>
        /// SetOnlineStatus
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetOnlineStatus(object value) { _OnlineStatus = (EOnlineStatus)(short)value; }
        /// <summary>
        /// SetLocalStatus
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetLocalStatus(object value) { _LocalStatus = Convert.ToString(value); }
        /// <summary>
        /// SetTag
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetTag(object value) { _Tag = (ETagType)(short)value; }
        /// <summary>
        /// SetTagBak
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetTagBak(object value) { _TagBak = (ETagType)(short)value; }
        /// <summary>
        /// SetTitle
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetTitle(object value) { _Title = Convert.ToString(value); }
        /// <summary>
        /// SetTitleBak
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetTitleBak(object value) { _TitleBak = Convert.ToString(value); }
        /// <summary>
        /// SetDescText
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetDescText(object value) { _DescText = Convert.ToString(value); }
        /// <summary>
        /// SetDescTextBak
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetDescTextBak(object value) { _DescTextBak = Convert.ToString(value); }
        /// <summary>
        /// SetShowUrl
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetShowUrl(object value) { _ShowUrl = Convert.ToString(value); }
        /// <summary>
        /// SetShowUrlBak
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetShowUrlBak(object value) { _ShowUrlBak = Convert.ToString(value); }
        /// <summary>
        /// SetTargetUrl
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetTargetUrl(object value) { _TargetUrl = Convert.ToString(value); }
        /// <summary>
        /// SetTargetUrlBak
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetTargetUrlBak(object value) { _TargetUrlBak = Convert.ToString(value); }
        /// <summary>
        /// SetPicImg1
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetPicImg1(object value) { _PicImg1 = Convert.ToString(value); }
        /// <summary>
        /// SetPicImg1Bak
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetPicImg1Bak(object value) { _PicImg1Bak = Convert.ToString(value); }
        /// <summary>
        /// SetPicImg2
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetPicImg2(object value) { _PicImg2 = Convert.ToString(value); }
        /// <summary>
        /// SetPicImg2Bak
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetPicImg2Bak(object value) { _PicImg2Bak = Convert.ToString(value); }
        /// <summary>
        /// SetPicImg3
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetPicImg3(object value) { _PicImg3 = Convert.ToString(value); }
        /// <summary>
        /// SetPicImg3Bak
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetPicImg3Bak(object value) { _PicImg3Bak = Convert.ToString(value); }
        /// <summary>
        /// SetPause
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetPause(object value) { _Pause = (EPause)(short)value; }
        /// <summary>
        /// SetPauseBak
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetPauseBak(object value) { _PauseBak = (EPause)(short)value; }
        /// <summary>
        /// SetRepeat
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetRepeat(object value) { _Repeat = Convert.ToInt64(value); }
        /// <summary>
        /// SetRepeatBak
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetRepeatBak(object value) { _RepeatBak = Convert.ToInt64(value); }
        /// <summary>
        /// SetReason
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetReason(object value) { _Reason = Convert.ToString(value); }
        /// <summary>
        /// SetPhoneLibRelationsBak
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetPhoneLibRelationsBak(object value) { _PhoneLibRelationsBak = Convert.ToString(value); }
        /// <summary>
        /// SetPhoneLibRelations
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetPhoneLibRelations(object value) { _PhoneLibRelations = Convert.ToString(value); }
        /// <summary>
        /// SetAppLibRelationsBak
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetAppLibRelationsBak(object value) { _AppLibRelationsBak = Convert.ToString(value); }
        /// <summary>
        /// SetAppLibRelations
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetAppLibRelations(object value) { _AppLibRelations = Convert.ToString(value); }
        /// <summary>
        /// SetImageLibRelationsBak
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetImageLibRelationsBak(object value) { _ImageLibRelationsBak = Convert.ToString(value); }
        /// <summary>
        /// SetImageLibRelations
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetImageLibRelations(object value) { _ImageLibRelations = Convert.ToString(value); }
        /// <summary>
        /// SetLastUpdateTime
        /// <summary>
        /// <param name="value">对应属性的值</param>
        public virtual void SqlSetLastUpdateTime(object value) { _LastUpdateTime = Convert.ToDateTime(value); }
        #endregion

        #region Get Sql
        /// <summary>
        /// SqlGetUUID
        /// <summary>
        public virtual long SqlGetUUID() { return _UUID; }
        /// <summary>
        /// SqlGetID
        /// <summary>
        public virtual long SqlGetID() { return _ID; }
        /// <summary>
        /// SqlGetPlanUUID
        /// <summary>
        public virtual long SqlGetPlanUUID() { return _PlanUUID; }
        /// <summary>
        /// SqlGetPlanID
        /// <summary>
        public virtual long SqlGetPlanID() { return _PlanID; }
        /// <summary>
        /// SqlGetGroupUUID
        /// <summary>
        public virtual long SqlGetGroupUUID() { return _GroupUUID; }
        /// <summary>
        /// SqlGetGroupID
        /// <summary>
        public virtual long SqlGetGroupID() { return _GroupID; }
        /// <summary>
        /// SqlGetConflictsStatus
        /// <summary>
        public virtual int SqlGetConflictsStatus() { return _ConflictsStatus; }
        /// <summary>
        /// SqlGetRepeatStatus
        /// <summary>
        public virtual int SqlGetRepeatStatus() { return _RepeatStatus; }
        /// <summary>
        /// SqlGetOnlineStatus
        /// <summary>
        public virtual short SqlGetOnlineStatus() { return (short)_OnlineStatus; }
        /// <summary>
        /// SqlGetLocalStatus
        /// <summary>
        public virtual string SqlGetLocalStatus() { return _LocalStatus; }
        /// <summary>
        /// SqlGetTag
        /// <summary>
        public virtual short SqlGetTag() { return (short)_Tag; }
        /// <summary>
        /// SqlGetTagBak
        /// <summary>
        public virtual short SqlGetTagBak() { return (short)_TagBak; }
        /// <summary>
        /// SqlGetTitle
        /// <summary>
        public virtual string SqlGetTitle() { return _Title; }
        /// <summary>
        /// SqlGetTitleBak
        /// <summary>
        public virtual string SqlGetTitleBak() { return _TitleBak; }
        /// <summary>
        /// SqlGetDescText
        /// <summary>
        public virtual string SqlGetDescText() { return _DescText; }
        /// <summary>
        /// SqlGetDescTextBak
        /// <summary>
        public virtual string SqlGetDescTextBak() { return _DescTextBak; }
        /// <summary>
        /// SqlGetShowUrl
        /// <summary>
        public virtual string SqlGetShowUrl() { return _ShowUrl; }
        /// <summary>
        /// SqlGetShowUrlBak
        /// <summary>
        public virtual string SqlGetShowUrlBak() { return _ShowUrlBak; }
        /// <summary>
        /// SqlGetTargetUrl
        /// <summary>
        public virtual string SqlGetTargetUrl() { return _TargetUrl; }
        /// <summary>
        /// SqlGetTargetUrlBak
        /// <summary>
        public virtual string SqlGetTargetUrlBak() { return _TargetUrlBak; }
        /// <summary>
        /// SqlGetPicImg1
        /// <summary>
        public virtual string SqlGetPicImg1() { return _PicImg1; }
        /// <summary>
        /// SqlGetPicImg1Bak
        /// <summary>
        public virtual string SqlGetPicImg1Bak() { return _PicImg1Bak; }
        /// <summary>
        /// SqlGetPicImg2
        /// <summary>
        public virtual string SqlGetPicImg2() { return _PicImg2; }
        /// <summary>
        /// SqlGetPicImg2Bak
        /// <summary>
        public virtual string SqlGetPicImg2Bak() { return _PicImg2Bak; }
        /// <summary>
        /// SqlGetPicImg3
        /// <summary>
        public virtual string SqlGetPicImg3() { return _PicImg3; }
        /// <summary>
        /// SqlGetPicImg3Bak
        /// <summary>
        public virtual string SqlGetPicImg3Bak() { return _PicImg3Bak; }
        /// <summary>
        /// SqlGetPause
        /// <summary>
        public virtual short SqlGetPause() { return (short)_Pause; }
        /// <summary>
        /// SqlGetPauseBak
        /// <summary>
        public virtual short SqlGetPauseBak() { return (short)_PauseBak; }
        /// <summary>
        /// SqlGetRepeat
        /// <summary>
        public virtual long SqlGetRepeat() { return _Repeat; }
        /// <summary>
        /// SqlGetRepeatBak
        /// <summary>
        public virtual long SqlGetRepeatBak() { return _RepeatBak; }
        /// <summary>
        /// SqlGetReason
        /// <summary>
        public virtual string SqlGetReason() { return _Reason; }
        /// <summary>
        /// SqlGetPhoneLibRelationsBak
        /// <summary>
        public virtual string SqlGetPhoneLibRelationsBak() { return _PhoneLibRelationsBak; }
        /// <summary>
        /// SqlGetPhoneLibRelations
        /// <summary>
        public virtual string SqlGetPhoneLibRelations() { return _PhoneLibRelations; }
        /// <summary>
        /// SqlGetAppLibRelationsBak
        /// <summary>
        public virtual string SqlGetAppLibRelationsBak() { return _AppLibRelationsBak; }
        /// <summary>
        /// SqlGetAppLibRelations
        /// <summary>
        public virtual string SqlGetAppLibRelations() { return _AppLibRelations; }
        /// <summary>
        /// SqlGetImageLibRelationsBak
        /// <summary>
        public virtual string SqlGetImageLibRelationsBak() { return _ImageLibRelationsBak; }
        /// <summary>
        /// SqlGetImageLibRelations
        /// <summary>
        public virtual string SqlGetImageLibRelations() { return _ImageLibRelations; }
        /// <summary>
        /// SqlGetLastUpdateTime
        /// <summary>
        public virtual DateTime SqlGetLastUpdateTime() { return _LastUpdateTime; }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public JW_SeniorAtlas() 
        {
            // This runs after the field initializers, which already set most of these values.
            // Going through the setters calls NotifyPropertyChanged, and because the properties
            // are virtual, a derived override runs before the derived constructor body.
            OnlineStatus = EOnlineStatus.None;
            // The string defaults repeat the initializers, so every string property starts as
            // empty rather than null.
            LocalStatus = string.Empty;
            Title = string.Empty;
            TitleBak = string.Empty;
            DescText = string.Empty;
            DescTextBak = string.Empty;
            ShowUrl = string.Empty;
            ShowUrlBak = string.Empty;
            TargetUrl = string.Empty;
            TargetUrlBak = string.Empty;
            PicImg1 = string.Empty;
            PicImg1Bak = string.Empty;
            PicImg2 = string.Empty;
            PicImg2Bak = string.Empty;
            PicImg3 = string.Empty;
            PicImg3Bak = string.Empty;
            // Tag, TagBak, Pause, PauseBak and the numeric fields are not set here and keep their
            // zero defaults.
            Reason = string.Empty;
            PhoneLibRelationsBak = string.Empty;
            PhoneLibRelations = string.Empty;
            AppLibRelationsBak = string.Empty;
            AppLibRelations = string.Empty;
            ImageLibRelationsBak = string.Empty;
            ImageLibRelations = string.Empty;
            // DateTime.Now is local time, so a new object carries its creation moment until
            // SqlSetLastUpdateTime or Copy replaces it.
            LastUpdateTime = DateTime.Now;
        }

    }
}
