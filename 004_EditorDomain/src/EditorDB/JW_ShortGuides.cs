/*
 * Holds one row of the JW_ShortGuides table and exposes each column in two ways. Virtual
 * properties store a value and then raise PropertyChanged. SqlSet and SqlGet methods read or write
 * the private field directly and raise nothing. The columns are identifiers, statuses and four
 * numbered blocks, each holding a title and four text/url pairs, and each content column has a Bak
 * twin that is handled on its own. Copy pulls every value from another instance through the
 * setters, so listeners hear one notification per column.
 */
using Jw.Common;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Editor.Domain.CommEnum;


namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// A new instance starts with zero numbers, empty strings, zero-valued Tag and Pause enums,
    /// OnlineStatus set to None, and LastUpdateTime set to the local time of construction. Every
    /// property and method is virtual, so a derived type can replace any accessor. Copy then runs
    /// the overriding setters on this object and reads through the overriding getters of the
    /// source.
    /// </summary>
    public class JW_ShortGuides : System.ComponentModel.INotifyPropertyChanged
    {
        #region 变量


        /// <summary>
        /// 通用唯一标识符
        /// </summary>
        private long _uuid;
        /// <summary>
        /// 自动编号
        /// </summary>
        private long _id;
        /// <summary>
        /// 计划的UUID
        /// </summary>
        private long _planUUID;
        /// <summary>
        /// 计划的ID
        /// </summary>
        private long _planID;
        /// <summary>
        /// 设备的UUID
        /// </summary>
        private long _groupUUID;
        /// <summary>
        /// 设备的ID
        /// </summary>
        private long _groupID;
        /// <summary>
        /// 冲突状态
        /// </summary>
        private int _conflictsStatus;
        /// <summary>
        /// 同步状态
        /// </summary>
        private int _repeatStatus;
        /// <summary>
        /// 线上保存状态
        /// </summary>
        private EOnlineStatus _onlineStatus = EOnlineStatus.None;
        /// <summary>
        /// 本地保存状态
        /// </summary>
        private string _localStatus = string.Empty;
        /// <summary>
        /// 标记
        /// </summary>
        private ETagType _tag;
        /// <summary>
        /// 备份标记
        /// </summary>
        private ETagType _tagBak;
        /// <summary>
        /// 停顿
        /// </summary>
        private EPause _pause;
        /// <summary>
        /// 备份的停顿
        /// </summary>
        private EPause _pauseBak;
        /// <summary>
        /// 重复
        /// </summary>
        private long _repeat;
        /// <summary>
        /// 备份的重复
        /// </summary>
        private long _repeatBak;
        /// <summary>
        /// Title1
        /// </summary>
        private string _title1 = string.Empty;
        /// <summary>
        /// Title1Bak
        /// </summary>
        private string _title1Bak = string.Empty;
        /// <summary>
        /// Text11
        /// </summary>
        private string _text11 = string.Empty;
        /// <summary>
        /// Text11Bak
        /// </summary>
        private string _text11Bak = string.Empty;
        /// <summary>
        /// Url11
        /// </summary>
        private string _url11 = string.Empty;
        /// <summary>
        /// Url11Bak
        /// </summary>
        private string _url11Bak = string.Empty;
        /// <summary>
        /// Text12
        /// </summary>
        private string _text12 = string.Empty;
        /// <summary>
        /// Text12Bak
        /// </summary>
        private string _text12Bak = string.Empty;
        /// <summary>
        /// Url12
        /// </summary>
        private string _url12 = string.Empty;
        /// <summary>
        /// Url12Bak
        /// </summary>
        private string _url12Bak = string.Empty;
        /// <summary>
        /// Text13
        /// </summary>
        private string _text13 = string.Empty;
        /// <summary>
        /// Text13Bak
        /// </summary>
        private string _text13Bak = string.Empty;
        /// <summary>
        /// Url13
        /// </summary>
        private string _url13 = string.Empty;
        /// <summary>
        /// Url13Bak
        /// </summary>
        private string _url13Bak = string.Empty;
        /// <summary>
        /// Text14
        /// </summary>
        private string _text14 = string.Empty;
        /// <summary>
        /// Text14Bak
        /// </summary>
        private string _text14Bak = string.Empty;
        /// <summary>
        /// Url14
        /// </summary>
        private string _url14 = string.Empty;
        /// <summary>
        /// Url14Bak
        /// </summary>
        private string _url14Bak = string.Empty;
        /// <summary>
        /// Title2
        /// </summary>
        private string _title2 = string.Empty;
        /// <summary>
        /// Title2Bak
        /// </summary>
        private string _title2Bak = string.Empty;
        /// <summary>
        /// Text21
        /// </summary>
        private string _text21 = string.Empty;
        /// <summary>
        /// Text21Bak
        /// </summary>
        private string _text21Bak = string.Empty;
        /// <summary>
        /// Url21
        /// </summary>
        private string _url21 = string.Empty;
        /// <summary>
        /// Url21Bak
        /// </summary>
        private string _url21Bak = string.Empty;
        /// <summary>
        /// Text22
        /// </summary>
        private string _text22 = string.Empty;
        /// <summary>
        /// Text22Bak
        /// </summary>
        private string _text22Bak = string.Empty;
        /// <summary>
        /// Url22
        /// </summary>
        private string _url22 = string.Empty;
        /// <summary>
        /// Url22Bak
        /// </summary>
        private string _url22Bak = string.Empty;
        /// <summary>
        /// Text23
        /// </summary>
        private string _text23 = string.Empty;
        /// <summary>
        /// Text23Bak
        /// </summary>
        private string _text23Bak = string.Empty;
        /// <summary>
        /// Url23
        /// </summary>
        private string _url23 = string.Empty;
        /// <summary>
        /// Url23Bak
        /// </summary>
        private string _url23Bak = string.Empty;
        /// <summary>
        /// Text24
        /// </summary>
        private string _text24 = string.Empty;
        /// <summary>
        /// Text24Bak
        /// </summary>
        private string _text24Bak = string.Empty;
        /// <summary>
        /// Url24
        /// </summary>
        private string _url24 = string.Empty;
        /// <summary>
        /// Url24Bak
        /// </summary>
        private string _url24Bak = string.Empty;
        /// <summary>
        /// Title3
        /// </summary>
        private string _title3 = string.Empty;
        /// <summary>
        /// Title3Bak
        /// </summary>
        private string _title3Bak = string.Empty;
        /// <summary>
        /// Text31
        /// </summary>
        private string _text31 = string.Empty;
        /// <summary>
        /// Text31Bak
        /// </summary>
        private string _text31Bak = string.Empty;
        /// <summary>
        /// Url31
        /// </summary>
        private string _url31 = string.Empty;
        /// <summary>
        /// Url31Bak
        /// </summary>
        private string _url31Bak = string.Empty;
        /// <summary>
        /// Text32
        /// </summary>
        private string _text32 = string.Empty;
        /// <summary>
        /// Text32Bak
        /// </summary>
        private string _text32Bak = string.Empty;
        /// <summary>
        /// Url32
        /// </summary>
        private string _url32 = string.Empty;
        /// <summary>
        /// Url32Bak
        /// </summary>
        private string _url32Bak = string.Empty;
        /// <summary>
        /// Text33
        /// </summary>
        private string _text33 = string.Empty;
        /// <summary>
        /// Text33Bak
        /// </summary>
        private string _text33Bak = string.Empty;
        /// <summary>
        /// Url33
        /// </summary>
        private string _url33 = string.Empty;
        /// <summary>
        /// Url33Bak
        /// </summary>
        private string _url33Bak = string.Empty;
        /// <summary>
        /// Text34
        /// </summary>
        private string _text34 = string.Empty;
        /// <summary>
        /// Text34Bak
        /// </summary>
        private string _text34Bak = string.Empty;
        /// <summary>
        /// Url34
        /// </summary>
        private string _url34 = string.Empty;
        /// <summary>
        /// Url34Bak
        /// </summary>
        private string _url34Bak = string.Empty;
        /// <summary>
        /// Title4
        /// </summary>
        private string _title4 = string.Empty;
        /// <summary>
        /// Title4Bak
        /// </summary>
        private string _title4Bak = string.Empty;
        /// <summary>
        /// Text41
        /// </summary>
        private string _text41 = string.Empty;
        /// <summary>
        /// Text41Bak
        /// </summary>
        private string _text41Bak = string.Empty;
        /// <summary>
        /// Url41
        /// </summary>
        private string _url41 = string.Empty;
        /// <summary>
        /// Url41Bak
        /// </summary>
        private string _url41Bak = string.Empty;
        /// <summary>
        /// Text42
        /// </summary>
        private string _text42 = string.Empty;
        /// <summary>
        /// Text42Bak
        /// </summary>
        private string _text42Bak = string.Empty;
        /// <summary>
        /// Url42
        /// </summary>
        private string _url42 = string.Empty;
        /// <summary>
        /// Url42Bak
        /// </summary>
        private string _url42Bak = string.Empty;
        /// <summary>
        /// Text43
        /// </summary>
        private string _text43 = string.Empty;
        /// <summary>
        /// Text43Bak
        /// </summary>
        private string _text43Bak = string.Empty;
        /// <summary>
        /// Url43
        /// </summary>
        private string _url43 = string.Empty;
        /// <summary>
        /// Url43Bak
        /// </summary>
        private string _url43Bak = string.Empty;
        /// <summary>
        /// Text44
        /// </summary>
        private string _text44 = string.Empty;
        /// <summary>
        /// Text44Bak
        /// </summary>
        private string _text44Bak = string.Empty;
        /// <summary>
        /// Url44
        /// </summary>
        private string _url44 = string.Empty;
        /// <summary>
        /// Url44Bak
        /// </summary>
        private string _url44Bak = string.Empty;
        /// <summary>
        /// 修改原因
        /// </summary>
        private string _cause = string.Empty;
        /// <summary>
        /// 最近更新时间
        /// </summary>
        private DateTime _lastUpdateTime = DateTime.Now;
        /// <summary>
        /// Static, so it is read as JW_ShortGuides.TableName with no instance needed. Readonly
        /// stops the field from being reassigned after type initialization.
        /// </summary>
        public static readonly string TableName = "JW_ShortGuides";
        /// <summary>
        /// One list shared by all instances, naming UUID as the only key column. Readonly fixes
        /// which list the field points to, but code can still Add to or Remove from it, and that
        /// would change the key for every user of this type. The named column matches the UUID
        /// property and the SqlGetUUID/SqlSetUUID pair.
        /// </summary>
        public static readonly List<string> Primarykey = new List<string> { "UUID" };


        #endregion

        #region 属性

        /// <summary>
        /// 通用唯一标识符
        /// </summary>
        public virtual long UUID
        {
            // NoInlining tells the JIT never to inline this accessor, so each read of UUID stays a
            // real method call and shows as its own frame in stack traces. The same attribute is
            // on every property accessor and every written method in the class.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reads return the field and raise nothing. Only setters, Copy and direct calls to
                // NotifyPropertyChanged produce notifications.
                return _uuid;
            }
            // The setter raises PropertyChanged even when the new value equals the old one, so
            // assigning the same UUID twice gives two notifications. SqlSetUUID writes the same
            // field with no event at all.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._uuid = value;
                // The field is written before the event fires, so a handler that reads UUID during
                // the notification already sees the new value. Swapping these two lines would hand
                // handlers the old value.
                NotifyPropertyChanged("UUID");
            }
        }
        /// <summary>
        /// 自动编号
        /// </summary>
        public virtual long ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any long is accepted, including zero and negatives. Nothing here ties ID to
                // UUID, so the two can disagree, and only UUID is listed in Primarykey.
                this._id = value;
                NotifyPropertyChanged("ID");
            }
        }
        /// <summary>
        /// 计划的UUID
        /// </summary>
        public virtual long PlanUUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _planUUID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // PlanUUID and PlanID are stored side by side with no check that they agree.
                // Setting one leaves the other untouched and raises only its own name.
                this._planUUID = value;
                NotifyPropertyChanged("PlanUUID");
            }
        }
        /// <summary>
        /// 计划的ID
        /// </summary>
        public virtual long PlanID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _planID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._planID = value;
                NotifyPropertyChanged("PlanID");
            }
        }
        /// <summary>
        /// 设备的UUID
        /// </summary>
        public virtual long GroupUUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _groupUUID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Like the plan pair, GroupUUID and GroupID are set independently, and a change to
                // one raises PropertyChanged for that name only.
                this._groupUUID = value;
                NotifyPropertyChanged("GroupUUID");
            }
        }
        /// <summary>
        /// 设备的ID
        /// </summary>
        public virtual long GroupID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _groupID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._groupID = value;
                NotifyPropertyChanged("GroupID");
            }
        }
        /// <summary>
        /// 冲突状态
        /// </summary>
        public virtual int ConflictsStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _conflictsStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // ConflictsStatus is a plain int with no range check, so any Int32 value is stored
                // and announced. SqlSetConflictsStatus narrows its input with Convert.ToInt32,
                // which throws on values outside the Int32 range.
                this._conflictsStatus = value;
                NotifyPropertyChanged("ConflictsStatus");
            }
        }
        /// <summary>
        /// 同步状态
        /// </summary>
        public virtual int RepeatStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _repeatStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // RepeatStatus is an int, while Repeat and RepeatBak are long. The three are
                // separate fields, so changing Repeat neither touches RepeatStatus nor raises its
                // name.
                this._repeatStatus = value;
                NotifyPropertyChanged("RepeatStatus");
            }
        }
        /// <summary>
        /// 线上保存状态
        /// </summary>
        public virtual EOnlineStatus OnlineStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _onlineStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any EOnlineStatus value is stored, including numbers that no named member
                // defines, because an enum-typed value carries no membership check.
                this._onlineStatus = value;
                NotifyPropertyChanged("OnlineStatus");
            }
        }
        /// <summary>
        /// 本地保存状态
        /// </summary>
        public virtual string LocalStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _localStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // LocalStatus is a string, unlike the enum OnlineStatus. The setter accepts null
                // even though the field starts as string.Empty, and SqlGetLocalStatus would then
                // return null.
                this._localStatus = value;
                NotifyPropertyChanged("LocalStatus");
            }
        }
        /// <summary>
        /// 标记
        /// </summary>
        public virtual ETagType Tag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _tag;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Tag and TagBak are separate fields. Setting Tag never updates TagBak, and the
                // only code here that writes both is Copy, which moves each one from the source.
                this._tag = value;
                NotifyPropertyChanged("Tag");
            }
        }
        /// <summary>
        /// 备份标记
        /// </summary>
        public virtual ETagType TagBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _tagBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setting TagBak announces the name TagBak only, so a handler that filters on Tag
                // misses it. The same holds for every Bak property in the class.
                this._tagBak = value;
                NotifyPropertyChanged("TagBak");
            }
        }
        /// <summary>
        /// 停顿
        /// </summary>
        public virtual EPause Pause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _pause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Pause is stored as EPause. SqlGetPause later casts it to Int16, so the numeric
                // value stored here is what a caller of that method receives.
                this._pause = value;
                NotifyPropertyChanged("Pause");
            }
        }
        /// <summary>
        /// 备份的停顿
        /// </summary>
        public virtual EPause PauseBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _pauseBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._pauseBak = value;
                NotifyPropertyChanged("PauseBak");
            }
        }
        /// <summary>
        /// 重复
        /// </summary>
        public virtual long Repeat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _repeat;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Repeat is a long. SqlSetRepeat fills the same field through Convert.ToInt64,
                // which rounds a fractional input to the nearest even integer: 2.5 becomes 2 and
                // 3.5 becomes 4.
                this._repeat = value;
                NotifyPropertyChanged("Repeat");
            }
        }
        /// <summary>
        /// 备份的重复
        /// </summary>
        public virtual long RepeatBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _repeatBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // RepeatBak is a long like Repeat, and no rule in this class keeps the two equal
                // or different.
                this._repeatBak = value;
                NotifyPropertyChanged("RepeatBak");
            }
        }
        /// <summary>
        /// Title1
        /// </summary>
        public virtual string Title1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _title1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Title1 and the Text1x/Url1x properties after it form the first block. Blocks 2
                // to 4 repeat the same layout of one title and four text/url pairs, each with a
                // Bak twin, so the class holds sixteen pairs in all.
                this._title1 = value;
                NotifyPropertyChanged("Title1");
            }
        }
        /// <summary>
        /// Title1Bak
        /// </summary>
        public virtual string Title1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _title1Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Title1Bak is stored and announced exactly like Title1 but under its own name, so
                // a listener watching Title1 hears nothing when Title1Bak changes.
                this._title1Bak = value;
                NotifyPropertyChanged("Title1Bak");
            }
        }
        /// <summary>
        /// Text11
        /// </summary>
        public virtual string Text11
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text11;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Text11 may be set to null, and Copy and SqlGetText11 pass that null on
                // unchanged. SqlSetText11, by contrast, turns a null input into an empty string
                // through Convert.ToString.
                this._text11 = value;
                NotifyPropertyChanged("Text11");
            }
        }
        /// <summary>
        /// Text11Bak
        /// </summary>
        public virtual string Text11Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text11Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text11Bak = value;
                NotifyPropertyChanged("Text11Bak");
            }
        }
        /// <summary>
        /// Url11
        /// </summary>
        public virtual string Url11
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url11;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Url11 takes any string with no format check. An empty string or plain words are
                // stored and announced the same as a well-formed address.
                this._url11 = value;
                NotifyPropertyChanged("Url11");
            }
        }
        /// <summary>
        /// Url11Bak
        /// </summary>
        public virtual string Url11Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url11Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url11Bak = value;
                NotifyPropertyChanged("Url11Bak");
            }
        }
        /// <summary>
        /// Text12
        /// </summary>
        public virtual string Text12
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text12;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text12 = value;
                // Each setter in a block is independent. Setting Text12 does not clear or shift
                // Text11, Text13 or Text14, so some pairs can be filled while others stay empty.
                NotifyPropertyChanged("Text12");
            }
        }
        /// <summary>
        /// Text12Bak
        /// </summary>
        public virtual string Text12Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text12Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text12Bak = value;
                NotifyPropertyChanged("Text12Bak");
            }
        }
        /// <summary>
        /// Url12
        /// </summary>
        public virtual string Url12
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url12;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url12 = value;
                // Url12 and Text12 live in separate fields, and the class never checks that a text
                // has its url or the other way round.
                NotifyPropertyChanged("Url12");
            }
        }
        /// <summary>
        /// Url12Bak
        /// </summary>
        public virtual string Url12Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url12Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url12Bak = value;
                NotifyPropertyChanged("Url12Bak");
            }
        }
        /// <summary>
        /// Text13
        /// </summary>
        public virtual string Text13
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text13;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text13 = value;
                NotifyPropertyChanged("Text13");
            }
        }
        /// <summary>
        /// Text13Bak
        /// </summary>
        public virtual string Text13Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text13Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text13Bak = value;
                NotifyPropertyChanged("Text13Bak");
            }
        }
        /// <summary>
        /// Url13
        /// </summary>
        public virtual string Url13
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url13;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url13 = value;
                NotifyPropertyChanged("Url13");
            }
        }
        /// <summary>
        /// Url13Bak
        /// </summary>
        public virtual string Url13Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url13Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url13Bak = value;
                NotifyPropertyChanged("Url13Bak");
            }
        }
        /// <summary>
        /// Text14
        /// </summary>
        public virtual string Text14
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text14;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text14 = value;
                // Text14 is the last text slot of the first block. There is no fifth pair, so each
                // block carries at most four text/url entries.
                NotifyPropertyChanged("Text14");
            }
        }
        /// <summary>
        /// Text14Bak
        /// </summary>
        public virtual string Text14Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text14Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text14Bak = value;
                NotifyPropertyChanged("Text14Bak");
            }
        }
        /// <summary>
        /// Url14
        /// </summary>
        public virtual string Url14
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url14;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url14 = value;
                NotifyPropertyChanged("Url14");
            }
        }
        /// <summary>
        /// Url14Bak
        /// </summary>
        public virtual string Url14Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url14Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url14Bak = value;
                NotifyPropertyChanged("Url14Bak");
            }
        }
        /// <summary>
        /// Title2
        /// </summary>
        public virtual string Title2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _title2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._title2 = value;
                // Block two mirrors block one field for field. Each of its 18 setters raises
                // PropertyChanged with the name written as a string literal, so renaming a
                // property without changing its literal leaves listeners that filter by name
                // waiting for the old name.
                NotifyPropertyChanged("Title2");
            }
        }
        /// <summary>
        /// Title2Bak
        /// </summary>
        public virtual string Title2Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _title2Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._title2Bak = value;
                NotifyPropertyChanged("Title2Bak");
            }
        }
        /// <summary>
        /// Text21
        /// </summary>
        public virtual string Text21
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text21;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text21 = value;
                // Text21 follows the same rules as Text11: null is accepted by the setter, and the
                // value is announced under Text21 only.
                NotifyPropertyChanged("Text21");
            }
        }
        /// <summary>
        /// Text21Bak
        /// </summary>
        public virtual string Text21Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text21Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text21Bak = value;
                NotifyPropertyChanged("Text21Bak");
            }
        }
        /// <summary>
        /// Url21
        /// </summary>
        public virtual string Url21
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url21;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url21 = value;
                NotifyPropertyChanged("Url21");
            }
        }
        /// <summary>
        /// Url21Bak
        /// </summary>
        public virtual string Url21Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url21Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url21Bak = value;
                NotifyPropertyChanged("Url21Bak");
            }
        }
        /// <summary>
        /// Text22
        /// </summary>
        public virtual string Text22
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text22;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text22 = value;
                NotifyPropertyChanged("Text22");
            }
        }
        /// <summary>
        /// Text22Bak
        /// </summary>
        public virtual string Text22Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text22Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text22Bak = value;
                NotifyPropertyChanged("Text22Bak");
            }
        }
        /// <summary>
        /// Url22
        /// </summary>
        public virtual string Url22
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url22;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url22 = value;
                NotifyPropertyChanged("Url22");
            }
        }
        /// <summary>
        /// Url22Bak
        /// </summary>
        public virtual string Url22Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url22Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url22Bak = value;
                NotifyPropertyChanged("Url22Bak");
            }
        }
        /// <summary>
        /// Text23
        /// </summary>
        public virtual string Text23
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text23;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text23 = value;
                NotifyPropertyChanged("Text23");
            }
        }
        /// <summary>
        /// Text23Bak
        /// </summary>
        public virtual string Text23Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text23Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text23Bak = value;
                NotifyPropertyChanged("Text23Bak");
            }
        }
        /// <summary>
        /// Url23
        /// </summary>
        public virtual string Url23
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url23;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url23 = value;
                NotifyPropertyChanged("Url23");
            }
        }
        /// <summary>
        /// Url23Bak
        /// </summary>
        public virtual string Url23Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url23Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url23Bak = value;
                NotifyPropertyChanged("Url23Bak");
            }
        }
        /// <summary>
        /// Text24
        /// </summary>
        public virtual string Text24
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text24;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text24 = value;
                NotifyPropertyChanged("Text24");
            }
        }
        /// <summary>
        /// Text24Bak
        /// </summary>
        public virtual string Text24Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text24Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text24Bak = value;
                NotifyPropertyChanged("Text24Bak");
            }
        }
        /// <summary>
        /// Url24
        /// </summary>
        public virtual string Url24
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url24;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url24 = value;
                NotifyPropertyChanged("Url24");
            }
        }
        /// <summary>
        /// Url24Bak
        /// </summary>
        public virtual string Url24Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url24Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url24Bak = value;
                NotifyPropertyChanged("Url24Bak");
            }
        }
        /// <summary>
        /// Title3
        /// </summary>
        public virtual string Title3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _title3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._title3 = value;
                // Title3 opens the third block. As in the others, the setter raises
                // PropertyChanged even when the text is unchanged, so assigning the same string
                // again still triggers listeners.
                NotifyPropertyChanged("Title3");
            }
        }
        /// <summary>
        /// Title3Bak
        /// </summary>
        public virtual string Title3Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _title3Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._title3Bak = value;
                NotifyPropertyChanged("Title3Bak");
            }
        }
        /// <summary>
        /// Text31
        /// </summary>
        public virtual string Text31
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text31;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text31 = value;
                NotifyPropertyChanged("Text31");
            }
        }
        /// <summary>
        /// Text31Bak
        /// </summary>
        public virtual string Text31Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text31Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text31Bak = value;
                NotifyPropertyChanged("Text31Bak");
            }
        }
        /// <summary>
        /// Url31
        /// </summary>
        public virtual string Url31
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url31;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url31 = value;
                NotifyPropertyChanged("Url31");
            }
        }
        /// <summary>
        /// Url31Bak
        /// </summary>
        public virtual string Url31Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url31Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url31Bak = value;
                NotifyPropertyChanged("Url31Bak");
            }
        }
        /// <summary>
        /// Text32
        /// </summary>
        public virtual string Text32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text32;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text32 = value;
                NotifyPropertyChanged("Text32");
            }
        }
        /// <summary>
        /// Text32Bak
        /// </summary>
        public virtual string Text32Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text32Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text32Bak = value;
                NotifyPropertyChanged("Text32Bak");
            }
        }
        /// <summary>
        /// Url32
        /// </summary>
        public virtual string Url32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url32;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url32 = value;
                NotifyPropertyChanged("Url32");
            }
        }
        /// <summary>
        /// Url32Bak
        /// </summary>
        public virtual string Url32Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url32Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url32Bak = value;
                NotifyPropertyChanged("Url32Bak");
            }
        }
        /// <summary>
        /// Text33
        /// </summary>
        public virtual string Text33
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text33;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text33 = value;
                NotifyPropertyChanged("Text33");
            }
        }
        /// <summary>
        /// Text33Bak
        /// </summary>
        public virtual string Text33Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text33Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text33Bak = value;
                NotifyPropertyChanged("Text33Bak");
            }
        }
        /// <summary>
        /// Url33
        /// </summary>
        public virtual string Url33
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url33;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url33 = value;
                NotifyPropertyChanged("Url33");
            }
        }
        /// <summary>
        /// Url33Bak
        /// </summary>
        public virtual string Url33Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url33Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url33Bak = value;
                NotifyPropertyChanged("Url33Bak");
            }
        }
        /// <summary>
        /// Text34
        /// </summary>
        public virtual string Text34
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text34;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text34 = value;
                NotifyPropertyChanged("Text34");
            }
        }
        /// <summary>
        /// Text34Bak
        /// </summary>
        public virtual string Text34Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text34Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text34Bak = value;
                NotifyPropertyChanged("Text34Bak");
            }
        }
        /// <summary>
        /// Url34
        /// </summary>
        public virtual string Url34
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url34;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url34 = value;
                NotifyPropertyChanged("Url34");
            }
        }
        /// <summary>
        /// Url34Bak
        /// </summary>
        public virtual string Url34Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url34Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url34Bak = value;
                NotifyPropertyChanged("Url34Bak");
            }
        }
        /// <summary>
        /// Title4
        /// </summary>
        public virtual string Title4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _title4;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._title4 = value;
                // Title4 opens the last block. Its Bak twin and the Text4x/Url4x properties follow
                // the same pattern, ending with Url44Bak.
                NotifyPropertyChanged("Title4");
            }
        }
        /// <summary>
        /// Title4Bak
        /// </summary>
        public virtual string Title4Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _title4Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._title4Bak = value;
                NotifyPropertyChanged("Title4Bak");
            }
        }
        /// <summary>
        /// Text41
        /// </summary>
        public virtual string Text41
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text41;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text41 = value;
                NotifyPropertyChanged("Text41");
            }
        }
        /// <summary>
        /// Text41Bak
        /// </summary>
        public virtual string Text41Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text41Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text41Bak = value;
                NotifyPropertyChanged("Text41Bak");
            }
        }
        /// <summary>
        /// Url41
        /// </summary>
        public virtual string Url41
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url41;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url41 = value;
                NotifyPropertyChanged("Url41");
            }
        }
        /// <summary>
        /// Url41Bak
        /// </summary>
        public virtual string Url41Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url41Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url41Bak = value;
                NotifyPropertyChanged("Url41Bak");
            }
        }
        /// <summary>
        /// Text42
        /// </summary>
        public virtual string Text42
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text42;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text42 = value;
                NotifyPropertyChanged("Text42");
            }
        }
        /// <summary>
        /// Text42Bak
        /// </summary>
        public virtual string Text42Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text42Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text42Bak = value;
                NotifyPropertyChanged("Text42Bak");
            }
        }
        /// <summary>
        /// Url42
        /// </summary>
        public virtual string Url42
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url42;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url42 = value;
                NotifyPropertyChanged("Url42");
            }
        }
        /// <summary>
        /// Url42Bak
        /// </summary>
        public virtual string Url42Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url42Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url42Bak = value;
                NotifyPropertyChanged("Url42Bak");
            }
        }
        /// <summary>
        /// Text43
        /// </summary>
        public virtual string Text43
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text43;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text43 = value;
                NotifyPropertyChanged("Text43");
            }
        }
        /// <summary>
        /// Text43Bak
        /// </summary>
        public virtual string Text43Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text43Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text43Bak = value;
                NotifyPropertyChanged("Text43Bak");
            }
        }
        /// <summary>
        /// Url43
        /// </summary>
        public virtual string Url43
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url43;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url43 = value;
                NotifyPropertyChanged("Url43");
            }
        }
        /// <summary>
        /// Url43Bak
        /// </summary>
        public virtual string Url43Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url43Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url43Bak = value;
                NotifyPropertyChanged("Url43Bak");
            }
        }
        /// <summary>
        /// Text44
        /// </summary>
        public virtual string Text44
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text44;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text44 = value;
                NotifyPropertyChanged("Text44");
            }
        }
        /// <summary>
        /// Text44Bak
        /// </summary>
        public virtual string Text44Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text44Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text44Bak = value;
                NotifyPropertyChanged("Text44Bak");
            }
        }
        /// <summary>
        /// Url44
        /// </summary>
        public virtual string Url44
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url44;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url44 = value;
                NotifyPropertyChanged("Url44");
            }
        }
        /// <summary>
        /// Url44Bak
        /// </summary>
        public virtual string Url44Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _url44Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._url44Bak = value;
                NotifyPropertyChanged("Url44Bak");
            }
        }
        /// <summary>
        /// 修改原因
        /// </summary>
        public virtual string Cause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _cause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._cause = value;
                // Cause is a free-text string that is copied and stored like the content columns
                // but has no Bak twin.
                NotifyPropertyChanged("Cause");
            }
        }
        /// <summary>
        /// 最近更新时间
        /// </summary>
        public virtual DateTime LastUpdateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _lastUpdateTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._lastUpdateTime = value;
                // Nothing in this class refreshes LastUpdateTime when other properties change. It
                // keeps the construction time until a caller, Copy or SqlSetLastUpdateTime writes
                // it.
                NotifyPropertyChanged("LastUpdateTime");
            }
        }
        #endregion


        /// <summary>
        /// A field-like event: it is null until the first handler subscribes and returns to null
        /// once the last one unsubscribes. NotifyPropertyChanged relies on that null to skip work.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so outside code can raise a notification for any name, including one that
        /// matches no property. The string is passed through without any check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers, the method returns without allocating event arguments.
            if (PropertyChanged != null)
            {
                // Handlers run synchronously on the caller's thread before the setter returns. An
                // exception thrown by a handler propagates out through the setter that triggered
                // it, after the field has already been assigned.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }

        }


        /// <summary>
        /// Overwrites every column of this instance, including UUID and ID, with the values of
        /// aSource. It goes through the setters, so each of the 90 assignments raises
        /// PropertyChanged on this object, while listeners on aSource hear nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Copy(JW_ShortGuides aSource)
        {
            // A null source leaves this instance unchanged and raises no events.
            if (aSource != null)
            {

                // Because the key is copied too, this object names the same row as aSource after
                // Copy. A caller that wants to keep its own UUID has to set it again afterwards.
                this.UUID = aSource.UUID;

                // If a PropertyChanged handler throws during any of these assignments, Copy stops
                // there: earlier columns are already copied and later ones keep their old values.
                this.ID = aSource.ID;

                // Passing this instance as its own source assigns each property its current value
                // and still raises all 90 notifications.
                this.PlanUUID = aSource.PlanUUID;

                this.PlanID = aSource.PlanID;

                this.GroupUUID = aSource.GroupUUID;

                this.GroupID = aSource.GroupID;

                this.ConflictsStatus = aSource.ConflictsStatus;

                this.RepeatStatus = aSource.RepeatStatus;

                // Enum columns are copied as enum values, so a number that no member defines
                // passes through unchanged.
                this.OnlineStatus = aSource.OnlineStatus;

                this.LocalStatus = aSource.LocalStatus;

                this.Tag = aSource.Tag;

                this.TagBak = aSource.TagBak;

                this.Pause = aSource.Pause;

                this.PauseBak = aSource.PauseBak;

                this.Repeat = aSource.Repeat;

                this.RepeatBak = aSource.RepeatBak;

                // Strings are copied as references. Because .NET strings are immutable, a later
                // assignment on aSource replaces its reference and does not affect this object.
                this.Title1 = aSource.Title1;

                this.Title1Bak = aSource.Title1Bak;

                this.Text11 = aSource.Text11;

                this.Text11Bak = aSource.Text11Bak;

                this.Url11 = aSource.Url11;

                this.Url11Bak = aSource.Url11Bak;

                this.Text12 = aSource.Text12;

                this.Text12Bak = aSource.Text12Bak;

                this.Url12 = aSource.Url12;

                this.Url12Bak = aSource.Url12Bak;

                this.Text13 = aSource.Text13;

                this.Text13Bak = aSource.Text13Bak;

                this.Url13 = aSource.Url13;

                this.Url13Bak = aSource.Url13Bak;

                this.Text14 = aSource.Text14;

                this.Text14Bak = aSource.Text14Bak;

                this.Url14 = aSource.Url14;

                this.Url14Bak = aSource.Url14Bak;

                this.Title2 = aSource.Title2;

                this.Title2Bak = aSource.Title2Bak;

                this.Text21 = aSource.Text21;

                this.Text21Bak = aSource.Text21Bak;

                this.Url21 = aSource.Url21;

                this.Url21Bak = aSource.Url21Bak;

                this.Text22 = aSource.Text22;

                this.Text22Bak = aSource.Text22Bak;

                this.Url22 = aSource.Url22;

                this.Url22Bak = aSource.Url22Bak;

                this.Text23 = aSource.Text23;

                this.Text23Bak = aSource.Text23Bak;

                this.Url23 = aSource.Url23;

                this.Url23Bak = aSource.Url23Bak;

                this.Text24 = aSource.Text24;

                this.Text24Bak = aSource.Text24Bak;

                this.Url24 = aSource.Url24;

                this.Url24Bak = aSource.Url24Bak;

                this.Title3 = aSource.Title3;

                this.Title3Bak = aSource.Title3Bak;

                this.Text31 = aSource.Text31;

                this.Text31Bak = aSource.Text31Bak;

                this.Url31 = aSource.Url31;

                this.Url31Bak = aSource.Url31Bak;

                this.Text32 = aSource.Text32;

                this.Text32Bak = aSource.Text32Bak;

                this.Url32 = aSource.Url32;

                this.Url32Bak = aSource.Url32Bak;

                this.Text33 = aSource.Text33;

                this.Text33Bak = aSource.Text33Bak;

                this.Url33 = aSource.Url33;

                this.Url33Bak = aSource.Url33Bak;

                this.Text34 = aSource.Text34;

                this.Text34Bak = aSource.Text34Bak;

                this.Url34 = aSource.Url34;

                this.Url34Bak = aSource.Url34Bak;

                this.Title4 = aSource.Title4;

                this.Title4Bak = aSource.Title4Bak;

                this.Text41 = aSource.Text41;

                this.Text41Bak = aSource.Text41Bak;

                this.Url41 = aSource.Url41;

                this.Url41Bak = aSource.Url41Bak;

                this.Text42 = aSource.Text42;

                this.Text42Bak = aSource.Text42Bak;

                this.Url42 = aSource.Url42;

                this.Url42Bak = aSource.Url42Bak;

                this.Text43 = aSource.Text43;

                this.Text43Bak = aSource.Text43Bak;

                this.Url43 = aSource.Url43;

                this.Url43Bak = aSource.Url43Bak;

                this.Text44 = aSource.Text44;

                this.Text44Bak = aSource.Text44Bak;

                this.Url44 = aSource.Url44;

                this.Url44Bak = aSource.Url44Bak;

                // Cause and LastUpdateTime are copied last, so a handler reacting to an earlier
                // notification still sees the old Cause and timestamp on this object.
                this.Cause = aSource.Cause;

                // The timestamp is copied as it is, not set to the current time.
                this.LastUpdateTime = aSource.LastUpdateTime;

            }
        }



        /// <summary>
        /// Writes the field directly with no PropertyChanged, so filling columns this way stays
        /// silent for listeners. Convert.ToInt64 accepts any IConvertible: a boxed int 7 or the
        /// string 7 both give 7, null gives 0, DBNull.Value throws InvalidCastException, and a
        /// non-numeric string throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUUID(Object value)
        {
            this._uuid = Convert.ToInt64(value);
        }



        /// <summary>
        /// Same coercion as SqlSetUUID. A boxed decimal 7.5 rounds to 8, and a UInt64 above
        /// Int64.MaxValue throws OverflowException, leaving the field unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetID(Object value)
        {
            this._id = Convert.ToInt64(value);
        }



        /// <summary>
        /// Convert.ToInt64 also maps a boxed bool to 1 or 0, so a true reaching here stores 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanUUID(Object value)
        {
            this._planUUID = Convert.ToInt64(value);
        }



        /// <summary>
        /// Writes PlanID only and does not touch PlanUUID. Each SqlSet method updates exactly one
        /// field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanID(Object value)
        {
            this._planID = Convert.ToInt64(value);
        }



        /// <summary>
        /// A string input is parsed as an integer that allows a sign and surrounding spaces, so "
        /// 42 " gives 42, while the string 4.2 throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupUUID(Object value)
        {
            this._groupUUID = Convert.ToInt64(value);
        }



        /// <summary>
        /// PropertyChanged is not raised here, so a view bound to GroupID keeps the old value until
        /// something raises that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupID(Object value)
        {
            this._groupID = Convert.ToInt64(value);
        }



        /// <summary>
        /// Convert.ToInt32 narrows to int. A boxed long 5 gives 5, but a long of 3000000000 exceeds
        /// Int32.MaxValue and throws OverflowException before the field is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetConflictsStatus(Object value)
        {
            this._conflictsStatus = Convert.ToInt32(value);
        }



        /// <summary>
        /// Same Int32 coercion. A boxed double 1.5 rounds to 2 and 0.5 rounds to 0, because Convert
        /// rounds halves to the even neighbour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatStatus(Object value)
        {
            this._repeatStatus = Convert.ToInt32(value);
        }



        /// <summary>
        /// Unlike the numeric SqlSet methods, this one unboxes, so value must be a boxed Int16. A
        /// boxed int 1 throws InvalidCastException and null throws NullReferenceException. The
        /// short is then cast to EOnlineStatus with no check that it names a defined member.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetOnlineStatus(Object value)
        {
            this._onlineStatus = (EOnlineStatus)((Int16)value);
        }



        /// <summary>
        /// Convert.ToString turns null and DBNull.Value into an empty string, so this path never
        /// stores null. Numbers are formatted with the current culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLocalStatus(Object value)
        {
            this._localStatus = Convert.ToString(value);
        }



        /// <summary>
        /// Round trip with SqlGetTag: boxing its Int16 result and passing it back stores the same
        /// enum value, so short 3 comes back as (ETagType)3. A boxed int 3 throws
        /// InvalidCastException instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTag(Object value)
        {
            this._tag = (ETagType)((Int16)value);
        }



        /// <summary>
        /// Same unboxing rule as SqlSetTag, applied to the separate TagBak field. Setting one never
        /// changes the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTagBak(Object value)
        {
            this._tagBak = (ETagType)((Int16)value);
        }



        /// <summary>
        /// Requires exactly a boxed Int16. A byte or int from the data source must be converted to
        /// short before it reaches here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPause(Object value)
        {
            this._pause = (EPause)((Int16)value);
        }



        /// <summary>
        /// Same as SqlSetPause but writes PauseBak. Undefined numbers are stored as they are,
        /// because the enum cast does not validate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPauseBak(Object value)
        {
            this._pauseBak = (EPause)((Int16)value);
        }



        /// <summary>
        /// Convert.ToInt64 with round-half-to-even for fractional inputs, so 2.5 gives 2 and 3.5
        /// gives 4. Listeners of Repeat are not told.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeat(Object value)
        {
            this._repeat = Convert.ToInt64(value);
        }



        /// <summary>
        /// Same coercion as SqlSetRepeat. A null input stores 0 rather than keeping the previous
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatBak(Object value)
        {
            this._repeatBak = Convert.ToInt64(value);
        }



        /// <summary>
        /// Convert.ToString keeps strings as they are and maps null or DBNull.Value to an empty
        /// string, so after this call SqlGetTitle1 returns empty rather than null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle1(Object value)
        {
            this._title1 = Convert.ToString(value);
        }



        /// <summary>
        /// Independent of Title1: loading one column does not fill the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle1Bak(Object value)
        {
            this._title1Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Non-string inputs are formatted as text, so a boxed int 42 becomes 42 in string form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText11(Object value)
        {
            this._text11 = Convert.ToString(value);
        }



        /// <summary>
        /// A silent write, like every SqlSet method: listeners of Text11Bak are not told.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText11Bak(Object value)
        {
            this._text11Bak = Convert.ToString(value);
        }



        /// <summary>
        /// No URL validation: any object is turned into text and stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl11(Object value)
        {
            this._url11 = Convert.ToString(value);
        }



        /// <summary>
        /// The previous Url11Bak value is always replaced, even when the input is null, which
        /// stores an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl11Bak(Object value)
        {
            this._url11Bak = Convert.ToString(value);
        }



        /// <summary>
        /// A boxed bool becomes True or False in text, exactly as bool formats itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText12(Object value)
        {
            this._text12 = Convert.ToString(value);
        }



        /// <summary>
        /// Doubles are formatted with the current culture, so 1.5 turns into 1,5 under a culture
        /// that uses a comma as decimal separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText12Bak(Object value)
        {
            this._text12Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Leading and trailing spaces in a string input are kept; nothing is trimmed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl12(Object value)
        {
            this._url12 = Convert.ToString(value);
        }



        /// <summary>
        /// An object that is neither convertible nor formattable, such as a byte array, is stored
        /// as its type name, System.Byte[].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl12Bak(Object value)
        {
            this._url12Bak = Convert.ToString(value);
        }



        /// <summary>
        /// A boxed DateTime is formatted with the current culture's general date and time pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText13(Object value)
        {
            this._text13 = Convert.ToString(value);
        }



        /// <summary>
        /// Writes Text13Bak without the event that the Text13Bak setter would raise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText13Bak(Object value)
        {
            this._text13Bak = Convert.ToString(value);
        }



        /// <summary>
        /// An empty string and a null input both leave an empty string here, so the two cannot be
        /// told apart afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl13(Object value)
        {
            this._url13 = Convert.ToString(value);
        }



        /// <summary>
        /// A boxed char becomes a one-character string, so 'A' is stored as A.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl13Bak(Object value)
        {
            this._url13Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Unconditional overwrite: whatever Text14 held before is lost, with no check against the
        /// old value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText14(Object value)
        {
            this._text14 = Convert.ToString(value);
        }



        /// <summary>
        /// Same string coercion as the other text columns, aimed at Text14Bak only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText14Bak(Object value)
        {
            this._text14Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Url14 stores whatever text Convert.ToString produces, with no length limit applied here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl14(Object value)
        {
            this._url14 = Convert.ToString(value);
        }



        /// <summary>
        /// The last SqlSet of block one. Its Bak value is not compared with Url14.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl14Bak(Object value)
        {
            this._url14Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Opens the block-two loaders, which use the same Convert.ToString rule: null and
        /// DBNull.Value give an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle2(Object value)
        {
            this._title2 = Convert.ToString(value);
        }



        /// <summary>
        /// Title2Bak is loaded separately from Title2. A row carrying only one of them leaves the
        /// other at its current value until its own SqlSet runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle2Bak(Object value)
        {
            this._title2Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Silent load of Text21. A bound view sees the value only once Text21 is announced by
        /// other means.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText21(Object value)
        {
            this._text21 = Convert.ToString(value);
        }



        /// <summary>
        /// A boxed decimal 3.50 keeps its scale when formatted, giving 3.50 as text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText21Bak(Object value)
        {
            this._text21Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Any input is stored as text, with no check that it looks like an address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl21(Object value)
        {
            this._url21 = Convert.ToString(value);
        }



        /// <summary>
        /// Null or DBNull.Value both give an empty Url21Bak.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl21Bak(Object value)
        {
            this._url21Bak = Convert.ToString(value);
        }



        /// <summary>
        /// String inputs are kept exactly, including line breaks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText22(Object value)
        {
            this._text22 = Convert.ToString(value);
        }



        /// <summary>
        /// Same coercion as SqlSetText22, written to the Bak field instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText22Bak(Object value)
        {
            this._text22Bak = Convert.ToString(value);
        }



        /// <summary>
        /// A numeric input is formatted with the current culture before it is stored as Url22.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl22(Object value)
        {
            this._url22 = Convert.ToString(value);
        }



        /// <summary>
        /// No event is raised, in contrast with the Url22Bak setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl22Bak(Object value)
        {
            this._url22Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Replaces Text23 outright. Text24 and the other pairs in the block are untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText23(Object value)
        {
            this._text23 = Convert.ToString(value);
        }



        /// <summary>
        /// Null input yields an empty Text23Bak, not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText23Bak(Object value)
        {
            this._text23Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Url23 is filled silently, and Url23Bak keeps its own value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl23(Object value)
        {
            this._url23 = Convert.ToString(value);
        }



        /// <summary>
        /// Any object's text form is accepted for Url23Bak.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl23Bak(Object value)
        {
            this._url23Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Text24 is the fourth text slot of block two. Loading it does not depend on Text21 to
        /// Text23 being set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText24(Object value)
        {
            this._text24 = Convert.ToString(value);
        }



        /// <summary>
        /// Same empty-for-null rule as the other SqlSet string methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText24Bak(Object value)
        {
            this._text24Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Stores the text form of the value as Url24 with no event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl24(Object value)
        {
            this._url24 = Convert.ToString(value);
        }



        /// <summary>
        /// The last loader of block two, writing Url24Bak independently of Url24.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl24Bak(Object value)
        {
            this._url24Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Block-three loaders start here and follow the same rules as blocks one and two.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle3(Object value)
        {
            this._title3 = Convert.ToString(value);
        }



        /// <summary>
        /// Title3Bak receives an empty string when the source value is null or DBNull.Value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle3Bak(Object value)
        {
            this._title3Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Silent write of Text31. Culture-dependent formatting applies to non-string inputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText31(Object value)
        {
            this._text31 = Convert.ToString(value);
        }



        /// <summary>
        /// Replaces Text31Bak regardless of what Text31 holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText31Bak(Object value)
        {
            this._text31Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Url31 receives the text form of the value, with no trimming.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl31(Object value)
        {
            this._url31 = Convert.ToString(value);
        }



        /// <summary>
        /// No PropertyChanged, unlike the Url31Bak setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl31Bak(Object value)
        {
            this._url31Bak = Convert.ToString(value);
        }



        /// <summary>
        /// A boxed int 0 becomes the string 0, which is not empty, so a zero from a numeric column
        /// still shows as text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText32(Object value)
        {
            this._text32 = Convert.ToString(value);
        }



        /// <summary>
        /// Same coercion as SqlSetText32, written to the Bak field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText32Bak(Object value)
        {
            this._text32Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Url32 is stored as text, with null giving an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl32(Object value)
        {
            this._url32 = Convert.ToString(value);
        }



        /// <summary>
        /// Url32Bak keeps no link to Url32 after loading.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl32Bak(Object value)
        {
            this._url32Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Text33 takes the value's text form without raising an event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText33(Object value)
        {
            this._text33 = Convert.ToString(value);
        }



        /// <summary>
        /// Null or DBNull.Value leave Text33Bak empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText33Bak(Object value)
        {
            this._text33Bak = Convert.ToString(value);
        }



        /// <summary>
        /// No URL parsing is done on Url33.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl33(Object value)
        {
            this._url33 = Convert.ToString(value);
        }



        /// <summary>
        /// Silent write of Url33Bak.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl33Bak(Object value)
        {
            this._url33Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Text34 is the fourth text slot of block three, loaded independently of its neighbours.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText34(Object value)
        {
            this._text34 = Convert.ToString(value);
        }



        /// <summary>
        /// Same string coercion, aimed at Text34Bak.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText34Bak(Object value)
        {
            this._text34Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Url34 receives the text form of the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl34(Object value)
        {
            this._url34 = Convert.ToString(value);
        }



        /// <summary>
        /// The last loader of block three, writing Url34Bak.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl34Bak(Object value)
        {
            this._url34Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Block-four loaders begin with Title4 and use the same Convert.ToString coercion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle4(Object value)
        {
            this._title4 = Convert.ToString(value);
        }



        /// <summary>
        /// Title4Bak is set on its own, and Title4 is not consulted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle4Bak(Object value)
        {
            this._title4Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Silent write of Text41. Listeners are not told.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText41(Object value)
        {
            this._text41 = Convert.ToString(value);
        }



        /// <summary>
        /// An empty result for null or DBNull.Value, as with every string SqlSet method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText41Bak(Object value)
        {
            this._text41Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Url41 is stored as text with no validation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl41(Object value)
        {
            this._url41 = Convert.ToString(value);
        }



        /// <summary>
        /// Silent write of Url41Bak.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl41Bak(Object value)
        {
            this._url41Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Text42 is replaced outright by the value's text form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText42(Object value)
        {
            this._text42 = Convert.ToString(value);
        }



        /// <summary>
        /// Same coercion, written to Text42Bak.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText42Bak(Object value)
        {
            this._text42Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Url42 is filled without raising PropertyChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl42(Object value)
        {
            this._url42 = Convert.ToString(value);
        }



        /// <summary>
        /// Url42Bak keeps no tie to Url42.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl42Bak(Object value)
        {
            this._url42Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Text43 is loaded silently, with culture-dependent formatting for numbers and dates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText43(Object value)
        {
            this._text43 = Convert.ToString(value);
        }



        /// <summary>
        /// Null input gives an empty Text43Bak.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText43Bak(Object value)
        {
            this._text43Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Url43 receives the text form of the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl43(Object value)
        {
            this._url43 = Convert.ToString(value);
        }



        /// <summary>
        /// Silent write of Url43Bak.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl43Bak(Object value)
        {
            this._url43Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Text44 is the last text slot in the class. Values for further entries have no field
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText44(Object value)
        {
            this._text44 = Convert.ToString(value);
        }



        /// <summary>
        /// Same coercion, aimed at Text44Bak.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetText44Bak(Object value)
        {
            this._text44Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Url44 is stored as text without validation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl44(Object value)
        {
            this._url44 = Convert.ToString(value);
        }



        /// <summary>
        /// The last content loader, writing Url44Bak independently of Url44.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUrl44Bak(Object value)
        {
            this._url44Bak = Convert.ToString(value);
        }



        /// <summary>
        /// Cause is loaded like the content columns: null and DBNull.Value give an empty string,
        /// and other inputs are formatted as text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetCause(Object value)
        {
            this._cause = Convert.ToString(value);
        }



        /// <summary>
        /// Convert.ToDateTime returns a boxed DateTime unchanged, parses a string with the current
        /// culture, and maps null to DateTime.MinValue. DBNull.Value or a boxed number throws
        /// InvalidCastException, and an unparseable string throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLastUpdateTime(Object value)
        {
            this._lastUpdateTime = Convert.ToDateTime(value);
        }



        /// <summary>
        /// Returns the raw field. Reads bypass the UUID property, so a derived class overriding
        /// UUID does not change what this returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetUUID()
        {
            return this._uuid;
        }



        /// <summary>
        /// Returns ID as stored, which is 0 on a new instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetID()
        {
            return this._id;
        }



        /// <summary>
        /// Returns the stored PlanUUID with no link to PlanID.
        /// </summary>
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



        /// <summary>
        /// Returns the int as stored. Feeding it back through SqlSetConflictsStatus gives the same
        /// number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetConflictsStatus()
        {
            return this._conflictsStatus;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetRepeatStatus()
        {
            return this._repeatStatus;
        }



        /// <summary>
        /// Casts the enum to Int16, the same type that SqlSetOnlineStatus unboxes, so a boxed
        /// result can be passed straight back. The cast is unchecked: if the enum held 70000, the
        /// result would be 4464, the low 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetOnlineStatus()
        {
            return (Int16)this._onlineStatus;
        }



        /// <summary>
        /// Can return null if null was assigned through the LocalStatus property. SqlSetLocalStatus
        /// by itself never stores null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetLocalStatus()
        {
            return this._localStatus;
        }



        /// <summary>
        /// Returns Tag as Int16, which is 0 on a new instance because the field starts at the
        /// enum's zero value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetTag()
        {
            return (Int16)this._tag;
        }



        /// <summary>
        /// TagBak is returned as Int16 independently of Tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetTagBak()
        {
            return (Int16)this._tagBak;
        }



        /// <summary>
        /// Pause is returned as Int16, which pairs with the boxed-Int16 rule in SqlSetPause.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetPause()
        {
            return (Int16)this._pause;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetPauseBak()
        {
            return (Int16)this._pauseBak;
        }



        /// <summary>
        /// Returns the long as stored. A value that came through SqlSetRepeat has already been
        /// rounded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeat()
        {
            return this._repeat;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeatBak()
        {
            return this._repeatBak;
        }



        /// <summary>
        /// Empty on a new instance. It is null only if null was assigned through Title1 or copied
        /// from a source holding null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle1()
        {
            return this._title1;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle1Bak()
        {
            return this._title1Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText11()
        {
            return this._text11;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText11Bak()
        {
            return this._text11Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl11()
        {
            return this._url11;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl11Bak()
        {
            return this._url11Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText12()
        {
            return this._text12;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText12Bak()
        {
            return this._text12Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl12()
        {
            return this._url12;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl12Bak()
        {
            return this._url12Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText13()
        {
            return this._text13;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText13Bak()
        {
            return this._text13Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl13()
        {
            return this._url13;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl13Bak()
        {
            return this._url13Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText14()
        {
            return this._text14;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText14Bak()
        {
            return this._text14Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl14()
        {
            return this._url14;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl14Bak()
        {
            return this._url14Bak;
        }



        /// <summary>
        /// Block-two getters return their fields directly, with no formatting or trimming.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle2()
        {
            return this._title2;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle2Bak()
        {
            return this._title2Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText21()
        {
            return this._text21;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText21Bak()
        {
            return this._text21Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl21()
        {
            return this._url21;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl21Bak()
        {
            return this._url21Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText22()
        {
            return this._text22;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText22Bak()
        {
            return this._text22Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl22()
        {
            return this._url22;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl22Bak()
        {
            return this._url22Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText23()
        {
            return this._text23;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText23Bak()
        {
            return this._text23Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl23()
        {
            return this._url23;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl23Bak()
        {
            return this._url23Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText24()
        {
            return this._text24;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText24Bak()
        {
            return this._text24Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl24()
        {
            return this._url24;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl24Bak()
        {
            return this._url24Bak;
        }



        /// <summary>
        /// Returns Title3 as stored. Any text set through the property or SqlSetTitle3 comes back
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle3()
        {
            return this._title3;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle3Bak()
        {
            return this._title3Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText31()
        {
            return this._text31;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText31Bak()
        {
            return this._text31Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl31()
        {
            return this._url31;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl31Bak()
        {
            return this._url31Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText32()
        {
            return this._text32;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText32Bak()
        {
            return this._text32Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl32()
        {
            return this._url32;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl32Bak()
        {
            return this._url32Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText33()
        {
            return this._text33;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText33Bak()
        {
            return this._text33Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl33()
        {
            return this._url33;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl33Bak()
        {
            return this._url33Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText34()
        {
            return this._text34;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText34Bak()
        {
            return this._text34Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl34()
        {
            return this._url34;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl34Bak()
        {
            return this._url34Bak;
        }



        /// <summary>
        /// Returns Title4 as stored, empty on a new instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle4()
        {
            return this._title4;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle4Bak()
        {
            return this._title4Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText41()
        {
            return this._text41;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText41Bak()
        {
            return this._text41Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl41()
        {
            return this._url41;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl41Bak()
        {
            return this._url41Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText42()
        {
            return this._text42;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText42Bak()
        {
            return this._text42Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl42()
        {
            return this._url42;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl42Bak()
        {
            return this._url42Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText43()
        {
            return this._text43;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText43Bak()
        {
            return this._text43Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl43()
        {
            return this._url43;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl43Bak()
        {
            return this._url43Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText44()
        {
            return this._text44;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetText44Bak()
        {
            return this._text44Bak;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl44()
        {
            return this._url44;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetUrl44Bak()
        {
            return this._url44Bak;
        }



        /// <summary>
        /// Returns Cause, which is empty unless something assigned it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetCause()
        {
            return this._cause;
        }



        /// <summary>
        /// On a new instance this is the moment of construction with DateTimeKind.Local, because
        /// the field starts from DateTime.Now.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime SqlGetLastUpdateTime()
        {
            return this._lastUpdateTime;
        }



        ///<summary>
        ///构造函数
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JW_ShortGuides()
        {
        }


    }
}
