/*
 * Holds one row of the jw_mobileshortsublinks table as a mutable object: identity and plan/group
 * keys, status values, a tag, a pause and a repeat value each paired with a Bak twin, ten text/URL
 * slots each with a Bak twin, a cause and a last-update time. Values reach the fields by two
 * routes. The public properties assign and then raise PropertyChanged, while the SqlSet methods
 * convert a raw object and write the field with no event. The SqlGet methods read the fields back,
 * turning enums into Int16 to pair with the SqlSet side. Copy moves every value across through the
 * properties, so listeners hear each one.
 */
using Editor.Domain.CommEnum;
using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 链接短二级链接
    /// </summary>
    public class JW_MobileShortSublinks : INotifyPropertyChanged
    {
        #region Attributes

        /// <summary>
        /// 唯一ID.
        /// </summary>
        private System.Int64 _uuid;
        /// <summary>
        /// A唯一标识.
        /// </summary>
        private System.Int64 _id;
        /// <summary>
        /// 计划唯一标识.
        /// </summary>
        private System.Int64 _planUuid;
        /// <summary>
        /// A编码.
        /// </summary>
        private System.Int64 _planId;
        /// <summary>
        /// 组唯一标识.
        /// </summary>
        private System.Int64 _groupUuid;
        /// <summary>
        /// A组编码.
        /// </summary>
        private System.Int64 _groupId;
        /// <summary>
        /// 冲突状态.
        /// </summary>
        private System.Int32 _conflictsStatus;
        /// <summary>
        /// 重复状态.
        /// </summary>
        private System.Int32 _repeatStatus;
        /// <summary>
        /// 上线状态.
        /// </summary>
        private EOnlineStatus _onlineStatus;
        /// <summary>
        /// 交互状态.
        /// </summary>
        private System.String _localStatus;
        /// <summary>
        /// 标记.
        /// </summary>
        private ETagType _tag;
        /// <summary>
        /// 标记备份.
        /// </summary>
        private ETagType _tagBak;
        /// <summary>
        /// 是否暂停.
        /// </summary>
        private EPause _pause;
        /// <summary>
        /// 暂停备份.
        /// </summary>
        private EPause _pauseBak;
        /// <summary>
        /// 重复.
        /// </summary>
        private System.Int64 _repeat;
        /// <summary>
        /// 重复备份.
        /// </summary>
        private System.Int64 _repeatBak;
        /// <summary>
        /// 文案1.
        /// </summary>
        private System.String _text1;
        /// <summary>
        /// 文案1备份.
        /// </summary>
        private System.String _text1Bak;
        /// <summary>
        /// 链接1.
        /// </summary>
        private System.String _url1;
        /// <summary>
        /// 链接1备份.
        /// </summary>
        private System.String _url1Bak;
        /// <summary>
        /// 文案2.
        /// </summary>
        private System.String _text2;
        /// <summary>
        /// 文案2备份.
        /// </summary>
        private System.String _text2Bak;
        /// <summary>
        /// 链接2.
        /// </summary>
        private System.String _url2;
        /// <summary>
        /// 链接2备份.
        /// </summary>
        private System.String _url2Bak;
        /// <summary>
        /// 文案3.
        /// </summary>
        private System.String _text3;
        /// <summary>
        /// 文案3备份.
        /// </summary>
        private System.String _text3Bak;
        /// <summary>
        /// 链接3.
        /// </summary>
        private System.String _url3;
        /// <summary>
        /// 链接3备份.
        /// </summary>
        private System.String _url3Bak;
        /// <summary>
        /// 文案4.
        /// </summary>
        private System.String _text4;
        /// <summary>
        /// 文案4备份.
        /// </summary>
        private System.String _text4Bak;
        /// <summary>
        /// 链接4.
        /// </summary>
        private System.String _url4;
        /// <summary>
        /// 链接4备份.
        /// </summary>
        private System.String _url4Bak;
        /// <summary>
        /// 文案5.
        /// </summary>
        private System.String _text5;
        /// <summary>
        /// 文案5备份.
        /// </summary>
        private System.String _text5Bak;
        /// <summary>
        /// 链接5.
        /// </summary>
        private System.String _url5;
        /// <summary>
        /// 链接5备份.
        /// </summary>
        private System.String _url5Bak;
        /// <summary>
        /// 文案6.
        /// </summary>
        private System.String _text6;
        /// <summary>
        /// 文案6备份.
        /// </summary>
        private System.String _text6Bak;
        /// <summary>
        /// 链接6.
        /// </summary>
        private System.String _url6;
        /// <summary>
        /// 链接6备份.
        /// </summary>
        private System.String _url6Bak;
        /// <summary>
        /// 文案7.
        /// </summary>
        private System.String _text7;
        /// <summary>
        /// 文案7备份.
        /// </summary>
        private System.String _text7Bak;
        /// <summary>
        /// 链接7.
        /// </summary>
        private System.String _url7;
        /// <summary>
        /// 链接7备份.
        /// </summary>
        private System.String _url7Bak;
        /// <summary>
        /// 文案8.
        /// </summary>
        private System.String _text8;
        /// <summary>
        /// 文案8备份.
        /// </summary>
        private System.String _text8Bak;
        /// <summary>
        /// 链接8.
        /// </summary>
        private System.String _url8;
        /// <summary>
        /// 链接8备份.
        /// </summary>
        private System.String _url8Bak;
        /// <summary>
        /// 文案9.
        /// </summary>
        private System.String _text9;
        /// <summary>
        /// 文案9备份.
        /// </summary>
        private System.String _text9Bak;
        /// <summary>
        /// 链接9.
        /// </summary>
        private System.String _url9;
        /// <summary>
        /// 链接9备份.
        /// </summary>
        private System.String _url9Bak;
        /// <summary>
        /// 文案10.
        /// </summary>
        private System.String _text10;
        /// <summary>
        /// 文案10备份.
        /// </summary>
        private System.String _text10Bak;
        /// <summary>
        /// 链接10.
        /// </summary>
        private System.String _url10;
        /// <summary>
        /// 链接10备份.
        /// </summary>
        private System.String _url10Bak;
        /// <summary>
        /// 原因.
        /// </summary>
        private System.String _cause;
        /// <summary>
        /// 最后修改时间.
        /// </summary>
        private System.DateTime _lastUpdateTime;
        #endregion
        /// <summary>
        /// 唯一ID.
        ///</summary>
        public virtual System.Int64 UUID
        {
            get { return this._uuid; }
            // The field is assigned first and the event is raised second, so a handler that reads
            // UUID inside PropertyChanged already sees the new key. No equality check is made, so
            // assigning the same value again still raises the event.
            set { this._uuid = value; NotifyPropertyChanged("UUID"); }
        }
        /// <summary>
        /// A唯一标识.
        ///</summary>
        public virtual System.Int64 ID
        {
            get { return this._id; }
            // ID is a separate field from UUID. Setting one never touches the other, and only UUID
            // appears in Primarykey.
            set { this._id = value; NotifyPropertyChanged("ID"); }
        }
        /// <summary>
        /// 计划唯一标识.
        ///</summary>
        public virtual System.Int64 PlanUUID
        {
            get { return this._planUuid; }
            // PlanUUID and PlanID are independent fields. Nothing in this class keeps them in
            // step, so code that changes one has to set the other itself.
            set { this._planUuid = value; NotifyPropertyChanged("PlanUUID"); }
        }
        /// <summary>
        /// A编码.
        ///</summary>
        public virtual System.Int64 PlanID
        {
            get { return this._planId; }
            // The event carries the literal "PlanID", so renaming this property without changing
            // the string would notify listeners under the old name.
            set { this._planId = value; NotifyPropertyChanged("PlanID"); }
        }
        /// <summary>
        /// 组唯一标识.
        ///</summary>
        public virtual System.Int64 GroupUUID
        {
            get { return this._groupUuid; }
            // GroupUUID, like UUID and PlanUUID, has a nameof constant at the end of the class, so
            // renaming this property also changes the string that constant holds.
            set { this._groupUuid = value; NotifyPropertyChanged("GroupUUID"); }
        }
        /// <summary>
        /// A组编码.
        ///</summary>
        public virtual System.Int64 GroupID
        {
            get { return this._groupId; }
            // GroupID is set independently of GroupUUID; assigning here leaves the group key
            // untouched.
            set { this._groupId = value; NotifyPropertyChanged("GroupID"); }
        }
        /// <summary>
        /// 冲突状态.
        ///</summary>
        public virtual System.Int32 ConflictsStatus
        {
            get { return this._conflictsStatus; }
            // This is a plain Int32 with no range check. Any value, including a negative one, is
            // stored and announced.
            set { this._conflictsStatus = value; NotifyPropertyChanged("ConflictsStatus"); }
        }
        /// <summary>
        /// 重复状态.
        ///</summary>
        public virtual System.Int32 RepeatStatus
        {
            get { return this._repeatStatus; }
            // RepeatStatus is Int32 while Repeat is Int64. They are separate fields, and setting
            // one does not update the other.
            set { this._repeatStatus = value; NotifyPropertyChanged("RepeatStatus"); }
        }
        /// <summary>
        /// 上线状态.
        ///</summary>
        public virtual EOnlineStatus OnlineStatus
        {
            get { return this._onlineStatus; }
            // The enum is stored as given, even a number that matches no named member. It is
            // narrowed to Int16 only when SqlGetOnlineStatus reads it.
            set { this._onlineStatus = value; NotifyPropertyChanged("OnlineStatus"); }
        }
        /// <summary>
        /// 交互状态.
        ///</summary>
        public virtual System.String LocalStatus
        {
            get { return this._localStatus; }
            // This field has no Bak twin. A null assigned here stays null; the constructor's empty
            // string only covers instances that have never been set.
            set { this._localStatus = value; NotifyPropertyChanged("LocalStatus"); }
        }
        /// <summary>
        /// 标记.
        ///</summary>
        public virtual ETagType Tag
        {
            get { return this._tag; }
            // Tag and TagBak are separate fields. Setting Tag leaves TagBak unchanged, so a backup
            // has to be written explicitly through TagBak or Copy.
            set { this._tag = value; NotifyPropertyChanged("Tag"); }
        }
        /// <summary>
        /// 标记备份.
        ///</summary>
        public virtual ETagType TagBak
        {
            get { return this._tagBak; }
            // The event is raised under its own name "TagBak", so a listener that watches only
            // "Tag" is not told when just the backup changes.
            set { this._tagBak = value; NotifyPropertyChanged("TagBak"); }
        }
        /// <summary>
        /// 是否暂停.
        ///</summary>
        public virtual EPause Pause
        {
            get { return this._pause; }
            // No validation is done on the EPause value. It is read back for storage through
            // SqlGetPause as an Int16.
            set { this._pause = value; NotifyPropertyChanged("Pause"); }
        }
        /// <summary>
        /// 暂停备份.
        ///</summary>
        public virtual EPause PauseBak
        {
            get { return this._pauseBak; }
            // PauseBak has no link to Pause; each setter writes only its own field and raises only
            // its own name.
            set { this._pauseBak = value; NotifyPropertyChanged("PauseBak"); }
        }
        /// <summary>
        /// 重复.
        ///</summary>
        public virtual System.Int64 Repeat
        {
            get { return this._repeat; }
            // The property takes any Int64 as is. Conversion from a raw stored value happens only
            // in SqlSetRepeat, through Convert.ToInt64.
            set { this._repeat = value; NotifyPropertyChanged("Repeat"); }
        }
        /// <summary>
        /// 重复备份.
        ///</summary>
        public virtual System.Int64 RepeatBak
        {
            get { return this._repeatBak; }
            // RepeatBak is independent of Repeat, as the other Bak properties are of their live
            // values.
            set { this._repeatBak = value; NotifyPropertyChanged("RepeatBak"); }
        }
        /// <summary>
        /// 文案1.
        ///</summary>
        public virtual System.String Text1
        {
            get { return this._text1; }
            // Text and URL slots come in numbered groups from 1 to 10. Setting Text1 touches
            // neither Url1 nor Text1Bak.
            set { this._text1 = value; NotifyPropertyChanged("Text1"); }
        }
        /// <summary>
        /// 文案1备份.
        ///</summary>
        public virtual System.String Text1Bak
        {
            get { return this._text1Bak; }
            // A backup slot holds whatever was last assigned to it. Nothing here copies Text1 into
            // Text1Bak.
            set { this._text1Bak = value; NotifyPropertyChanged("Text1Bak"); }
        }
        /// <summary>
        /// 链接1.
        ///</summary>
        public virtual System.String Url1
        {
            get { return this._url1; }
            // The URL is stored as a plain string. No format check is made, so an empty or
            // malformed address is accepted.
            set { this._url1 = value; NotifyPropertyChanged("Url1"); }
        }
        /// <summary>
        /// 链接1备份.
        ///</summary>
        public virtual System.String Url1Bak
        {
            get { return this._url1Bak; }
            // Url1Bak raises its own name, so handlers keyed on "Url1" ignore changes to the
            // backup.
            set { this._url1Bak = value; NotifyPropertyChanged("Url1Bak"); }
        }
        /// <summary>
        /// 文案2.
        ///</summary>
        public virtual System.String Text2
        {
            get { return this._text2; }
            // Slot 2 behaves like slot 1: four independent fields, each with its own notification
            // name.
            set { this._text2 = value; NotifyPropertyChanged("Text2"); }
        }
        /// <summary>
        /// 文案2备份.
        ///</summary>
        public virtual System.String Text2Bak
        {
            get { return this._text2Bak; }
            set { this._text2Bak = value; NotifyPropertyChanged("Text2Bak"); }
        }
        /// <summary>
        /// 链接2.
        ///</summary>
        public virtual System.String Url2
        {
            get { return this._url2; }
            // Url2 is assigned without trimming or validation; the string reference is kept as
            // passed.
            set { this._url2 = value; NotifyPropertyChanged("Url2"); }
        }
        /// <summary>
        /// 链接2备份.
        ///</summary>
        public virtual System.String Url2Bak
        {
            get { return this._url2Bak; }
            set { this._url2Bak = value; NotifyPropertyChanged("Url2Bak"); }
        }
        /// <summary>
        /// 文案3.
        ///</summary>
        public virtual System.String Text3
        {
            get { return this._text3; }
            set { this._text3 = value; NotifyPropertyChanged("Text3"); }
        }
        /// <summary>
        /// 文案3备份.
        ///</summary>
        public virtual System.String Text3Bak
        {
            get { return this._text3Bak; }
            set { this._text3Bak = value; NotifyPropertyChanged("Text3Bak"); }
        }
        /// <summary>
        /// 链接3.
        ///</summary>
        public virtual System.String Url3
        {
            get { return this._url3; }
            // A null assigned to any URL slot survives until SqlSetUrl3 or the constructor path
            // replaces it; the property does not coerce null to empty.
            set { this._url3 = value; NotifyPropertyChanged("Url3"); }
        }
        /// <summary>
        /// 链接3备份.
        ///</summary>
        public virtual System.String Url3Bak
        {
            get { return this._url3Bak; }
            set { this._url3Bak = value; NotifyPropertyChanged("Url3Bak"); }
        }
        /// <summary>
        /// 文案4.
        ///</summary>
        public virtual System.String Text4
        {
            get { return this._text4; }
            set { this._text4 = value; NotifyPropertyChanged("Text4"); }
        }
        /// <summary>
        /// 文案4备份.
        ///</summary>
        public virtual System.String Text4Bak
        {
            get { return this._text4Bak; }
            set { this._text4Bak = value; NotifyPropertyChanged("Text4Bak"); }
        }
        /// <summary>
        /// 链接4.
        ///</summary>
        public virtual System.String Url4
        {
            get { return this._url4; }
            // Like every setter here, this one is virtual, so a subclass override runs both for
            // direct assignment and for the assignments inside Copy.
            set { this._url4 = value; NotifyPropertyChanged("Url4"); }
        }
        /// <summary>
        /// 链接4备份.
        ///</summary>
        public virtual System.String Url4Bak
        {
            get { return this._url4Bak; }
            set { this._url4Bak = value; NotifyPropertyChanged("Url4Bak"); }
        }
        /// <summary>
        /// 文案5.
        ///</summary>
        public virtual System.String Text5
        {
            get { return this._text5; }
            set { this._text5 = value; NotifyPropertyChanged("Text5"); }
        }
        /// <summary>
        /// 文案5备份.
        ///</summary>
        public virtual System.String Text5Bak
        {
            get { return this._text5Bak; }
            set { this._text5Bak = value; NotifyPropertyChanged("Text5Bak"); }
        }
        /// <summary>
        /// 链接5.
        ///</summary>
        public virtual System.String Url5
        {
            get { return this._url5; }
            // The notification string must match the property name exactly for name-based
            // listeners to react.
            set { this._url5 = value; NotifyPropertyChanged("Url5"); }
        }
        /// <summary>
        /// 链接5备份.
        ///</summary>
        public virtual System.String Url5Bak
        {
            get { return this._url5Bak; }
            set { this._url5Bak = value; NotifyPropertyChanged("Url5Bak"); }
        }
        /// <summary>
        /// 文案6.
        ///</summary>
        public virtual System.String Text6
        {
            get { return this._text6; }
            set { this._text6 = value; NotifyPropertyChanged("Text6"); }
        }
        /// <summary>
        /// 文案6备份.
        ///</summary>
        public virtual System.String Text6Bak
        {
            get { return this._text6Bak; }
            set { this._text6Bak = value; NotifyPropertyChanged("Text6Bak"); }
        }
        /// <summary>
        /// 链接6.
        ///</summary>
        public virtual System.String Url6
        {
            get { return this._url6; }
            // Slot 6 follows the same pattern as the rest; only the numeric suffix differs in the
            // field, property and event name.
            set { this._url6 = value; NotifyPropertyChanged("Url6"); }
        }
        /// <summary>
        /// 链接6备份.
        ///</summary>
        public virtual System.String Url6Bak
        {
            get { return this._url6Bak; }
            set { this._url6Bak = value; NotifyPropertyChanged("Url6Bak"); }
        }
        /// <summary>
        /// 文案7.
        ///</summary>
        public virtual System.String Text7
        {
            get { return this._text7; }
            set { this._text7 = value; NotifyPropertyChanged("Text7"); }
        }
        /// <summary>
        /// 文案7备份.
        ///</summary>
        public virtual System.String Text7Bak
        {
            get { return this._text7Bak; }
            set { this._text7Bak = value; NotifyPropertyChanged("Text7Bak"); }
        }
        /// <summary>
        /// 链接7.
        ///</summary>
        public virtual System.String Url7
        {
            get { return this._url7; }
            // Assigning through this property raises an event, whereas SqlSetUrl7 writes the same
            // field silently.
            set { this._url7 = value; NotifyPropertyChanged("Url7"); }
        }
        /// <summary>
        /// 链接7备份.
        ///</summary>
        public virtual System.String Url7Bak
        {
            get { return this._url7Bak; }
            set { this._url7Bak = value; NotifyPropertyChanged("Url7Bak"); }
        }
        /// <summary>
        /// 文案8.
        ///</summary>
        public virtual System.String Text8
        {
            get { return this._text8; }
            set { this._text8 = value; NotifyPropertyChanged("Text8"); }
        }
        /// <summary>
        /// 文案8备份.
        ///</summary>
        public virtual System.String Text8Bak
        {
            get { return this._text8Bak; }
            set { this._text8Bak = value; NotifyPropertyChanged("Text8Bak"); }
        }
        /// <summary>
        /// 链接8.
        ///</summary>
        public virtual System.String Url8
        {
            get { return this._url8; }
            // The property getter reads the same field that SqlGetUrl8 returns, so both always
            // agree.
            set { this._url8 = value; NotifyPropertyChanged("Url8"); }
        }
        /// <summary>
        /// 链接8备份.
        ///</summary>
        public virtual System.String Url8Bak
        {
            get { return this._url8Bak; }
            set { this._url8Bak = value; NotifyPropertyChanged("Url8Bak"); }
        }
        /// <summary>
        /// 文案9.
        ///</summary>
        public virtual System.String Text9
        {
            get { return this._text9; }
            set { this._text9 = value; NotifyPropertyChanged("Text9"); }
        }
        /// <summary>
        /// 文案9备份.
        ///</summary>
        public virtual System.String Text9Bak
        {
            get { return this._text9Bak; }
            set { this._text9Bak = value; NotifyPropertyChanged("Text9Bak"); }
        }
        /// <summary>
        /// 链接9.
        ///</summary>
        public virtual System.String Url9
        {
            get { return this._url9; }
            // Slot 9 has four properties, matching four fields, four SqlSet methods and four
            // SqlGet methods.
            set { this._url9 = value; NotifyPropertyChanged("Url9"); }
        }
        /// <summary>
        /// 链接9备份.
        ///</summary>
        public virtual System.String Url9Bak
        {
            get { return this._url9Bak; }
            set { this._url9Bak = value; NotifyPropertyChanged("Url9Bak"); }
        }
        /// <summary>
        /// 文案10.
        ///</summary>
        public virtual System.String Text10
        {
            get { return this._text10; }
            // Slot 10 is the last one in the fields, Copy, the constructor and the Sql methods.
            // Adding an eleventh slot means adding it in each of those places.
            set { this._text10 = value; NotifyPropertyChanged("Text10"); }
        }
        /// <summary>
        /// 文案10备份.
        ///</summary>
        public virtual System.String Text10Bak
        {
            get { return this._text10Bak; }
            set { this._text10Bak = value; NotifyPropertyChanged("Text10Bak"); }
        }
        /// <summary>
        /// 链接10.
        ///</summary>
        public virtual System.String Url10
        {
            get { return this._url10; }
            set { this._url10 = value; NotifyPropertyChanged("Url10"); }
        }
        /// <summary>
        /// 链接10备份.
        ///</summary>
        public virtual System.String Url10Bak
        {
            get { return this._url10Bak; }
            // This is the final backup slot; Copy copies it just before Cause and LastUpdateTime.
            set { this._url10Bak = value; NotifyPropertyChanged("Url10Bak"); }
        }
        /// <summary>
        /// 原因.
        ///</summary>
        public virtual System.String Cause
        {
            get { return this._cause; }
            // Cause is free text with no Bak twin. Copy carries it across like the other strings.
            set { this._cause = value; NotifyPropertyChanged("Cause"); }
        }
        /// <summary>
        /// 最后修改时间.
        ///</summary>
        public virtual System.DateTime LastUpdateTime
        {
            get { return this._lastUpdateTime; }
            // Nothing in this class refreshes this value when other properties change. It holds
            // the construction time, the loaded value, or whatever was last assigned.
            set { this._lastUpdateTime = value; NotifyPropertyChanged("LastUpdateTime"); }
        }

        #region INotifyPropertyChangedMember

        /// <summary>
        /// 指出对象的属性值已经更改时所发生的事件.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 指出对象的属性值已经更改时所发生的事件.
        /// </summary>
        /// <param name="info">修改属性名称.</param>
        public void NotifyPropertyChanged(string info)
        {
            // PropertyChanged stays null until a handler is attached. With no listener, the
            // setters and Copy do nothing beyond their assignments.
            if (PropertyChanged != null)
            {
                // Each attached handler runs synchronously, in the order it was added, before the
                // calling setter returns. An exception thrown by a handler propagates out of the
                // setter after the field has already changed.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        /// <summary>
        /// 复制表单.
        ///</summary>
        public virtual void Copy(JW_MobileShortSublinks aSource)
        {
            // A null source leaves this object untouched and raises nothing. Otherwise all 58
            // values go through the virtual setters, so 58 events fire, one after each assignment,
            // and a listener may observe a half-copied object. UUID is copied too, so afterwards
            // both objects carry the same primary key. String values are shared references, which
            // strings' immutability makes harmless. Copying an object onto itself leaves every
            // value as it was but still raises all 58 events.
            if (aSource != null)
            {
                //复制主键
                this.UUID = aSource.UUID;
                //复制A唯一标识
                this.ID = aSource.ID;
                //复制计划唯一标识
                this.PlanUUID = aSource.PlanUUID;
                //复制A编码
                this.PlanID = aSource.PlanID;
                //复制组唯一标识
                this.GroupUUID = aSource.GroupUUID;
                //复制A组编码
                this.GroupID = aSource.GroupID;
                //复制冲突状态
                this.ConflictsStatus = aSource.ConflictsStatus;
                //复制重复状态
                this.RepeatStatus = aSource.RepeatStatus;
                //复制上线状态
                this.OnlineStatus = aSource.OnlineStatus;
                //复制交互状态
                this.LocalStatus = aSource.LocalStatus;
                //复制标记
                this.Tag = aSource.Tag;
                //复制标记备份
                this.TagBak = aSource.TagBak;
                //复制是否暂停
                this.Pause = aSource.Pause;
                //复制暂停备份
                this.PauseBak = aSource.PauseBak;
                //复制重复
                this.Repeat = aSource.Repeat;
                //复制重复备份
                this.RepeatBak = aSource.RepeatBak;
                //复制文案1
                this.Text1 = aSource.Text1;
                //复制文案1备份
                this.Text1Bak = aSource.Text1Bak;
                //复制链接1
                this.Url1 = aSource.Url1;
                //复制链接1备份
                this.Url1Bak = aSource.Url1Bak;
                //复制文案2
                this.Text2 = aSource.Text2;
                //复制文案2备份
                this.Text2Bak = aSource.Text2Bak;
                //复制链接2
                this.Url2 = aSource.Url2;
                //复制链接2备份
                this.Url2Bak = aSource.Url2Bak;
                //复制文案3
                this.Text3 = aSource.Text3;
                //复制文案3备份
                this.Text3Bak = aSource.Text3Bak;
                //复制链接3
                this.Url3 = aSource.Url3;
                //复制链接3备份
                this.Url3Bak = aSource.Url3Bak;
                //复制文案4
                this.Text4 = aSource.Text4;
                //复制文案4备份
                this.Text4Bak = aSource.Text4Bak;
                //复制链接4
                this.Url4 = aSource.Url4;
                //复制链接4备份
                this.Url4Bak = aSource.Url4Bak;
                //复制文案5
                this.Text5 = aSource.Text5;
                //复制文案5备份
                this.Text5Bak = aSource.Text5Bak;
                //复制链接5
                this.Url5 = aSource.Url5;
                //复制链接5备份
                this.Url5Bak = aSource.Url5Bak;
                //复制文案6
                this.Text6 = aSource.Text6;
                //复制文案6备份
                this.Text6Bak = aSource.Text6Bak;
                //复制链接6
                this.Url6 = aSource.Url6;
                //复制链接6备份
                this.Url6Bak = aSource.Url6Bak;
                //复制文案7
                this.Text7 = aSource.Text7;
                //复制文案7备份
                this.Text7Bak = aSource.Text7Bak;
                //复制链接7
                this.Url7 = aSource.Url7;
                //复制链接7备份
                this.Url7Bak = aSource.Url7Bak;
                //复制文案8
                this.Text8 = aSource.Text8;
                //复制文案8备份
                this.Text8Bak = aSource.Text8Bak;
                //复制链接8
                this.Url8 = aSource.Url8;
                //复制链接8备份
                this.Url8Bak = aSource.Url8Bak;
                //复制文案9
                this.Text9 = aSource.Text9;
                //复制文案9备份
                this.Text9Bak = aSource.Text9Bak;
                //复制链接9
                this.Url9 = aSource.Url9;
                //复制链接9备份
                this.Url9Bak = aSource.Url9Bak;
                //复制文案10
                this.Text10 = aSource.Text10;
                //复制文案10备份
                this.Text10Bak = aSource.Text10Bak;
                //复制链接10
                this.Url10 = aSource.Url10;
                //复制链接10备份
                this.Url10Bak = aSource.Url10Bak;
                //复制原因
                this.Cause = aSource.Cause;
                //复制最后修改时间
                this.LastUpdateTime = aSource.LastUpdateTime;
            }
        }

        #region SqlAccess
        /// <summary>
        /// 设置唯一ID.
        ///</summary>
        public virtual void SqlSetUUID(object value)
        {
            // The field is written directly, so no PropertyChanged fires; that suits filling an
            // object from storage. Convert.ToInt64 accepts any IConvertible: a boxed int 5 becomes
            // 5L, the string "42" parses to 42, null gives 0, and DBNull throws
            // InvalidCastException.
            this._uuid = Convert.ToInt64(value);
        }
        /// <summary>
        /// 设置A唯一标识.
        ///</summary>
        public virtual void SqlSetID(object value)
        {
            // A double is rounded to the nearest whole number with ties going to even, so 2.5
            // becomes 2 and 3.5 becomes 4. A value beyond the Int64 range throws
            // OverflowException.
            this._id = Convert.ToInt64(value);
        }
        /// <summary>
        /// 设置计划唯一标识.
        ///</summary>
        public virtual void SqlSetPlanUUID(object value)
        {
            // This bypasses the PlanUUID property, so listeners are not told the plan key changed.
            this._planUuid = Convert.ToInt64(value);
        }
        /// <summary>
        /// 设置A编码.
        ///</summary>
        public virtual void SqlSetPlanID(object value)
        {
            // A string such as "abc" fails to parse and throws FormatException, leaving the field
            // at its previous value.
            this._planId = Convert.ToInt64(value);
        }
        /// <summary>
        /// 设置组唯一标识.
        ///</summary>
        public virtual void SqlSetGroupUUID(object value)
        {
            // GroupUUID accepts the same inputs as the other Int64 setters: any numeric type in
            // range, a numeric string, or null for 0.
            this._groupUuid = Convert.ToInt64(value);
        }
        /// <summary>
        /// 设置A组编码.
        ///</summary>
        public virtual void SqlSetGroupID(object value)
        {
            // The setter writes only _groupId and does not consult GroupUUID.
            this._groupId = Convert.ToInt64(value);
        }
        /// <summary>
        /// 设置冲突状态.
        ///</summary>
        public virtual void SqlSetConflictsStatus(object value)
        {
            // Convert.ToInt32 narrows with a range check. A boxed long 7 comes through as 7, but a
            // boxed long 3000000000 throws OverflowException rather than wrapping.
            this._conflictsStatus = Convert.ToInt32(value);
        }
        /// <summary>
        /// 设置重复状态.
        ///</summary>
        public virtual void SqlSetRepeatStatus(object value)
        {
            // The conversion is the same as for ConflictsStatus, into an Int32 field with no
            // event.
            this._repeatStatus = Convert.ToInt32(value);
        }
        /// <summary>
        /// 设置上线状态.
        ///</summary>
        public virtual void SqlSetOnlineStatus(object value)
        {
            // Unboxing requires the boxed value to be exactly Int16. A boxed short 1 yields the
            // enum value 1, but a boxed int 1, a byte, a string or DBNull throws
            // InvalidCastException, and null throws NullReferenceException.
            this._onlineStatus = (EOnlineStatus)((Int16)value);
        }
        /// <summary>
        /// 设置交互状态.
        ///</summary>
        public virtual void SqlSetLocalStatus(object value)
        {
            // Convert.ToString turns null and DBNull into an empty string and anything else into
            // its ToString text, so a missing cell loads as "" rather than null.
            this._localStatus = Convert.ToString(value);
        }
        /// <summary>
        /// 设置标记.
        ///</summary>
        public virtual void SqlSetTag(object value)
        {
            // Tag has the same boxed-Int16 requirement as SqlSetOnlineStatus. A number that
            // matches no named ETagType member is stored without error.
            this._tag = (ETagType)((Int16)value);
        }
        /// <summary>
        /// 设置标记备份.
        ///</summary>
        public virtual void SqlSetTagBak(object value)
        {
            // TagBak is loaded independently of Tag; filling one column does not copy into the
            // other.
            this._tagBak = (ETagType)((Int16)value);
        }
        /// <summary>
        /// 设置是否暂停.
        ///</summary>
        public virtual void SqlSetPause(object value)
        {
            // Only a boxed Int16 is accepted here, unlike SqlSetRepeat, which takes any
            // convertible number.
            this._pause = (EPause)((Int16)value);
        }
        /// <summary>
        /// 设置暂停备份.
        ///</summary>
        public virtual void SqlSetPauseBak(object value)
        {
            // PauseBak has the same cast as SqlSetPause, and it does not affect the live Pause
            // field.
            this._pauseBak = (EPause)((Int16)value);
        }
        /// <summary>
        /// 设置重复.
        ///</summary>
        public virtual void SqlSetRepeat(object value)
        {
            // Convert.ToInt64 means a stored Int16 or Int32 is accepted here, in contrast to the
            // enum setters, which only unbox Int16.
            this._repeat = Convert.ToInt64(value);
        }
        /// <summary>
        /// 设置重复备份.
        ///</summary>
        public virtual void SqlSetRepeatBak(object value)
        {
            // The backup repeat count is converted and stored exactly like Repeat.
            this._repeatBak = Convert.ToInt64(value);
        }
        /// <summary>
        /// 设置文案1.
        ///</summary>
        public virtual void SqlSetText1(object value)
        {
            // A numeric cell is stored as its text, formatted with the current culture; for
            // example, a boxed 12 becomes "12".
            this._text1 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案1备份.
        ///</summary>
        public virtual void SqlSetText1Bak(object value)
        {
            // Text1Bak is filled on its own; loading it leaves Text1 as it was.
            this._text1Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接1.
        ///</summary>
        public virtual void SqlSetUrl1(object value)
        {
            // The URL is stored as converted text with no parsing or validation.
            this._url1 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接1备份.
        ///</summary>
        public virtual void SqlSetUrl1Bak(object value)
        {
            // Bak setters fill only the backup field, so the live Url1 keeps its value.
            this._url1Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案2.
        ///</summary>
        public virtual void SqlSetText2(object value)
        {
            // Text2 is loaded like the other text slots, with null or DBNull becoming an empty
            // string.
            this._text2 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案2备份.
        ///</summary>
        public virtual void SqlSetText2Bak(object value)
        {
            this._text2Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接2.
        ///</summary>
        public virtual void SqlSetUrl2(object value)
        {
            this._url2 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接2备份.
        ///</summary>
        public virtual void SqlSetUrl2Bak(object value)
        {
            this._url2Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案3.
        ///</summary>
        public virtual void SqlSetText3(object value)
        {
            this._text3 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案3备份.
        ///</summary>
        public virtual void SqlSetText3Bak(object value)
        {
            this._text3Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接3.
        ///</summary>
        public virtual void SqlSetUrl3(object value)
        {
            // Url3 is written directly to the field, so a PropertyChanged handler on Url3 does not
            // fire during loading.
            this._url3 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接3备份.
        ///</summary>
        public virtual void SqlSetUrl3Bak(object value)
        {
            this._url3Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案4.
        ///</summary>
        public virtual void SqlSetText4(object value)
        {
            this._text4 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案4备份.
        ///</summary>
        public virtual void SqlSetText4Bak(object value)
        {
            this._text4Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接4.
        ///</summary>
        public virtual void SqlSetUrl4(object value)
        {
            this._url4 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接4备份.
        ///</summary>
        public virtual void SqlSetUrl4Bak(object value)
        {
            this._url4Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案5.
        ///</summary>
        public virtual void SqlSetText5(object value)
        {
            this._text5 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案5备份.
        ///</summary>
        public virtual void SqlSetText5Bak(object value)
        {
            this._text5Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接5.
        ///</summary>
        public virtual void SqlSetUrl5(object value)
        {
            // Url5 uses the same string conversion as every other text and URL slot.
            this._url5 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接5备份.
        ///</summary>
        public virtual void SqlSetUrl5Bak(object value)
        {
            this._url5Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案6.
        ///</summary>
        public virtual void SqlSetText6(object value)
        {
            this._text6 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案6备份.
        ///</summary>
        public virtual void SqlSetText6Bak(object value)
        {
            this._text6Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接6.
        ///</summary>
        public virtual void SqlSetUrl6(object value)
        {
            this._url6 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接6备份.
        ///</summary>
        public virtual void SqlSetUrl6Bak(object value)
        {
            this._url6Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案7.
        ///</summary>
        public virtual void SqlSetText7(object value)
        {
            this._text7 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案7备份.
        ///</summary>
        public virtual void SqlSetText7Bak(object value)
        {
            this._text7Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接7.
        ///</summary>
        public virtual void SqlSetUrl7(object value)
        {
            // A boxed value of any type is accepted and stored as its ToString text.
            this._url7 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接7备份.
        ///</summary>
        public virtual void SqlSetUrl7Bak(object value)
        {
            this._url7Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案8.
        ///</summary>
        public virtual void SqlSetText8(object value)
        {
            this._text8 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案8备份.
        ///</summary>
        public virtual void SqlSetText8Bak(object value)
        {
            this._text8Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接8.
        ///</summary>
        public virtual void SqlSetUrl8(object value)
        {
            this._url8 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接8备份.
        ///</summary>
        public virtual void SqlSetUrl8Bak(object value)
        {
            this._url8Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案9.
        ///</summary>
        public virtual void SqlSetText9(object value)
        {
            this._text9 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案9备份.
        ///</summary>
        public virtual void SqlSetText9Bak(object value)
        {
            this._text9Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接9.
        ///</summary>
        public virtual void SqlSetUrl9(object value)
        {
            // Url9 is loaded without an event, like all SqlSet methods.
            this._url9 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接9备份.
        ///</summary>
        public virtual void SqlSetUrl9Bak(object value)
        {
            this._url9Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案10.
        ///</summary>
        public virtual void SqlSetText10(object value)
        {
            this._text10 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置文案10备份.
        ///</summary>
        public virtual void SqlSetText10Bak(object value)
        {
            this._text10Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接10.
        ///</summary>
        public virtual void SqlSetUrl10(object value)
        {
            // Url10 is the last URL setter; its field is declared, copied and read back in the
            // same position as the other slots.
            this._url10 = Convert.ToString(value);
        }
        /// <summary>
        /// 设置链接10备份.
        ///</summary>
        public virtual void SqlSetUrl10Bak(object value)
        {
            // This is the final backup slot setter and writes only _url10Bak.
            this._url10Bak = Convert.ToString(value);
        }
        /// <summary>
        /// 设置原因.
        ///</summary>
        public virtual void SqlSetCause(object value)
        {
            // Cause is loaded as text; null or DBNull leaves it empty.
            this._cause = Convert.ToString(value);
        }
        /// <summary>
        /// 设置最后修改时间.
        ///</summary>
        public virtual void SqlSetLastUpdateTime(object value)
        {
            // Convert.ToDateTime keeps a boxed DateTime as is, parses a string with the current
            // culture, returns DateTime.MinValue for null, and throws InvalidCastException for
            // DBNull or a number.
            this._lastUpdateTime = Convert.ToDateTime(value);
        }

        /// <summary>
        /// 获取唯一ID.
        ///</summary>
        public virtual System.Int64 SqlGetUUID()
        {
            // This reads the field rather than the virtual property, so a subclass override of
            // UUID is bypassed when values are written to storage.
            return this._uuid;
        }
        /// <summary>
        /// 获取A唯一标识.
        ///</summary>
        public virtual System.Int64 SqlGetID()
        {
            // ID is returned unchanged as Int64.
            return this._id;
        }
        /// <summary>
        /// 获取计划唯一标识.
        ///</summary>
        public virtual System.Int64 SqlGetPlanUUID()
        {
            return this._planUuid;
        }
        /// <summary>
        /// 获取A编码.
        ///</summary>
        public virtual System.Int64 SqlGetPlanID()
        {
            return this._planId;
        }
        /// <summary>
        /// 获取组唯一标识.
        ///</summary>
        public virtual System.Int64 SqlGetGroupUUID()
        {
            return this._groupUuid;
        }
        /// <summary>
        /// 获取A组编码.
        ///</summary>
        public virtual System.Int64 SqlGetGroupID()
        {
            return this._groupId;
        }
        /// <summary>
        /// 获取冲突状态.
        ///</summary>
        public virtual System.Int32 SqlGetConflictsStatus()
        {
            // ConflictsStatus is returned as Int32, the same width SqlSetConflictsStatus converts
            // to.
            return this._conflictsStatus;
        }
        /// <summary>
        /// 获取重复状态.
        ///</summary>
        public virtual System.Int32 SqlGetRepeatStatus()
        {
            return this._repeatStatus;
        }
        /// <summary>
        /// 获取上线状态.
        ///</summary>
        public virtual System.Int16 SqlGetOnlineStatus()
        {
            // The enum is cast to Int16, the type SqlSetOnlineStatus unboxes. A value written out
            // and read back as a boxed short therefore returns unchanged.
            return (System.Int16)this._onlineStatus;
        }
        /// <summary>
        /// 获取交互状态.
        ///</summary>
        public virtual System.String SqlGetLocalStatus()
        {
            // The field is returned as is, which can be null if null was assigned through
            // LocalStatus; the SqlSet path would have stored an empty string instead.
            return this._localStatus;
        }
        /// <summary>
        /// 获取标记.
        ///</summary>
        public virtual System.Int16 SqlGetTag()
        {
            // Tag is returned as Int16 to match the cast in SqlSetTag.
            return (System.Int16)this._tag;
        }
        /// <summary>
        /// 获取标记备份.
        ///</summary>
        public virtual System.Int16 SqlGetTagBak()
        {
            // TagBak is converted the same way as Tag, independent of it.
            return (System.Int16)this._tagBak;
        }
        /// <summary>
        /// 获取是否暂停.
        ///</summary>
        public virtual System.Int16 SqlGetPause()
        {
            // Pause is returned as Int16, pairing with the unboxing cast in SqlSetPause.
            return (System.Int16)this._pause;
        }
        /// <summary>
        /// 获取暂停备份.
        ///</summary>
        public virtual System.Int16 SqlGetPauseBak()
        {
            // PauseBak is returned as Int16 with the same cast.
            return (System.Int16)this._pauseBak;
        }
        /// <summary>
        /// 获取重复.
        ///</summary>
        public virtual System.Int64 SqlGetRepeat()
        {
            // Repeat is an Int64 returned without conversion.
            return this._repeat;
        }
        /// <summary>
        /// 获取重复备份.
        ///</summary>
        public virtual System.Int64 SqlGetRepeatBak()
        {
            return this._repeatBak;
        }
        /// <summary>
        /// 获取文案1.
        ///</summary>
        public virtual System.String SqlGetText1()
        {
            // Text fields are returned as stored, with no trimming; an unused slot reads as an
            // empty string on a new object.
            return this._text1;
        }
        /// <summary>
        /// 获取文案1备份.
        ///</summary>
        public virtual System.String SqlGetText1Bak()
        {
            return this._text1Bak;
        }
        /// <summary>
        /// 获取链接1.
        ///</summary>
        public virtual System.String SqlGetUrl1()
        {
            // The URL is returned unchanged, null included if null was assigned through the
            // property.
            return this._url1;
        }
        /// <summary>
        /// 获取链接1备份.
        ///</summary>
        public virtual System.String SqlGetUrl1Bak()
        {
            return this._url1Bak;
        }
        /// <summary>
        /// 获取文案2.
        ///</summary>
        public virtual System.String SqlGetText2()
        {
            return this._text2;
        }
        /// <summary>
        /// 获取文案2备份.
        ///</summary>
        public virtual System.String SqlGetText2Bak()
        {
            return this._text2Bak;
        }
        /// <summary>
        /// 获取链接2.
        ///</summary>
        public virtual System.String SqlGetUrl2()
        {
            return this._url2;
        }
        /// <summary>
        /// 获取链接2备份.
        ///</summary>
        public virtual System.String SqlGetUrl2Bak()
        {
            return this._url2Bak;
        }
        /// <summary>
        /// 获取文案3.
        ///</summary>
        public virtual System.String SqlGetText3()
        {
            return this._text3;
        }
        /// <summary>
        /// 获取文案3备份.
        ///</summary>
        public virtual System.String SqlGetText3Bak()
        {
            return this._text3Bak;
        }
        /// <summary>
        /// 获取链接3.
        ///</summary>
        public virtual System.String SqlGetUrl3()
        {
            return this._url3;
        }
        /// <summary>
        /// 获取链接3备份.
        ///</summary>
        public virtual System.String SqlGetUrl3Bak()
        {
            return this._url3Bak;
        }
        /// <summary>
        /// 获取文案4.
        ///</summary>
        public virtual System.String SqlGetText4()
        {
            return this._text4;
        }
        /// <summary>
        /// 获取文案4备份.
        ///</summary>
        public virtual System.String SqlGetText4Bak()
        {
            return this._text4Bak;
        }
        /// <summary>
        /// 获取链接4.
        ///</summary>
        public virtual System.String SqlGetUrl4()
        {
            return this._url4;
        }
        /// <summary>
        /// 获取链接4备份.
        ///</summary>
        public virtual System.String SqlGetUrl4Bak()
        {
            return this._url4Bak;
        }
        /// <summary>
        /// 获取文案5.
        ///</summary>
        public virtual System.String SqlGetText5()
        {
            return this._text5;
        }
        /// <summary>
        /// 获取文案5备份.
        ///</summary>
        public virtual System.String SqlGetText5Bak()
        {
            return this._text5Bak;
        }
        /// <summary>
        /// 获取链接5.
        ///</summary>
        public virtual System.String SqlGetUrl5()
        {
            return this._url5;
        }
        /// <summary>
        /// 获取链接5备份.
        ///</summary>
        public virtual System.String SqlGetUrl5Bak()
        {
            return this._url5Bak;
        }
        /// <summary>
        /// 获取文案6.
        ///</summary>
        public virtual System.String SqlGetText6()
        {
            return this._text6;
        }
        /// <summary>
        /// 获取文案6备份.
        ///</summary>
        public virtual System.String SqlGetText6Bak()
        {
            return this._text6Bak;
        }
        /// <summary>
        /// 获取链接6.
        ///</summary>
        public virtual System.String SqlGetUrl6()
        {
            return this._url6;
        }
        /// <summary>
        /// 获取链接6备份.
        ///</summary>
        public virtual System.String SqlGetUrl6Bak()
        {
            return this._url6Bak;
        }
        /// <summary>
        /// 获取文案7.
        ///</summary>
        public virtual System.String SqlGetText7()
        {
            return this._text7;
        }
        /// <summary>
        /// 获取文案7备份.
        ///</summary>
        public virtual System.String SqlGetText7Bak()
        {
            return this._text7Bak;
        }
        /// <summary>
        /// 获取链接7.
        ///</summary>
        public virtual System.String SqlGetUrl7()
        {
            return this._url7;
        }
        /// <summary>
        /// 获取链接7备份.
        ///</summary>
        public virtual System.String SqlGetUrl7Bak()
        {
            return this._url7Bak;
        }
        /// <summary>
        /// 获取文案8.
        ///</summary>
        public virtual System.String SqlGetText8()
        {
            return this._text8;
        }
        /// <summary>
        /// 获取文案8备份.
        ///</summary>
        public virtual System.String SqlGetText8Bak()
        {
            return this._text8Bak;
        }
        /// <summary>
        /// 获取链接8.
        ///</summary>
        public virtual System.String SqlGetUrl8()
        {
            return this._url8;
        }
        /// <summary>
        /// 获取链接8备份.
        ///</summary>
        public virtual System.String SqlGetUrl8Bak()
        {
            return this._url8Bak;
        }
        /// <summary>
        /// 获取文案9.
        ///</summary>
        public virtual System.String SqlGetText9()
        {
            return this._text9;
        }
        /// <summary>
        /// 获取文案9备份.
        ///</summary>
        public virtual System.String SqlGetText9Bak()
        {
            return this._text9Bak;
        }
        /// <summary>
        /// 获取链接9.
        ///</summary>
        public virtual System.String SqlGetUrl9()
        {
            return this._url9;
        }
        /// <summary>
        /// 获取链接9备份.
        ///</summary>
        public virtual System.String SqlGetUrl9Bak()
        {
            return this._url9Bak;
        }
        /// <summary>
        /// 获取文案10.
        ///</summary>
        public virtual System.String SqlGetText10()
        {
            return this._text10;
        }
        /// <summary>
        /// 获取文案10备份.
        ///</summary>
        public virtual System.String SqlGetText10Bak()
        {
            return this._text10Bak;
        }
        /// <summary>
        /// 获取链接10.
        ///</summary>
        public virtual System.String SqlGetUrl10()
        {
            // Url10 is the last of the slot getters.
            return this._url10;
        }
        /// <summary>
        /// 获取链接10备份.
        ///</summary>
        public virtual System.String SqlGetUrl10Bak()
        {
            return this._url10Bak;
        }
        /// <summary>
        /// 获取原因.
        ///</summary>
        public virtual System.String SqlGetCause()
        {
            // Cause is returned as is.
            return this._cause;
        }
        /// <summary>
        /// 获取最后修改时间.
        ///</summary>
        public virtual System.DateTime SqlGetLastUpdateTime()
        {
            // The value keeps whatever Kind it carries. The constructor default comes from
            // DateTime.Now, so it is local time.
            return this._lastUpdateTime;
        }

        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public JW_MobileShortSublinks()
        {
            // Only OnlineStatus among the enums gets an explicit start value. Tag, TagBak, Pause
            // and PauseBak keep the enum's zero value, and the numeric ids and statuses stay 0.
            this._onlineStatus = EOnlineStatus.None;
            // Fields are set directly rather than through properties, so construction raises no
            // PropertyChanged; no handler could be attached yet anyway.
            this._localStatus = string.Empty;
            // Text and URL slots start empty rather than null, the same value the SqlSet methods
            // produce from a null or DBNull cell.
            this._text1 = string.Empty;
            this._text1Bak = string.Empty;
            this._url1 = string.Empty;
            this._url1Bak = string.Empty;
            this._text2 = string.Empty;
            this._text2Bak = string.Empty;
            this._url2 = string.Empty;
            this._url2Bak = string.Empty;
            this._text3 = string.Empty;
            this._text3Bak = string.Empty;
            this._url3 = string.Empty;
            this._url3Bak = string.Empty;
            this._text4 = string.Empty;
            this._text4Bak = string.Empty;
            this._url4 = string.Empty;
            this._url4Bak = string.Empty;
            this._text5 = string.Empty;
            this._text5Bak = string.Empty;
            this._url5 = string.Empty;
            this._url5Bak = string.Empty;
            // Slots 6 to 10 are initialised in the same text, backup, URL, backup order as slots 1
            // to 5.
            this._text6 = string.Empty;
            this._text6Bak = string.Empty;
            this._url6 = string.Empty;
            this._url6Bak = string.Empty;
            this._text7 = string.Empty;
            this._text7Bak = string.Empty;
            this._url7 = string.Empty;
            this._url7Bak = string.Empty;
            this._text8 = string.Empty;
            this._text8Bak = string.Empty;
            this._url8 = string.Empty;
            this._url8Bak = string.Empty;
            this._text9 = string.Empty;
            this._text9Bak = string.Empty;
            this._url9 = string.Empty;
            this._url9Bak = string.Empty;
            this._text10 = string.Empty;
            this._text10Bak = string.Empty;
            this._url10 = string.Empty;
            this._url10Bak = string.Empty;
            // Cause starts empty, as the other strings do.
            this._cause = string.Empty;
            // DateTime.Now gives local time with Kind Local, so each instance gets its own
            // creation stamp; loading or Copy replaces it.
            this._lastUpdateTime = DateTime.Now;
        }

        #region TableName
        /// <summary>
        /// 字段表名.
        /// </summary>
        public static readonly string TableName = "jw_mobileshortsublinks";
        #endregion

        #region Primarykey
        /// <summary>
        /// 主键字段表.
        /// </summary>
        public static readonly List<string> Primarykey = new List<string>{"UUID"};
        #endregion
    
        // Column names as the mobile short sublinks' pieces read them (BMobileShortSublinks.QueriesAndChecks, ...).
        public const string UUIDName = nameof(UUID);
        /// <summary>
        /// nameof is evaluated at compile time, so this holds the string "Repeat", and renaming the
        /// property changes the string that callers use.
        /// </summary>
        public const string RepeatName = nameof(Repeat);
        /// <summary>
        /// This holds "PlanUUID", the same text the PlanUUID setter passes to
        /// NotifyPropertyChanged.
        /// </summary>
        public const string PlanUUIDName = nameof(PlanUUID);
        /// <summary>
        /// This holds "GroupUUID". Like the other name constants, it follows the property name, not
        /// the TableName or Primarykey values.
        /// </summary>
        public const string GroupUUIDName = nameof(GroupUUID);
    }
}
