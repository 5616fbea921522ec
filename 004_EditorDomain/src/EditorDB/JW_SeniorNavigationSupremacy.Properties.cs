/*
 * Holds one record's editable state in private fields. Each field is exposed through a virtual
 * property whose setter stores the value and then raises PropertyChanged with that property's own
 * name. Most content fields come in pairs, a current value and a matching Bak value; here the two
 * are kept side by side but never compared or synced. Strings start as String.Empty, OnlineStatus
 * starts as EOnlineStatus.None, and LastUpdateTime starts at the local time of construction. The
 * SqlSet methods write these same fields directly, so a database load changes them without any
 * notification, while every property setter notifies.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    public partial class JW_SeniorNavigationSupremacy : INotifyPropertyChanged
    {
        #region 字段定义

        // 标识字段
        private Int64 _uuid;
        /// <summary>
        /// _uuid is the column listed in Primarykey, so it holds the row's key. Like every Int64
        /// field here, it stays 0 until a setter or SqlSetUUID writes it.
        /// </summary>
        private Int64 _id;

        /// <summary>
        /// Plan and group links each exist twice, once as a UUID and once as an ID, in separate
        /// fields. Nothing in this class keeps the two halves of a pair consistent.
        /// </summary>
        private Int64 _planUuid;
        private Int64 _planId;
        private Int64 _groupUuid;
        private Int64 _groupId;
        /// <summary>
        /// _conflictsStatus and _repeatStatus are raw Int32 codes, unchecked on write, and both
        /// begin at 0.
        /// </summary>
        private Int32 _conflictsStatus;
        private Int32 _repeatStatus;
        /// <summary>
        /// Besides _lastUpdateTime, this is the only non-string field with an explicit initializer.
        /// A new instance reports EOnlineStatus.None until it is loaded or set.
        /// </summary>
        private EOnlineStatus _onlineStatus = EOnlineStatus.None;
        /// <summary>
        /// Free-text status, separate from the enum-typed _onlineStatus above; either can be set
        /// without affecting the other.
        /// </summary>
        private String _localStatus = String.Empty;

        /// <summary>
        /// Neither _tag nor _tagBak has an initializer, so both start at the ETagType value whose
        /// underlying number is 0.
        /// </summary>
        private ETagType _tag;
        private ETagType _tagBak;

        // 核心内容字段
        private String _title = String.Empty;
        /// <summary>
        /// Every string field, Bak counterparts included, starts as String.Empty, so a new instance
        /// never returns null. Only a property setter passed null can introduce one, because the
        /// SQL setters go through Convert.ToString, which turns null into String.Empty.
        /// </summary>
        private String _titleBak = String.Empty;
        private String _descText = String.Empty;
        private String _descTextBak = String.Empty;
        private String _showUrl = String.Empty;
        private String _showUrlBak = String.Empty;
        private String _targetUrl = String.Empty;
        private String _targetUrlBak = String.Empty;

        // 图片相关字段
        private String _picImg1Title = String.Empty;
        /// <summary>
        /// There are three picture titles with Bak counterparts, but four Pic*Img fields further
        /// down. The title and image indexes therefore do not pair off one to one.
        /// </summary>
        private String _picImg1TitleBak = String.Empty;
        private String _picImg2Title = String.Empty;
        private String _picImg2TitleBak = String.Empty;
        private String _picImg3Title = String.Empty;
        private String _picImg3TitleBak = String.Empty;

        /// <summary>
        /// The H1x values and TargetUrl1 form one block, and the H2x values with TargetUrl2 form a
        /// matching second block. Each value has its own Bak field.
        /// </summary>
        private String _h11 = String.Empty;
        private String _h11Bak = String.Empty;
        private String _h12 = String.Empty;
        private String _h12Bak = String.Empty;
        private String _h13 = String.Empty;
        private String _h13Bak = String.Empty;
        private String _h14 = String.Empty;

        private String _h14Bak = String.Empty;
        private String _targetUrl1 = String.Empty;
        private String _targetUrl1Bak = String.Empty;

        /// <summary>
        /// Copy and both SQL regions name each of these fields individually. Adding a field here
        /// also means adding it to each of those lists.
        /// </summary>
        private String _h21 = String.Empty;
        private String _h21Bak = String.Empty;
        private String _h22 = String.Empty;
        private String _h22Bak = String.Empty;
        private String _h23 = String.Empty;
        private String _h23Bak = String.Empty;
        private String _h24 = String.Empty;
        private String _h24Bak = String.Empty;

        private String _targetUrl2 = String.Empty;
        private String _targetUrl2Bak = String.Empty;
        private String _more = String.Empty;
        private String _moreBak = String.Empty;
        private String _pic1Img = String.Empty;
        private String _pic1ImgBak = String.Empty;
        private String _pic2Img = String.Empty;
        private String _pic2ImgBak = String.Empty;
        private String _pic3Img = String.Empty;
        private String _pic3ImgBak = String.Empty;
        private String _pic4Img = String.Empty;
        private String _pic4ImgBak = String.Empty;

        /// <summary>
        /// _pause and _pauseBak start at EPause's zero value; the SQL side reads and writes them as
        /// Int16.
        /// </summary>
        private EPause _pause;
        private EPause _pauseBak;
        /// <summary>
        /// Repeat is an Int64 kept apart from the Int32 RepeatStatus above; nothing here links the
        /// two.
        /// </summary>
        private Int64 _repeat;
        private Int64 _repeatBak;
        /// <summary>
        /// _reason has no Bak counterpart, unlike the content fields around it.
        /// </summary>
        private String _reason = String.Empty;

        // 关联库字段
        private String _phoneLibRelationsBak = String.Empty;
        /// <summary>
        /// Each relation field is a plain string, stored and returned as is, and nothing here
        /// parses it. Each Bak field is declared before its current one, and Copy follows that
        /// order.
        /// </summary>
        private String _phoneLibRelations = String.Empty;
        private String _appLibRelationsBak = String.Empty;
        private String _appLibRelations = String.Empty;
        private String _imageLibRelationsBak = String.Empty;
        private String _imageLibRelations = String.Empty;

        // 最后更新时间
        private DateTime _lastUpdateTime = DateTime.Now;
        #endregion

        #region 属性定义

        // UUID
        public virtual Int64 UUID
        {
            // Every getter in this class returns its field directly, with no conversion or lazy
            // work.
            get { return this._uuid; }
            set
            {
                // The field is assigned before the event, so a handler reading UUID during
                // PropertyChanged sees the new value. Every setter here uses this order.
                this._uuid = value;
                // The event fires even when the new value equals the old one, because no setter
                // compares. Assigning the same UUID twice raises two events.
                this.NotifyPropertyChanged("UUID");
            }
        }

        // ID
        public virtual Int64 ID
        {
            get { return this._id; }
            set
            {
                // Setting ID leaves UUID untouched; the two are independent fields with their own
                // events.
                this._id = value;
                this.NotifyPropertyChanged("ID");
            }
        }

        // PlanUUID
        public virtual Int64 PlanUUID
        {
            get { return this._planUuid; }
            set
            {
                // Updating PlanUUID and PlanID takes two setter calls and two events. A handler on
                // one may run while the other still holds its old value.
                this._planUuid = value;
                this.NotifyPropertyChanged("PlanUUID");
            }
        }

        // PlanID
        public virtual Int64 PlanID
        {
            get { return this._planId; }
            set
            {
                // PlanID accepts any Int64, including 0 and negatives.
                this._planId = value;
                this.NotifyPropertyChanged("PlanID");
            }
        }

        // GroupUUID
        public virtual Int64 GroupUUID
        {
            get { return this._groupUuid; }
            set
            {
                this._groupUuid = value;
                this.NotifyPropertyChanged("GroupUUID");
            }
        }

        // GroupID
        public virtual Int64 GroupID
        {
            get { return this._groupId; }
            set
            {
                // The group link follows the same pattern: GroupID and GroupUUID notify
                // separately, and neither checks the other.
                this._groupId = value;
                this.NotifyPropertyChanged("GroupID");
            }
        }

        // ConflictsStatus
        public virtual Int32 ConflictsStatus
        {
            get { return this._conflictsStatus; }
            set
            {
                // Any Int32 is stored; the value is not checked against a known set of conflict
                // codes.
                this._conflictsStatus = value;
                this.NotifyPropertyChanged("ConflictsStatus");
            }
        }

        // RepeatStatus
        public virtual Int32 RepeatStatus
        {
            get { return this._repeatStatus; }
            set
            {
                this._repeatStatus = value;
                this.NotifyPropertyChanged("RepeatStatus");
            }
        }

        // OnlineStatus
        public virtual EOnlineStatus OnlineStatus
        {
            get { return this._onlineStatus; }
            set
            {
                // Any EOnlineStatus value is stored, named or not; SqlGetOnlineStatus later hands
                // it out as Int16.
                this._onlineStatus = value;
                this.NotifyPropertyChanged("OnlineStatus");
            }
        }

        // LocalStatus
        public virtual String LocalStatus
        {
            get { return this._localStatus; }
            set
            {
                // Null is stored as given and replaces the String.Empty default. After a setter
                // call, readers of LocalStatus cannot assume a non-null string.
                this._localStatus = value;
                this.NotifyPropertyChanged("LocalStatus");
            }
        }

        // Tag
        public virtual ETagType Tag
        {
            get { return this._tag; }
            set
            {
                // Writing Tag does not update TagBak. Each member of a current/Bak pair changes
                // only through its own setter, Copy or its SqlSet method.
                this._tag = value;
                this.NotifyPropertyChanged("Tag");
            }
        }

        // TagBak
        public virtual ETagType TagBak
        {
            get { return this._tagBak; }
            set
            {
                // Only this setter, Copy and SqlSetTagBak write TagBak; nothing in this class
                // fills it from Tag.
                this._tagBak = value;
                this.NotifyPropertyChanged("TagBak");
            }
        }

        // Title
        public virtual String Title
        {
            get { return this._title; }
            set
            {
                this._title = value;
                // The event name is a string literal. Renaming the property without changing this
                // string leaves bindings on the new name without updates.
                this.NotifyPropertyChanged("Title");
            }
        }

        // TitleBak
        public virtual String TitleBak
        {
            get { return this._titleBak; }
            set
            {
                // TitleBak raises its own event, so changing both members of the pair produces two
                // notifications.
                this._titleBak = value;
                this.NotifyPropertyChanged("TitleBak");
            }
        }

        // DescText
        public virtual String DescText
        {
            get { return this._descText; }
            set
            {
                this._descText = value;
                this.NotifyPropertyChanged("DescText");
            }
        }

        // DescTextBak
        public virtual String DescTextBak
        {
            get { return this._descTextBak; }
            set
            {
                this._descTextBak = value;
                this.NotifyPropertyChanged("DescTextBak");
            }
        }

        // ShowUrl
        public virtual String ShowUrl
        {
            get { return this._showUrl; }
            set
            {
                // No URL format check is made; empty, null and malformed strings are all stored.
                this._showUrl = value;
                this.NotifyPropertyChanged("ShowUrl");
            }
        }

        // ShowUrlBak
        public virtual String ShowUrlBak
        {
            get { return this._showUrlBak; }
            set
            {
                this._showUrlBak = value;
                this.NotifyPropertyChanged("ShowUrlBak");
            }
        }

        // TargetUrl
        public virtual String TargetUrl
        {
            get { return this._targetUrl; }
            set
            {
                // TargetUrl is separate from TargetUrl1 and TargetUrl2 further down; each has its
                // own field and event.
                this._targetUrl = value;
                this.NotifyPropertyChanged("TargetUrl");
            }
        }

        // TargetUrlBak
        public virtual String TargetUrlBak
        {
            get { return this._targetUrlBak; }
            set
            {
                this._targetUrlBak = value;
                this.NotifyPropertyChanged("TargetUrlBak");
            }
        }

        // PicImg1Title
        public virtual String PicImg1Title
        {
            get { return this._picImg1Title; }
            set
            {
                // This is the title for the first picture. Its image is Pic1Img, which changes
                // through a different property and event.
                this._picImg1Title = value;
                this.NotifyPropertyChanged("PicImg1Title");
            }
        }

        // PicImg1TitleBak
        public virtual String PicImg1TitleBak
        {
            get { return this._picImg1TitleBak; }
            set
            {
                // Each Bak setter is a plain store-and-notify like its partner; no value moves
                // between the pair automatically.
                this._picImg1TitleBak = value;
                this.NotifyPropertyChanged("PicImg1TitleBak");
            }
        }

        // PicImg2Title
        public virtual String PicImg2Title
        {
            get { return this._picImg2Title; }
            set
            {
                this._picImg2Title = value;
                this.NotifyPropertyChanged("PicImg2Title");
            }
        }

        // PicImg2TitleBak
        public virtual String PicImg2TitleBak
        {
            get { return this._picImg2TitleBak; }
            set
            {
                this._picImg2TitleBak = value;
                this.NotifyPropertyChanged("PicImg2TitleBak");
            }
        }

        // PicImg3Title
        public virtual String PicImg3Title
        {
            get { return this._picImg3Title; }
            set
            {
                this._picImg3Title = value;
                this.NotifyPropertyChanged("PicImg3Title");
            }
        }

        // PicImg3TitleBak
        public virtual String PicImg3TitleBak
        {
            get { return this._picImg3TitleBak; }
            set
            {
                this._picImg3TitleBak = value;
                this.NotifyPropertyChanged("PicImg3TitleBak");
            }
        }

        // H11
        public virtual String H11
        {
            get { return this._h11; }
            set
            {
                // H11 to H24 all follow the same store-then-notify pattern, and each raises only
                // its own name.
                this._h11 = value;
                this.NotifyPropertyChanged("H11");
            }
        }

        // H11Bak
        public virtual String H11Bak
        {
            get { return this._h11Bak; }
            set
            {
                this._h11Bak = value;
                this.NotifyPropertyChanged("H11Bak");
            }
        }

        // H12
        public virtual String H12
        {
            get { return this._h12; }
            set
            {
                this._h12 = value;
                this.NotifyPropertyChanged("H12");
            }
        }

        // H12Bak
        public virtual String H12Bak
        {
            get { return this._h12Bak; }
            set
            {
                this._h12Bak = value;
                this.NotifyPropertyChanged("H12Bak");
            }
        }

        // H13
        public virtual String H13
        {
            get { return this._h13; }
            set
            {
                this._h13 = value;
                this.NotifyPropertyChanged("H13");
            }
        }

        // H13Bak
        public virtual String H13Bak
        {
            get { return this._h13Bak; }
            set
            {
                this._h13Bak = value;
                this.NotifyPropertyChanged("H13Bak");
            }
        }

        // H14
        public virtual String H14
        {
            get { return this._h14; }
            set
            {
                this._h14 = value;
                this.NotifyPropertyChanged("H14");
            }
        }

        // H14Bak
        public virtual String H14Bak
        {
            get { return this._h14Bak; }
            set
            {
                this._h14Bak = value;
                this.NotifyPropertyChanged("H14Bak");
            }
        }

        // TargetUrl1
        public virtual String TargetUrl1
        {
            get { return this._targetUrl1; }
            set
            {
                // Changing TargetUrl1 raises only TargetUrl1, not an event for any of the H1x
                // values it is grouped with.
                this._targetUrl1 = value;
                this.NotifyPropertyChanged("TargetUrl1");
            }
        }

        // TargetUrl1Bak
        public virtual String TargetUrl1Bak
        {
            get { return this._targetUrl1Bak; }
            set
            {
                this._targetUrl1Bak = value;
                this.NotifyPropertyChanged("TargetUrl1Bak");
            }
        }

        // H21
        public virtual String H21
        {
            get { return this._h21; }
            set
            {
                this._h21 = value;
                this.NotifyPropertyChanged("H21");
            }
        }

        // H21Bak
        public virtual String H21Bak
        {
            get { return this._h21Bak; }
            set
            {
                this._h21Bak = value;
                this.NotifyPropertyChanged("H21Bak");
            }
        }

        // H22
        public virtual String H22
        {
            get { return this._h22; }
            set
            {
                this._h22 = value;
                this.NotifyPropertyChanged("H22");
            }
        }

        // H22Bak
        public virtual String H22Bak
        {
            get { return this._h22Bak; }
            set
            {
                this._h22Bak = value;
                this.NotifyPropertyChanged("H22Bak");
            }
        }

        // H23
        public virtual String H23
        {
            get { return this._h23; }
            set
            {
                this._h23 = value;
                this.NotifyPropertyChanged("H23");
            }
        }

        // H23Bak
        public virtual String H23Bak
        {
            get { return this._h23Bak; }
            set
            {
                this._h23Bak = value;
                this.NotifyPropertyChanged("H23Bak");
            }
        }

        // H24
        public virtual String H24
        {
            get { return this._h24; }
            set
            {
                this._h24 = value;
                this.NotifyPropertyChanged("H24");
            }
        }

        // H24Bak
        public virtual String H24Bak
        {
            get { return this._h24Bak; }
            set
            {
                this._h24Bak = value;
                this.NotifyPropertyChanged("H24Bak");
            }
        }

        // TargetUrl2
        public virtual String TargetUrl2
        {
            get { return this._targetUrl2; }
            set
            {
                // TargetUrl2 sits with the H2x block as TargetUrl1 does with H1x, both in field
                // order and in Copy.
                this._targetUrl2 = value;
                this.NotifyPropertyChanged("TargetUrl2");
            }
        }

        // TargetUrl2Bak
        public virtual String TargetUrl2Bak
        {
            get { return this._targetUrl2Bak; }
            set
            {
                this._targetUrl2Bak = value;
                this.NotifyPropertyChanged("TargetUrl2Bak");
            }
        }

        // More
        public virtual String More
        {
            get { return this._more; }
            set
            {
                // More stores any string and has its own Bak counterpart below.
                this._more = value;
                this.NotifyPropertyChanged("More");
            }
        }

        // MoreBak
        public virtual String MoreBak
        {
            get { return this._moreBak; }
            set
            {
                this._moreBak = value;
                this.NotifyPropertyChanged("MoreBak");
            }
        }

        // Pic1Img
        public virtual String Pic1Img
        {
            get { return this._pic1Img; }
            set
            {
                // Pic1Img through Pic4Img hold strings only; nothing here loads or checks an
                // image.
                this._pic1Img = value;
                this.NotifyPropertyChanged("Pic1Img");
            }
        }

        // Pic1ImgBak
        public virtual String Pic1ImgBak
        {
            get { return this._pic1ImgBak; }
            set
            {
                this._pic1ImgBak = value;
                this.NotifyPropertyChanged("Pic1ImgBak");
            }
        }

        // Pic2Img
        public virtual String Pic2Img
        {
            get { return this._pic2Img; }
            set
            {
                this._pic2Img = value;
                this.NotifyPropertyChanged("Pic2Img");
            }
        }

        // Pic2ImgBak
        public virtual String Pic2ImgBak
        {
            get { return this._pic2ImgBak; }
            set
            {
                this._pic2ImgBak = value;
                this.NotifyPropertyChanged("Pic2ImgBak");
            }
        }

        // Pic3Img
        public virtual String Pic3Img
        {
            get { return this._pic3Img; }
            set
            {
                this._pic3Img = value;
                this.NotifyPropertyChanged("Pic3Img");
            }
        }

        // Pic3ImgBak
        public virtual String Pic3ImgBak
        {
            get { return this._pic3ImgBak; }
            set
            {
                this._pic3ImgBak = value;
                this.NotifyPropertyChanged("Pic3ImgBak");
            }
        }

        // Pic4Img
        public virtual String Pic4Img
        {
            get { return this._pic4Img; }
            set
            {
                // Pic4Img has no matching title property, because the PicImg*Title series ends at
                // 3.
                this._pic4Img = value;
                this.NotifyPropertyChanged("Pic4Img");
            }
        }

        // Pic4ImgBak
        public virtual String Pic4ImgBak
        {
            get { return this._pic4ImgBak; }
            set
            {
                this._pic4ImgBak = value;
                this.NotifyPropertyChanged("Pic4ImgBak");
            }
        }

        // Pause
        public virtual EPause Pause
        {
            get { return this._pause; }
            set
            {
                // Any EPause value is accepted; SqlSetPause only ever reads it back from a boxed
                // Int16.
                this._pause = value;
                this.NotifyPropertyChanged("Pause");
            }
        }

        // PauseBak
        public virtual EPause PauseBak
        {
            get { return this._pauseBak; }
            set
            {
                this._pauseBak = value;
                this.NotifyPropertyChanged("PauseBak");
            }
        }

        // Repeat
        public virtual Int64 Repeat
        {
            get { return this._repeat; }
            set
            {
                // The value is stored as given; a negative or zero Repeat is not rejected.
                this._repeat = value;
                this.NotifyPropertyChanged("Repeat");
            }
        }

        // RepeatBak
        public virtual Int64 RepeatBak
        {
            get { return this._repeatBak; }
            set
            {
                this._repeatBak = value;
                this.NotifyPropertyChanged("RepeatBak");
            }
        }

        // Reason
        public virtual String Reason
        {
            get { return this._reason; }
            set
            {
                // Reason has no Bak partner, so this one event is its only change notice.
                this._reason = value;
                this.NotifyPropertyChanged("Reason");
            }
        }

        // PhoneLibRelationsBak
        public virtual String PhoneLibRelationsBak
        {
            get { return this._phoneLibRelationsBak; }
            set
            {
                // During Copy this Bak setter runs before PhoneLibRelations, so a handler on
                // PhoneLibRelations already sees the new Bak value.
                this._phoneLibRelationsBak = value;
                this.NotifyPropertyChanged("PhoneLibRelationsBak");
            }
        }

        // PhoneLibRelations
        public virtual String PhoneLibRelations
        {
            get { return this._phoneLibRelations; }
            set
            {
                this._phoneLibRelations = value;
                this.NotifyPropertyChanged("PhoneLibRelations");
            }
        }

        // AppLibRelationsBak
        public virtual String AppLibRelationsBak
        {
            get { return this._appLibRelationsBak; }
            set
            {
                // The app and image relation pairs repeat the phone pattern, with the Bak value
                // set first in Copy.
                this._appLibRelationsBak = value;
                this.NotifyPropertyChanged("AppLibRelationsBak");
            }
        }

        // AppLibRelations
        public virtual String AppLibRelations
        {
            get { return this._appLibRelations; }
            set
            {
                this._appLibRelations = value;
                this.NotifyPropertyChanged("AppLibRelations");
            }
        }

        // ImageLibRelationsBak
        public virtual String ImageLibRelationsBak
        {
            get { return this._imageLibRelationsBak; }
            set
            {
                this._imageLibRelationsBak = value;
                this.NotifyPropertyChanged("ImageLibRelationsBak");
            }
        }

        // ImageLibRelations
        public virtual String ImageLibRelations
        {
            get { return this._imageLibRelations; }
            set
            {
                this._imageLibRelations = value;
                this.NotifyPropertyChanged("ImageLibRelations");
            }
        }

        // LastUpdateTime
        public virtual DateTime LastUpdateTime
        {
            get { return this._lastUpdateTime; }
            set
            {
                // No other property setter touches this field. Editing Title or any other value
                // leaves LastUpdateTime as it was until it is set explicitly.
                this._lastUpdateTime = value;
                // Like every other setter, this raises its event even when the same time is
                // assigned again.
                this.NotifyPropertyChanged("LastUpdateTime");
            }
        }
        #endregion
    }
}
