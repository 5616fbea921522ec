/*
 * Holds one row of the JW_SeniorAndroidDetail table as a bindable object. Each column has a
 * private field, a public virtual property and an SqlSet/SqlGet pair. The property setter stores
 * the value and raises PropertyChanged with the property's name, while the SqlSet/SqlGet pair
 * converts to and from raw database values without raising any event. Most content columns come in
 * pairs, a current value and a matching Bak value, and the class handles both halves alike;
 * nothing here compares them or moves data from one to the other. Data enters from query results
 * through the SqlSet methods, from another instance through Copy, or from callers through the
 * properties. It leaves through the properties or the SqlGet methods. The static TableName and
 * Primarykey fields name the table and its single key column, UUID.
 */
namespace Editor.Domain.EditorDB
{
    using Editor.Domain.CommEnum;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading;

    /// <summary>
    /// Implements INotifyPropertyChanged by hand over a private delegate field, so bindings hear
    /// about every property assignment, including the ones Copy makes. Writes through the SqlSet
    /// methods bypass that path entirely.
    /// </summary>
    public class JW_SeniorAndroidDetail : INotifyPropertyChanged
    {
        /// <summary>
        /// Assigned once by the static constructor to the literal table name; no instance member
        /// reads it, so it exists for outside callers that work with the table.
        /// </summary>
        public static readonly string TableName;

        /// <summary>
        /// Column names forming the row key, filled by the static constructor with the single entry
        /// UUID. The readonly modifier fixes only the reference; the List&lt;string&gt; it points
        /// to keeps its normal Add and Remove methods.
        /// </summary>
        public static readonly List<string> Primarykey;

        /// <summary>
        /// Backing field for UUID, the column named in Primarykey; the constructor leaves it unset,
        /// so a new object starts with key 0.
        /// </summary>
        private long uuid;

        /// <summary>
        /// Independent of uuid: both are long, each has its own property and SqlSet/SqlGet pair,
        /// and nothing in the class keeps one in step with the other.
        /// </summary>
        private long id;

        /// <summary>
        /// Plan reference in UUID form; planID below holds the ID form, and the two are loaded,
        /// copied and read by separate calls.
        /// </summary>
        private long planUUID;

        private long planID;

        /// <summary>
        /// Group reference in UUID form, paired with groupID below in the same independent way as
        /// the plan fields; both start at 0.
        /// </summary>
        private long groupUUID;

        private long groupID;

        /// <summary>
        /// Plain int rather than an enum; SqlSetConflictsStatus narrows through Convert.ToInt32, so
        /// a database value outside the int range throws OverflowException there.
        /// </summary>
        private int conflictsStatus;

        /// <summary>
        /// Another int status, converted the same way as conflictsStatus; it is a different field
        /// from the long repeat below.
        /// </summary>
        private int repeatStatus;

        /// <summary>
        /// Enum that crosses the database boundary as a short in both directions; the constructor
        /// sets it to EOnlineStatus.None, whereas tag and pause keep the numeric 0 of their enums.
        /// </summary>
        private EOnlineStatus onlineStatus;

        /// <summary>
        /// Text status, separate from the enum onlineStatus; it starts as an empty string and has
        /// no Bak twin.
        /// </summary>
        private string localStatus;

        /// <summary>
        /// Current tag; tagBak holds the paired Bak value. Neither is set by the constructor, so
        /// both start as the ETagType member with numeric value 0, named or not.
        /// </summary>
        private ETagType tag;

        private ETagType tagBak;

        /// <summary>
        /// First of the current/Bak string pairs. The constructor gives every string field
        /// string.Empty, so a fresh object has no null text until a caller assigns null through a
        /// property.
        /// </summary>
        private string title;

        private string titleBak;

        /// <summary>
        /// Paired with showUrlBak; stored as plain text, and nothing here checks that it parses as
        /// a URL.
        /// </summary>
        private string showUrl;

        private string showUrlBak;

        /// <summary>
        /// Paired with targetUrlBak and handled exactly like showUrl; no relation between the two
        /// URLs is enforced.
        /// </summary>
        private string targetUrl;

        private string targetUrlBak;

        /// <summary>
        /// Like the other H1 columns, the name is kept as it stands; the field behaves as any other
        /// string pair member.
        /// </summary>
        private string appnameH1;

        private string appnameH1Bak;

        private string appdescText;

        private string appdescTextBak;

        private string appTag1;

        private string appTag1Bak;

        private string appTag2;

        private string appTag2Bak;

