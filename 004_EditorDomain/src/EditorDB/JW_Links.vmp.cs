/*
 * Holds one row of the JW_Links table as an object that WPF-style bindings can watch. Each public
 * property stores a private field and then raises PropertyChanged under its own name on every set,
 * even when the value is unchanged. The SqlSet methods take raw column values, convert them and
 * write the fields directly with no notification. The SqlGet methods return the stored values, and
 * the enum-typed ones come back as short, so a row can be read and written without firing events.
 * Copy pulls every property from another instance through the public setters, so listeners get one
 * event per property. The static TableName and Primarykey give the table name and its single key
 * column, UUID.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Editor.Domain.CommEnum;
namespace Editor.Domain.EditorDB
{
    /// <summary>
    ///  实体类 JW_Links 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class JW_Links : INotifyPropertyChanged
    {
        #region EntityModel

        /// <summary>
        /// Backing field for UUID, the only name listed in Primarykey. It starts at 0 and stays 0
        /// until the setter, SqlSetUUID or Copy assigns it, so a freshly constructed instance
        /// carries key value 0.
        /// </summary>
        private long _UUID;

        /// <summary>
        /// 自动移动UUID,为关联这个移动的UUID，批处理的UUID
        /// </summary>
        public virtual long UUID
        {
            // NoInlining tells the JIT to keep this getter as a real call instead of folding it
            // into callers. The same attribute sits on every accessor, method and the constructor
            // of this class.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading a property only returns the field. No event is raised and nothing is
                // computed, so getters can be called any number of times from bindings.
                return _UUID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The field is written before NotifyPropertyChanged runs, so a handler that reads
                // UUID inside its PropertyChanged callback already sees the new value.
                _UUID = value;
                // No comparison with the old value is made. Assigning the same number again still
                // raises the event, so a caller that must avoid redundant notifications has to
                // compare first.
                NotifyPropertyChanged("UUID");
            }
        }

        /// <summary>
        /// ID is a second long kept beside UUID. Only "UUID" is in Primarykey, so ID is not treated
        /// as a key column by the static key list.
        /// </summary>
        private long _ID;

        /// <summary>
        /// Every property is virtual, so a subclass can override its getter or setter. An override
        /// that does not call the base setter also skips the notification and leaves the private
        /// field untouched.
        /// </summary>
        public virtual long ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ID = value;
                NotifyPropertyChanged("ID");
            }
        }

        /// <summary>
        /// The plan reference is held twice, as PlanUUID and PlanID. Both default to 0 and are set
        /// independently; changing one never updates the other.
        /// </summary>
        private long _PlanUUID;

        /// <summary>
        /// 方案UUID
        /// </summary>
        public virtual long PlanUUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PlanUUID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _PlanUUID = value;
                NotifyPropertyChanged("PlanUUID");
            }
        }

        /// <summary>
        /// PlanID is independent of PlanUUID. A value of 0 is simply the default for a new
        /// instance, since nothing here rejects or checks it.
        /// </summary>
        private long _PlanID;

        /// <summary>
        /// 方案ID
        /// </summary>
        public virtual long PlanID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PlanID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _PlanID = value;
                NotifyPropertyChanged("PlanID");
            }
        }

        /// <summary>
        /// The group reference mirrors the plan pair: GroupUUID and GroupID are separate longs,
        /// both 0 on a new instance.
        /// </summary>
        private long _GroupUUID;

        /// <summary>
        /// 分组UUID
        /// </summary>
        public virtual long GroupUUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _GroupUUID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _GroupUUID = value;
                NotifyPropertyChanged("GroupUUID");
            }
        }

        /// <summary>
        /// GroupID defaults to 0 like the other long identifiers. Its setter raises "GroupID"
        /// whether or not the value changed.
        /// </summary>
        private long _GroupID;

        /// <summary>
        /// 分组ID
        /// </summary>
        public virtual long GroupID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _GroupID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _GroupID = value;
                NotifyPropertyChanged("GroupID");
            }
        }

        /// <summary>
        /// ConflictsStatus is a plain int with no range check. Any value assigned here is kept and
        /// is returned unchanged by SqlGetConflictsStatus.
        /// </summary>
        private int _ConflictsStatus;

        /// <summary>
        /// 表示该条发布有无其他发布会撞车，如果撞车则显示冲突图标，默认为0，表示没有撞车
        /// </summary>
        public virtual int ConflictsStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ConflictsStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Like every other setter, this one stores first and notifies second. Handlers
                // always observe the already-updated status.
                _ConflictsStatus = value;
                NotifyPropertyChanged("ConflictsStatus");
            }
        }

        /// <summary>
        /// RepeatStatus, like ConflictsStatus, is an int with no validation and starts at 0. It is
        /// not linked to Repeat or RepeatBak.
        /// </summary>
        private int _RepeatStatus;

        public virtual int RepeatStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _RepeatStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _RepeatStatus = value;
                NotifyPropertyChanged("RepeatStatus");
            }
        }

        /// <summary>
        /// Unlike the other enum fields, this one has an explicit initial value of
        /// EOnlineStatus.None. A new instance starts in that state rather than in whatever member
        /// has the number 0, unless the two are the same.
        /// </summary>
        private EOnlineStatus _OnlineStatus = EOnlineStatus.None;

        /// <summary>
        /// 这条移动的在线状态，如果这条移动没有含有在线探测，则这个状态为未知。在线状态包括未知、在线、掉线、设备故障
        /// </summary>
        public virtual EOnlineStatus OnlineStatus 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _OnlineStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // C# does not check enum ranges on assignment, so any numeric value cast to
                // EOnlineStatus is stored and notified here unchanged.
                _OnlineStatus = value;
                NotifyPropertyChanged("OnlineStatus");
            }
        }

        /// <summary>
        /// String fields start as string.Empty rather than null, so a new instance can be read and
        /// concatenated without null checks. The setters accept null, however, and after that the
        /// property returns null.
        /// </summary>
        private string _LocalStatus = string.Empty;

        public virtual string LocalStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _LocalStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning null here is allowed and still raises "LocalStatus". Nothing in this
                // class restores the empty default afterwards.
                _LocalStatus = value;
                NotifyPropertyChanged("LocalStatus");
            }
        }

        /// <summary>
        /// Tag has no initializer, so it starts at the ETagType value numbered 0.
        /// </summary>
        private ETagType _Tag;

        /// <summary>
        /// 标签，
        /// </summary>
        public virtual ETagType Tag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Tag;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The event carries only the name "Tag". TagBak is not touched or notified when
                // Tag changes.
                _Tag = value;
                NotifyPropertyChanged("Tag");
            }
        }

        /// <summary>
        /// TagBak is an independent field. Setting Tag does not copy into it and setting TagBak
        /// does not touch Tag, so any pairing between the two is kept by whoever assigns them.
        /// </summary>
        private ETagType _TagBak;

        /// <summary>
        /// 标签备份
        /// </summary>
        public virtual ETagType TagBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _TagBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Notifies "TagBak" on its own. A listener that only watches "Tag" will not see
                // backup changes.
                _TagBak = value;
                NotifyPropertyChanged("TagBak");
            }
        }

        /// <summary>
        /// Pause has no initializer, so it starts at default(EPause), the value numbered 0.
        /// </summary>
        private EPause _Pause;

        public virtual EPause Pause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Pause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Pause = value;
                NotifyPropertyChanged("Pause");
            }
        }

        /// <summary>
        /// PauseBak works like TagBak: a separate field that neither Pause nor any other member
        /// here updates.
        /// </summary>
        private EPause _PauseBak;

        public virtual EPause PauseBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PauseBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _PauseBak = value;
                NotifyPropertyChanged("PauseBak");
            }
        }

        /// <summary>
        /// Repeat is stored as a long, while RepeatStatus is an int. They are separate fields and
        /// neither setter writes the other.
        /// </summary>
        private long _Repeat;

        /// <summary>
        /// 重复
        /// </summary>
        public virtual long Repeat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Repeat;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any long is accepted here, including negatives and 0. No range is enforced in
                // this class.
                _Repeat = value;
                NotifyPropertyChanged("Repeat");
            }
        }

        /// <summary>
        /// RepeatBak is independent of Repeat. Copy and the Sql methods move it as its own column.
        /// </summary>
        private long _RepeatBak;

        /// <summary>
        /// 重复备份
        /// </summary>
        public virtual long RepeatBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _RepeatBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _RepeatBak = value;
                NotifyPropertyChanged("RepeatBak");
            }
        }

        /// <summary>
        /// Ten numbered groups start here, Dece1 to Url10Bak. Each group holds six string fields:
        /// Dece, Text and Url, each with a Bak partner. All of them start as string.Empty.
        /// </summary>
        private string _Dece1 = string.Empty;

        /// <summary>
        /// 描述1
        /// </summary>
        public virtual string Dece1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece1 = value;
                // The literal "Dece1" must match the property name exactly for bindings to react.
                // Renaming the property without changing this string would silently stop its
                // updates.
                NotifyPropertyChanged("Dece1");
            }
        }

        /// <summary>
        /// Dece1Bak is written only by its own setter, SqlSetDece1Bak and Copy. Setting Dece1
        /// leaves it untouched.
        /// </summary>
        private string _Dece1Bak = string.Empty;

        /// <summary>
        /// 描述1备份
        /// </summary>
        public virtual string Dece1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece1Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece1Bak = value;
                NotifyPropertyChanged("Dece1Bak");
            }
        }

        /// <summary>
        /// Text1 behaves like Dece1: an empty string by default and one "Text1" event per
        /// assignment.
        /// </summary>
        private string _Text1 = string.Empty;

        /// <summary>
        /// 文本1
        /// </summary>
        public virtual string Text1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text1 = value;
                NotifyPropertyChanged("Text1");
            }
        }

        private string _Text1Bak = string.Empty;

        /// <summary>
        /// 文本1备份
        /// </summary>
        public virtual string Text1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text1Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text1Bak = value;
                NotifyPropertyChanged("Text1Bak");
            }
        }

        /// <summary>
        /// Url1 is stored as a plain string. No URL format or length check is made anywhere in this
        /// class, so any text, including empty or null, is kept.
        /// </summary>
        private string _Url1 = string.Empty;

        /// <summary>
        /// 链接1
        /// </summary>
        public virtual string Url1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url1 = value;
                NotifyPropertyChanged("Url1");
            }
        }

        private string _Url1Bak = string.Empty;

        /// <summary>
        /// 链接1备份
        /// </summary>
        public virtual string Url1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url1Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url1Bak = value;
                NotifyPropertyChanged("Url1Bak");
            }
        }

        /// <summary>
        /// Group 2 starts here. It and groups 3 to 10 repeat group 1's layout exactly: six strings,
        /// empty by default, each with its own notifying setter.
        /// </summary>
        private string _Dece2 = string.Empty;

        public virtual string Dece2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece2 = value;
                // As with every setter, the event name is a string literal. It must stay identical
                // to the property name, or bound controls miss the change.
                NotifyPropertyChanged("Dece2");
            }
        }

        private string _Dece2Bak = string.Empty;

        public virtual string Dece2Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece2Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece2Bak = value;
                NotifyPropertyChanged("Dece2Bak");
            }
        }

        /// <summary>
        /// Setting Text2 raises only "Text2". There is no combined notification for a group, so a
        /// view showing a whole slot receives separate events per field.
        /// </summary>
        private string _Text2 = string.Empty;

        public virtual string Text2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text2 = value;
                NotifyPropertyChanged("Text2");
            }
        }

        private string _Text2Bak = string.Empty;

        public virtual string Text2Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text2Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text2Bak = value;
                NotifyPropertyChanged("Text2Bak");
            }
        }

        /// <summary>
        /// An unset Url2 reads as "", not null. Code that tests for "no link" should therefore
        /// check for empty as well as null.
        /// </summary>
        private string _Url2 = string.Empty;

        public virtual string Url2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url2 = value;
                NotifyPropertyChanged("Url2");
            }
        }

        private string _Url2Bak = string.Empty;

        public virtual string Url2Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url2Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url2Bak = value;
                NotifyPropertyChanged("Url2Bak");
            }
        }

        /// <summary>
        /// After Copy, each Bak field holds the source's Bak value, not this instance's earlier
        /// main value. Copy overwrites the backups too.
        /// </summary>
        private string _Dece3 = string.Empty;

        public virtual string Dece3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece3 = value;
                NotifyPropertyChanged("Dece3");
            }
        }

        private string _Dece3Bak = string.Empty;

        public virtual string Dece3Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece3Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece3Bak = value;
                NotifyPropertyChanged("Dece3Bak");
            }
        }

        private string _Text3 = string.Empty;

        public virtual string Text3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text3 = value;
                NotifyPropertyChanged("Text3");
            }
        }

        private string _Text3Bak = string.Empty;

        public virtual string Text3Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text3Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text3Bak = value;
                NotifyPropertyChanged("Text3Bak");
            }
        }

        /// <summary>
        /// Url3 follows the same pattern. Its SqlSet partner fills the field without raising
        /// "Url3".
        /// </summary>
        private string _Url3 = string.Empty;

        public virtual string Url3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url3 = value;
                NotifyPropertyChanged("Url3");
            }
        }

        private string _Url3Bak = string.Empty;

        public virtual string Url3Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url3Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url3Bak = value;
                NotifyPropertyChanged("Url3Bak");
            }
        }

        /// <summary>
        /// Copy moves each group in the order Dece, DeceBak, Text, TextBak, Url, UrlBak. Listeners
        /// therefore see this group's six events in that order.
        /// </summary>
        private string _Dece4 = string.Empty;

        public virtual string Dece4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece4;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece4 = value;
                NotifyPropertyChanged("Dece4");
            }
        }

        private string _Dece4Bak = string.Empty;

        public virtual string Dece4Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece4Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece4Bak = value;
                NotifyPropertyChanged("Dece4Bak");
            }
        }

        private string _Text4 = string.Empty;

        public virtual string Text4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text4;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text4 = value;
                NotifyPropertyChanged("Text4");
            }
        }

        private string _Text4Bak = string.Empty;

        public virtual string Text4Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text4Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text4Bak = value;
                NotifyPropertyChanged("Text4Bak");
            }
        }

        /// <summary>
        /// No length limit is applied. A string longer than the database column allows is still
        /// accepted and kept in memory.
        /// </summary>
        private string _Url4 = string.Empty;

        public virtual string Url4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url4;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url4 = value;
                NotifyPropertyChanged("Url4");
            }
        }

        private string _Url4Bak = string.Empty;

        public virtual string Url4Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url4Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url4Bak = value;
                NotifyPropertyChanged("Url4Bak");
            }
        }

        /// <summary>
        /// SqlSetDece5 fills this field without an event, whereas assigning Dece5 raises one. A row
        /// loaded through SqlSet and a row edited through properties differ only in whether
        /// listeners were told.
        /// </summary>
        private string _Dece5 = string.Empty;

        public virtual string Dece5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece5;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece5 = value;
                NotifyPropertyChanged("Dece5");
            }
        }

        private string _Dece5Bak = string.Empty;

        public virtual string Dece5Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece5Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece5Bak = value;
                NotifyPropertyChanged("Dece5Bak");
            }
        }

        private string _Text5 = string.Empty;

        public virtual string Text5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text5;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text5 = value;
                NotifyPropertyChanged("Text5");
            }
        }

        private string _Text5Bak = string.Empty;

        public virtual string Text5Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text5Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text5Bak = value;
                NotifyPropertyChanged("Text5Bak");
            }
        }

        /// <summary>
        /// Url5's setter, like all the others, raises the event synchronously on the calling thread
        /// before it returns.
        /// </summary>
        private string _Url5 = string.Empty;

        public virtual string Url5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url5;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url5 = value;
                NotifyPropertyChanged("Url5");
            }
        }

        private string _Url5Bak = string.Empty;

        public virtual string Url5Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url5Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url5Bak = value;
                NotifyPropertyChanged("Url5Bak");
            }
        }

        /// <summary>
        /// Dece6 is virtual like every property, so an overriding subclass decides whether
        /// NotifyPropertyChanged still runs for it.
        /// </summary>
        private string _Dece6 = string.Empty;

        public virtual string Dece6
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece6;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece6 = value;
                NotifyPropertyChanged("Dece6");
            }
        }

        private string _Dece6Bak = string.Empty;

        public virtual string Dece6Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece6Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece6Bak = value;
                NotifyPropertyChanged("Dece6Bak");
            }
        }

        private string _Text6 = string.Empty;

        public virtual string Text6
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text6;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text6 = value;
                NotifyPropertyChanged("Text6");
            }
        }

        private string _Text6Bak = string.Empty;

        public virtual string Text6Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text6Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text6Bak = value;
                NotifyPropertyChanged("Text6Bak");
            }
        }

        /// <summary>
        /// Url6 defaults to empty. SqlSetUrl6 turns a null or DBNull column into "" through
        /// Convert.ToString.
        /// </summary>
        private string _Url6 = string.Empty;

        public virtual string Url6
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url6;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url6 = value;
                NotifyPropertyChanged("Url6");
            }
        }

        private string _Url6Bak = string.Empty;

        public virtual string Url6Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url6Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url6Bak = value;
                NotifyPropertyChanged("Url6Bak");
            }
        }

        /// <summary>
        /// Group 7 starts here, with the same six-string layout and empty defaults.
        /// </summary>
        private string _Dece7 = string.Empty;

        public virtual string Dece7
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece7;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece7 = value;
                NotifyPropertyChanged("Dece7");
            }
        }

        private string _Dece7Bak = string.Empty;

        public virtual string Dece7Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece7Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece7Bak = value;
                NotifyPropertyChanged("Dece7Bak");
            }
        }

        private string _Text7 = string.Empty;

        public virtual string Text7
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text7;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text7 = value;
                NotifyPropertyChanged("Text7");
            }
        }

        private string _Text7Bak = string.Empty;

        public virtual string Text7Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text7Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text7Bak = value;
                NotifyPropertyChanged("Text7Bak");
            }
        }

        /// <summary>
        /// Url7 has no coupling to Url7Bak. Both must be assigned separately when a backup is meant
        /// to match.
        /// </summary>
        private string _Url7 = string.Empty;

        public virtual string Url7
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url7;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url7 = value;
                NotifyPropertyChanged("Url7");
            }
        }

        private string _Url7Bak = string.Empty;

        public virtual string Url7Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url7Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url7Bak = value;
                NotifyPropertyChanged("Url7Bak");
            }
        }

        /// <summary>
        /// Group 8 starts here. Its SqlGet methods return the fields as stored, which can be null
        /// if a setter assigned null.
        /// </summary>
        private string _Dece8 = string.Empty;

        public virtual string Dece8
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece8;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece8 = value;
                NotifyPropertyChanged("Dece8");
            }
        }

        private string _Dece8Bak = string.Empty;

        public virtual string Dece8Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece8Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece8Bak = value;
                NotifyPropertyChanged("Dece8Bak");
            }
        }

        private string _Text8 = string.Empty;

        public virtual string Text8
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text8;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text8 = value;
                NotifyPropertyChanged("Text8");
            }
        }

        private string _Text8Bak = string.Empty;

        public virtual string Text8Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text8Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text8Bak = value;
                NotifyPropertyChanged("Text8Bak");
            }
        }

        /// <summary>
        /// Url8, like the other Url fields, accepts any string without validation.
        /// </summary>
        private string _Url8 = string.Empty;

        public virtual string Url8
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url8;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url8 = value;
                NotifyPropertyChanged("Url8");
            }
        }

        private string _Url8Bak = string.Empty;

        public virtual string Url8Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url8Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url8Bak = value;
                NotifyPropertyChanged("Url8Bak");
            }
        }

        /// <summary>
        /// Group 9 starts here, identical in behavior to the groups before it.
        /// </summary>
        private string _Dece9 = string.Empty;

        public virtual string Dece9
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece9;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece9 = value;
                NotifyPropertyChanged("Dece9");
            }
        }

        private string _Dece9Bak = string.Empty;

        public virtual string Dece9Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece9Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece9Bak = value;
                NotifyPropertyChanged("Dece9Bak");
            }
        }

        private string _Text9 = string.Empty;

        public virtual string Text9
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text9;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text9 = value;
                NotifyPropertyChanged("Text9");
            }
        }

        private string _Text9Bak = string.Empty;

        public virtual string Text9Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text9Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text9Bak = value;
                NotifyPropertyChanged("Text9Bak");
            }
        }

        /// <summary>
        /// Url9's event is raised even when the same text is assigned again.
        /// </summary>
        private string _Url9 = string.Empty;

        public virtual string Url9
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url9;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url9 = value;
                NotifyPropertyChanged("Url9");
            }
        }

        private string _Url9Bak = string.Empty;

        public virtual string Url9Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url9Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url9Bak = value;
                NotifyPropertyChanged("Url9Bak");
            }
        }

        /// <summary>
        /// Group 10, the last numbered group, starts here.
        /// </summary>
        private string _Dece10 = string.Empty;

        public virtual string Dece10
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece10;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece10 = value;
                NotifyPropertyChanged("Dece10");
            }
        }

        private string _Dece10Bak = string.Empty;

        public virtual string Dece10Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece10Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece10Bak = value;
                NotifyPropertyChanged("Dece10Bak");
            }
        }

        private string _Text10 = string.Empty;

        public virtual string Text10
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text10;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text10 = value;
                NotifyPropertyChanged("Text10");
            }
        }

        private string _Text10Bak = string.Empty;

        public virtual string Text10Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text10Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text10Bak = value;
                NotifyPropertyChanged("Text10Bak");
            }
        }

        /// <summary>
        /// Url10 is the final main string slot. Copy, SqlSetUrl10 and SqlGetUrl10 cover it like the
        /// others.
        /// </summary>
        private string _Url10 = string.Empty;

        public virtual string Url10
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url10;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url10 = value;
                NotifyPropertyChanged("Url10");
            }
        }

        /// <summary>
        /// Url10Bak is the last of the sixty group fields, ten groups times six.
        /// </summary>
        private string _Url10Bak = string.Empty;

        public virtual string Url10Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url10Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url10Bak = value;
                NotifyPropertyChanged("Url10Bak");
            }
        }

        /// <summary>
        /// Initialized with DateTime.Now when the instance is constructed, which is local time with
        /// Kind Local, not when it is saved. After that it changes only when assigned.
        /// </summary>
        private DateTime _LastUpdateTime = DateTime.Now;

        /// <summary>
        /// 最后修改日期
        /// </summary>
        public virtual DateTime LastUpdateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _LastUpdateTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning another property does not touch LastUpdateTime. It is updated only
                // when set explicitly, loaded by SqlSet, or copied.
                _LastUpdateTime = value;
                NotifyPropertyChanged("LastUpdateTime");
            }
        }

        /// <summary>
        /// Cause is a free-text string that starts empty, like the group fields.
        /// </summary>
        private string _Cause = string.Empty;

        /// <summary>
        /// 变更原因
        /// </summary>
        public virtual string Cause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Cause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Cause = value;
                NotifyPropertyChanged("Cause");
            }
        }

        #endregion

        #region  property changed

        /// <summary>
        /// A field-like event. It stays null until the first handler subscribes, and handlers are
        /// called in the order they were added.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so outside code can raise an event for any name, including one that matches no
        /// property. Every property setter funnels through here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // When nobody has subscribed, the event is null and the call does nothing. Invoking it
            // without this check would throw NullReferenceException.
            if (PropertyChanged != null)
            {
                // The sender is this instance, and a new PropertyChangedEventArgs is created for
                // each call, carrying only the property name.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }         

        #endregion

        #region 方法
        /// <summary>
        /// Copies every property of the source into this instance through the public setters, from
        /// UUID to Cause in declaration order, so listeners receive one event per property (78 in
        /// all), even where values are already equal. PropertyChanged subscribers are not
        /// transferred: this instance keeps its own handlers, and the source's handlers stay on the
        /// source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Copy(JW_Links aSource)
        {
            // A null source leaves this instance unchanged, raises no event and throws nothing.
            if (aSource != null)
            {
                // UUID is copied too, so afterwards both objects carry the same primary key value.
                UUID = aSource.UUID;
                ID = aSource.ID;
                PlanUUID = aSource.PlanUUID;
                PlanID = aSource.PlanID;
                GroupUUID = aSource.GroupUUID;
                GroupID = aSource.GroupID;
                ConflictsStatus = aSource.ConflictsStatus;
                RepeatStatus = aSource.RepeatStatus;
                // Because the setter is used, the target's initial None is overwritten with
                // whatever online status the source holds.
                OnlineStatus = aSource.OnlineStatus;
                // Strings are immutable, so sharing the reference amounts to copying the text.
                // Later assignments on either object do not affect the other.
                LocalStatus = aSource.LocalStatus;
                Tag = aSource.Tag;
                TagBak = aSource.TagBak;
                Pause = aSource.Pause;
                PauseBak = aSource.PauseBak;
                Repeat = aSource.Repeat;
                RepeatBak = aSource.RepeatBak;
                // From here the ten groups are copied field by field. For example, with one
                // listener attached, copying an identical instance still fires all 78 events.
                Dece1 = aSource.Dece1;
                Dece1Bak = aSource.Dece1Bak;
                Text1 = aSource.Text1;
                Text1Bak = aSource.Text1Bak;
                Url1 = aSource.Url1;
                Url1Bak = aSource.Url1Bak;
                Dece2 = aSource.Dece2;
                Dece2Bak = aSource.Dece2Bak;
                Text2 = aSource.Text2;
                Text2Bak = aSource.Text2Bak;
                Url2 = aSource.Url2;
                Url2Bak = aSource.Url2Bak;
                Dece3 = aSource.Dece3;
                Dece3Bak = aSource.Dece3Bak;
                Text3 = aSource.Text3;
                Text3Bak = aSource.Text3Bak;
                Url3 = aSource.Url3;
                Url3Bak = aSource.Url3Bak;
                Dece4 = aSource.Dece4;
                Dece4Bak = aSource.Dece4Bak;
                Text4 = aSource.Text4;
                Text4Bak = aSource.Text4Bak;
                Url4 = aSource.Url4;
                Url4Bak = aSource.Url4Bak;
                Dece5 = aSource.Dece5;
                Dece5Bak = aSource.Dece5Bak;
                Text5 = aSource.Text5;
                Text5Bak = aSource.Text5Bak;
                Url5 = aSource.Url5;
                Url5Bak = aSource.Url5Bak;
                Dece6 = aSource.Dece6;
                Dece6Bak = aSource.Dece6Bak;
                Text6 = aSource.Text6;
                Text6Bak = aSource.Text6Bak;
                Url6 = aSource.Url6;
                Url6Bak = aSource.Url6Bak;
                Dece7 = aSource.Dece7;
                Dece7Bak = aSource.Dece7Bak;
                Text7 = aSource.Text7;
                Text7Bak = aSource.Text7Bak;
                Url7 = aSource.Url7;
                Url7Bak = aSource.Url7Bak;
                Dece8 = aSource.Dece8;
                Dece8Bak = aSource.Dece8Bak;
                Text8 = aSource.Text8;
                Text8Bak = aSource.Text8Bak;
                Url8 = aSource.Url8;
                Url8Bak = aSource.Url8Bak;
                Dece9 = aSource.Dece9;
                Dece9Bak = aSource.Dece9Bak;
                Text9 = aSource.Text9;
                Text9Bak = aSource.Text9Bak;
                Url9 = aSource.Url9;
                Url9Bak = aSource.Url9Bak;
                Dece10 = aSource.Dece10;
                Dece10Bak = aSource.Dece10Bak;
                Text10 = aSource.Text10;
                Text10Bak = aSource.Text10Bak;
                Url10 = aSource.Url10;
                Url10Bak = aSource.Url10Bak;
                // LastUpdateTime is taken from the source rather than set to now, so Copy alone
                // does not mark this instance as freshly changed.
                LastUpdateTime = aSource.LastUpdateTime;
                // Cause is copied last. A handler reacting to the final "Cause" event sees every
                // other property already holding the source's values.
                Cause = aSource.Cause;
            }
        }         

        #endregion

        #region 静态成员

        /// <summary>
        /// 表名
        /// </summary>
        public static readonly string TableName = "JW_Links";

        
        /// <summary>
        /// 主键-此属性仅用于SQL语句操作
        /// </summary>
        public static readonly List<string> Primarykey = new List<string>(){"UUID" };

        #endregion

        #region SqlSet

        /// <summary>
        /// SqlSet methods write the private field directly and skip NotifyPropertyChanged. Filling
        /// an object from a data row raises no events, and bound views are not told about these
        /// values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUUID(object value)
        {
            // Convert.ToInt64 accepts any IConvertible value: a boxed int, a decimal or a numeric
            // string all convert. Null gives 0, and DBNull.Value throws InvalidCastException.
            _UUID = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetID(object value)
        {
            // Strings are parsed with the current culture, and doubles are rounded to the nearest
            // even value, so 2.5 gives 2 and 3.5 gives 4.
            _ID = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanUUID(object value)
        {
            // Same conversion as SqlSetUUID. A value beyond the long range, such as a large
            // decimal, throws OverflowException.
            _PlanUUID = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanID(object value)
        {
            // A null argument stores 0, which is indistinguishable from an explicit 0 afterwards.
            _PlanID = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupUUID(object value)
        {
            // Uses the same long conversion as the other identifiers. No event is raised, so
            // GroupUUID listeners stay silent.
            _GroupUUID = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupID(object value)
        {
            // GroupID follows the same rules. A numeric string such as "42" stores 42.
            _GroupID = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetConflictsStatus(object value)
        {
            // Convert.ToInt32 throws OverflowException when the value is outside the int range.
            // For example, a long 3000000000 cannot be stored here.
            _ConflictsStatus = Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatStatus(object value)
        {
            // Same int conversion. Null becomes 0, which is also this field's default.
            _RepeatStatus = Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetOnlineStatus(object value)
        {
            // This is an unboxing cast, so the value must be a boxed short exactly. A boxed int 1
            // throws InvalidCastException even though the number fits, and null throws
            // NullReferenceException. Whether the number is a defined EOnlineStatus member is not
            // checked.
            _OnlineStatus = (EOnlineStatus)(short)(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLocalStatus(object value)
        {
            // Convert.ToString returns an empty string for both null and DBNull.Value, so a
            // missing column becomes "" rather than null.
            _LocalStatus = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTag(object value)
        {
            // Same precondition as SqlSetOnlineStatus: only a boxed short unboxes; any other boxed
            // numeric type throws.
            _Tag = (ETagType)(short)(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTagBak(object value)
        {
            // TagBak is loaded with the same short-only unboxing as Tag.
            _TagBak = (ETagType)(short)(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPause(object value)
        {
            // Pause expects a boxed short as well. The resulting EPause value is stored without a
            // range check.
            _Pause = (EPause)(short)(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPauseBak(object value)
        {
            // Same rule for PauseBak. A boxed byte or long fails the cast.
            _PauseBak = (EPause)(short)(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeat(object value)
        {
            // Repeat uses the long conversion, so its rounding, parsing and null-to-0 rules match
            // the identifier setters.
            _Repeat = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatBak(object value)
        {
            // RepeatBak is converted the same way as Repeat.
            _RepeatBak = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece1(object value)
        {
            // From here each string column of the ten groups is loaded with Convert.ToString.
            // Non-string values are turned into text, such as the number 5 into "5".
            _Dece1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece1Bak(object value)
        {
            _Dece1Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText1(object value)
        {
            _Text1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText1Bak(object value)
        {
            _Text1Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl1(object value)
        {
            _Url1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl1Bak(object value)
        {
            // Url1Bak is loaded without an event and independently of Url1.
            _Url1Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece2(object value)
        {
            _Dece2 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece2Bak(object value)
        {
            _Dece2Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText2(object value)
        {
            _Text2 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText2Bak(object value)
        {
            _Text2Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl2(object value)
        {
            _Url2 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl2Bak(object value)
        {
            _Url2Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece3(object value)
        {
            // Group 3's loaders follow the same pattern. Null and DBNull give "", and other values
            // use their ToString form.
            _Dece3 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece3Bak(object value)
        {
            _Dece3Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText3(object value)
        {
            _Text3 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText3Bak(object value)
        {
            _Text3Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl3(object value)
        {
            _Url3 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl3Bak(object value)
        {
            _Url3Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece4(object value)
        {
            _Dece4 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece4Bak(object value)
        {
            _Dece4Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText4(object value)
        {
            _Text4 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText4Bak(object value)
        {
            _Text4Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl4(object value)
        {
            _Url4 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl4Bak(object value)
        {
            _Url4Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece5(object value)
        {
            // Group 5 loaders: the text is stored as given, and no trimming or length check is
            // applied.
            _Dece5 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece5Bak(object value)
        {
            _Dece5Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText5(object value)
        {
            _Text5 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText5Bak(object value)
        {
            _Text5Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl5(object value)
        {
            _Url5 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl5Bak(object value)
        {
            _Url5Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece6(object value)
        {
            _Dece6 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece6Bak(object value)
        {
            _Dece6Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText6(object value)
        {
            _Text6 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText6Bak(object value)
        {
            _Text6Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl6(object value)
        {
            _Url6 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl6Bak(object value)
        {
            _Url6Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece7(object value)
        {
            // Group 7 loaders: as with every SqlSet method, calling them in any order leaves the
            // same result, because each writes only its own field.
            _Dece7 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece7Bak(object value)
        {
            _Dece7Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText7(object value)
        {
            _Text7 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText7Bak(object value)
        {
            _Text7Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl7(object value)
        {
            _Url7 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl7Bak(object value)
        {
            _Url7Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece8(object value)
        {
            _Dece8 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece8Bak(object value)
        {
            _Dece8Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText8(object value)
        {
            _Text8 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText8Bak(object value)
        {
            _Text8Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl8(object value)
        {
            _Url8 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl8Bak(object value)
        {
            _Url8Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece9(object value)
        {
            // Group 9 loaders convert with Convert.ToString, so a numeric column value arrives as
            // its text form.
            _Dece9 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece9Bak(object value)
        {
            _Dece9Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText9(object value)
        {
            _Text9 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText9Bak(object value)
        {
            _Text9Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl9(object value)
        {
            _Url9 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl9Bak(object value)
        {
            _Url9Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece10(object value)
        {
            _Dece10 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDece10Bak(object value)
        {
            _Dece10Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText10(object value)
        {
            _Text10 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText10Bak(object value)
        {
            _Text10Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl10(object value)
        {
            _Url10 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl10Bak(object value)
        {
            // Last group-field loader. After all the SqlSet calls for a row, no PropertyChanged
            // event has fired for any of them.
            _Url10Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLastUpdateTime(object value)
        {
            // Convert.ToDateTime parses strings with the current culture and returns
            // DateTime.MinValue for null. DBNull.Value or a numeric value such as a long throws
            // InvalidCastException.
            _LastUpdateTime = Convert.ToDateTime(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetCause(object value)
        {
            // Cause is loaded like the other strings, so a null column becomes "".
            _Cause = Convert.ToString(value);
        }

        #endregion

        #region SqlGet

        /// <summary>
        /// SqlGet methods return the private fields as stored, with no conversion except for the
        /// enum-typed ones. They are the read counterpart of the SqlSet methods and raise no
        /// events.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetUUID()
        {
            return _UUID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetID()
        {
            // Returns ID as a long. A value loaded by SqlSetID comes back unchanged.
            return _ID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanUUID()
        {
            return _PlanUUID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanID()
        {
            return _PlanID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupUUID()
        {
            return _GroupUUID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupID()
        {
            return _GroupID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetConflictsStatus()
        {
            // Returns the int as stored, which may be any value assigned through the property or
            // loaded by SqlSet.
            return _ConflictsStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetRepeatStatus()
        {
            return _RepeatStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetOnlineStatus()
        {
            // Returns the enum as short, which matches SqlSetOnlineStatus. The value from here,
            // boxed, can be passed straight back to that loader.
            return (short)_OnlineStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetLocalStatus()
        {
            // Can return null if null was assigned through the LocalStatus setter, because SqlGet
            // does not substitute "".
            return _LocalStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTag()
        {
            // Tag is returned as short, matching the boxed-short form SqlSetTag requires.
            return (short)_Tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTagBak()
        {
            return (short)_TagBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPause()
        {
            // Pause is returned as short, the type its loader unboxes.
            return (short)_Pause;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPauseBak()
        {
            return (short)_PauseBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeat()
        {
            // Repeat is returned as its stored long.
            return _Repeat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeatBak()
        {
            return _RepeatBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece1()
        {
            // The group getters from here return each string field unchanged, in the same grouping
            // as the properties.
            return _Dece1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece1Bak()
        {
            return _Dece1Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText1()
        {
            return _Text1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText1Bak()
        {
            return _Text1Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl1()
        {
            // Returns Url1 as stored. Empty means it was never set or was loaded from a null or
            // DBNull column.
            return _Url1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl1Bak()
        {
            return _Url1Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece2()
        {
            return _Dece2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece2Bak()
        {
            return _Dece2Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText2()
        {
            return _Text2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText2Bak()
        {
            return _Text2Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl2()
        {
            return _Url2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl2Bak()
        {
            return _Url2Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece3()
        {
            return _Dece3;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece3Bak()
        {
            return _Dece3Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText3()
        {
            return _Text3;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText3Bak()
        {
            return _Text3Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl3()
        {
            return _Url3;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl3Bak()
        {
            return _Url3Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece4()
        {
            // Group 4 getters behave the same way: raw field, no event, and null possible only
            // through a setter.
            return _Dece4;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece4Bak()
        {
            return _Dece4Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText4()
        {
            return _Text4;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText4Bak()
        {
            return _Text4Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl4()
        {
            return _Url4;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl4Bak()
        {
            return _Url4Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece5()
        {
            return _Dece5;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece5Bak()
        {
            return _Dece5Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText5()
        {
            return _Text5;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText5Bak()
        {
            return _Text5Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl5()
        {
            return _Url5;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl5Bak()
        {
            return _Url5Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece6()
        {
            return _Dece6;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece6Bak()
        {
            return _Dece6Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText6()
        {
            return _Text6;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText6Bak()
        {
            return _Text6Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl6()
        {
            return _Url6;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl6Bak()
        {
            return _Url6Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece7()
        {
            // Group 7 getters return the stored strings unchanged.
            return _Dece7;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece7Bak()
        {
            return _Dece7Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText7()
        {
            return _Text7;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText7Bak()
        {
            return _Text7Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl7()
        {
            return _Url7;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl7Bak()
        {
            return _Url7Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece8()
        {
            return _Dece8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece8Bak()
        {
            return _Dece8Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText8()
        {
            return _Text8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText8Bak()
        {
            return _Text8Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl8()
        {
            return _Url8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl8Bak()
        {
            return _Url8Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece9()
        {
            return _Dece9;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece9Bak()
        {
            return _Dece9Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText9()
        {
            return _Text9;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText9Bak()
        {
            return _Text9Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl9()
        {
            return _Url9;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl9Bak()
        {
            return _Url9Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece10()
        {
            // Group 10 getters start here and are the last string readers for the numbered groups.
            return _Dece10;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetDece10Bak()
        {
            return _Dece10Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText10()
        {
            return _Text10;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText10Bak()
        {
            return _Text10Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl10()
        {
            return _Url10;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl10Bak()
        {
            // Last group-field getter. Together with SqlSetUrl10Bak it completes the read and
            // write pair for all sixty group strings.
            return _Url10Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime SqlGetLastUpdateTime()
        {
            // Returns the DateTime as stored, including its Kind. An instance that was never
            // loaded returns its construction time.
            return _LastUpdateTime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetCause()
        {
            // Returns Cause, which is "" on a new instance unless it has been assigned or loaded.
            return _Cause;
        }

        /// <summary>
        /// Field initializers run before this empty body, so a new instance already has empty
        /// strings, OnlineStatus None, zero numbers and LastUpdateTime set to the construction
        /// time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JW_Links() : base()
        { 
        }

        #endregion
    }
}
