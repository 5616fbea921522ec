/*
 * Holds one record of the JW_SeniorBanner table, keyed by UUID, with plan and group identifiers,
 * status codes, display text and links, many of them paired with a Bak field of the same type.
 * Values reach the fields by two routes. Public property setters store the value and then raise
 * PropertyChanged with the property's name. SqlSet methods convert a loosely typed object and
 * write the field with no notification. SqlGet methods return the fields, turning enum-typed ones
 * into short, the same shape the SqlSet methods unbox.
 */
namespace Editor.Domain.EditorDB
{
    using Editor.Domain.CommEnum;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading;

    /// <summary>
    /// Every public member is virtual, so a subclass can override any accessor. Copy calls through
    /// the properties, so an overridden property setter also changes what Copy does for that value.
    /// </summary>
    public class JW_SeniorBanner : INotifyPropertyChanged
    {
        /// <summary>
        /// Primary key value: the static Primarykey list names UUID as the only key column. A new
        /// instance holds 0 here until a setter runs.
        /// </summary>
        private long uuid;
        /// <summary>
        /// ID, PlanID and GroupID sit beside their UUID counterparts as separate longs; nothing in
        /// this class links or checks one against the other.
        /// </summary>
        private long id;
        private long planUuid;
        private long planId;
        private long groupUuid;
        private long groupId;
        /// <summary>
        /// conflictsStatus and repeatStatus are plain ints with no range check, and their meaning
        /// is not defined in this class.
        /// </summary>
        private int conflictsStatus;
        private int repeatStatus;
        /// <summary>
        /// The constructor sets this to EOnlineStatus.None; every other enum field starts at the
        /// enum's zero value.
        /// </summary>
        private EOnlineStatus onlineStatus;
        /// <summary>
        /// Free-text status; it starts as an empty string, unlike the numeric and enum fields.
        /// </summary>
        private string localStatus;
        /// <summary>
        /// Enum fields cross the SqlGet and SqlSet methods as their numeric value in a short.
        /// </summary>
        private ETagType tag;
        /// <summary>
        /// Each Bak field is an independent value: no code here copies the current field into it or
        /// compares the two, and Copy and the SqlSet methods treat both alike.
        /// </summary>
        private ETagType tagBak;
        private string title;
        private string titleBak;
        private string showUrl;
        private string showUrlBak;
        private string targetUrl;
        private string targetUrlBak;
        private string picImg;
        private string picImgBak;
        private string descText;
        private string descTextBak;
        /// <summary>
        /// Three numbered subpath groups follow (H11 with Url1, H12 with Url2, H13 with Url3), each
        /// field with its own Bak partner; the numbers are not used to index anything in this
        /// class.
        /// </summary>
        private string subpathH11;
        private string subpathH11Bak;
        private string subpathUrl1;
        private string subpathUrl1Bak;
        private string subpathH12;
        private string subpathH12Bak;
        private string subpathUrl2;
        private string subpathUrl2Bak;
        private string subpathH13;
        private string subpathH13Bak;
        private string subpathUrl3;
        private string subpathUrl3Bak;
        /// <summary>
        /// pause and pauseBak start at EPause's zero value, because the constructor leaves them
        /// unassigned.
        /// </summary>
        private EPause pause;
        private EPause pauseBak;
        /// <summary>
        /// Separate from repeatStatus: this one is a long with a Bak partner, while repeatStatus is
        /// an int with none.
        /// </summary>
        private long repeat;
        private long repeatBak;
        /// <summary>
        /// One of the unpaired strings; it has no Bak partner.
        /// </summary>
        private string reason;
        /// <summary>
        /// For the three relation pairs, the Bak field is declared before the current one, and Copy
        /// and the SqlSet and SqlGet methods keep that same order.
        /// </summary>
        private string phoneLibRelationsBak;
        private string phoneLibRelations;
        private string appLibRelationsBak;
        private string appLibRelations;
        private string imageLibRelationsBak;
        private string imageLibRelations;
        /// <summary>
        /// The constructor sets this to local clock time. Nothing in this class refreshes it when
        /// another field changes.
        /// </summary>
        private DateTime lastUpdateTime;
        /// <summary>
        /// Backing delegate for the PropertyChanged event. It is null while nobody is subscribed,
        /// and the event accessors replace it as a whole through compare-exchange.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;
        /// <summary>
        /// Set once in the static constructor and shared by all instances.
        /// </summary>
        public static readonly string TableName;
        /// <summary>
        /// Names of the key columns. The static constructor fills it with UUID alone.
        /// </summary>
        public static readonly System.Collections.Generic.List<string> Primarykey;

