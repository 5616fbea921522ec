/*
 * Holds one card row as private fields, with two ways in and out. The public virtual properties
 * read and write the fields, and each setter then raises PropertyChanged with a name obtained from
 * a lookup call. The SqlSet and SqlGet methods read and write the same fields directly, without
 * any notification, converting from a loose object or to a short on the way. Copy pulls every
 * value from another instance through the property setters, so listeners see one change per
 * column. The static constructor fixes the table name and key list once per process. The instance
 * constructor gives each string field an empty value.
 */
using Editor.Domain.CommEnum;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// A column lives in up to seven places: the private field, the property, SqlSet and SqlGet
    /// methods, a line in Copy, a default in the constructor, and a constant in _ConstsSeniorCard.
    /// Adding or renaming a column means keeping all of these in step, because nothing here links
    /// them. Fields named X and XBak come in pairs, and this class never moves a value from one
    /// into the other. Only callers and Copy set them, and each of the pair is notified under its
    /// own name.
    /// </summary>
    public class JW_SeniorCard : INotifyPropertyChanged
    {

        /// <summary>
        /// _uuid and _id are independent 64-bit values, and nothing here derives one from the
        /// other. Both stay 0 until a property setter, SqlSetUUID or SqlSetID, or Copy assigns
        /// them, because the constructor does not touch them.
        /// </summary>
        private long _uuid;

        private long _id;

        /// <summary>
        /// _planUUID/_planID and _groupUUID/_groupID are stored as plain longs with no lookup or
        /// check against any other record, so any long, negative values included, is kept as given.
        /// </summary>
        private long _planUUID;

        private long _planID;

        private long _groupUUID;

        private long _groupID;

        /// <summary>
        /// _conflictsStatus and _repeatStatus are 32-bit, unlike the 64-bit id fields. Their SqlSet
        /// methods therefore narrow with Convert.ToInt32, which throws OverflowException for a
        /// source such as 3000000000L instead of truncating it.
        /// </summary>
        private int _conflictsStatus;

        private int _repeatStatus;

        /// <summary>
        /// _onlineStatus is the only enum field the constructor sets explicitly, to
        /// EOnlineStatus.None. _tag, _tagBak, _pause and _pauseBak start at their enum's zero
        /// value.
        /// </summary>
        private EOnlineStatus _onlineStatus;

        /// <summary>
        /// _localStatus is text, unlike the integer and enum status fields above it. The
        /// constructor starts it at string.Empty, but the property setter still accepts null.
        /// </summary>
        private string _localStatus;

        /// <summary>
        /// _tag and _tagBak are moved as shorts by their SqlSet and SqlGet methods. That works only
        /// while the enum values fit the short range.
        /// </summary>
        private ETagType _tag;

        private ETagType _tagBak;

        /// <summary>
        /// From _title down to _proPicImg2Bak, every field is a string starting as string.Empty and
        /// paired with a Bak twin directly below it.
        /// </summary>
        private string _title;

        private string _titleBak;

        private string _descText;

        private string _descTextBak;

        private string _showUrl;

        private string _showUrlBak;

        private string _targetUrl;

        private string _targetUrlBak;

        private string _proTitle1;

        private string _proTitle1Bak;

        private string _proDesc1;

        private string _proDesc1Bak;

        private string _proPrice1;

        private string _proPrice1Bak;

        private string _proUrl1;

        private string _proUrl1Bak;

        private string _proPicImg1;

        private string _proPicImg1Bak;

        private string _proTitle2;

        private string _proTitle2Bak;

        private string _proDesc2;

        private string _proDesc2Bak;

        private string _proPrice2;

        private string _proPrice2Bak;

        private string _proUrl2;

        private string _proUrl2Bak;

        private string _proPicImg2;

        private string _proPicImg2Bak;

        /// <summary>
        /// _pause and _pauseBak, like the tag pair, cross the SqlSet/SqlGet boundary as boxed or
        /// returned shorts rather than through Convert.
        /// </summary>
        private EPause _pause;

        private EPause _pauseBak;

        /// <summary>
        /// _repeat and _repeatBak are 64-bit and unrelated in code to the 32-bit _repeatStatus.
        /// None of the three updates another.
        /// </summary>
        private long _repeat;

        private long _repeatBak;

        /// <summary>
        /// _reason is the only text field between the pause pair and the lib relation fields that
        /// has no Bak twin.
        /// </summary>
        private string _reason;

        /// <summary>
        /// For the three lib relation pairs, the Bak field is declared before its live field, the
        /// reverse of the earlier pairs. Copy follows this declaration order, so the Bak
        /// notification fires first for these.
        /// </summary>
        private string _phoneLibRelationsBak;

        private string _phoneLibRelations;

        private string _appLibRelationsBak;

        private string _appLibRelations;

        private string _imageLibRelationsBak;

        private string _imageLibRelations;

        /// <summary>
        /// Starts at DateTime.Now, which is local time, when an instance is built. No other setter
        /// refreshes it, so it changes only when assigned directly, through SqlSetLastUpdateTime,
        /// or through Copy.
        /// </summary>
        private System.DateTime _lastUpdateTime;

        /// <summary>
        /// Delegate list behind the PropertyChanged event. It is null while nobody is subscribed
        /// and is only replaced as a whole by the compare-exchange loops in the event accessors.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Assigned once in the static constructor. Being static readonly, it can't be reassigned
        /// later, and it is shared by all instances.
        /// </summary>
        public static readonly string TableName;
        /// <summary>
        /// readonly fixes only the reference. Any code holding the list can still add or remove
        /// entries, and the change is seen by everyone, since the list is shared across all
        /// instances.
        /// </summary>
        public static readonly List<string> Primarykey;

        /// <summary>
        /// Getter returns _uuid as stored. The setter writes the field first and then notifies, so
        /// a handler that reads UUID inside the event already sees the new value. The setter has no
        /// equality check, so assigning the current value again still raises PropertyChanged.
        /// </summary>
        public virtual long UUID
        {
            // NoInlining tells the JIT to keep this accessor as a real call instead of folding it
            // into the caller. It does not change what the accessor returns or stores.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._uuid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._uuid = value;
                // The property name sent with the event comes from this lookup call. Each setter
                // in the class passes its own integer argument, so moving or duplicating a setter
                // must keep the argument paired with its property. Otherwise listeners keyed on a
                // name would react to the wrong column.
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20266));
            }
        }

        /// <summary>
        /// Same store-then-notify shape as UUID. Being virtual, it can be overridden, and Copy
        /// reads and writes through the overridden versions.
        /// </summary>
        public virtual long ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._id = value;
                // An exception thrown by a PropertyChanged handler surfaces here, after _id has
                // already been overwritten. The assignment is not rolled back.
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18064));
            }
        }

        /// <summary>
        /// PlanUUID and PlanID are separate properties with separate notifications. Setting one
        /// never changes or announces the other.
        /// </summary>
        public virtual long PlanUUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._planUUID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._planUUID = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21122));
            }
        }

        public virtual long PlanID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._planID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._planID = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18396));
            }
        }

        /// <summary>
        /// GroupUUID and GroupID follow the plan pair: two independent longs, two separate events.
        /// </summary>
        public virtual long GroupUUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._groupUUID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._groupUUID = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21142));
            }
        }

        public virtual long GroupID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._groupID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._groupID = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18412));
            }
        }

        /// <summary>
        /// Any int is accepted, including negatives, because no range is checked before the field
        /// is written.
        /// </summary>
        public virtual int ConflictsStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._conflictsStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._conflictsStatus = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21164));
            }
        }

        /// <summary>
        /// RepeatStatus is independent of Repeat and RepeatBak further down. Changing it raises
        /// only its own notification.
        /// </summary>
        public virtual int RepeatStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._repeatStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._repeatStatus = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21198));
            }
        }

        /// <summary>
        /// Any EOnlineStatus value is accepted, including a number cast to the enum that matches no
        /// named member. It is stored and later returned by SqlGetOnlineStatus as a short.
        /// </summary>
        public virtual EOnlineStatus OnlineStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._onlineStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._onlineStatus = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20662));
            }
        }

        /// <summary>
        /// A null assigned here is stored as null. By contrast, SqlSetLocalStatus(null) stores
        /// string.Empty, because Convert.ToString maps null to an empty string.
        /// </summary>
        public virtual string LocalStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._localStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._localStatus = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20636));
            }
        }

        /// <summary>
        /// Tag and TagBak hold separate values. Setting Tag leaves TagBak untouched, so any
        /// comparison between the two is up to the caller.
        /// </summary>
        public virtual ETagType Tag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._tag;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._tag = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20374));
            }
        }

        public virtual ETagType TagBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._tagBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._tagBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20716));
            }
        }

        /// <summary>
        /// Title stores whatever string it is given, null included. SqlGetTitle then hands that
        /// same reference back, so a null set here reaches the SQL side as null, not as empty.
        /// </summary>
        public virtual string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._title;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._title = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21226));
            }
        }

        /// <summary>
        /// TitleBak is set only by explicit assignment, by Copy or by SqlSetTitleBak. Writing Title
        /// never updates it.
        /// </summary>
        public virtual string TitleBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._titleBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._titleBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21240));
            }
        }

        /// <summary>
        /// No length limit or trimming is applied, so text reaches _descText exactly as passed.
        /// </summary>
        public virtual string DescText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._descText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._descText = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23588));
            }
        }

        public virtual string DescTextBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._descTextBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._descTextBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23608));
            }
        }

        /// <summary>
        /// ShowUrl and TargetUrl are plain strings. No URL parsing or format check happens here, so
        /// "abc" is stored just as a full address would be.
        /// </summary>
        public virtual string ShowUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._showUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._showUrl = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21368));
            }
        }

        public virtual string ShowUrlBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._showUrlBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._showUrlBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21386));
            }
        }

        public virtual string TargetUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._targetUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._targetUrl = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21410));
            }
        }

        public virtual string TargetUrlBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._targetUrlBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._targetUrlBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21432));
            }
        }

        /// <summary>
        /// The ProTitle1 to ProPicImg1 block and the ProTitle2 to ProPicImg2 block are two sets of
        /// five text fields with identical shape. Each field has a Bak twin and its own
        /// notification name.
        /// </summary>
        public virtual string ProTitle1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proTitle1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proTitle1 = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25124));
            }
        }

        public virtual string ProTitle1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proTitle1Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proTitle1Bak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25146));
            }
        }

        public virtual string ProDesc1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proDesc1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proDesc1 = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25174));
            }
        }

        public virtual string ProDesc1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proDesc1Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proDesc1Bak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25194));
            }
        }

        /// <summary>
        /// The price is held as text, not a number, so "12.50", "12,50" and "" are all stored
        /// unchanged. Any numeric handling is left to callers.
        /// </summary>
        public virtual string ProPrice1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proPrice1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proPrice1 = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25220));
            }
        }

        public virtual string ProPrice1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proPrice1Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proPrice1Bak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25242));
            }
        }

        public virtual string ProUrl1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proUrl1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proUrl1 = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25270));
            }
        }

        public virtual string ProUrl1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proUrl1Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proUrl1Bak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25288));
            }
        }

        /// <summary>
        /// ProPicImg1 holds only a string. This class never loads or checks whatever it refers to.
        /// </summary>
        public virtual string ProPicImg1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proPicImg1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proPicImg1 = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25312));
            }
        }

        public virtual string ProPicImg1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proPicImg1Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proPicImg1Bak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25336));
            }
        }

        /// <summary>
        /// Second product set, mirroring the first. Values in set 1 and set 2 are unrelated, and
        /// Copy transfers them in the order set 1, then set 2.
        /// </summary>
        public virtual string ProTitle2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proTitle2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proTitle2 = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25366));
            }
        }

        public virtual string ProTitle2Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proTitle2Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proTitle2Bak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25388));
            }
        }

        public virtual string ProDesc2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proDesc2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proDesc2 = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25416));
            }
        }

        public virtual string ProDesc2Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proDesc2Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proDesc2Bak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25436));
            }
        }

        public virtual string ProPrice2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proPrice2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proPrice2 = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25462));
            }
        }

        public virtual string ProPrice2Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proPrice2Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proPrice2Bak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25484));
            }
        }

        public virtual string ProUrl2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proUrl2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proUrl2 = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25512));
            }
        }

        public virtual string ProUrl2Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proUrl2Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proUrl2Bak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25530));
            }
        }

        public virtual string ProPicImg2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proPicImg2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proPicImg2 = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25554));
            }
        }

        public virtual string ProPicImg2Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._proPicImg2Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._proPicImg2Bak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25578));
            }
        }

        /// <summary>
        /// Pause stores any EPause value. On the SQL side it travels as a short through SqlGetPause
        /// and SqlSetPause.
        /// </summary>
        public virtual EPause Pause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._pause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._pause = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21728));
            }
        }

        public virtual EPause PauseBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._pauseBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._pauseBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21742));
            }
        }

        /// <summary>
        /// Repeat is a 64-bit count or code with no bounds check. SqlSetRepeat fills it through
        /// Convert.ToInt64, so a stored 12.5 would arrive as 12.
        /// </summary>
        public virtual long Repeat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._repeat;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._repeat = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21762));
            }
        }

        public virtual long RepeatBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._repeatBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._repeatBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21778));
            }
        }

        /// <summary>
        /// Reason has no Bak twin, so Copy moves it once and raises one notification for it.
        /// </summary>
        public virtual string Reason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._reason;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._reason = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21800));
            }
        }

        /// <summary>
        /// The three lib relation values are each kept as a single string. This class does not
        /// split or parse them, so whatever format they use is kept unchanged.
        /// </summary>
        public virtual string PhoneLibRelationsBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._phoneLibRelationsBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._phoneLibRelationsBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21816));
            }
        }

        public virtual string PhoneLibRelations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._phoneLibRelations;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._phoneLibRelations = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21860));
            }
        }

        public virtual string AppLibRelationsBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._appLibRelationsBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._appLibRelationsBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21898));
            }
        }

        public virtual string AppLibRelations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._appLibRelations;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._appLibRelations = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21938));
            }
        }

        public virtual string ImageLibRelationsBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._imageLibRelationsBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._imageLibRelationsBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21972));
            }
        }

        public virtual string ImageLibRelations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._imageLibRelations;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._imageLibRelations = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(22016));
            }
        }

        /// <summary>
        /// Setting LastUpdateTime notifies like any other property. Nothing in the class sets it
        /// automatically when another property changes.
        /// </summary>
        public virtual System.DateTime LastUpdateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._lastUpdateTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._lastUpdateTime = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18010));
            }
        }

        /// <summary>
        /// Custom add/remove accessors for the INotifyPropertyChanged event. Both swap
        /// _propertyChanged with a retry loop, so two threads subscribing at once cannot lose each
        /// other's handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Snapshot of the current list. It is only a starting guess, and the loop below
                // retries if another thread replaced the list in between.
                PropertyChangedEventHandler propertyChangedEventHandler = this._propertyChanged;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do
                {
                    propertyChangedEventHandler2 = propertyChangedEventHandler;
                    // Combine(null, h) returns h itself, and adding a handler that is already
                    // present appends it again, so that handler then runs twice for each
                    // notification.
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
                    // CompareExchange stores value2 only if the field still equals the snapshot,
                    // and it returns what the field held. If that differs from the snapshot,
                    // another thread got there first, and the loop rebuilds from the fresh value.
                    propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._propertyChanged, value2, propertyChangedEventHandler2);
                }
                while (propertyChangedEventHandler != propertyChangedEventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                PropertyChangedEventHandler propertyChangedEventHandler = this._propertyChanged;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do
                {
                    propertyChangedEventHandler2 = propertyChangedEventHandler;
                    // Delegate.Remove drops the last occurrence of the handler. If the handler is
                    // not subscribed, the list is returned unchanged, and removing the only
                    // handler leaves null, which NotifyPropertyChanged treats as no subscribers.
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
                    propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._propertyChanged, value2, propertyChangedEventHandler2);
                }
                while (propertyChangedEventHandler != propertyChangedEventHandler2);
            }
        }

        /// <summary>
        /// Public, so callers can raise a change under any name, not only the ones the setters use.
        /// The event's sender is this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the field is null, and the method returns without allocating any
            // event arguments.
            if (this._propertyChanged != null)
            {
                // Handlers run synchronously on the caller's thread, in subscription order. An
                // exception from one stops the rest and propagates back into the setter that
                // called this method.
                this._propertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Copies all 52 values from aSource by calling its getters and this object's setters, so
        /// overrides on either side take part. Strings are shared by reference, which is harmless
        /// because strings can't be changed in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Copy(JW_SeniorCard aSource)
        {
            // A null source is ignored silently: nothing is copied, no event fires, and no
            // exception is thrown.
            if (aSource != null)
            {
                // Listeners see 52 notifications, one per line in this order. A handler that runs
                // partway through sees some columns already copied and later ones still holding
                // old values.
                this.UUID = aSource.UUID;
                this.ID = aSource.ID;
                this.PlanUUID = aSource.PlanUUID;
                this.PlanID = aSource.PlanID;
                this.GroupUUID = aSource.GroupUUID;
                this.GroupID = aSource.GroupID;
                this.ConflictsStatus = aSource.ConflictsStatus;
                this.RepeatStatus = aSource.RepeatStatus;
                this.OnlineStatus = aSource.OnlineStatus;
                // LocalStatus is copied as the reference aSource holds, so a null there arrives
                // here as null, unlike the SqlSet path.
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
                // The product fields are copied live value first, then its Bak twin, for set 1 and
                // then set 2, matching the declaration order of the fields.
                this.ProTitle1 = aSource.ProTitle1;
                this.ProTitle1Bak = aSource.ProTitle1Bak;
                this.ProDesc1 = aSource.ProDesc1;
                this.ProDesc1Bak = aSource.ProDesc1Bak;
                this.ProPrice1 = aSource.ProPrice1;
                this.ProPrice1Bak = aSource.ProPrice1Bak;
                this.ProUrl1 = aSource.ProUrl1;
                this.ProUrl1Bak = aSource.ProUrl1Bak;
                this.ProPicImg1 = aSource.ProPicImg1;
                this.ProPicImg1Bak = aSource.ProPicImg1Bak;
                this.ProTitle2 = aSource.ProTitle2;
                this.ProTitle2Bak = aSource.ProTitle2Bak;
                this.ProDesc2 = aSource.ProDesc2;
                this.ProDesc2Bak = aSource.ProDesc2Bak;
                this.ProPrice2 = aSource.ProPrice2;
                this.ProPrice2Bak = aSource.ProPrice2Bak;
                this.ProUrl2 = aSource.ProUrl2;
                this.ProUrl2Bak = aSource.ProUrl2Bak;
                this.ProPicImg2 = aSource.ProPicImg2;
                this.ProPicImg2Bak = aSource.ProPicImg2Bak;
                this.Pause = aSource.Pause;
                this.PauseBak = aSource.PauseBak;
                this.Repeat = aSource.Repeat;
                this.RepeatBak = aSource.RepeatBak;
                this.Reason = aSource.Reason;
                // Here the Bak values are copied before their live values, following the field
                // order above.
                this.PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;
                this.PhoneLibRelations = aSource.PhoneLibRelations;
                this.AppLibRelationsBak = aSource.AppLibRelationsBak;
                this.AppLibRelations = aSource.AppLibRelations;
                this.ImageLibRelationsBak = aSource.ImageLibRelationsBak;
                this.ImageLibRelations = aSource.ImageLibRelations;
                // LastUpdateTime is copied from the source rather than refreshed, so after Copy
                // this object reports the source's time. Its notification is the last one raised.
                this.LastUpdateTime = aSource.LastUpdateTime;
            }
        }

        /// <summary>
        /// The SqlSet methods write the backing field directly, so no PropertyChanged is raised and
        /// overriding a property does not affect them. Each converts a loosely typed object to the
        /// field's type first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUUID(object value)
        {
            // Convert.ToInt64 accepts many source types. null gives 0, the string "42" parses to
            // 42 using the current culture, and a double 12.5 rounds to even, giving 12, while
            // 13.5 gives 14. DBNull.Value throws InvalidCastException.
            this._uuid = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetID(object value)
        {
            this._id = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanUUID(object value)
        {
            this._planUUID = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanID(object value)
        {
            this._planID = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupUUID(object value)
        {
            // Same conversion rules as SqlSetUUID apply to the group UUID, so null becomes 0 here
            // as well.
            this._groupUUID = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupID(object value)
        {
            this._groupID = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetConflictsStatus(object value)
        {
            // Convert.ToInt32 narrows. A long 3000000000 throws OverflowException, while a long 5
            // becomes 5. null gives 0.
            this._conflictsStatus = Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatStatus(object value)
        {
            this._repeatStatus = Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetOnlineStatus(object value)
        {
            // This is an unboxing cast, not a conversion. It succeeds only when value is a boxed
            // short or a type that unboxes as short. A boxed int 1 throws InvalidCastException,
            // and null throws NullReferenceException.
            this._onlineStatus = (EOnlineStatus)((short)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLocalStatus(object value)
        {
            // Convert.ToString turns both null and DBNull.Value into string.Empty, so this path
            // never stores null, unlike the LocalStatus setter.
            this._localStatus = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTag(object value)
        {
            // Same unboxing rule as SqlSetOnlineStatus: value must be a boxed short, and the short
            // is then reinterpreted as ETagType without checking for a defined member.
            this._tag = (ETagType)((short)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTagBak(object value)
        {
            this._tagBak = (ETagType)((short)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle(object value)
        {
            // Text columns use Convert.ToString. A non-string value such as the int 7 is stored as
            // "7", formatted with the current culture.
            this._title = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitleBak(object value)
        {
            this._titleBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDescText(object value)
        {
            this._descText = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDescTextBak(object value)
        {
            this._descTextBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrl(object value)
        {
            this._showUrl = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrlBak(object value)
        {
            this._showUrlBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrl(object value)
        {
            this._targetUrl = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrlBak(object value)
        {
            this._targetUrlBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProTitle1(object value)
        {
            this._proTitle1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProTitle1Bak(object value)
        {
            this._proTitle1Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProDesc1(object value)
        {
            this._proDesc1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProDesc1Bak(object value)
        {
            this._proDesc1Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProPrice1(object value)
        {
            this._proPrice1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProPrice1Bak(object value)
        {
            this._proPrice1Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProUrl1(object value)
        {
            this._proUrl1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProUrl1Bak(object value)
        {
            this._proUrl1Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProPicImg1(object value)
        {
            this._proPicImg1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProPicImg1Bak(object value)
        {
            this._proPicImg1Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProTitle2(object value)
        {
            this._proTitle2 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProTitle2Bak(object value)
        {
            this._proTitle2Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProDesc2(object value)
        {
            this._proDesc2 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProDesc2Bak(object value)
        {
            this._proDesc2Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProPrice2(object value)
        {
            this._proPrice2 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProPrice2Bak(object value)
        {
            this._proPrice2Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProUrl2(object value)
        {
            this._proUrl2 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProUrl2Bak(object value)
        {
            this._proUrl2Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProPicImg2(object value)
        {
            this._proPicImg2 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProPicImg2Bak(object value)
        {
            this._proPicImg2Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPause(object value)
        {
            // Pause and PauseBak also require a boxed short. Passing the enum through Convert is
            // not an option here, because the cast is direct.
            this._pause = (EPause)((short)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPauseBak(object value)
        {
            this._pauseBak = (EPause)((short)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeat(object value)
        {
            // Repeat uses the same Convert.ToInt64 rules as the id fields, so "100" becomes 100
            // and null becomes 0.
            this._repeat = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatBak(object value)
        {
            this._repeatBak = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetReason(object value)
        {
            // Reason follows the text rule: null or DBNull is stored as string.Empty.
            this._reason = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelationsBak(object value)
        {
            this._phoneLibRelationsBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelations(object value)
        {
            this._phoneLibRelations = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelationsBak(object value)
        {
            this._appLibRelationsBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelations(object value)
        {
            this._appLibRelations = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelationsBak(object value)
        {
            this._imageLibRelationsBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelations(object value)
        {
            this._imageLibRelations = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLastUpdateTime(object value)
        {
            // Convert.ToDateTime returns DateTime.MinValue for null and parses a string using the
            // current culture. DBNull.Value and non-date types such as an int throw
            // InvalidCastException.
            this._lastUpdateTime = Convert.ToDateTime(value);
        }

        /// <summary>
        /// The SqlGet methods return the backing field without raising events, and overriding a
        /// property does not affect them. Only the enum columns are reshaped, to short.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetUUID()
        {
            return this._uuid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetID()
        {
            return this._id;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanUUID()
        {
            return this._planUUID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanID()
        {
            return this._planID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupUUID()
        {
            return this._groupUUID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupID()
        {
            return this._groupID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetConflictsStatus()
        {
            // Returns the stored int as is, with no narrowing or widening.
            return this._conflictsStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetRepeatStatus()
        {
            return this._repeatStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetOnlineStatus()
        {
            // The enum is cast to short. The value round-trips through SqlSetOnlineStatus only
            // while it fits the short range.
            return (short)this._onlineStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetLocalStatus()
        {
            // Can return null if the property setter stored null. Values loaded through
            // SqlSetLocalStatus come back as string.Empty instead.
            return this._localStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTag()
        {
            // Tag and TagBak are returned as shorts, the same type their SqlSet methods unbox, so
            // a value read here can be passed back unchanged.
            return (short)this._tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTagBak()
        {
            return (short)this._tagBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle()
        {
            // Returns the reference held in _title, which may be null if the Title setter was
            // given null.
            return this._title;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitleBak()
        {
            return this._titleBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDescText()
        {
            return this._descText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDescTextBak()
        {
            return this._descTextBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetShowUrl()
        {
            return this._showUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetShowUrlBak()
        {
            return this._showUrlBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTargetUrl()
        {
            return this._targetUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTargetUrlBak()
        {
            return this._targetUrlBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProTitle1()
        {
            return this._proTitle1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProTitle1Bak()
        {
            return this._proTitle1Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProDesc1()
        {
            return this._proDesc1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProDesc1Bak()
        {
            return this._proDesc1Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProPrice1()
        {
            return this._proPrice1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProPrice1Bak()
        {
            return this._proPrice1Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProUrl1()
        {
            return this._proUrl1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProUrl1Bak()
        {
            return this._proUrl1Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProPicImg1()
        {
            return this._proPicImg1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProPicImg1Bak()
        {
            return this._proPicImg1Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProTitle2()
        {
            return this._proTitle2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProTitle2Bak()
        {
            return this._proTitle2Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProDesc2()
        {
            return this._proDesc2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProDesc2Bak()
        {
            return this._proDesc2Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProPrice2()
        {
            return this._proPrice2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProPrice2Bak()
        {
            return this._proPrice2Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProUrl2()
        {
            return this._proUrl2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProUrl2Bak()
        {
            return this._proUrl2Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProPicImg2()
        {
            return this._proPicImg2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProPicImg2Bak()
        {
            return this._proPicImg2Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPause()
        {
            // Pause and PauseBak leave as shorts, mirroring SqlSetPause and SqlSetPauseBak.
            return (short)this._pause;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPauseBak()
        {
            return (short)this._pauseBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeat()
        {
            // Returned as the full 64-bit value, so no overflow is possible on the way out.
            return this._repeat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeatBak()
        {
            return this._repeatBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetReason()
        {
            return this._reason;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPhoneLibRelationsBak()
        {
            return this._phoneLibRelationsBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPhoneLibRelations()
        {
            return this._phoneLibRelations;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppLibRelationsBak()
        {
            return this._appLibRelationsBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppLibRelations()
        {
            return this._appLibRelations;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetImageLibRelationsBak()
        {
            return this._imageLibRelationsBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetImageLibRelations()
        {
            return this._imageLibRelations;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.DateTime SqlGetLastUpdateTime()
        {
            // Returned unchanged, with its DateTimeKind intact. A default instance therefore
            // reports the local time at which it was built.
            return this._lastUpdateTime;
        }

        /// <summary>
        /// Sets a default for each string field and for OnlineStatus, writing the fields directly.
        /// No notification fires, and none could reach anyone, since nobody can subscribe before
        /// construction ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JW_SeniorCard() {
            // First statement, so it runs before any instance field below is assigned.
            b5EllC4mcpAhmcM8oB.s4L21fkRGXKGyt8LKM.vyT34HqzfNyr6();
            // Numeric fields stay at 0 and the other enum fields at their zero value, so None is
            // the only enum default chosen on purpose.
            this._onlineStatus = EOnlineStatus.None;
            // Every string field starts as string.Empty, so a fresh card returns "" from its text
            // getters rather than null.
            this._localStatus = string.Empty;
            this._title = string.Empty;
            this._titleBak = string.Empty;
            this._descText = string.Empty;
            this._descTextBak = string.Empty;
            this._showUrl = string.Empty;
            this._showUrlBak = string.Empty;
            this._targetUrl = string.Empty;
            this._targetUrlBak = string.Empty;
            this._proTitle1 = string.Empty;
            this._proTitle1Bak = string.Empty;
            this._proDesc1 = string.Empty;
            this._proDesc1Bak = string.Empty;
            this._proPrice1 = string.Empty;
            this._proPrice1Bak = string.Empty;
            this._proUrl1 = string.Empty;
            this._proUrl1Bak = string.Empty;
            this._proPicImg1 = string.Empty;
            this._proPicImg1Bak = string.Empty;
            this._proTitle2 = string.Empty;
            this._proTitle2Bak = string.Empty;
            this._proDesc2 = string.Empty;
            this._proDesc2Bak = string.Empty;
            this._proPrice2 = string.Empty;
            this._proPrice2Bak = string.Empty;
            this._proUrl2 = string.Empty;
            this._proUrl2Bak = string.Empty;
            this._proPicImg2 = string.Empty;
            this._proPicImg2Bak = string.Empty;
            this._reason = string.Empty;
            this._phoneLibRelationsBak = string.Empty;
            this._phoneLibRelations = string.Empty;
            this._appLibRelationsBak = string.Empty;
            this._appLibRelations = string.Empty;
            this._imageLibRelationsBak = string.Empty;
            this._imageLibRelations = string.Empty;
            // DateTime.Now is local time with Kind Local. Two cards built a moment apart therefore
            // differ in LastUpdateTime even when all other values match.
            this._lastUpdateTime = DateTime.Now;
        }

        /// <summary>
        /// Runs once, before the first use of JW_SeniorCard. Its results are shared by all
        /// instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static JW_SeniorCard()
        {
            // The same call opens the instance constructor, so it runs here once, and again each
            // time a card is built.
            b5EllC4mcpAhmcM8oB.s4L21fkRGXKGyt8LKM.vyT34HqzfNyr6();
            
            // The table name comes from the lookup call with its own argument, one that no
            // property setter uses.
            JW_SeniorCard.TableName = tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25608);
            // Built from the same lookup call and argument, 20266, that the UUID setter passes
            // when notifying. The key list therefore has exactly one entry, holding that same
            // text.
            JW_SeniorCard.Primarykey = new List<string>
			{
                tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20266)
			};
        }
            /// <summary>
        /// 列名: the card table's column names, as the readers and commands name them.
        /// </summary>
        public static class _ConstsSeniorCard
        {
            /// <summary>
            /// Each value equals its constant's name and the matching property name, spelled
            /// identically. The 52 entries are sorted alphabetically, not in field order, and match
            /// the 52 properties one for one.
            /// </summary>
            public const string AppLibRelations = "AppLibRelations";
            public const string AppLibRelationsBak = "AppLibRelationsBak";
            public const string ConflictsStatus = "ConflictsStatus";
            public const string DescText = "DescText";
            public const string DescTextBak = "DescTextBak";
            public const string GroupID = "GroupID";
            public const string GroupUUID = "GroupUUID";
            /// <summary>
            /// ID and UUID are separate constants, as they are separate fields. Using one in place
            /// of the other would address the wrong column.
            /// </summary>
            public const string ID = "ID";
            public const string ImageLibRelations = "ImageLibRelations";
            public const string ImageLibRelationsBak = "ImageLibRelationsBak";
            public const string LastUpdateTime = "LastUpdateTime";
            public const string LocalStatus = "LocalStatus";
            public const string OnlineStatus = "OnlineStatus";
            public const string Pause = "Pause";
            public const string PauseBak = "PauseBak";
            public const string PhoneLibRelations = "PhoneLibRelations";
            public const string PhoneLibRelationsBak = "PhoneLibRelationsBak";
            public const string PlanID = "PlanID";
            public const string PlanUUID = "PlanUUID";
            public const string ProDesc1 = "ProDesc1";
            public const string ProDesc1Bak = "ProDesc1Bak";
            public const string ProDesc2 = "ProDesc2";
            public const string ProDesc2Bak = "ProDesc2Bak";
            public const string ProPicImg1 = "ProPicImg1";
            public const string ProPicImg1Bak = "ProPicImg1Bak";
            public const string ProPicImg2 = "ProPicImg2";
            public const string ProPicImg2Bak = "ProPicImg2Bak";
            public const string ProPrice1 = "ProPrice1";
            public const string ProPrice1Bak = "ProPrice1Bak";
            public const string ProPrice2 = "ProPrice2";
            public const string ProPrice2Bak = "ProPrice2Bak";
            public const string ProTitle1 = "ProTitle1";
            public const string ProTitle1Bak = "ProTitle1Bak";
            public const string ProTitle2 = "ProTitle2";
            public const string ProTitle2Bak = "ProTitle2Bak";
            public const string ProUrl1 = "ProUrl1";
            public const string ProUrl1Bak = "ProUrl1Bak";
            public const string ProUrl2 = "ProUrl2";
            public const string ProUrl2Bak = "ProUrl2Bak";
            public const string Reason = "Reason";
            public const string Repeat = "Repeat";
            public const string RepeatBak = "RepeatBak";
            public const string RepeatStatus = "RepeatStatus";
            public const string ShowUrl = "ShowUrl";
            public const string ShowUrlBak = "ShowUrlBak";
            public const string Tag = "Tag";
            public const string TagBak = "TagBak";
            public const string TargetUrl = "TargetUrl";
            public const string TargetUrlBak = "TargetUrlBak";
            public const string Title = "Title";
            public const string TitleBak = "TitleBak";
            /// <summary>
            /// UUID comes last only because of the alphabetical order, not because of its role in
            /// the key list.
            /// </summary>
            public const string UUID = "UUID";
        }
    }
}
