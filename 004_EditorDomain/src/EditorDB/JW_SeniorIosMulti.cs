/*
 * Represents one row of the JW_SeniorIosMulti table as an object that both data-binding code and
 * SQL mapping code can use. Values come in two ways: the public properties store a value and then
 * raise PropertyChanged with the property's name, while the SqlSet methods convert a raw object to
 * the field's type and store it without any notification. The SqlGet methods return the fields as
 * stored, except that enums come back as Int16. Copy moves a whole record across through the
 * properties, so the target announces every column. Most editable columns come in pairs, a current
 * field and a Bak field, and every path treats the two as independent values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pro.Common;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Each column is a private field behind a virtual property. Apart from the PropertyChanged
    /// subscribers, the class holds no other instance state. It makes no cross-field checks, so any
    /// field can hold any value of its type regardless of its Bak partner or of the identifiers.
    /// </summary>
    public class JW_SeniorIosMulti : INotifyPropertyChanged
    {
        #region Field

        /// <summary>
        /// Primarykey names this as the only key column. The constructor starts it at 0, so a new
        /// record has key 0 until a property set, SqlSetUUID or Copy assigns one.
        /// </summary>
        private long _uUID;
        /*Table ID*/
        private long _iD;
        /*Plan UUID*/
        private long _planUUID;
        /// <summary>
        /// PlanID is stored separately from PlanUUID, and GroupID separately from GroupUUID below.
        /// No method here derives one from the other or checks that they agree.
        /// </summary>
        private long _planID;
        /*Group UUID*/
        private long _groupUUID;
        private long _groupID;
        /// <summary>
        /// ConflictsStatus and RepeatStatus are plain ints with no enum, so no range is enforced on
        /// them. Their SqlSet methods use Convert.ToInt32, which throws OverflowException for a
        /// stored number outside the int range.
        /// </summary>
        private int _conflictsStatus;
        private int _repeatStatus;
        /// <summary>
        /// Held as an enum here but exchanged as Int16 through SqlGetOnlineStatus and
        /// SqlSetOnlineStatus. The constructor starts it at EOnlineStatus.None.
        /// </summary>
        private EOnlineStatus _onlineStatus;
        /// <summary>
        /// Unlike OnlineStatus, this status is a free string. It is read and written with
        /// Convert.ToString and no translation.
        /// </summary>
        private string _localStatus;
        private ETagType _tag;
        /// <summary>
        /// Each Bak field has the same type as its partner and changes only through its own
        /// property, its own SqlSet method or Copy. Nothing in this class moves a value from a
        /// field to its Bak field or back.
        /// </summary>
        private ETagType _tagBak;
        /*Title*/
        private string _title;
        private string _titleBak;
        private string _showUrl;
        private string _showUrlBak;
        private string _targetUrl;
        private string _targetUrlBak;
        /// <summary>
        /// Three app slots follow, numbered 1 to 3. Each has a name, an image and a download
        /// address, and each of those is paired with a Bak field. Code that handles one slot must
        /// repeat the work for the other two, because the class has no collection over them.
        /// </summary>
        private string _appname1h1;
        private string _appname1h1Bak;
        private string _pic1img;
        private string _pic1imgBak;
        private string _iosdownloadUrl1;
        private string _iosdownloadUrl1Bak;
        private string _appname2h1;
        private string _appname2h1Bak;
        private string _pic2img;
        private string _pic2imgBak;
        private string _iosdownloadUrl2;
        private string _iosdownloadUrl2Bak;
        private string _appname3h1;
        private string _appname3h1Bak;
        private string _pic3img;
        private string _pic3imgBak;
        private string _iosdownloadUrl3;
        private string _iosdownloadUrl3Bak;
        /// <summary>
        /// Pause and PauseBak use the EPause enum, which the SQL accessors exchange as Int16. The
        /// constructor sets both to the enum value 0, whether or not EPause names that value.
        /// </summary>
        private EPause _pause;
        private EPause _pauseBak;
        /// <summary>
        /// Repeat is a long held separately from the int RepeatStatus, and the class keeps no link
        /// between them.
        /// </summary>
        private long _repeat;
        private long _repeatBak;
        /// <summary>
        /// Reason has no Bak partner. Together with the six identifiers, ConflictsStatus,
        /// RepeatStatus, OnlineStatus, LocalStatus and LastUpdateTime, it is one of the columns
        /// stored only once.
        /// </summary>
        private string _reason;
        /// <summary>
        /// The three relation columns are plain strings. Any structure inside them is left to
        /// callers, since this class only stores and returns them.
        /// </summary>
        private string _phoneLibRelationsBak;
        private string _phoneLibRelations;
        private string _appLibRelationsBak;
        private string _appLibRelations;
        private string _imageLibRelationsBak;
        private string _imageLibRelations;
        /// <summary>
        /// The only date column. The constructor sets it to the local clock time rather than to a
        /// zero value, so a fresh record carries its creation moment until something overwrites it.
        /// </summary>
        private DateTime _lastUpdateTime;
        #endregion

        #region Property
        /// <summary>
        /// A static field, so callers can read the table name without an instance. The text is the
        /// same as the class name.
        /// </summary>
        public static readonly string TableName = "JW_SeniorIosMulti";

        /// <summary>
        /// Every property follows this pattern: the setter stores the value and then raises
        /// PropertyChanged, with no check on whether the value changed. Assigning the same value
        /// again therefore still notifies subscribers. The string passed must equal the property
        /// name for bound views to refresh, so a rename has to update both.
        /// </summary>
        public virtual long UUID
        {
            get { return _uUID; }
            set
            {
                _uUID = value;
                NotifyPropertyChanged("UUID");
            }
        }

        /// <summary>
        /// ID is a separate long from UUID, and only UUID is listed in Primarykey.
        /// </summary>
        public virtual long ID
        {
            get { return _iD; }
            set
            {
                _iD = value;
                NotifyPropertyChanged("ID");
            }
        }

        public virtual long PlanUUID
        {
            get { return _planUUID; }
            set
            {
                _planUUID = value;
                NotifyPropertyChanged("PlanUUID");
            }
        }

        public virtual long PlanID
        {
            get { return _planID; }
            set
            {
                _planID = value;
                NotifyPropertyChanged("PlanID");
            }
        }

        public virtual long GroupUUID
        {
            get { return _groupUUID; }
            set
            {
                _groupUUID = value;
                NotifyPropertyChanged("GroupUUID");
            }
        }

        public virtual long GroupID
        {
            get { return _groupID; }
            set
            {
                _groupID = value;
                NotifyPropertyChanged("GroupID");
            }
        }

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
        /// This setter stores any value of the enum's underlying type, named or not.
        /// SqlGetOnlineStatus later narrows it to Int16.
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
        /// TagBak shares ETagType with Tag, but the two raise separate notification names. A view
        /// bound to Tag does not refresh when only TagBak changes.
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

        /// <summary>
        /// A setter given null stores null, unlike the constructor's empty string. Readers of these
        /// string properties must handle both.
        /// </summary>
        public virtual string Appname1H1
        {
            get { return _appname1h1; }
            set
            {
                _appname1h1 = value;
                NotifyPropertyChanged("Appname1H1");
            }
        }

        public virtual string Appname1H1Bak
        {
            get { return _appname1h1Bak; }
            set
            {
                _appname1h1Bak = value;
                NotifyPropertyChanged("Appname1H1Bak");
            }
        }

        public virtual string Pic1Img
        {
            get { return _pic1img; }
            set
            {
                _pic1img = value;
                NotifyPropertyChanged("Pic1Img");
            }
        }

        public virtual string Pic1ImgBak
        {
            get { return _pic1imgBak; }
            set
            {
                _pic1imgBak = value;
                NotifyPropertyChanged("Pic1ImgBak");
            }
        }

        public virtual string IosdownloadUrl1
        {
            get { return _iosdownloadUrl1; }
            set
            {
                _iosdownloadUrl1 = value;
                NotifyPropertyChanged("IosdownloadUrl1");
            }
        }

        public virtual string IosdownloadUrl1Bak
        {
            get { return _iosdownloadUrl1Bak; }
            set
            {
                _iosdownloadUrl1Bak = value;
                NotifyPropertyChanged("IosdownloadUrl1Bak");
            }
        }

        public virtual string Appname2H1
        {
            get { return _appname2h1; }
            set
            {
                _appname2h1 = value;
                NotifyPropertyChanged("Appname2H1");
            }
        }

        public virtual string Appname2H1Bak
        {
            get { return _appname2h1Bak; }
            set
            {
                _appname2h1Bak = value;
                NotifyPropertyChanged("Appname2H1Bak");
            }
        }

        public virtual string Pic2Img
        {
            get { return _pic2img; }
            set
            {
                _pic2img = value;
                NotifyPropertyChanged("Pic2Img");
            }
        }

        public virtual string Pic2ImgBak
        {
            get { return _pic2imgBak; }
            set
            {
                _pic2imgBak = value;
                NotifyPropertyChanged("Pic2ImgBak");
            }
        }

        public virtual string IosdownloadUrl2
        {
            get { return _iosdownloadUrl2; }
            set
            {
                _iosdownloadUrl2 = value;
                NotifyPropertyChanged("IosdownloadUrl2");
            }
        }

        public virtual string IosdownloadUrl2Bak
        {
            get { return _iosdownloadUrl2Bak; }
            set
            {
                _iosdownloadUrl2Bak = value;
                NotifyPropertyChanged("IosdownloadUrl2Bak");
            }
        }

        public virtual string Appname3H1
        {
            get { return _appname3h1; }
            set
            {
                _appname3h1 = value;
                NotifyPropertyChanged("Appname3H1");
            }
        }

        public virtual string Appname3H1Bak
        {
            get { return _appname3h1Bak; }
            set
            {
                _appname3h1Bak = value;
                NotifyPropertyChanged("Appname3H1Bak");
            }
        }

        public virtual string Pic3Img
        {
            get { return _pic3img; }
            set
            {
                _pic3img = value;
                NotifyPropertyChanged("Pic3Img");
            }
        }

        public virtual string Pic3ImgBak
        {
            get { return _pic3imgBak; }
            set
            {
                _pic3imgBak = value;
                NotifyPropertyChanged("Pic3ImgBak");
            }
        }

        public virtual string IosdownloadUrl3
        {
            get { return _iosdownloadUrl3; }
            set
            {
                _iosdownloadUrl3 = value;
                NotifyPropertyChanged("IosdownloadUrl3");
            }
        }

        public virtual string IosdownloadUrl3Bak
        {
            get { return _iosdownloadUrl3Bak; }
            set
            {
                _iosdownloadUrl3Bak = value;
                NotifyPropertyChanged("IosdownloadUrl3Bak");
            }
        }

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

        public virtual string Reason
        {
            get { return _reason; }
            set
            {
                _reason = value;
                NotifyPropertyChanged("Reason");
            }
        }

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
        /// Setting other properties does not stamp this time. A caller that wants the row's update
        /// moment must assign it here.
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
        /// <summary>
        /// Column names that make up the key, here only UUID. readonly fixes only the reference:
        /// the list contents are shared by every instance and every caller that reads this field.
        /// </summary>
        public static readonly List<string> Primarykey = new List<string>()
					{					
					"UUID",
					};
        #endregion

        #region Event

        /// <summary>
        /// Raised by each property setter and never by a SqlSet method. Copy touches only column
        /// values, so subscribers are not carried over from the source.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so outside code can also raise a notification under any name, including one that
        /// matches no property.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event field is null and nothing is raised, so a setter on an
            // unobserved record only stores the value.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        } 
        #endregion


        #region

        /// <summary>
        /// Overwrites this record with all 48 column values of aSource, including UUID, so
        /// afterwards both objects hold the same key. Each assignment goes through a property
        /// setter, so this record raises 48 PropertyChanged events, one per column, in the order
        /// written. Strings are shared rather than duplicated, which cannot leak edits between the
        /// objects because .NET strings are immutable.
        /// </summary>
        public virtual void Copy(JW_SeniorIosMulti aSource)
        {
            // A null source leaves this record untouched and raises nothing, without throwing.
            if (aSource != null)
            {
                // If aSource is this same object, each value is reassigned to itself, and every
                // notification still fires.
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
                this.ShowUrl = aSource.ShowUrl;
                this.ShowUrlBak = aSource.ShowUrlBak;
                this.TargetUrl = aSource.TargetUrl;
                this.TargetUrlBak = aSource.TargetUrlBak;
                this.Appname1H1 = aSource.Appname1H1;
                this.Appname1H1Bak = aSource.Appname1H1Bak;
                this.Pic1Img = aSource.Pic1Img;
                this.Pic1ImgBak = aSource.Pic1ImgBak;
                this.IosdownloadUrl1 = aSource.IosdownloadUrl1;
                this.IosdownloadUrl1Bak = aSource.IosdownloadUrl1Bak;
                this.Appname2H1 = aSource.Appname2H1;
                this.Appname2H1Bak = aSource.Appname2H1Bak;
                this.Pic2Img = aSource.Pic2Img;
                this.Pic2ImgBak = aSource.Pic2ImgBak;
                this.IosdownloadUrl2 = aSource.IosdownloadUrl2;
                this.IosdownloadUrl2Bak = aSource.IosdownloadUrl2Bak;
                this.Appname3H1 = aSource.Appname3H1;
                this.Appname3H1Bak = aSource.Appname3H1Bak;
                this.Pic3Img = aSource.Pic3Img;
                this.Pic3ImgBak = aSource.Pic3ImgBak;
                this.IosdownloadUrl3 = aSource.IosdownloadUrl3;
                this.IosdownloadUrl3Bak = aSource.IosdownloadUrl3Bak;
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
                // Copied last, so a handler reacting to an earlier column's event still sees this
                // record's previous LastUpdateTime at that moment.
                this.LastUpdateTime = aSource.LastUpdateTime;
            }
        }

        /// <summary>
        /// SqlSet methods write the field directly and raise no PropertyChanged, so loading values
        /// this way leaves bound views unaware of the change. Convert.ToInt64 accepts numeric and
        /// numeric-string input. For example, a boxed int 7 becomes 7L, the string "42" becomes 42,
        /// a double 2.5 rounds to even and becomes 2, and null becomes 0. DBNull.Value throws
        /// InvalidCastException.
        /// </summary>
        public virtual void SqlSetUUID(object value)
        {
            _uUID = Convert.ToInt64(value);
        }

        public virtual void SqlSetID(object value)
        {
            _iD = Convert.ToInt64(value);
        }

        public virtual void SqlSetPlanUUID(object value)
        {
            _planUUID = Convert.ToInt64(value);
        }

        public virtual void SqlSetPlanID(object value)
        {
            _planID = Convert.ToInt64(value);
        }

        public virtual void SqlSetGroupUUID(object value)
        {
            _groupUUID = Convert.ToInt64(value);
        }

        public virtual void SqlSetGroupID(object value)
        {
            _groupID = Convert.ToInt64(value);
        }

        /// <summary>
        /// Convert.ToInt32 narrows wider input. A boxed long 5 becomes 5, but a long above
        /// Int32.MaxValue throws OverflowException.
        /// </summary>
        public virtual void SqlSetConflictsStatus(object value)
        {
            _conflictsStatus = Convert.ToInt32(value);
        }

        public virtual void SqlSetRepeatStatus(object value)
        {
            _repeatStatus = Convert.ToInt32(value);
        }

        public virtual void SqlSetOnlineStatus(object value)
        {
            // Unlike the Convert-based setters, this is an unboxing cast, so value must be a boxed
            // Int16 exactly. A boxed int or long holding 1 throws InvalidCastException, and null
            // throws NullReferenceException. The Int16 is then cast to the enum without checking
            // that it names a member.
            _onlineStatus = (EOnlineStatus)(Int16)(value);
        }

        /// <summary>
        /// Convert.ToString turns both null and DBNull.Value into an empty string, so a missing
        /// value loaded this way reads back as "" rather than null.
        /// </summary>
        public virtual void SqlSetLocalStatus(object value)
        {
            _localStatus = Convert.ToString(value);
        }

        /// <summary>
        /// Same rule as SqlSetOnlineStatus: value must be a boxed Int16, or the unboxing cast
        /// throws before the enum conversion.
        /// </summary>
        public virtual void SqlSetTag(object value)
        {
            _tag = (ETagType)(Int16)(value);
        }

        public virtual void SqlSetTagBak(object value)
        {
            _tagBak = (ETagType)(Int16)(value);
        }

        public virtual void SqlSetTitle(object value)
        {
            _title = Convert.ToString(value);
        }

        public virtual void SqlSetTitleBak(object value)
        {
            _titleBak = Convert.ToString(value);
        }

        public virtual void SqlSetShowUrl(object value)
        {
            _showUrl = Convert.ToString(value);
        }

        public virtual void SqlSetShowUrlBak(object value)
        {
            _showUrlBak = Convert.ToString(value);
        }

        public virtual void SqlSetTargetUrl(object value)
        {
            _targetUrl = Convert.ToString(value);
        }

        public virtual void SqlSetTargetUrlBak(object value)
        {
            _targetUrlBak = Convert.ToString(value);
        }

        public virtual void SqlSetAppname1H1(object value)
        {
            _appname1h1 = Convert.ToString(value);
        }

        public virtual void SqlSetAppname1H1Bak(object value)
        {
            _appname1h1Bak = Convert.ToString(value);
        }

        public virtual void SqlSetPic1Img(object value)
        {
            _pic1img = Convert.ToString(value);
        }

        public virtual void SqlSetPic1ImgBak(object value)
        {
            _pic1imgBak = Convert.ToString(value);
        }

        public virtual void SqlSetIosdownloadUrl1(object value)
        {
            _iosdownloadUrl1 = Convert.ToString(value);
        }

        public virtual void SqlSetIosdownloadUrl1Bak(object value)
        {
            _iosdownloadUrl1Bak = Convert.ToString(value);
        }

        public virtual void SqlSetAppname2H1(object value)
        {
            _appname2h1 = Convert.ToString(value);
        }

        public virtual void SqlSetAppname2H1Bak(object value)
        {
            _appname2h1Bak = Convert.ToString(value);
        }

        public virtual void SqlSetPic2Img(object value)
        {
            _pic2img = Convert.ToString(value);
        }

        public virtual void SqlSetPic2ImgBak(object value)
        {
            _pic2imgBak = Convert.ToString(value);
        }

        public virtual void SqlSetIosdownloadUrl2(object value)
        {
            _iosdownloadUrl2 = Convert.ToString(value);
        }

        public virtual void SqlSetIosdownloadUrl2Bak(object value)
        {
            _iosdownloadUrl2Bak = Convert.ToString(value);
        }

        public virtual void SqlSetAppname3H1(object value)
        {
            _appname3h1 = Convert.ToString(value);
        }

        public virtual void SqlSetAppname3H1Bak(object value)
        {
            _appname3h1Bak = Convert.ToString(value);
        }

        public virtual void SqlSetPic3Img(object value)
        {
            _pic3img = Convert.ToString(value);
        }

        public virtual void SqlSetPic3ImgBak(object value)
        {
            _pic3imgBak = Convert.ToString(value);
        }

        public virtual void SqlSetIosdownloadUrl3(object value)
        {
            _iosdownloadUrl3 = Convert.ToString(value);
        }

        public virtual void SqlSetIosdownloadUrl3Bak(object value)
        {
            _iosdownloadUrl3Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Pause and PauseBak follow the same boxed-Int16 rule as the other enum setters.
        /// </summary>
        public virtual void SqlSetPause(object value)
        {
            _pause = (EPause)(Int16)(value);
        }

        public virtual void SqlSetPauseBak(object value)
        {
            _pauseBak = (EPause)(Int16)(value);
        }

        /// <summary>
        /// Repeat goes through Convert.ToInt64 like the identifiers, so for example a stored 3.5
        /// rounds to even and becomes 4.
        /// </summary>
        public virtual void SqlSetRepeat(object value)
        {
            _repeat = Convert.ToInt64(value);
        }

        public virtual void SqlSetRepeatBak(object value)
        {
            _repeatBak = Convert.ToInt64(value);
        }

        public virtual void SqlSetReason(object value)
        {
            _reason = Convert.ToString(value);
        }

        public virtual void SqlSetPhoneLibRelationsBak(object value)
        {
            _phoneLibRelationsBak = Convert.ToString(value);
        }

        public virtual void SqlSetPhoneLibRelations(object value)
        {
            _phoneLibRelations = Convert.ToString(value);
        }

        public virtual void SqlSetAppLibRelationsBak(object value)
        {
            _appLibRelationsBak = Convert.ToString(value);
        }

        public virtual void SqlSetAppLibRelations(object value)
        {
            _appLibRelations = Convert.ToString(value);
        }

        public virtual void SqlSetImageLibRelationsBak(object value)
        {
            _imageLibRelationsBak = Convert.ToString(value);
        }

        public virtual void SqlSetImageLibRelations(object value)
        {
            _imageLibRelations = Convert.ToString(value);
        }

        /// <summary>
        /// Convert.ToDateTime passes a DateTime through and parses a string with the current
        /// culture. It turns null into DateTime.MinValue and throws InvalidCastException for
        /// DBNull.Value.
        /// </summary>
        public virtual void SqlSetLastUpdateTime(object value)
        {
            _lastUpdateTime = Convert.ToDateTime(value);
        }

        /// <summary>
        /// SqlGet methods return the fields as stored, with no conversion for numbers and strings.
        /// A string field can come back null if a property setter stored null.
        /// </summary>
        public virtual long SqlGetUUID()
        {
            return _uUID;
        }

        public virtual long SqlGetID()
        {
            return _iD;
        }

        public virtual long SqlGetPlanUUID()
        {
            return _planUUID;
        }

        public virtual long SqlGetPlanID()
        {
            return _planID;
        }

        public virtual long SqlGetGroupUUID()
        {
            return _groupUUID;
        }

        public virtual long SqlGetGroupID()
        {
            return _groupID;
        }

        public virtual int SqlGetConflictsStatus()
        {
            return _conflictsStatus;
        }

        public virtual int SqlGetRepeatStatus()
        {
            return _repeatStatus;
        }

        /// <summary>
        /// Enums are narrowed to Int16 on the way out, matching the unboxing cast in
        /// SqlSetOnlineStatus. A value read here can be boxed and passed straight back to that
        /// setter.
        /// </summary>
        public virtual Int16 SqlGetOnlineStatus()
        {
            return (Int16)_onlineStatus;
        }

        public virtual string SqlGetLocalStatus()
        {
            return _localStatus;
        }

        /// <summary>
        /// Tag and TagBak round-trip the same way: the Int16 returned here is what SqlSetTag and
        /// SqlSetTagBak expect once boxed.
        /// </summary>
        public virtual Int16 SqlGetTag()
        {
            return (Int16)_tag;
        }

        public virtual Int16 SqlGetTagBak()
        {
            return (Int16)_tagBak;
        }

        public virtual string SqlGetTitle()
        {
            return _title;
        }

        public virtual string SqlGetTitleBak()
        {
            return _titleBak;
        }

        public virtual string SqlGetShowUrl()
        {
            return _showUrl;
        }

        public virtual string SqlGetShowUrlBak()
        {
            return _showUrlBak;
        }

        public virtual string SqlGetTargetUrl()
        {
            return _targetUrl;
        }

        public virtual string SqlGetTargetUrlBak()
        {
            return _targetUrlBak;
        }

        public virtual string SqlGetAppname1H1()
        {
            return _appname1h1;
        }

        public virtual string SqlGetAppname1H1Bak()
        {
            return _appname1h1Bak;
        }

        public virtual string SqlGetPic1Img()
        {
            return _pic1img;
        }

        public virtual string SqlGetPic1ImgBak()
        {
            return _pic1imgBak;
        }

        public virtual string SqlGetIosdownloadUrl1()
        {
            return _iosdownloadUrl1;
        }

        public virtual string SqlGetIosdownloadUrl1Bak()
        {
            return _iosdownloadUrl1Bak;
        }

        public virtual string SqlGetAppname2H1()
        {
            return _appname2h1;
        }

        public virtual string SqlGetAppname2H1Bak()
        {
            return _appname2h1Bak;
        }

        public virtual string SqlGetPic2Img()
        {
            return _pic2img;
        }

        public virtual string SqlGetPic2ImgBak()
        {
            return _pic2imgBak;
        }

        public virtual string SqlGetIosdownloadUrl2()
        {
            return _iosdownloadUrl2;
        }

        public virtual string SqlGetIosdownloadUrl2Bak()
        {
            return _iosdownloadUrl2Bak;
        }

        public virtual string SqlGetAppname3H1()
        {
            return _appname3h1;
        }

        public virtual string SqlGetAppname3H1Bak()
        {
            return _appname3h1Bak;
        }

        public virtual string SqlGetPic3Img()
        {
            return _pic3img;
        }

        public virtual string SqlGetPic3ImgBak()
        {
            return _pic3imgBak;
        }

        public virtual string SqlGetIosdownloadUrl3()
        {
            return _iosdownloadUrl3;
        }

        public virtual string SqlGetIosdownloadUrl3Bak()
        {
            return _iosdownloadUrl3Bak;
        }

        /// <summary>
        /// SqlGetPause returns an Int16 that SqlSetPause accepts once boxed, so the Pause column
        /// survives a read-write cycle unchanged.
        /// </summary>
        public virtual Int16 SqlGetPause()
        {
            return (Int16)_pause;
        }

        public virtual Int16 SqlGetPauseBak()
        {
            return (Int16)_pauseBak;
        }

        public virtual long SqlGetRepeat()
        {
            return _repeat;
        }

        public virtual long SqlGetRepeatBak()
        {
            return _repeatBak;
        }

        public virtual string SqlGetReason()
        {
            return _reason;
        }

        public virtual string SqlGetPhoneLibRelationsBak()
        {
            return _phoneLibRelationsBak;
        }

        public virtual string SqlGetPhoneLibRelations()
        {
            return _phoneLibRelations;
        }

        public virtual string SqlGetAppLibRelationsBak()
        {
            return _appLibRelationsBak;
        }

        public virtual string SqlGetAppLibRelations()
        {
            return _appLibRelations;
        }

        public virtual string SqlGetImageLibRelationsBak()
        {
            return _imageLibRelationsBak;
        }

        public virtual string SqlGetImageLibRelations()
        {
            return _imageLibRelations;
        }

        /// <summary>
        /// Returns the DateTime with whatever Kind it was stored with. The constructor's default
        /// comes from DateTime.Now and so is local time.
        /// </summary>
        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _lastUpdateTime;
        }

        #endregion

        /// <summary>
        /// Sets every field directly and raises no events. A new record starts with zero numbers,
        /// empty rather than null strings, and the current local time. A record built here and
        /// never loaded still has UUID 0.
        /// </summary>
        public JW_SeniorIosMulti()
        {			
					this._uUID =0;					
					this._iD =0;					
					this._planUUID =0;					
					this._planID =0;					
					this._groupUUID =0;					
					this._groupID =0;					
					this._conflictsStatus =0;					
					this._repeatStatus =0;					
					// This is the only enum default given by name. Tag, TagBak, Pause and PauseBak
					// below receive the literal 0.
					this._onlineStatus = EOnlineStatus.None;					
					this._localStatus =string.Empty;					
					// C# converts the literal 0 implicitly to any enum type, so this sets the
					// ETagType value whose underlying number is 0, whether or not the enum names
					// it.
					this._tag =0;					
					this._tagBak =0;					
					this._title =string.Empty;					
					this._titleBak =string.Empty;					
					this._showUrl =string.Empty;					
					this._showUrlBak =string.Empty;					
					this._targetUrl =string.Empty;					
					this._targetUrlBak =string.Empty;					
					this._appname1h1 =string.Empty;					
					this._appname1h1Bak =string.Empty;					
					this._pic1img =string.Empty;					
					this._pic1imgBak =string.Empty;					
					this._iosdownloadUrl1 =string.Empty;					
					this._iosdownloadUrl1Bak =string.Empty;					
					this._appname2h1 =string.Empty;					
					this._appname2h1Bak =string.Empty;					
					this._pic2img =string.Empty;					
					this._pic2imgBak =string.Empty;					
					this._iosdownloadUrl2 =string.Empty;					
					this._iosdownloadUrl2Bak =string.Empty;					
					this._appname3h1 =string.Empty;					
					this._appname3h1Bak =string.Empty;					
					this._pic3img =string.Empty;					
					this._pic3imgBak =string.Empty;					
					this._iosdownloadUrl3 =string.Empty;					
					this._iosdownloadUrl3Bak =string.Empty;					
					this._pause =0;					
					this._pauseBak =0;					
					this._repeat =0;					
					this._repeatBak =0;					
					this._reason =string.Empty;					
					this._phoneLibRelationsBak =string.Empty;					
					this._phoneLibRelations =string.Empty;					
					this._appLibRelationsBak =string.Empty;					
					this._appLibRelations =string.Empty;					
					this._imageLibRelationsBak =string.Empty;					
					this._imageLibRelations =string.Empty;					
					// DateTime.Now reads the local clock when the object is built, so two records
					// created a moment apart differ in this column even when every other field
					// matches.
					this._lastUpdateTime =DateTime.Now;					
			
        }
    }
}
