/*
 * Holds one record of the JW_Windows table as an object that bound views or other listeners can
 * observe. Each public property setter stores its value and then raises PropertyChanged with that
 * property's name. A second set of SqlSet and SqlGet methods reads and writes the same backing
 * fields directly. Values are converted from boxed column values on the way in and to storage
 * types on the way out, and no notifications are raised, so loading a row this way stays silent.
 * Copy instead moves every value from another instance through the notifying setters, and the
 * constructor gives a new instance non-null strings and a creation timestamp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Editor.Domain;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
	public class JW_Windows : INotifyPropertyChanged
	{
		/// <summary>
		/// UUID is the only column named in Primarykey, so it is the key used for this row. ID,
		/// PlanUUID, PlanID, GroupUUID and GroupID are stored alongside it as plain longs, and
		/// nothing here checks that they agree with each other.
		/// </summary>
		private long _uuid;
		private long _id;
		private long _planUUID;
		private long _planID;
		private long _groupUUID;
		private long _groupID;
		/// <summary>
		/// These statuses are raw ints rather than enums, so any integer is accepted. Their SqlSet
		/// methods go through Convert.ToInt32, which throws OverflowException for values outside
		/// the int range.
		/// </summary>
		private int _conflictsStatus;
		private int _repeatStatus;
		/// <summary>
		/// OnlineStatus, Tag, TagBak, Pause and PauseBak are enums that travel to and from storage
		/// as 16-bit values. The SqlSet and SqlGet methods narrow and widen them accordingly.
		/// </summary>
		private EOnlineStatus _onlineStatus;
		/// <summary>
		/// LocalStatus is free text, unlike OnlineStatus, so nothing restricts which values it
		/// holds.
		/// </summary>
		private string _localStatus;
		private ETagType _tag;
		/// <summary>
		/// From here on most values come as a pair: a field and its Bak twin of the same type. The
		/// class keeps no link between the two, so a caller that wants them to match or differ must
		/// set each itself; Copy carries both across.
		/// </summary>
		private ETagType _tagBak;
		private EPause _pause;
		private EPause _pauseBak;
		private long _repeat;
		private long _repeatBak;
		/// <summary>
		/// The four numbered groups of title, description, url and image are independent slots.
		/// Nothing here requires a later slot to be empty when an earlier one is, or the other way
		/// round.
		/// </summary>
		private string _title1;
		private string _title1Bak;
		private string _description1;
		private string _description1Bak;
		private string _url1;
		private string _url1Bak;
		private string _image1;
		private string _image1Bak;
		private string _title2;
		private string _title2Bak;
		private string _description2;
		private string _description2Bak;
		private string _url2;
		private string _url2Bak;
		private string _image2;
		private string _image2Bak;
		private string _title3;
		private string _title3Bak;
		private string _description3;
		private string _description3Bak;
		private string _url3;
		private string _url3Bak;
		private string _image3;
		private string _image3Bak;
		private string _title4;
		private string _title4Bak;
		private string _description4;
		private string _description4Bak;
		private string _url4;
		private string _url4Bak;
		private string _image4;
		private string _image4Bak;
		/// <summary>
		/// Cause is a single text field with no Bak twin. Like the other strings, the constructor
		/// starts it as empty.
		/// </summary>
		private string _cause;
		/// <summary>
		/// Assigned in the constructor and afterwards only by an explicit assignment or a row load.
		/// Setting other properties does not refresh it.
		/// </summary>
		private DateTime _lastUpdateTime;
		
		/// <summary>
		/// Table name for this record type, kept equal to the class name.
		/// </summary>
		public static readonly string TableName = "JW_Windows";
		/// <summary>
		/// Column names forming the key; the list holds only UUID.
		/// </summary>
		public static readonly List<string> Primarykey = new List<string>() { "UUID" };
			
        /// <summary>
        /// As with every property below, the setter assigns and then notifies unconditionally.
        /// Assigning the value already held still raises PropertyChanged, so bound views refresh
        /// either way.
        /// </summary>
        public virtual long UUID
        {
            get { return _uuid; }
            set { _uuid = value; NotifyPropertyChanged("UUID"); }
        }

        /// <summary>
        /// ID is held separately from UUID; changing one leaves the other as it was.
        /// </summary>
        public virtual long ID
        {
            get { return _id; }
            set { _id = value; NotifyPropertyChanged("ID"); }
        }

        public virtual long PlanUUID
        {
            get { return _planUUID; }
            set { _planUUID = value; NotifyPropertyChanged("PlanUUID"); }
        }

        public virtual long PlanID
        {
            get { return _planID; }
            set { _planID = value; NotifyPropertyChanged("PlanID"); }
        }

        public virtual long GroupUUID
        {
            get { return _groupUUID; }
            set { _groupUUID = value; NotifyPropertyChanged("GroupUUID"); }
        }

        public virtual long GroupID
        {
            get { return _groupID; }
            set { _groupID = value; NotifyPropertyChanged("GroupID"); }
        }

        /// <summary>
        /// Any int is accepted here; the property does no range or meaning check before notifying.
        /// </summary>
        public virtual int ConflictsStatus
        {
            get { return _conflictsStatus; }
            set { _conflictsStatus = value; NotifyPropertyChanged("ConflictsStatus"); }
        }

        public virtual int RepeatStatus
        {
            get { return _repeatStatus; }
            set { _repeatStatus = value; NotifyPropertyChanged("RepeatStatus"); }
        }

        /// <summary>
        /// An enum property accepts any value of the underlying type, including numbers with no
        /// named member. Such a value is kept as-is until SqlGetOnlineStatus narrows it to short.
        /// </summary>
        public virtual EOnlineStatus OnlineStatus
        {
            get { return _onlineStatus; }
            set { _onlineStatus = value; NotifyPropertyChanged("OnlineStatus"); }
        }

        /// <summary>
        /// Setting null here stores null. Only the constructor and SqlSetLocalStatus turn missing
        /// text into an empty string.
        /// </summary>
        public virtual string LocalStatus
        {
            get { return _localStatus; }
            set { _localStatus = value; NotifyPropertyChanged("LocalStatus"); }
        }

        public virtual ETagType Tag
        {
            get { return _tag; }
            set { _tag = value; NotifyPropertyChanged("Tag"); }
        }

        /// <summary>
        /// TagBak is independent of Tag; assigning Tag does not copy anything into TagBak.
        /// </summary>
        public virtual ETagType TagBak
        {
            get { return _tagBak; }
            set { _tagBak = value; NotifyPropertyChanged("TagBak"); }
        }

        public virtual EPause Pause
        {
            get { return _pause; }
            set { _pause = value; NotifyPropertyChanged("Pause"); }
        }

        public virtual EPause PauseBak
        {
            get { return _pauseBak; }
            set { _pauseBak = value; NotifyPropertyChanged("PauseBak"); }
        }

        /// <summary>
        /// Repeat is a long, while RepeatStatus is an int; the two are updated independently.
        /// </summary>
        public virtual long Repeat
        {
            get { return _repeat; }
            set { _repeat = value; NotifyPropertyChanged("Repeat"); }
        }

        public virtual long RepeatBak
        {
            get { return _repeatBak; }
            set { _repeatBak = value; NotifyPropertyChanged("RepeatBak"); }
        }

        /// <summary>
        /// Text properties store whatever reference they are given, null included, and raise the
        /// change under the property's own name, for example "Title1".
        /// </summary>
        public virtual string Title1
        {
            get { return _title1; }
            set { _title1 = value; NotifyPropertyChanged("Title1"); }
        }

        public virtual string Title1Bak
        {
            get { return _title1Bak; }
            set { _title1Bak = value; NotifyPropertyChanged("Title1Bak"); }
        }

        public virtual string Description1
        {
            get { return _description1; }
            set { _description1 = value; NotifyPropertyChanged("Description1"); }
        }

        public virtual string Description1Bak
        {
            get { return _description1Bak; }
            set { _description1Bak = value; NotifyPropertyChanged("Description1Bak"); }
        }

        public virtual string Url1
        {
            get { return _url1; }
            set { _url1 = value; NotifyPropertyChanged("Url1"); }
        }

        public virtual string Url1Bak
        {
            get { return _url1Bak; }
            set { _url1Bak = value; NotifyPropertyChanged("Url1Bak"); }
        }

        public virtual string Image1
        {
            get { return _image1; }
            set { _image1 = value; NotifyPropertyChanged("Image1"); }
        }

        public virtual string Image1Bak
        {
            get { return _image1Bak; }
            set { _image1Bak = value; NotifyPropertyChanged("Image1Bak"); }
        }

        public virtual string Title2
        {
            get { return _title2; }
            set { _title2 = value; NotifyPropertyChanged("Title2"); }
        }

        public virtual string Title2Bak
        {
            get { return _title2Bak; }
            set { _title2Bak = value; NotifyPropertyChanged("Title2Bak"); }
        }

        public virtual string Description2
        {
            get { return _description2; }
            set { _description2 = value; NotifyPropertyChanged("Description2"); }
        }

        public virtual string Description2Bak
        {
            get { return _description2Bak; }
            set { _description2Bak = value; NotifyPropertyChanged("Description2Bak"); }
        }

        public virtual string Url2
        {
            get { return _url2; }
            set { _url2 = value; NotifyPropertyChanged("Url2"); }
        }

        public virtual string Url2Bak
        {
            get { return _url2Bak; }
            set { _url2Bak = value; NotifyPropertyChanged("Url2Bak"); }
        }

        public virtual string Image2
        {
            get { return _image2; }
            set { _image2 = value; NotifyPropertyChanged("Image2"); }
        }

        public virtual string Image2Bak
        {
            get { return _image2Bak; }
            set { _image2Bak = value; NotifyPropertyChanged("Image2Bak"); }
        }

        public virtual string Title3
        {
            get { return _title3; }
            set { _title3 = value; NotifyPropertyChanged("Title3"); }
        }

        public virtual string Title3Bak
        {
            get { return _title3Bak; }
            set { _title3Bak = value; NotifyPropertyChanged("Title3Bak"); }
        }

        public virtual string Description3
        {
            get { return _description3; }
            set { _description3 = value; NotifyPropertyChanged("Description3"); }
        }

        public virtual string Description3Bak
        {
            get { return _description3Bak; }
            set { _description3Bak = value; NotifyPropertyChanged("Description3Bak"); }
        }

        public virtual string Url3
        {
            get { return _url3; }
            set { _url3 = value; NotifyPropertyChanged("Url3"); }
        }

        public virtual string Url3Bak
        {
            get { return _url3Bak; }
            set { _url3Bak = value; NotifyPropertyChanged("Url3Bak"); }
        }

        public virtual string Image3
        {
            get { return _image3; }
            set { _image3 = value; NotifyPropertyChanged("Image3"); }
        }

        public virtual string Image3Bak
        {
            get { return _image3Bak; }
            set { _image3Bak = value; NotifyPropertyChanged("Image3Bak"); }
        }

        public virtual string Title4
        {
            get { return _title4; }
            set { _title4 = value; NotifyPropertyChanged("Title4"); }
        }

        public virtual string Title4Bak
        {
            get { return _title4Bak; }
            set { _title4Bak = value; NotifyPropertyChanged("Title4Bak"); }
        }

        public virtual string Description4
        {
            get { return _description4; }
            set { _description4 = value; NotifyPropertyChanged("Description4"); }
        }

        public virtual string Description4Bak
        {
            get { return _description4Bak; }
            set { _description4Bak = value; NotifyPropertyChanged("Description4Bak"); }
        }

        public virtual string Url4
        {
            get { return _url4; }
            set { _url4 = value; NotifyPropertyChanged("Url4"); }
        }

        public virtual string Url4Bak
        {
            get { return _url4Bak; }
            set { _url4Bak = value; NotifyPropertyChanged("Url4Bak"); }
        }

        public virtual string Image4
        {
            get { return _image4; }
            set { _image4 = value; NotifyPropertyChanged("Image4"); }
        }

        public virtual string Image4Bak
        {
            get { return _image4Bak; }
            set { _image4Bak = value; NotifyPropertyChanged("Image4Bak"); }
        }

        public virtual string Cause
        {
            get { return _cause; }
            set { _cause = value; NotifyPropertyChanged("Cause"); }
        }

        /// <summary>
        /// Assigning a DateTime keeps its Kind, so a UTC value set here stays UTC, while the
        /// constructor default is local time.
        /// </summary>
        public virtual DateTime LastUpdateTime
        {
            get { return _lastUpdateTime; }
            set { _lastUpdateTime = value; NotifyPropertyChanged("LastUpdateTime"); }
        }
		
        /// <summary>
        /// Raised only through NotifyPropertyChanged, with the property name as PropertyName. The
        /// SqlSet methods bypass it, so listeners see nothing while a row is loaded through them.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
 
        /// <summary>
        /// Public, so outside code can also raise a change for a given name. The name is passed on
        /// without checking, so a misspelt string notifies a property that does not exist, and
        /// bound controls for the real property are not refreshed.
        /// </summary>
        public void NotifyPropertyChanged(String info) 
        { 
            // With no subscribers the event is null and the call is skipped, so the setters also
            // work on an instance nobody observes.
            if (PropertyChanged != null)
            { 
                // The sender is this instance, and the arguments carry only the name, not the old
                // or new value. Listeners must read the property again to see what changed.
                PropertyChanged(this, new PropertyChangedEventArgs(info)); 
            }
        }

        /// <summary>
        /// Copies each field from aSource through the public setters, in declaration order, so this
        /// instance raises one PropertyChanged per property, even for values that did not change.
        /// Because the properties are virtual, overrides in a derived type run during the copy.
        /// Strings are copied as references, which is harmless because strings cannot be modified.
        /// </summary>
        public virtual void Copy(JW_Windows aSource)
        {
            // A null source is ignored: no exception, no notifications, and every value stays as
            // it was.
            if (aSource != null)
            {
                // UUID is overwritten as well, so after Copy both instances carry the same key
                // value.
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
                Pause = aSource.Pause;
                PauseBak = aSource.PauseBak;
                Repeat = aSource.Repeat;
                RepeatBak = aSource.RepeatBak;
                Title1 = aSource.Title1;
                Title1Bak = aSource.Title1Bak;
                Description1 = aSource.Description1;
                Description1Bak = aSource.Description1Bak;
                Url1 = aSource.Url1;
                Url1Bak = aSource.Url1Bak;
                Image1 = aSource.Image1;
                Image1Bak = aSource.Image1Bak;
                Title2 = aSource.Title2;
                Title2Bak = aSource.Title2Bak;
                Description2 = aSource.Description2;
                Description2Bak = aSource.Description2Bak;
                Url2 = aSource.Url2;
                Url2Bak = aSource.Url2Bak;
                Image2 = aSource.Image2;
                Image2Bak = aSource.Image2Bak;
                Title3 = aSource.Title3;
                Title3Bak = aSource.Title3Bak;
                Description3 = aSource.Description3;
                Description3Bak = aSource.Description3Bak;
                Url3 = aSource.Url3;
                Url3Bak = aSource.Url3Bak;
                Image3 = aSource.Image3;
                Image3Bak = aSource.Image3Bak;
                Title4 = aSource.Title4;
                Title4Bak = aSource.Title4Bak;
                Description4 = aSource.Description4;
                Description4Bak = aSource.Description4Bak;
                Url4 = aSource.Url4;
                Url4Bak = aSource.Url4Bak;
                Image4 = aSource.Image4;
                Image4Bak = aSource.Image4Bak;
                Cause = aSource.Cause;
                // LastUpdateTime is copied from the source rather than set to now, so the copy
                // keeps the source's timestamp.
                LastUpdateTime = aSource.LastUpdateTime;
            }
        }

        /// <summary>
        /// SqlSet methods write the backing field directly, with no notification. Convert.ToInt64
        /// accepts any convertible value: a boxed int, long or the string "42" all give 42, and a
        /// null reference gives 0. DBNull.Value and non-numeric text throw.
        /// </summary>
        public virtual void SqlSetUUID(object value)
        {
            _uuid = Convert.ToInt64(value);
        }

        public virtual void SqlSetID(object value)
        {
            _id = Convert.ToInt64(value);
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
        /// Convert.ToInt32 gives 0 for null. For a boxed long such as 3000000000, which is larger
        /// than int.MaxValue, it throws OverflowException instead of truncating.
        /// </summary>
        public virtual void SqlSetConflictsStatus(object value)
        {
            _conflictsStatus = Convert.ToInt32(value);
        }

        public virtual void SqlSetRepeatStatus(object value)
        {
            _repeatStatus = Convert.ToInt32(value);
        }

        /// <summary>
        /// The inner cast unboxes, which succeeds only when value is a boxed short. A boxed int or
        /// byte throws InvalidCastException, and null throws NullReferenceException. The short is
        /// then widened to int and reinterpreted as the enum: a boxed (short)2 becomes the member
        /// whose value is 2, or an unnamed value if no member has it.
        /// </summary>
        public virtual void SqlSetOnlineStatus(object value)
        {
            _onlineStatus = (EOnlineStatus)(int)(short)value;
        }

        /// <summary>
        /// Convert.ToString turns both null and DBNull.Value into an empty string. Text loaded here
        /// is therefore never null, matching the constructor; any other object becomes its ToString
        /// text.
        /// </summary>
        public virtual void SqlSetLocalStatus(object value)
        {
            _localStatus = Convert.ToString(value);
        }

        /// <summary>
        /// Same unboxing rule as SqlSetOnlineStatus: the column value must arrive as a boxed short
        /// or the cast throws.
        /// </summary>
        public virtual void SqlSetTag(object value)
        {
            _tag = (ETagType)(int)(short)value;
        }

        public virtual void SqlSetTagBak(object value)
        {
            _tagBak = (ETagType)(int)(short)value;
        }

        public virtual void SqlSetPause(object value)
        {
            _pause = (EPause)(int)(short)value;
        }

        public virtual void SqlSetPauseBak(object value)
        {
            _pauseBak = (EPause)(int)(short)value;
        }

        /// <summary>
        /// Repeat uses the same Convert.ToInt64 path as the id fields, so a null column value loads
        /// as 0 rather than failing.
        /// </summary>
        public virtual void SqlSetRepeat(object value)
        {
            _repeat = Convert.ToInt64(value);
        }

        public virtual void SqlSetRepeatBak(object value)
        {
            _repeatBak = Convert.ToInt64(value);
        }

        /// <summary>
        /// Same conversion as SqlSetLocalStatus; each text and Bak setter below behaves
        /// identically.
        /// </summary>
        public virtual void SqlSetTitle1(object value)
        {
            _title1 = Convert.ToString(value);
        }

        public virtual void SqlSetTitle1Bak(object value)
        {
            _title1Bak = Convert.ToString(value);
        }

        public virtual void SqlSetDescription1(object value)
        {
            _description1 = Convert.ToString(value);
        }

        public virtual void SqlSetDescription1Bak(object value)
        {
            _description1Bak = Convert.ToString(value);
        }

        public virtual void SqlSetUrl1(object value)
        {
            _url1 = Convert.ToString(value);
        }

        public virtual void SqlSetUrl1Bak(object value)
        {
            _url1Bak = Convert.ToString(value);
        }

        public virtual void SqlSetImage1(object value)
        {
            _image1 = Convert.ToString(value);
        }

        public virtual void SqlSetImage1Bak(object value)
        {
            _image1Bak = Convert.ToString(value);
        }

        public virtual void SqlSetTitle2(object value)
        {
            _title2 = Convert.ToString(value);
        }

        public virtual void SqlSetTitle2Bak(object value)
        {
            _title2Bak = Convert.ToString(value);
        }

        public virtual void SqlSetDescription2(object value)
        {
            _description2 = Convert.ToString(value);
        }

        public virtual void SqlSetDescription2Bak(object value)
        {
            _description2Bak = Convert.ToString(value);
        }

        public virtual void SqlSetUrl2(object value)
        {
            _url2 = Convert.ToString(value);
        }

        public virtual void SqlSetUrl2Bak(object value)
        {
            _url2Bak = Convert.ToString(value);
        }

        public virtual void SqlSetImage2(object value)
        {
            _image2 = Convert.ToString(value);
        }

        public virtual void SqlSetImage2Bak(object value)
        {
            _image2Bak = Convert.ToString(value);
        }

        public virtual void SqlSetTitle3(object value)
        {
            _title3 = Convert.ToString(value);
        }

        public virtual void SqlSetTitle3Bak(object value)
        {
            _title3Bak = Convert.ToString(value);
        }

        public virtual void SqlSetDescription3(object value)
        {
            _description3 = Convert.ToString(value);
        }

        public virtual void SqlSetDescription3Bak(object value)
        {
            _description3Bak = Convert.ToString(value);
        }

        public virtual void SqlSetUrl3(object value)
        {
            _url3 = Convert.ToString(value);
        }

        public virtual void SqlSetUrl3Bak(object value)
        {
            _url3Bak = Convert.ToString(value);
        }

        public virtual void SqlSetImage3(object value)
        {
            _image3 = Convert.ToString(value);
        }

        public virtual void SqlSetImage3Bak(object value)
        {
            _image3Bak = Convert.ToString(value);
        }

        public virtual void SqlSetTitle4(object value)
        {
            _title4 = Convert.ToString(value);
        }

        public virtual void SqlSetTitle4Bak(object value)
        {
            _title4Bak = Convert.ToString(value);
        }

        public virtual void SqlSetDescription4(object value)
        {
            _description4 = Convert.ToString(value);
        }

        public virtual void SqlSetDescription4Bak(object value)
        {
            _description4Bak = Convert.ToString(value);
        }

        public virtual void SqlSetUrl4(object value)
        {
            _url4 = Convert.ToString(value);
        }

        public virtual void SqlSetUrl4Bak(object value)
        {
            _url4Bak = Convert.ToString(value);
        }

        public virtual void SqlSetImage4(object value)
        {
            _image4 = Convert.ToString(value);
        }

        public virtual void SqlSetImage4Bak(object value)
        {
            _image4Bak = Convert.ToString(value);
        }

        public virtual void SqlSetCause(object value)
        {
            _cause = Convert.ToString(value);
        }

        /// <summary>
        /// Convert.ToDateTime passes a boxed DateTime through and returns DateTime.MinValue for
        /// null. It parses a string using the current culture, throws FormatException for
        /// unparsable text, and throws InvalidCastException for DBNull.Value.
        /// </summary>
        public virtual void SqlSetLastUpdateTime(object value)
        {
            _lastUpdateTime = Convert.ToDateTime(value);
        }

        /// <summary>
        /// SqlGet methods return the backing field in its storage type. They read the same fields
        /// as the properties, so a value set through either path is visible here.
        /// </summary>
        public virtual long SqlGetUUID()
        {
            return _uuid;
        }

        public virtual long SqlGetID()
        {
            return _id;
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
        /// The enum is narrowed to short without a check. Values between -32768 and 32767 survive;
        /// larger ones wrap silently in an unchecked context, so 65537 becomes 1. The boxed short
        /// returned here fits SqlSetOnlineStatus, so a get followed by a set restores the same
        /// value.
        /// </summary>
        public virtual short SqlGetOnlineStatus()
        {
            return (short)_onlineStatus;
        }

        /// <summary>
        /// Can return null if LocalStatus was set to null through the property, since only the
        /// constructor and SqlSetLocalStatus turn missing text into empty strings.
        /// </summary>
        public virtual string SqlGetLocalStatus()
        {
            return _localStatus;
        }

        /// <summary>
        /// Same narrowing as SqlGetOnlineStatus; Tag, TagBak, Pause and PauseBak all share the
        /// short round trip.
        /// </summary>
        public virtual short SqlGetTag()
        {
            return (short)_tag;
        }

        public virtual short SqlGetTagBak()
        {
            return (short)_tagBak;
        }

        public virtual short SqlGetPause()
        {
            return (short)_pause;
        }

        public virtual short SqlGetPauseBak()
        {
            return (short)_pauseBak;
        }

        public virtual long SqlGetRepeat()
        {
            return _repeat;
        }

        public virtual long SqlGetRepeatBak()
        {
            return _repeatBak;
        }

        /// <summary>
        /// Returns the stored reference unchanged; text getters apply no trimming or null
        /// replacement.
        /// </summary>
        public virtual string SqlGetTitle1()
        {
            return _title1;
        }

        public virtual string SqlGetTitle1Bak()
        {
            return _title1Bak;
        }

        public virtual string SqlGetDescription1()
        {
            return _description1;
        }

        public virtual string SqlGetDescription1Bak()
        {
            return _description1Bak;
        }

        public virtual string SqlGetUrl1()
        {
            return _url1;
        }

        public virtual string SqlGetUrl1Bak()
        {
            return _url1Bak;
        }

        public virtual string SqlGetImage1()
        {
            return _image1;
        }

        public virtual string SqlGetImage1Bak()
        {
            return _image1Bak;
        }

        public virtual string SqlGetTitle2()
        {
            return _title2;
        }

        public virtual string SqlGetTitle2Bak()
        {
            return _title2Bak;
        }

        public virtual string SqlGetDescription2()
        {
            return _description2;
        }

        public virtual string SqlGetDescription2Bak()
        {
            return _description2Bak;
        }

        public virtual string SqlGetUrl2()
        {
            return _url2;
        }

        public virtual string SqlGetUrl2Bak()
        {
            return _url2Bak;
        }

        public virtual string SqlGetImage2()
        {
            return _image2;
        }

        public virtual string SqlGetImage2Bak()
        {
            return _image2Bak;
        }

        public virtual string SqlGetTitle3()
        {
            return _title3;
        }

        public virtual string SqlGetTitle3Bak()
        {
            return _title3Bak;
        }

        public virtual string SqlGetDescription3()
        {
            return _description3;
        }

        public virtual string SqlGetDescription3Bak()
        {
            return _description3Bak;
        }

        public virtual string SqlGetUrl3()
        {
            return _url3;
        }

        public virtual string SqlGetUrl3Bak()
        {
            return _url3Bak;
        }

        public virtual string SqlGetImage3()
        {
            return _image3;
        }

        public virtual string SqlGetImage3Bak()
        {
            return _image3Bak;
        }

        public virtual string SqlGetTitle4()
        {
            return _title4;
        }

        public virtual string SqlGetTitle4Bak()
        {
            return _title4Bak;
        }

        public virtual string SqlGetDescription4()
        {
            return _description4;
        }

        public virtual string SqlGetDescription4Bak()
        {
            return _description4Bak;
        }

        public virtual string SqlGetUrl4()
        {
            return _url4;
        }

        public virtual string SqlGetUrl4Bak()
        {
            return _url4Bak;
        }

        public virtual string SqlGetImage4()
        {
            return _image4;
        }

        public virtual string SqlGetImage4Bak()
        {
            return _image4Bak;
        }

        public virtual string SqlGetCause()
        {
            return _cause;
        }

        /// <summary>
        /// Returns the stored value with its Kind unchanged, so a value set from a local clock
        /// stays local.
        /// </summary>
        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _lastUpdateTime;
        }

		/// <summary>
		/// A new instance keeps 0 in every numeric field, including UUID, until a caller or a row
		/// load assigns one.
		/// </summary>
		public JW_Windows()
		{
            // OnlineStatus is set to None explicitly. Tag, TagBak, Pause and PauseBak get no
            // assignment and keep their enum's zero value.
            _onlineStatus = EOnlineStatus.None;
            // Every text field starts as an empty string, so reading one from a new instance never
            // yields null.
            _localStatus = string.Empty;
            _title1 = string.Empty;
            _title1Bak = string.Empty;
            _description1 = string.Empty;
            _description1Bak = string.Empty;
            _url1 = string.Empty;
            _url1Bak = string.Empty;
            _image1 = string.Empty;
            _image1Bak = string.Empty;
            _title2 = string.Empty;
            _title2Bak = string.Empty;
            _description2 = string.Empty;
            _description2Bak = string.Empty;
            _url2 = string.Empty;
            _url2Bak = string.Empty;
            _image2 = string.Empty;
            _image2Bak = string.Empty;
            _title3 = string.Empty;
            _title3Bak = string.Empty;
            _description3 = string.Empty;
            _description3Bak = string.Empty;
            _url3 = string.Empty;
            _url3Bak = string.Empty;
            _image3 = string.Empty;
            _image3Bak = string.Empty;
            _title4 = string.Empty;
            _title4Bak = string.Empty;
            _description4 = string.Empty;
            _description4Bak = string.Empty;
            _url4 = string.Empty;
            _url4Bak = string.Empty;
            _image4 = string.Empty;
            _image4Bak = string.Empty;
            _cause = string.Empty;
            // Taken from the local clock at construction. Loading a row replaces it through
            // SqlSetLastUpdateTime, and Copy replaces it with the source's value.
            _lastUpdateTime = DateTime.Now;
        }
	}
}
