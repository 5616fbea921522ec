/*
 * Holds one row of the Ios table as an object that reports its own changes, with two ways to read
 * and write it. Every public property setter stores its value and then raises PropertyChanged with
 * the property's name, even when the value is unchanged, and Copy goes through these setters. The
 * SqlSet methods convert a loosely typed object to the field's type and write the private field
 * directly, raising no event. The SqlGet methods return the raw field, with enum fields cast to
 * short. Both paths share the same fields, so a value loaded through SqlSet is what the property
 * then reads.
 */
namespace Editor.Domain.EditorDB
{
    using Editor.Domain.CommEnum;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Collections.Generic;

    /// <summary>
    /// Ios:
    /// </summary>
    public class JW_Ios : INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so every instance shares this one value; only the row data below is stored per
        /// instance.
        /// </summary>
        public static readonly string TableName = "Ios";
        /// <summary>
        /// Names UUID as the only key column. readonly fixes only the reference: the list itself
        /// can still be changed with Add or Remove, and any such change is seen through every use
        /// of JW_Ios.Primarykey.
        /// </summary>
        public static readonly List<string> Primarykey = new List<string> { "UUID" };

        /// <summary>
        /// Each property below follows one pattern. A private field holds the value, the getter
        /// returns it, and the setter assigns it and then calls NotifyPropertyChanged with the
        /// property name as a literal string. Renaming a property without changing that literal
        /// leaves listeners receiving the old name.
        /// </summary>
        private long _uuid;
        /// <summary>
        /// Virtual, so a subclass may override it; Copy and any binding then run the override,
        /// while SqlSetUUID and SqlGetUUID bypass it by reading and writing _uuid directly.
        /// </summary>
        public virtual long UUID { [MethodImpl(MethodImplOptions.NoInlining)] get { return _uuid; } [MethodImpl(MethodImplOptions.NoInlining)] set { _uuid = value; NotifyPropertyChanged("UUID"); } }

        /// <summary>
        /// A separate long from UUID; only UUID is listed in Primarykey.
        /// </summary>
        private long _id;
        public virtual long ID { [MethodImpl(MethodImplOptions.NoInlining)] get { return _id; } [MethodImpl(MethodImplOptions.NoInlining)] set { _id = value; NotifyPropertyChanged("ID"); } }

        private long _planuuid;
        public virtual long PlanUUID { [MethodImpl(MethodImplOptions.NoInlining)] get { return _planuuid; } [MethodImpl(MethodImplOptions.NoInlining)] set { _planuuid = value; NotifyPropertyChanged("PlanUUID"); } }

        private long _planid;
        public virtual long PlanID { [MethodImpl(MethodImplOptions.NoInlining)] get { return _planid; } [MethodImpl(MethodImplOptions.NoInlining)] set { _planid = value; NotifyPropertyChanged("PlanID"); } }

        private long _groupuuid;
        public virtual long GroupUUID { [MethodImpl(MethodImplOptions.NoInlining)] get { return _groupuuid; } [MethodImpl(MethodImplOptions.NoInlining)] set { _groupuuid = value; NotifyPropertyChanged("GroupUUID"); } }

        private long _groupid;
        public virtual long GroupID { [MethodImpl(MethodImplOptions.NoInlining)] get { return _groupid; } [MethodImpl(MethodImplOptions.NoInlining)] set { _groupid = value; NotifyPropertyChanged("GroupID"); } }

        /// <summary>
        /// ConflictsStatus and RepeatStatus are plain ints with no enum; their SqlSet methods
        /// narrow incoming values with Convert.ToInt32.
        /// </summary>
        private int _conflictsstatus;
        public virtual int ConflictsStatus { [MethodImpl(MethodImplOptions.NoInlining)] get { return _conflictsstatus; } [MethodImpl(MethodImplOptions.NoInlining)] set { _conflictsstatus = value; NotifyPropertyChanged("ConflictsStatus"); } }

        private int _repeatstatus;
        public virtual int RepeatStatus { [MethodImpl(MethodImplOptions.NoInlining)] get { return _repeatstatus; } [MethodImpl(MethodImplOptions.NoInlining)] set { _repeatstatus = value; NotifyPropertyChanged("RepeatStatus"); } }

        /// <summary>
        /// Starts at EOnlineStatus.None. It is read out as a short through SqlGetOnlineStatus.
        /// </summary>
        private EOnlineStatus _onlinestatus = EOnlineStatus.None;
        public virtual EOnlineStatus OnlineStatus { [MethodImpl(MethodImplOptions.NoInlining)] get { return _onlinestatus; } [MethodImpl(MethodImplOptions.NoInlining)] set { _onlinestatus = value; NotifyPropertyChanged("OnlineStatus"); } }

