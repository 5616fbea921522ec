/*
 * Holds one record of the JW_SeniorDetail table as a bindable object whose primary key is UUID. It
 * keeps ids, status values, and text and link fields, and most of them come in pairs: a current
 * value and a matching Bak value, both stored and copied the same way. Writing a property through
 * its public setter raises PropertyChanged every time, and Copy moves every value from another
 * instance through those setters. The SqlSet and SqlGet methods read and write the backing fields
 * directly, with no notifications, and convert enum values to and from Int16 for storage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Every property and method is virtual, so a derived type can override any of them. Each
    /// public property is backed by one private field of the same type, and the SqlSet and SqlGet
    /// methods work on that same field.
    /// </summary>
    public class JW_SeniorDetail : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given property name, or does nothing if no handler is
        /// attached. Each setter passes its own property name as a literal string, and listeners
        /// that filter by name look for that exact text, so a misspelled literal would silently
        /// stop updates for that property.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        /// <summary>
        /// The table name is static, so one value is shared by every instance and can be read
        /// without creating a record.
        /// </summary>
        public static readonly string TableName = @"JW_SeniorDetail";
        /// <summary>
        /// Names UUID as the only key column. The list is static, so all instances share the same
        /// list object.
        /// </summary>
        public static readonly List<string> Primarykey= new List<string> {"UUID"};
        
        /// <summary>
        /// Without an initializer the key starts at 0 until a setter, Copy or SqlSetUUID assigns
        /// it.
        /// </summary>
        private long  _uuid;
        public virtual long UUID
        {
            get { return _uuid; }
            // The setter does not compare old and new values, so assigning the current value again
            // still raises PropertyChanged; every other property setter in this class works the
            // same way.
            set
            {
                _uuid = value;
                NotifyPropertyChanged(@"UUID");
            }
        }
        private long  _id;
        public virtual long ID
        {
            get { return _id; }
            set
            {
                _id = value;
                NotifyPropertyChanged(@"ID");
            }
        }
        private long  _planUuid;
        public virtual long PlanUUID
        {
            get { return _planUuid; }
            set
            {
                _planUuid = value;
                NotifyPropertyChanged(@"PlanUUID");
            }
        }
        private long  _planId;
        public virtual long PlanID
        {
            get { return _planId; }
            set
            {
                _planId = value;
                NotifyPropertyChanged(@"PlanID");
            }
        }
        private long  _groupUuid;
        public virtual long GroupUUID
        {
            get { return _groupUuid; }
            set
            {
                _groupUuid = value;
                NotifyPropertyChanged(@"GroupUUID");
            }
        }
        private long  _groupId;
        public virtual long GroupID
        {
            get { return _groupId; }
            set
            {
                _groupId = value;
                NotifyPropertyChanged(@"GroupID");
            }
        }
        /// <summary>
        /// Stored as int rather than long, so SqlSetConflictsStatus narrows its input with
        /// Convert.ToInt32.
        /// </summary>
        private int  _conflictsStatus;
        public virtual int ConflictsStatus
        {
            get { return _conflictsStatus; }
            set
            {
                _conflictsStatus = value;
                NotifyPropertyChanged(@"ConflictsStatus");
            }
        }
        private int  _repeatStatus;
        public virtual int RepeatStatus
        {
            get { return _repeatStatus; }
            set
            {
                _repeatStatus = value;
                NotifyPropertyChanged(@"RepeatStatus");
            }
        }
        /// <summary>
        /// OnlineStatus starts as None. Tag, TagBak, Pause and PauseBak have no initializer, so
        /// they start at the enum value 0.
        /// </summary>
        private Editor.Domain.CommEnum.EOnlineStatus  _onlineStatus= Editor.Domain.CommEnum.EOnlineStatus.None;
        public virtual Editor.Domain.CommEnum.EOnlineStatus OnlineStatus
        {
            get { return _onlineStatus; }
            set
            {
                _onlineStatus = value;
                NotifyPropertyChanged(@"OnlineStatus");
            }
        }
        /// <summary>
        /// LocalStatus has no initializer, so a new instance holds null here, while Title and the
        /// other text fields with an initializer start as an empty string.
        /// </summary>
        private String  _localStatus;
        public virtual string LocalStatus
        {
            get { return _localStatus; }
            set
            {
                _localStatus = value;
                NotifyPropertyChanged(@"LocalStatus");
            }
        }
        private Editor.Domain.CommEnum.ETagType  _tag;
        public virtual Editor.Domain.CommEnum.ETagType Tag
        {
            get { return _tag; }
            set
            {
                _tag = value;
                NotifyPropertyChanged(@"Tag");
            }
        }
        private Editor.Domain.CommEnum.ETagType  _tagBak;
        public virtual Editor.Domain.CommEnum.ETagType TagBak
        {
            get { return _tagBak; }
            set
            {
                _tagBak = value;
                NotifyPropertyChanged(@"TagBak");
            }
        }
        /// <summary>
        /// Title and its Bak partner both start empty, so comparing them on a fresh instance finds
        /// them equal.
        /// </summary>
        private String  _title= string.Empty;
        public virtual string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                NotifyPropertyChanged(@"Title");
            }
        }
        private String  _titleBak= string.Empty;
        public virtual string TitleBak
        {
            get { return _titleBak; }
            set
            {
                _titleBak = value;
                NotifyPropertyChanged(@"TitleBak");
            }
        }
        private String  _descText= string.Empty;
        public virtual string DescText
        {
            get { return _descText; }
            set
            {
                _descText = value;
                NotifyPropertyChanged(@"DescText");
            }
        }
        private String  _descTextBak= string.Empty;
        public virtual string DescTextBak
        {
            get { return _descTextBak; }
            set
            {
                _descTextBak = value;
                NotifyPropertyChanged(@"DescTextBak");
            }
        }
        private String  _showUrl= string.Empty;
        public virtual string ShowUrl
        {
            get { return _showUrl; }
            set
            {
                _showUrl = value;
                NotifyPropertyChanged(@"ShowUrl");
            }
        }
        private String  _showUrlBak= string.Empty;
        public virtual string ShowUrlBak
        {
            get { return _showUrlBak; }
            set
            {
                _showUrlBak = value;
                NotifyPropertyChanged(@"ShowUrlBak");
            }
        }
        private String  _targetUrl= string.Empty;
        public virtual string TargetUrl
        {
            get { return _targetUrl; }
            set
            {
                _targetUrl = value;
                NotifyPropertyChanged(@"TargetUrl");
            }
        }
        private String  _targetUrlBak= string.Empty;
        public virtual string TargetUrlBak
        {
            get { return _targetUrlBak; }
            set
            {
                _targetUrlBak = value;
                NotifyPropertyChanged(@"TargetUrlBak");
            }
        }
        private String  _picImg= string.Empty;
        public virtual string PicImg
        {
            get { return _picImg; }
            set
            {
                _picImg = value;
                NotifyPropertyChanged(@"PicImg");
            }
        }
        private String  _picImgBak= string.Empty;
        public virtual string PicImgBak
        {
            get { return _picImgBak; }
            set
            {
                _picImgBak = value;
                NotifyPropertyChanged(@"PicImgBak");
            }
        }
        private String  _subpathH11= string.Empty;
        public virtual string SubpathH11
        {
            get { return _subpathH11; }
            set
            {
                _subpathH11 = value;
                NotifyPropertyChanged(@"SubpathH11");
            }
        }
        private String  _subpathH11Bak= string.Empty;
        public virtual string SubpathH11Bak
        {
            get { return _subpathH11Bak; }
            set
            {
                _subpathH11Bak = value;
                NotifyPropertyChanged(@"SubpathH11Bak");
            }
        }
        private String  _subpathH1Des1= string.Empty;
        public virtual string SubpathH1Des1
        {
            get { return _subpathH1Des1; }
            set
            {
                _subpathH1Des1 = value;
                NotifyPropertyChanged(@"SubpathH1Des1");
            }
        }
        private String  _subpathH1Des1Bak= string.Empty;
        public virtual string SubpathH1Des1Bak
        {
            get { return _subpathH1Des1Bak; }
            set
            {
                _subpathH1Des1Bak = value;
                NotifyPropertyChanged(@"SubpathH1Des1Bak");
            }
        }
        private String  _subpathH12= string.Empty;
        public virtual string SubpathH12
        {
            get { return _subpathH12; }
            set
            {
                _subpathH12 = value;
                NotifyPropertyChanged(@"SubpathH12");
            }
        }
        private String  _subpathH12Bak= string.Empty;
        public virtual string SubpathH12Bak
        {
            get { return _subpathH12Bak; }
            set
            {
                _subpathH12Bak = value;
                NotifyPropertyChanged(@"SubpathH12Bak");
            }
        }
        private String  _subpathH1Des2= string.Empty;
        public virtual string SubpathH1Des2
        {
            get { return _subpathH1Des2; }
            set
            {
                _subpathH1Des2 = value;
                NotifyPropertyChanged(@"SubpathH1Des2");
            }
        }
        private String  _subpathH1Des2Bak= string.Empty;
        public virtual string SubpathH1Des2Bak
        {
            get { return _subpathH1Des2Bak; }
            set
            {
                _subpathH1Des2Bak = value;
                NotifyPropertyChanged(@"SubpathH1Des2Bak");
            }
        }
        private String  _subpathH13= string.Empty;
        public virtual string SubpathH13
        {
            get { return _subpathH13; }
            set
            {
                _subpathH13 = value;
                NotifyPropertyChanged(@"SubpathH13");
            }
        }
        private String  _subpathH13Bak= string.Empty;
        public virtual string SubpathH13Bak
        {
            get { return _subpathH13Bak; }
            set
            {
                _subpathH13Bak = value;
                NotifyPropertyChanged(@"SubpathH13Bak");
            }
        }
        private String  _subpathH1Des3= string.Empty;
        public virtual string SubpathH1Des3
        {
            get { return _subpathH1Des3; }
            set
            {
                _subpathH1Des3 = value;
                NotifyPropertyChanged(@"SubpathH1Des3");
            }
        }
        private String  _subpathH1Des3Bak= string.Empty;
        public virtual string SubpathH1Des3Bak
        {
            get { return _subpathH1Des3Bak; }
            set
            {
                _subpathH1Des3Bak = value;
                NotifyPropertyChanged(@"SubpathH1Des3Bak");
            }
        }
        private String  _subpathUrl= string.Empty;
        public virtual string SubpathUrl
        {
            get { return _subpathUrl; }
            set
            {
                _subpathUrl = value;
                NotifyPropertyChanged(@"SubpathUrl");
            }
        }
        private String  _subpathUrlBak= string.Empty;
        public virtual string SubpathUrlBak
        {
            get { return _subpathUrlBak; }
            set
            {
                _subpathUrlBak = value;
                NotifyPropertyChanged(@"SubpathUrlBak");
            }
        }
        /// <summary>
        /// Pause and PauseBak are enums that SqlSetPause/SqlGetPause store as Int16, the same way
        /// as Tag and OnlineStatus.
        /// </summary>
        private Editor.Domain.CommEnum.EPause  _pause;
        public virtual Editor.Domain.CommEnum.EPause Pause
        {
            get { return _pause; }
            set
            {
                _pause = value;
                NotifyPropertyChanged(@"Pause");
            }
        }
        private Editor.Domain.CommEnum.EPause  _pauseBak;
        public virtual Editor.Domain.CommEnum.EPause PauseBak
        {
            get { return _pauseBak; }
            set
            {
                _pauseBak = value;
                NotifyPropertyChanged(@"PauseBak");
            }
        }
        /// <summary>
        /// Repeat is a long, unlike RepeatStatus, which is an int; the two are set and read through
        /// different conversions.
        /// </summary>
        private long  _repeat;
        public virtual long Repeat
        {
            get { return _repeat; }
            set
            {
                _repeat = value;
                NotifyPropertyChanged(@"Repeat");
            }
        }
        private long  _repeatBak;
        public virtual long RepeatBak
        {
            get { return _repeatBak; }
            set
            {
                _repeatBak = value;
                NotifyPropertyChanged(@"RepeatBak");
            }
        }
        private String  _reason= string.Empty;
        public virtual string Reason
        {
            get { return _reason; }
            set
            {
                _reason = value;
                NotifyPropertyChanged(@"Reason");
            }
        }
        /// <summary>
        /// Like LocalStatus, the six relation strings here and below have no initializer and are
        /// null until something assigns them.
        /// </summary>
        private String  _phoneLibRelationsBak;
        public virtual string PhoneLibRelationsBak
        {
            get { return _phoneLibRelationsBak; }
            set
            {
                _phoneLibRelationsBak = value;
                NotifyPropertyChanged(@"PhoneLibRelationsBak");
            }
        }
        private String  _phoneLibRelations;
        public virtual string PhoneLibRelations
        {
            get { return _phoneLibRelations; }
            set
            {
                _phoneLibRelations = value;
                NotifyPropertyChanged(@"PhoneLibRelations");
            }
        }
        private String  _appLibRelationsBak;
        public virtual string AppLibRelationsBak
        {
            get { return _appLibRelationsBak; }
            set
            {
                _appLibRelationsBak = value;
                NotifyPropertyChanged(@"AppLibRelationsBak");
            }
        }
        private String  _appLibRelations;
        public virtual string AppLibRelations
        {
            get { return _appLibRelations; }
            set
            {
                _appLibRelations = value;
                NotifyPropertyChanged(@"AppLibRelations");
            }
        }
        private String  _imageLibRelationsBak;
        public virtual string ImageLibRelationsBak
        {
            get { return _imageLibRelationsBak; }
            set
            {
                _imageLibRelationsBak = value;
                NotifyPropertyChanged(@"ImageLibRelationsBak");
            }
        }
        private String  _imageLibRelations;
        public virtual string ImageLibRelations
        {
            get { return _imageLibRelations; }
            set
            {
                _imageLibRelations = value;
                NotifyPropertyChanged(@"ImageLibRelations");
            }
        }
        /// <summary>
        /// Each new instance is stamped with the local time at which it was constructed. Copy or
        /// SqlSetLastUpdateTime replaces that value with the source's time.
        /// </summary>
        private DateTime  _lastUpdateTime= DateTime.Now;
        public virtual DateTime LastUpdateTime
        {
            get { return _lastUpdateTime; }
            set
            {
                _lastUpdateTime = value;
                NotifyPropertyChanged(@"LastUpdateTime");
            }
        }
        
        /// <summary>
        /// Copies all 48 values from aSource, including UUID, so afterwards this object has the
        /// same key as the source. A null source leaves this object unchanged without an error. The
        /// values are assigned through the public setters, so each one raises PropertyChanged once,
        /// in the order written. A handler that reads other properties while the copy is running
        /// may see some values already new and others still old.
        /// </summary>
        public virtual void Copy(JW_SeniorDetail aSource)
        {
           if (aSource != null)
           {
			    // The key is copied first, so handlers that react to later notifications already
			    // see the source's identity.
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
			    // Strings are copied by reference, which is enough because .NET strings cannot be
			    // changed in place. A null in the source, possible for LocalStatus and the
			    // relation fields, is copied as null.
			    Title = aSource.Title;
			    TitleBak = aSource.TitleBak;
			    DescText = aSource.DescText;
			    DescTextBak = aSource.DescTextBak;
			    ShowUrl = aSource.ShowUrl;
			    ShowUrlBak = aSource.ShowUrlBak;
			    TargetUrl = aSource.TargetUrl;
			    TargetUrlBak = aSource.TargetUrlBak;
			    PicImg = aSource.PicImg;
			    PicImgBak = aSource.PicImgBak;
			    SubpathH11 = aSource.SubpathH11;
			    SubpathH11Bak = aSource.SubpathH11Bak;
			    SubpathH1Des1 = aSource.SubpathH1Des1;
			    SubpathH1Des1Bak = aSource.SubpathH1Des1Bak;
			    SubpathH12 = aSource.SubpathH12;
			    SubpathH12Bak = aSource.SubpathH12Bak;
			    SubpathH1Des2 = aSource.SubpathH1Des2;
			    SubpathH1Des2Bak = aSource.SubpathH1Des2Bak;
			    SubpathH13 = aSource.SubpathH13;
			    SubpathH13Bak = aSource.SubpathH13Bak;
			    SubpathH1Des3 = aSource.SubpathH1Des3;
			    SubpathH1Des3Bak = aSource.SubpathH1Des3Bak;
			    SubpathUrl = aSource.SubpathUrl;
			    SubpathUrlBak = aSource.SubpathUrlBak;
			    Pause = aSource.Pause;
			    PauseBak = aSource.PauseBak;
			    Repeat = aSource.Repeat;
			    RepeatBak = aSource.RepeatBak;
			    Reason = aSource.Reason;
			    // For the relation fields the Bak value is assigned before its partner, the
			    // reverse of the order used for the earlier pairs; both follow the order the
			    // fields are declared in.
			    PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;
			    PhoneLibRelations = aSource.PhoneLibRelations;
			    AppLibRelationsBak = aSource.AppLibRelationsBak;
			    AppLibRelations = aSource.AppLibRelations;
			    ImageLibRelationsBak = aSource.ImageLibRelationsBak;
			    ImageLibRelations = aSource.ImageLibRelations;
			    // The timestamp is copied rather than set to the current time, so the target keeps
			    // the source's LastUpdateTime.
			    LastUpdateTime = aSource.LastUpdateTime;
           }
        }
      
      
        
        
       
        /// <summary>
        /// 设置Sql返回结果值
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void SqlSetUUID(object value){_uuid =Convert.ToInt64(value);}
        /// <summary>
        /// Each SqlSet method writes its backing field directly and skips NotifyPropertyChanged, so
        /// filling an object from a query result raises no events. Convert.ToInt64 accepts any
        /// numeric type or numeric string; null becomes 0, while DBNull.Value throws
        /// InvalidCastException. For example, a boxed int 42 or the string "42" both store 42.
        /// </summary>
        public virtual void SqlSetID(object value){_id =Convert.ToInt64(value);}
        public virtual void SqlSetPlanUUID(object value){_planUuid =Convert.ToInt64(value);}
        public virtual void SqlSetPlanID(object value){_planId =Convert.ToInt64(value);}
        public virtual void SqlSetGroupUUID(object value){_groupUuid =Convert.ToInt64(value);}
        public virtual void SqlSetGroupID(object value){_groupId =Convert.ToInt64(value);}
        /// <summary>
        /// Convert.ToInt32 throws OverflowException if the input is outside the int range. For
        /// example, a long of 3000000000 throws instead of being cut short.
        /// </summary>
        public virtual void SqlSetConflictsStatus(object value){_conflictsStatus =Convert.ToInt32(value);}
        public virtual void SqlSetRepeatStatus(object value){_repeatStatus =Convert.ToInt32(value);}
        /// <summary>
        /// The value is unboxed with a direct (Int16) cast, so the object must hold exactly a
        /// short. A boxed int 1 throws InvalidCastException even though 1 fits in 16 bits. The
        /// number is not checked against the enum's defined members, so any short is accepted.
        /// </summary>
        public virtual void SqlSetOnlineStatus(object value){_onlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)((Int16)value);}
        /// <summary>
        /// Convert.ToString returns an empty string for null, and DBNull's text is also empty, so a
        /// missing column value loads as "" here rather than null.
        /// </summary>
        public virtual void SqlSetLocalStatus(object value){_localStatus =Convert.ToString(value);}
        /// <summary>
        /// Tag and TagBak use the same strict Int16 unboxing as OnlineStatus, so the query must
        /// return a short for these columns.
        /// </summary>
        public virtual void SqlSetTag(object value){_tag = (Editor.Domain.CommEnum.ETagType)((Int16)value);}
        public virtual void SqlSetTagBak(object value){_tagBak = (Editor.Domain.CommEnum.ETagType)((Int16)value);}
        /// <summary>
        /// From here on, every text field loads through Convert.ToString, so none of them becomes
        /// null through these methods, even though some start as null on a new instance.
        /// </summary>
        public virtual void SqlSetTitle(object value){_title =Convert.ToString(value);}
        public virtual void SqlSetTitleBak(object value){_titleBak =Convert.ToString(value);}
        public virtual void SqlSetDescText(object value){_descText =Convert.ToString(value);}
        public virtual void SqlSetDescTextBak(object value){_descTextBak =Convert.ToString(value);}
        public virtual void SqlSetShowUrl(object value){_showUrl =Convert.ToString(value);}
        public virtual void SqlSetShowUrlBak(object value){_showUrlBak =Convert.ToString(value);}
        public virtual void SqlSetTargetUrl(object value){_targetUrl =Convert.ToString(value);}
        public virtual void SqlSetTargetUrlBak(object value){_targetUrlBak =Convert.ToString(value);}
        public virtual void SqlSetPicImg(object value){_picImg =Convert.ToString(value);}
        public virtual void SqlSetPicImgBak(object value){_picImgBak =Convert.ToString(value);}
        public virtual void SqlSetSubpathH11(object value){_subpathH11 =Convert.ToString(value);}
        public virtual void SqlSetSubpathH11Bak(object value){_subpathH11Bak =Convert.ToString(value);}
        public virtual void SqlSetSubpathH1Des1(object value){_subpathH1Des1 =Convert.ToString(value);}
        public virtual void SqlSetSubpathH1Des1Bak(object value){_subpathH1Des1Bak =Convert.ToString(value);}
        public virtual void SqlSetSubpathH12(object value){_subpathH12 =Convert.ToString(value);}
        public virtual void SqlSetSubpathH12Bak(object value){_subpathH12Bak =Convert.ToString(value);}
        public virtual void SqlSetSubpathH1Des2(object value){_subpathH1Des2 =Convert.ToString(value);}
        public virtual void SqlSetSubpathH1Des2Bak(object value){_subpathH1Des2Bak =Convert.ToString(value);}
        public virtual void SqlSetSubpathH13(object value){_subpathH13 =Convert.ToString(value);}
        public virtual void SqlSetSubpathH13Bak(object value){_subpathH13Bak =Convert.ToString(value);}
        public virtual void SqlSetSubpathH1Des3(object value){_subpathH1Des3 =Convert.ToString(value);}
        public virtual void SqlSetSubpathH1Des3Bak(object value){_subpathH1Des3Bak =Convert.ToString(value);}
        public virtual void SqlSetSubpathUrl(object value){_subpathUrl =Convert.ToString(value);}
        public virtual void SqlSetSubpathUrlBak(object value){_subpathUrlBak =Convert.ToString(value);}
        /// <summary>
        /// Pause and PauseBak also need a boxed short; any other boxed numeric type throws before
        /// the enum cast.
        /// </summary>
        public virtual void SqlSetPause(object value){_pause = (Editor.Domain.CommEnum.EPause)((Int16)value);}
        public virtual void SqlSetPauseBak(object value){_pauseBak = (Editor.Domain.CommEnum.EPause)((Int16)value);}
        /// <summary>
        /// Repeat and RepeatBak go through Convert.ToInt64 like the ids, so these columns may come
        /// back as any integer type.
        /// </summary>
        public virtual void SqlSetRepeat(object value){_repeat =Convert.ToInt64(value);}
        public virtual void SqlSetRepeatBak(object value){_repeatBak =Convert.ToInt64(value);}
        public virtual void SqlSetReason(object value){_reason =Convert.ToString(value);}
        /// <summary>
        /// The relation strings loaded here are never null after this call, whereas the public
        /// setters and Copy can leave them null.
        /// </summary>
        public virtual void SqlSetPhoneLibRelationsBak(object value){_phoneLibRelationsBak =Convert.ToString(value);}
        public virtual void SqlSetPhoneLibRelations(object value){_phoneLibRelations =Convert.ToString(value);}
        public virtual void SqlSetAppLibRelationsBak(object value){_appLibRelationsBak =Convert.ToString(value);}
        public virtual void SqlSetAppLibRelations(object value){_appLibRelations =Convert.ToString(value);}
        public virtual void SqlSetImageLibRelationsBak(object value){_imageLibRelationsBak =Convert.ToString(value);}
        public virtual void SqlSetImageLibRelations(object value){_imageLibRelations =Convert.ToString(value);}
        /// <summary>
        /// Convert.ToDateTime parses strings with the current culture and turns null into
        /// DateTime.MinValue; DBNull.Value throws InvalidCastException.
        /// </summary>
        public virtual void SqlSetLastUpdateTime(object value){_lastUpdateTime =Convert.ToDateTime(value);}
        
       
        /// <summary>
        /// 获取成员变量值
        /// </summary>
        /// <returns>成员变量值.</returns>
        public virtual long SqlGetUUID(){return _uuid;}
        /// <summary>
        /// Each SqlGet method returns its raw backing field with no conversion except for the
        /// enums. Pairing a getter with the matching SqlSet restores the same value: for example,
        /// SqlSetUUID(SqlGetUUID()) leaves UUID unchanged.
        /// </summary>
        public virtual long SqlGetID(){return _id;}
        public virtual long SqlGetPlanUUID(){return _planUuid;}
        public virtual long SqlGetPlanID(){return _planId;}
        public virtual long SqlGetGroupUUID(){return _groupUuid;}
        public virtual long SqlGetGroupID(){return _groupId;}
        public virtual int SqlGetConflictsStatus(){return _conflictsStatus;}
        public virtual int SqlGetRepeatStatus(){return _repeatStatus;}
        /// <summary>
        /// Casting the enum to Int16 produces the boxed short that SqlSetOnlineStatus expects, so
        /// the value read here can be passed straight back in.
        /// </summary>
        public virtual Int16 SqlGetOnlineStatus(){return (Int16)_onlineStatus;}
        /// <summary>
        /// Can return null for an instance that was only created or filled through the public
        /// setters, since the field starts as null.
        /// </summary>
        public virtual string SqlGetLocalStatus(){return _localStatus;}
        /// <summary>
        /// Tag and TagBak return Int16 so they round-trip through SqlSetTag and SqlSetTagBak
        /// without conversion.
        /// </summary>
        public virtual Int16 SqlGetTag(){return (Int16)_tag;}
        public virtual Int16 SqlGetTagBak(){return (Int16)_tagBak;}
        public virtual string SqlGetTitle(){return _title;}
        public virtual string SqlGetTitleBak(){return _titleBak;}
        public virtual string SqlGetDescText(){return _descText;}
        public virtual string SqlGetDescTextBak(){return _descTextBak;}
        public virtual string SqlGetShowUrl(){return _showUrl;}
        public virtual string SqlGetShowUrlBak(){return _showUrlBak;}
        public virtual string SqlGetTargetUrl(){return _targetUrl;}
        public virtual string SqlGetTargetUrlBak(){return _targetUrlBak;}
        public virtual string SqlGetPicImg(){return _picImg;}
        public virtual string SqlGetPicImgBak(){return _picImgBak;}
        public virtual string SqlGetSubpathH11(){return _subpathH11;}
        public virtual string SqlGetSubpathH11Bak(){return _subpathH11Bak;}
        public virtual string SqlGetSubpathH1Des1(){return _subpathH1Des1;}
        public virtual string SqlGetSubpathH1Des1Bak(){return _subpathH1Des1Bak;}
        public virtual string SqlGetSubpathH12(){return _subpathH12;}
        public virtual string SqlGetSubpathH12Bak(){return _subpathH12Bak;}
        public virtual string SqlGetSubpathH1Des2(){return _subpathH1Des2;}
        public virtual string SqlGetSubpathH1Des2Bak(){return _subpathH1Des2Bak;}
        public virtual string SqlGetSubpathH13(){return _subpathH13;}
        public virtual string SqlGetSubpathH13Bak(){return _subpathH13Bak;}
        public virtual string SqlGetSubpathH1Des3(){return _subpathH1Des3;}
        public virtual string SqlGetSubpathH1Des3Bak(){return _subpathH1Des3Bak;}
        public virtual string SqlGetSubpathUrl(){return _subpathUrl;}
        public virtual string SqlGetSubpathUrlBak(){return _subpathUrlBak;}
        /// <summary>
        /// Pause and PauseBak are returned as Int16 in the form their SqlSet methods need.
        /// </summary>
        public virtual Int16 SqlGetPause(){return (Int16)_pause;}
        public virtual Int16 SqlGetPauseBak(){return (Int16)_pauseBak;}
        public virtual long SqlGetRepeat(){return _repeat;}
        public virtual long SqlGetRepeatBak(){return _repeatBak;}
        public virtual string SqlGetReason(){return _reason;}
        /// <summary>
        /// These relation getters return null on an object whose relation fields were never
        /// assigned, so code building a query from them must allow for null.
        /// </summary>
        public virtual string SqlGetPhoneLibRelationsBak(){return _phoneLibRelationsBak;}
        public virtual string SqlGetPhoneLibRelations(){return _phoneLibRelations;}
        public virtual string SqlGetAppLibRelationsBak(){return _appLibRelationsBak;}
        public virtual string SqlGetAppLibRelations(){return _appLibRelations;}
        public virtual string SqlGetImageLibRelationsBak(){return _imageLibRelationsBak;}
        public virtual string SqlGetImageLibRelations(){return _imageLibRelations;}
        /// <summary>
        /// Returns the stored timestamp unchanged; on a fresh instance this is its construction
        /// time.
        /// </summary>
        public virtual DateTime SqlGetLastUpdateTime(){return _lastUpdateTime;}
        
     
}
}