        /// <summary>
        /// Long-form text next to the shorter appdescText; both are unbounded strings here, with no
        /// length limit applied.
        /// </summary>
        private string appLongDescText;

        private string appLongDescTextBak;

        /// <summary>
        /// A slot of its own, apart from the six numbered ones Pic1Img to Pic6Img; all seven image
        /// strings have a Bak twin, fourteen fields in total.
        /// </summary>
        private string picImg;

        private string picImgBak;

        private string pic1Img;

        private string pic1ImgBak;

        private string pic2Img;

        private string pic2ImgBak;

        private string pic3Img;

        private string pic3ImgBak;

        private string pic4Img;

        private string pic4ImgBak;

        private string pic5Img;

        private string pic5ImgBak;

        private string pic6Img;

        private string pic6ImgBak;

        /// <summary>
        /// Download address kept as text with a Bak twin; the class does no validation of its form.
        /// </summary>
        private string androiddownloadUrl;

        private string androiddownloadUrlBak;

        private string packageNameH1;

        private string packageNameH1Bak;

        /// <summary>
        /// Version is stored as text, so no numeric comparison or parsing of versions happens in
        /// this class.
        /// </summary>
        private string packageVersionH1;

        private string packageVersionH1Bak;

        /// <summary>
        /// Enum stored as a short in the database like tag; with no constructor assignment it
        /// starts at the EPause member with value 0.
        /// </summary>
        private EPause pause;

        private EPause pauseBak;

        /// <summary>
        /// Held as a long and converted with Convert.ToInt64, unlike the int repeatStatus; Repeat
        /// and RepeatBak form a pair like the string columns.
        /// </summary>
        private long repeat;

        private long repeatBak;

        /// <summary>
        /// One of the few content columns without a Bak twin, so Copy and the SqlSet/SqlGet methods
        /// move a single value for it.
        /// </summary>
        private string reason;

        /// <summary>
        /// Declared before its current twin, and Copy keeps that order. The order has no effect on
        /// the stored data, because each setter touches only its own field.
        /// </summary>
        private string phoneLibRelationsBak;

        private string phoneLibRelations;

        private string appLibRelationsBak;

        private string appLibRelations;

        private string imageLibRelationsBak;

        private string imageLibRelations;

        /// <summary>
        /// Starts at DateTime.Now, the local clock at construction, not UTC; SqlSetLastUpdateTime
        /// or Copy overwrite it when real data arrives.
        /// </summary>
        private DateTime lastUpdateTime;