        /// <summary>
        /// Every property follows this pattern: store the value, then raise PropertyChanged with a
        /// literal name. That literal must match the property's name, or a listener watching the
        /// property misses the change. The notice is raised even when the new value equals the old
        /// one.
        /// </summary>
        public virtual long UUID
        {
            // NoInlining tells the JIT to keep each accessor as a real call instead of folding it
            // into the caller; every accessor and method here carries it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.uuid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The field changes before the notification, so a handler that reads UUID back
                // already sees the new value.
                this.uuid = value;
                this.NotifyPropertyChanged("UUID");
            }
        }

        public virtual long ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.id = value;
                this.NotifyPropertyChanged("ID");
            }
        }

        /// <summary>
        /// No check ties PlanUUID to PlanID; setting one leaves the other as it was.
        /// </summary>
        public virtual long PlanUUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.planUuid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.planUuid = value;
                this.NotifyPropertyChanged("PlanUUID");
            }
        }

        public virtual long PlanID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.planId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.planId = value;
                this.NotifyPropertyChanged("PlanID");
            }
        }

        /// <summary>
        /// Zero and negative values are stored as given; 0 is also what a new instance holds.
        /// </summary>
        public virtual long GroupUUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.groupUuid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.groupUuid = value;
                this.NotifyPropertyChanged("GroupUUID");
            }
        }

        public virtual long GroupID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.groupId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.groupId = value;
                this.NotifyPropertyChanged("GroupID");
            }
        }

        /// <summary>
        /// Any int is accepted and announced; no code here interprets the status code.
        /// </summary>
        public virtual int ConflictsStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.conflictsStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.conflictsStatus = value;
                this.NotifyPropertyChanged("ConflictsStatus");
            }
        }

        public virtual int RepeatStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.repeatStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.repeatStatus = value;
                this.NotifyPropertyChanged("RepeatStatus");
            }
        }

        /// <summary>
        /// The setter does not check that the value is a defined member, so a cast number with no
        /// named member is stored and announced like any other.
        /// </summary>
        public virtual EOnlineStatus OnlineStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.onlineStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.onlineStatus = value;
                this.NotifyPropertyChanged("OnlineStatus");
            }
        }

        /// <summary>
        /// Unlike the constructor, this setter does not replace null with an empty string. A caller
        /// can therefore leave the field null, and SqlGetLocalStatus then returns null.
        /// </summary>
        public virtual string LocalStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.localStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.localStatus = value;
                this.NotifyPropertyChanged("LocalStatus");
            }
        }

        /// <summary>
        /// Assigning Tag does not touch TagBak; the pair only moves together through Copy.
        /// </summary>
        public virtual ETagType Tag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.tag;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.tag = value;
                this.NotifyPropertyChanged("Tag");
            }
        }

        /// <summary>
        /// Raises its own notice named TagBak, so a listener filtering on Tag does not see changes
        /// made here.
        /// </summary>
        public virtual ETagType TagBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.tagBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.tagBak = value;
                this.NotifyPropertyChanged("TagBak");
            }
        }

        /// <summary>
        /// String setters store the reference as given, with no trimming, length limit or null
        /// check.
        /// </summary>
        public virtual string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.title;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.title = value;
                this.NotifyPropertyChanged("Title");
            }
        }

        public virtual string TitleBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.titleBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.titleBak = value;
                this.NotifyPropertyChanged("TitleBak");
            }
        }

        /// <summary>
        /// The value is kept as plain text; no parsing or format check happens here.
        /// </summary>
        public virtual string ShowUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.showUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.showUrl = value;
                this.NotifyPropertyChanged("ShowUrl");
            }
        }

        public virtual string ShowUrlBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.showUrlBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.showUrlBak = value;
                this.NotifyPropertyChanged("ShowUrlBak");
            }
        }

        public virtual string TargetUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.targetUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.targetUrl = value;
                this.NotifyPropertyChanged("TargetUrl");
            }
        }

        public virtual string TargetUrlBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.targetUrlBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.targetUrlBak = value;
                this.NotifyPropertyChanged("TargetUrlBak");
            }
        }

        /// <summary>
        /// Stored only as a string; nothing in this class loads or checks an image.
        /// </summary>
        public virtual string PicImg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.picImg;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.picImg = value;
                this.NotifyPropertyChanged("PicImg");
            }
        }

        public virtual string PicImgBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.picImgBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.picImgBak = value;
                this.NotifyPropertyChanged("PicImgBak");
            }
        }

        public virtual string DescText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.descText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.descText = value;
                this.NotifyPropertyChanged("DescText");
            }
        }

        public virtual string DescTextBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.descTextBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.descTextBak = value;
                this.NotifyPropertyChanged("DescTextBak");
            }
        }

        /// <summary>
        /// Each numbered subpath field is independent: clearing SubpathH11 leaves SubpathUrl1 as it
        /// was.
        /// </summary>
        public virtual string SubpathH11
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.subpathH11;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.subpathH11 = value;
                this.NotifyPropertyChanged("SubpathH11");
            }
        }

        public virtual string SubpathH11Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.subpathH11Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.subpathH11Bak = value;
                this.NotifyPropertyChanged("SubpathH11Bak");
            }
        }

        public virtual string SubpathUrl1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.subpathUrl1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.subpathUrl1 = value;
                this.NotifyPropertyChanged("SubpathUrl1");
            }
        }

        public virtual string SubpathUrl1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.subpathUrl1Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.subpathUrl1Bak = value;
                this.NotifyPropertyChanged("SubpathUrl1Bak");
            }
        }

        public virtual string SubpathH12
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.subpathH12;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.subpathH12 = value;
                this.NotifyPropertyChanged("SubpathH12");
            }
        }

        public virtual string SubpathH12Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.subpathH12Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.subpathH12Bak = value;
                this.NotifyPropertyChanged("SubpathH12Bak");
            }
        }

        public virtual string SubpathUrl2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.subpathUrl2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.subpathUrl2 = value;
                this.NotifyPropertyChanged("SubpathUrl2");
            }
        }

        public virtual string SubpathUrl2Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.subpathUrl2Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.subpathUrl2Bak = value;
                this.NotifyPropertyChanged("SubpathUrl2Bak");
            }
        }

        public virtual string SubpathH13
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.subpathH13;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.subpathH13 = value;
                this.NotifyPropertyChanged("SubpathH13");
            }
        }

        public virtual string SubpathH13Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.subpathH13Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.subpathH13Bak = value;
                this.NotifyPropertyChanged("SubpathH13Bak");
            }
        }

        public virtual string SubpathUrl3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.subpathUrl3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.subpathUrl3 = value;
                this.NotifyPropertyChanged("SubpathUrl3");
            }
        }

        public virtual string SubpathUrl3Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.subpathUrl3Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.subpathUrl3Bak = value;
                this.NotifyPropertyChanged("SubpathUrl3Bak");
            }
        }

        /// <summary>
        /// Any EPause value is stored, including numbers with no named member; SqlGetPause later
        /// exposes it as a short.
        /// </summary>
        public virtual EPause Pause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pause = value;
                this.NotifyPropertyChanged("Pause");
            }
        }

        public virtual EPause PauseBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pauseBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pauseBak = value;
                this.NotifyPropertyChanged("PauseBak");
            }
        }

        /// <summary>
        /// A long with no bound check; negative values are kept as given.
        /// </summary>
        public virtual long Repeat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.repeat;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.repeat = value;
                this.NotifyPropertyChanged("Repeat");
            }
        }

        public virtual long RepeatBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.repeatBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.repeatBak = value;
                this.NotifyPropertyChanged("RepeatBak");
            }
        }

        /// <summary>
        /// Stored and announced like the other strings; no Bak notice accompanies it.
        /// </summary>
        public virtual string Reason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.reason;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.reason = value;
                this.NotifyPropertyChanged("Reason");
            }
        }

        public virtual string PhoneLibRelationsBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.phoneLibRelationsBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.phoneLibRelationsBak = value;
                this.NotifyPropertyChanged("PhoneLibRelationsBak");
            }
        }

        /// <summary>
        /// Each relation field holds its content as a single string; any structure inside it is not
        /// parsed here.
        /// </summary>
        public virtual string PhoneLibRelations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.phoneLibRelations;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.phoneLibRelations = value;
                this.NotifyPropertyChanged("PhoneLibRelations");
            }
        }

        public virtual string AppLibRelationsBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.appLibRelationsBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.appLibRelationsBak = value;
                this.NotifyPropertyChanged("AppLibRelationsBak");
            }
        }

        public virtual string AppLibRelations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.appLibRelations;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.appLibRelations = value;
                this.NotifyPropertyChanged("AppLibRelations");
            }
        }

        public virtual string ImageLibRelationsBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.imageLibRelationsBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.imageLibRelationsBak = value;
                this.NotifyPropertyChanged("ImageLibRelationsBak");
            }
        }

        public virtual string ImageLibRelations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.imageLibRelations;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.imageLibRelations = value;
                this.NotifyPropertyChanged("ImageLibRelations");
            }
        }

        /// <summary>
        /// Assigning this property or calling SqlSetLastUpdateTime are the only ways to change the
        /// timestamp after construction; the other setters leave it alone. The DateTimeKind of the
        /// assigned value is kept.
        /// </summary>
        public virtual DateTime LastUpdateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.lastUpdateTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.lastUpdateTime = value;
                this.NotifyPropertyChanged("LastUpdateTime");
            }
        }

        /// <summary>
        /// Custom accessors keep the subscriber list in propertyChanged and update it without a
        /// lock, so concurrent subscribe and unsubscribe calls from several threads each take
        /// effect.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Snapshot of the current delegate; another thread may replace the field before
                // the exchange runs.
                PropertyChangedEventHandler handler = this.propertyChanged;
                while (true)
                {
                    PropertyChangedEventHandler original = handler;
                    // Delegate.Combine builds a new delegate and leaves the snapshot untouched;
                    // combining onto a null snapshot just returns value.
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler) Delegate.Combine(original, value);
                    // CompareExchange installs combined only if the field still holds the
                    // snapshot, and returns whatever the field held. Example: thread A reads X,
                    // and thread B installs X+B first. A's exchange then finds X+B, installs
                    // nothing, gets X+B back and loops to combine onto it.
                    handler = Interlocked.CompareExchange(ref this.propertyChanged, combined, original);
                    // Getting the same reference back means the exchange took effect. Otherwise
                    // handler already holds the newer delegate for the next attempt.
                    if (ReferenceEquals(handler, original))
                    {
                        return;
                    }
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Removal uses the same snapshot-and-retry scheme as add.
                PropertyChangedEventHandler handler = this.propertyChanged;
                while (true)
                {
                    PropertyChangedEventHandler source = handler;
                    // Delegate.Remove drops the last occurrence of value's invocation list. If
                    // value is not subscribed, it returns the source unchanged; removing the only
                    // handler gives null.
                    PropertyChangedEventHandler remaining = (PropertyChangedEventHandler) Delegate.Remove(source, value);
                    // Installs remaining only if no other thread changed the field since the
                    // snapshot.
                    handler = Interlocked.CompareExchange(ref this.propertyChanged, remaining, source);
                    // On a mismatch the loop retries the removal against the delegate
                    // CompareExchange just returned.
                    if (ReferenceEquals(handler, source))
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Public, so code outside the class can announce any name, including one that matches no
        /// property. With no subscribers it does nothing. Otherwise handlers run synchronously on
        /// the calling thread in subscription order. An exception from one handler stops the rest
        /// and surfaces in the setter after the field has already changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            if (this.propertyChanged != null)
            {
                // The sender is this instance, so a handler shared by several banners can tell
                // them apart.
                this.propertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Writes fields directly rather than through properties, so construction raises no
        /// PropertyChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JW_SeniorBanner()
        {
            // Numeric fields, and the enums Tag, Pause and their Bak fields, are left at 0 by the
            // runtime; only OnlineStatus gets an explicit value here.
            this.onlineStatus = EOnlineStatus.None;
            // All 30 string fields start empty, so reading any string from a fresh instance never
            // returns null.
            this.localStatus = string.Empty;
            this.title = string.Empty;
            this.titleBak = string.Empty;
            this.showUrl = string.Empty;
            this.showUrlBak = string.Empty;
            this.targetUrl = string.Empty;
            this.targetUrlBak = string.Empty;
            this.picImg = string.Empty;
            this.picImgBak = string.Empty;
            this.descText = string.Empty;
            this.descTextBak = string.Empty;
            this.subpathH11 = string.Empty;
            this.subpathH11Bak = string.Empty;
            this.subpathUrl1 = string.Empty;
            this.subpathUrl1Bak = string.Empty;
            this.subpathH12 = string.Empty;
            this.subpathH12Bak = string.Empty;
            this.subpathUrl2 = string.Empty;
            this.subpathUrl2Bak = string.Empty;
            this.subpathH13 = string.Empty;
            this.subpathH13Bak = string.Empty;
            this.subpathUrl3 = string.Empty;
            this.subpathUrl3Bak = string.Empty;
            this.reason = string.Empty;
            this.phoneLibRelationsBak = string.Empty;
            this.phoneLibRelations = string.Empty;
            this.appLibRelationsBak = string.Empty;
            this.appLibRelations = string.Empty;
            this.imageLibRelationsBak = string.Empty;
            this.imageLibRelations = string.Empty;
            // Local clock time at creation; an instance that is never loaded or assigned keeps
            // this stamp.
            this.lastUpdateTime = DateTime.Now;
        }

        /// <summary>
        /// Copies all 46 values from aSource through the public properties, so this instance raises
        /// 46 PropertyChanged notices, one per assignment, even for unchanged values. A null source
        /// is ignored. Subscribers of aSource are not carried over. Strings are shared by
        /// reference, which is harmless because .NET strings are immutable. Passing this instance
        /// as its own source reassigns each value and still raises every notice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Copy(JW_SeniorBanner aSource)
        {
            if (aSource != null)
            {
                // UUID is copied first. A handler reacting to an early notice therefore sees the
                // new key while the later fields still hold the old values.
                this.UUID = aSource.UUID;
                this.ID = aSource.ID;
                this.PlanUUID = aSource.PlanUUID;
                this.PlanID = aSource.PlanID;
                this.GroupUUID = aSource.GroupUUID;
                this.GroupID = aSource.GroupID;
                this.ConflictsStatus = aSource.ConflictsStatus;
                this.RepeatStatus = aSource.RepeatStatus;
                // Copied through the property, so it arrives as the enum value itself with no
                // short conversion.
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
                this.PicImg = aSource.PicImg;
                this.PicImgBak = aSource.PicImgBak;
                this.DescText = aSource.DescText;
                this.DescTextBak = aSource.DescTextBak;
                this.SubpathH11 = aSource.SubpathH11;
                this.SubpathH11Bak = aSource.SubpathH11Bak;
                this.SubpathUrl1 = aSource.SubpathUrl1;
                this.SubpathUrl1Bak = aSource.SubpathUrl1Bak;
                this.SubpathH12 = aSource.SubpathH12;
                this.SubpathH12Bak = aSource.SubpathH12Bak;
                this.SubpathUrl2 = aSource.SubpathUrl2;
                this.SubpathUrl2Bak = aSource.SubpathUrl2Bak;
                this.SubpathH13 = aSource.SubpathH13;
                this.SubpathH13Bak = aSource.SubpathH13Bak;
                this.SubpathUrl3 = aSource.SubpathUrl3;
                this.SubpathUrl3Bak = aSource.SubpathUrl3Bak;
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
                // Copied last and not reset to now, so the target keeps the source's timestamp.
                this.LastUpdateTime = aSource.LastUpdateTime;
            }
        }

        /// <summary>
        /// SqlSet methods write straight to the field, skipping the property and its notification.
        /// Convert.ToInt64 accepts any IConvertible: null gives 0, the string "42" gives 42, and a
        /// double rounds to nearest even, so 3.6 gives 4 and 2.5 gives 2. DBNull.Value throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUUID(object value)
        {
            this.uuid = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetID(object value)
        {
            this.id = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanUUID(object value)
        {
            this.planUuid = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanID(object value)
        {
            this.planId = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupUUID(object value)
        {
            this.groupUuid = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupID(object value)
        {
            this.groupId = Convert.ToInt64(value);
        }

        /// <summary>
        /// Convert.ToInt32 narrows wider sources with a check: a long 5 becomes 5, but a long
        /// 3000000000 throws OverflowException instead of wrapping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetConflictsStatus(object value)
        {
            this.conflictsStatus = Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatStatus(object value)
        {
            this.repeatStatus = Convert.ToInt32(value);
        }

        /// <summary>
        /// Unboxes rather than converts, so value must be a boxed short. A boxed int such as 1
        /// throws InvalidCastException, and null throws NullReferenceException. A short 2 becomes
        /// the EOnlineStatus numbered 2, whether or not a member has that number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetOnlineStatus(object value)
        {
            this.onlineStatus = (EOnlineStatus) (short) value;
        }

        /// <summary>
        /// Convert.ToString turns null, and also DBNull.Value, into an empty string, so this route
        /// cannot leave the field null. Other types are formatted with the current culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLocalStatus(object value)
        {
            this.localStatus = Convert.ToString(value);
        }

        /// <summary>
        /// Tag and TagBak follow the same unboxing rule as OnlineStatus: anything other than a
        /// boxed short is rejected with an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTag(object value)
        {
            this.tag = (ETagType) (short) value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTagBak(object value)
        {
            this.tagBak = (ETagType) (short) value;
        }

        /// <summary>
        /// As with every string SqlSet method, a null input is stored as an empty string, unlike
        /// assignment through Title.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle(object value)
        {
            this.title = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitleBak(object value)
        {
            this.titleBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrl(object value)
        {
            this.showUrl = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrlBak(object value)
        {
            this.showUrlBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrl(object value)
        {
            this.targetUrl = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrlBak(object value)
        {
            this.targetUrlBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImg(object value)
        {
            this.picImg = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImgBak(object value)
        {
            this.picImgBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDescText(object value)
        {
            this.descText = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDescTextBak(object value)
        {
            this.descTextBak = Convert.ToString(value);
        }

        /// <summary>
        /// The subpath loaders differ only in their target field; each turns null into an empty
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetSubpathH11(object value)
        {
            this.subpathH11 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetSubpathH11Bak(object value)
        {
            this.subpathH11Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetSubpathUrl1(object value)
        {
            this.subpathUrl1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetSubpathUrl1Bak(object value)
        {
            this.subpathUrl1Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetSubpathH12(object value)
        {
            this.subpathH12 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetSubpathH12Bak(object value)
        {
            this.subpathH12Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetSubpathUrl2(object value)
        {
            this.subpathUrl2 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetSubpathUrl2Bak(object value)
        {
            this.subpathUrl2Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetSubpathH13(object value)
        {
            this.subpathH13 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetSubpathH13Bak(object value)
        {
            this.subpathH13Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetSubpathUrl3(object value)
        {
            this.subpathUrl3 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetSubpathUrl3Bak(object value)
        {
            this.subpathUrl3Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Same boxed-short requirement as the other enum loaders; an EPause number with no named
        /// member is still accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPause(object value)
        {
            this.pause = (EPause) (short) value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPauseBak(object value)
        {
            this.pauseBak = (EPause) (short) value;
        }

        /// <summary>
        /// A decimal or unsigned source beyond the long range throws OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeat(object value)
        {
            this.repeat = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatBak(object value)
        {
            this.repeatBak = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetReason(object value)
        {
            this.reason = Convert.ToString(value);
        }

        /// <summary>
        /// Relation strings load like the other text fields, with no parsing of their content.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelationsBak(object value)
        {
            this.phoneLibRelationsBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelations(object value)
        {
            this.phoneLibRelations = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelationsBak(object value)
        {
            this.appLibRelationsBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelations(object value)
        {
            this.appLibRelations = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelationsBak(object value)
        {
            this.imageLibRelationsBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelations(object value)
        {
            this.imageLibRelations = Convert.ToString(value);
        }

        /// <summary>
        /// Convert.ToDateTime returns a DateTime unchanged and parses a string using the current
        /// culture. It gives DateTime.MinValue for null and throws InvalidCastException for
        /// DBNull.Value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLastUpdateTime(object value)
        {
            this.lastUpdateTime = Convert.ToDateTime(value);
        }

        /// <summary>
        /// SqlGet methods return the raw field with no conversion, except for enum fields. Those
        /// leave as short, so feeding a SqlGet result back into the matching SqlSet unboxes
        /// cleanly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetUUID()
        {
            return this.uuid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetID()
        {
            return this.id;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanUUID()
        {
            return this.planUuid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanID()
        {
            return this.planId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupUUID()
        {
            return this.groupUuid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupID()
        {
            return this.groupId;
        }

        /// <summary>
        /// Returned as an int, matching the Convert.ToInt32 path used by SqlSetConflictsStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetConflictsStatus()
        {
            return this.conflictsStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetRepeatStatus()
        {
            return this.repeatStatus;
        }

        /// <summary>
        /// The (short) cast yields the enum member's number; for example, a member numbered 2
        /// returns 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetOnlineStatus()
        {
            return (short) this.onlineStatus;
        }

        /// <summary>
        /// Returns null if LocalStatus was set to null through the property; values loaded through
        /// SqlSet are never null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetLocalStatus()
        {
            return this.localStatus;
        }

        /// <summary>
        /// Gives the numeric tag value as a short, the form SqlSetTag expects back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTag()
        {
            return (short) this.tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTagBak()
        {
            return (short) this.tagBak;
        }

        /// <summary>
        /// Returns the same string reference the field holds; callers cannot alter it because
        /// strings are immutable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle()
        {
            return this.title;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitleBak()
        {
            return this.titleBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetShowUrl()
        {
            return this.showUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetShowUrlBak()
        {
            return this.showUrlBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTargetUrl()
        {
            return this.targetUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTargetUrlBak()
        {
            return this.targetUrlBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPicImg()
        {
            return this.picImg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPicImgBak()
        {
            return this.picImgBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDescText()
        {
            return this.descText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDescTextBak()
        {
            return this.descTextBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetSubpathH11()
        {
            return this.subpathH11;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetSubpathH11Bak()
        {
            return this.subpathH11Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetSubpathUrl1()
        {
            return this.subpathUrl1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetSubpathUrl1Bak()
        {
            return this.subpathUrl1Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetSubpathH12()
        {
            return this.subpathH12;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetSubpathH12Bak()
        {
            return this.subpathH12Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetSubpathUrl2()
        {
            return this.subpathUrl2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetSubpathUrl2Bak()
        {
            return this.subpathUrl2Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetSubpathH13()
        {
            return this.subpathH13;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetSubpathH13Bak()
        {
            return this.subpathH13Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetSubpathUrl3()
        {
            return this.subpathUrl3;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetSubpathUrl3Bak()
        {
            return this.subpathUrl3Bak;
        }

        /// <summary>
        /// Pause and PauseBak leave as short, in line with the other enum getters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPause()
        {
            return (short) this.pause;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPauseBak()
        {
            return (short) this.pauseBak;
        }

        /// <summary>
        /// Returned as a long with no bound applied, negative values included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeat()
        {
            return this.repeat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeatBak()
        {
            return this.repeatBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetReason()
        {
            return this.reason;
        }

        /// <summary>
        /// The relation getters return the stored text unchanged, empty for a fresh or
        /// SqlSet-loaded instance given null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPhoneLibRelationsBak()
        {
            return this.phoneLibRelationsBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPhoneLibRelations()
        {
            return this.phoneLibRelations;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppLibRelationsBak()
        {
            return this.appLibRelationsBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppLibRelations()
        {
            return this.appLibRelations;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetImageLibRelationsBak()
        {
            return this.imageLibRelationsBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetImageLibRelations()
        {
            return this.imageLibRelations;
        }

        /// <summary>
        /// Returned as stored, keeping whatever DateTimeKind it was given; a fresh instance returns
        /// its construction time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime SqlGetLastUpdateTime()
        {
            return this.lastUpdateTime;
        }

        /// <summary>
        /// The runtime runs this once, before any static member is read or any instance is created,
        /// so both static fields are ready before first use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static JW_SeniorBanner()
        {
            // Matches the class name and is read-only after this assignment.
            TableName = "JW_SeniorBanner";
            // A single-entry list naming UUID as the only key column. readonly guards only the
            // field reference, so code holding the list can still add or remove entries, and every
            // instance sees that change.
            Primarykey = new System.Collections.Generic.List<string> { "UUID" };
        }
    }
}
