/*
 * Holds one row of the W_SeniorSubChain table as an object that reports its changes, with identity
 * keys, plan and group links, status values, and a set of text, link and enum values that each
 * have a paired Bak copy. Two write paths reach the same private fields. The public properties
 * store the value and then raise PropertyChanged with the property's name, while the SqlSet
 * methods convert a raw column value and store it without raising any event. The SqlGet methods
 * read the fields back for persistence and turn the enum fields into Int16. Copy pulls every
 * property from another instance through the setters, and nothing here keeps a value in step with
 * its Bak pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 实体类JW_SeniorSubChain 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class JW_SeniorSubChain: INotifyPropertyChanged
    {
        #region 成员变量
        /// <summary>
        /// Backing fields hold the stored state, and both the property setters and the SqlSet
        /// methods write straight into them, so these fields are the single source of truth for
        /// each column. The long and int fields start at 0 until a setter or SqlSet call assigns
        /// them.
        /// </summary>
        private long _UUID;
        private long _ID;
        private long _PlanUUID;
        private long _PlanID;
        private long _GroupUUID;
        private long _GroupID;
        /// <summary>
        /// Both status flags are plain ints with no range check here, so any int a caller or a
        /// column supplies is accepted as is.
        /// </summary>
        private int _ConflictsStatus;
        private int _RepeatStatus;
        /// <summary>
        /// Starts at the None member rather than the enum's zero default, so a freshly built object
        /// reports that state until something assigns another one.
        /// </summary>
        private Editor.Domain.CommEnum.EOnlineStatus _OnlineStatus = CommEnum.EOnlineStatus.None;
        /// <summary>
        /// Every string field starts as string.Empty, so a new object never hands null to bindings
        /// or to the SqlGet methods unless a caller assigns null through a property later.
        /// </summary>
        private string _LocalStatus = string.Empty;
        /// <summary>
        /// Tag and TagBak carry no initializer, so both start at the enum's zero value, which is
        /// whatever member of the enum has the value 0, if any.
        /// </summary>
        private Editor.Domain.CommEnum.ETagType _Tag;
        private Editor.Domain.CommEnum.ETagType _TagBak;
        private string _Title = string.Empty;
        private string _TitleBak = string.Empty;
        private string _DescText = string.Empty;
        private string _DescTextBak = string.Empty;
        private string _ShowUrl = string.Empty;
        private string _ShowUrlBak = string.Empty;
        private string _TargetUrl = string.Empty;
        private string _TargetUrlBak = string.Empty;
        private string _H11 = string.Empty;
        private string _H11Bak = string.Empty;
        private string _Text1 = string.Empty;
        private string _Text1Bak = string.Empty;
        private string _Target1 = string.Empty;
        private string _Target1Bak = string.Empty;
        private string _H21 = string.Empty;
        private string _H21Bak = string.Empty;
        private string _Text2 = string.Empty;
        private string _Text2Bak = string.Empty;
        private string _Target2 = string.Empty;
        private string _Target2Bak = string.Empty;
        private string _H31 = string.Empty;
        private string _H31Bak = string.Empty;
        private string _Text3 = string.Empty;
        private string _Text3Bak = string.Empty;
        private string _Target3 = string.Empty;
        private string _Target3Bak = string.Empty;
        /// <summary>
        /// Pause and PauseBak also start at the enum's zero value, unlike OnlineStatus, which is
        /// given an explicit starting member.
        /// </summary>
        private Editor.Domain.CommEnum.EPause _Pause;
        private Editor.Domain.CommEnum.EPause _PauseBak;
        /// <summary>
        /// Repeat and RepeatBak are long counters, and SqlSetRepeat fills them through
        /// Convert.ToInt64, so they are not limited to the int range that the two status flags use.
        /// </summary>
        private long _Repeat;
        private long _RepeatBak;
        /// <summary>
        /// Reason has no Bak partner, so Copy and the SqlSet and SqlGet pairs are its only synced
        /// paths.
        /// </summary>
        private string _Reason = string.Empty;
        /// <summary>
        /// Each relations value is stored as a single string, and this class never splits or parses
        /// it. Here the Bak field is declared before its partner, and Copy and the accessors below
        /// follow the same order.
        /// </summary>
        private string _PhoneLibRelationsBak = string.Empty;
        private string _PhoneLibRelations = string.Empty;
        private string _AppLibRelationsBak = string.Empty;
        private string _AppLibRelations = string.Empty;
        private string _ImageLibRelationsBak = string.Empty;
        private string _ImageLibRelations = string.Empty;
        /// <summary>
        /// Set from the local clock when the object is constructed, so an object that never
        /// receives a row or a Copy still carries its creation time rather than DateTime.MinValue.
        /// </summary>
        private DateTime _LastUpdateTime = DateTime.Now;
        #endregion
        #region  属性


        /// <summary>
        /// UUID
        /// </summary>
        public virtual long UUID { get { return _UUID; } set { _UUID = value;NotifyPropertyChanged("UUID"); } }

        /// <summary>
        /// ID
        /// </summary>
        public virtual long ID { get { return _ID; } set { _ID = value;NotifyPropertyChanged("ID"); } }

        /// <summary>
        /// 计划UUID
        /// </summary>
        public virtual long PlanUUID { get { return _PlanUUID; } set { _PlanUUID = value;NotifyPropertyChanged("PlanUUID"); } }

        /// <summary>
        /// 计划ID
        /// </summary>
        public virtual long PlanID { get { return _PlanID; } set { _PlanID = value;NotifyPropertyChanged("PlanID"); } }

        /// <summary>
        /// 分组UUID
        /// </summary>
        public virtual long GroupUUID { get { return _GroupUUID; } set { _GroupUUID = value;NotifyPropertyChanged("GroupUUID"); } }

        /// <summary>
        /// 分组ID
        /// </summary>
        public virtual long GroupID { get { return _GroupID; } set { _GroupID = value;NotifyPropertyChanged("GroupID"); } }

        /// <summary>
        /// 冲突标记
        /// </summary>
        public virtual int ConflictsStatus { get { return _ConflictsStatus; } set { _ConflictsStatus = value;NotifyPropertyChanged("ConflictsStatus"); } }

        /// <summary>
        /// 重复标记
        /// </summary>
        public virtual int RepeatStatus { get { return _RepeatStatus; } set { _RepeatStatus = value;NotifyPropertyChanged("RepeatStatus"); } }

        /// <summary>
        /// 在线同步状态
        /// </summary>
        public virtual Editor.Domain.CommEnum.EOnlineStatus OnlineStatus { get { return _OnlineStatus; } set { _OnlineStatus = value;NotifyPropertyChanged("OnlineStatus"); } }

        /// <summary>
        /// 本地状态
        /// </summary>
        public virtual string LocalStatus { get { return _LocalStatus; } set { _LocalStatus = value;NotifyPropertyChanged("LocalStatus"); } }

        /// <summary>
        /// 类型标记
        /// </summary>
        public virtual Editor.Domain.CommEnum.ETagType Tag { get { return _Tag; } set { _Tag = value;NotifyPropertyChanged("Tag"); } }

        /// <summary>
        /// 类型标记备份
        /// </summary>
        public virtual Editor.Domain.CommEnum.ETagType TagBak { get { return _TagBak; } set { _TagBak = value;NotifyPropertyChanged("TagBak"); } }

        /// <summary>
        /// 标题
        /// </summary>
        public virtual string Title { get { return _Title; } set { _Title = value;NotifyPropertyChanged("Title"); } }

        /// <summary>
        /// 标题备份
        /// </summary>
        public virtual string TitleBak { get { return _TitleBak; } set { _TitleBak = value;NotifyPropertyChanged("TitleBak"); } }

        /// <summary>
        /// 描述文本
        /// </summary>
        public virtual string DescText { get { return _DescText; } set { _DescText = value;NotifyPropertyChanged("DescText"); } }

        /// <summary>
        /// 描述文本备份
        /// </summary>
        public virtual string DescTextBak { get { return _DescTextBak; } set { _DescTextBak = value;NotifyPropertyChanged("DescTextBak"); } }

        /// <summary>
        /// 显示地址
        /// </summary>
        public virtual string ShowUrl { get { return _ShowUrl; } set { _ShowUrl = value;NotifyPropertyChanged("ShowUrl"); } }

        /// <summary>
        /// 显示地址备份
        /// </summary>
        public virtual string ShowUrlBak { get { return _ShowUrlBak; } set { _ShowUrlBak = value;NotifyPropertyChanged("ShowUrlBak"); } }

        /// <summary>
        /// 目标地址
        /// </summary>
        public virtual string TargetUrl { get { return _TargetUrl; } set { _TargetUrl = value;NotifyPropertyChanged("TargetUrl"); } }

        /// <summary>
        /// 目标地址备份
        /// </summary>
        public virtual string TargetUrlBak { get { return _TargetUrlBak; } set { _TargetUrlBak = value;NotifyPropertyChanged("TargetUrlBak"); } }

        /// <summary>
        /// H11
        /// </summary>
        public virtual string H11 { get { return _H11; } set { _H11 = value;NotifyPropertyChanged("H11"); } }

        /// <summary>
        /// H11备份
        /// </summary>
        public virtual string H11Bak { get { return _H11Bak; } set { _H11Bak = value;NotifyPropertyChanged("H11Bak"); } }

        /// <summary>
        /// 文本1
        /// </summary>
        public virtual string Text1 { get { return _Text1; } set { _Text1 = value;NotifyPropertyChanged("Text1"); } }

        /// <summary>
        /// 文本1备份
        /// </summary>
        public virtual string Text1Bak { get { return _Text1Bak; } set { _Text1Bak = value;NotifyPropertyChanged("Text1Bak"); } }

        /// <summary>
        /// 目标1
        /// </summary>
        public virtual string Target1 { get { return _Target1; } set { _Target1 = value;NotifyPropertyChanged("Target1"); } }

        /// <summary>
        /// 目标1备份
        /// </summary>
        public virtual string Target1Bak { get { return _Target1Bak; } set { _Target1Bak = value;NotifyPropertyChanged("Target1Bak"); } }

        /// <summary>
        /// H21
        /// </summary>
        public virtual string H21 { get { return _H21; } set { _H21 = value;NotifyPropertyChanged("H21"); } }

        /// <summary>
        /// H21备份
        /// </summary>
        public virtual string H21Bak { get { return _H21Bak; } set { _H21Bak = value;NotifyPropertyChanged("H21Bak"); } }

        /// <summary>
        /// 文本2
        /// </summary>
        public virtual string Text2 { get { return _Text2; } set { _Text2 = value;NotifyPropertyChanged("Text2"); } }

        /// <summary>
        /// 文本2备份
        /// </summary>
        public virtual string Text2Bak { get { return _Text2Bak; } set { _Text2Bak = value;NotifyPropertyChanged("Text2Bak"); } }

        /// <summary>
        /// 目标2
        /// </summary>
        public virtual string Target2 { get { return _Target2; } set { _Target2 = value;NotifyPropertyChanged("Target2"); } }

        /// <summary>
        /// 目标2备份
        /// </summary>
        public virtual string Target2Bak { get { return _Target2Bak; } set { _Target2Bak = value;NotifyPropertyChanged("Target2Bak"); } }

        /// <summary>
        /// H31
        /// </summary>
        public virtual string H31 { get { return _H31; } set { _H31 = value;NotifyPropertyChanged("H31"); } }

        /// <summary>
        /// H31备份
        /// </summary>
        public virtual string H31Bak { get { return _H31Bak; } set { _H31Bak = value;NotifyPropertyChanged("H31Bak"); } }

        /// <summary>
        /// 文本3
        /// </summary>
        public virtual string Text3 { get { return _Text3; } set { _Text3 = value;NotifyPropertyChanged("Text3"); } }

        /// <summary>
        /// 文本3备份
        /// </summary>
        public virtual string Text3Bak { get { return _Text3Bak; } set { _Text3Bak = value;NotifyPropertyChanged("Text3Bak"); } }

        /// <summary>
        /// 目标3
        /// </summary>
        public virtual string Target3 { get { return _Target3; } set { _Target3 = value;NotifyPropertyChanged("Target3"); } }

        /// <summary>
        /// 目标3备份
        /// </summary>
        public virtual string Target3Bak { get { return _Target3Bak; } set { _Target3Bak = value;NotifyPropertyChanged("Target3Bak"); } }

        /// <summary>
        /// 暂停
        /// </summary>
        public virtual Editor.Domain.CommEnum.EPause Pause { get { return _Pause; } set { _Pause = value;NotifyPropertyChanged("Pause"); } }

        /// <summary>
        /// 暂停备份
        /// </summary>
        public virtual Editor.Domain.CommEnum.EPause PauseBak { get { return _PauseBak; } set { _PauseBak = value;NotifyPropertyChanged("PauseBak"); } }

        /// <summary>
        /// 重复计数
        /// </summary>
        public virtual long Repeat { get { return _Repeat; } set { _Repeat = value;NotifyPropertyChanged("Repeat"); } }

        /// <summary>
        /// 重复计数备份
        /// </summary>
        public virtual long RepeatBak { get { return _RepeatBak; } set { _RepeatBak = value;NotifyPropertyChanged("RepeatBak"); } }

        /// <summary>
        /// 原因
        /// </summary>
        public virtual string Reason { get { return _Reason; } set { _Reason = value;NotifyPropertyChanged("Reason"); } }

        /// <summary>
        /// 电话库关联备份
        /// </summary>
        public virtual string PhoneLibRelationsBak { get { return _PhoneLibRelationsBak; } set { _PhoneLibRelationsBak = value;NotifyPropertyChanged("PhoneLibRelationsBak"); } }

        /// <summary>
        /// 电话库关联
        /// </summary>
        public virtual string PhoneLibRelations { get { return _PhoneLibRelations; } set { _PhoneLibRelations = value;NotifyPropertyChanged("PhoneLibRelations"); } }

        /// <summary>
        /// App库关联备份
        /// </summary>
        public virtual string AppLibRelationsBak { get { return _AppLibRelationsBak; } set { _AppLibRelationsBak = value;NotifyPropertyChanged("AppLibRelationsBak"); } }

        /// <summary>
        /// App库关联
        /// </summary>
        public virtual string AppLibRelations { get { return _AppLibRelations; } set { _AppLibRelations = value;NotifyPropertyChanged("AppLibRelations"); } }

        /// <summary>
        /// 图片库关联备份
        /// </summary>
        public virtual string ImageLibRelationsBak { get { return _ImageLibRelationsBak; } set { _ImageLibRelationsBak = value;NotifyPropertyChanged("ImageLibRelationsBak"); } }

        /// <summary>
        /// 图片库关联
        /// </summary>
        public virtual string ImageLibRelations { get { return _ImageLibRelations; } set { _ImageLibRelations = value;NotifyPropertyChanged("ImageLibRelations"); } }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public virtual DateTime LastUpdateTime { get { return _LastUpdateTime; } set { _LastUpdateTime = value;NotifyPropertyChanged("LastUpdateTime"); } }
        /// <summary>
        /// 表名
        /// </summary>
        public static readonly string TableName = "W_SeniorSubChain";
        /// <summary>
        /// 表主键
        /// </summary>
        public static readonly List<string> Primarykey = new List<string> { "UUID" };

        /// <summary>
        /// Raised by every public property setter after the new value is stored, but never by the
        /// SqlSet methods. A listener therefore sees edits made through properties and through
        /// Copy, and sees nothing when a row is loaded through SqlSet.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each property setter calls this with its own name, without comparing the old and new
        /// values, so assigning the same value again still raises an event. A caller can also
        /// invoke it directly to announce a field changed by SqlSet.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event is null, and this check makes the call a no-op instead
            // of a NullReferenceException.
            if (PropertyChanged != null)
            {
                // Passes this object as the sender and the given name unchanged, so a listener
                // that filters on names must match the exact strings used in the setters, for
                // example "Title" or "TitleBak".
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
        #region 方法
        /// <summary>
        /// 所有属性拷贝
        /// </summary>
        /// <param name="aSource">拷贝源</param>
        public virtual void Copy(JW_SeniorSubChain aSource)
        {
            // A null source is ignored silently, leaving every field and the listeners untouched.
            if (aSource != null)
            {
                // Each assignment goes through the target's property setter, so one Copy call
                // raises PropertyChanged once per property, 50 times in all. It also overwrites
                // UUID and ID, so afterwards the target has the source's identity, not just its
                // content.
                this.UUID = aSource.UUID;
                this.ID = aSource.ID;
                this.PlanUUID = aSource.PlanUUID;
                this.PlanID = aSource.PlanID;
                this.GroupUUID = aSource.GroupUUID;
                this.GroupID = aSource.GroupID;
                this.ConflictsStatus = aSource.ConflictsStatus;
                this.RepeatStatus = aSource.RepeatStatus;
                // Enum values are copied as they are, with no Int16 round trip, so an out-of-range
                // value held by the source passes through unchanged.
                this.OnlineStatus = aSource.OnlineStatus;
                this.LocalStatus = aSource.LocalStatus;
                // Each value and its Bak partner are copied side by side without comparing them,
                // so the target ends up with exactly the source's pairs, whether they match or
                // differ.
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
                this.H11 = aSource.H11;
                this.H11Bak = aSource.H11Bak;
                this.Text1 = aSource.Text1;
                this.Text1Bak = aSource.Text1Bak;
                this.Target1 = aSource.Target1;
                this.Target1Bak = aSource.Target1Bak;
                this.H21 = aSource.H21;
                this.H21Bak = aSource.H21Bak;
                this.Text2 = aSource.Text2;
                this.Text2Bak = aSource.Text2Bak;
                this.Target2 = aSource.Target2;
                this.Target2Bak = aSource.Target2Bak;
                this.H31 = aSource.H31;
                this.H31Bak = aSource.H31Bak;
                this.Text3 = aSource.Text3;
                this.Text3Bak = aSource.Text3Bak;
                this.Target3 = aSource.Target3;
                this.Target3Bak = aSource.Target3Bak;
                // The Pause values and the Repeat counters copy directly. Nothing reads the Bak
                // side to decide what the live side should be.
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
                // LastUpdateTime is copied last and is not reset to the current time, so the
                // target keeps the source's timestamp rather than marking when the copy took
                // place.
                this.LastUpdateTime = aSource.LastUpdateTime;
            }
        }
        /// <summary>
        /// Each SqlSet method writes its backing field directly, skipping NotifyPropertyChanged, so
        /// filling an object column by column from a reader raises no events. Convert.ToInt64
        /// accepts any IConvertible value, so a boxed int 7, a long 7 or the string "7" all store
        /// 7, and a null reference stores 0. Decimals are rounded to even, so 2.5m stores 2.
        /// </summary>
        public virtual void SqlSetUUID(object value) { this._UUID = Convert.ToInt64(value); }
        public virtual void SqlSetID(object value) { this._ID = Convert.ToInt64(value); }
        public virtual void SqlSetPlanUUID(object value) { this._PlanUUID = Convert.ToInt64(value); }
        public virtual void SqlSetPlanID(object value) { this._PlanID = Convert.ToInt64(value); }
        public virtual void SqlSetGroupUUID(object value) { this._GroupUUID = Convert.ToInt64(value); }
        public virtual void SqlSetGroupID(object value) { this._GroupID = Convert.ToInt64(value); }
        /// <summary>
        /// Convert.ToInt32 checks the range, so a boxed long above int.MaxValue, such as
        /// 3000000000, throws OverflowException and leaves the field unchanged.
        /// </summary>
        public virtual void SqlSetConflictsStatus(object value) { this._ConflictsStatus = Convert.ToInt32(value); }
        public virtual void SqlSetRepeatStatus(object value) { this._RepeatStatus = Convert.ToInt32(value); }
        /// <summary>
        /// Unlike the Convert-based setters, this unboxes the object directly as Int16 before
        /// casting to the enum. A boxed short 2 becomes the enum member with value 2, while a boxed
        /// int 2, a byte or null throws InvalidCastException or NullReferenceException before any
        /// field changes.
        /// </summary>
        public virtual void SqlSetOnlineStatus(object value) { this._OnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(System.Int16)value; }
        /// <summary>
        /// Convert.ToString returns string.Empty both for a null reference and for DBNull.Value, so
        /// the string fields keep their never-null default when a column is empty.
        /// </summary>
        public virtual void SqlSetLocalStatus(object value) { this._LocalStatus = Convert.ToString(value); }
        /// <summary>
        /// Tag and TagBak follow the same direct Int16 unboxing as OnlineStatus, so the column
        /// value must arrive boxed as exactly a short.
        /// </summary>
        public virtual void SqlSetTag(object value) { this._Tag = (Editor.Domain.CommEnum.ETagType)(System.Int16)value; }
        public virtual void SqlSetTagBak(object value) { this._TagBak = (Editor.Domain.CommEnum.ETagType)(System.Int16)value; }
        public virtual void SqlSetTitle(object value) { this._Title = Convert.ToString(value); }
        public virtual void SqlSetTitleBak(object value) { this._TitleBak = Convert.ToString(value); }
        public virtual void SqlSetDescText(object value) { this._DescText = Convert.ToString(value); }
        public virtual void SqlSetDescTextBak(object value) { this._DescTextBak = Convert.ToString(value); }
        public virtual void SqlSetShowUrl(object value) { this._ShowUrl = Convert.ToString(value); }
        public virtual void SqlSetShowUrlBak(object value) { this._ShowUrlBak = Convert.ToString(value); }
        public virtual void SqlSetTargetUrl(object value) { this._TargetUrl = Convert.ToString(value); }
        public virtual void SqlSetTargetUrlBak(object value) { this._TargetUrlBak = Convert.ToString(value); }
        public virtual void SqlSetH11(object value) { this._H11 = Convert.ToString(value); }
        public virtual void SqlSetH11Bak(object value) { this._H11Bak = Convert.ToString(value); }
        public virtual void SqlSetText1(object value) { this._Text1 = Convert.ToString(value); }
        public virtual void SqlSetText1Bak(object value) { this._Text1Bak = Convert.ToString(value); }
        public virtual void SqlSetTarget1(object value) { this._Target1 = Convert.ToString(value); }
        public virtual void SqlSetTarget1Bak(object value) { this._Target1Bak = Convert.ToString(value); }
        public virtual void SqlSetH21(object value) { this._H21 = Convert.ToString(value); }
        public virtual void SqlSetH21Bak(object value) { this._H21Bak = Convert.ToString(value); }
        public virtual void SqlSetText2(object value) { this._Text2 = Convert.ToString(value); }
        public virtual void SqlSetText2Bak(object value) { this._Text2Bak = Convert.ToString(value); }
        public virtual void SqlSetTarget2(object value) { this._Target2 = Convert.ToString(value); }
        public virtual void SqlSetTarget2Bak(object value) { this._Target2Bak = Convert.ToString(value); }
        public virtual void SqlSetH31(object value) { this._H31 = Convert.ToString(value); }
        public virtual void SqlSetH31Bak(object value) { this._H31Bak = Convert.ToString(value); }
        public virtual void SqlSetText3(object value) { this._Text3 = Convert.ToString(value); }
        public virtual void SqlSetText3Bak(object value) { this._Text3Bak = Convert.ToString(value); }
        public virtual void SqlSetTarget3(object value) { this._Target3 = Convert.ToString(value); }
        public virtual void SqlSetTarget3Bak(object value) { this._Target3Bak = Convert.ToString(value); }
        /// <summary>
        /// The Pause values are unboxed as Int16 in the same way. No defined-value check is made,
        /// so any short, for example 99, is stored even if the enum has no member with that value.
        /// </summary>
        public virtual void SqlSetPause(object value) { this._Pause = (Editor.Domain.CommEnum.EPause)(System.Int16)value; }
        public virtual void SqlSetPauseBak(object value) { this._PauseBak = (Editor.Domain.CommEnum.EPause)(System.Int16)value; }
        /// <summary>
        /// The Repeat counters use Convert.ToInt64 like the key setters, so any numeric column type
        /// that fits in a long is accepted here, unlike the enum setters above.
        /// </summary>
        public virtual void SqlSetRepeat(object value) { this._Repeat = Convert.ToInt64(value); }
        public virtual void SqlSetRepeatBak(object value) { this._RepeatBak = Convert.ToInt64(value); }
        public virtual void SqlSetReason(object value) { this._Reason = Convert.ToString(value); }
        public virtual void SqlSetPhoneLibRelationsBak(object value) { this._PhoneLibRelationsBak = Convert.ToString(value); }
        public virtual void SqlSetPhoneLibRelations(object value) { this._PhoneLibRelations = Convert.ToString(value); }
        public virtual void SqlSetAppLibRelationsBak(object value) { this._AppLibRelationsBak = Convert.ToString(value); }
        public virtual void SqlSetAppLibRelations(object value) { this._AppLibRelations = Convert.ToString(value); }
        public virtual void SqlSetImageLibRelationsBak(object value) { this._ImageLibRelationsBak = Convert.ToString(value); }
        public virtual void SqlSetImageLibRelations(object value) { this._ImageLibRelations = Convert.ToString(value); }
        /// <summary>
        /// Convert.ToDateTime passes a boxed DateTime through unchanged and parses a string with
        /// the current culture. A null reference gives DateTime.MinValue, replacing the
        /// construction-time default.
        /// </summary>
        public virtual void SqlSetLastUpdateTime(object value) { this._LastUpdateTime = Convert.ToDateTime(value); }
        /// <summary>
        /// The SqlGet methods return the backing fields without any conversion or notification, so
        /// each long, int and string getter reads back exactly what its property or SqlSet method
        /// last stored.
        /// </summary>
        public virtual long SqlGetUUID() { return this._UUID; }
        public virtual long SqlGetID() { return this._ID; }
        public virtual long SqlGetPlanUUID() { return this._PlanUUID; }
        public virtual long SqlGetPlanID() { return this._PlanID; }
        public virtual long SqlGetGroupUUID() { return this._GroupUUID; }
        public virtual long SqlGetGroupID() { return this._GroupID; }
        public virtual int SqlGetConflictsStatus() { return this._ConflictsStatus; }
        public virtual int SqlGetRepeatStatus() { return this._RepeatStatus; }
        /// <summary>
        /// Enum values come back as Int16, the same type their SqlSet partner unboxes. A round trip
        /// such as SqlSetOnlineStatus((short)2) followed by SqlGetOnlineStatus() therefore returns
        /// 2 again.
        /// </summary>
        public virtual System.Int16 SqlGetOnlineStatus() { return (System.Int16)this._OnlineStatus; }
        public virtual string SqlGetLocalStatus() { return this._LocalStatus; }
        /// <summary>
        /// Tag and TagBak are narrowed to Int16 in the same way for writing back, matching the
        /// short that SqlSetTag and SqlSetTagBak expect to receive.
        /// </summary>
        public virtual System.Int16 SqlGetTag() { return (System.Int16)this._Tag; }
        public virtual System.Int16 SqlGetTagBak() { return (System.Int16)this._TagBak; }
        public virtual string SqlGetTitle() { return this._Title; }
        public virtual string SqlGetTitleBak() { return this._TitleBak; }
        public virtual string SqlGetDescText() { return this._DescText; }
        public virtual string SqlGetDescTextBak() { return this._DescTextBak; }
        public virtual string SqlGetShowUrl() { return this._ShowUrl; }
        public virtual string SqlGetShowUrlBak() { return this._ShowUrlBak; }
        public virtual string SqlGetTargetUrl() { return this._TargetUrl; }
        public virtual string SqlGetTargetUrlBak() { return this._TargetUrlBak; }
        public virtual string SqlGetH11() { return this._H11; }
        public virtual string SqlGetH11Bak() { return this._H11Bak; }
        public virtual string SqlGetText1() { return this._Text1; }
        public virtual string SqlGetText1Bak() { return this._Text1Bak; }
        public virtual string SqlGetTarget1() { return this._Target1; }
        public virtual string SqlGetTarget1Bak() { return this._Target1Bak; }
        public virtual string SqlGetH21() { return this._H21; }
        public virtual string SqlGetH21Bak() { return this._H21Bak; }
        public virtual string SqlGetText2() { return this._Text2; }
        public virtual string SqlGetText2Bak() { return this._Text2Bak; }
        public virtual string SqlGetTarget2() { return this._Target2; }
        public virtual string SqlGetTarget2Bak() { return this._Target2Bak; }
        public virtual string SqlGetH31() { return this._H31; }
        public virtual string SqlGetH31Bak() { return this._H31Bak; }
        public virtual string SqlGetText3() { return this._Text3; }
        public virtual string SqlGetText3Bak() { return this._Text3Bak; }
        public virtual string SqlGetTarget3() { return this._Target3; }
        public virtual string SqlGetTarget3Bak() { return this._Target3Bak; }
        /// <summary>
        /// Pause and PauseBak are also returned as Int16, which keeps every enum field in this
        /// class using one storage type on both the read and write paths.
        /// </summary>
        public virtual System.Int16 SqlGetPause() { return (System.Int16)this._Pause; }
        public virtual System.Int16 SqlGetPauseBak() { return (System.Int16)this._PauseBak; }
        public virtual long SqlGetRepeat() { return this._Repeat; }
        public virtual long SqlGetRepeatBak() { return this._RepeatBak; }
        public virtual string SqlGetReason() { return this._Reason; }
        public virtual string SqlGetPhoneLibRelationsBak() { return this._PhoneLibRelationsBak; }
        public virtual string SqlGetPhoneLibRelations() { return this._PhoneLibRelations; }
        public virtual string SqlGetAppLibRelationsBak() { return this._AppLibRelationsBak; }
        public virtual string SqlGetAppLibRelations() { return this._AppLibRelations; }
        public virtual string SqlGetImageLibRelationsBak() { return this._ImageLibRelationsBak; }
        public virtual string SqlGetImageLibRelations() { return this._ImageLibRelations; }
        /// <summary>
        /// Returns the stored time with no time-zone or format change. A never-loaded object
        /// therefore reports the local time captured when it was constructed.
        /// </summary>
        public virtual DateTime SqlGetLastUpdateTime() { return this._LastUpdateTime; }
        #endregion
    }
}