        /// <summary>
        /// Delegate list behind the PropertyChanged event, null while no handler is attached; the
        /// add and remove accessors replace it atomically, and NotifyPropertyChanged reads it.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Custom accessors let subscriptions and unsubscriptions from several threads proceed
        /// without a lock, using a compare-and-swap retry loop on the delegate field.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Snapshot of the current list; every pass of the loop starts from the value seen
                // last.
                PropertyChangedEventHandler eventHandler = this.propertyChanged;
                PropertyChangedEventHandler eventHandler2;
                do
                {
                    // Remembers which list this pass builds on, so the exchange below can tell
                    // whether another thread changed the field first.
                    eventHandler2 = eventHandler;
                    // Delegate.Combine returns a new list with value appended and leaves the
                    // existing list untouched, which is what lets the swap below be
                    // all-or-nothing; combining onto a null list yields just the new handler.
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine((Delegate) eventHandler2, (Delegate) value);
                    // CompareExchange stores value2 only if the field still holds eventHandler2,
                    // and returns what the field held. For example, threads A and B both read list
                    // L. A swaps in L+a, so B's exchange returns L+a instead of L. B then loops
                    // and finally stores L+a+b, and no handler is lost.
                    eventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, eventHandler2);
                }
                while ((object)eventHandler != (object)eventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Same retry scheme as add, starting from a fresh snapshot of the field.
                PropertyChangedEventHandler eventHandler = this.propertyChanged;
                PropertyChangedEventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // Delegate.Remove drops the last occurrence of value from the list; if value
                    // is absent the same list comes back and is stored unchanged. Removing the
                    // only handler yields null, returning the event to its no-subscriber state.
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove((Delegate) eventHandler2, (Delegate) value);
                    // A returned list different from eventHandler2 means a concurrent change, so
                    // the removal is recomputed against that newer list.
                    eventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, eventHandler2);
                }
                while ((object)eventHandler != (object)eventHandler2);
            }
        }

        /// <summary>
        /// Raises PropertyChanged with this instance as sender and info as the property name. Every
        /// property setter calls it with its own name, and it is public, so outside code can also
        /// announce a change by name; with no subscribers it does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // Null means no handler is attached, and invoking a null delegate would throw
            // NullReferenceException.
            if (this.propertyChanged != null)
            {
                // Invokes each attached handler in subscription order. An exception from one
                // handler stops the remaining ones and propagates out to the setter that triggered
                // it.
                this.propertyChanged((object) this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Copies every column from aSource into this object through the public properties, so each
        /// assignment raises PropertyChanged: 60 notifications per call, even for values already
        /// equal. Handlers run mid-copy and may see a mix of old and new columns. Subclass
        /// overrides of the virtual setters run too. Only data moves; the subscribers of aSource
        /// stay where they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Copy(JW_SeniorAndroidDetail aSource)
        {
            // A null source is ignored without throwing, and nothing is assigned or raised in that
            // case.
            if (aSource != null)
            {
                // The key is copied too, so afterwards both objects carry the same Primarykey
                // value.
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
                // Tag and TagBak are assigned one after the other, so a handler reacting to Tag
                // still sees the old TagBak.
                this.Tag = aSource.Tag;
                this.TagBak = aSource.TagBak;
                // Strings are copied by reference; both objects then share the same string
                // instances, which stays harmless because .NET strings are immutable.
                this.Title = aSource.Title;
                this.TitleBak = aSource.TitleBak;
                this.ShowUrl = aSource.ShowUrl;
                this.ShowUrlBak = aSource.ShowUrlBak;
                this.TargetUrl = aSource.TargetUrl;
                this.TargetUrlBak = aSource.TargetUrlBak;
                this.AppnameH1 = aSource.AppnameH1;
                this.AppnameH1Bak = aSource.AppnameH1Bak;
                this.AppdescText = aSource.AppdescText;
                this.AppdescTextBak = aSource.AppdescTextBak;
                this.AppTag1 = aSource.AppTag1;
                this.AppTag1Bak = aSource.AppTag1Bak;
                this.AppTag2 = aSource.AppTag2;
                this.AppTag2Bak = aSource.AppTag2Bak;
                this.AppLongDescText = aSource.AppLongDescText;
                this.AppLongDescTextBak = aSource.AppLongDescTextBak;
                this.PicImg = aSource.PicImg;
                this.PicImgBak = aSource.PicImgBak;
                this.Pic1Img = aSource.Pic1Img;
                this.Pic1ImgBak = aSource.Pic1ImgBak;
                this.Pic2Img = aSource.Pic2Img;
                this.Pic2ImgBak = aSource.Pic2ImgBak;
                this.Pic3Img = aSource.Pic3Img;
                this.Pic3ImgBak = aSource.Pic3ImgBak;
                this.Pic4Img = aSource.Pic4Img;
                this.Pic4ImgBak = aSource.Pic4ImgBak;
                this.Pic5Img = aSource.Pic5Img;
                this.Pic5ImgBak = aSource.Pic5ImgBak;
                this.Pic6Img = aSource.Pic6Img;
                this.Pic6ImgBak = aSource.Pic6ImgBak;
                this.AndroiddownloadUrl = aSource.AndroiddownloadUrl;
                this.AndroiddownloadUrlBak = aSource.AndroiddownloadUrlBak;
                this.PackageNameH1 = aSource.PackageNameH1;
                this.PackageNameH1Bak = aSource.PackageNameH1Bak;
                this.PackageVersionH1 = aSource.PackageVersionH1;
                this.PackageVersionH1Bak = aSource.PackageVersionH1Bak;
                // Enums and longs copy by value, so later changes on either object do not reach
                // the other.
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
                // Last in the sequence, so a handler listening for LastUpdateTime runs after every
                // other column has been copied.
                this.LastUpdateTime = aSource.LastUpdateTime;
            }
        }

        /// <summary>
        /// Loads the key from a raw database value without raising PropertyChanged, so filling an
        /// object from a query stays silent. Convert.ToInt64 accepts any IConvertible number or
        /// numeric string; a null reference gives 0, while DBNull.Value throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUUID(Object value)
        {
            this.uuid = Convert.ToInt64(value);
        }

        /// <summary>
        /// Same conversion as SqlSetUUID. A boxed int 42 becomes 42L. Fractions are rounded to
        /// even, so a decimal 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetID(Object value)
        {
            this.id = Convert.ToInt64(value);
        }

        /// <summary>
        /// Writes planUUID only; PlanID arrives through its own call, so a loader that sets just
        /// one of them leaves the other at its previous value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanUUID(Object value)
        {
            this.planUUID = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanID(Object value)
        {
            this.planID = Convert.ToInt64(value);
        }

        /// <summary>
        /// Group key in UUID form, converted like the other long columns; no event, no range check
        /// beyond what Convert.ToInt64 applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupUUID(Object value)
        {
            this.groupUUID = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupID(Object value)
        {
            this.groupID = Convert.ToInt64(value);
        }

        /// <summary>
        /// Convert.ToInt32 narrows: a boxed long 5 becomes 5, but a long above 2,147,483,647 throws
        /// OverflowException and the field keeps its old value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetConflictsStatus(Object value)
        {
            this.conflictsStatus = Convert.ToInt32(value);
        }

        /// <summary>
        /// Same int narrowing as SqlSetConflictsStatus; nothing notifies bindings of the new value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatStatus(Object value)
        {
            this.repeatStatus = Convert.ToInt32(value);
        }

        /// <summary>
        /// Unboxes value as exactly a short before casting to the enum. A boxed short 1 becomes
        /// (EOnlineStatus)1, a boxed int 1 throws InvalidCastException, and null throws
        /// NullReferenceException. No range check follows, so a number with no named member is
        /// stored as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetOnlineStatus(Object value)
        {
            this.onlineStatus = (EOnlineStatus) ((short) value);
        }

        /// <summary>
        /// Convert.ToString turns both null and DBNull.Value into an empty string, so a missing
        /// database value loads as empty text rather than null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLocalStatus(Object value)
        {
            this.localStatus = Convert.ToString(value);
        }

        /// <summary>
        /// Same exact-short unboxing as SqlSetOnlineStatus, here feeding ETagType; any other boxed
        /// integer type throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTag(Object value)
        {
            this.tag = (ETagType) ((short) value);
        }

        /// <summary>
        /// The Bak half is loaded by its own call with the same short requirement; loading Tag
        /// alone leaves TagBak untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTagBak(Object value)
        {
            this.tagBak = (ETagType) ((short) value);
        }

        /// <summary>
        /// Writes title directly, so a view already bound to Title keeps its old text until
        /// NotifyPropertyChanged("Title") is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle(Object value)
        {
            this.title = Convert.ToString(value);
        }

        /// <summary>
        /// Bak text loads through the same Convert.ToString path as the current value, so both
        /// halves get identical null handling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitleBak(Object value)
        {
            this.titleBak = Convert.ToString(value);
        }

        /// <summary>
        /// Stores the shown URL from the database value; numbers or other non-string values are
        /// turned into their string form rather than rejected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrl(Object value)
        {
            this.showUrl = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrlBak(Object value)
        {
            this.showUrlBak = Convert.ToString(value);
        }

        /// <summary>
        /// Target URL loads like every string column; the field is replaced even when the new text
        /// is equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrl(Object value)
        {
            this.targetUrl = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrlBak(Object value)
        {
            this.targetUrlBak = Convert.ToString(value);
        }

        /// <summary>
        /// Straight string load; the H1 suffix means nothing to this method's behaviour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppnameH1(Object value)
        {
            this.appnameH1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppnameH1Bak(Object value)
        {
            this.appnameH1Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Short description text; a DBNull input becomes empty text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppdescText(Object value)
        {
            this.appdescText = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppdescTextBak(Object value)
        {
            this.appdescTextBak = Convert.ToString(value);
        }

        /// <summary>
        /// First of two tag text slots; AppTag2 loads through its own method in the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppTag1(Object value)
        {
            this.appTag1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppTag1Bak(Object value)
        {
            this.appTag1Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppTag2(Object value)
        {
            this.appTag2 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppTag2Bak(Object value)
        {
            this.appTag2Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Long description loads unchanged, whatever its length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLongDescText(Object value)
        {
            this.appLongDescText = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLongDescTextBak(Object value)
        {
            this.appLongDescTextBak = Convert.ToString(value);
        }

        /// <summary>
        /// Loads the unnumbered image slot, separate from Pic1Img to Pic6Img.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImg(Object value)
        {
            this.picImg = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImgBak(Object value)
        {
            this.picImgBak = Convert.ToString(value);
        }

        /// <summary>
        /// First numbered image slot; each of the six numbered slots and their Bak twins has its
        /// own setter of this same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic1Img(Object value)
        {
            this.pic1Img = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic1ImgBak(Object value)
        {
            this.pic1ImgBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic2Img(Object value)
        {
            this.pic2Img = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic2ImgBak(Object value)
        {
            this.pic2ImgBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic3Img(Object value)
        {
            this.pic3Img = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic3ImgBak(Object value)
        {
            this.pic3ImgBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic4Img(Object value)
        {
            this.pic4Img = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic4ImgBak(Object value)
        {
            this.pic4ImgBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic5Img(Object value)
        {
            this.pic5Img = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic5ImgBak(Object value)
        {
            this.pic5ImgBak = Convert.ToString(value);
        }

        /// <summary>
        /// Last numbered image slot, loaded the same way as slots 1 to 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic6Img(Object value)
        {
            this.pic6Img = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic6ImgBak(Object value)
        {
            this.pic6ImgBak = Convert.ToString(value);
        }

        /// <summary>
        /// Download address load; no event is raised and no check of its form is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAndroiddownloadUrl(Object value)
        {
            this.androiddownloadUrl = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAndroiddownloadUrlBak(Object value)
        {
            this.androiddownloadUrlBak = Convert.ToString(value);
        }

        /// <summary>
        /// Package name loads as text alongside its Bak twin's separate setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPackageNameH1(Object value)
        {
            this.packageNameH1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPackageNameH1Bak(Object value)
        {
            this.packageNameH1Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Version text is stored as received; a numeric database value becomes its string form
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPackageVersionH1(Object value)
        {
            this.packageVersionH1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPackageVersionH1Bak(Object value)
        {
            this.packageVersionH1Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Exact-short unboxing again; a driver that hands back a wider integer type for this
        /// column makes this call throw InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPause(Object value)
        {
            this.pause = (EPause) ((short) value);
        }

        /// <summary>
        /// Bak value of the pause enum, under the same short-only unboxing rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPauseBak(Object value)
        {
            this.pauseBak = (EPause) ((short) value);
        }

        /// <summary>
        /// Uses Convert.ToInt64 like the id columns, so unlike the enum columns it tolerates any
        /// boxed numeric type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeat(Object value)
        {
            this.repeat = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatBak(Object value)
        {
            this.repeatBak = Convert.ToInt64(value);
        }

        /// <summary>
        /// Single-value text column with no Bak twin to load alongside.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetReason(Object value)
        {
            this.reason = Convert.ToString(value);
        }

        /// <summary>
        /// The Bak half of the phone relation text; like the others it is filled independently of
        /// its current twin.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelationsBak(Object value)
        {
            this.phoneLibRelationsBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelations(Object value)
        {
            this.phoneLibRelations = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelationsBak(Object value)
        {
            this.appLibRelationsBak = Convert.ToString(value);
        }

        /// <summary>
        /// Relation text is kept as one opaque string; this class does not split or parse it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelations(Object value)
        {
            this.appLibRelations = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelationsBak(Object value)
        {
            this.imageLibRelationsBak = Convert.ToString(value);
        }

        /// <summary>
        /// Last of the relation strings, loaded with the same null-to-empty behaviour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelations(Object value)
        {
            this.imageLibRelations = Convert.ToString(value);
        }

        /// <summary>
        /// Convert.ToDateTime passes a boxed DateTime through, parses a string with the current
        /// culture, and returns DateTime.MinValue for null. DateTime.Kind is kept as the source
        /// supplied it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLastUpdateTime(Object value)
        {
            this.lastUpdateTime = Convert.ToDateTime(value);
        }

        /// <summary>
        /// Returns the raw field. The SqlGet methods mirror the SqlSet methods, so a writer can
        /// read every column in database form without touching the properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetUUID()
        {
            return this.uuid;
        }

        /// <summary>
        /// Plain field read; no conversion is needed because the field is already a long.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetID()
        {
            return this.id;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanUUID()
        {
            return this.planUUID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanID()
        {
            return this.planID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupUUID()
        {
            return this.groupUUID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupID()
        {
            return this.groupID;
        }

        /// <summary>
        /// Returns the int as stored; any narrowing already happened when it was loaded.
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
        /// Casts the enum to short so the value round-trips through SqlSetOnlineStatus: an enum of
        /// value 3 goes out as (short)3 and comes back through the unbox as the same member.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetOnlineStatus()
        {
            return (short) this.onlineStatus;
        }

        /// <summary>
        /// Returns the string as stored: empty by default, but null if a caller assigned null
        /// through LocalStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetLocalStatus()
        {
            return this.localStatus;
        }

        /// <summary>
        /// Same short conversion as SqlGetOnlineStatus, giving the numeric form SqlSetTag expects
        /// back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTag()
        {
            return (short) this.tag;
        }

        /// <summary>
        /// Bak tag in short form, read separately from the current tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTagBak()
        {
            return (short) this.tagBak;
        }

        /// <summary>
        /// Returns the current title text unchanged; the Bak text comes from SqlGetTitleBak.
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

        /// <summary>
        /// Plain read of the shown URL; no trimming or encoding is applied.
        /// </summary>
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

        /// <summary>
        /// Returns the H1 name text exactly as stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppnameH1()
        {
            return this.appnameH1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppnameH1Bak()
        {
            return this.appnameH1Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppdescText()
        {
            return this.appdescText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppdescTextBak()
        {
            return this.appdescTextBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppTag1()
        {
            return this.appTag1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppTag1Bak()
        {
            return this.appTag1Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppTag2()
        {
            return this.appTag2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppTag2Bak()
        {
            return this.appTag2Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppLongDescText()
        {
            return this.appLongDescText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppLongDescTextBak()
        {
            return this.appLongDescTextBak;
        }

        /// <summary>
        /// Unnumbered image slot read, independent of the six numbered getters below.
        /// </summary>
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
        public virtual string SqlGetPic1Img()
        {
            return this.pic1Img;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic1ImgBak()
        {
            return this.pic1ImgBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic2Img()
        {
            return this.pic2Img;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic2ImgBak()
        {
            return this.pic2ImgBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic3Img()
        {
            return this.pic3Img;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic3ImgBak()
        {
            return this.pic3ImgBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic4Img()
        {
            return this.pic4Img;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic4ImgBak()
        {
            return this.pic4ImgBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic5Img()
        {
            return this.pic5Img;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic5ImgBak()
        {
            return this.pic5ImgBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic6Img()
        {
            return this.pic6Img;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic6ImgBak()
        {
            return this.pic6ImgBak;
        }

        /// <summary>
        /// Download address read; empty unless something has set it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAndroiddownloadUrl()
        {
            return this.androiddownloadUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAndroiddownloadUrlBak()
        {
            return this.androiddownloadUrlBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPackageNameH1()
        {
            return this.packageNameH1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPackageNameH1Bak()
        {
            return this.packageNameH1Bak;
        }

        /// <summary>
        /// Version text read back as a string, with no parsing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPackageVersionH1()
        {
            return this.packageVersionH1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPackageVersionH1Bak()
        {
            return this.packageVersionH1Bak;
        }

        /// <summary>
        /// Pause enum in short form, matching the unboxing in SqlSetPause.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPause()
        {
            return (short) this.pause;
        }

        /// <summary>
        /// Bak pause in short form, read independently of the current value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPauseBak()
        {
            return (short) this.pauseBak;
        }

        /// <summary>
        /// Long value returned directly, no conversion in either direction.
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

        /// <summary>
        /// Reason text as stored; there is no Bak counterpart to read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetReason()
        {
            return this.reason;
        }

        /// <summary>
        /// Bak relation text, returned as one unparsed string.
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
        /// Returns the stored timestamp with whatever Kind it was given, local from the constructor
        /// or as loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime SqlGetLastUpdateTime()
        {
            return this.lastUpdateTime;
        }

        /// <summary>
        /// Gives every string column an empty value and OnlineStatus the None member, so a new
        /// object has no null text fields. The long, int, Tag and Pause fields keep their zero
        /// defaults. No event fires, because the fields are written directly and no handler can be
        /// attached yet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JW_SeniorAndroidDetail()
        {
            // The only enum given an explicit start; tag, tagBak, pause and pauseBak remain at
            // numeric 0.
            this.onlineStatus = EOnlineStatus.None;
            this.localStatus = string.Empty;
            this.title = string.Empty;
            this.titleBak = string.Empty;
            this.showUrl = string.Empty;
            this.showUrlBak = string.Empty;
            this.targetUrl = string.Empty;
            this.targetUrlBak = string.Empty;
            this.appnameH1 = string.Empty;
            this.appnameH1Bak = string.Empty;
            this.appdescText = string.Empty;
            this.appdescTextBak = string.Empty;
            this.appTag1 = string.Empty;
            this.appTag1Bak = string.Empty;
            this.appTag2 = string.Empty;
            this.appTag2Bak = string.Empty;
            this.appLongDescText = string.Empty;
            this.appLongDescTextBak = string.Empty;
            this.picImg = string.Empty;
            this.picImgBak = string.Empty;
            this.pic1Img = string.Empty;
            this.pic1ImgBak = string.Empty;
            this.pic2Img = string.Empty;
            this.pic2ImgBak = string.Empty;
            this.pic3Img = string.Empty;
            this.pic3ImgBak = string.Empty;
            this.pic4Img = string.Empty;
            this.pic4ImgBak = string.Empty;
            this.pic5Img = string.Empty;
            this.pic5ImgBak = string.Empty;
            this.pic6Img = string.Empty;
            this.pic6ImgBak = string.Empty;
            this.androiddownloadUrl = string.Empty;
            this.androiddownloadUrlBak = string.Empty;
            this.packageNameH1 = string.Empty;
            this.packageNameH1Bak = string.Empty;
            this.packageVersionH1 = string.Empty;
            this.packageVersionH1Bak = string.Empty;
            // Reason has no Bak partner, so only this one line covers it.
            this.reason = string.Empty;
            this.phoneLibRelationsBak = string.Empty;
            this.phoneLibRelations = string.Empty;
            this.appLibRelationsBak = string.Empty;
            this.appLibRelations = string.Empty;
            this.imageLibRelationsBak = string.Empty;
            this.imageLibRelations = string.Empty;
            // DateTime.Now reads the local time zone, so objects created a moment apart get
            // different stamps; loading or Copy replaces it.
            this.lastUpdateTime = DateTime.Now;
        }

        /// <summary>
        /// Runs once, before the type is first used, to set the two shared table descriptors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static JW_SeniorAndroidDetail()
        {
            TableName = "JW_SeniorAndroidDetail";
            // A single entry: rows are keyed by UUID alone, not by ID or by the plan and group
            // columns.
            Primarykey = new List<string>() {
                "UUID",
            };
        }

        /// <summary>
        /// The setter assigns and then notifies without comparing with the old value, so setting 5
        /// over 5 still raises PropertyChanged("UUID").
        /// </summary>
        public virtual long UUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.uuid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.uuid = value;
                // The notification comes after the store, so a handler reading UUID sees the new
                // value.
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
                // The literal must match the property name exactly for bindings to react; renaming
                // a property means changing its literal with it.
                this.NotifyPropertyChanged("ID");
            }
        }

        public virtual long PlanUUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.planUUID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.planUUID = value;
                this.NotifyPropertyChanged("PlanUUID");
            }
        }

        public virtual long PlanID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.planID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.planID = value;
                this.NotifyPropertyChanged("PlanID");
            }
        }

        public virtual long GroupUUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.groupUUID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.groupUUID = value;
                this.NotifyPropertyChanged("GroupUUID");
            }
        }

        public virtual long GroupID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.groupID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.groupID = value;
                this.NotifyPropertyChanged("GroupID");
            }
        }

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
        /// Typed view of the same field that SqlGetOnlineStatus exposes as a short.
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
        /// Accepts null; nothing here replaces it with an empty string, so later reads can return
        /// null.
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
        /// Any ETagType value is accepted, including numbers with no named member.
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
        /// Assigning here notifies bindings, unlike SqlSetTitle, which writes the same field
        /// silently.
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

        /// <summary>
        /// Changing TitleBak raises only its own name; bindings on Title are not told.
        /// </summary>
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

        /// <summary>
        /// Setter stores the text as given; no URL validation or normalising happens.
        /// </summary>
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

        public virtual string AppnameH1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.appnameH1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.appnameH1 = value;
                this.NotifyPropertyChanged("AppnameH1");
            }
        }

        public virtual string AppnameH1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.appnameH1Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.appnameH1Bak = value;
                this.NotifyPropertyChanged("AppnameH1Bak");
            }
        }

        public virtual string AppdescText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.appdescText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.appdescText = value;
                this.NotifyPropertyChanged("AppdescText");
            }
        }

        public virtual string AppdescTextBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.appdescTextBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.appdescTextBak = value;
                this.NotifyPropertyChanged("AppdescTextBak");
            }
        }

        public virtual string AppTag1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.appTag1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.appTag1 = value;
                this.NotifyPropertyChanged("AppTag1");
            }
        }

        public virtual string AppTag1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.appTag1Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.appTag1Bak = value;
                this.NotifyPropertyChanged("AppTag1Bak");
            }
        }

        public virtual string AppTag2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.appTag2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.appTag2 = value;
                this.NotifyPropertyChanged("AppTag2");
            }
        }

        public virtual string AppTag2Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.appTag2Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.appTag2Bak = value;
                this.NotifyPropertyChanged("AppTag2Bak");
            }
        }

        public virtual string AppLongDescText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.appLongDescText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.appLongDescText = value;
                this.NotifyPropertyChanged("AppLongDescText");
            }
        }

        public virtual string AppLongDescTextBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.appLongDescTextBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.appLongDescTextBak = value;
                this.NotifyPropertyChanged("AppLongDescTextBak");
            }
        }

        /// <summary>
        /// Image slot outside the numbered sequence, with its own notification name.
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

        /// <summary>
        /// First numbered image property; each of Pic1Img to Pic6Img raises its own name and no
        /// shared event.
        /// </summary>
        public virtual string Pic1Img
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pic1Img;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pic1Img = value;
                this.NotifyPropertyChanged("Pic1Img");
            }
        }

        public virtual string Pic1ImgBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pic1ImgBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pic1ImgBak = value;
                this.NotifyPropertyChanged("Pic1ImgBak");
            }
        }

        public virtual string Pic2Img
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pic2Img;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pic2Img = value;
                this.NotifyPropertyChanged("Pic2Img");
            }
        }

        public virtual string Pic2ImgBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pic2ImgBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pic2ImgBak = value;
                this.NotifyPropertyChanged("Pic2ImgBak");
            }
        }

        public virtual string Pic3Img
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pic3Img;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pic3Img = value;
                this.NotifyPropertyChanged("Pic3Img");
            }
        }

        public virtual string Pic3ImgBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pic3ImgBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pic3ImgBak = value;
                this.NotifyPropertyChanged("Pic3ImgBak");
            }
        }

        public virtual string Pic4Img
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pic4Img;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pic4Img = value;
                this.NotifyPropertyChanged("Pic4Img");
            }
        }

        public virtual string Pic4ImgBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pic4ImgBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pic4ImgBak = value;
                this.NotifyPropertyChanged("Pic4ImgBak");
            }
        }

        public virtual string Pic5Img
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pic5Img;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pic5Img = value;
                this.NotifyPropertyChanged("Pic5Img");
            }
        }

        public virtual string Pic5ImgBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pic5ImgBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pic5ImgBak = value;
                this.NotifyPropertyChanged("Pic5ImgBak");
            }
        }

        public virtual string Pic6Img
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pic6Img;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pic6Img = value;
                this.NotifyPropertyChanged("Pic6Img");
            }
        }

        public virtual string Pic6ImgBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pic6ImgBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pic6ImgBak = value;
                this.NotifyPropertyChanged("Pic6ImgBak");
            }
        }

        /// <summary>
        /// Notifies under the exact name AndroiddownloadUrl, casing included.
        /// </summary>
        public virtual string AndroiddownloadUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.androiddownloadUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.androiddownloadUrl = value;
                this.NotifyPropertyChanged("AndroiddownloadUrl");
            }
        }

        public virtual string AndroiddownloadUrlBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.androiddownloadUrlBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.androiddownloadUrlBak = value;
                this.NotifyPropertyChanged("AndroiddownloadUrlBak");
            }
        }

        public virtual string PackageNameH1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.packageNameH1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.packageNameH1 = value;
                this.NotifyPropertyChanged("PackageNameH1");
            }
        }

        public virtual string PackageNameH1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.packageNameH1Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.packageNameH1Bak = value;
                this.NotifyPropertyChanged("PackageNameH1Bak");
            }
        }

        public virtual string PackageVersionH1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.packageVersionH1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.packageVersionH1 = value;
                this.NotifyPropertyChanged("PackageVersionH1");
            }
        }

        public virtual string PackageVersionH1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.packageVersionH1Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.packageVersionH1Bak = value;
                this.NotifyPropertyChanged("PackageVersionH1Bak");
            }
        }

        /// <summary>
        /// Stores any EPause value as given; SqlGetPause later narrows it to short.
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
        /// Long setter with no range check; negative values are stored as is.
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
        /// Single value with no Bak partner, notified like every other property.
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

        /// <summary>
        /// Bak relation text, settable on its own without touching PhoneLibRelations.
        /// </summary>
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

        /// <summary>
        /// Last relation property, following the same store-then-notify order.
        /// </summary>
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
        /// Other setters do not update this stamp; each touches only its own field, so a caller
        /// wanting a current time sets it explicitly.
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
                // Raised last during Copy, after all other columns are in place.
                this.NotifyPropertyChanged("LastUpdateTime");
            }
        }

    }
}
