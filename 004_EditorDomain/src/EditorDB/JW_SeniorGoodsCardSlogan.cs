/*
 * Holds one slogan-card record in memory as fields that mostly come in pairs, each with a Bak
 * counterpart, and moves the record through three channels. Public properties raise
 * PropertyChanged on every set, and Copy replays another instance through those properties. The
 * SqlSet and SqlGet methods read and write the backing fields directly and never notify. The
 * constructor puts the empty string into every string field, None into OnlineStatus and the
 * current local time into LastUpdateTime, so the numeric and other enum fields start at zero. Enum
 * fields cross the SqlSet/SqlGet boundary as Int16, while strings, Int32, Int64 and DateTime
 * values pass through System.Convert.
 */
using System;
using Editor.Domain;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Implements INotifyPropertyChanged so observers can follow edits made through the properties.
    /// The properties, Copy and every SqlSet/SqlGet method are virtual, so a subclass can intercept
    /// any of them; Copy calls the virtual getters of its source and the virtual setters of its
    /// target, so overrides on either side take part in a copy.
    /// </summary>
    public class JW_SeniorGoodsCardSlogan : INotifyPropertyChanged
    {
        #region - 构造 -
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <remarks>添加 2018-12-08</remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JW_SeniorGoodsCardSlogan() {
            // OnlineStatus is the only enum given an explicit start value; Tag, TagBak, Pause and
            // PauseBak get no assignment and so start at the enum value whose number is zero,
            // whether or not that number is a declared member.
            this.Fld_OnlineStatus = EOnlineStatus.None;
            // Fields are written directly here rather than through the properties, so construction
            // raises no PropertyChanged; no handler could be attached yet in any case. Starting
            // strings at empty rather than null means a fresh object hands empty strings to SqlGet
            // callers and bindings.
            this.Fld_LocalStatus = string.Empty;
            // Title and TitleBak both start empty, as does every string pair below, so a new
            // record begins with each value equal to its Bak counterpart.
            this.Fld_Title = string.Empty;
            this.Fld_TitleBak = string.Empty;
            this.Fld_ShowUrl = string.Empty;
            this.Fld_ShowUrlBak = string.Empty;
            this.Fld_TargetUrl = string.Empty;
            this.Fld_TargetUrlBak = string.Empty;
            // The seven fields ending in 1 (ProTitle1, ProDesc1, ProH11, ProH12, ProPrice1,
            // ProUrl1, ProPicImg1) each get a Bak twin; the block from ProTitle2 on repeats the
            // same shape for the fields ending in 2.
            this.Fld_ProTitle1 = string.Empty;
            this.Fld_ProTitle1Bak = string.Empty;
            this.Fld_ProDesc1 = string.Empty;
            this.Fld_ProDesc1Bak = string.Empty;
            this.Fld_ProH11 = string.Empty;
            this.Fld_ProH11Bak = string.Empty;
            this.Fld_ProH12 = string.Empty;
            this.Fld_ProH12Bak = string.Empty;
            this.Fld_ProPrice1 = string.Empty;
            this.Fld_ProPrice1Bak = string.Empty;
            this.Fld_ProUrl1 = string.Empty;
            this.Fld_ProUrl1Bak = string.Empty;
            this.Fld_ProPicImg1 = string.Empty;
            this.Fld_ProPicImg1Bak = string.Empty;
            // Second group of seven fields, initialised exactly like the first; nothing in this
            // class links a field in group 1 to its match in group 2.
            this.Fld_ProTitle2 = string.Empty;
            this.Fld_ProTitle2Bak = string.Empty;
            this.Fld_ProDesc2 = string.Empty;
            this.Fld_ProDesc2Bak = string.Empty;
            this.Fld_ProH21 = string.Empty;
            this.Fld_ProH21Bak = string.Empty;
            this.Fld_ProH22 = string.Empty;
            this.Fld_ProH22Bak = string.Empty;
            this.Fld_ProPrice2 = string.Empty;
            this.Fld_ProPrice2Bak = string.Empty;
            this.Fld_ProUrl2 = string.Empty;
            this.Fld_ProUrl2Bak = string.Empty;
            this.Fld_ProPicImg2 = string.Empty;
            this.Fld_ProPicImg2Bak = string.Empty;
            // Reason starts empty, but Repeat and RepeatBak are not assigned and start at zero, so
            // a new record reports a zero Repeat with an empty Reason.
            this.Fld_Reason = string.Empty;
            // The relation fields are written Bak-first here, while Copy writes them in the same
            // Bak-first order; since these are plain field writes, order has no effect on the
            // result.
            this.Fld_PhoneLibRelationsBak = string.Empty;
            this.Fld_PhoneLibRelations = string.Empty;
            this.Fld_AppLibRelationsBak = string.Empty;
            this.Fld_AppLibRelations = string.Empty;
            this.Fld_ImageLibRelationsBak = string.Empty;
            this.Fld_ImageLibRelations = string.Empty;
            // DateTime.Now is local time, read once when the object is built; it stays until the
            // LastUpdateTime setter, Copy or SqlSetLastUpdateTime replaces it, since no other
            // property set touches it. UUID, ID, PlanUUID, PlanID, GroupUUID and GroupID are left
            // at zero until assigned.
            this.Fld_LastUpdateTime = DateTime.Now;
        }
        #endregion

        #region - 字段
        /// <summary>
        ///  数据全局唯一
        /// </summary>
        private Int64 Fld_UUID;
        /// <summary>
        ///  O数据逻辑编号，修改不会变
        /// </summary>
        private Int64 Fld_ID;
        /// <summary>
        ///  数据所属方案全局唯一，和UUID一致
        /// </summary>
        private Int64 Fld_PlanUUID;
        /// <summary>
        ///  数据所属方案，和ID一致
        /// </summary>
        private Int64 Fld_PlanID;
        /// <summary>
        ///  数据所属组全局唯一，和UUID一致
        /// </summary>
        private Int64 Fld_GroupUUID;
        /// <summary>
        ///  数据所属组，和ID一致
        /// </summary>
        private Int64 Fld_GroupID;
        /// <summary>
        ///  数据本地冲突状态
        /// </summary>
        private Int32 Fld_ConflictsStatus;
        /// <summary>
        ///  数据重复状态，是否重复
        /// </summary>
        private Int32 Fld_RepeatStatus;
        /// <summary>
        ///  数据在线状态
        /// </summary>
        private EOnlineStatus Fld_OnlineStatus;
        /// <summary>
        ///  数据操作状态
        /// </summary>
        private string Fld_LocalStatus;
        /// <summary>
        ///  标签
        /// </summary>
        private ETagType Fld_Tag;
        /// <summary>
        ///  标签备份
        /// </summary>
        private ETagType Fld_TagBak;
        /// <summary>
        ///  标题
        /// </summary>
        private string Fld_Title;
        /// <summary>
        ///  标题备份
        /// </summary>
        private string Fld_TitleBak;
        /// <summary>
        ///  链接
        /// </summary>
        private string Fld_ShowUrl;
        /// <summary>
        ///  链接备份
        /// </summary>
        private string Fld_ShowUrlBak;
        /// <summary>
        ///  目标链接
        /// </summary>
        private string Fld_TargetUrl;
        /// <summary>
        ///  目标链接备份
        /// </summary>
        private string Fld_TargetUrlBak;
        /// <summary>
        ///  内容图1
        /// </summary>
        private string Fld_ProTitle1;
        /// <summary>
        ///  内容图1备份
        /// </summary>
        private string Fld_ProTitle1Bak;
        /// <summary>
        ///  内容描述1
        /// </summary>
        private string Fld_ProDesc1;
        /// <summary>
        ///  内容描述1备份
        /// </summary>
        private string Fld_ProDesc1Bak;
        /// <summary>
        ///  标签一1
        /// </summary>
        private string Fld_ProH11;
        /// <summary>
        ///  标签一1备份
        /// </summary>
        private string Fld_ProH11Bak;
        /// <summary>
        ///  标签二1
        /// </summary>
        private string Fld_ProH12;
        /// <summary>
        ///  标签二1备份
        /// </summary>
        private string Fld_ProH12Bak;
        /// <summary>
        ///  内容价格1
        /// </summary>
        private string Fld_ProPrice1;
        /// <summary>
        ///  内容价格1备份
        /// </summary>
        private string Fld_ProPrice1Bak;
        /// <summary>
        ///  内容链接1
        /// </summary>
        private string Fld_ProUrl1;
        /// <summary>
        ///  内容链接1备份
        /// </summary>
        private string Fld_ProUrl1Bak;
        /// <summary>
        ///  内容图片1
        /// </summary>
        private string Fld_ProPicImg1;
        /// <summary>
        ///  内容图片1备份
        /// </summary>
        private string Fld_ProPicImg1Bak;
        /// <summary>
        ///  内容图2
        /// </summary>
        private string Fld_ProTitle2;
        /// <summary>
        ///  内容图2备份
        /// </summary>
        private string Fld_ProTitle2Bak;
        /// <summary>
        ///  内容描述2
        /// </summary>
        private string Fld_ProDesc2;
        /// <summary>
        ///  内容描述2备份
        /// </summary>
        private string Fld_ProDesc2Bak;
        /// <summary>
        ///  标签一2
        /// </summary>
        private string Fld_ProH21;
        /// <summary>
        ///  标签一2备份
        /// </summary>
        private string Fld_ProH21Bak;
        /// <summary>
        ///  标签二2
        /// </summary>
        private string Fld_ProH22;
        /// <summary>
        ///  标签二2备份
        /// </summary>
        private string Fld_ProH22Bak;
        /// <summary>
        ///  内容价格2
        /// </summary>
        private string Fld_ProPrice2;
        /// <summary>
        ///  内容价格2备份
        /// </summary>
        private string Fld_ProPrice2Bak;
        /// <summary>
        ///  内容链接2
        /// </summary>
        private string Fld_ProUrl2;
        /// <summary>
        ///  内容链接2备份
        /// </summary>
        private string Fld_ProUrl2Bak;
        /// <summary>
        ///  内容图片2
        /// </summary>
        private string Fld_ProPicImg2;
        /// <summary>
        ///  内容图片2备份
        /// </summary>
        private string Fld_ProPicImg2Bak;
        /// <summary>
        ///  暂停状态
        /// </summary>
        private EPause Fld_Pause;
        /// <summary>
        ///  暂停状态备份
        /// </summary>
        private EPause Fld_PauseBak;
        /// <summary>
        ///  重复概率
        /// </summary>
        private Int64 Fld_Repeat;
        /// <summary>
        ///  重复概率备份
        /// </summary>
        private Int64 Fld_RepeatBak;
        /// <summary>
        ///  重复概率原因
        /// </summary>
        private string Fld_Reason;
        /// <summary>
        ///  电话库备份
        /// </summary>
        private string Fld_PhoneLibRelationsBak;
        /// <summary>
        ///  电话库
        /// </summary>
        private string Fld_PhoneLibRelations;
        /// <summary>
        ///  应用库备份
        /// </summary>
        private string Fld_AppLibRelationsBak;
        /// <summary>
        ///  应用库
        /// </summary>
        private string Fld_AppLibRelations;
        /// <summary>
        ///  图片库备份
        /// </summary>
        private string Fld_ImageLibRelationsBak;
        /// <summary>
        ///  图片库
        /// </summary>
        private string Fld_ImageLibRelations;
        /// <summary>
        ///  最后一次修改时间
        /// </summary>
        private DateTime Fld_LastUpdateTime;
        /// <summary>
        /// Shared by every instance; readonly stops the reference from being replaced after type
        /// initialisation.
        /// </summary>
        public static readonly string TableName = "JW_SeniorGoodsCardSlogan";
        /// <summary>
        /// Holds a single entry, "UUID", spelled like the UUID property. readonly guards only the
        /// reference: the list itself can still be added to or cleared by any code that reaches it,
        /// and such a change is seen by every reader in the process because the list is static.
        /// </summary>
        public static readonly List<string> Primarykey = new List<string>() { 
            "UUID"
        };

        #endregion

        #region - 属性 -
        /// <summary>
        ///  数据全局唯一
        /// </summary>
        public virtual Int64 UUID
        {
            // NoInlining keeps the JIT from inlining this accessor, so every read is a real call
            // even though it only returns the field; the same attribute is on every accessor and
            // method in the class.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_UUID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Stores before notifying, so a handler that reads UUID back inside its callback
                // already sees the new value.
                this.Fld_UUID = value;
                // There is no equality check, so assigning the value UUID already holds still
                // raises an event.
                this.NotifyPropertyChanged("UUID");
            }
        }
        /// <summary>
        ///  O数据逻辑编号，修改不会变
        /// </summary>
        public virtual Int64 ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ID = value;
                // The name is passed as a literal instead of being left to CallerMemberName; if
                // the property is renamed, this string has to change with it or listeners will
                // keep watching the old name.
                this.NotifyPropertyChanged("ID");
            }
        }
        /// <summary>
        ///  数据所属方案全局唯一，和UUID一致
        /// </summary>
        public virtual Int64 PlanUUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_PlanUUID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // SqlSetPlanUUID writes this same field without the following notification, so
                // listeners hear of PlanUUID changes only through this setter or Copy.
                this.Fld_PlanUUID = value;
                this.NotifyPropertyChanged("PlanUUID");
            }
        }
        /// <summary>
        ///  数据所属方案，和ID一致
        /// </summary>
        public virtual Int64 PlanID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_PlanID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_PlanID = value;
                // Any Int64 is accepted, including zero and negatives; zero is also what a new
                // instance holds, because the constructor leaves PlanID unset.
                this.NotifyPropertyChanged("PlanID");
            }
        }
        /// <summary>
        ///  数据所属组全局唯一，和UUID一致
        /// </summary>
        public virtual Int64 GroupUUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_GroupUUID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_GroupUUID = value;
                // The event runs synchronously on the calling thread. If a handler throws, the
                // exception leaves this setter after the field has already changed, so the new
                // value stays in place.
                this.NotifyPropertyChanged("GroupUUID");
            }
        }
        /// <summary>
        ///  数据所属组，和ID一致
        /// </summary>
        public virtual Int64 GroupID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_GroupID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_GroupID = value;
                // GroupID and GroupUUID are independent fields; setting one never updates the
                // other, so any agreement between them is kept by the caller.
                this.NotifyPropertyChanged("GroupID");
            }
        }
        /// <summary>
        ///  数据本地冲突状态
        /// </summary>
        public virtual int ConflictsStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ConflictsStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ConflictsStatus = value;
                // The property is Int32 end to end. Values loaded through SqlSetConflictsStatus
                // must fit in Int32, or Convert.ToInt32 throws before this field is touched.
                this.NotifyPropertyChanged("ConflictsStatus");
            }
        }
        /// <summary>
        ///  数据重复状态，是否重复
        /// </summary>
        public virtual int RepeatStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_RepeatStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_RepeatStatus = value;
                // RepeatStatus is Int32, while Repeat and RepeatBak are Int64; the three are
                // separate fields and none is computed from another.
                this.NotifyPropertyChanged("RepeatStatus");
            }
        }
        /// <summary>
        ///  数据在线状态
        /// </summary>
        public virtual EOnlineStatus OnlineStatus
        {
            // Returns the stored enum as is; the same value leaves through SqlGetOnlineStatus as
            // an Int16.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_OnlineStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // An enum variable can hold any number of its underlying type, so an undeclared
                // value is stored as given; nothing here checks it against EOnlineStatus's
                // members.
                this.Fld_OnlineStatus = value;
                this.NotifyPropertyChanged("OnlineStatus");
            }
        }
        /// <summary>
        ///  数据操作状态
        /// </summary>
        public virtual string LocalStatus
        {
            // This can return null: the constructor only starts the field at empty, and the setter
            // below stores null unchanged.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_LocalStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_LocalStatus = value;
                // SqlSetLocalStatus turns null input into an empty string, but this setter keeps
                // null as given, so the two write paths differ on null.
                this.NotifyPropertyChanged("LocalStatus");
            }
        }
        /// <summary>
        ///  标签
        /// </summary>
        public virtual ETagType Tag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_Tag; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_Tag = value;
                // Setting Tag leaves TagBak untouched. Each current/Bak pair changes only when its
                // own setter, Copy or its SqlSet method writes it.
                this.NotifyPropertyChanged("Tag");
            }
        }
        /// <summary>
        ///  标签备份
        /// </summary>
        public virtual ETagType TagBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_TagBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_TagBak = value;
                // TagBak raises its own name, so a listener filtering on "Tag" does not see TagBak
                // changes.
                this.NotifyPropertyChanged("TagBak");
            }
        }
        /// <summary>
        ///  标题
        /// </summary>
        public virtual string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_Title; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_Title = value;
                // Handlers receive this object as sender and "Title" as the name; the event
                // arguments carry no value, so a handler reads the property to learn the new text.
                this.NotifyPropertyChanged("Title");
            }
        }
        /// <summary>
        ///  标题备份
        /// </summary>
        public virtual string TitleBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_TitleBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_TitleBak = value;
                // Besides the constructor, SqlSetTitleBak is the only other writer of this field
                // that skips this notification.
                this.NotifyPropertyChanged("TitleBak");
            }
        }
        /// <summary>
        ///  链接
        /// </summary>
        public virtual string ShowUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ShowUrl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ShowUrl = value;
                // No format check is done; any string, including empty or relative text, is stored
                // and later returned unchanged by SqlGetShowUrl.
                this.NotifyPropertyChanged("ShowUrl");
            }
        }
        /// <summary>
        ///  链接备份
        /// </summary>
        public virtual string ShowUrlBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ShowUrlBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ShowUrlBak = value;
                // ShowUrlBak is notified under its own name and is never refreshed from ShowUrl
                // automatically.
                this.NotifyPropertyChanged("ShowUrlBak");
            }
        }
        /// <summary>
        ///  目标链接
        /// </summary>
        public virtual string TargetUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_TargetUrl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_TargetUrl = value;
                // TargetUrl and ShowUrl are separate fields with no rule linking them; one may be
                // empty while the other is set.
                this.NotifyPropertyChanged("TargetUrl");
            }
        }
        /// <summary>
        ///  目标链接备份
        /// </summary>
        public virtual string TargetUrlBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_TargetUrlBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_TargetUrlBak = value;
                // Like every string setter here, null is stored as given, while SqlSetTargetUrlBak
                // would turn null into an empty string.
                this.NotifyPropertyChanged("TargetUrlBak");
            }
        }
        /// <summary>
        ///  内容图1
        /// </summary>
        public virtual string ProTitle1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProTitle1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProTitle1 = value;
                // Part of the group ending in 1; setting it notifies only "ProTitle1", and the
                // matching field in group 2 (ProTitle2) is unaffected.
                this.NotifyPropertyChanged("ProTitle1");
            }
        }
        /// <summary>
        ///  内容图1备份
        /// </summary>
        public virtual string ProTitle1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProTitle1Bak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProTitle1Bak = value;
                // Changes only the Bak copy; ProTitle1 keeps its value.
                this.NotifyPropertyChanged("ProTitle1Bak");
            }
        }
        /// <summary>
        ///  内容描述1
        /// </summary>
        public virtual string ProDesc1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProDesc1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProDesc1 = value;
                // Descriptions are stored as plain strings with no length limit enforced here.
                this.NotifyPropertyChanged("ProDesc1");
            }
        }
        /// <summary>
        ///  内容描述1备份
        /// </summary>
        public virtual string ProDesc1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProDesc1Bak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProDesc1Bak = value;
                // Written by this setter, Copy or SqlSetProDesc1Bak, and by nothing else after
                // construction.
                this.NotifyPropertyChanged("ProDesc1Bak");
            }
        }
        /// <summary>
        ///  标签一1
        /// </summary>
        public virtual string ProH11
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProH11; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProH11 = value;
                // ProH11 and ProH12 are two distinct fields of group 1; neither setter touches the
                // other.
                this.NotifyPropertyChanged("ProH11");
            }
        }
        /// <summary>
        ///  标签一1备份
        /// </summary>
        public virtual string ProH11Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProH11Bak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProH11Bak = value;
                // Notified under "ProH11Bak"; a listener keyed on "ProH11" misses this change.
                this.NotifyPropertyChanged("ProH11Bak");
            }
        }
        /// <summary>
        ///  标签二1
        /// </summary>
        public virtual string ProH12
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProH12; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProH12 = value;
                // Independent of ProH11 and of ProH22 in group 2, despite the similar names.
                this.NotifyPropertyChanged("ProH12");
            }
        }
        /// <summary>
        ///  标签二1备份
        /// </summary>
        public virtual string ProH12Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProH12Bak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProH12Bak = value;
                // Same store-then-notify order as every other setter, with no equality check.
                this.NotifyPropertyChanged("ProH12Bak");
            }
        }
        /// <summary>
        ///  内容价格1
        /// </summary>
        public virtual string ProPrice1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProPrice1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProPrice1 = value;
                // The price is held as text, not as a number, so no parsing or rounding happens:
                // "19.90" comes back from SqlGetProPrice1 exactly as "19.90".
                this.NotifyPropertyChanged("ProPrice1");
            }
        }
        /// <summary>
        ///  内容价格1备份
        /// </summary>
        public virtual string ProPrice1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProPrice1Bak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProPrice1Bak = value;
                // Because prices are strings, "19.9" and "19.90" count as different values to
                // string equality, even if they name the same amount.
                this.NotifyPropertyChanged("ProPrice1Bak");
            }
        }
        /// <summary>
        ///  内容链接1
        /// </summary>
        public virtual string ProUrl1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProUrl1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProUrl1 = value;
                // No URL validation is done; the text is stored and returned unchanged.
                this.NotifyPropertyChanged("ProUrl1");
            }
        }
        /// <summary>
        ///  内容链接1备份
        /// </summary>
        public virtual string ProUrl1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProUrl1Bak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProUrl1Bak = value;
                // Only Copy and SqlSetProUrl1Bak write this field apart from this setter and the
                // constructor.
                this.NotifyPropertyChanged("ProUrl1Bak");
            }
        }
        /// <summary>
        ///  内容图片1
        /// </summary>
        public virtual string ProPicImg1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProPicImg1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProPicImg1 = value;
                // Holds whatever text the caller supplies for the group 1 image; no loading or
                // checking happens here.
                this.NotifyPropertyChanged("ProPicImg1");
            }
        }
        /// <summary>
        ///  内容图片1备份
        /// </summary>
        public virtual string ProPicImg1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProPicImg1Bak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProPicImg1Bak = value;
                // Raises "ProPicImg1Bak", the last event name of group 1.
                this.NotifyPropertyChanged("ProPicImg1Bak");
            }
        }
        /// <summary>
        ///  内容图2
        /// </summary>
        public virtual string ProTitle2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProTitle2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProTitle2 = value;
                // Opens group 2; behaves exactly like ProTitle1 but on its own field and event
                // name.
                this.NotifyPropertyChanged("ProTitle2");
            }
        }
        /// <summary>
        ///  内容图2备份
        /// </summary>
        public virtual string ProTitle2Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProTitle2Bak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProTitle2Bak = value;
                // Group 2's Bak fields follow the same pattern as group 1's: separate storage and
                // a separate event name.
                this.NotifyPropertyChanged("ProTitle2Bak");
            }
        }
        /// <summary>
        ///  内容描述2
        /// </summary>
        public virtual string ProDesc2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProDesc2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProDesc2 = value;
                // Setting this raises "ProDesc2" only; ProDesc1 and its listeners are not
                // affected.
                this.NotifyPropertyChanged("ProDesc2");
            }
        }
        /// <summary>
        ///  内容描述2备份
        /// </summary>
        public virtual string ProDesc2Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProDesc2Bak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProDesc2Bak = value;
                // Written through this setter, Copy or SqlSetProDesc2Bak.
                this.NotifyPropertyChanged("ProDesc2Bak");
            }
        }
        /// <summary>
        ///  标签一2
        /// </summary>
        public virtual string ProH21
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProH21; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProH21 = value;
                // ProH21 pairs with ProH22 inside group 2, mirroring ProH11 and ProH12 in group 1.
                this.NotifyPropertyChanged("ProH21");
            }
        }
        /// <summary>
        ///  标签一2备份
        /// </summary>
        public virtual string ProH21Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProH21Bak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProH21Bak = value;
                // Stores null as given, while the SqlSet path would store an empty string instead.
                this.NotifyPropertyChanged("ProH21Bak");
            }
        }
        /// <summary>
        ///  标签二2
        /// </summary>
        public virtual string ProH22
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProH22; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProH22 = value;
                // Independent field; its event name "ProH22" differs from ProH12's by one
                // character, so a listener filter has to match it exactly.
                this.NotifyPropertyChanged("ProH22");
            }
        }
        /// <summary>
        ///  标签二2备份
        /// </summary>
        public virtual string ProH22Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProH22Bak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProH22Bak = value;
                // Same store-then-notify order, so a handler reading ProH22Bak sees the new value.
                this.NotifyPropertyChanged("ProH22Bak");
            }
        }
        /// <summary>
        ///  内容价格2
        /// </summary>
        public virtual string ProPrice2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProPrice2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProPrice2 = value;
                // Text, not a number, just like ProPrice1: "0" and "0.00" are kept as distinct
                // strings.
                this.NotifyPropertyChanged("ProPrice2");
            }
        }
        /// <summary>
        ///  内容价格2备份
        /// </summary>
        public virtual string ProPrice2Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProPrice2Bak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProPrice2Bak = value;
                // Compared with ProPrice2 only as strings by any code that uses string equality.
                this.NotifyPropertyChanged("ProPrice2Bak");
            }
        }
        /// <summary>
        ///  内容链接2
        /// </summary>
        public virtual string ProUrl2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProUrl2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProUrl2 = value;
                // Stored and returned unchanged; nothing here checks its form.
                this.NotifyPropertyChanged("ProUrl2");
            }
        }
        /// <summary>
        ///  内容链接2备份
        /// </summary>
        public virtual string ProUrl2Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProUrl2Bak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProUrl2Bak = value;
                // Group 2's URL backup, written only by this setter, Copy, SqlSetProUrl2Bak and
                // the constructor.
                this.NotifyPropertyChanged("ProUrl2Bak");
            }
        }
        /// <summary>
        ///  内容图片2
        /// </summary>
        public virtual string ProPicImg2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProPicImg2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProPicImg2 = value;
                // Raises "ProPicImg2"; group 1's image fields are untouched.
                this.NotifyPropertyChanged("ProPicImg2");
            }
        }
        /// <summary>
        ///  内容图片2备份
        /// </summary>
        public virtual string ProPicImg2Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ProPicImg2Bak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ProPicImg2Bak = value;
                // The last field of group 2; Copy assigns it just before Pause.
                this.NotifyPropertyChanged("ProPicImg2Bak");
            }
        }
        /// <summary>
        ///  暂停状态
        /// </summary>
        public virtual EPause Pause
        {
            // Returns the EPause value; SqlGetPause gives the same value as an Int16 for storage.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_Pause; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_Pause = value;
                // Any EPause number is accepted, including undeclared ones, because the enum cast
                // elsewhere and this setter do no range check.
                this.NotifyPropertyChanged("Pause");
            }
        }
        /// <summary>
        ///  暂停状态备份
        /// </summary>
        public virtual EPause PauseBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_PauseBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_PauseBak = value;
                // PauseBak changes independently of Pause; setting one never updates the other.
                this.NotifyPropertyChanged("PauseBak");
            }
        }
        /// <summary>
        ///  重复概率
        /// </summary>
        public virtual Int64 Repeat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_Repeat; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_Repeat = value;
                // Any Int64 is kept; a new instance holds zero here, because the constructor does
                // not assign Repeat.
                this.NotifyPropertyChanged("Repeat");
            }
        }
        /// <summary>
        ///  重复概率备份
        /// </summary>
        public virtual Int64 RepeatBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_RepeatBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_RepeatBak = value;
                // Separate from Repeat, and like it left at zero by the constructor.
                this.NotifyPropertyChanged("RepeatBak");
            }
        }
        /// <summary>
        ///  重复概率原因
        /// </summary>
        public virtual string Reason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_Reason; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_Reason = value;
                // Reason has no Bak counterpart, unlike the Repeat/RepeatBak pair beside it, so
                // Copy and the SqlSet methods handle it as a single value.
                this.NotifyPropertyChanged("Reason");
            }
        }
        /// <summary>
        ///  电话库备份
        /// </summary>
        public virtual string PhoneLibRelationsBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_PhoneLibRelationsBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_PhoneLibRelationsBak = value;
                // The relation text is stored as one string; any inner structure it may carry is
                // not parsed here.
                this.NotifyPropertyChanged("PhoneLibRelationsBak");
            }
        }
        /// <summary>
        ///  电话库
        /// </summary>
        public virtual string PhoneLibRelations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_PhoneLibRelations; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_PhoneLibRelations = value;
                // Changing PhoneLibRelations raises only its own name, even though
                // PhoneLibRelationsBak is declared just before it.
                this.NotifyPropertyChanged("PhoneLibRelations");
            }
        }
        /// <summary>
        ///  应用库备份
        /// </summary>
        public virtual string AppLibRelationsBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_AppLibRelationsBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_AppLibRelationsBak = value;
                // Written only by this setter, Copy, SqlSetAppLibRelationsBak and the constructor.
                this.NotifyPropertyChanged("AppLibRelationsBak");
            }
        }
        /// <summary>
        ///  应用库
        /// </summary>
        public virtual string AppLibRelations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_AppLibRelations; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_AppLibRelations = value;
                // Stored as given; null stays null here, but would become an empty string through
                // SqlSetAppLibRelations.
                this.NotifyPropertyChanged("AppLibRelations");
            }
        }
        /// <summary>
        ///  图片库备份
        /// </summary>
        public virtual string ImageLibRelationsBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ImageLibRelationsBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ImageLibRelationsBak = value;
                // Independent of ImageLibRelations; neither setter writes the other field.
                this.NotifyPropertyChanged("ImageLibRelationsBak");
            }
        }
        /// <summary>
        ///  图片库
        /// </summary>
        public virtual string ImageLibRelations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_ImageLibRelations; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Fld_ImageLibRelations = value;
                // The last relation field; Copy assigns it just before LastUpdateTime.
                this.NotifyPropertyChanged("ImageLibRelations");
            }
        }
        /// <summary>
        ///  最后一次修改时间
        /// </summary>
        public virtual DateTime LastUpdateTime
        {
            // Returns the stored time as is, in whatever kind (local or other) it was assigned;
            // the constructor's value is local.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return this.Fld_LastUpdateTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The timestamp changes only through this setter, Copy or SqlSetLastUpdateTime;
                // edits to any other property leave it unchanged.
                this.Fld_LastUpdateTime = value;
                // Last event name raised by Copy, so a handler listening for "LastUpdateTime" runs
                // after every other field has already been copied.
                this.NotifyPropertyChanged("LastUpdateTime");
            }
        }
        #endregion

        #region - 事件 -
        /// <summary>
        /// A field-like event: while handlers are attached, this object holds references to their
        /// targets, and the backing delegate is null whenever none are attached.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region - 内部方法 -
        /// <summary>
        /// CallerMemberName fills info with the caller's member name only when no argument is
        /// passed; every setter here passes its name explicitly. The method is public, so outside
        /// code can raise an event for any name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged([CallerMemberName] string info = "") {
            // The null check skips raising when no handler is attached, since invoking a null
            // delegate would throw NullReferenceException.
            if (this.PropertyChanged != null) {
                // Handlers run synchronously, in the order they were attached, on the thread that
                // made the change; the arguments carry only the property name.
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        #region - 公共方法 -
        /// <summary>
        /// 复制对象
        /// </summary>
        /// <param name="aSource">JW_SeniorGoodsCardSlogan对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Copy(JW_SeniorGoodsCardSlogan aSource) {
            // A null source returns at once, leaving every field unchanged and raising no event.
            if (aSource == null)
            {
                return;
            }
            // Each assignment goes through a setter, so a full copy raises 58 PropertyChanged
            // events, one per property, in this order from UUID to LastUpdateTime. A handler that
            // runs mid-copy sees a half-copied object. Copying an instance onto itself keeps every
            // value but still raises all 58 events.
            this.UUID = aSource.UUID;
            this.ID = aSource.ID;
            this.PlanUUID = aSource.PlanUUID;
            this.PlanID = aSource.PlanID;
            this.GroupUUID = aSource.GroupUUID;
            this.GroupID = aSource.GroupID;
            // Int32 and Int64 values are copied by value; later changes to the source do not reach
            // this object.
            this.ConflictsStatus = aSource.ConflictsStatus;
            this.RepeatStatus = aSource.RepeatStatus;
            // Enums are copied by value, including undeclared numbers, without any check.
            this.OnlineStatus = aSource.OnlineStatus;
            this.LocalStatus = aSource.LocalStatus;
            // Tag and TagBak are copied separately, so the target ends up with the same pair as
            // the source.
            this.Tag = aSource.Tag;
            this.TagBak = aSource.TagBak;
            // Strings are copied as references to the same immutable string objects, so a later
            // assignment to the source's Title cannot change this object's Title.
            this.Title = aSource.Title;
            this.TitleBak = aSource.TitleBak;
            this.ShowUrl = aSource.ShowUrl;
            this.ShowUrlBak = aSource.ShowUrlBak;
            this.TargetUrl = aSource.TargetUrl;
            this.TargetUrlBak = aSource.TargetUrlBak;
            // Group 1 fields are copied field by field with their Bak twins, keeping each pair
            // together in event order.
            this.ProTitle1 = aSource.ProTitle1;
            this.ProTitle1Bak = aSource.ProTitle1Bak;
            this.ProDesc1 = aSource.ProDesc1;
            this.ProDesc1Bak = aSource.ProDesc1Bak;
            this.ProH11 = aSource.ProH11;
            this.ProH11Bak = aSource.ProH11Bak;
            this.ProH12 = aSource.ProH12;
            this.ProH12Bak = aSource.ProH12Bak;
            this.ProPrice1 = aSource.ProPrice1;
            this.ProPrice1Bak = aSource.ProPrice1Bak;
            this.ProUrl1 = aSource.ProUrl1;
            this.ProUrl1Bak = aSource.ProUrl1Bak;
            this.ProPicImg1 = aSource.ProPicImg1;
            this.ProPicImg1Bak = aSource.ProPicImg1Bak;
            // Group 2 follows with the same fourteen assignments, so events for group 2 always
            // come after all of group 1.
            this.ProTitle2 = aSource.ProTitle2;
            this.ProTitle2Bak = aSource.ProTitle2Bak;
            this.ProDesc2 = aSource.ProDesc2;
            this.ProDesc2Bak = aSource.ProDesc2Bak;
            this.ProH21 = aSource.ProH21;
            this.ProH21Bak = aSource.ProH21Bak;
            this.ProH22 = aSource.ProH22;
            this.ProH22Bak = aSource.ProH22Bak;
            this.ProPrice2 = aSource.ProPrice2;
            this.ProPrice2Bak = aSource.ProPrice2Bak;
            this.ProUrl2 = aSource.ProUrl2;
            this.ProUrl2Bak = aSource.ProUrl2Bak;
            this.ProPicImg2 = aSource.ProPicImg2;
            this.ProPicImg2Bak = aSource.ProPicImg2Bak;
            // Pause and PauseBak are copied after both content groups.
            this.Pause = aSource.Pause;
            this.PauseBak = aSource.PauseBak;
            this.Repeat = aSource.Repeat;
            this.RepeatBak = aSource.RepeatBak;
            // Reason is copied once, since it has no Bak twin.
            this.Reason = aSource.Reason;
            // The relation pairs are copied Bak first, matching the order in which they are
            // declared.
            this.PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;
            this.PhoneLibRelations = aSource.PhoneLibRelations;
            this.AppLibRelationsBak = aSource.AppLibRelationsBak;
            this.AppLibRelations = aSource.AppLibRelations;
            this.ImageLibRelationsBak = aSource.ImageLibRelationsBak;
            this.ImageLibRelations = aSource.ImageLibRelations;
            // The source's timestamp is copied as is rather than set to now, so after Copy both
            // objects report the same LastUpdateTime. The PropertyChanged handlers themselves are
            // not copied.
            this.LastUpdateTime = aSource.LastUpdateTime;
        }

        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUUID(object value) {
              // Writes the field directly, so no event fires. Convert.ToInt64 accepts boxed
              // numbers and numeric strings: "42" gives 42, and a double 2.5 gives 2 because
              // halves round to the even neighbour. Null gives 0, while DBNull.Value throws
              // InvalidCastException.
              this.Fld_UUID = Convert.ToInt64(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetID(object value) {
              // Same conversion rules as SqlSetUUID: null becomes 0, DBNull throws, and 3.5 rounds
              // to 4.
              this.Fld_ID = Convert.ToInt64(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanUUID(object value) {
              // A numeric string that does not parse throws FormatException, leaving the field at
              // its previous value.
              this.Fld_PlanUUID = Convert.ToInt64(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanID(object value) {
              // A value outside the Int64 range, such as a decimal above Int64.MaxValue, throws
              // OverflowException before the field is written.
              this.Fld_PlanID = Convert.ToInt64(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupUUID(object value) {
              // Direct field write with no notification, like every SqlSet method.
              this.Fld_GroupUUID = Convert.ToInt64(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupID(object value) {
              // Same Convert.ToInt64 behaviour; GroupUUID is not touched.
              this.Fld_GroupID = Convert.ToInt64(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetConflictsStatus(object value) {
              // Convert.ToInt32 narrows with a range check: a boxed Int64 of 3000000000 throws
              // OverflowException, while "12" gives 12 and null gives 0.
              this.Fld_ConflictsStatus = Convert.ToInt32(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatStatus(object value) {
              // Same Int32 rules as SqlSetConflictsStatus; DBNull.Value throws
              // InvalidCastException.
              this.Fld_RepeatStatus = Convert.ToInt32(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetOnlineStatus(object value) {
              // (Int16)value is an unbox, not a conversion, so value has to be a boxed Int16: a
              // boxed Int16 of 2 works, a boxed Int32 of 2 throws InvalidCastException, and null
              // throws NullReferenceException. The Int16 is then cast to the enum without a range
              // check.
              this.Fld_OnlineStatus = (EOnlineStatus)(Int16)value;
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLocalStatus(object value) {
              // Convert.ToString turns null and DBNull.Value into an empty string, so this path
              // never stores null for those inputs. Other objects are formatted with their own
              // ToString, which for numbers and dates uses the current culture.
              this.Fld_LocalStatus = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTag(object value) {
              // Same unbox rule as OnlineStatus: only a boxed Int16 is accepted, and it is the
              // same Int16 that SqlGetTag returns.
              this.Fld_Tag = (ETagType)(Int16)value;
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTagBak(object value) {
              // Independent of SqlSetTag; loading TagBak never changes Tag.
              this.Fld_TagBak = (ETagType)(Int16)value;
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle(object value) {
              // A null or DBNull input gives an empty Title, while the Title property setter would
              // keep null.
              this.Fld_Title = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitleBak(object value) {
              // Writes TitleBak silently; bindings on TitleBak are not told.
              this.Fld_TitleBak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrl(object value) {
              // Non-string inputs are stored as their string form, for example a boxed 5 becomes
              // "5".
              this.Fld_ShowUrl = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrlBak(object value) {
              // Same Convert.ToString rules; no event is raised.
              this.Fld_ShowUrlBak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrl(object value) {
              // Stored without URL checking, the same as through the property.
              this.Fld_TargetUrl = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrlBak(object value) {
              // Null-safe through Convert.ToString: null becomes an empty string.
              this.Fld_TargetUrlBak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProTitle1(object value) {
              // Loads group 1's title silently; listeners bound to ProTitle1 keep showing the old
              // value until they read it again.
              this.Fld_ProTitle1 = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProTitle1Bak(object value) {
              // Same silent write for the Bak twin.
              this.Fld_ProTitle1Bak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProDesc1(object value) {
              // A DBNull description becomes an empty string rather than throwing, unlike the
              // numeric SqlSet methods.
              this.Fld_ProDesc1 = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProDesc1Bak(object value) {
              // Same Convert.ToString conversion as the other string fields.
              this.Fld_ProDesc1Bak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProH11(object value) {
              // Stores the string form of whatever object is passed.
              this.Fld_ProH11 = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProH11Bak(object value) {
              // Null input gives an empty string.
              this.Fld_ProH11Bak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProH12(object value) {
              // Silent write to ProH12 only.
              this.Fld_ProH12 = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProH12Bak(object value) {
              // Silent write to ProH12Bak only.
              this.Fld_ProH12Bak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProPrice1(object value) {
              // A boxed number is turned into text with the current culture, so a decimal 19.9 may
              // become "19.9" or "19,9" depending on that culture; a string input is kept exactly
              // as given.
              this.Fld_ProPrice1 = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProPrice1Bak(object value) {
              // Same culture-dependent formatting for non-string input as SqlSetProPrice1.
              this.Fld_ProPrice1Bak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProUrl1(object value) {
              // Stored verbatim when value is already a string.
              this.Fld_ProUrl1 = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProUrl1Bak(object value) {
              // Null or DBNull gives an empty string.
              this.Fld_ProUrl1Bak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProPicImg1(object value) {
              // Stores the image text with no checking.
              this.Fld_ProPicImg1 = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProPicImg1Bak(object value) {
              // Silent write to the Bak twin.
              this.Fld_ProPicImg1Bak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProTitle2(object value) {
              // Group 2 counterpart of SqlSetProTitle1, with the same conversion rules.
              this.Fld_ProTitle2 = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProTitle2Bak(object value) {
              // Null or DBNull becomes an empty string.
              this.Fld_ProTitle2Bak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProDesc2(object value) {
              // Silent write; no PropertyChanged.
              this.Fld_ProDesc2 = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProDesc2Bak(object value) {
              // Same Convert.ToString rules.
              this.Fld_ProDesc2Bak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProH21(object value) {
              // Stores the string form of value.
              this.Fld_ProH21 = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProH21Bak(object value) {
              // Null-safe through Convert.ToString.
              this.Fld_ProH21Bak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProH22(object value) {
              // Silent write to ProH22.
              this.Fld_ProH22 = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProH22Bak(object value) {
              // Silent write to ProH22Bak.
              this.Fld_ProH22Bak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProPrice2(object value) {
              // Same culture-dependent formatting for numeric input as SqlSetProPrice1.
              this.Fld_ProPrice2 = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProPrice2Bak(object value) {
              // A string input is kept unchanged, so the stored text matches the input exactly.
              this.Fld_ProPrice2Bak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProUrl2(object value) {
              // Stored verbatim when value is a string.
              this.Fld_ProUrl2 = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProUrl2Bak(object value) {
              // Null or DBNull gives an empty string.
              this.Fld_ProUrl2Bak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProPicImg2(object value) {
              // Silent write to group 2's image field.
              this.Fld_ProPicImg2 = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetProPicImg2Bak(object value) {
              // The last string field of group 2; same conversion rules.
              this.Fld_ProPicImg2Bak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPause(object value) {
              // Requires a boxed Int16, exactly like SqlSetTag; any other boxed type, or null,
              // throws before the field changes.
              this.Fld_Pause = (EPause)(Int16)value;
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPauseBak(object value) {
              // Same unbox rule; Pause is not affected.
              this.Fld_PauseBak = (EPause)(Int16)value;
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeat(object value) {
              // Convert.ToInt64 rules: null gives 0, DBNull throws InvalidCastException, and 6.5
              // rounds to 6.
              this.Fld_Repeat = Convert.ToInt64(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatBak(object value) {
              // Independent of Repeat; same conversion rules.
              this.Fld_RepeatBak = Convert.ToInt64(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetReason(object value) {
              // A null reason becomes an empty string.
              this.Fld_Reason = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelationsBak(object value) {
              // Stores the relation text with no parsing.
              this.Fld_PhoneLibRelationsBak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelations(object value) {
              // Silent write; the property path would raise "PhoneLibRelations" instead.
              this.Fld_PhoneLibRelations = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelationsBak(object value) {
              // Null or DBNull becomes an empty string.
              this.Fld_AppLibRelationsBak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelations(object value) {
              // Same Convert.ToString rules.
              this.Fld_AppLibRelations = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelationsBak(object value) {
              // Silent write to the Bak relation field.
              this.Fld_ImageLibRelationsBak = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelations(object value) {
              // Silent write; ImageLibRelationsBak is untouched.
              this.Fld_ImageLibRelations = Convert.ToString(value);
        }
        /// <summary>
        ///  设置数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLastUpdateTime(object value) {
              // A boxed DateTime passes through unchanged, and a string is parsed with the current
              // culture. Null gives DateTime.MinValue instead of throwing, while DBNull.Value
              // throws InvalidCastException.
              this.Fld_LastUpdateTime = Convert.ToDateTime(value);
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int64 SqlGetUUID() {
              // Returns the field without conversion; it is the same value the UUID getter
              // returns, read without going through the virtual property.
              return this.Fld_UUID;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int64 SqlGetID() {
              // Returns the raw Int64, whatever it was loaded or set to.
              return this.Fld_ID;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int64 SqlGetPlanUUID() {
              // Plain field read; a new instance returns 0.
              return this.Fld_PlanUUID;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int64 SqlGetPlanID() {
              // Plain field read.
              return this.Fld_PlanID;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int64 SqlGetGroupUUID() {
              // Plain field read.
              return this.Fld_GroupUUID;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int64 SqlGetGroupID() {
              // Plain field read; a new instance returns 0.
              return this.Fld_GroupID;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetConflictsStatus() {
              // Returns the Int32 as is, which SqlSetConflictsStatus accepts back through
              // Convert.ToInt32.
              return this.Fld_ConflictsStatus;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetRepeatStatus() {
              // Plain Int32 read.
              return this.Fld_RepeatStatus;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetOnlineStatus() {
              // Casts the enum to Int16, the same type that SqlSetOnlineStatus unboxes. A stored
              // value of 3 comes back as (short)3, and once boxed it can be passed straight to
              // SqlSetOnlineStatus.
              return (Int16)this.Fld_OnlineStatus;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetLocalStatus() {
              // Returns null if the property setter stored null, even though SqlSetLocalStatus
              // never produces null for null input.
              return this.Fld_LocalStatus;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetTag() {
              // Int16 form of Tag, matching the unbox in SqlSetTag so the two round-trip.
              return (Int16)this.Fld_Tag;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetTagBak() {
              // Int16 form of TagBak, read separately from Tag.
              return (Int16)this.Fld_TagBak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle() {
              // Returns the stored reference; for a new instance this is the empty string set by
              // the constructor.
              return this.Fld_Title;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitleBak() {
              // Plain field read.
              return this.Fld_TitleBak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetShowUrl() {
              // Returns the text exactly as stored.
              return this.Fld_ShowUrl;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetShowUrlBak() {
              // Plain field read.
              return this.Fld_ShowUrlBak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTargetUrl() {
              // Plain field read.
              return this.Fld_TargetUrl;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTargetUrlBak() {
              // Plain field read.
              return this.Fld_TargetUrlBak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProTitle1() {
              // Returns group 1's title as stored.
              return this.Fld_ProTitle1;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProTitle1Bak() {
              // Plain field read.
              return this.Fld_ProTitle1Bak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProDesc1() {
              // Plain field read.
              return this.Fld_ProDesc1;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProDesc1Bak() {
              // Plain field read.
              return this.Fld_ProDesc1Bak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProH11() {
              // Plain field read.
              return this.Fld_ProH11;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProH11Bak() {
              // Plain field read.
              return this.Fld_ProH11Bak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProH12() {
              // Plain field read.
              return this.Fld_ProH12;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProH12Bak() {
              // Plain field read.
              return this.Fld_ProH12Bak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProPrice1() {
              // Returns the price text unparsed, exactly as stored.
              return this.Fld_ProPrice1;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProPrice1Bak() {
              // Plain field read of the price backup.
              return this.Fld_ProPrice1Bak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProUrl1() {
              // Plain field read.
              return this.Fld_ProUrl1;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProUrl1Bak() {
              // Plain field read.
              return this.Fld_ProUrl1Bak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProPicImg1() {
              // Plain field read.
              return this.Fld_ProPicImg1;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProPicImg1Bak() {
              // Plain field read.
              return this.Fld_ProPicImg1Bak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProTitle2() {
              // Returns group 2's title as stored.
              return this.Fld_ProTitle2;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProTitle2Bak() {
              // Plain field read.
              return this.Fld_ProTitle2Bak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProDesc2() {
              // Plain field read.
              return this.Fld_ProDesc2;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProDesc2Bak() {
              // Plain field read.
              return this.Fld_ProDesc2Bak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProH21() {
              // Plain field read.
              return this.Fld_ProH21;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProH21Bak() {
              // Plain field read.
              return this.Fld_ProH21Bak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProH22() {
              // Plain field read.
              return this.Fld_ProH22;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProH22Bak() {
              // Plain field read.
              return this.Fld_ProH22Bak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProPrice2() {
              // Returns the price text unparsed.
              return this.Fld_ProPrice2;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProPrice2Bak() {
              // Plain field read.
              return this.Fld_ProPrice2Bak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProUrl2() {
              // Plain field read.
              return this.Fld_ProUrl2;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProUrl2Bak() {
              // Plain field read.
              return this.Fld_ProUrl2Bak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProPicImg2() {
              // Plain field read.
              return this.Fld_ProPicImg2;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetProPicImg2Bak() {
              // Plain field read.
              return this.Fld_ProPicImg2Bak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetPause() {
              // Int16 form of Pause, matching what SqlSetPause unboxes.
              return (Int16)this.Fld_Pause;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetPauseBak() {
              // Int16 form of PauseBak, read separately from Pause.
              return (Int16)this.Fld_PauseBak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int64 SqlGetRepeat() {
              // Returns the Int64 as is; a new instance returns 0.
              return this.Fld_Repeat;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int64 SqlGetRepeatBak() {
              // Plain Int64 read.
              return this.Fld_RepeatBak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetReason() {
              // Returns Reason as stored; null only if the property setter was given null.
              return this.Fld_Reason;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPhoneLibRelationsBak() {
              // Plain field read.
              return this.Fld_PhoneLibRelationsBak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPhoneLibRelations() {
              // Plain field read.
              return this.Fld_PhoneLibRelations;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppLibRelationsBak() {
              // Plain field read.
              return this.Fld_AppLibRelationsBak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppLibRelations() {
              // Plain field read.
              return this.Fld_AppLibRelations;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetImageLibRelationsBak() {
              // Plain field read.
              return this.Fld_ImageLibRelationsBak;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetImageLibRelations() {
              // Plain field read.
              return this.Fld_ImageLibRelations;
        }
        /// <summary>
        ///  获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime SqlGetLastUpdateTime() {
              // Returns the stored DateTime unchanged; for a never-loaded instance this is the
              // local time captured by the constructor.
              return this.Fld_LastUpdateTime;
        }
        #endregion
    }
}
