/*
 * Holds one record's identifiers, statuses and six numbered groups of text fields, and moves it
 * between bound UI code and a database layer along three parallel paths. The public properties
 * write a field and then raise PropertyChanged, so every assignment through them, including each
 * step of Copy, can be observed. The SqlSet methods write the same fields straight from untyped
 * column values and raise nothing. The SqlGet methods read the fields back, with enum fields
 * narrowed to short. Tag, Pause, Repeat and the thirty numbered text fields each have a
 * Bak-suffixed twin that is stored, copied and converted exactly like it, while the table name and
 * key column are fixed once per type in the static constructor.
 */
using Pro.Common;
using System;
using System.Collections.Generic;
using Editor.Domain.CommEnum;
namespace Editor.Domain.EditorDB
{
    using Pro.Common;
    using Editor.Domain.CommEnum;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
using rkZwrtH8cwGXtQeF6J;
    
    /// <summary>
    /// Bindable record type. Every property is virtual, so a subclass can intercept reads and
    /// writes. The SqlSet and SqlGet methods are virtual as well, but they work on the backing
    /// fields directly. Overriding a property therefore does not change what the database path
    /// reads or writes, and overriding a SqlSet method does not change what the property returns
    /// unless both are overridden together.
    /// </summary>
    public class JW_Lists : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for UUID. It is the only field whose notification string also appears in
        /// Primarykey, so it is the value a database layer would match on. It stays 0 from the
        /// constructor until a setter or Copy assigns it.
        /// </summary>
        private long uuid;
        /// <summary>
        /// Backing field for ID. It is a second long identifier that is independent of uuid, and
        /// nothing in this class keeps the two consistent with each other.
        /// </summary>
        private long id;
        /// <summary>
        /// The plan and group identifiers come as UUID and ID pairs, the same way the record's own
        /// identifiers do. All four are plain longs that start at 0, with no check that a matching
        /// plan or group exists.
        /// </summary>
        private long planUuid;
        private long planId;
        private long groupUuid;
        private long groupId;
        /// <summary>
        /// Raw int status with no enum type. SqlSetConflictsStatus fills it through
        /// Convert.ToInt32, so a boxed long 7L from a reader arrives as 7, while 3000000000L throws
        /// OverflowException.
        /// </summary>
        private int conflictsStatus;
        /// <summary>
        /// Int status paired in name with repeat below, but stored and converted separately.
        /// Changing one never touches the other.
        /// </summary>
        private int repeatStatus;
        /// <summary>
        /// Enum status that the constructor explicitly starts at EOnlineStatus.None. It crosses the
        /// database boundary as a short, both in SqlGetOnlineStatus and in the unboxing cast in
        /// SqlSetOnlineStatus.
        /// </summary>
        private EOnlineStatus onlineStatus;
        /// <summary>
        /// Free-form string status rather than an enum, so any text is accepted. The constructor
        /// starts it as string.Empty, but the property setter can still make it null.
        /// </summary>
        private string localStatus;
        /// <summary>
        /// Enum tag and its Bak twin. Neither the constructor nor any method here gives them a
        /// value, so both start as the enum's zero value until assigned.
        /// </summary>
        private ETagType tag;
        private ETagType tagBak;
        /// <summary>
        /// Enum pause flag and its twin. Like tag, they start at the zero value and are converted
        /// to and from short at the database boundary.
        /// </summary>
        private EPause pause;
        private EPause pauseBak;
        /// <summary>
        /// Long counter with a Bak twin. It is distinct from the int repeatStatus above and is
        /// converted with Convert.ToInt64 when loaded.
        /// </summary>
        private long repeat;
        private long repeatBak;
        /// <summary>
        /// First of thirty text fields arranged as six numbered groups of five (title, description,
        /// text, url, clickTitle). Each has a Bak twin, which makes sixty strings. The constructor
        /// sets all sixty to string.Empty, so they start non-null.
        /// </summary>
        private string title1;
        private string title1Bak;
        private string description1;
        private string description1Bak;
        private string text1;
        private string text1Bak;
        private string url1;
        private string url1Bak;
        private string clickTitle1;
        private string clickTitle1Bak;
        private string title2;
        private string title2Bak;
        private string description2;
        private string description2Bak;
        private string text2;
        private string text2Bak;
        private string url2;
        private string url2Bak;
        private string clickTitle2;
        private string clickTitle2Bak;
        /// <summary>
        /// Group 3 repeats the same five-field-plus-twin layout as groups 1 and 2. Adding a field
        /// to one group means adding it to the property list, Copy, the constructor, SqlSet, SqlGet
        /// and the Column constants for each group.
        /// </summary>
        private string title3;
        private string title3Bak;
        private string description3;
        private string description3Bak;
        private string text3;
        private string text3Bak;
        private string url3;
        private string url3Bak;
        private string clickTitle3;
        private string clickTitle3Bak;
        private string title4;
        private string title4Bak;
        private string description4;
        private string description4Bak;
        private string text4;
        private string text4Bak;
        private string url4;
        private string url4Bak;
        private string clickTitle4;
        private string clickTitle4Bak;
        private string title5;
        private string title5Bak;
        private string description5;
        private string description5Bak;
        private string text5;
        private string text5Bak;
        private string url5;
        private string url5Bak;
        private string clickTitle5;
        private string clickTitle5Bak;
        private string title6;
        private string title6Bak;
        private string description6;
        private string description6Bak;
        private string text6;
        private string text6Bak;
        private string url6;
        private string url6Bak;
        private string clickTitle6;
        private string clickTitle6Bak;
        /// <summary>
        /// Free text with no Bak twin and no Column constant. It is carried through Copy, SqlSet
        /// and SqlGet like the other strings.
        /// </summary>
        private string cause;
        /// <summary>
        /// Timestamp that the constructor sets to the local clock. It is only replaced by the
        /// property, Copy or SqlSetLastUpdateTime, and no other setter in the class refreshes it
        /// when fields change.
        /// </summary>
        private System.DateTime lastUpdateTime;

        /// <summary>
        /// Assigned once in the static constructor and read-only afterward. It names the table that
        /// a database layer pairs with this type.
        /// </summary>
        public static readonly string TableName;

        /// <summary>
        /// Holds exactly one entry, the same string that the UUID setter passes to
        /// NotifyPropertyChanged. This ties the key column to the uuid field.
        /// </summary>
        public static readonly List<string> Primarykey;

