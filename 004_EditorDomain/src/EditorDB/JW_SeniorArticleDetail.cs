/*
 * Holds one row of the JW_SeniorArticleDetail table as an object that reports changes, with 42
 * properties: keys, plan and group references, statuses, and title, URL, text and two article
 * blocks that mostly come in X/XBak pairs. Every public property setter stores its value and then
 * raises PropertyChanged through NotifyPropertyChanged. The SqlSet methods write the same backing
 * fields straight from loosely typed values and raise nothing. The SqlGet methods hand the fields
 * back, with enum fields narrowed to short. Copy moves all 42 values from another instance through
 * the notifying setters, and the constructor starts strings empty and LastUpdateTime at the
 * current local time.
 */
namespace Editor.Domain.EditorDB
{
    public class JW_SeniorArticleDetail : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Static name of the table this row type maps to. Readonly fixes the reference, and
        /// strings are immutable, so this value stays the same for the life of the process.
        /// </summary>
        public static readonly string TableName = "JW_SeniorArticleDetail";
        /// <summary>
        /// Key column names for the table, holding the single entry "UUID", which matches the UUID
        /// property. Readonly stops the field from being pointed at another list, but the List
        /// itself can still be added to or cleared by any code that reaches it. Every instance of
        /// the class shares this one list.
        /// </summary>
        public static readonly System.Collections.Generic.List<string> Primarykey = new System.Collections.Generic.List<string>() { "UUID" };

        #region Add INotifyPropertyChanged

