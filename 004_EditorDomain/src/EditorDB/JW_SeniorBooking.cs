/*
 * Holds one row of the JW_SeniorBooking table in memory, keyed by UUID, and reports changes
 * through INotifyPropertyChanged so views can bind to it. Each value lives in a private field that
 * can be reached in two ways. The public virtual properties store a value and then raise
 * PropertyChanged through NotifyPropertyChanged. The SqlSet and SqlGet methods read and write the
 * same fields directly, raise no event, and convert between database values and the field types.
 * Copy pulls every value from another instance through the properties, so listeners are notified
 * once per property. Most content values come in pairs with a Bak twin of the same type, and Copy
 * moves both halves of each pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 升学预约对象
    /// </summary>
    public class JW_SeniorBooking : INotifyPropertyChanged
    {
        /// <summary>
        /// 数据表的名称
        /// </summary>
        public static readonly string TableName = "JW_SeniorBooking";
        /// <summary>
        /// 主键字段名
        /// </summary>
        public static readonly List<string> Primarykey = new List<string>() {"UUID"};

        #region Fields
        /// <summary>
        /// _uuid is the single key named in Primarykey. It is a plain long and nothing here
        /// generates it, so a new instance keeps 0 until the UUID property or SqlSetUUID fills it.
        /// </summary>
        private long _uuid;
        /// <summary>
        /// _id is a separate long from _uuid, and only UUID appears in Primarykey. Nothing in this
        /// class keeps the two in step.
        /// </summary>
        private long _id;
        /// <summary>
        /// The plan and group references each come as a UUID/ID pair of longs, like the row's own
        /// pair. None of the four is checked against another value in this class, so they can
        /// disagree freely.
        /// </summary>
        private long _planUuid;
        private long _planId;
        private long _groupUuid;
        private long _groupId;
        /// <summary>
        /// _conflictsStatus and _repeatStatus are plain ints with no enum behind them. They pass
        /// through Convert.ToInt32, so any int value is accepted and kept.
        /// </summary>
        private int _conflictsStatus;
        private int _repeatStatus;
        /// <summary>
        /// _onlineStatus starts at EOnlineStatus.None explicitly, while _tag and _pause below start
        /// at their enum's zero value by default. In the database all three travel as short.
        /// </summary>
        private EOnlineStatus _onlineStatus = EOnlineStatus.None;
        /// <summary>
        /// Every string field starts as string.Empty, so a freshly built instance returns no null
        /// from its getters. The property setters do no null check, though, and will store null if
        /// given it.
        /// </summary>
        private string _localStatus = string.Empty;
        /// <summary>
        /// Tag, Title, the two URLs, PicImg, DescText, the nine Subpath values, Pause, Repeat and
        /// the three relation strings each have a Bak twin of the same type. Nothing in the class
        /// derives one half of a pair from the other. Each half has its own property, event name
        /// and Sql accessors.
        /// </summary>
        private ETagType _tag;
        private ETagType _tagBak;
        private string _title = string.Empty;
        private string _titleBak = string.Empty;
        private string _showUrl = string.Empty;
        private string _showUrlBak = string.Empty;
        private string _targetUrl = string.Empty;
        private string _targetUrlBak = string.Empty;
        private string _picImg = string.Empty;
        private string _picImgBak = string.Empty;
        private string _descText = string.Empty;
        private string _descTextBak = string.Empty;
        /// <summary>
        /// The Subpath fields form three numbered groups, each made of an H1n, a Pricen and a Urln
        /// string. All of them, prices included, are held as text, so no number parsing or
        /// validation happens here.
        /// </summary>
        private string _subpathH11 = string.Empty;
        private string _subpathH11Bak = string.Empty;
        private string _subpathPrice1 = string.Empty;
        private string _subpathPrice1Bak = string.Empty;
        private string _subpathUrl1 = string.Empty;
        private string _subpathUrl1Bak = string.Empty;
        private string _subpathH12 = string.Empty;
        private string _subpathH12Bak = string.Empty;
        private string _subpathPrice2 = string.Empty;
        private string _subpathPrice2Bak = string.Empty;
        private string _subpathUrl2 = string.Empty;
        private string _subpathUrl2Bak = string.Empty;
        private string _subpathH13 = string.Empty;
        private string _subpathH13Bak = string.Empty;
        private string _subpathPrice3 = string.Empty;
        private string _subpathPrice3Bak = string.Empty;
        private string _subpathUrl3 = string.Empty;
        private string _subpathUrl3Bak = string.Empty;
        /// <summary>
        /// _pause and _pauseBak start at the EPause value 0. SqlGetPause and SqlSetPause move them
        /// to and from the database as short.
        /// </summary>
        private EPause _pause;
        private EPause _pauseBak;
        /// <summary>
        /// _repeat is a long and is separate from the int _repeatStatus above. Its setter converts
        /// with Convert.ToInt64 rather than Convert.ToInt32.
        /// </summary>
        private long _repeat;
        private long _repeatBak;
        /// <summary>
        /// _reason has no Bak twin. It belongs with the identity and status fields at the top and
        /// with _lastUpdateTime, which also stand alone.
        /// </summary>
        private string _reason = string.Empty;
        /// <summary>
        /// In the three relation pairs the Bak field is declared before the current one, the
        /// reverse of the earlier pairs. The properties and Copy follow this same order.
        /// </summary>
        private string _phoneLibRelationsBak = string.Empty;
        private string _phoneLibRelations = string.Empty;
        private string _appLibRelationsBak = string.Empty;
        private string _appLibRelations = string.Empty;
        private string _imageLibRelationsBak = string.Empty;
        private string _imageLibRelations = string.Empty;
        /// <summary>
        /// _lastUpdateTime takes the local clock reading at construction, so a new object does not
        /// start at DateTime.MinValue. Only the LastUpdateTime property or SqlSetLastUpdateTime
        /// change it. Changing other properties never refreshes it.
        /// </summary>
        private DateTime _lastUpdateTime = DateTime.Now;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Every property below follows one pattern. The getter returns its field, and the setter
        /// stores the value and then raises PropertyChanged with the property's own name. The event
        /// fires even when the new value equals the old one. Each property is virtual, so a
        /// subclass may override it, and Copy will then run the override.
        /// </summary>
        public virtual long UUID
        {
            get { return _uuid; }
            set
            {
                // The field is written before notification. A handler that reads UUID inside its
                // PropertyChanged callback therefore already sees the new value.
                _uuid = value;
                // The string must match the property name exactly. Listeners that filter by name
                // compare it against their binding, so a property rename that misses this literal
                // hides the change from them.
                NotifyPropertyChanged("UUID");
            }
        }

        public virtual long ID
        {
            get { return _id; }
            set
            {
                _id = value;
                NotifyPropertyChanged("ID");
            }
        }

        /// <summary>
        /// PlanUUID has no validation. Assigning 0 or a negative number is stored and notified like
        /// any other value.
        /// </summary>
        public virtual long PlanUUID
        {
            get { return _planUuid; }
            set
            {
                _planUuid = value;
                NotifyPropertyChanged("PlanUUID");
            }
        }

        public virtual long PlanID
        {
            get { return _planId; }
            set
            {
                _planId = value;
                NotifyPropertyChanged("PlanID");
            }
        }

        public virtual long GroupUUID
        {
            get { return _groupUuid; }
            set
            {
                _groupUuid = value;
                NotifyPropertyChanged("GroupUUID");
            }
        }

        public virtual long GroupID
        {
            get { return _groupId; }
            set
            {
                _groupId = value;
                NotifyPropertyChanged("GroupID");
            }
        }

        /// <summary>
        /// ConflictsStatus takes any int, since no enum or range check stands behind it. A value
        /// set here comes back unchanged from SqlGetConflictsStatus.
        /// </summary>
        public virtual int ConflictsStatus
        {
            get { return _conflictsStatus; }
            set
            {
                _conflictsStatus = value;
                NotifyPropertyChanged("ConflictsStatus");
            }
        }

        public virtual int RepeatStatus
        {
            get { return _repeatStatus; }
            set
            {
                _repeatStatus = value;
                NotifyPropertyChanged("RepeatStatus");
            }
        }

        /// <summary>
        /// OnlineStatus is the typed view of the field. SqlGetOnlineStatus exposes the same field
        /// as a short for the database, so both always agree.
        /// </summary>
        public virtual EOnlineStatus OnlineStatus
        {
            get { return _onlineStatus; }
            set
            {
                _onlineStatus = value;
                NotifyPropertyChanged("OnlineStatus");
            }
        }

        /// <summary>
        /// LocalStatus is free text, unlike the enum-typed OnlineStatus. Nothing in this class
        /// links the two or keeps them consistent.
        /// </summary>
        public virtual string LocalStatus
        {
            get { return _localStatus; }
            set
            {
                _localStatus = value;
                NotifyPropertyChanged("LocalStatus");
            }
        }

        public virtual ETagType Tag
        {
            get { return _tag; }
            set
            {
                _tag = value;
                NotifyPropertyChanged("Tag");
            }
        }

        /// <summary>
        /// The TagBak setter raises the name TagBak only. A listener watching Tag is not told when
        /// only TagBak changes, and the reverse holds too.
        /// </summary>
        public virtual ETagType TagBak
        {
            get { return _tagBak; }
            set
            {
                _tagBak = value;
                NotifyPropertyChanged("TagBak");
            }
        }

        /// <summary>
        /// Title, like every string property, has no trimming, length check or null check. Whatever
        /// is assigned is exactly what SqlGetTitle later returns.
        /// </summary>
        public virtual string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                NotifyPropertyChanged("Title");
            }
        }

        public virtual string TitleBak
        {
            get { return _titleBak; }
            set
            {
                _titleBak = value;
                NotifyPropertyChanged("TitleBak");
            }
        }

        /// <summary>
        /// ShowUrl is stored as plain text. Nothing here checks that the value parses as a URI or
        /// is absolute.
        /// </summary>
        public virtual string ShowUrl
        {
            get { return _showUrl; }
            set
            {
                _showUrl = value;
                NotifyPropertyChanged("ShowUrl");
            }
        }

        public virtual string ShowUrlBak
        {
            get { return _showUrlBak; }
            set
            {
                _showUrlBak = value;
                NotifyPropertyChanged("ShowUrlBak");
            }
        }

        /// <summary>
        /// TargetUrl is independent of ShowUrl. Setting one neither changes the other nor raises
        /// its event.
        /// </summary>
        public virtual string TargetUrl
        {
            get { return _targetUrl; }
            set
            {
                _targetUrl = value;
                NotifyPropertyChanged("TargetUrl");
            }
        }

        public virtual string TargetUrlBak
        {
            get { return _targetUrlBak; }
            set
            {
                _targetUrlBak = value;
                NotifyPropertyChanged("TargetUrlBak");
            }
        }

        public virtual string PicImg
        {
            get { return _picImg; }
            set
            {
                _picImg = value;
                NotifyPropertyChanged("PicImg");
            }
        }

        public virtual string PicImgBak
        {
            get { return _picImgBak; }
            set
            {
                _picImgBak = value;
                NotifyPropertyChanged("PicImgBak");
            }
        }

        public virtual string DescText
        {
            get { return _descText; }
            set
            {
                _descText = value;
                NotifyPropertyChanged("DescText");
            }
        }

        public virtual string DescTextBak
        {
            get { return _descTextBak; }
            set
            {
                _descTextBak = value;
                NotifyPropertyChanged("DescTextBak");
            }
        }

        /// <summary>
        /// The Subpath properties are independent of one another. Setting SubpathPrice1, for
        /// example, leaves SubpathH11 and SubpathUrl1 untouched, and each change raises one event
        /// under its own name.
        /// </summary>
        public virtual string SubpathH11
        {
            get { return _subpathH11; }
            set
            {
                _subpathH11 = value;
                NotifyPropertyChanged("SubpathH11");
            }
        }

        public virtual string SubpathH11Bak
        {
            get { return _subpathH11Bak; }
            set
            {
                _subpathH11Bak = value;
                NotifyPropertyChanged("SubpathH11Bak");
            }
        }

        public virtual string SubpathPrice1
        {
            get { return _subpathPrice1; }
            set
            {
                _subpathPrice1 = value;
                NotifyPropertyChanged("SubpathPrice1");
            }
        }

        public virtual string SubpathPrice1Bak
        {
            get { return _subpathPrice1Bak; }
            set
            {
                _subpathPrice1Bak = value;
                NotifyPropertyChanged("SubpathPrice1Bak");
            }
        }

        public virtual string SubpathUrl1
        {
            get { return _subpathUrl1; }
            set
            {
                _subpathUrl1 = value;
                NotifyPropertyChanged("SubpathUrl1");
            }
        }

        public virtual string SubpathUrl1Bak
        {
            get { return _subpathUrl1Bak; }
            set
            {
                _subpathUrl1Bak = value;
                NotifyPropertyChanged("SubpathUrl1Bak");
            }
        }

        public virtual string SubpathH12
        {
            get { return _subpathH12; }
            set
            {
                _subpathH12 = value;
                NotifyPropertyChanged("SubpathH12");
            }
        }

        public virtual string SubpathH12Bak
        {
            get { return _subpathH12Bak; }
            set
            {
                _subpathH12Bak = value;
                NotifyPropertyChanged("SubpathH12Bak");
            }
        }

        public virtual string SubpathPrice2
        {
            get { return _subpathPrice2; }
            set
            {
                _subpathPrice2 = value;
                NotifyPropertyChanged("SubpathPrice2");
            }
        }

        public virtual string SubpathPrice2Bak
        {
            get { return _subpathPrice2Bak; }
            set
            {
                _subpathPrice2Bak = value;
                NotifyPropertyChanged("SubpathPrice2Bak");
            }
        }

        public virtual string SubpathUrl2
        {
            get { return _subpathUrl2; }
            set
            {
                _subpathUrl2 = value;
                NotifyPropertyChanged("SubpathUrl2");
            }
        }

        public virtual string SubpathUrl2Bak
        {
            get { return _subpathUrl2Bak; }
            set
            {
                _subpathUrl2Bak = value;
                NotifyPropertyChanged("SubpathUrl2Bak");
            }
        }

        public virtual string SubpathH13
        {
            get { return _subpathH13; }
            set
            {
                _subpathH13 = value;
                NotifyPropertyChanged("SubpathH13");
            }
        }

        public virtual string SubpathH13Bak
        {
            get { return _subpathH13Bak; }
            set
            {
                _subpathH13Bak = value;
                NotifyPropertyChanged("SubpathH13Bak");
            }
        }

        public virtual string SubpathPrice3
        {
            get { return _subpathPrice3; }
            set
            {
                _subpathPrice3 = value;
                NotifyPropertyChanged("SubpathPrice3");
            }
        }

        public virtual string SubpathPrice3Bak
        {
            get { return _subpathPrice3Bak; }
            set
            {
                _subpathPrice3Bak = value;
                NotifyPropertyChanged("SubpathPrice3Bak");
            }
        }

        public virtual string SubpathUrl3
        {
            get { return _subpathUrl3; }
            set
            {
                _subpathUrl3 = value;
                NotifyPropertyChanged("SubpathUrl3");
            }
        }

        public virtual string SubpathUrl3Bak
        {
            get { return _subpathUrl3Bak; }
            set
            {
                _subpathUrl3Bak = value;
                NotifyPropertyChanged("SubpathUrl3Bak");
            }
        }

        /// <summary>
        /// As with any C# enum, an EPause number with no named member can be assigned. SqlGetPause
        /// then returns that number cast to short.
        /// </summary>
        public virtual EPause Pause
        {
            get { return _pause; }
            set
            {
                _pause = value;
                NotifyPropertyChanged("Pause");
            }
        }

        public virtual EPause PauseBak
        {
            get { return _pauseBak; }
            set
            {
                _pauseBak = value;
                NotifyPropertyChanged("PauseBak");
            }
        }

        /// <summary>
        /// Repeat holds a long, so values beyond the int range are kept in full by this property
        /// and by SqlGetRepeat.
        /// </summary>
        public virtual long Repeat
        {
            get { return _repeat; }
            set
            {
                _repeat = value;
                NotifyPropertyChanged("Repeat");
            }
        }

        public virtual long RepeatBak
        {
            get { return _repeatBak; }
            set
            {
                _repeatBak = value;
                NotifyPropertyChanged("RepeatBak");
            }
        }

        /// <summary>
        /// Reason has no Bak twin and no validation. It is a plain string slot like LocalStatus.
        /// </summary>
        public virtual string Reason
        {
            get { return _reason; }
            set
            {
                _reason = value;
                NotifyPropertyChanged("Reason");
            }
        }

        /// <summary>
        /// PhoneLibRelationsBak and PhoneLibRelations are opaque strings here. Any structure inside
        /// them is neither parsed nor checked by this class.
        /// </summary>
        public virtual string PhoneLibRelationsBak
        {
            get { return _phoneLibRelationsBak; }
            set
            {
                _phoneLibRelationsBak = value;
                NotifyPropertyChanged("PhoneLibRelationsBak");
            }
        }

        public virtual string PhoneLibRelations
        {
            get { return _phoneLibRelations; }
            set
            {
                _phoneLibRelations = value;
                NotifyPropertyChanged("PhoneLibRelations");
            }
        }

        public virtual string AppLibRelationsBak
        {
            get { return _appLibRelationsBak; }
            set
            {
                _appLibRelationsBak = value;
                NotifyPropertyChanged("AppLibRelationsBak");
            }
        }

        public virtual string AppLibRelations
        {
            get { return _appLibRelations; }
            set
            {
                _appLibRelations = value;
                NotifyPropertyChanged("AppLibRelations");
            }
        }

        public virtual string ImageLibRelationsBak
        {
            get { return _imageLibRelationsBak; }
            set
            {
                _imageLibRelationsBak = value;
                NotifyPropertyChanged("ImageLibRelationsBak");
            }
        }

        public virtual string ImageLibRelations
        {
            get { return _imageLibRelations; }
            set
            {
                _imageLibRelations = value;
                NotifyPropertyChanged("ImageLibRelations");
            }
        }

        /// <summary>
        /// Setting LastUpdateTime is the only property path that changes the timestamp. All the
        /// other setters leave it as it was.
        /// </summary>
        public virtual DateTime LastUpdateTime
        {
            get { return _lastUpdateTime; }
            set
            {
                _lastUpdateTime = value;
                NotifyPropertyChanged("LastUpdateTime");
            }
        }
        #endregion Properties

        /// <summary>
        /// 属性值改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知属性值已改变
        /// </summary>
        /// <param name="info"></param>
        public void NotifyPropertyChanged(string info)
        {
            // PropertyChanged stays null while no handler is attached, and this check keeps the
            // call from throwing in that case. With no subscribers the method does nothing.
            // Because it is public, outside code can raise the event with any name, including
            // names that are not properties here.
            if (PropertyChanged != null)
            {
                // Handlers run synchronously on the caller's thread, in the order they were
                // subscribed, before the setter returns. An exception thrown by a handler leaves
                // the setter after the field has already been updated.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Copy来自另一对象Source的初始值
        /// </summary>
        /// <param name="aSource"></param>
        public virtual void Copy(JW_SeniorBooking aSource)
        {
			// A null source leaves this instance unchanged and raises no events. Otherwise all 52
			// properties are assigned in declaration order. Passing this object as its own source
			// reassigns each value to itself but still raises all 52 events.
			if(aSource != null)
			{
				// Assignment goes through the property setters rather than the fields, so each
				// line raises one PropertyChanged event, 52 for a single call. A listener that
				// reads the object partway through sees a mix, such as the new UUID alongside the
				// old Title.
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
				// Strings are immutable, so sharing the source's string instances is harmless. A
				// later change to either object's Title replaces only that object's reference and
				// leaves the other unaffected.
				this.Title = aSource.Title;
				this.TitleBak = aSource.TitleBak;
				this.ShowUrl = aSource.ShowUrl;
				this.ShowUrlBak = aSource.ShowUrlBak;
				this.TargetUrl = aSource.TargetUrl;
				this.TargetUrlBak = aSource.TargetUrlBak;
				this.PicImg = aSource.PicImg;
				this.PicImgBak = aSource.PicImgBak;
				this.DescText = aSource.DescText;
				this.DescTextBak = aSource.DescTextBak;
				this.SubpathH11 = aSource.SubpathH11;
				this.SubpathH11Bak = aSource.SubpathH11Bak;
				this.SubpathPrice1 = aSource.SubpathPrice1;
				this.SubpathPrice1Bak = aSource.SubpathPrice1Bak;
				this.SubpathUrl1 = aSource.SubpathUrl1;
				this.SubpathUrl1Bak = aSource.SubpathUrl1Bak;
				this.SubpathH12 = aSource.SubpathH12;
				this.SubpathH12Bak = aSource.SubpathH12Bak;
				this.SubpathPrice2 = aSource.SubpathPrice2;
				this.SubpathPrice2Bak = aSource.SubpathPrice2Bak;
				this.SubpathUrl2 = aSource.SubpathUrl2;
				this.SubpathUrl2Bak = aSource.SubpathUrl2Bak;
				this.SubpathH13 = aSource.SubpathH13;
				this.SubpathH13Bak = aSource.SubpathH13Bak;
				this.SubpathPrice3 = aSource.SubpathPrice3;
				this.SubpathPrice3Bak = aSource.SubpathPrice3Bak;
				this.SubpathUrl3 = aSource.SubpathUrl3;
				this.SubpathUrl3Bak = aSource.SubpathUrl3Bak;
				// Enum values are copied as they are, including numbers EPause does not name.
				this.Pause = aSource.Pause;
				this.PauseBak = aSource.PauseBak;
				this.Repeat = aSource.Repeat;
				this.RepeatBak = aSource.RepeatBak;
				this.Reason = aSource.Reason;
				// The relation pairs are copied Bak first, matching the declaration order. Each
				// assignment raises its own event before the next one runs.
				this.PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;
				this.PhoneLibRelations = aSource.PhoneLibRelations;
				this.AppLibRelationsBak = aSource.AppLibRelationsBak;
				this.AppLibRelations = aSource.AppLibRelations;
				this.ImageLibRelationsBak = aSource.ImageLibRelationsBak;
				this.ImageLibRelations = aSource.ImageLibRelations;
				// LastUpdateTime is copied from the source, not set to the current time. After
				// Copy both objects report the same timestamp until one of them is changed.
				this.LastUpdateTime = aSource.LastUpdateTime;
			}
            return;
        }

        #region Setters
        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetUUID"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetUUID(object value)
        {
            // The SqlSet methods write the field directly and raise no PropertyChanged, so filling
            // a row through them does not notify bound views. Convert.ToInt64 accepts any
            // IConvertible. For example, an int 7 and the string "7" both give 7, a null reference
            // gives 0, and DBNull.Value throws InvalidCastException.
            _uuid = Convert.ToInt64(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetID"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetID(object value)
        {
            // Fractional numbers are rounded to the nearest even neighbour, not truncated.
            // Convert.ToInt64 turns the double 2.5 into 2 and 3.5 into 4, and a string such as
            // "7.0" fails to parse and throws FormatException.
            _id = Convert.ToInt64(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetPlanUUID"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetPlanUUID(object value)
        {
            _planUuid = Convert.ToInt64(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetPlanID"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetPlanID(object value)
        {
            _planId = Convert.ToInt64(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetGroupUUID"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetGroupUUID(object value)
        {
            _groupUuid = Convert.ToInt64(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetGroupID"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetGroupID(object value)
        {
            _groupId = Convert.ToInt64(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetConflictsStatus"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetConflictsStatus(object value)
        {
            // Convert.ToInt32 throws OverflowException for numbers outside the int range. A long
            // 3000000000 fails here even though the long fields above would hold it.
            _conflictsStatus = Convert.ToInt32(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetRepeatStatus"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetRepeatStatus(object value)
        {
            _repeatStatus = Convert.ToInt32(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetOnlineStatus"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetOnlineStatus(object value)
        {
            // This line uses an unboxing cast, not a Convert call, so the object must be exactly a
            // boxed short. A boxed int or byte holding the same number throws
            // InvalidCastException, and null throws NullReferenceException. A boxed short 1
            // becomes the EOnlineStatus member numbered 1.
            _onlineStatus = (EOnlineStatus)(short)value;
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetLocalStatus"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetLocalStatus(object value)
        {
            // Convert.ToString turns a null reference into an empty string and calls ToString on
            // anything else. For example, the int 12 becomes "12", and DBNull.Value becomes an
            // empty string because its ToString returns one.
            _localStatus = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetTag"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetTag(object value)
        {
            // Tag has the same boxed-short rule as SqlSetOnlineStatus. Any number in the short
            // range is accepted, whether or not ETagType names it.
            _tag = (ETagType)(short)value;
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetTagBak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetTagBak(object value)
        {
            _tagBak = (ETagType)(short)value;
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetTitle"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetTitle(object value)
        {
            _title = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetTitleBak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetTitleBak(object value)
        {
            _titleBak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetShowUrl"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetShowUrl(object value)
        {
            _showUrl = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetShowUrlBak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetShowUrlBak(object value)
        {
            _showUrlBak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetTargetUrl"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetTargetUrl(object value)
        {
            _targetUrl = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetTargetUrlBak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetTargetUrlBak(object value)
        {
            _targetUrlBak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetPicImg"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetPicImg(object value)
        {
            _picImg = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetPicImgBak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetPicImgBak(object value)
        {
            _picImgBak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetDescText"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetDescText(object value)
        {
            _descText = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetDescTextBak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetDescTextBak(object value)
        {
            _descTextBak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathH11"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathH11(object value)
        {
            // The Subpath setters follow the same Convert.ToString rule as the other strings. A
            // decimal 12.5 becomes "12.5" under the current culture's number format, while a
            // string value is kept character for character.
            _subpathH11 = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathH11Bak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathH11Bak(object value)
        {
            _subpathH11Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathPrice1"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathPrice1(object value)
        {
            _subpathPrice1 = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathPrice1Bak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathPrice1Bak(object value)
        {
            _subpathPrice1Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathUrl1"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathUrl1(object value)
        {
            _subpathUrl1 = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathUrl1Bak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathUrl1Bak(object value)
        {
            _subpathUrl1Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathH12"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathH12(object value)
        {
            _subpathH12 = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathH12Bak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathH12Bak(object value)
        {
            _subpathH12Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathPrice2"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathPrice2(object value)
        {
            _subpathPrice2 = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathPrice2Bak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathPrice2Bak(object value)
        {
            _subpathPrice2Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathUrl2"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathUrl2(object value)
        {
            _subpathUrl2 = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathUrl2Bak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathUrl2Bak(object value)
        {
            _subpathUrl2Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathH13"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathH13(object value)
        {
            _subpathH13 = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathH13Bak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathH13Bak(object value)
        {
            _subpathH13Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathPrice3"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathPrice3(object value)
        {
            _subpathPrice3 = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathPrice3Bak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathPrice3Bak(object value)
        {
            _subpathPrice3Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathUrl3"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathUrl3(object value)
        {
            _subpathUrl3 = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetSubpathUrl3Bak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetSubpathUrl3Bak(object value)
        {
            _subpathUrl3Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetPause"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetPause(object value)
        {
            // Pause has the same boxed-short rule. Passing the boxed result of SqlGetPause back in
            // restores the original value exactly.
            _pause = (EPause)(short)value;
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetPauseBak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetPauseBak(object value)
        {
            _pauseBak = (EPause)(short)value;
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetRepeat"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetRepeat(object value)
        {
            // Repeat follows the same Convert.ToInt64 rules as SqlSetUUID, including rounding of
            // fractional values and an exception on DBNull.Value.
            _repeat = Convert.ToInt64(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetRepeatBak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetRepeatBak(object value)
        {
            _repeatBak = Convert.ToInt64(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetReason"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetReason(object value)
        {
            // A null reason becomes an empty string here, whereas the Reason property would store
            // the null as given.
            _reason = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetPhoneLibRelationsBak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetPhoneLibRelationsBak(object value)
        {
            // Relation strings are stored exactly as received after Convert.ToString, with no
            // splitting or parsing.
            _phoneLibRelationsBak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetPhoneLibRelations"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetPhoneLibRelations(object value)
        {
            _phoneLibRelations = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetAppLibRelationsBak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetAppLibRelationsBak(object value)
        {
            _appLibRelationsBak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetAppLibRelations"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetAppLibRelations(object value)
        {
            _appLibRelations = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetImageLibRelationsBak"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetImageLibRelationsBak(object value)
        {
            _imageLibRelationsBak = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetImageLibRelations"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetImageLibRelations(object value)
        {
            _imageLibRelations = Convert.ToString(value);
        }

        /// <summary>
        /// Sql字段值的设置函数<see cref="SqlSetLastUpdateTime"/>字段值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SqlSetLastUpdateTime(object value)
        {
            // Convert.ToDateTime passes a DateTime through unchanged, parses a string using the
            // current culture, and returns DateTime.MinValue for a null reference. DBNull.Value
            // throws InvalidCastException. The Kind of an incoming DateTime is kept, so it can
            // differ from the local time set by the field initializer.
            _lastUpdateTime = Convert.ToDateTime(value);
        }

        #endregion Setters

        #region Getters

        /// <summary>
        /// Sql获取<see cref="SqlGetUUID"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual long SqlGetUUID()
        {
            // The SqlGet methods return each field as stored, with no PropertyChanged side effect
            // and no conversion for long, int, string and DateTime fields. Only the enum getters
            // change the type.
            return _uuid;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetID"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual long SqlGetID()
        {
            return _id;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetPlanUUID"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual long SqlGetPlanUUID()
        {
            return _planUuid;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetPlanID"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual long SqlGetPlanID()
        {
            return _planId;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetGroupUUID"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual long SqlGetGroupUUID()
        {
            return _groupUuid;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetGroupID"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual long SqlGetGroupID()
        {
            return _groupId;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetConflictsStatus"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual int SqlGetConflictsStatus()
        {
            // The int is returned as stored, so values set through ConflictsStatus or
            // SqlSetConflictsStatus come back unchanged.
            return _conflictsStatus;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetRepeatStatus"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual int SqlGetRepeatStatus()
        {
            return _repeatStatus;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetOnlineStatus"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual short SqlGetOnlineStatus()
        {
            // The enum is narrowed to short. Boxed, the result satisfies the cast in
            // SqlSetOnlineStatus, so a get and set round trip through object restores the same
            // value.
            return (short)_onlineStatus;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetLocalStatus"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetLocalStatus()
        {
            // Returns whatever the field holds. The initializer and SqlSetLocalStatus give an
            // empty string for null input, but a null assigned through the LocalStatus property
            // comes back as null.
            return _localStatus;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetTag"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual short SqlGetTag()
        {
            // Tag is narrowed to short the same way. An unnamed enum number is returned as its
            // plain short value.
            return (short)_tag;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetTagBak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual short SqlGetTagBak()
        {
            return (short)_tagBak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetTitle"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetTitle()
        {
            return _title;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetTitleBak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetTitleBak()
        {
            return _titleBak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetShowUrl"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetShowUrl()
        {
            return _showUrl;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetShowUrlBak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetShowUrlBak()
        {
            return _showUrlBak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetTargetUrl"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetTargetUrl()
        {
            return _targetUrl;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetTargetUrlBak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetTargetUrlBak()
        {
            return _targetUrlBak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetPicImg"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetPicImg()
        {
            return _picImg;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetPicImgBak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetPicImgBak()
        {
            return _picImgBak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetDescText"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetDescText()
        {
            return _descText;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetDescTextBak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetDescTextBak()
        {
            return _descTextBak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathH11"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathH11()
        {
            return _subpathH11;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathH11Bak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathH11Bak()
        {
            return _subpathH11Bak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathPrice1"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathPrice1()
        {
            // The price comes back as the exact stored text, so any numeric interpretation is left
            // to the caller.
            return _subpathPrice1;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathPrice1Bak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathPrice1Bak()
        {
            return _subpathPrice1Bak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathUrl1"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathUrl1()
        {
            return _subpathUrl1;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathUrl1Bak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathUrl1Bak()
        {
            return _subpathUrl1Bak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathH12"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathH12()
        {
            return _subpathH12;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathH12Bak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathH12Bak()
        {
            return _subpathH12Bak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathPrice2"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathPrice2()
        {
            return _subpathPrice2;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathPrice2Bak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathPrice2Bak()
        {
            return _subpathPrice2Bak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathUrl2"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathUrl2()
        {
            return _subpathUrl2;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathUrl2Bak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathUrl2Bak()
        {
            return _subpathUrl2Bak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathH13"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathH13()
        {
            return _subpathH13;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathH13Bak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathH13Bak()
        {
            return _subpathH13Bak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathPrice3"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathPrice3()
        {
            return _subpathPrice3;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathPrice3Bak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathPrice3Bak()
        {
            return _subpathPrice3Bak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathUrl3"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathUrl3()
        {
            return _subpathUrl3;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetSubpathUrl3Bak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetSubpathUrl3Bak()
        {
            return _subpathUrl3Bak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetPause"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual short SqlGetPause()
        {
            // Pause is returned as a short, matching the boxed short that SqlSetPause requires.
            return (short)_pause;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetPauseBak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual short SqlGetPauseBak()
        {
            return (short)_pauseBak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetRepeat"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual long SqlGetRepeat()
        {
            // Repeat is returned as the full long, with no narrowing, unlike the int status
            // getters.
            return _repeat;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetRepeatBak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual long SqlGetRepeatBak()
        {
            return _repeatBak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetReason"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetReason()
        {
            return _reason;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetPhoneLibRelationsBak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetPhoneLibRelationsBak()
        {
            return _phoneLibRelationsBak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetPhoneLibRelations"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetPhoneLibRelations()
        {
            return _phoneLibRelations;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetAppLibRelationsBak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetAppLibRelationsBak()
        {
            return _appLibRelationsBak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetAppLibRelations"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetAppLibRelations()
        {
            return _appLibRelations;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetImageLibRelationsBak"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetImageLibRelationsBak()
        {
            return _imageLibRelationsBak;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetImageLibRelations"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetImageLibRelations()
        {
            return _imageLibRelations;
        }

        /// <summary>
        /// Sql获取<see cref="SqlGetLastUpdateTime"/>字段值
        /// </summary>
        /// <returns></returns>
        public virtual DateTime SqlGetLastUpdateTime()
        {
            // Returns the stored DateTime with its Kind unchanged. No conversion to UTC or to
            // local time happens here.
            return _lastUpdateTime;
        }

        #endregion Getters

    }
}