        /// <summary>
        /// Every property setter here follows this shape: assign the field, then notify. There is
        /// no equality check, so assigning the value a property already holds still raises
        /// PropertyChanged, and a handler that writes back to the same property would recurse.
        /// </summary>
        public virtual long UUID
        {
            get
            {
                return this.uuid;
            }
            set
            {
                uuid = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(7398));
            }
        }

        /// <summary>
        /// Independent of UUID. Setting one never changes the other, and each raises its own
        /// notification.
        /// </summary>
        public virtual long ID
        {
            get
            {
                return this.id;
            }
            set
            {
                id = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(5178));
            }
        }

        /// <summary>
        /// Plan identifiers are exposed as a UUID and ID pair. Each setter notifies separately, so
        /// a handler that needs both values should expect two events when both change.
        /// </summary>
        public virtual long PlanUUID
        {
            get
            {
                return this.planUuid;
            }
            set
            {
                planUuid = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(8368));
            }
        }

        public virtual long PlanID
        {
            get
            {
                return this.planId;
            }
            set
            {
                planId = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(5508));
            }
        }

        /// <summary>
        /// Group identifiers mirror the plan pair above, with the same separate notifications and
        /// no cross-validation.
        /// </summary>
        public virtual long GroupUUID
        {
            get
            {
                return this.groupUuid;
            }
            set
            {
                groupUuid = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(8388));
            }
        }

        public virtual long GroupID
        {
            get
            {
                return this.groupId;
            }
            set
            {
                groupId = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(5524));
            }
        }

        /// <summary>
        /// Accepts any int. SqlSetConflictsStatus bypasses this setter, so values loaded from the
        /// database produce no notification.
        /// </summary>
        public virtual int ConflictsStatus
        {
            get
            {
                return this.conflictsStatus;
            }
            set
            {
                conflictsStatus = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(8410));
            }
        }

        public virtual int RepeatStatus
        {
            get
            {
                return this.repeatStatus;
            }
            set
            {
                repeatStatus = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(8444));
            }
        }

        /// <summary>
        /// Assigning an enum value outside the defined members compiles and is stored unchanged,
        /// because neither this setter nor SqlSetOnlineStatus checks Enum.IsDefined.
        /// </summary>
        public virtual EOnlineStatus OnlineStatus
        {
            get
            {
                return this.onlineStatus;
            }
            set
            {
                onlineStatus = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(7794));
            }
        }

        /// <summary>
        /// Unlike the constructor, this setter accepts null. After LocalStatus = null,
        /// SqlGetLocalStatus returns null rather than an empty string.
        /// </summary>
        public virtual string LocalStatus
        {
            get
            {
                return this.localStatus;
            }
            set
            {
                localStatus = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(7768));
            }
        }

        /// <summary>
        /// Tag and TagBak are set independently. Writing Tag leaves TagBak unchanged, and the
        /// reverse is also true.
        /// </summary>
        public virtual ETagType Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                tag = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(7506));
            }
        }

        public virtual ETagType TagBak
        {
            get
            {
                return this.tagBak;
            }
            set
            {
                tagBak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(7848));
            }
        }

        /// <summary>
        /// Pause and PauseBak are separate notifying properties over the two EPause fields. Copy
        /// assigns Pause first and PauseBak immediately after.
        /// </summary>
        public virtual EPause Pause
        {
            get
            {
                return this.pause;
            }
            set
            {
                pause = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(8472));
            }
        }

        public virtual EPause PauseBak
        {
            get
            {
                return this.pauseBak;
            }
            set
            {
                pauseBak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(8486));
            }
        }

        /// <summary>
        /// Long-valued counter. The setter takes any long, including negatives, since there is no
        /// range check.
        /// </summary>
        public virtual long Repeat
        {
            get
            {
                return this.repeat;
            }
            set
            {
                repeat = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(8506));
            }
        }

        /// <summary>
        /// Twin of Repeat, with no synchronization between the two in this class.
        /// </summary>
        public virtual long RepeatBak
        {
            get
            {
                return this.repeatBak;
            }
            set
            {
                repeatBak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(8522));
            }
        }

        /// <summary>
        /// Group 1 starts here. Each of its five fields is followed by its Bak twin, and every one
        /// of those ten setters notifies.
        /// </summary>
        public virtual string Title1
        {
            get
            {
                return this.title1;
            }
            set
            {
                title1 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(8544));
            }
        }

        public virtual string Title1Bak
        {
            get
            {
                return this.title1Bak;
            }
            set
            {
                title1Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(8560));
            }
        }

        /// <summary>
        /// Like every text property, this accepts null even though the constructor gave the field
        /// string.Empty.
        /// </summary>
        public virtual string Description1
        {
            get
            {
                return this.description1;
            }
            set
            {
                description1 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13546));
            }
        }

        public virtual string Description1Bak
        {
            get
            {
                return this.description1Bak;
            }
            set
            {
                description1Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13574));
            }
        }

        public virtual string Text1
        {
            get
            {
                return this.text1;
            }
            set
            {
                text1 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12542));
            }
        }

        public virtual string Text1Bak
        {
            get
            {
                return this.text1Bak;
            }
            set
            {
                text1Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12556));
            }
        }

        public virtual string Url1
        {
            get
            {
                return this.url1;
            }
            set
            {
                url1 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12576));
            }
        }

        public virtual string Url1Bak
        {
            get
            {
                return this.url1Bak;
            }
            set
            {
                url1Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12588));
            }
        }

        /// <summary>
        /// Last field of group 1. Its Bak twin follows, and then group 2 begins with Title2.
        /// </summary>
        public virtual string ClickTitle1
        {
            get
            {
                return this.clickTitle1;
            }
            set
            {
                clickTitle1 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13608));
            }
        }

        public virtual string ClickTitle1Bak
        {
            get
            {
                return this.clickTitle1Bak;
            }
            set
            {
                clickTitle1Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13634));
            }
        }

        /// <summary>
        /// Group 2 mirrors group 1 field for field. Only the backing fields and notification
        /// strings differ.
        /// </summary>
        public virtual string Title2
        {
            get
            {
                return this.title2;
            }
            set
            {
                title2 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(9310));
            }
        }

        public virtual string Title2Bak
        {
            get
            {
                return this.title2Bak;
            }
            set
            {
                title2Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(9326));
            }
        }

        public virtual string Description2
        {
            get
            {
                return this.description2;
            }
            set
            {
                description2 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13666));
            }
        }

        public virtual string Description2Bak
        {
            get
            {
                return this.description2Bak;
            }
            set
            {
                description2Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13694));
            }
        }

        public virtual string Text2
        {
            get
            {
                return this.text2;
            }
            set
            {
                text2 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12640));
            }
        }

        public virtual string Text2Bak
        {
            get
            {
                return this.text2Bak;
            }
            set
            {
                text2Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12654));
            }
        }

        public virtual string Url2
        {
            get
            {
                return this.url2;
            }
            set
            {
                url2 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12674));
            }
        }

        public virtual string Url2Bak
        {
            get
            {
                return this.url2Bak;
            }
            set
            {
                url2Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12686));
            }
        }

        public virtual string ClickTitle2
        {
            get
            {
                return this.clickTitle2;
            }
            set
            {
                clickTitle2 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13728));
            }
        }

        public virtual string ClickTitle2Bak
        {
            get
            {
                return this.clickTitle2Bak;
            }
            set
            {
                clickTitle2Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13754));
            }
        }

        /// <summary>
        /// Group 3 has the same ten notifying properties as groups 1 and 2.
        /// </summary>
        public virtual string Title3
        {
            get
            {
                return this.title3;
            }
            set
            {
                title3 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(10076));
            }
        }

        public virtual string Title3Bak
        {
            get
            {
                return this.title3Bak;
            }
            set
            {
                title3Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(10092));
            }
        }

        public virtual string Description3
        {
            get
            {
                return this.description3;
            }
            set
            {
                description3 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13786));
            }
        }

        public virtual string Description3Bak
        {
            get
            {
                return this.description3Bak;
            }
            set
            {
                description3Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13814));
            }
        }

        public virtual string Text3
        {
            get
            {
                return this.text3;
            }
            set
            {
                text3 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12738));
            }
        }

        public virtual string Text3Bak
        {
            get
            {
                return this.text3Bak;
            }
            set
            {
                text3Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12752));
            }
        }

        public virtual string Url3
        {
            get
            {
                return this.url3;
            }
            set
            {
                url3 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12772));
            }
        }

        public virtual string Url3Bak
        {
            get
            {
                return this.url3Bak;
            }
            set
            {
                url3Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12784));
            }
        }

        public virtual string ClickTitle3
        {
            get
            {
                return this.clickTitle3;
            }
            set
            {
                clickTitle3 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13848));
            }
        }

        public virtual string ClickTitle3Bak
        {
            get
            {
                return this.clickTitle3Bak;
            }
            set
            {
                clickTitle3Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13874));
            }
        }

        /// <summary>
        /// Group 4 follows the same pattern.
        /// </summary>
        public virtual string Title4
        {
            get
            {
                return this.title4;
            }
            set
            {
                title4 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13906));
            }
        }

        public virtual string Title4Bak
        {
            get
            {
                return this.title4Bak;
            }
            set
            {
                title4Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13922));
            }
        }

        public virtual string Description4
        {
            get
            {
                return this.description4;
            }
            set
            {
                description4 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13944));
            }
        }

        public virtual string Description4Bak
        {
            get
            {
                return this.description4Bak;
            }
            set
            {
                description4Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13972));
            }
        }

        public virtual string Text4
        {
            get
            {
                return this.text4;
            }
            set
            {
                text4 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12836));
            }
        }

        public virtual string Text4Bak
        {
            get
            {
                return this.text4Bak;
            }
            set
            {
                text4Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12850));
            }
        }

        public virtual string Url4
        {
            get
            {
                return this.url4;
            }
            set
            {
                url4 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12870));
            }
        }

        public virtual string Url4Bak
        {
            get
            {
                return this.url4Bak;
            }
            set
            {
                url4Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12882));
            }
        }

        public virtual string ClickTitle4
        {
            get
            {
                return this.clickTitle4;
            }
            set
            {
                clickTitle4 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(14006));
            }
        }

        public virtual string ClickTitle4Bak
        {
            get
            {
                return this.clickTitle4Bak;
            }
            set
            {
                clickTitle4Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(14032));
            }
        }

        /// <summary>
        /// Group 5 follows the same pattern.
        /// </summary>
        public virtual string Title5
        {
            get
            {
                return this.title5;
            }
            set
            {
                title5 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(14064));
            }
        }

        public virtual string Title5Bak
        {
            get
            {
                return this.title5Bak;
            }
            set
            {
                title5Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(14080));
            }
        }

        public virtual string Description5
        {
            get
            {
                return this.description5;
            }
            set
            {
                description5 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(14102));
            }
        }

        public virtual string Description5Bak
        {
            get
            {
                return this.description5Bak;
            }
            set
            {
                description5Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(14130));
            }
        }

        public virtual string Text5
        {
            get
            {
                return this.text5;
            }
            set
            {
                text5 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12934));
            }
        }

        public virtual string Text5Bak
        {
            get
            {
                return this.text5Bak;
            }
            set
            {
                text5Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12948));
            }
        }

        public virtual string Url5
        {
            get
            {
                return this.url5;
            }
            set
            {
                url5 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12968));
            }
        }

        public virtual string Url5Bak
        {
            get
            {
                return this.url5Bak;
            }
            set
            {
                url5Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(12980));
            }
        }

        public virtual string ClickTitle5
        {
            get
            {
                return this.clickTitle5;
            }
            set
            {
                clickTitle5 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(14164));
            }
        }

        public virtual string ClickTitle5Bak
        {
            get
            {
                return this.clickTitle5Bak;
            }
            set
            {
                clickTitle5Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(14190));
            }
        }

        /// <summary>
        /// Group 6 is the last group. Cause and LastUpdateTime follow it.
        /// </summary>
        public virtual string Title6
        {
            get
            {
                return this.title6;
            }
            set
            {
                title6 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(14222));
            }
        }

        public virtual string Title6Bak
        {
            get
            {
                return this.title6Bak;
            }
            set
            {
                title6Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(14238));
            }
        }

        public virtual string Description6
        {
            get
            {
                return this.description6;
            }
            set
            {
                description6 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(14260));
            }
        }

        public virtual string Description6Bak
        {
            get
            {
                return this.description6Bak;
            }
            set
            {
                description6Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(14288));
            }
        }

        public virtual string Text6
        {
            get
            {
                return this.text6;
            }
            set
            {
                text6 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13032));
            }
        }

        public virtual string Text6Bak
        {
            get
            {
                return this.text6Bak;
            }
            set
            {
                text6Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13046));
            }
        }

        public virtual string Url6
        {
            get
            {
                return this.url6;
            }
            set
            {
                url6 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13066));
            }
        }

        public virtual string Url6Bak
        {
            get
            {
                return this.url6Bak;
            }
            set
            {
                url6Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(13078));
            }
        }

        public virtual string ClickTitle6
        {
            get
            {
                return this.clickTitle6;
            }
            set
            {
                clickTitle6 = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(14322));
            }
        }

        public virtual string ClickTitle6Bak
        {
            get
            {
                return this.clickTitle6Bak;
            }
            set
            {
                clickTitle6Bak = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(14348));
            }
        }

        /// <summary>
        /// Cause has no Bak twin, but it notifies like every other property.
        /// </summary>
        public virtual string Cause
        {
            get
            {
                return this.cause;
            }
            set
            {
                cause = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(10842));
            }
        }

        /// <summary>
        /// The DateTime is stored as given, with its Kind unchanged. A value read from the database
        /// through SqlSetLastUpdateTime can therefore carry a different Kind than the local time
        /// the constructor assigns.
        /// </summary>
        public virtual System.DateTime LastUpdateTime
        {
            get
            {
                return this.lastUpdateTime;
            }
            set
            {
                lastUpdateTime = value;
                this.NotifyPropertyChanged(E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(5124));
            }
        }

        /// <summary>
        /// Null until a handler is attached. Until then every property setter and Copy run with no
        /// notification cost beyond the null test.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so outside code can raise change events for any name. The info string is passed
        /// through unchecked, and the sender is always this instance. With no handlers attached the
        /// call does nothing.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Field-by-field overwrite from another instance. A null source leaves this instance
        /// untouched. Each assignment goes through a property setter, so a bound instance receives
        /// 78 separate PropertyChanged events, in the order of the lines below.
        /// </summary>
        public virtual void Copy(JW_Lists aSource)
        {
            if ((aSource != null))
            {
                // UUID and ID are overwritten as well, so after Copy this instance carries the
                // source's identity, not just its content. A handler reacting to the UUID event
                // already sees the new UUID but still sees the old Title1 and every later field.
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
                this.Pause = aSource.Pause;
                this.PauseBak = aSource.PauseBak;
                this.Repeat = aSource.Repeat;
                this.RepeatBak = aSource.RepeatBak;
                // Strings are assigned by reference. Because .NET strings are immutable, later
                // changes to the source's properties do not affect this instance.
                this.Title1 = aSource.Title1;
                this.Title1Bak = aSource.Title1Bak;
                this.Description1 = aSource.Description1;
                this.Description1Bak = aSource.Description1Bak;
                this.Text1 = aSource.Text1;
                this.Text1Bak = aSource.Text1Bak;
                this.Url1 = aSource.Url1;
                this.Url1Bak = aSource.Url1Bak;
                this.ClickTitle1 = aSource.ClickTitle1;
                this.ClickTitle1Bak = aSource.ClickTitle1Bak;
                this.Title2 = aSource.Title2;
                this.Title2Bak = aSource.Title2Bak;
                this.Description2 = aSource.Description2;
                this.Description2Bak = aSource.Description2Bak;
                this.Text2 = aSource.Text2;
                this.Text2Bak = aSource.Text2Bak;
                this.Url2 = aSource.Url2;
                this.Url2Bak = aSource.Url2Bak;
                this.ClickTitle2 = aSource.ClickTitle2;
                this.ClickTitle2Bak = aSource.ClickTitle2Bak;
                this.Title3 = aSource.Title3;
                this.Title3Bak = aSource.Title3Bak;
                this.Description3 = aSource.Description3;
                this.Description3Bak = aSource.Description3Bak;
                this.Text3 = aSource.Text3;
                this.Text3Bak = aSource.Text3Bak;
                this.Url3 = aSource.Url3;
                this.Url3Bak = aSource.Url3Bak;
                this.ClickTitle3 = aSource.ClickTitle3;
                this.ClickTitle3Bak = aSource.ClickTitle3Bak;
                this.Title4 = aSource.Title4;
                this.Title4Bak = aSource.Title4Bak;
                this.Description4 = aSource.Description4;
                this.Description4Bak = aSource.Description4Bak;
                this.Text4 = aSource.Text4;
                this.Text4Bak = aSource.Text4Bak;
                this.Url4 = aSource.Url4;
                this.Url4Bak = aSource.Url4Bak;
                this.ClickTitle4 = aSource.ClickTitle4;
                this.ClickTitle4Bak = aSource.ClickTitle4Bak;
                this.Title5 = aSource.Title5;
                this.Title5Bak = aSource.Title5Bak;
                this.Description5 = aSource.Description5;
                this.Description5Bak = aSource.Description5Bak;
                this.Text5 = aSource.Text5;
                this.Text5Bak = aSource.Text5Bak;
                this.Url5 = aSource.Url5;
                this.Url5Bak = aSource.Url5Bak;
                this.ClickTitle5 = aSource.ClickTitle5;
                this.ClickTitle5Bak = aSource.ClickTitle5Bak;
                this.Title6 = aSource.Title6;
                this.Title6Bak = aSource.Title6Bak;
                this.Description6 = aSource.Description6;
                this.Description6Bak = aSource.Description6Bak;
                this.Text6 = aSource.Text6;
                this.Text6Bak = aSource.Text6Bak;
                this.Url6 = aSource.Url6;
                this.Url6Bak = aSource.Url6Bak;
                this.ClickTitle6 = aSource.ClickTitle6;
                this.ClickTitle6Bak = aSource.ClickTitle6Bak;
                this.Cause = aSource.Cause;
                // The source's timestamp is copied as is, so Copy does not mark this instance as
                // freshly updated.
                this.LastUpdateTime = aSource.LastUpdateTime;
            }
        }

        /// <summary>
        /// Every SqlSet method writes the backing field directly, with no PropertyChanged. Loading
        /// a row from the database is silent to bound UI. Convert.ToInt64 maps null to 0, parses
        /// "42" to 42, rounds 2.5m to 2 by banker's rounding, and throws InvalidCastException on
        /// DBNull.
        /// </summary>
        public virtual void SqlSetUUID(object value)
        {
            this.uuid = Convert.ToInt64(value);
        }

        /// <summary>
        /// Same conversion as SqlSetUUID. A boxed int, short or decimal column value all become a
        /// long here.
        /// </summary>
        public virtual void SqlSetID(object value)
        {
            this.id = Convert.ToInt64(value);
        }

        /// <summary>
        /// Plan and group identifiers load the same way: Convert.ToInt64, no event, null becomes 0.
        /// </summary>
        public virtual void SqlSetPlanUUID(object value)
        {
            this.planUuid = Convert.ToInt64(value);
        }

        public virtual void SqlSetPlanID(object value)
        {
            this.planId = Convert.ToInt64(value);
        }

        public virtual void SqlSetGroupUUID(object value)
        {
            this.groupUuid = Convert.ToInt64(value);
        }

        public virtual void SqlSetGroupID(object value)
        {
            this.groupId = Convert.ToInt64(value);
        }

        /// <summary>
        /// Convert.ToInt32 narrows with a check. A boxed long 12L gives 12, 5000000000L throws
        /// OverflowException, and null gives 0.
        /// </summary>
        public virtual void SqlSetConflictsStatus(object value)
        {
            this.conflictsStatus = Convert.ToInt32(value);
        }

        /// <summary>
        /// Same int conversion as ConflictsStatus.
        /// </summary>
        public virtual void SqlSetRepeatStatus(object value)
        {
            this.repeatStatus = Convert.ToInt32(value);
        }

        /// <summary>
        /// Unlike the Convert-based setters, this unboxes, so the value must be a boxed short
        /// exactly. A boxed int 1 throws InvalidCastException and null throws
        /// NullReferenceException. The short is then cast to the enum without checking it is a
        /// defined member.
        /// </summary>
        public virtual void SqlSetOnlineStatus(object value)
        {
            this.onlineStatus = ((EOnlineStatus)(System.Int16)(value));
        }

        /// <summary>
        /// Convert.ToString turns null and DBNull into string.Empty, so values loaded here are
        /// never null even though the property setter allows null. Non-string values are formatted
        /// with the current culture.
        /// </summary>
        public virtual void SqlSetLocalStatus(object value)
        {
            this.localStatus = Convert.ToString(value);
        }

        /// <summary>
        /// Same exact-short unboxing rule as SqlSetOnlineStatus. A column read back as any other
        /// numeric type must be converted to short before this call.
        /// </summary>
        public virtual void SqlSetTag(object value)
        {
            this.tag = ((ETagType)(System.Int16)(value));
        }

        /// <summary>
        /// Identical to SqlSetTag but targets the twin field.
        /// </summary>
        public virtual void SqlSetTagBak(object value)
        {
            this.tagBak = ((ETagType)(System.Int16)(value));
        }

        /// <summary>
        /// The EPause fields load through the same short unboxing. A boxed byte or int fails here
        /// rather than being widened or narrowed.
        /// </summary>
        public virtual void SqlSetPause(object value)
        {
            this.pause = ((EPause)(System.Int16)(value));
        }

        public virtual void SqlSetPauseBak(object value)
        {
            this.pauseBak = ((EPause)(System.Int16)(value));
        }

        /// <summary>
        /// Loaded through Convert.ToInt64, like the identifiers, so it is more permissive than the
        /// enum loaders.
        /// </summary>
        public virtual void SqlSetRepeat(object value)
        {
            this.repeat = Convert.ToInt64(value);
        }

        public virtual void SqlSetRepeatBak(object value)
        {
            this.repeatBak = Convert.ToInt64(value);
        }

        /// <summary>
        /// The sixty text loaders below all use Convert.ToString. A missing column value becomes
        /// string.Empty, which matches what the constructor assigns.
        /// </summary>
        public virtual void SqlSetTitle1(object value)
        {
            this.title1 = Convert.ToString(value);
        }

        public virtual void SqlSetTitle1Bak(object value)
        {
            this.title1Bak = Convert.ToString(value);
        }

        public virtual void SqlSetDescription1(object value)
        {
            this.description1 = Convert.ToString(value);
        }

        public virtual void SqlSetDescription1Bak(object value)
        {
            this.description1Bak = Convert.ToString(value);
        }

        public virtual void SqlSetText1(object value)
        {
            this.text1 = Convert.ToString(value);
        }

        public virtual void SqlSetText1Bak(object value)
        {
            this.text1Bak = Convert.ToString(value);
        }

        public virtual void SqlSetUrl1(object value)
        {
            this.url1 = Convert.ToString(value);
        }

        public virtual void SqlSetUrl1Bak(object value)
        {
            this.url1Bak = Convert.ToString(value);
        }

        public virtual void SqlSetClickTitle1(object value)
        {
            this.clickTitle1 = Convert.ToString(value);
        }

        public virtual void SqlSetClickTitle1Bak(object value)
        {
            this.clickTitle1Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Group 2 loaders, same conversion and no events.
        /// </summary>
        public virtual void SqlSetTitle2(object value)
        {
            this.title2 = Convert.ToString(value);
        }

        public virtual void SqlSetTitle2Bak(object value)
        {
            this.title2Bak = Convert.ToString(value);
        }

        public virtual void SqlSetDescription2(object value)
        {
            this.description2 = Convert.ToString(value);
        }

        public virtual void SqlSetDescription2Bak(object value)
        {
            this.description2Bak = Convert.ToString(value);
        }

        public virtual void SqlSetText2(object value)
        {
            this.text2 = Convert.ToString(value);
        }

        public virtual void SqlSetText2Bak(object value)
        {
            this.text2Bak = Convert.ToString(value);
        }

        public virtual void SqlSetUrl2(object value)
        {
            this.url2 = Convert.ToString(value);
        }

        public virtual void SqlSetUrl2Bak(object value)
        {
            this.url2Bak = Convert.ToString(value);
        }

        public virtual void SqlSetClickTitle2(object value)
        {
            this.clickTitle2 = Convert.ToString(value);
        }

        public virtual void SqlSetClickTitle2Bak(object value)
        {
            this.clickTitle2Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Group 3 loaders, same conversion and no events.
        /// </summary>
        public virtual void SqlSetTitle3(object value)
        {
            this.title3 = Convert.ToString(value);
        }

        public virtual void SqlSetTitle3Bak(object value)
        {
            this.title3Bak = Convert.ToString(value);
        }

        public virtual void SqlSetDescription3(object value)
        {
            this.description3 = Convert.ToString(value);
        }

        public virtual void SqlSetDescription3Bak(object value)
        {
            this.description3Bak = Convert.ToString(value);
        }

        public virtual void SqlSetText3(object value)
        {
            this.text3 = Convert.ToString(value);
        }

        public virtual void SqlSetText3Bak(object value)
        {
            this.text3Bak = Convert.ToString(value);
        }

        public virtual void SqlSetUrl3(object value)
        {
            this.url3 = Convert.ToString(value);
        }

        public virtual void SqlSetUrl3Bak(object value)
        {
            this.url3Bak = Convert.ToString(value);
        }

        public virtual void SqlSetClickTitle3(object value)
        {
            this.clickTitle3 = Convert.ToString(value);
        }

        public virtual void SqlSetClickTitle3Bak(object value)
        {
            this.clickTitle3Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Group 4 loaders, same conversion and no events.
        /// </summary>
        public virtual void SqlSetTitle4(object value)
        {
            this.title4 = Convert.ToString(value);
        }

        public virtual void SqlSetTitle4Bak(object value)
        {
            this.title4Bak = Convert.ToString(value);
        }

        public virtual void SqlSetDescription4(object value)
        {
            this.description4 = Convert.ToString(value);
        }

        public virtual void SqlSetDescription4Bak(object value)
        {
            this.description4Bak = Convert.ToString(value);
        }

        public virtual void SqlSetText4(object value)
        {
            this.text4 = Convert.ToString(value);
        }

        public virtual void SqlSetText4Bak(object value)
        {
            this.text4Bak = Convert.ToString(value);
        }

        public virtual void SqlSetUrl4(object value)
        {
            this.url4 = Convert.ToString(value);
        }

        public virtual void SqlSetUrl4Bak(object value)
        {
            this.url4Bak = Convert.ToString(value);
        }

        public virtual void SqlSetClickTitle4(object value)
        {
            this.clickTitle4 = Convert.ToString(value);
        }

        public virtual void SqlSetClickTitle4Bak(object value)
        {
            this.clickTitle4Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Group 5 loaders, same conversion and no events.
        /// </summary>
        public virtual void SqlSetTitle5(object value)
        {
            this.title5 = Convert.ToString(value);
        }

        public virtual void SqlSetTitle5Bak(object value)
        {
            this.title5Bak = Convert.ToString(value);
        }

        public virtual void SqlSetDescription5(object value)
        {
            this.description5 = Convert.ToString(value);
        }

        public virtual void SqlSetDescription5Bak(object value)
        {
            this.description5Bak = Convert.ToString(value);
        }

        public virtual void SqlSetText5(object value)
        {
            this.text5 = Convert.ToString(value);
        }

        public virtual void SqlSetText5Bak(object value)
        {
            this.text5Bak = Convert.ToString(value);
        }

        public virtual void SqlSetUrl5(object value)
        {
            this.url5 = Convert.ToString(value);
        }

        public virtual void SqlSetUrl5Bak(object value)
        {
            this.url5Bak = Convert.ToString(value);
        }

        public virtual void SqlSetClickTitle5(object value)
        {
            this.clickTitle5 = Convert.ToString(value);
        }

        public virtual void SqlSetClickTitle5Bak(object value)
        {
            this.clickTitle5Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Group 6 loaders, same conversion and no events.
        /// </summary>
        public virtual void SqlSetTitle6(object value)
        {
            this.title6 = Convert.ToString(value);
        }

        public virtual void SqlSetTitle6Bak(object value)
        {
            this.title6Bak = Convert.ToString(value);
        }

        public virtual void SqlSetDescription6(object value)
        {
            this.description6 = Convert.ToString(value);
        }

        public virtual void SqlSetDescription6Bak(object value)
        {
            this.description6Bak = Convert.ToString(value);
        }

        public virtual void SqlSetText6(object value)
        {
            this.text6 = Convert.ToString(value);
        }

        public virtual void SqlSetText6Bak(object value)
        {
            this.text6Bak = Convert.ToString(value);
        }

        public virtual void SqlSetUrl6(object value)
        {
            this.url6 = Convert.ToString(value);
        }

        public virtual void SqlSetUrl6Bak(object value)
        {
            this.url6Bak = Convert.ToString(value);
        }

        public virtual void SqlSetClickTitle6(object value)
        {
            this.clickTitle6 = Convert.ToString(value);
        }

        public virtual void SqlSetClickTitle6Bak(object value)
        {
            this.clickTitle6Bak = Convert.ToString(value);
        }

        /// <summary>
        /// Like the text fields, null or DBNull becomes string.Empty.
        /// </summary>
        public virtual void SqlSetCause(object value)
        {
            this.cause = Convert.ToString(value);
        }

        /// <summary>
        /// Convert.ToDateTime returns DateTime.MinValue for null, parses strings with the current
        /// culture, and throws InvalidCastException for DBNull. A null column therefore yields a
        /// timestamp far older than the constructor's default.
        /// </summary>
        public virtual void SqlSetLastUpdateTime(object value)
        {
            this.lastUpdateTime = Convert.ToDateTime(value);
        }

        /// <summary>
        /// The SqlGet methods read the backing fields directly and are the outbound counterpart of
        /// SqlSet. Calling SqlSetUUID with a boxed long and then SqlGetUUID returns the same long.
        /// </summary>
        public virtual long SqlGetUUID()
        {
            return this.uuid;
        }

        public virtual long SqlGetID()
        {
            return this.id;
        }

        public virtual long SqlGetPlanUUID()
        {
            return this.planUuid;
        }

        public virtual long SqlGetPlanID()
        {
            return this.planId;
        }

        public virtual long SqlGetGroupUUID()
        {
            return this.groupUuid;
        }

        public virtual long SqlGetGroupID()
        {
            return this.groupId;
        }

        /// <summary>
        /// Returns the raw int with no conversion.
        /// </summary>
        public virtual int SqlGetConflictsStatus()
        {
            return this.conflictsStatus;
        }

        public virtual int SqlGetRepeatStatus()
        {
            return this.repeatStatus;
        }

        /// <summary>
        /// Narrows the enum to short so that the result, once boxed, satisfies the exact-short
        /// unboxing in SqlSetOnlineStatus. For example, a stored value 2 becomes (short)2 and loads
        /// back as 2. The cast is unchecked by default, so an underlying value outside short range
        /// would wrap.
        /// </summary>
        public virtual short SqlGetOnlineStatus()
        {
            return ((short)(this.onlineStatus));
        }

        /// <summary>
        /// Can return null if the property was set to null after construction, because the
        /// null-to-empty mapping happens only in SqlSetLocalStatus.
        /// </summary>
        public virtual string SqlGetLocalStatus()
        {
            return this.localStatus;
        }

        /// <summary>
        /// Same short narrowing as SqlGetOnlineStatus, which keeps the round trip through SqlSetTag
        /// consistent.
        /// </summary>
        public virtual short SqlGetTag()
        {
            return ((short)(this.tag));
        }

        public virtual short SqlGetTagBak()
        {
            return ((short)(this.tagBak));
        }

        /// <summary>
        /// The EPause values leave as short, matching the unboxing in SqlSetPause and
        /// SqlSetPauseBak.
        /// </summary>
        public virtual short SqlGetPause()
        {
            return ((short)(this.pause));
        }

        public virtual short SqlGetPauseBak()
        {
            return ((short)(this.pauseBak));
        }

        public virtual long SqlGetRepeat()
        {
            return this.repeat;
        }

        public virtual long SqlGetRepeatBak()
        {
            return this.repeatBak;
        }

        /// <summary>
        /// The text getters return the field as stored. Null is possible only if a property setter
        /// or Copy assigned null.
        /// </summary>
        public virtual string SqlGetTitle1()
        {
            return this.title1;
        }

        public virtual string SqlGetTitle1Bak()
        {
            return this.title1Bak;
        }

        public virtual string SqlGetDescription1()
        {
            return this.description1;
        }

        public virtual string SqlGetDescription1Bak()
        {
            return this.description1Bak;
        }

        public virtual string SqlGetText1()
        {
            return this.text1;
        }

        public virtual string SqlGetText1Bak()
        {
            return this.text1Bak;
        }

        public virtual string SqlGetUrl1()
        {
            return this.url1;
        }

        public virtual string SqlGetUrl1Bak()
        {
            return this.url1Bak;
        }

        public virtual string SqlGetClickTitle1()
        {
            return this.clickTitle1;
        }

        public virtual string SqlGetClickTitle1Bak()
        {
            return this.clickTitle1Bak;
        }

        /// <summary>
        /// Group 2 getters.
        /// </summary>
        public virtual string SqlGetTitle2()
        {
            return this.title2;
        }

        public virtual string SqlGetTitle2Bak()
        {
            return this.title2Bak;
        }

        public virtual string SqlGetDescription2()
        {
            return this.description2;
        }

        public virtual string SqlGetDescription2Bak()
        {
            return this.description2Bak;
        }

        public virtual string SqlGetText2()
        {
            return this.text2;
        }

        public virtual string SqlGetText2Bak()
        {
            return this.text2Bak;
        }

        public virtual string SqlGetUrl2()
        {
            return this.url2;
        }

        public virtual string SqlGetUrl2Bak()
        {
            return this.url2Bak;
        }

        public virtual string SqlGetClickTitle2()
        {
            return this.clickTitle2;
        }

        public virtual string SqlGetClickTitle2Bak()
        {
            return this.clickTitle2Bak;
        }

        public virtual string SqlGetTitle3()
        {
            return this.title3;
        }

        public virtual string SqlGetTitle3Bak()
        {
            return this.title3Bak;
        }

        public virtual string SqlGetDescription3()
        {
            return this.description3;
        }

        public virtual string SqlGetDescription3Bak()
        {
            return this.description3Bak;
        }

        public virtual string SqlGetText3()
        {
            return this.text3;
        }

        public virtual string SqlGetText3Bak()
        {
            return this.text3Bak;
        }

        public virtual string SqlGetUrl3()
        {
            return this.url3;
        }

        public virtual string SqlGetUrl3Bak()
        {
            return this.url3Bak;
        }

        public virtual string SqlGetClickTitle3()
        {
            return this.clickTitle3;
        }

        public virtual string SqlGetClickTitle3Bak()
        {
            return this.clickTitle3Bak;
        }

        /// <summary>
        /// Group 4 getters, unchanged pattern.
        /// </summary>
        public virtual string SqlGetTitle4()
        {
            return this.title4;
        }

        public virtual string SqlGetTitle4Bak()
        {
            return this.title4Bak;
        }

        public virtual string SqlGetDescription4()
        {
            return this.description4;
        }

        public virtual string SqlGetDescription4Bak()
        {
            return this.description4Bak;
        }

        public virtual string SqlGetText4()
        {
            return this.text4;
        }

        public virtual string SqlGetText4Bak()
        {
            return this.text4Bak;
        }

        public virtual string SqlGetUrl4()
        {
            return this.url4;
        }

        public virtual string SqlGetUrl4Bak()
        {
            return this.url4Bak;
        }

        public virtual string SqlGetClickTitle4()
        {
            return this.clickTitle4;
        }

        public virtual string SqlGetClickTitle4Bak()
        {
            return this.clickTitle4Bak;
        }

        public virtual string SqlGetTitle5()
        {
            return this.title5;
        }

        public virtual string SqlGetTitle5Bak()
        {
            return this.title5Bak;
        }

        public virtual string SqlGetDescription5()
        {
            return this.description5;
        }

        public virtual string SqlGetDescription5Bak()
        {
            return this.description5Bak;
        }

        public virtual string SqlGetText5()
        {
            return this.text5;
        }

        public virtual string SqlGetText5Bak()
        {
            return this.text5Bak;
        }

        public virtual string SqlGetUrl5()
        {
            return this.url5;
        }

        public virtual string SqlGetUrl5Bak()
        {
            return this.url5Bak;
        }

        public virtual string SqlGetClickTitle5()
        {
            return this.clickTitle5;
        }

        public virtual string SqlGetClickTitle5Bak()
        {
            return this.clickTitle5Bak;
        }

        /// <summary>
        /// Group 6 getters.
        /// </summary>
        public virtual string SqlGetTitle6()
        {
            return this.title6;
        }

        public virtual string SqlGetTitle6Bak()
        {
            return this.title6Bak;
        }

        public virtual string SqlGetDescription6()
        {
            return this.description6;
        }

        public virtual string SqlGetDescription6Bak()
        {
            return this.description6Bak;
        }

        public virtual string SqlGetText6()
        {
            return this.text6;
        }

        public virtual string SqlGetText6Bak()
        {
            return this.text6Bak;
        }

        public virtual string SqlGetUrl6()
        {
            return this.url6;
        }

        public virtual string SqlGetUrl6Bak()
        {
            return this.url6Bak;
        }

        public virtual string SqlGetClickTitle6()
        {
            return this.clickTitle6;
        }

        public virtual string SqlGetClickTitle6Bak()
        {
            return this.clickTitle6Bak;
        }

        public virtual string SqlGetCause()
        {
            return this.cause;
        }

        /// <summary>
        /// Returns the DateTime with its Kind unchanged, so a local Now from the constructor leaves
        /// with Kind Local.
        /// </summary>
        public virtual System.DateTime SqlGetLastUpdateTime()
        {
            return this.lastUpdateTime;
        }

        /// <summary>
        /// The constructor writes fields directly, so no events fire, and none could, since no
        /// handler is attached yet. Identifier, status and repeat fields stay 0, and the tag and
        /// pause enums stay at their zero value.
        /// </summary>
        public JW_Lists()
        {
            EBv5QFdPatjp4nn7ox.sFhbLtMSZTjjH2nwPY.MchvgLQzFop4x();
            // The one field whose starting value is named explicitly rather than left at the enum
            // default.
            this.onlineStatus = EOnlineStatus.None;
            // All sixty-two string fields, the sixty text fields plus localStatus and cause, start
            // as string.Empty. A fresh instance therefore gives non-null strings from every
            // getter.
            this.localStatus = string.Empty;
            this.title1 = string.Empty;
            this.title1Bak = string.Empty;
            this.description1 = string.Empty;
            this.description1Bak = string.Empty;
            this.text1 = string.Empty;
            this.text1Bak = string.Empty;
            this.url1 = string.Empty;
            this.url1Bak = string.Empty;
            this.clickTitle1 = string.Empty;
            this.clickTitle1Bak = string.Empty;
            this.title2 = string.Empty;
            this.title2Bak = string.Empty;
            this.description2 = string.Empty;
            this.description2Bak = string.Empty;
            this.text2 = string.Empty;
            this.text2Bak = string.Empty;
            this.url2 = string.Empty;
            this.url2Bak = string.Empty;
            this.clickTitle2 = string.Empty;
            this.clickTitle2Bak = string.Empty;
            this.title3 = string.Empty;
            this.title3Bak = string.Empty;
            this.description3 = string.Empty;
            this.description3Bak = string.Empty;
            this.text3 = string.Empty;
            this.text3Bak = string.Empty;
            this.url3 = string.Empty;
            this.url3Bak = string.Empty;
            this.clickTitle3 = string.Empty;
            this.clickTitle3Bak = string.Empty;
            this.title4 = string.Empty;
            this.title4Bak = string.Empty;
            this.description4 = string.Empty;
            this.description4Bak = string.Empty;
            this.text4 = string.Empty;
            this.text4Bak = string.Empty;
            this.url4 = string.Empty;
            this.url4Bak = string.Empty;
            this.clickTitle4 = string.Empty;
            this.clickTitle4Bak = string.Empty;
            this.title5 = string.Empty;
            this.title5Bak = string.Empty;
            this.description5 = string.Empty;
            this.description5Bak = string.Empty;
            this.text5 = string.Empty;
            this.text5Bak = string.Empty;
            this.url5 = string.Empty;
            this.url5Bak = string.Empty;
            this.clickTitle5 = string.Empty;
            this.clickTitle5Bak = string.Empty;
            this.title6 = string.Empty;
            this.title6Bak = string.Empty;
            this.description6 = string.Empty;
            this.description6Bak = string.Empty;
            this.text6 = string.Empty;
            this.text6Bak = string.Empty;
            this.url6 = string.Empty;
            this.url6Bak = string.Empty;
            this.clickTitle6 = string.Empty;
            this.clickTitle6Bak = string.Empty;
            this.cause = string.Empty;
            // DateTime.Now is local time with Kind Local. Two instances created within the clock's
            // resolution get the same stamp, and Copy or SqlSetLastUpdateTime replaces it.
            this.lastUpdateTime = System.DateTime.Now;
        }

        /// <summary>
        /// Runs once per type before the first instance is created or a static member is read.
        /// TableName and Primarykey are fixed only here.
        /// </summary>
        static JW_Lists()
        {
            EBv5QFdPatjp4nn7ox.sFhbLtMSZTjjH2nwPY.MchvgLQzFop4x();
            TableName = E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(14380);
            // Single-entry list using the same string as UUID's change notification. This marks
            // uuid as the sole key column.
            Primarykey = new List<string>() { E4PFwx1qnLZMbKCh5f.Lf9Dz7NHyf(7398) };
        }
    
        // The display column of each list field in a change record (ModfColumn.Column), as BLists.CS names them.
        public const string Title1Column = nameof(Title1);
        /// <summary>
        /// nameof produces the property identifier at compile time, for example "Description1".
        /// Renaming a property changes its constant silently, and these values do not depend on the
        /// strings the setters pass to NotifyPropertyChanged.
        /// </summary>
        public const string Description1Column = nameof(Description1);
        public const string Text1Column = nameof(Text1);
        public const string Url1Column = nameof(Url1);
        public const string ClickTitle1Column = nameof(ClickTitle1);
        /// <summary>
        /// Group 2 constants. Only the thirty main text fields have Column constants, and no Bak
        /// twin or identifier has one.
        /// </summary>
        public const string Title2Column = nameof(Title2);
        public const string Description2Column = nameof(Description2);
        public const string Text2Column = nameof(Text2);
        public const string Url2Column = nameof(Url2);
        public const string ClickTitle2Column = nameof(ClickTitle2);
        public const string Title3Column = nameof(Title3);
        public const string Description3Column = nameof(Description3);
        public const string Text3Column = nameof(Text3);
        public const string Url3Column = nameof(Url3);
        public const string ClickTitle3Column = nameof(ClickTitle3);
        public const string Title4Column = nameof(Title4);
        public const string Description4Column = nameof(Description4);
        public const string Text4Column = nameof(Text4);
        public const string Url4Column = nameof(Url4);
        public const string ClickTitle4Column = nameof(ClickTitle4);
        public const string Title5Column = nameof(Title5);
        public const string Description5Column = nameof(Description5);
        public const string Text5Column = nameof(Text5);
        public const string Url5Column = nameof(Url5);
        public const string ClickTitle5Column = nameof(ClickTitle5);
        public const string Title6Column = nameof(Title6);
        public const string Description6Column = nameof(Description6);
        public const string Text6Column = nameof(Text6);
        public const string Url6Column = nameof(Url6);
        /// <summary>
        /// Last of the thirty constants, covering six groups of five fields.
        /// </summary>
        public const string ClickTitle6Column = nameof(ClickTitle6);
    }
}