        /// <summary>
        /// String fields start as string.Empty, so a new object returns empty rather than null from
        /// the getters and SqlGet methods until a property setter stores null.
        /// </summary>
        private string _localstatus = string.Empty;
        public virtual string LocalStatus { [MethodImpl(MethodImplOptions.NoInlining)] get { return _localstatus; } [MethodImpl(MethodImplOptions.NoInlining)] set { _localstatus = value; NotifyPropertyChanged("LocalStatus"); } }

        private ETagType _tag;
        public virtual ETagType Tag { [MethodImpl(MethodImplOptions.NoInlining)] get { return _tag; } [MethodImpl(MethodImplOptions.NoInlining)] set { _tag = value; NotifyPropertyChanged("Tag"); } }

        /// <summary>
        /// Several values come in pairs, a field and a second one with the Bak suffix. The class
        /// keeps each pair independent, and only Copy moves both halves at once.
        /// </summary>
        private ETagType _tagbak;
        public virtual ETagType TagBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _tagbak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _tagbak = value; NotifyPropertyChanged("TagBak"); } }

        private string _appnameh1 = string.Empty;
        public virtual string AppnameH1 { [MethodImpl(MethodImplOptions.NoInlining)] get { return _appnameh1; } [MethodImpl(MethodImplOptions.NoInlining)] set { _appnameh1 = value; NotifyPropertyChanged("AppnameH1"); } }

        private string _appnameh1bak = string.Empty;
        public virtual string AppnameH1Bak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _appnameh1bak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _appnameh1bak = value; NotifyPropertyChanged("AppnameH1Bak"); } }

        private string _picimg = string.Empty;
        public virtual string PicImg { [MethodImpl(MethodImplOptions.NoInlining)] get { return _picimg; } [MethodImpl(MethodImplOptions.NoInlining)] set { _picimg = value; NotifyPropertyChanged("PicImg"); } }

        private string _picimgbak = string.Empty;
        public virtual string PicImgBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _picimgbak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _picimgbak = value; NotifyPropertyChanged("PicImgBak"); } }

        private string _iosdownloadurl = string.Empty;
        public virtual string IosdownloadUrl { [MethodImpl(MethodImplOptions.NoInlining)] get { return _iosdownloadurl; } [MethodImpl(MethodImplOptions.NoInlining)] set { _iosdownloadurl = value; NotifyPropertyChanged("IosdownloadUrl"); } }

        private string _iosdownloadurlbak = string.Empty;
        public virtual string IosdownloadUrlBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _iosdownloadurlbak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _iosdownloadurlbak = value; NotifyPropertyChanged("IosdownloadUrlBak"); } }

        /// <summary>
        /// Pause and PauseBak use the same short-based storage as Tag and OnlineStatus.
        /// </summary>
        private EPause _pause;
        public virtual EPause Pause { [MethodImpl(MethodImplOptions.NoInlining)] get { return _pause; } [MethodImpl(MethodImplOptions.NoInlining)] set { _pause = value; NotifyPropertyChanged("Pause"); } }

        private EPause _pausebak;
        public virtual EPause PauseBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _pausebak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _pausebak = value; NotifyPropertyChanged("PauseBak"); } }

        private long _repeat;
        public virtual long Repeat { [MethodImpl(MethodImplOptions.NoInlining)] get { return _repeat; } [MethodImpl(MethodImplOptions.NoInlining)] set { _repeat = value; NotifyPropertyChanged("Repeat"); } }

        private long _repeatbak;
        public virtual long RepeatBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _repeatbak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _repeatbak = value; NotifyPropertyChanged("RepeatBak"); } }

        private string _reason = string.Empty;
        public virtual string Reason { [MethodImpl(MethodImplOptions.NoInlining)] get { return _reason; } [MethodImpl(MethodImplOptions.NoInlining)] set { _reason = value; NotifyPropertyChanged("Reason"); } }

        private string _phonelibrelationsbak = string.Empty;
        public virtual string PhoneLibRelationsBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _phonelibrelationsbak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _phonelibrelationsbak = value; NotifyPropertyChanged("PhoneLibRelationsBak"); } }

        private string _phonelibrelations = string.Empty;
        public virtual string PhoneLibRelations { [MethodImpl(MethodImplOptions.NoInlining)] get { return _phonelibrelations; } [MethodImpl(MethodImplOptions.NoInlining)] set { _phonelibrelations = value; NotifyPropertyChanged("PhoneLibRelations"); } }

        private string _applibrelationsbak = string.Empty;
        public virtual string AppLibRelationsBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _applibrelationsbak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _applibrelationsbak = value; NotifyPropertyChanged("AppLibRelationsBak"); } }

        private string _applibrelations = string.Empty;
        public virtual string AppLibRelations { [MethodImpl(MethodImplOptions.NoInlining)] get { return _applibrelations; } [MethodImpl(MethodImplOptions.NoInlining)] set { _applibrelations = value; NotifyPropertyChanged("AppLibRelations"); } }

        private string _imagelibrelationsbak = string.Empty;
        public virtual string ImageLibRelationsBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _imagelibrelationsbak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _imagelibrelationsbak = value; NotifyPropertyChanged("ImageLibRelationsBak"); } }

        private string _imagelibrelations = string.Empty;
        public virtual string ImageLibRelations { [MethodImpl(MethodImplOptions.NoInlining)] get { return _imagelibrelations; } [MethodImpl(MethodImplOptions.NoInlining)] set { _imagelibrelations = value; NotifyPropertyChanged("ImageLibRelations"); } }

        /// <summary>
        /// Defaults to DateTime.Now, the local clock time at construction, so two objects built at
        /// different moments differ here before any data is loaded. SqlSetLastUpdateTime overwrites
        /// it without an event.
        /// </summary>
        private DateTime _lastupdatetime = DateTime.Now;
        public virtual DateTime LastUpdateTime { [MethodImpl(MethodImplOptions.NoInlining)] get { return _lastupdatetime; } [MethodImpl(MethodImplOptions.NoInlining)] set { _lastupdatetime = value; NotifyPropertyChanged("LastUpdateTime"); } }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised by every property setter and by none of the SqlSet methods; handlers run
        /// synchronously on the thread that assigned the property.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so outside code can raise a notification for any name, including names that are
        /// not properties of this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // With no subscriber attached the event field is null and the call is skipped, so
            // setting properties on an unobserved object costs only the assignment.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        /// <summary>
        /// Copy赋值拷贝
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Copy(JW_Ios aSource)
        {
            // A null source leaves this object untouched and raises no event.
            if (aSource != null)
            {
                // Each of the 30 assignments goes through the public setter, so Copy raises 30
                // PropertyChanged events, one per property, in this order. A handler reacting to
                // UUID sees the later fields still holding this object's old values. Strings are
                // shared by reference, which leaves the two objects independent because strings
                // are immutable.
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
                AppnameH1 = aSource.AppnameH1;
                AppnameH1Bak = aSource.AppnameH1Bak;
                PicImg = aSource.PicImg;
                PicImgBak = aSource.PicImgBak;
                IosdownloadUrl = aSource.IosdownloadUrl;
                IosdownloadUrlBak = aSource.IosdownloadUrlBak;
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
                // LastUpdateTime is copied last, so after Copy it equals the source's value, not
                // the time of the copy.
                LastUpdateTime = aSource.LastUpdateTime;
            }
        }

        /// <summary>
        /// SqlSet methods write fields without notifying listeners, so after a row is loaded
        /// through them, bound views see no change unless NotifyPropertyChanged is called
        /// afterward.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUUID(object value)
        {
            // Convert.ToInt64 accepts any IConvertible. A boxed int widens, a numeric string such
            // as "42" parses to 42, and a double rounds to even, so 2.5 becomes 2 and 3.5 becomes
            // 4. Null gives 0, while DBNull.Value throws InvalidCastException.
            _uuid = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetID(object value)
        {
            _id = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanUUID(object value)
        {
            _planuuid = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanID(object value)
        {
            _planid = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupUUID(object value)
        {
            _groupuuid = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupID(object value)
        {
            _groupid = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetConflictsStatus(object value)
        {
            // Convert.ToInt32 throws OverflowException for a long outside the int range, for
            // example 3000000000, instead of wrapping.
            _conflictsstatus = Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatStatus(object value)
        {
            _repeatstatus = Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetOnlineStatus(object value)
        {
            // This is an unboxing cast, so value must be a boxed short exactly. A boxed int such
            // as 1 throws InvalidCastException even though 1 fits in a short, and null throws
            // NullReferenceException. The short is then cast to EOnlineStatus with no range check,
            // so a number with no named member is still stored.
            _onlinestatus = (EOnlineStatus)(short)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLocalStatus(object value)
        {
            // Convert.ToString turns null and DBNull.Value into an empty string, so loaded string
            // fields stay non-null like their initializers; other objects are formatted with their
            // own ToString.
            _localstatus = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTag(object value)
        {
            // Same rule as SqlSetOnlineStatus: only a boxed short is accepted, and the number is
            // stored as ETagType without checking that it names a member.
            _tag = (ETagType)(short)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTagBak(object value)
        {
            // TagBak is unboxed the same way as Tag, so both halves of the pair need a boxed
            // short.
            _tagbak = (ETagType)(short)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppnameH1(object value)
        {
            _appnameh1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppnameH1Bak(object value)
        {
            _appnameh1bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImg(object value)
        {
            _picimg = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImgBak(object value)
        {
            _picimgbak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetIosdownloadUrl(object value)
        {
            _iosdownloadurl = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetIosdownloadUrlBak(object value)
        {
            _iosdownloadurlbak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPause(object value)
        {
            // Same boxed-short rule as the other enum setters, here producing EPause.
            _pause = (EPause)(short)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPauseBak(object value)
        {
            // PauseBak follows the same boxed-short rule as Pause.
            _pausebak = (EPause)(short)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeat(object value)
        {
            // Repeat is a long, so it takes the Convert.ToInt64 conversions described for
            // SqlSetUUID, with null giving 0.
            _repeat = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatBak(object value)
        {
            _repeatbak = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetReason(object value)
        {
            _reason = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelationsBak(object value)
        {
            _phonelibrelationsbak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelations(object value)
        {
            _phonelibrelations = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelationsBak(object value)
        {
            _applibrelationsbak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelations(object value)
        {
            _applibrelations = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelationsBak(object value)
        {
            _imagelibrelationsbak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelations(object value)
        {
            _imagelibrelations = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLastUpdateTime(object value)
        {
            // Convert.ToDateTime returns DateTime.MinValue for null, keeps a boxed DateTime as it
            // is, and parses a string using the current culture; DBNull.Value throws
            // InvalidCastException.
            _lastupdatetime = Convert.ToDateTime(value);
        }

        /// <summary>
        /// SqlGet methods return the backing field itself and never run a getter override, so for a
        /// subclass that overrides a property, these methods still report the stored field value.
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
            return _planuuid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanID()
        {
            return _planid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupUUID()
        {
            return _groupuuid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupID()
        {
            return _groupid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetConflictsStatus()
        {
            return _conflictsstatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetRepeatStatus()
        {
            return _repeatstatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetOnlineStatus()
        {
            // Enum fields go out as short, the same type the matching SqlSet method unboxes. A
            // value taken from SqlGetOnlineStatus and passed back, still boxed as short, to
            // SqlSetOnlineStatus therefore round-trips; a status stored as 2 comes back as
            // (short)2.
            return (short)_onlinestatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetLocalStatus()
        {
            // Can return null if the LocalStatus property was assigned null; the SqlSet path alone
            // never stores null here.
            return _localstatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTag()
        {
            return (short)_tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTagBak()
        {
            return (short)_tagbak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppnameH1()
        {
            return _appnameh1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppnameH1Bak()
        {
            return _appnameh1bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPicImg()
        {
            return _picimg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPicImgBak()
        {
            return _picimgbak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetIosdownloadUrl()
        {
            return _iosdownloadurl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetIosdownloadUrlBak()
        {
            return _iosdownloadurlbak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPause()
        {
            // Cast to short like the other enum getters, so the pair Pause and PauseBak read out
            // in the same type the SqlSet methods expect.
            return (short)_pause;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPauseBak()
        {
            return (short)_pausebak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeat()
        {
            // Returns the long as stored, including 0 when a null was loaded through SqlSetRepeat.
            return _repeat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeatBak()
        {
            return _repeatbak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetReason()
        {
            return _reason;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPhoneLibRelationsBak()
        {
            return _phonelibrelationsbak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPhoneLibRelations()
        {
            return _phonelibrelations;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppLibRelationsBak()
        {
            return _applibrelationsbak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppLibRelations()
        {
            return _applibrelations;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetImageLibRelationsBak()
        {
            return _imagelibrelationsbak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetImageLibRelations()
        {
            return _imagelibrelations;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime SqlGetLastUpdateTime()
        {
            // Returns the stored DateTime with its Kind unchanged. A freshly constructed object
            // reports its construction time because of the DateTime.Now initializer.
            return _lastupdatetime;
        }
    }
}