        /// <summary>
        /// Raised only through NotifyPropertyChanged. Every public property setter fires it, and so
        /// Copy does too. The SqlSet methods and the constructor write fields directly and never
        /// raise it.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name and this instance as sender. The method is
        /// public, so outside code can also announce a change for any name, even one that matches
        /// no property. The NoInlining attribute here, as on every member of the class, keeps the
        /// JIT from inlining the method, so each call stays a real call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // With no subscriber the event is null and nothing is raised, so setting a property on
            // an unbound object only stores the value.
            if (this.PropertyChanged != null)
            {
                // The arguments carry only the property name, not the value; a handler reads the
                // new value back through the property, which by then already holds it.
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        #endregion Add INotifyPropertyChanged

        #region Model

        /// <summary>
        /// Backing field for UUID, the one name listed in Primarykey. Like every backing field
        /// here, it is written either by the property setter, which notifies, or by the matching
        /// SqlSet method, which does not.
        /// </summary>
        private long _UUID;
        /// <summary>
        /// UUID
        /// </summary>
        public virtual long UUID
        {
            // The getter returns the field as it is; no getter in the class converts, checks or
            // computes anything.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _UUID; }
            // The setter assigns first and notifies second, so a handler that reads UUID inside
            // PropertyChanged already sees the new value. There is no equality check: setting UUID
            // to 5 when it already holds 5 still raises the event, and the same holds for every
            // other setter in the class.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _UUID = value; NotifyPropertyChanged("UUID"); }
        }
        /// <summary>
        /// ID is a long kept apart from UUID. Nothing in this class ties the two together or checks
        /// either for zero, negatives or duplicates, and a new instance starts both at 0.
        /// </summary>
        private long _ID;
        /// <summary>
        /// ID
        /// </summary>
        public virtual long ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _ID; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _ID = value; NotifyPropertyChanged("ID"); }
        }
        /// <summary>
        /// PlanUUID and PlanID repeat the UUID/ID pairing for the plan reference: two separate
        /// longs, both 0 on a new instance, with no link between them enforced here.
        /// </summary>
        private long _PlanUUID;
        /// <summary>
        /// PlanUUID
        /// </summary>
        public virtual long PlanUUID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _PlanUUID; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _PlanUUID = value; NotifyPropertyChanged("PlanUUID"); }
        }
        private long _PlanID;
        /// <summary>
        /// PlanID
        /// </summary>
        public virtual long PlanID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _PlanID; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _PlanID = value; NotifyPropertyChanged("PlanID"); }
        }
        /// <summary>
        /// GroupUUID and GroupID follow the same pattern for the group reference and start at 0 as
        /// well.
        /// </summary>
        private long _GroupUUID;
        /// <summary>
        /// GroupUUID
        /// </summary>
        public virtual long GroupUUID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _GroupUUID; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _GroupUUID = value; NotifyPropertyChanged("GroupUUID"); }
        }
        private long _GroupID;
        /// <summary>
        /// GroupID
        /// </summary>
        public virtual long GroupID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _GroupID; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _GroupID = value; NotifyPropertyChanged("GroupID"); }
        }
        /// <summary>
        /// ConflictsStatus is a plain int rather than an enum, so any int is accepted.
        /// SqlSetConflictsStatus fills it with Convert.ToInt32 and SqlGetConflictsStatus returns it
        /// as an int.
        /// </summary>
        private int _ConflictsStatus;
        /// <summary>
        /// ConflictsStatus
        /// </summary>
        public virtual int ConflictsStatus
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _ConflictsStatus; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _ConflictsStatus = value; NotifyPropertyChanged("ConflictsStatus"); }
        }
        /// <summary>
        /// RepeatStatus is an int like ConflictsStatus, while the Repeat and RepeatBak properties
        /// further down are long; this class keeps the three values independent and relates none of
        /// them.
        /// </summary>
        private int _RepeatStatus;
        /// <summary>
        /// RepeatStatus
        /// </summary>
        public virtual int RepeatStatus
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _RepeatStatus; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _RepeatStatus = value; NotifyPropertyChanged("RepeatStatus"); }
        }
        /// <summary>
        /// OnlineStatus is an enum that crosses to and from rows as a short, in SqlSetOnlineStatus
        /// and SqlGetOnlineStatus. It is the only enum field the constructor sets explicitly, to
        /// EOnlineStatus.None; the other enum fields keep their zero value.
        /// </summary>
        private Editor.Domain.CommEnum.EOnlineStatus _OnlineStatus;
        /// <summary>
        /// OnlineStatus
        /// </summary>
        public virtual Editor.Domain.CommEnum.EOnlineStatus OnlineStatus
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _OnlineStatus; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _OnlineStatus = value; NotifyPropertyChanged("OnlineStatus"); }
        }
        /// <summary>
        /// LocalStatus is a string, unlike OnlineStatus, and starts empty. A null read from a row
        /// becomes an empty string through Convert.ToString, but the property setter stores null as
        /// given, so a reader can't assume it is non-null.
        /// </summary>
        private string _LocalStatus;
        /// <summary>
        /// LocalStatus
        /// </summary>
        public virtual string LocalStatus
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _LocalStatus; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _LocalStatus = value; NotifyPropertyChanged("LocalStatus"); }
        }
        /// <summary>
        /// Tag has a partner, TagBak, of the same enum type, and most content fields below come in
        /// the same X/XBak pairs. Each half is its own property with its own event. Nothing in the
        /// class writes one half from the other; Copy moves both halves from a source object, and
        /// the SqlSet methods load each one from its own value.
        /// </summary>
        private Editor.Domain.CommEnum.ETagType _Tag;
        /// <summary>
        /// Tag
        /// </summary>
        public virtual Editor.Domain.CommEnum.ETagType Tag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Tag; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Tag = value; NotifyPropertyChanged("Tag"); }
        }
        /// <summary>
        /// TagBak, like Tag, starts at the enum's zero value, since the constructor leaves both
        /// alone.
        /// </summary>
        private Editor.Domain.CommEnum.ETagType _TagBak;
        /// <summary>
        /// TagBak
        /// </summary>
        public virtual Editor.Domain.CommEnum.ETagType TagBak
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _TagBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _TagBak = value; NotifyPropertyChanged("TagBak"); }
        }
        /// <summary>
        /// Title and TitleBak start as empty strings. Like every string property, they accept null
        /// through the setter and keep it.
        /// </summary>
        private string _Title;
        /// <summary>
        /// Title
        /// </summary>
        public virtual string Title
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Title; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Title = value; NotifyPropertyChanged("Title"); }
        }
        private string _TitleBak;
        /// <summary>
        /// TitleBak
        /// </summary>
        public virtual string TitleBak
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _TitleBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _TitleBak = value; NotifyPropertyChanged("TitleBak"); }
        }
        /// <summary>
        /// ShowUrl, TargetUrl and their Bak partners are plain strings; no check is made here that
        /// they parse as URLs, and an empty string is a valid value.
        /// </summary>
        private string _ShowUrl;
        /// <summary>
        /// ShowUrl
        /// </summary>
        public virtual string ShowUrl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _ShowUrl; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _ShowUrl = value; NotifyPropertyChanged("ShowUrl"); }
        }
        private string _ShowUrlBak;
        /// <summary>
        /// ShowUrlBak
        /// </summary>
        public virtual string ShowUrlBak
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _ShowUrlBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _ShowUrlBak = value; NotifyPropertyChanged("ShowUrlBak"); }
        }
        private string _TargetUrl;
        /// <summary>
        /// TargetUrl
        /// </summary>
        public virtual string TargetUrl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _TargetUrl; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _TargetUrl = value; NotifyPropertyChanged("TargetUrl"); }
        }
        private string _TargetUrlBak;
        /// <summary>
        /// TargetUrlBak
        /// </summary>
        public virtual string TargetUrlBak
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _TargetUrlBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _TargetUrlBak = value; NotifyPropertyChanged("TargetUrlBak"); }
        }
        /// <summary>
        /// DescText and DescTextBak hold free text, with no length limit or trimming applied by
        /// this class.
        /// </summary>
        private string _DescText;
        /// <summary>
        /// DescText
        /// </summary>
        public virtual string DescText
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _DescText; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _DescText = value; NotifyPropertyChanged("DescText"); }
        }
        private string _DescTextBak;
        /// <summary>
        /// DescTextBak
        /// </summary>
        public virtual string DescTextBak
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _DescTextBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _DescTextBak = value; NotifyPropertyChanged("DescTextBak"); }
        }
        /// <summary>
        /// The Article1 block has eight string properties: Title, Text, Url and Pic, each with a
        /// Bak partner. The Article2 block below mirrors it field for field, and Copy, the SqlSet
        /// and SqlGet methods and the constructor handle both blocks in the same order.
        /// </summary>
        private string _Article1Title;
        /// <summary>
        /// Article1Title
        /// </summary>
        public virtual string Article1Title
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Article1Title; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Article1Title = value; NotifyPropertyChanged("Article1Title"); }
        }
        private string _Article1TitleBak;
        /// <summary>
        /// Article1TitleBak
        /// </summary>
        public virtual string Article1TitleBak
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Article1TitleBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Article1TitleBak = value; NotifyPropertyChanged("Article1TitleBak"); }
        }
        private string _Article1Text;
        /// <summary>
        /// Article1Text
        /// </summary>
        public virtual string Article1Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Article1Text; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Article1Text = value; NotifyPropertyChanged("Article1Text"); }
        }
        private string _Article1TextBak;
        /// <summary>
        /// Article1TextBak
        /// </summary>
        public virtual string Article1TextBak
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Article1TextBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Article1TextBak = value; NotifyPropertyChanged("Article1TextBak"); }
        }
        private string _Article1Url;
        /// <summary>
        /// Article1Url
        /// </summary>
        public virtual string Article1Url
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Article1Url; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Article1Url = value; NotifyPropertyChanged("Article1Url"); }
        }
        private string _Article1UrlBak;
        /// <summary>
        /// Article1UrlBak
        /// </summary>
        public virtual string Article1UrlBak
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Article1UrlBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Article1UrlBak = value; NotifyPropertyChanged("Article1UrlBak"); }
        }
        private string _Article1Pic;
        /// <summary>
        /// Article1Pic
        /// </summary>
        public virtual string Article1Pic
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Article1Pic; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Article1Pic = value; NotifyPropertyChanged("Article1Pic"); }
        }
        private string _Article1PicBak;
        /// <summary>
        /// Article1PicBak
        /// </summary>
        public virtual string Article1PicBak
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Article1PicBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Article1PicBak = value; NotifyPropertyChanged("Article1PicBak"); }
        }
        /// <summary>
        /// Start of the second article block, laid out exactly like the first, with all eight
        /// strings starting empty.
        /// </summary>
        private string _Article2Title;
        /// <summary>
        /// Article2Title
        /// </summary>
        public virtual string Article2Title
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Article2Title; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Article2Title = value; NotifyPropertyChanged("Article2Title"); }
        }
        private string _Article2TitleBak;
        /// <summary>
        /// Article2TitleBak
        /// </summary>
        public virtual string Article2TitleBak
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Article2TitleBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Article2TitleBak = value; NotifyPropertyChanged("Article2TitleBak"); }
        }
        private string _Article2Text;
        /// <summary>
        /// Article2Text
        /// </summary>
        public virtual string Article2Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Article2Text; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Article2Text = value; NotifyPropertyChanged("Article2Text"); }
        }
        private string _Article2TextBak;
        /// <summary>
        /// Article2TextBak
        /// </summary>
        public virtual string Article2TextBak
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Article2TextBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Article2TextBak = value; NotifyPropertyChanged("Article2TextBak"); }
        }
        private string _Article2Url;
        /// <summary>
        /// Article2Url
        /// </summary>
        public virtual string Article2Url
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Article2Url; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Article2Url = value; NotifyPropertyChanged("Article2Url"); }
        }
        private string _Article2UrlBak;
        /// <summary>
        /// Article2UrlBak
        /// </summary>
        public virtual string Article2UrlBak
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Article2UrlBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Article2UrlBak = value; NotifyPropertyChanged("Article2UrlBak"); }
        }
        private string _Article2Pic;
        /// <summary>
        /// Article2Pic
        /// </summary>
        public virtual string Article2Pic
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Article2Pic; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Article2Pic = value; NotifyPropertyChanged("Article2Pic"); }
        }
        private string _Article2PicBak;
        /// <summary>
        /// Article2PicBak
        /// </summary>
        public virtual string Article2PicBak
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Article2PicBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Article2PicBak = value; NotifyPropertyChanged("Article2PicBak"); }
        }
        /// <summary>
        /// Pause and PauseBak use the EPause enum and move to and from rows as a short. The
        /// constructor leaves both at the enum's zero value.
        /// </summary>
        private Editor.Domain.CommEnum.EPause _Pause;
        /// <summary>
        /// Pause
        /// </summary>
        public virtual Editor.Domain.CommEnum.EPause Pause
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Pause; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Pause = value; NotifyPropertyChanged("Pause"); }
        }
        private Editor.Domain.CommEnum.EPause _PauseBak;
        /// <summary>
        /// PauseBak
        /// </summary>
        public virtual Editor.Domain.CommEnum.EPause PauseBak
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _PauseBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _PauseBak = value; NotifyPropertyChanged("PauseBak"); }
        }
        /// <summary>
        /// Repeat and RepeatBak are long and are loaded with Convert.ToInt64, unlike the int
        /// RepeatStatus.
        /// </summary>
        private long _Repeat;
        /// <summary>
        /// Repeat
        /// </summary>
        public virtual long Repeat
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Repeat; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Repeat = value; NotifyPropertyChanged("Repeat"); }
        }
        private long _RepeatBak;
        /// <summary>
        /// RepeatBak
        /// </summary>
        public virtual long RepeatBak
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _RepeatBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _RepeatBak = value; NotifyPropertyChanged("RepeatBak"); }
        }
        /// <summary>
        /// Reason is a string that starts empty and, like the others, accepts null through the
        /// setter.
        /// </summary>
        private string _Reason;
        /// <summary>
        /// Reason
        /// </summary>
        public virtual string Reason
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Reason; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Reason = value; NotifyPropertyChanged("Reason"); }
        }
        /// <summary>
        /// No setter here updates LastUpdateTime on its own. It changes only when assigned, loaded
        /// through SqlSetLastUpdateTime or copied, so editing Title, for instance, leaves it as it
        /// was. A new instance holds the local time of construction.
        /// </summary>
        private System.DateTime _LastUpdateTime;
        /// <summary>
        /// LastUpdateTime
        /// </summary>
        public virtual System.DateTime LastUpdateTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _LastUpdateTime; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _LastUpdateTime = value; NotifyPropertyChanged("LastUpdateTime"); }
        }
        #endregion Model

        #region Method

        /// <summary>
        /// Overwrites this object with every value from aSource, in declaration order, through the
        /// public setters, so PropertyChanged fires 42 times, even for values that already match.
        /// Listeners see the object part way through: while UUID is being announced, Title still
        /// holds the old value. The source values are read through its virtual getters, so a
        /// subclass override on the source is honoured. Strings are shared by reference, which is
        /// harmless since .NET strings are immutable. Passing this object as its own source leaves
        /// every value as it was but still raises all 42 events.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Copy(JW_SeniorArticleDetail aSource)
        {
            // A null source is ignored: no field changes and no event fires, so Copy(null) is a
            // silent no-op rather than an exception.
            if (null != aSource)
            {
                // The key is copied too, so afterwards this object carries the same UUID as the
                // source. A caller that wants a separate row has to assign UUID again after Copy.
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
                this.DescText = aSource.DescText;
                this.DescTextBak = aSource.DescTextBak;
                this.Article1Title = aSource.Article1Title;
                this.Article1TitleBak = aSource.Article1TitleBak;
                this.Article1Text = aSource.Article1Text;
                this.Article1TextBak = aSource.Article1TextBak;
                this.Article1Url = aSource.Article1Url;
                this.Article1UrlBak = aSource.Article1UrlBak;
                this.Article1Pic = aSource.Article1Pic;
                this.Article1PicBak = aSource.Article1PicBak;
                this.Article2Title = aSource.Article2Title;
                this.Article2TitleBak = aSource.Article2TitleBak;
                this.Article2Text = aSource.Article2Text;
                this.Article2TextBak = aSource.Article2TextBak;
                this.Article2Url = aSource.Article2Url;
                this.Article2UrlBak = aSource.Article2UrlBak;
                this.Article2Pic = aSource.Article2Pic;
                this.Article2PicBak = aSource.Article2PicBak;
                this.Pause = aSource.Pause;
                this.PauseBak = aSource.PauseBak;
                this.Repeat = aSource.Repeat;
                this.RepeatBak = aSource.RepeatBak;
                this.Reason = aSource.Reason;
                // LastUpdateTime is taken from the source as it is, not refreshed to the current
                // time.
                this.LastUpdateTime = aSource.LastUpdateTime;
            }
        }
        /// <summary>
        /// Loads UUID from a loosely typed value and writes the field directly, so no
        /// PropertyChanged is raised. Convert.ToInt64 accepts any numeric type, and also strings
        /// parsed with the current culture: "42" gives 42, while "abc" throws FormatException. Null
        /// gives 0, but DBNull.Value throws InvalidCastException. A double is rounded to the
        /// nearest integer with ties going to the even one, so 2.5 gives 2 and 3.5 gives 4. A value
        /// outside the long range throws OverflowException. The other long SqlSet methods work the
        /// same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetUUID(object value)
        {
            // Writing _UUID rather than UUID is what keeps a bulk load quiet; switching to the
            // property would raise one event per column.
            this._UUID = System.Convert.ToInt64(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetID(object value)
        {
            this._ID = System.Convert.ToInt64(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanUUID(object value)
        {
            this._PlanUUID = System.Convert.ToInt64(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanID(object value)
        {
            this._PlanID = System.Convert.ToInt64(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupUUID(object value)
        {
            this._GroupUUID = System.Convert.ToInt64(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupID(object value)
        {
            this._GroupID = System.Convert.ToInt64(value);
        }
        /// <summary>
        /// Uses Convert.ToInt32 because the field is an int. A long such as 3000000000 doesn't fit
        /// and throws OverflowException, while null gives 0; SqlSetRepeatStatus follows the same
        /// rule.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetConflictsStatus(object value)
        {
            this._ConflictsStatus = System.Convert.ToInt32(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatStatus(object value)
        {
            this._RepeatStatus = System.Convert.ToInt32(value);
        }
        /// <summary>
        /// Unboxes the value as a short and then casts it to the enum. The object must hold exactly
        /// a boxed short: a boxed int or byte with the same number throws InvalidCastException, and
        /// null throws NullReferenceException. Any short is accepted, including numbers that match
        /// no named member of EOnlineStatus, and no conversion step applies as it does in the
        /// Convert-based setters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetOnlineStatus(object value)
        {
            // Two casts are needed: the first unboxes to short, and the second turns that short
            // into the enum.
            this._OnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(short)value;
        }
        /// <summary>
        /// Convert.ToString maps both null and DBNull.Value to an empty string, so after a load
        /// this field is never null; any other value becomes its ToString text, with numbers
        /// formatted for the current culture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetLocalStatus(object value)
        {
            this._LocalStatus = System.Convert.ToString(value);
        }
        /// <summary>
        /// Same unboxing rule as SqlSetOnlineStatus: only a boxed short works. For example, a boxed
        /// short 3 becomes (ETagType)3, and SqlGetTag later returns 3 again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetTag(object value)
        {
            this._Tag = (Editor.Domain.CommEnum.ETagType)(short)value;
        }
        /// <summary>
        /// TagBak is loaded with the same short unboxing as Tag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetTagBak(object value)
        {
            this._TagBak = (Editor.Domain.CommEnum.ETagType)(short)value;
        }
        /// <summary>
        /// Like every string SqlSet method in the class, this one turns null or DBNull into an
        /// empty string and writes the field without notifying.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle(object value)
        {
            this._Title = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitleBak(object value)
        {
            this._TitleBak = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrl(object value)
        {
            this._ShowUrl = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrlBak(object value)
        {
            this._ShowUrlBak = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrl(object value)
        {
            this._TargetUrl = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrlBak(object value)
        {
            this._TargetUrlBak = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetDescText(object value)
        {
            this._DescText = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetDescTextBak(object value)
        {
            this._DescTextBak = System.Convert.ToString(value);
        }
        /// <summary>
        /// The Article1 and Article2 loaders below all follow the same Convert.ToString rule, one
        /// field each, with no cross-field checks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetArticle1Title(object value)
        {
            this._Article1Title = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetArticle1TitleBak(object value)
        {
            this._Article1TitleBak = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetArticle1Text(object value)
        {
            this._Article1Text = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetArticle1TextBak(object value)
        {
            this._Article1TextBak = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetArticle1Url(object value)
        {
            this._Article1Url = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetArticle1UrlBak(object value)
        {
            this._Article1UrlBak = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetArticle1Pic(object value)
        {
            this._Article1Pic = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetArticle1PicBak(object value)
        {
            this._Article1PicBak = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetArticle2Title(object value)
        {
            this._Article2Title = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetArticle2TitleBak(object value)
        {
            this._Article2TitleBak = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetArticle2Text(object value)
        {
            this._Article2Text = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetArticle2TextBak(object value)
        {
            this._Article2TextBak = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetArticle2Url(object value)
        {
            this._Article2Url = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetArticle2UrlBak(object value)
        {
            this._Article2UrlBak = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetArticle2Pic(object value)
        {
            this._Article2Pic = System.Convert.ToString(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetArticle2PicBak(object value)
        {
            this._Article2PicBak = System.Convert.ToString(value);
        }
        /// <summary>
        /// Pause and PauseBak use the boxed-short unboxing described for OnlineStatus, so the value
        /// must be exactly a short.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetPause(object value)
        {
            this._Pause = (Editor.Domain.CommEnum.EPause)(short)value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetPauseBak(object value)
        {
            this._PauseBak = (Editor.Domain.CommEnum.EPause)(short)value;
        }
        /// <summary>
        /// Repeat and RepeatBak use Convert.ToInt64, with the same null, string and rounding rules
        /// as SqlSetUUID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeat(object value)
        {
            this._Repeat = System.Convert.ToInt64(value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatBak(object value)
        {
            this._RepeatBak = System.Convert.ToInt64(value);
        }
        /// <summary>
        /// Reason follows the usual string rule: null or DBNull becomes empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetReason(object value)
        {
            this._Reason = System.Convert.ToString(value);
        }
        /// <summary>
        /// Convert.ToDateTime returns a boxed DateTime as it is and parses a string with the
        /// current culture, so the same text can read differently under another culture setting.
        /// Null gives DateTime.MinValue, while DBNull.Value or a number throws
        /// InvalidCastException. No event fires, and the stored time is not adjusted for time zone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SqlSetLastUpdateTime(object value)
        {
            this._LastUpdateTime = System.Convert.ToDateTime(value);
        }
        /// <summary>
        /// Returns the raw field for writing back to a row. It reads the field, not the virtual
        /// property, so a subclass override of UUID does not change what is returned; the other
        /// SqlGet methods work the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual long SqlGetUUID()
        {
            return this._UUID;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual long SqlGetID()
        {
            return this._ID;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanUUID()
        {
            return this._PlanUUID;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanID()
        {
            return this._PlanID;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupUUID()
        {
            return this._GroupUUID;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupID()
        {
            return this._GroupID;
        }
        /// <summary>
        /// ConflictsStatus goes out as an int, matching the Convert.ToInt32 used when it is loaded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int SqlGetConflictsStatus()
        {
            return this._ConflictsStatus;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int SqlGetRepeatStatus()
        {
            return this._RepeatStatus;
        }
        /// <summary>
        /// Narrows the enum to short, the same shape SqlSetOnlineStatus expects, so a loaded value
        /// round-trips: short 2 in gives short 2 out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual short SqlGetOnlineStatus()
        {
            return (short)this._OnlineStatus;
        }
        /// <summary>
        /// Returns the stored reference as it is, which can be null if the property setter was
        /// given null, even though a load through SqlSetLocalStatus never leaves null behind.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetLocalStatus()
        {
            return this._LocalStatus;
        }
        /// <summary>
        /// Tag and TagBak go out as short, which lets them round-trip through SqlSetTag and
        /// SqlSetTagBak.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual short SqlGetTag()
        {
            return (short)this._Tag;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual short SqlGetTagBak()
        {
            return (short)this._TagBak;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle()
        {
            return this._Title;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitleBak()
        {
            return this._TitleBak;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetShowUrl()
        {
            return this._ShowUrl;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetShowUrlBak()
        {
            return this._ShowUrlBak;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetTargetUrl()
        {
            return this._TargetUrl;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetTargetUrlBak()
        {
            return this._TargetUrlBak;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetDescText()
        {
            return this._DescText;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetDescTextBak()
        {
            return this._DescTextBak;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetArticle1Title()
        {
            return this._Article1Title;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetArticle1TitleBak()
        {
            return this._Article1TitleBak;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetArticle1Text()
        {
            return this._Article1Text;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetArticle1TextBak()
        {
            return this._Article1TextBak;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetArticle1Url()
        {
            return this._Article1Url;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetArticle1UrlBak()
        {
            return this._Article1UrlBak;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetArticle1Pic()
        {
            return this._Article1Pic;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetArticle1PicBak()
        {
            return this._Article1PicBak;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetArticle2Title()
        {
            return this._Article2Title;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetArticle2TitleBak()
        {
            return this._Article2TitleBak;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetArticle2Text()
        {
            return this._Article2Text;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetArticle2TextBak()
        {
            return this._Article2TextBak;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetArticle2Url()
        {
            return this._Article2Url;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetArticle2UrlBak()
        {
            return this._Article2UrlBak;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetArticle2Pic()
        {
            return this._Article2Pic;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetArticle2PicBak()
        {
            return this._Article2PicBak;
        }
        /// <summary>
        /// Pause and PauseBak are narrowed to short, matching their loaders.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual short SqlGetPause()
        {
            return (short)this._Pause;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual short SqlGetPauseBak()
        {
            return (short)this._PauseBak;
        }
        /// <summary>
        /// Repeat and RepeatBak go out as long.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeat()
        {
            return this._Repeat;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeatBak()
        {
            return this._RepeatBak;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string SqlGetReason()
        {
            return this._Reason;
        }
        /// <summary>
        /// Returns the stored DateTime as it is, with its Kind left unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual System.DateTime SqlGetLastUpdateTime()
        {
            return this._LastUpdateTime;
        }
        #endregion Method

        /// <summary>
        /// Starts every string field as empty rather than null, and sets OnlineStatus to None and
        /// LastUpdateTime to now. Numeric fields stay 0, and the Tag, TagBak, Pause and PauseBak
        /// enums stay at their zero value. Only fields are written, so no event is raised and no
        /// virtual member is called during construction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JW_SeniorArticleDetail()
        {
            // OnlineStatus is the only enum given an explicit starting member; the others rely on
            // the zero default.
            this._OnlineStatus = Editor.Domain.CommEnum.EOnlineStatus.None;
            // Empty strings here mean a new object reads "" from every string property and SqlGet
            // method until something else is assigned.
            this._LocalStatus = System.String.Empty;
            this._Title = System.String.Empty;
            this._TitleBak = System.String.Empty;
            this._ShowUrl = System.String.Empty;
            this._ShowUrlBak = System.String.Empty;
            this._TargetUrl = System.String.Empty;
            this._TargetUrlBak = System.String.Empty;
            this._DescText = System.String.Empty;
            this._DescTextBak = System.String.Empty;
            this._Article1Title = System.String.Empty;
            this._Article1TitleBak = System.String.Empty;
            this._Article1Text = System.String.Empty;
            this._Article1TextBak = System.String.Empty;
            this._Article1Url = System.String.Empty;
            this._Article1UrlBak = System.String.Empty;
            this._Article1Pic = System.String.Empty;
            this._Article1PicBak = System.String.Empty;
            this._Article2Title = System.String.Empty;
            this._Article2TitleBak = System.String.Empty;
            this._Article2Text = System.String.Empty;
            this._Article2TextBak = System.String.Empty;
            this._Article2Url = System.String.Empty;
            this._Article2UrlBak = System.String.Empty;
            this._Article2Pic = System.String.Empty;
            this._Article2PicBak = System.String.Empty;
            this._Reason = System.String.Empty;
            // DateTime.Now gives local time, taken when the object is created. Two instances built
            // moments apart therefore get slightly different values, and a later
            // SqlSetLastUpdateTime or Copy replaces this value.
            this._LastUpdateTime = System.DateTime.Now;
        }
    }
}
