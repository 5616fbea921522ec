using System;
using System.Collections.Generic;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Bindable record. Every property and SqlSet/SqlGet method is virtual, so a subclass can
    /// intercept any single column, and the fields are protected so it can also bypass the
    /// notifying setters the way the SqlSet methods do.
    /// </summary>
    public class JW_PCShortSublinks : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Each property has exactly one backing field like this. The property setter and the
        /// matching SqlSet method both write it, but only the property setter announces the change.
        /// </summary>
        protected long fUUID = 0;
        protected long fID = 0;
        protected long fPlanUUID = 0;
        protected long fPlanID = 0;
        protected long fGroupUUID = 0;
        protected long fGroupID = 0;
        protected int fConflictsStatus = 0;
        protected int fRepeatStatus = 0;
        /// <summary>
        /// A fresh instance starts as EOnlineStatus.None. SqlSetOnlineStatus or the property
        /// replaces this when a row is loaded.
        /// </summary>
        protected CommEnum.EOnlineStatus fOnlineStatus = CommEnum.EOnlineStatus.None;
        protected string fLocalStatus = "";
        /// <summary>
        /// fTag, fTagBak, fPause and fPauseBak have no initializer. They start at the enum's zero
        /// value, whichever member (if any) is declared with value 0, not at a chosen default.
        /// </summary>
        protected CommEnum.ETagType fTag;
        protected CommEnum.ETagType fTagBak;
        protected CommEnum.EPause fPause;
        protected CommEnum.EPause fPauseBak;
        /// <summary>
        /// Repeat is a long while RepeatStatus is an int. They take different Convert calls in
        /// their SqlSet methods, so a large stored value fits here but would overflow RepeatStatus.
        /// </summary>
        protected long fRepeat = 0;
        protected long fRepeatBak = 0;
        /// <summary>
        /// All text, url, LocalStatus and Cause fields start as empty strings, so a new instance
        /// never returns null. Null can still arrive later through a property setter or Copy, since
        /// neither checks for it.
        /// </summary>
        protected string fText1 = "";
        protected string fText1Bak = "";
        protected string fUrl1 = "";
        protected string fUrl1Bak = "";
        protected string fText2 = "";
        protected string fText2Bak = "";
        protected string fUrl2 = "";
        protected string fUrl2Bak = "";
        protected string fText3 = "";
        protected string fText3Bak = "";
        protected string fUrl3 = "";
        protected string fUrl3Bak = "";
        protected string fText4 = "";
        protected string fText4Bak = "";
        protected string fUrl4 = "";
        protected string fUrl4Bak = "";
        protected string fText5 = "";
        protected string fText5Bak = "";
        protected string fUrl5 = "";
        protected string fUrl5Bak = "";
        protected string fText6 = "";
        protected string fText6Bak = "";
        protected string fUrl6 = "";
        protected string fUrl6Bak = "";
        protected string fText7 = "";
        protected string fText7Bak = "";
        protected string fUrl7 = "";
        protected string fUrl7Bak = "";
        protected string fText8 = "";
        protected string fText8Bak = "";
        protected string fUrl8 = "";
        protected string fUrl8Bak = "";
        protected string fText9 = "";
        protected string fText9Bak = "";
        protected string fUrl9 = "";
        protected string fUrl9Bak = "";
        protected string fText10 = "";
        protected string fText10Bak = "";
        protected string fUrl10 = "";
        protected string fUrl10Bak = "";
        protected string fCause = "";
        /// <summary>
        /// Evaluated once per construction, in local time. Every new instance carries its creation
        /// moment until a load or a write replaces it, and nothing in this class refreshes it when
        /// other properties change.
        /// </summary>
        protected DateTime fLastUpdateTime = DateTime.Now;

        #region 属性

        /// <summary>
        /// All properties follow the same pattern: the getter returns the field, and the setter
        /// stores the value and then raises PropertyChanged with the property's own name.
        /// </summary>
        public virtual long UUID
        {
            // There is no equality check, so writing the value already held still raises
            // PropertyChanged. Listeners see an event for every assignment, including the 58 made
            // by Copy.
            set
            {
                fUUID = value;
                // The name is a string literal that must match the property name exactly. If the
                // property is renamed without this string, bindings listening for the new name
                // never update.
                NotifyPropertyChanged("UUID");
            }
            get
            {
                return fUUID;
            }
        }

        public virtual long ID
        {
            set
            {
                fID = value;
                NotifyPropertyChanged("ID");
            }
            get
            {
                return fID;
            }
        }

        public virtual long PlanUUID
        {
            set
            {
                fPlanUUID = value;
                NotifyPropertyChanged("PlanUUID");
            }
            get
            {
                return fPlanUUID;
            }
        }

        public virtual long PlanID
        {
            set
            {
                fPlanID = value;
                NotifyPropertyChanged("PlanID");
            }
            get
            {
                return fPlanID;
            }
        }

        public virtual long GroupUUID
        {
            set
            {
                fGroupUUID = value;
                NotifyPropertyChanged("GroupUUID");
            }
            get
            {
                return fGroupUUID;
            }
        }

        public virtual long GroupID
        {
            set
            {
                fGroupID = value;
                NotifyPropertyChanged("GroupID");
            }
            get
            {
                return fGroupID;
            }
        }

        /// <summary>
        /// ConflictsStatus is a plain int rather than an enum. SqlSetConflictsStatus fills it
        /// through Convert.ToInt32, which throws OverflowException for source values outside the
        /// int range.
        /// </summary>
        public virtual int ConflictsStatus
        {
            set
            {
                fConflictsStatus = value;
                NotifyPropertyChanged("ConflictsStatus");
            }
            get
            {
                return fConflictsStatus;
            }
        }

        public virtual int RepeatStatus
        {
            set
            {
                fRepeatStatus = value;
                NotifyPropertyChanged("RepeatStatus");
            }
            get
            {
                return fRepeatStatus;
            }
        }

        /// <summary>
        /// Stored as the enum but read from and written to the database as a short through
        /// SqlSetOnlineStatus and SqlGetOnlineStatus.
        /// </summary>
        public virtual CommEnum.EOnlineStatus OnlineStatus
        {
            set
            {
                fOnlineStatus = value;
                NotifyPropertyChanged("OnlineStatus");
            }
            get
            {
                return fOnlineStatus;
            }
        }

        /// <summary>
        /// LocalStatus is free text with no fixed set of values here, unlike OnlineStatus, which is
        /// an enum.
        /// </summary>
        public virtual string LocalStatus
        {
            set
            {
                fLocalStatus = value;
                NotifyPropertyChanged("LocalStatus");
            }
            get
            {
                return fLocalStatus;
            }
        }

        /// <summary>
        /// Tag and TagBak are independent fields. Setting one leaves the other untouched, and
        /// nothing in this class copies one into the other or compares them.
        /// </summary>
        public virtual CommEnum.ETagType Tag
        {
            set
            {
                fTag = value;
                NotifyPropertyChanged("Tag");
            }
            get
            {
                return fTag;
            }
        }

        /// <summary>
        /// Like every Bak property, it carries its own PropertyChanged name, so a listener bound to
        /// Tag is not told when TagBak changes.
        /// </summary>
        public virtual CommEnum.ETagType TagBak
        {
            set
            {
                fTagBak = value;
                NotifyPropertyChanged("TagBak");
            }
            get
            {
                return fTagBak;
            }
        }

        /// <summary>
        /// Pause uses the same enum/short pattern as Tag. The value is kept as CommEnum.EPause in
        /// memory and exchanged with the database as a short.
        /// </summary>
        public virtual CommEnum.EPause Pause
        {
            set
            {
                fPause = value;
                NotifyPropertyChanged("Pause");
            }
            get
            {
                return fPause;
            }
        }

        public virtual CommEnum.EPause PauseBak
        {
            set
            {
                fPauseBak = value;
                NotifyPropertyChanged("PauseBak");
            }
            get
            {
                return fPauseBak;
            }
        }

        /// <summary>
        /// Repeat and RepeatBak are longs. Their SqlSet methods accept any value Convert.ToInt64
        /// can handle, for example the string "12", which becomes 12.
        /// </summary>
        public virtual long Repeat
        {
            set
            {
                fRepeat = value;
                NotifyPropertyChanged("Repeat");
            }
            get
            {
                return fRepeat;
            }
        }

        public virtual long RepeatBak
        {
            set
            {
                fRepeatBak = value;
                NotifyPropertyChanged("RepeatBak");
            }
            get
            {
                return fRepeatBak;
            }
        }

        /// <summary>
        /// Text1 through Text10 and Url1 through Url10 form ten numbered pairs, each with a Bak
        /// twin, for forty properties that all behave alike. The class does not enforce any link
        /// between a text and its url.
        /// </summary>
        public virtual string Text1
        {
            set
            {
                fText1 = value;
                NotifyPropertyChanged("Text1");
            }
            get
            {
                return fText1;
            }
        }

        /// <summary>
        /// Text1Bak is stored separately from Text1. Assigning Text1 does not update it, so keeping
        /// the two in step is up to the caller.
        /// </summary>
        public virtual string Text1Bak
        {
            set
            {
                fText1Bak = value;
                NotifyPropertyChanged("Text1Bak");
            }
            get
            {
                return fText1Bak;
            }
        }

        /// <summary>
        /// The url is stored as given. No format check or normalisation happens here, so an empty
        /// or malformed string is kept unchanged.
        /// </summary>
        public virtual string Url1
        {
            set
            {
                fUrl1 = value;
                NotifyPropertyChanged("Url1");
            }
            get
            {
                return fUrl1;
            }
        }

        public virtual string Url1Bak
        {
            set
            {
                fUrl1Bak = value;
                NotifyPropertyChanged("Url1Bak");
            }
            get
            {
                return fUrl1Bak;
            }
        }

        public virtual string Text2
        {
            set
            {
                fText2 = value;
                NotifyPropertyChanged("Text2");
            }
            get
            {
                return fText2;
            }
        }

        public virtual string Text2Bak
        {
            set
            {
                fText2Bak = value;
                NotifyPropertyChanged("Text2Bak");
            }
            get
            {
                return fText2Bak;
            }
        }

        public virtual string Url2
        {
            set
            {
                fUrl2 = value;
                NotifyPropertyChanged("Url2");
            }
            get
            {
                return fUrl2;
            }
        }

        public virtual string Url2Bak
        {
            set
            {
                fUrl2Bak = value;
                NotifyPropertyChanged("Url2Bak");
            }
            get
            {
                return fUrl2Bak;
            }
        }

        public virtual string Text3
        {
            set
            {
                fText3 = value;
                NotifyPropertyChanged("Text3");
            }
            get
            {
                return fText3;
            }
        }

        public virtual string Text3Bak
        {
            set
            {
                fText3Bak = value;
                NotifyPropertyChanged("Text3Bak");
            }
            get
            {
                return fText3Bak;
            }
        }

        public virtual string Url3
        {
            set
            {
                fUrl3 = value;
                NotifyPropertyChanged("Url3");
            }
            get
            {
                return fUrl3;
            }
        }

        public virtual string Url3Bak
        {
            set
            {
                fUrl3Bak = value;
                NotifyPropertyChanged("Url3Bak");
            }
            get
            {
                return fUrl3Bak;
            }
        }

        public virtual string Text4
        {
            set
            {
                fText4 = value;
                NotifyPropertyChanged("Text4");
            }
            get
            {
                return fText4;
            }
        }

        public virtual string Text4Bak
        {
            set
            {
                fText4Bak = value;
                NotifyPropertyChanged("Text4Bak");
            }
            get
            {
                return fText4Bak;
            }
        }

        public virtual string Url4
        {
            set
            {
                fUrl4 = value;
                NotifyPropertyChanged("Url4");
            }
            get
            {
                return fUrl4;
            }
        }

        public virtual string Url4Bak
        {
            set
            {
                fUrl4Bak = value;
                NotifyPropertyChanged("Url4Bak");
            }
            get
            {
                return fUrl4Bak;
            }
        }

        public virtual string Text5
        {
            set
            {
                fText5 = value;
                NotifyPropertyChanged("Text5");
            }
            get
            {
                return fText5;
            }
        }

        public virtual string Text5Bak
        {
            set
            {
                fText5Bak = value;
                NotifyPropertyChanged("Text5Bak");
            }
            get
            {
                return fText5Bak;
            }
        }

        public virtual string Url5
        {
            set
            {
                fUrl5 = value;
                NotifyPropertyChanged("Url5");
            }
            get
            {
                return fUrl5;
            }
        }

        public virtual string Url5Bak
        {
            set
            {
                fUrl5Bak = value;
                NotifyPropertyChanged("Url5Bak");
            }
            get
            {
                return fUrl5Bak;
            }
        }

        public virtual string Text6
        {
            set
            {
                fText6 = value;
                NotifyPropertyChanged("Text6");
            }
            get
            {
                return fText6;
            }
        }

        public virtual string Text6Bak
        {
            set
            {
                fText6Bak = value;
                NotifyPropertyChanged("Text6Bak");
            }
            get
            {
                return fText6Bak;
            }
        }

        public virtual string Url6
        {
            set
            {
                fUrl6 = value;
                NotifyPropertyChanged("Url6");
            }
            get
            {
                return fUrl6;
            }
        }

        public virtual string Url6Bak
        {
            set
            {
                fUrl6Bak = value;
                NotifyPropertyChanged("Url6Bak");
            }
            get
            {
                return fUrl6Bak;
            }
        }

        public virtual string Text7
        {
            set
            {
                fText7 = value;
                NotifyPropertyChanged("Text7");
            }
            get
            {
                return fText7;
            }
        }

        public virtual string Text7Bak
        {
            set
            {
                fText7Bak = value;
                NotifyPropertyChanged("Text7Bak");
            }
            get
            {
                return fText7Bak;
            }
        }

        public virtual string Url7
        {
            set
            {
                fUrl7 = value;
                NotifyPropertyChanged("Url7");
            }
            get
            {
                return fUrl7;
            }
        }

        public virtual string Url7Bak
        {
            set
            {
                fUrl7Bak = value;
                NotifyPropertyChanged("Url7Bak");
            }
            get
            {
                return fUrl7Bak;
            }
        }

        public virtual string Text8
        {
            set
            {
                fText8 = value;
                NotifyPropertyChanged("Text8");
            }
            get
            {
                return fText8;
            }
        }

        public virtual string Text8Bak
        {
            set
            {
                fText8Bak = value;
                NotifyPropertyChanged("Text8Bak");
            }
            get
            {
                return fText8Bak;
            }
        }

        public virtual string Url8
        {
            set
            {
                fUrl8 = value;
                NotifyPropertyChanged("Url8");
            }
            get
            {
                return fUrl8;
            }
        }

        public virtual string Url8Bak
        {
            set
            {
                fUrl8Bak = value;
                NotifyPropertyChanged("Url8Bak");
            }
            get
            {
                return fUrl8Bak;
            }
        }

        public virtual string Text9
        {
            set
            {
                fText9 = value;
                NotifyPropertyChanged("Text9");
            }
            get
            {
                return fText9;
            }
        }

        public virtual string Text9Bak
        {
            set
            {
                fText9Bak = value;
                NotifyPropertyChanged("Text9Bak");
            }
            get
            {
                return fText9Bak;
            }
        }

        public virtual string Url9
        {
            set
            {
                fUrl9 = value;
                NotifyPropertyChanged("Url9");
            }
            get
            {
                return fUrl9;
            }
        }

        public virtual string Url9Bak
        {
            set
            {
                fUrl9Bak = value;
                NotifyPropertyChanged("Url9Bak");
            }
            get
            {
                return fUrl9Bak;
            }
        }

        /// <summary>
        /// The last numbered pair. Adding an eleventh pair takes four new fields and properties,
        /// four lines in Copy, and four SqlSet and four SqlGet methods.
        /// </summary>
        public virtual string Text10
        {
            set
            {
                fText10 = value;
                NotifyPropertyChanged("Text10");
            }
            get
            {
                return fText10;
            }
        }

        public virtual string Text10Bak
        {
            set
            {
                fText10Bak = value;
                NotifyPropertyChanged("Text10Bak");
            }
            get
            {
                return fText10Bak;
            }
        }

        public virtual string Url10
        {
            set
            {
                fUrl10 = value;
                NotifyPropertyChanged("Url10");
            }
            get
            {
                return fUrl10;
            }
        }

        public virtual string Url10Bak
        {
            set
            {
                fUrl10Bak = value;
                NotifyPropertyChanged("Url10Bak");
            }
            get
            {
                return fUrl10Bak;
            }
        }

        /// <summary>
        /// Cause is an ordinary notifying string property with no special handling.
        /// </summary>
        public virtual string Cause
        {
            set
            {
                fCause = value;
                NotifyPropertyChanged("Cause");
            }
            get
            {
                return fCause;
            }
        }

        /// <summary>
        /// Only set explicitly: by this setter, by Copy (which takes the source's time) or by
        /// SqlSetLastUpdateTime. Changing any other property leaves it unchanged.
        /// </summary>
        public virtual DateTime LastUpdateTime
        {
            set
            {
                fLastUpdateTime = value;
                NotifyPropertyChanged("LastUpdateTime");
            }
            get
            {
                return fLastUpdateTime;
            }
        }

        #endregion

        #region INotifyPropertyChanged 成员

        /// <summary>
        /// Raised by every property setter and by any direct call to NotifyPropertyChanged. It is
        /// never raised by the SqlSet methods.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so outside code can raise a change notification for any name, including one for
        /// which no property exists.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event field is null and the call does nothing, so setters
            // work on objects that are never bound.
            if (PropertyChanged != null)
            {
                // Handlers run synchronously on the caller's thread before the setter returns. An
                // exception thrown by a handler propagates out of the property assignment, after
                // the field has already been stored.
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        #endregion

        /// <summary>
        /// Copies every one of the 58 values from aSource into this instance through the public
        /// setters, so each copied value raises PropertyChanged here, and any subclass override of
        /// a setter runs as well.
        /// </summary>
        public virtual void Copy(JW_PCShortSublinks aSource)
        {
            // A null source is ignored silently: no exception is thrown and the current values
            // stay as they were.
            if( aSource != null )
            {
                // Assignments follow field declaration order. A listener reacting to an early
                // property, such as UUID, sees later properties still holding their old values at
                // that moment.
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
                // String values are shared by reference with the source. Strings are immutable, so
                // later assignments on either object do not affect the other.
                Text1 = aSource.Text1;
                Text1Bak = aSource.Text1Bak;
                Url1 = aSource.Url1;
                Url1Bak = aSource.Url1Bak;
                Text2 = aSource.Text2;
                Text2Bak = aSource.Text2Bak;
                Url2 = aSource.Url2;
                Url2Bak = aSource.Url2Bak;
                Text3 = aSource.Text3;
                Text3Bak = aSource.Text3Bak;
                Url3 = aSource.Url3;
                Url3Bak = aSource.Url3Bak;
                Text4 = aSource.Text4;
                Text4Bak = aSource.Text4Bak;
                Url4 = aSource.Url4;
                Url4Bak = aSource.Url4Bak;
                Text5 = aSource.Text5;
                Text5Bak = aSource.Text5Bak;
                Url5 = aSource.Url5;
                Url5Bak = aSource.Url5Bak;
                Text6 = aSource.Text6;
                Text6Bak = aSource.Text6Bak;
                Url6 = aSource.Url6;
                Url6Bak = aSource.Url6Bak;
                Text7 = aSource.Text7;
                Text7Bak = aSource.Text7Bak;
                Url7 = aSource.Url7;
                Url7Bak = aSource.Url7Bak;
                Text8 = aSource.Text8;
                Text8Bak = aSource.Text8Bak;
                Url8 = aSource.Url8;
                Url8Bak = aSource.Url8Bak;
                Text9 = aSource.Text9;
                Text9Bak = aSource.Text9Bak;
                Url9 = aSource.Url9;
                Url9Bak = aSource.Url9Bak;
                Text10 = aSource.Text10;
                Text10Bak = aSource.Text10Bak;
                Url10 = aSource.Url10;
                Url10Bak = aSource.Url10Bak;
                Cause = aSource.Cause;
                // The source's timestamp is taken unchanged, so a copy does not record when the
                // copy was made.
                LastUpdateTime = aSource.LastUpdateTime;
            }
        }

        /// <summary>
        /// The SqlSet methods fill fields straight from database column values without raising
        /// PropertyChanged. Listeners are not told about loaded values unless something raises the
        /// notification afterwards.
        /// </summary>
        public virtual void SqlSetUUID( object value )
        {
            // Convert.ToInt64 turns null into 0 and parses strings in the current culture. It
            // throws InvalidCastException for DBNull.Value and OverflowException for values
            // outside the long range.
            fUUID = Convert.ToInt64( value );
        }
        public virtual void SqlSetID( object value )
        {
            fID = Convert.ToInt64( value );
        }
        public virtual void SqlSetPlanUUID( object value )
        {
            fPlanUUID = Convert.ToInt64( value );
        }
        public virtual void SqlSetPlanID( object value )
        {
            fPlanID = Convert.ToInt64( value );
        }
        public virtual void SqlSetGroupUUID( object value )
        {
            fGroupUUID = Convert.ToInt64( value );
        }
        public virtual void SqlSetGroupID( object value )
        {
            fGroupID = Convert.ToInt64( value );
        }
        public virtual void SqlSetConflictsStatus( object value )
        {
            // Convert.ToInt32 narrows wider input. For example, a boxed long 3000000000 throws
            // OverflowException instead of wrapping, while 42L becomes 42.
            fConflictsStatus = Convert.ToInt32( value );
        }
        public virtual void SqlSetRepeatStatus( object value )
        {
            fRepeatStatus = Convert.ToInt32( value );
        }
        public virtual void SqlSetOnlineStatus( object value )
        {
            // This is an unboxing cast, so the object must hold exactly a short. A boxed short 2
            // gives the enum value 2, a boxed int 2 throws InvalidCastException, and null throws
            // NullReferenceException. Values with no matching named member are still stored.
            fOnlineStatus = (CommEnum.EOnlineStatus)((short)value);
        }
        public virtual void SqlSetLocalStatus( object value )
        {
            // Convert.ToString returns an empty string for both null and DBNull.Value, so text
            // columns loaded here never end up null.
            fLocalStatus = Convert.ToString( value );
        }
        public virtual void SqlSetTag( object value )
        {
            // Same precondition as SqlSetOnlineStatus: the column value must arrive boxed as a
            // short, or the cast throws.
            fTag = (CommEnum.ETagType)((short)value);
        }
        public virtual void SqlSetTagBak( object value )
        {
            fTagBak = (CommEnum.ETagType)((short)value);
        }
        public virtual void SqlSetPause( object value )
        {
            // Pause and PauseBak are loaded through the same short unboxing as the tag and
            // online-status values.
            fPause = (CommEnum.EPause)((short)value);
        }
        public virtual void SqlSetPauseBak( object value )
        {
            fPauseBak = (CommEnum.EPause)((short)value);
        }
        public virtual void SqlSetRepeat( object value )
        {
            // Repeat goes through Convert.ToInt64, unlike the enum columns, so an int, short or
            // numeric string is accepted here.
            fRepeat = Convert.ToInt64( value );
        }
        public virtual void SqlSetRepeatBak( object value )
        {
            fRepeatBak = Convert.ToInt64( value );
        }
        /// <summary>
        /// Each text and url loader uses Convert.ToString, so a non-string column value such as the
        /// number 5 is stored as "5".
        /// </summary>
        public virtual void SqlSetText1( object value )
        {
            fText1 = Convert.ToString( value );
        }
        public virtual void SqlSetText1Bak( object value )
        {
            fText1Bak = Convert.ToString( value );
        }
        public virtual void SqlSetUrl1( object value )
        {
            fUrl1 = Convert.ToString( value );
        }
        public virtual void SqlSetUrl1Bak( object value )
        {
            fUrl1Bak = Convert.ToString( value );
        }
        public virtual void SqlSetText2( object value )
        {
            fText2 = Convert.ToString( value );
        }
        public virtual void SqlSetText2Bak( object value )
        {
            fText2Bak = Convert.ToString( value );
        }
        public virtual void SqlSetUrl2( object value )
        {
            fUrl2 = Convert.ToString( value );
        }
        public virtual void SqlSetUrl2Bak( object value )
        {
            fUrl2Bak = Convert.ToString( value );
        }
        public virtual void SqlSetText3( object value )
        {
            fText3 = Convert.ToString( value );
        }
        public virtual void SqlSetText3Bak( object value )
        {
            fText3Bak = Convert.ToString( value );
        }
        public virtual void SqlSetUrl3( object value )
        {
            fUrl3 = Convert.ToString( value );
        }
        public virtual void SqlSetUrl3Bak( object value )
        {
            fUrl3Bak = Convert.ToString( value );
        }
        public virtual void SqlSetText4( object value )
        {
            fText4 = Convert.ToString( value );
        }
        public virtual void SqlSetText4Bak( object value )
        {
            fText4Bak = Convert.ToString( value );
        }
        public virtual void SqlSetUrl4( object value )
        {
            fUrl4 = Convert.ToString( value );
        }
        public virtual void SqlSetUrl4Bak( object value )
        {
            fUrl4Bak = Convert.ToString( value );
        }
        public virtual void SqlSetText5( object value )
        {
            fText5 = Convert.ToString( value );
        }
        public virtual void SqlSetText5Bak( object value )
        {
            fText5Bak = Convert.ToString( value );
        }
        public virtual void SqlSetUrl5( object value )
        {
            fUrl5 = Convert.ToString( value );
        }
        public virtual void SqlSetUrl5Bak( object value )
        {
            fUrl5Bak = Convert.ToString( value );
        }
        public virtual void SqlSetText6( object value )
        {
            fText6 = Convert.ToString( value );
        }
        public virtual void SqlSetText6Bak( object value )
        {
            fText6Bak = Convert.ToString( value );
        }
        public virtual void SqlSetUrl6( object value )
        {
            fUrl6 = Convert.ToString( value );
        }
        public virtual void SqlSetUrl6Bak( object value )
        {
            fUrl6Bak = Convert.ToString( value );
        }
        public virtual void SqlSetText7( object value )
        {
            fText7 = Convert.ToString( value );
        }
        public virtual void SqlSetText7Bak( object value )
        {
            fText7Bak = Convert.ToString( value );
        }
        public virtual void SqlSetUrl7( object value )
        {
            fUrl7 = Convert.ToString( value );
        }
        public virtual void SqlSetUrl7Bak( object value )
        {
            fUrl7Bak = Convert.ToString( value );
        }
        public virtual void SqlSetText8( object value )
        {
            fText8 = Convert.ToString( value );
        }
        public virtual void SqlSetText8Bak( object value )
        {
            fText8Bak = Convert.ToString( value );
        }
        public virtual void SqlSetUrl8( object value )
        {
            fUrl8 = Convert.ToString( value );
        }
        public virtual void SqlSetUrl8Bak( object value )
        {
            fUrl8Bak = Convert.ToString( value );
        }
        public virtual void SqlSetText9( object value )
        {
            fText9 = Convert.ToString( value );
        }
        public virtual void SqlSetText9Bak( object value )
        {
            fText9Bak = Convert.ToString( value );
        }
        public virtual void SqlSetUrl9( object value )
        {
            fUrl9 = Convert.ToString( value );
        }
        public virtual void SqlSetUrl9Bak( object value )
        {
            fUrl9Bak = Convert.ToString( value );
        }
        public virtual void SqlSetText10( object value )
        {
            fText10 = Convert.ToString( value );
        }
        public virtual void SqlSetText10Bak( object value )
        {
            fText10Bak = Convert.ToString( value );
        }
        public virtual void SqlSetUrl10( object value )
        {
            fUrl10 = Convert.ToString( value );
        }
        public virtual void SqlSetUrl10Bak( object value )
        {
            fUrl10Bak = Convert.ToString( value );
        }
        public virtual void SqlSetCause( object value )
        {
            // Cause loads like the other text columns: null or DBNull.Value becomes an empty
            // string.
            fCause = Convert.ToString( value );
        }
        public virtual void SqlSetLastUpdateTime( object value )
        {
            // A boxed DateTime passes through unchanged and a string is parsed with the current
            // culture. Null gives DateTime.MinValue, and DBNull.Value throws InvalidCastException.
            fLastUpdateTime = Convert.ToDateTime( value );
        }

        /// <summary>
        /// The SqlGet methods return the raw field values for writing to the database. They do not
        /// read through the virtual properties, so subclass property overrides are not applied
        /// here.
        /// </summary>
        public virtual long SqlGetUUID()
        {
            return fUUID;
        }
        public virtual long SqlGetID()
        {
            return fID;
        }
        public virtual long SqlGetPlanUUID()
        {
            return fPlanUUID;
        }
        public virtual long SqlGetPlanID()
        {
            return fPlanID;
        }
        public virtual long SqlGetGroupUUID()
        {
            return fGroupUUID;
        }
        public virtual long SqlGetGroupID()
        {
            return fGroupID;
        }
        /// <summary>
        /// Returned as the stored int. Reading it back through SqlSetConflictsStatus reproduces the
        /// same value.
        /// </summary>
        public virtual int SqlGetConflictsStatus()
        {
            return fConflictsStatus;
        }
        public virtual int SqlGetRepeatStatus()
        {
            return fRepeatStatus;
        }
        public virtual short SqlGetOnlineStatus()
        {
            // The enum is cast to short to match what SqlSetOnlineStatus expects. Values that fit
            // in a short round-trip unchanged through the get/set pair.
            return (short)fOnlineStatus;
        }
        public virtual string SqlGetLocalStatus()
        {
            // Text getters can return null if null was assigned through the property or Copy. Only
            // the SqlSet path turns null into an empty string.
            return fLocalStatus;
        }
        public virtual short SqlGetTag()
        {
            // Tag, TagBak, Pause and PauseBak leave as shorts in the same way. A freshly
            // constructed object returns 0 for each.
            return (short)fTag;
        }
        public virtual short SqlGetTagBak()
        {
            return (short)fTagBak;
        }
        public virtual short SqlGetPause()
        {
            return (short)fPause;
        }
        public virtual short SqlGetPauseBak()
        {
            return (short)fPauseBak;
        }
        public virtual long SqlGetRepeat()
        {
            // Repeat leaves as a long. SqlSetRepeat reads it back through Convert.ToInt64, so the
            // value round-trips unchanged.
            return fRepeat;
        }
        public virtual long SqlGetRepeatBak()
        {
            return fRepeatBak;
        }
        /// <summary>
        /// The text and url getters return the field exactly as held, with no trimming or escaping.
        /// </summary>
        public virtual string SqlGetText1()
        {
            return fText1;
        }
        public virtual string SqlGetText1Bak()
        {
            return fText1Bak;
        }
        public virtual string SqlGetUrl1()
        {
            return fUrl1;
        }
        public virtual string SqlGetUrl1Bak()
        {
            return fUrl1Bak;
        }
        public virtual string SqlGetText2()
        {
            return fText2;
        }
        public virtual string SqlGetText2Bak()
        {
            return fText2Bak;
        }
        public virtual string SqlGetUrl2()
        {
            return fUrl2;
        }
        public virtual string SqlGetUrl2Bak()
        {
            return fUrl2Bak;
        }
        public virtual string SqlGetText3()
        {
            return fText3;
        }
        public virtual string SqlGetText3Bak()
        {
            return fText3Bak;
        }
        public virtual string SqlGetUrl3()
        {
            return fUrl3;
        }
        public virtual string SqlGetUrl3Bak()
        {
            return fUrl3Bak;
        }
        public virtual string SqlGetText4()
        {
            return fText4;
        }
        public virtual string SqlGetText4Bak()
        {
            return fText4Bak;
        }
        public virtual string SqlGetUrl4()
        {
            return fUrl4;
        }
        public virtual string SqlGetUrl4Bak()
        {
            return fUrl4Bak;
        }
        public virtual string SqlGetText5()
        {
            return fText5;
        }
        public virtual string SqlGetText5Bak()
        {
            return fText5Bak;
        }
        public virtual string SqlGetUrl5()
        {
            return fUrl5;
        }
        public virtual string SqlGetUrl5Bak()
        {
            return fUrl5Bak;
        }
        public virtual string SqlGetText6()
        {
            return fText6;
        }
        public virtual string SqlGetText6Bak()
        {
            return fText6Bak;
        }
        public virtual string SqlGetUrl6()
        {
            return fUrl6;
        }
        public virtual string SqlGetUrl6Bak()
        {
            return fUrl6Bak;
        }
        public virtual string SqlGetText7()
        {
            return fText7;
        }
        public virtual string SqlGetText7Bak()
        {
            return fText7Bak;
        }
        public virtual string SqlGetUrl7()
        {
            return fUrl7;
        }
        public virtual string SqlGetUrl7Bak()
        {
            return fUrl7Bak;
        }
        public virtual string SqlGetText8()
        {
            return fText8;
        }
        public virtual string SqlGetText8Bak()
        {
            return fText8Bak;
        }
        public virtual string SqlGetUrl8()
        {
            return fUrl8;
        }
        public virtual string SqlGetUrl8Bak()
        {
            return fUrl8Bak;
        }
        public virtual string SqlGetText9()
        {
            return fText9;
        }
        public virtual string SqlGetText9Bak()
        {
            return fText9Bak;
        }
        public virtual string SqlGetUrl9()
        {
            return fUrl9;
        }
        public virtual string SqlGetUrl9Bak()
        {
            return fUrl9Bak;
        }
        public virtual string SqlGetText10()
        {
            return fText10;
        }
        public virtual string SqlGetText10Bak()
        {
            return fText10Bak;
        }
        public virtual string SqlGetUrl10()
        {
            return fUrl10;
        }
        public virtual string SqlGetUrl10Bak()
        {
            return fUrl10Bak;
        }
        public virtual string SqlGetCause()
        {
            return fCause;
        }
        /// <summary>
        /// Returns the stored DateTime, with whatever Kind it was given. A value never loaded or
        /// set is the local construction time.
        /// </summary>
        public virtual DateTime SqlGetLastUpdateTime()
        {
            return fLastUpdateTime;
        }

        #region 数据库表字段信息

        /// <summary>
        /// Static, so it is shared by all instances and available without an object, for building
        /// queries against this row type.
        /// </summary>
        public readonly static string TableName = "jw_pcshortsublinks";
        /// <summary>
        /// Names UUID, not ID, as the sole key column. The list is static and mutable, so adding or
        /// removing an entry anywhere changes it for every user of the class.
        /// </summary>
        public readonly static List<string> Primarykey = new List<string>() { "UUID" };

        #endregion

    }
}
