/*
 * Holds one record of the JW_SeniorHunter table as a data object that tells listeners when its
 * values change. Each public property writes its backing field and then raises PropertyChanged
 * with a fixed string for that column. The SqlSet and SqlGet methods read and write the same
 * fields without raising any notification, and they convert between raw database values and the
 * typed fields. Copy pulls every value from another instance through the properties, so it raises
 * one notification per column. The constructor sets empty strings, a None online status and the
 * current local time before anything else runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using Pro.Common;
using Privonex.MainSDK.V2;
using Jw.Common;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 编辑器数据库：JW_SeniorHunter。
    /// </summary>
    public class JW_SeniorHunter : INotifyPropertyChanged
    {
        #region 事件

        /// <summary>
        /// 向外部提供数据更新通知。
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name when at least one handler is attached, and
        /// does nothing otherwise. Every property setter calls it after storing the new value, so a
        /// handler that reads the property back already sees the update. The name passed on is the
        /// literal each setter supplies, not the C# property name, so handlers must compare against
        /// those literals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // Skipping the call when nothing has subscribed avoids invoking a null delegate, which
            // would throw a NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        #region 成员

        /// <summary>
        /// Static, so every instance shares the same table name string. It is kept exactly as
        /// written here.
        /// </summary>
        public static readonly string TableName = "JgCeLcGMlodgJbI9mA==";
        /// <summary>
        /// A single-entry primary key list. Its one string is the same literal the UUID setter
        /// passes to NotifyPropertyChanged, which ties the key to the UUID column.
        /// </summary>
        public static readonly List<string> Primarykey = new List<string>() { "JgCeLcGM" };
        /// <summary>
        /// The backing fields are written directly by the constructor and the SqlSet methods and
        /// read by the SqlGet methods. Only the public properties raise PropertyChanged.
        /// </summary>
        private long _uuid;
        /// <summary>
        /// The setter always raises a notification, even when the new value equals the old one, so
        /// assigning the same UUID twice fires two events.
        /// </summary>
        public virtual long UUID
        {
            get { return _uuid; }
            set { _uuid = value; NotifyPropertyChanged("JgCeLcGM"); }
        }
        private long _id;
        public virtual long ID
        {
            get { return _id; }
            set { _id = value; NotifyPropertyChanged("JgCeLIM="); }
        }
        private long _planUUID;
        public virtual long PlanUUID
        {
            get { return _planUUID; }
            set { _planUUID = value; NotifyPropertyChanged("IAerLcGMlodgJbI9mA=="); }
        }
        private long _planID;
        public virtual long PlanID
        {
            get { return _planID; }
            set { _planID = value; NotifyPropertyChanged("IAerLIM="); }
        }
        private long _groupUUID;
        public virtual long GroupUUID
        {
            get { return _groupUUID; }
            set { _groupUUID = value; NotifyPropertyChanged("IAeqLcGMlodgJbI9mA=="); }
        }
        private long _groupID;
        public virtual long GroupID
        {
            get { return _groupID; }
            set { _groupID = value; NotifyPropertyChanged("IAeqLIM="); }
        }
        /// <summary>
        /// ConflictsStatus and RepeatStatus are plain ints rather than enums. SqlSetConflictsStatus
        /// therefore accepts any value that Convert.ToInt32 can turn into an int, not only a boxed
        /// short.
        /// </summary>
        private int _conflictsStatus;
        public virtual int ConflictsStatus
        {
            get { return _conflictsStatus; }
            set { _conflictsStatus = value; NotifyPropertyChanged("IxugKDX0Ho7LkDUj"); }
        }
        private int _repeatStatus;
        public virtual int RepeatStatus
        {
            get { return _repeatStatus; }
            set { _repeatStatus = value; NotifyPropertyChanged("JxIgKDX0Ho7LkDUj"); }
        }
        /// <summary>
        /// Starts as EOnlineStatus.None from the constructor. Its database form is a short; see
        /// SqlGetOnlineStatus and SqlSetOnlineStatus.
        /// </summary>
        private EOnlineStatus _onlineStatus;
        public virtual EOnlineStatus OnlineStatus
        {
            get { return _onlineStatus; }
            set { _onlineStatus = value; NotifyPropertyChanged("KQcsKCcnHg=="); }
        }
        private string _localStatus;
        public virtual string LocalStatus
        {
            get { return _localStatus; }
            set { _localStatus = value; NotifyPropertyChanged("LAYmKicjHg=="); }
        }
        /// <summary>
        /// Tag and TagBak are enum columns stored as short values in the database, as are Pause and
        /// PauseBak.
        /// </summary>
        private ETagType _tag;
        public virtual ETagType Tag
        {
            get { return _tag; }
            set { _tag = value; NotifyPropertyChanged("NRIsKCcnHg=="); }
        }
        /// <summary>
        /// Each property ending in Bak sits beside a property of the same type with the base name.
        /// The two are separate fields, and nothing in this class moves a value from one to the
        /// other.
        /// </summary>
        private ETagType _tagBak;
        public virtual ETagType TagBak
        {
            get { return _tagBak; }
            set { _tagBak = value; NotifyPropertyChanged("NRIkLCcnHg=="); }
        }
        private string _title;
        public virtual string Title
        {
            get { return _title; }
            set { _title = value; NotifyPropertyChanged("JQw1KCcn"); }
        }
        private string _titleBak;
        public virtual string TitleBak
        {
            get { return _titleBak; }
            set { _titleBak = value; NotifyPropertyChanged("JQw1LCcn"); }
        }
        private string _descText;
        public virtual string DescText
        {
            get { return _descText; }
            set { _descText = value; NotifyPropertyChanged("MRUiJg=="); }
        }
        private string _descTextBak;
        public virtual string DescTextBak
        {
            get { return _descTextBak; }
            set { _descTextBak = value; NotifyPropertyChanged("MRUiKw=="); }
        }
        private string _showUrl;
        public virtual string ShowUrl
        {
            get { return _showUrl; }
            set { _showUrl = value; NotifyPropertyChanged("DQYqDDon"); }
        }
        private string _showUrlBak;
        public virtual string ShowUrlBak
        {
            get { return _showUrlBak; }
            set { _showUrlBak = value; NotifyPropertyChanged("DQYqCzon"); }
        }
        private string _targetUrl;
        public virtual string TargetUrl
        {
            get { return _targetUrl; }
            set { _targetUrl = value; NotifyPropertyChanged("FCclDDon"); }
        }
        private string _targetUrlBak;
        public virtual string TargetUrlBak
        {
            get { return _targetUrlBak; }
            set { _targetUrlBak = value; NotifyPropertyChanged("FCclCzon"); }
        }
        private string _h11;
        public virtual string H11
        {
            get { return _h11; }
            set { _h11 = value; NotifyPropertyChanged("LQQ="); }
        }
        private string _h11Bak;
        public virtual string H11Bak
        {
            get { return _h11Bak; }
            set { _h11Bak = value; NotifyPropertyChanged("LQQ="); }
        }
        private EPause _pause;
        public virtual EPause Pause
        {
            get { return _pause; }
            set { _pause = value; NotifyPropertyChanged("LAYuKgQ="); }
        }
        private EPause _pauseBak;
        public virtual EPause PauseBak
        {
            get { return _pauseBak; }
            set { _pauseBak = value; NotifyPropertyChanged("LAYuLAQ="); }
        }
        /// <summary>
        /// A long column, separate from the int RepeatStatus above. It goes through Convert.ToInt64
        /// on load.
        /// </summary>
        private long _repeat;
        public virtual long Repeat
        {
            get { return _repeat; }
            set { _repeat = value; NotifyPropertyChanged("KQcsAQQ="); }
        }
        private long _repeatBak;
        public virtual long RepeatBak
        {
            get { return _repeatBak; }
            set { _repeatBak = value; NotifyPropertyChanged("KQcsDAQ="); }
        }
        private string _reason;
        public virtual string Reason
        {
            get { return _reason; }
            set { _reason = value; NotifyPropertyChanged("LB8mDCw="); }
        }
        /// <summary>
        /// The relation columns are plain strings. This class never parses them and keeps whatever
        /// text the database or a caller supplies, starting from empty.
        /// </summary>
        private string _phoneLibRelationsBak;
        public virtual string PhoneLibRelationsBak
        {
            get { return _phoneLibRelationsBak; }
            set { _phoneLibRelationsBak = value; NotifyPropertyChanged("NQshEiE3DyYcLzINEjcANQM="); }
        }
        private string _phoneLibRelations;
        public virtual string PhoneLibRelations
        {
            get { return _phoneLibRelations; }
            set { _phoneLibRelations = value; NotifyPropertyChanged("NQshEiE3DyYcLzINEg=="); }
        }
        private string _appLibRelationsBak;
        public virtual string AppLibRelationsBak
        {
            get { return _appLibRelationsBak; }
            set { _appLibRelationsBak = value; NotifyPropertyChanged("DTMyGCEuPCo="); }
        }
        private string _appLibRelations;
        public virtual string AppLibRelations
        {
            get { return _appLibRelations; }
            set { _appLibRelations = value; NotifyPropertyChanged("DTMyGCEuPA=="); }
        }
        private string _imageLibRelationsBak;
        public virtual string ImageLibRelationsBak
        {
            get { return _imageLibRelationsBak; }
            set { _imageLibRelationsBak = value; NotifyPropertyChanged("HTYhKyYjADElLCsNEjcANQM="); }
        }
        private string _imageLibRelations;
        public virtual string ImageLibRelations
        {
            get { return _imageLibRelations; }
            set { _imageLibRelations = value; NotifyPropertyChanged("HTYhKyYjADElLCsNEg=="); }
        }
        /// <summary>
        /// The constructor sets this to DateTime.Now in local time. SqlSetLastUpdateTime replaces
        /// it without raising a notification.
        /// </summary>
        private DateTime _lastUpdateTime;
        public virtual DateTime LastUpdateTime
        {
            get { return _lastUpdateTime; }
            set { _lastUpdateTime = value; NotifyPropertyChanged("KRE0KCcn"); }
        }
        #endregion

        #region 方法

        /// <summary>
        /// Overwrites every column of this instance with the values from aSource. Because it
        /// assigns through the properties instead of the fields, each of the 34 assignments raises
        /// its own PropertyChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Copy(Editor.Domain.EditorDB.JW_SeniorHunter aSource)
        {
            // A null source leaves this instance untouched and raises no events.
            if (aSource != null)
            {
                // Assignments run in this order, starting with UUID. A handler that fires partway
                // through sees new values for the columns already copied and old values for the
                // rest.
                this.UUID = aSource.UUID;
                this.ID = aSource.ID;
                this.PlanUUID = aSource.PlanUUID;
                this.PlanID = aSource.PlanID;
                this.GroupUUID = aSource.GroupUUID;
                this.GroupID = aSource.GroupID;
                this.ConflictsStatus = aSource.ConflictsStatus;
                this.RepeatStatus = aSource.RepeatStatus;
                this.OnlineStatus = aSource.OnlineStatus;
                this.LocalStatus = aSource.LocalStatus;
                this.Tag = aSource.Tag;
                this.TagBak = aSource.TagBak;
                this.Title = aSource.Title;
                this.TitleBak = aSource.TitleBak;
                this.DescText = aSource.DescText;
                this.DescTextBak = aSource.DescTextBak;
                this.ShowUrl = aSource.ShowUrl;
                this.ShowUrlBak = aSource.ShowUrlBak;
                this.TargetUrl = aSource.TargetUrl;
                this.TargetUrlBak = aSource.TargetUrlBak;
                this.H11 = aSource.H11;
                this.H11Bak = aSource.H11Bak;
                this.Pause = aSource.Pause;
                this.PauseBak = aSource.PauseBak;
                this.Repeat = aSource.Repeat;
                this.RepeatBak = aSource.RepeatBak;
                this.Reason = aSource.Reason;
                this.PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;
                this.PhoneLibRelations = aSource.PhoneLibRelations;
                this.AppLibRelationsBak = aSource.AppLibRelationsBak;
                this.AppLibRelations = aSource.AppLibRelations;
                this.ImageLibRelationsBak = aSource.ImageLibRelationsBak;
                this.ImageLibRelations = aSource.ImageLibRelations;
                // LastUpdateTime is copied last, so by the time its notification fires every other
                // column already holds the source's values.
                this.LastUpdateTime = aSource.LastUpdateTime;
            }
        }

        /// <summary>
        /// Writes the field directly, with no event, which suits filling the object from a database
        /// row. Convert.ToInt64 takes numbers or numeric strings, so a boxed int 7 becomes 7L, and
        /// null gives 0. A value outside the long range throws OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUUID(object value)
        {
            _uuid = Convert.ToInt64(value);
        }

        /// <summary>
        /// Same conversion as SqlSetUUID: null gives 0, and a non-numeric string throws
        /// FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetID(object value)
        {
            _id = Convert.ToInt64(value);
        }

        /// <summary>
        /// Same Convert.ToInt64 rules as SqlSetUUID, written without notification.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanUUID(object value)
        {
            _planUUID = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanID(object value)
        {
            _planID = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupUUID(object value)
        {
            _groupUUID = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupID(object value)
        {
            _groupID = Convert.ToInt64(value);
        }

        /// <summary>
        /// Convert.ToInt32 throws OverflowException for values outside the int range; for example,
        /// a long 3000000000 fails while a long 5 gives 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetConflictsStatus(object value)
        {
            _conflictsStatus = Convert.ToInt32(value);
        }

        /// <summary>
        /// Same Convert.ToInt32 rules as SqlSetConflictsStatus, with no event raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatStatus(object value)
        {
            _repeatStatus = Convert.ToInt32(value);
        }

        /// <summary>
        /// This is an unboxing cast, not a conversion, so the object must be a boxed short. A boxed
        /// int such as 1 throws InvalidCastException, and null throws NullReferenceException. Any
        /// short is accepted, including numbers that have no name in EOnlineStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetOnlineStatus(object value)
        {
            _onlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(short)value;
        }

        /// <summary>
        /// Convert.ToString returns an empty string for null, so a null input leaves the field
        /// empty instead of null, matching the constructor's starting value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLocalStatus(object value)
        {
            _localStatus = Convert.ToString(value);
        }

        /// <summary>
        /// Same unboxing rule as SqlSetOnlineStatus: only a boxed short is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTag(object value)
        {
            _tag = (Editor.Domain.CommEnum.ETagType)(short)value;
        }

        /// <summary>
        /// Same boxed-short requirement as SqlSetTag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTagBak(object value)
        {
            _tagBak = (Editor.Domain.CommEnum.ETagType)(short)value;
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string and other objects into their ToString
        /// text. The field is written without notification.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle(object value)
        {
            _title = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitleBak(object value)
        {
            _titleBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDescText(object value)
        {
            _descText = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDescTextBak(object value)
        {
            _descTextBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrl(object value)
        {
            _showUrl = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrlBak(object value)
        {
            _showUrlBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrl(object value)
        {
            _targetUrl = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrlBak(object value)
        {
            _targetUrlBak = Convert.ToString(value);
        }

        /// <summary>
        /// Same string conversion as the other text columns, written without notification.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH11(object value)
        {
            _h11 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH11Bak(object value)
        {
            _h11Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Only a boxed short is accepted here, as with the other enum columns. A boxed int or null
        /// throws instead of being converted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPause(object value)
        {
            _pause = (Editor.Domain.CommEnum.EPause)(short)value;
        }

        /// <summary>
        /// Same boxed-short requirement as SqlSetPause.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPauseBak(object value)
        {
            _pauseBak = (Editor.Domain.CommEnum.EPause)(short)value;
        }

        /// <summary>
        /// Uses Convert.ToInt64 like the id columns, so unlike the enum setters it accepts an int,
        /// a short or a numeric string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeat(object value)
        {
            _repeat = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatBak(object value)
        {
            _repeatBak = Convert.ToInt64(value);
        }

        /// <summary>
        /// Null becomes an empty string through Convert.ToString. The field is written without an
        /// event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetReason(object value)
        {
            _reason = Convert.ToString(value);
        }

        /// <summary>
        /// Relation text is stored as converted, without any parsing or checking.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelationsBak(object value)
        {
            _phoneLibRelationsBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelations(object value)
        {
            _phoneLibRelations = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelationsBak(object value)
        {
            _appLibRelationsBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelations(object value)
        {
            _appLibRelations = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelationsBak(object value)
        {
            _imageLibRelationsBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelations(object value)
        {
            _imageLibRelations = Convert.ToString(value);
        }

        /// <summary>
        /// A DateTime passes through unchanged, a string is parsed using the current culture, and
        /// null gives DateTime.MinValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLastUpdateTime(object value)
        {
            _lastUpdateTime = Convert.ToDateTime(value);
        }

        /// <summary>
        /// The SqlGet methods return the raw fields for writing back to the database. Numbers and
        /// strings come back as stored, and enum columns are cast to short.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetUUID()
        {
            return _uuid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetID()
        {
            return _id;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanUUID()
        {
            return _planUUID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanID()
        {
            return _planID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupUUID()
        {
            return _groupUUID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupID()
        {
            return _groupID;
        }

        /// <summary>
        /// Returns the int as stored. Unlike the enum getters, no cast to short is applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetConflictsStatus()
        {
            return _conflictsStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetRepeatStatus()
        {
            return _repeatStatus;
        }

        /// <summary>
        /// The inverse of SqlSetOnlineStatus: a value loaded from a boxed short 2 comes back as the
        /// short 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetOnlineStatus()
        {
            return (short)_onlineStatus;
        }

        /// <summary>
        /// The SqlSet methods and the constructor never leave a string field null. A null can still
        /// appear here if a caller assigned null through the property or copied it with Copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetLocalStatus()
        {
            return _localStatus;
        }

        /// <summary>
        /// Cast back to short to match the boxed-short form that SqlSetTag expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTag()
        {
            return (short)_tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTagBak()
        {
            return (short)_tagBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle()
        {
            return _title;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitleBak()
        {
            return _titleBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDescText()
        {
            return _descText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDescTextBak()
        {
            return _descTextBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetShowUrl()
        {
            return _showUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetShowUrlBak()
        {
            return _showUrlBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTargetUrl()
        {
            return _targetUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTargetUrlBak()
        {
            return _targetUrlBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetH11()
        {
            return _h11;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetH11Bak()
        {
            return _h11Bak;
        }

        /// <summary>
        /// Returns the short form of Pause, which round-trips through SqlSetPause.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPause()
        {
            return (short)_pause;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPauseBak()
        {
            return (short)_pauseBak;
        }

        /// <summary>
        /// Returns the long as stored, matching SqlSetRepeat.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeat()
        {
            return _repeat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeatBak()
        {
            return _repeatBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetReason()
        {
            return _reason;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPhoneLibRelationsBak()
        {
            return _phoneLibRelationsBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPhoneLibRelations()
        {
            return _phoneLibRelations;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppLibRelationsBak()
        {
            return _appLibRelationsBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppLibRelations()
        {
            return _appLibRelations;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetImageLibRelationsBak()
        {
            return _imageLibRelationsBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetImageLibRelations()
        {
            return _imageLibRelations;
        }

        /// <summary>
        /// Returns the stored DateTime, including whatever Kind it was given by the constructor, a
        /// setter or Convert.ToDateTime.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _lastUpdateTime;
        }

        /// <summary>
        /// Sets the fields directly, so construction raises no events. The numeric columns, Tag,
        /// TagBak, Pause and PauseBak stay at their default of 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JW_SeniorHunter()
        {
            // Set explicitly even though it is an enum, so a new record starts in the None state.
            _onlineStatus = EOnlineStatus.None;
            // Every string column starts as empty rather than null, so the SqlGet methods return
            // empty strings for a fresh instance.
            _localStatus = string.Empty;
            _title = string.Empty;
            _titleBak = string.Empty;
            _descText = string.Empty;
            _descTextBak = string.Empty;
            _showUrl = string.Empty;
            _showUrlBak = string.Empty;
            _targetUrl = string.Empty;
            _targetUrlBak = string.Empty;
            _h11 = string.Empty;
            _h11Bak = string.Empty;
            _reason = string.Empty;
            _phoneLibRelationsBak = string.Empty;
            _phoneLibRelations = string.Empty;
            _appLibRelationsBak = string.Empty;
            _appLibRelations = string.Empty;
            _imageLibRelationsBak = string.Empty;
            _imageLibRelations = string.Empty;
            // Uses local time at the moment of construction, so two instances created at different
            // moments start with different times.
            _lastUpdateTime = DateTime.Now;
        }
        #endregion
    }
}
