/*
 * Holds one table row as a bindable object: every public property stores into a private field and
 * then raises PropertyChanged with a name obtained from a lookup call. A second path, the SqlSet
 * and SqlGet methods, reads and writes the same fields directly with type conversion and raises no
 * events, so a row can be filled or read without waking listeners. Many values come in pairs with
 * a Bak partner held in an independent field, and nothing here moves values between a pair. Copy
 * transfers all 44 properties from another instance through the notifying setters, and the
 * constructor gives every string field an empty value.
 */
namespace Editor.Domain.EditorDB
{
    public partial class JW_SeniorTagAbstract : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Every backing field below is written by two routes, its public setter, which notifies,
        /// and its SqlSet method, which does not, so a change made through the SqlSet route is
        /// invisible to PropertyChanged subscribers until something raises the event for that name.
        /// </summary>
        private long _uuid;
        private long _id;
        private long _planUuid;
        private long _planId;
        private long _groupUuid;
        private long _groupId;
        /// <summary>
        /// ConflictsStatus and RepeatStatus are plain ints rather than enums, so any integer is
        /// accepted and the class places no range on them.
        /// </summary>
        private int _conflictsStatus;
        private int _repeatStatus;
        /// <summary>
        /// Enum fields are exchanged with SqlSet and SqlGet as short, so only values that fit in a
        /// short survive a round trip through those methods.
        /// </summary>
        private Editor.Domain.CommEnum.EOnlineStatus _onlineStatus;
        private string _localStatus;
        private Editor.Domain.CommEnum.ETagType _tag;
        /// <summary>
        /// Each field with a Bak suffix is a separate field with its own property, notification and
        /// SqlSet/SqlGet pair; assigning the main value never touches the Bak value and the reverse
        /// holds too.
        /// </summary>
        private Editor.Domain.CommEnum.ETagType _tagBak;
        private string _title;
        private string _titleBak;
        private string _descText;
        private string _descTextBak;
        private string _showUrl;
        private string _showUrlBak;
        private string _targetUrl;
        private string _targetUrlBak;
        private string _tag1H1;
        private string _tag1H1Bak;
        private string _text1;
        private string _text1Bak;
        private string _targetUrl1;
        private string _targetUrl1Bak;
        private string _tag2H1;
        private string _tag2H1Bak;
        private string _text2;
        private string _text2Bak;
        private string _targetUrl2;
        private string _targetUrl2Bak;
        private Editor.Domain.CommEnum.EPause _pause;
        private Editor.Domain.CommEnum.EPause _pauseBak;
        /// <summary>
        /// Repeat and RepeatBak are long, unlike the int RepeatStatus, and are converted with
        /// Convert.ToInt64 when set from a raw value.
        /// </summary>
        private long _repeat;
        private long _repeatBak;
        private string _reason;
        private string _phoneLibRelationsBak;
        private string _phoneLibRelations;
        private string _appLibRelationsBak;
        private string _appLibRelations;
        private string _imageLibRelationsBak;
        private string _imageLibRelations;
        /// <summary>
        /// The only non-string, non-numeric field; the constructor seeds it with the local clock,
        /// and nothing else in the class changes it except its setter, Copy and
        /// SqlSetLastUpdateTime.
        /// </summary>
        private System.DateTime _lastUpdateTime;
        /// <summary>
        /// Computed once per type when the class is first used, from the same lookup call that
        /// supplies the notification names, and shared by all instances.
        /// </summary>
        public static readonly string TableName = tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34048);
        /// <summary>
        /// readonly only pins the list reference; its entries stay changeable and are shared by all
        /// instances. Its single entry comes from the same call and argument that UUID's setter
        /// passes to NotifyPropertyChanged.
        /// </summary>
        public static readonly System.Collections.Generic.List<string> Primarykey = new System.Collections.Generic.List<string>
        {
            tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20266)
        };
        /// <summary>
        /// Like every property here it is virtual, so a subclass can replace both the storage and
        /// the notification for this value.
        /// </summary>
        public virtual long UUID
        {
            
            
            get
            {
                return this._uuid;
            }
            
            set
            {
                this._uuid = value;
                // The event is raised after the field is stored, so a handler reading UUID already
                // sees the new value; it fires even when the new value equals the old one.
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20266));
            }
        }
        
        public virtual long ID
        {
            
            
            get
            {
                return this._id;
            }
            
            set
            {
                this._id = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18064));
            }
        }
        
        public virtual long PlanUUID
        {
            
            
            get
            {
                return this._planUuid;
            }
            
            set
            {
                this._planUuid = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21122));
            }
        }
        
        public virtual long PlanID
        {
            
            
            get
            {
                return this._planId;
            }
            
            set
            {
                this._planId = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18396));
            }
        }
        
        public virtual long GroupUUID
        {
            
            
            get
            {
                return this._groupUuid;
            }
            
            set
            {
                this._groupUuid = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21142));
            }
        }
        
        public virtual long GroupID
        {
            
            
            get
            {
                return this._groupId;
            }
            
            set
            {
                this._groupId = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18412));
            }
        }
        
        /// <summary>
        /// Holds whatever integer is assigned; neither the setter nor SqlSetConflictsStatus checks
        /// it against any set of allowed values.
        /// </summary>
        public virtual int ConflictsStatus
        {
            
            
            get
            {
                return this._conflictsStatus;
            }
            
            set
            {
                this._conflictsStatus = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21164));
            }
        }
        
        public virtual int RepeatStatus
        {
            
            
            get
            {
                return this._repeatStatus;
            }
            
            set
            {
                this._repeatStatus = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21198));
            }
        }
        
        /// <summary>
        /// An enum setter accepts any underlying value, including ones with no named member, since
        /// C# enums are not range checked.
        /// </summary>
        public virtual Editor.Domain.CommEnum.EOnlineStatus OnlineStatus
        {
            
            
            get
            {
                return this._onlineStatus;
            }
            
            set
            {
                this._onlineStatus = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20662));
            }
        }
        
        /// <summary>
        /// One of the string values with no Bak partner, together with Reason; the setter accepts
        /// null even though the constructor starts it as an empty string.
        /// </summary>
        public virtual string LocalStatus
        {
            
            
            get
            {
                return this._localStatus;
            }
            
            set
            {
                this._localStatus = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20636));
            }
        }
        
        /// <summary>
        /// Tag and TagBak are left at the enum's zero value by the constructor, unlike
        /// OnlineStatus, which is set explicitly to None.
        /// </summary>
        public virtual Editor.Domain.CommEnum.ETagType Tag
        {
            
            
            get
            {
                return this._tag;
            }
            
            set
            {
                this._tag = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20374));
            }
        }
        
        /// <summary>
        /// Written only by its own setter, Copy and SqlSetTagBak; changing Tag leaves this value as
        /// it was.
        /// </summary>
        public virtual Editor.Domain.CommEnum.ETagType TagBak
        {
            
            
            get
            {
                return this._tagBak;
            }
            
            set
            {
                this._tagBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20716));
            }
        }
        
        /// <summary>
        /// The public setter stores null as given, whereas SqlSetTitle passes through
        /// Convert.ToString, which turns null into an empty string, so the two routes differ on
        /// null input.
        /// </summary>
        public virtual string Title
        {
            
            
            get
            {
                return this._title;
            }
            
            set
            {
                this._title = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21226));
            }
        }
        
        public virtual string TitleBak
        {
            
            
            get
            {
                return this._titleBak;
            }
            
            set
            {
                this._titleBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21240));
            }
        }
        
        public virtual string DescText
        {
            
            
            get
            {
                return this._descText;
            }
            
            set
            {
                this._descText = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23588));
            }
        }
        
        public virtual string DescTextBak
        {
            
            
            get
            {
                return this._descTextBak;
            }
            
            set
            {
                this._descTextBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23608));
            }
        }
        
        public virtual string ShowUrl
        {
            
            
            get
            {
                return this._showUrl;
            }
            
            set
            {
                this._showUrl = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21368));
            }
        }
        
        public virtual string ShowUrlBak
        {
            
            
            get
            {
                return this._showUrlBak;
            }
            
            set
            {
                this._showUrlBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21386));
            }
        }
        
        public virtual string TargetUrl
        {
            
            
            get
            {
                return this._targetUrl;
            }
            
            set
            {
                this._targetUrl = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21410));
            }
        }
        
        public virtual string TargetUrlBak
        {
            
            
            get
            {
                return this._targetUrlBak;
            }
            
            set
            {
                this._targetUrlBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21432));
            }
        }
        
        /// <summary>
        /// Tag1H1, Text1 and TargetUrl1 form the first of two parallel groups, mirrored by Tag2H1,
        /// Text2 and TargetUrl2; each member has its own Bak partner and its own notification name.
        /// </summary>
        public virtual string Tag1H1
        {
            
            
            get
            {
                return this._tag1H1;
            }
            
            set
            {
                this._tag1H1 = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(33972));
            }
        }
        
        public virtual string Tag1H1Bak
        {
            
            
            get
            {
                return this._tag1H1Bak;
            }
            
            set
            {
                this._tag1H1Bak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(33988));
            }
        }
        
        public virtual string Text1
        {
            
            
            get
            {
                return this._text1;
            }
            
            set
            {
                this._text1 = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(26624));
            }
        }
        
        public virtual string Text1Bak
        {
            
            
            get
            {
                return this._text1Bak;
            }
            
            set
            {
                this._text1Bak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(26638));
            }
        }
        
        public virtual string TargetUrl1
        {
            
            
            get
            {
                return this._targetUrl1;
            }
            
            set
            {
                this._targetUrl1 = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(26286));
            }
        }
        
        public virtual string TargetUrl1Bak
        {
            
            
            get
            {
                return this._targetUrl1Bak;
            }
            
            set
            {
                this._targetUrl1Bak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(26310));
            }
        }
        
        /// <summary>
        /// Second group of the parallel set; it shares no field with the first group, so editing
        /// one group never changes the other.
        /// </summary>
        public virtual string Tag2H1
        {
            
            
            get
            {
                return this._tag2H1;
            }
            
            set
            {
                this._tag2H1 = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34010));
            }
        }
        
        public virtual string Tag2H1Bak
        {
            
            
            get
            {
                return this._tag2H1Bak;
            }
            
            set
            {
                this._tag2H1Bak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(34026));
            }
        }
        
        public virtual string Text2
        {
            
            
            get
            {
                return this._text2;
            }
            
            set
            {
                this._text2 = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(26700));
            }
        }
        
        public virtual string Text2Bak
        {
            
            
            get
            {
                return this._text2Bak;
            }
            
            set
            {
                this._text2Bak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(26714));
            }
        }
        
        public virtual string TargetUrl2
        {
            
            
            get
            {
                return this._targetUrl2;
            }
            
            set
            {
                this._targetUrl2 = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(26444));
            }
        }
        
        public virtual string TargetUrl2Bak
        {
            
            
            get
            {
                return this._targetUrl2Bak;
            }
            
            set
            {
                this._targetUrl2Bak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(26468));
            }
        }

        /// <summary>
        /// Pause and PauseBak use the same enum type and are stored as short through the SqlSet and
        /// SqlGet methods.
        /// </summary>
        public virtual Editor.Domain.CommEnum.EPause Pause
        {
            
            
            get
            {
                return this._pause;
            }
            
            set
            {
                this._pause = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21728));
            }
        }
        
        public virtual Editor.Domain.CommEnum.EPause PauseBak
        {
            
            
            get
            {
                return this._pauseBak;
            }
            
            set
            {
                this._pauseBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21742));
            }
        }
        
        /// <summary>
        /// Any long is accepted, including zero and negative values; nothing here ties Repeat to
        /// RepeatStatus.
        /// </summary>
        public virtual long Repeat
        {
            
            
            get
            {
                return this._repeat;
            }
            
            set
            {
                this._repeat = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21762));
            }
        }
        
        public virtual long RepeatBak
        {
            
            
            get
            {
                return this._repeatBak;
            }
            
            set
            {
                this._repeatBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21778));
            }
        }
        
        /// <summary>
        /// Not paired with a Bak field, so Copy carries the one value only and there is no second
        /// value to compare against.
        /// </summary>
        public virtual string Reason
        {
            
            
            get
            {
                return this._reason;
            }
            
            set
            {
                this._reason = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21800));
            }
        }
        
        /// <summary>
        /// Declared before its main partner, and Copy assigns in this same order, so listeners see
        /// PhoneLibRelationsBak change before PhoneLibRelations; the App and Image pairs follow the
        /// same order.
        /// </summary>
        public virtual string PhoneLibRelationsBak
        {
            
            
            get
            {
                return this._phoneLibRelationsBak;
            }
            
            set
            {
                this._phoneLibRelationsBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21816));
            }
        }
        
        public virtual string PhoneLibRelations
        {
            
            
            get
            {
                return this._phoneLibRelations;
            }
            
            set
            {
                this._phoneLibRelations = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21860));
            }
        }
        
        public virtual string AppLibRelationsBak
        {
            
            
            get
            {
                return this._appLibRelationsBak;
            }
            
            set
            {
                this._appLibRelationsBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21898));
            }
        }
        
        public virtual string AppLibRelations
        {
            
            
            get
            {
                return this._appLibRelations;
            }
            
            set
            {
                this._appLibRelations = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21938));
            }
        }
        
        public virtual string ImageLibRelationsBak
        {
            
            
            get
            {
                return this._imageLibRelationsBak;
            }
            
            set
            {
                this._imageLibRelationsBak = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21972));
            }
        }
        
        public virtual string ImageLibRelations
        {
            
            
            get
            {
                return this._imageLibRelations;
            }
            
            set
            {
                this._imageLibRelations = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(22016));
            }
        }
        
        /// <summary>
        /// The setter stores exactly what is given; no other setter in the class updates this
        /// timestamp when a value changes.
        /// </summary>
        public virtual System.DateTime LastUpdateTime
        {
            
            
            get
            {
                return this._lastUpdateTime;
            }
            
            set
            {
                this._lastUpdateTime = value;
                this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18010));
            }
        }

        /// <summary>
        /// Subscribers are held per instance; Copy does not carry them across, so each object keeps
        /// its own listeners.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        
        /// <summary>
        /// Public, so outside code can raise the event for any name, including names that match
        /// none of the properties.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            // Without subscribers the event field is null, and the check skips the call so a bare
            // object can be changed without throwing.
            if (PropertyChanged != null)
            {
                // The sender is always this instance, and the args carry only the name; handlers
                // must read the property to learn the new value.
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Copies through the public setters, so the target raises PropertyChanged once per
        /// property, 44 events in all, even for values that were already equal; the source is only
        /// read.
        /// </summary>
        public virtual void Copy(Editor.Domain.EditorDB.JW_SeniorTagAbstract aSource)
        {
            // A null source leaves the target unchanged and raises no event.
            if (aSource != null)
            {
                // Identity values UUID and ID are overwritten too, so after Copy the target
                // carries the source's keys as well as its content.
                this.UUID = aSource.UUID;
                this.ID = aSource.ID;
                this.PlanUUID = aSource.PlanUUID;
                this.PlanID = aSource.PlanID;
                this.GroupUUID = aSource.GroupUUID;
                this.GroupID = aSource.GroupID;
                this.ConflictsStatus = aSource.ConflictsStatus;
                this.RepeatStatus = aSource.RepeatStatus;
                // Enum values are copied as they are, without the short conversion used by the
                // SqlSet methods, so unnamed underlying values also carry over.
                this.OnlineStatus = aSource.OnlineStatus;
                this.LocalStatus = aSource.LocalStatus;
                this.Tag = aSource.Tag;
                this.TagBak = aSource.TagBak;
                // Strings are assigned by reference; since .NET strings are immutable, later edits
                // to either object do not affect the other.
                this.Title = aSource.Title;
                this.TitleBak = aSource.TitleBak;
                this.DescText = aSource.DescText;
                this.DescTextBak = aSource.DescTextBak;
                this.ShowUrl = aSource.ShowUrl;
                this.ShowUrlBak = aSource.ShowUrlBak;
                this.TargetUrl = aSource.TargetUrl;
                this.TargetUrlBak = aSource.TargetUrlBak;
                this.Tag1H1 = aSource.Tag1H1;
                this.Tag1H1Bak = aSource.Tag1H1Bak;
                this.Text1 = aSource.Text1;
                this.Text1Bak = aSource.Text1Bak;
                this.TargetUrl1 = aSource.TargetUrl1;
                this.TargetUrl1Bak = aSource.TargetUrl1Bak;
                this.Tag2H1 = aSource.Tag2H1;
                this.Tag2H1Bak = aSource.Tag2H1Bak;
                this.Text2 = aSource.Text2;
                this.Text2Bak = aSource.Text2Bak;
                this.TargetUrl2 = aSource.TargetUrl2;
                this.TargetUrl2Bak = aSource.TargetUrl2Bak;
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
                // The timestamp is taken from the source rather than refreshed, so a copied object
                // reports the source's last update time.
                this.LastUpdateTime = aSource.LastUpdateTime;
            }
        }
        
        /// <summary>
        /// Convert.ToInt64 accepts any IConvertible: a boxed int 5 gives 5, the string "42" gives
        /// 42, null gives 0, and DBNull.Value throws InvalidCastException. Fractional input rounds
        /// to even, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public virtual void SqlSetUUID(object value)
        {
            this._uuid = System.Convert.ToInt64(value);
        }
        
        public virtual void SqlSetID(object value)
        {
            this._id = System.Convert.ToInt64(value);
        }
        
        public virtual void SqlSetPlanUUID(object value)
        {
            this._planUuid = System.Convert.ToInt64(value);
        }
        
        public virtual void SqlSetPlanID(object value)
        {
            this._planId = System.Convert.ToInt64(value);
        }
        
        public virtual void SqlSetGroupUUID(object value)
        {
            this._groupUuid = System.Convert.ToInt64(value);
        }
        
        public virtual void SqlSetGroupID(object value)
        {
            this._groupId = System.Convert.ToInt64(value);
        }
        
        /// <summary>
        /// Convert.ToInt32 throws OverflowException for values outside the int range, for example a
        /// long of 3000000000, and the field then keeps its previous value.
        /// </summary>
        public virtual void SqlSetConflictsStatus(object value)
        {
            this._conflictsStatus = System.Convert.ToInt32(value);
        }
        
        public virtual void SqlSetRepeatStatus(object value)
        {
            this._repeatStatus = System.Convert.ToInt32(value);
        }
        
        /// <summary>
        /// This is an unboxing cast, not a conversion: the object must be a boxed short exactly. A
        /// boxed short 2 becomes enum value 2, while a boxed int 2, a long or null throws, so the
        /// caller must supply short values.
        /// </summary>
        public virtual void SqlSetOnlineStatus(object value)
        {
            this._onlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(short)value;
        }
        
        /// <summary>
        /// Convert.ToString returns an empty string for null and for DBNull.Value, so string fields
        /// filled this way never end up null.
        /// </summary>
        public virtual void SqlSetLocalStatus(object value)
        {
            this._localStatus = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetTag(object value)
        {
            // Same exact-type rule as SqlSetOnlineStatus: the boxed value must be a short, or the
            // unboxing throws InvalidCastException.
            this._tag = (Editor.Domain.CommEnum.ETagType)(short)value;
        }
        
        public virtual void SqlSetTagBak(object value)
        {
            this._tagBak = (Editor.Domain.CommEnum.ETagType)(short)value;
        }
        
        public virtual void SqlSetTitle(object value)
        {
            this._title = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetTitleBak(object value)
        {
            this._titleBak = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetDescText(object value)
        {
            this._descText = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetDescTextBak(object value)
        {
            this._descTextBak = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetShowUrl(object value)
        {
            this._showUrl = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetShowUrlBak(object value)
        {
            this._showUrlBak = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetTargetUrl(object value)
        {
            this._targetUrl = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetTargetUrlBak(object value)
        {
            this._targetUrlBak = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetTag1H1(object value)
        {
            this._tag1H1 = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetTag1H1Bak(object value)
        {
            this._tag1H1Bak = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetText1(object value)
        {
            this._text1 = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetText1Bak(object value)
        {
            this._text1Bak = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetTargetUrl1(object value)
        {
            this._targetUrl1 = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetTargetUrl1Bak(object value)
        {
            this._targetUrl1Bak = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetTag2H1(object value)
        {
            this._tag2H1 = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetTag2H1Bak(object value)
        {
            this._tag2H1Bak = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetText2(object value)
        {
            this._text2 = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetText2Bak(object value)
        {
            this._text2Bak = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetTargetUrl2(object value)
        {
            this._targetUrl2 = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetTargetUrl2Bak(object value)
        {
            this._targetUrl2Bak = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetPause(object value)
        {
            // Pause and PauseBak follow the short unboxing rule too, matching the short returned
            // by SqlGetPause and SqlGetPauseBak.
            this._pause = (Editor.Domain.CommEnum.EPause)(short)value;
        }
        
        public virtual void SqlSetPauseBak(object value)
        {
            this._pauseBak = (Editor.Domain.CommEnum.EPause)(short)value;
        }
        
        /// <summary>
        /// Same Convert.ToInt64 rules as SqlSetUUID, so a null raw value sets Repeat to zero
        /// instead of failing.
        /// </summary>
        public virtual void SqlSetRepeat(object value)
        {
            this._repeat = System.Convert.ToInt64(value);
        }
        
        public virtual void SqlSetRepeatBak(object value)
        {
            this._repeatBak = System.Convert.ToInt64(value);
        }
        
        public virtual void SqlSetReason(object value)
        {
            this._reason = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetPhoneLibRelationsBak(object value)
        {
            this._phoneLibRelationsBak = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetPhoneLibRelations(object value)
        {
            this._phoneLibRelations = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetAppLibRelationsBak(object value)
        {
            this._appLibRelationsBak = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetAppLibRelations(object value)
        {
            this._appLibRelations = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetImageLibRelationsBak(object value)
        {
            this._imageLibRelationsBak = System.Convert.ToString(value);
        }
        
        public virtual void SqlSetImageLibRelations(object value)
        {
            this._imageLibRelations = System.Convert.ToString(value);
        }
        
        /// <summary>
        /// Convert.ToDateTime parses strings with the current culture and returns DateTime.MinValue
        /// for null; DBNull.Value throws InvalidCastException.
        /// </summary>
        public virtual void SqlSetLastUpdateTime(object value)
        {
            this._lastUpdateTime = System.Convert.ToDateTime(value);
        }

        /// <summary>
        /// The SqlGet methods return the raw fields without raising events, so reading a row for
        /// storage never notifies listeners.
        /// </summary>
        public virtual long SqlGetUUID()
        {
            return this._uuid;
        }
        
        public virtual long SqlGetID()
        {
            return this._id;
        }
        
        public virtual long SqlGetPlanUUID()
        {
            return this._planUuid;
        }
        
        public virtual long SqlGetPlanID()
        {
            return this._planId;
        }
        
        public virtual long SqlGetGroupUUID()
        {
            return this._groupUuid;
        }
        
        public virtual long SqlGetGroupID()
        {
            return this._groupId;
        }
        
        public virtual int SqlGetConflictsStatus()
        {
            return this._conflictsStatus;
        }
        
        public virtual int SqlGetRepeatStatus()
        {
            return this._repeatStatus;
        }
        
        /// <summary>
        /// Casts the enum back to short, the exact type SqlSetOnlineStatus expects, so the value
        /// from this getter can be handed straight back to the setter.
        /// </summary>
        public virtual short SqlGetOnlineStatus()
        {
            return (short)this._onlineStatus;
        }
        
        /// <summary>
        /// Unlike SqlSetLocalStatus, this returns the field as is, so a null stored through the
        /// public setter comes back as null here.
        /// </summary>
        public virtual string SqlGetLocalStatus()
        {
            return this._localStatus;
        }
        
        public virtual short SqlGetTag()
        {
            // The Tag, TagBak, Pause and PauseBak getters all narrow to short the same way; an
            // underlying value above the short range would be truncated by the unchecked cast.
            return (short)this._tag;
        }
        
        public virtual short SqlGetTagBak()
        {
            return (short)this._tagBak;
        }
        
        public virtual string SqlGetTitle()
        {
            return this._title;
        }
        
        public virtual string SqlGetTitleBak()
        {
            return this._titleBak;
        }
        
        public virtual string SqlGetDescText()
        {
            return this._descText;
        }
        
        public virtual string SqlGetDescTextBak()
        {
            return this._descTextBak;
        }
        
        public virtual string SqlGetShowUrl()
        {
            return this._showUrl;
        }
        
        public virtual string SqlGetShowUrlBak()
        {
            return this._showUrlBak;
        }
        
        public virtual string SqlGetTargetUrl()
        {
            return this._targetUrl;
        }
        
        public virtual string SqlGetTargetUrlBak()
        {
            return this._targetUrlBak;
        }
        
        public virtual string SqlGetTag1H1()
        {
            return this._tag1H1;
        }
        
        public virtual string SqlGetTag1H1Bak()
        {
            return this._tag1H1Bak;
        }
        
        public virtual string SqlGetText1()
        {
            return this._text1;
        }
        
        public virtual string SqlGetText1Bak()
        {
            return this._text1Bak;
        }
        
        public virtual string SqlGetTargetUrl1()
        {
            return this._targetUrl1;
        }
        
        public virtual string SqlGetTargetUrl1Bak()
        {
            return this._targetUrl1Bak;
        }
        
        public virtual string SqlGetTag2H1()
        {
            return this._tag2H1;
        }
        
        public virtual string SqlGetTag2H1Bak()
        {
            return this._tag2H1Bak;
        }
        
        public virtual string SqlGetText2()
        {
            return this._text2;
        }
        
        public virtual string SqlGetText2Bak()
        {
            return this._text2Bak;
        }
        
        public virtual string SqlGetTargetUrl2()
        {
            return this._targetUrl2;
        }
        
        public virtual string SqlGetTargetUrl2Bak()
        {
            return this._targetUrl2Bak;
        }
        
        public virtual short SqlGetPause()
        {
            return (short)this._pause;
        }
        
        public virtual short SqlGetPauseBak()
        {
            return (short)this._pauseBak;
        }
        
        /// <summary>
        /// Returns the long as stored; there is no conversion in this direction, so zero and
        /// negative values come back unchanged.
        /// </summary>
        public virtual long SqlGetRepeat()
        {
            return this._repeat;
        }
        
        public virtual long SqlGetRepeatBak()
        {
            return this._repeatBak;
        }
        
        public virtual string SqlGetReason()
        {
            return this._reason;
        }
        
        public virtual string SqlGetPhoneLibRelationsBak()
        {
            return this._phoneLibRelationsBak;
        }
        
        public virtual string SqlGetPhoneLibRelations()
        {
            return this._phoneLibRelations;
        }
        
        public virtual string SqlGetAppLibRelationsBak()
        {
            return this._appLibRelationsBak;
        }
        
        public virtual string SqlGetAppLibRelations()
        {
            return this._appLibRelations;
        }
        
        public virtual string SqlGetImageLibRelationsBak()
        {
            return this._imageLibRelationsBak;
        }
        
        public virtual string SqlGetImageLibRelations()
        {
            return this._imageLibRelations;
        }
        
        /// <summary>
        /// Returns the stored value with its Kind intact; no conversion between local and UTC time
        /// happens here.
        /// </summary>
        public virtual System.DateTime SqlGetLastUpdateTime()
        {
            return this._lastUpdateTime;
        }

        /// <summary>
        /// Writes the fields directly rather than through the setters, so construction raises no
        /// events; numeric fields and the Tag and Pause enums keep their zero defaults.
        /// </summary>
        public JW_SeniorTagAbstract()
        {
            // OnlineStatus is the only enum given an explicit starting value; Tag, TagBak, Pause
            // and PauseBak start at the enum's zero value.
            this._onlineStatus = Editor.Domain.CommEnum.EOnlineStatus.None;
            // Every string field starts empty rather than null, so getters and SqlGet methods on a
            // fresh object return empty strings until something assigns null through a public
            // setter.
            this._localStatus = string.Empty;
            this._title = string.Empty;
            this._titleBak = string.Empty;
            this._descText = string.Empty;
            this._descTextBak = string.Empty;
            this._showUrl = string.Empty;
            this._showUrlBak = string.Empty;
            this._targetUrl = string.Empty;
            this._targetUrlBak = string.Empty;
            this._tag1H1 = string.Empty;
            this._tag1H1Bak = string.Empty;
            this._text1 = string.Empty;
            this._text1Bak = string.Empty;
            this._targetUrl1 = string.Empty;
            this._targetUrl1Bak = string.Empty;
            this._tag2H1 = string.Empty;
            this._tag2H1Bak = string.Empty;
            this._text2 = string.Empty;
            this._text2Bak = string.Empty;
            this._targetUrl2 = string.Empty;
            this._targetUrl2Bak = string.Empty;
            this._reason = string.Empty;
            this._phoneLibRelationsBak = string.Empty;
            this._phoneLibRelations = string.Empty;
            this._appLibRelationsBak = string.Empty;
            this._appLibRelations = string.Empty;
            this._imageLibRelationsBak = string.Empty;
            this._imageLibRelations = string.Empty;
            // DateTime.Now is local time with Kind Local, taken at construction; a row loaded
            // later through SqlSetLastUpdateTime replaces it with the stored value.
            this._lastUpdateTime = System.DateTime.Now;
        }
    }
}
