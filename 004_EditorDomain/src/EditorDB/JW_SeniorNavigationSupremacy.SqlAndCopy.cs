/*
 * Moves the record's state in and out in two ways besides the plain properties. Copy reads every
 * property of another instance and writes it through this object's setters, so each assignment
 * raises PropertyChanged here. The SqlSet methods convert a raw object and write the field
 * directly without any event, and the SqlGet methods return each field, handing enum fields back
 * as Int16. Enum SqlSet methods unbox with (Int16)value and throw InvalidCastException for any
 * other boxed type. The Convert-based ones accept any convertible value.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    public partial class JW_SeniorNavigationSupremacy : INotifyPropertyChanged
    {
        // 构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JW_SeniorNavigationSupremacy() : base()
        {
        }

        // 数据同步
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Copy(JW_SeniorNavigationSupremacy aSource)
        {
            // A null source is skipped: nothing changes, no event fires, and the caller gets no
            // sign that nothing was copied. A non-null source makes 68 NotifyPropertyChanged
            // calls, one per assignment below, because the setters never compare old and new
            // values.
            if (aSource != null)
            {
                // UUID goes first, so a handler reacting to it sees an object whose remaining
                // fields still hold their old values until the later lines run. This differs from
                // SqlSetUUID, which changes the field silently.
                this.UUID = aSource.UUID;
                // Copying UUID and ID gives this object the source's identity as well as its
                // content, so afterwards both share the same primary key value.
                this.ID = aSource.ID;
                // Values are read through aSource's virtual getters and written through this
                // object's virtual setters, so overrides in a subclass decide what is actually
                // copied.
                this.PlanUUID = aSource.PlanUUID;
                // PlanID is copied as a number only, with no lookup. By contrast, SqlSetPlanID
                // runs Convert.ToInt64: it parses the string "42" to 42 but throws FormatException
                // for non-numeric text and InvalidCastException for DBNull.
                this.PlanID = aSource.PlanID;
                // GroupUUID and GroupID are copied as a pair in two steps, each with its own
                // event.
                this.GroupUUID = aSource.GroupUUID;
                this.GroupID = aSource.GroupID;
                // Copying between two Int32 properties cannot fail. SqlSetConflictsStatus, by
                // contrast, runs Convert.ToInt32, which throws OverflowException for a boxed Int64
                // outside the Int32 range.
                this.ConflictsStatus = aSource.ConflictsStatus;
                // If aSource is this same object, every property is reassigned to its own value
                // and all 68 events still fire.
                this.RepeatStatus = aSource.RepeatStatus;
                // OnlineStatus is assigned as an enum, so nothing here can fail on type.
                // SqlSetOnlineStatus, in contrast, unboxes a boxed Int16 and throws
                // InvalidCastException if handed a boxed Int32.
                this.OnlineStatus = aSource.OnlineStatus;
                // Strings are assigned by reference; since .NET strings are immutable, later
                // changes to the source's text cannot alter this copy. A null LocalStatus stays
                // null here, whereas SqlSetLocalStatus would store String.Empty for a null input.
                this.LocalStatus = aSource.LocalStatus;

                // Tag is written before TagBak, so a Tag handler reading TagBak still sees this
                // object's previous TagBak.
                this.Tag = aSource.Tag;
                // TagBak is copied from the source rather than derived from Tag, so after Copy the
                // pair matches the source's pair exactly.
                this.TagBak = aSource.TagBak;

                // 核心内容
                this.Title = aSource.Title;
                // Throughout the content blocks, each current value is written before its Bak
                // counterpart, the reverse of the relation block at the end.
                this.TitleBak = aSource.TitleBak;
                // DescText is copied verbatim, whatever its length or content.
                this.DescText = aSource.DescText;
                // DescTextBak is copied right after DescText, so their handlers fire back to back.
                this.DescTextBak = aSource.DescTextBak;
                // ShowUrl and TargetUrl follow the same current-then-Bak order as Title.
                this.ShowUrl = aSource.ShowUrl;
                // ShowUrlBak comes from the source's ShowUrlBak, never from ShowUrl.
                this.ShowUrlBak = aSource.ShowUrlBak;
                // This TargetUrl is distinct from TargetUrl1 and TargetUrl2, which are copied
                // inside the H blocks below.
                this.TargetUrl = aSource.TargetUrl;
                // Only property values move; each instance keeps its own PropertyChanged
                // subscribers.
                this.TargetUrlBak = aSource.TargetUrlBak;

                // 图片相关
                this.PicImg1Title = aSource.PicImg1Title;
                // Only three picture titles exist, so this block has six lines while the image
                // block further down has eight.
                this.PicImg1TitleBak = aSource.PicImg1TitleBak;
                // Each PicImgNTitle and its Bak arrive as separate events, so a view bound to both
                // may briefly show a new title beside an old Bak.
                this.PicImg2Title = aSource.PicImg2Title;
                this.PicImg2TitleBak = aSource.PicImg2TitleBak;
                this.PicImg3Title = aSource.PicImg3Title;
                this.PicImg3TitleBak = aSource.PicImg3TitleBak;

                // The H1x block copies four values and their Bak counterparts, then TargetUrl1, in
                // the same order in which the fields are declared.
                this.H11 = aSource.H11;
                this.H11Bak = aSource.H11Bak;
                // Within H1x the values run from H11 to H14, so H14Bak is the last H1x value
                // changed before TargetUrl1.
                this.H12 = aSource.H12;
                this.H12Bak = aSource.H12Bak;
                this.H13 = aSource.H13;
                this.H13Bak = aSource.H13Bak;
                this.H14 = aSource.H14;
                this.H14Bak = aSource.H14Bak;
                // TargetUrl1 is copied with the H1x block, so H1x handlers run before TargetUrl1
                // changes.
                this.TargetUrl1 = aSource.TargetUrl1;
                // TargetUrl1Bak ends the H1x block. The H2x block that follows has no TargetUrl
                // inside it; its TargetUrl2 opens the next group instead.
                this.TargetUrl1Bak = aSource.TargetUrl1Bak;

                // The H2x block mirrors the H1x block, running H21 to H24Bak.
                this.H21 = aSource.H21;
                this.H21Bak = aSource.H21Bak;
                this.H22 = aSource.H22;
                // H22 to H24 continue the current-then-Bak pattern, one event per line.
                this.H22Bak = aSource.H22Bak;
                this.H23 = aSource.H23;
                this.H23Bak = aSource.H23Bak;
                this.H24 = aSource.H24;
                this.H24Bak = aSource.H24Bak;

                // TargetUrl2 and TargetUrl2Bak are copied before More, matching their declaration
                // order.
                this.TargetUrl2 = aSource.TargetUrl2;
                this.TargetUrl2Bak = aSource.TargetUrl2Bak;
                // More and MoreBak carry over as plain strings.
                this.More = aSource.More;
                this.MoreBak = aSource.MoreBak;
                // The four image strings are copied in index order, each followed by its Bak
                // counterpart.
                this.Pic1Img = aSource.Pic1Img;
                this.Pic1ImgBak = aSource.Pic1ImgBak;
                // Images are copied as their stored strings; no image data moves here.
                this.Pic2Img = aSource.Pic2Img;
                this.Pic2ImgBak = aSource.Pic2ImgBak;
                this.Pic3Img = aSource.Pic3Img;
                this.Pic3ImgBak = aSource.Pic3ImgBak;
                // Pic4Img has no title partner, so nothing above corresponds to it.
                this.Pic4Img = aSource.Pic4Img;
                this.Pic4ImgBak = aSource.Pic4ImgBak;

                // Pause and PauseBak are copied as enums, so any value, named or not, carries over
                // without the Int16 cast used by SqlGetPause.
                this.Pause = aSource.Pause;
                // PauseBak comes from the source's PauseBak, so the Pause pair ends up exactly as
                // in the source.
                this.PauseBak = aSource.PauseBak;
                // Repeat is copied apart from RepeatStatus, which was set near the top; nothing
                // reconciles the two.
                this.Repeat = aSource.Repeat;
                // RepeatBak is taken from the source, not from Repeat.
                this.RepeatBak = aSource.RepeatBak;
                // Reason has no Bak counterpart, so one assignment covers it.
                this.Reason = aSource.Reason;
                // In the relation block each Bak value is written before its current value,
                // following the field declaration order. A handler on PhoneLibRelations therefore
                // already sees the new PhoneLibRelationsBak.
                this.PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;
                // PhoneLibRelations is copied as the raw string, unparsed, so whatever format the
                // source holds carries over.
                this.PhoneLibRelations = aSource.PhoneLibRelations;
                this.AppLibRelationsBak = aSource.AppLibRelationsBak;
                // AppLibRelations repeats the Bak-first order of the phone pair.
                this.AppLibRelations = aSource.AppLibRelations;
                // ImageLibRelations closes the relation block in the same Bak-first order.
                this.ImageLibRelationsBak = aSource.ImageLibRelationsBak;
                // After this line LastUpdateTime is also taken from the source, so Copy keeps the
                // source's timestamp rather than recording when the copy happened.
                // SqlSetLastUpdateTime instead runs Convert.ToDateTime, which accepts a DateTime
                // or a parsable string.
                this.ImageLibRelations = aSource.ImageLibRelations;

                // 最后更新时间
                this.LastUpdateTime = aSource.LastUpdateTime;
            }
        }
        #region 由字段到属性的封装

        // UUID
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUUID(object value) { this._uuid = Convert.ToInt64(value); }

        // ID
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetID(object value) { this._id = Convert.ToInt64(value); }

        // PlanUUID
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanUUID(object value) { this._planUuid = Convert.ToInt64(value); }

        // PlanID
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanID(object value) { this._planId = Convert.ToInt64(value); }

        // GroupUUID
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupUUID(object value) { this._groupUuid = Convert.ToInt64(value); }

        // GroupID
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupID(object value) { this._groupId = Convert.ToInt64(value); }

        // ConflictsStatus
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetConflictsStatus(object value) { this._conflictsStatus = Convert.ToInt32(value); }

        // RepeatStatus
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatStatus(object value) { this._repeatStatus = Convert.ToInt32(value); }

        // OnlineStatus
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetOnlineStatus(object value) { this._onlineStatus = (EOnlineStatus)(Int16)value; }

        // LocalStatus
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLocalStatus(object value) { this._localStatus = Convert.ToString(value); }

        // Tag
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTag(object value) { this._tag = (ETagType)(Int16)value; }

        // TagBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTagBak(object value) { this._tagBak = (ETagType)(Int16)value; }

        // Title
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle(object value) { this._title = Convert.ToString(value); }

        // TitleBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitleBak(object value) { this._titleBak = Convert.ToString(value); }

        // DescText
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDescText(object value) { this._descText = Convert.ToString(value); }

        // DescTextBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDescTextBak(object value) { this._descTextBak = Convert.ToString(value); }

        // ShowUrl
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrl(object value) { this._showUrl = Convert.ToString(value); }

        // ShowUrlBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrlBak(object value) { this._showUrlBak = Convert.ToString(value); }

        // TargetUrl
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrl(object value) { this._targetUrl = Convert.ToString(value); }

        // TargetUrlBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrlBak(object value) { this._targetUrlBak = Convert.ToString(value); }

        // PicImg1Title
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImg1Title(object value) { this._picImg1Title = Convert.ToString(value); }

        // PicImg1TitleBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImg1TitleBak(object value) { this._picImg1TitleBak = Convert.ToString(value); }

        // PicImg2Title
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImg2Title(object value) { this._picImg2Title = Convert.ToString(value); }

        // PicImg2TitleBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImg2TitleBak(object value) { this._picImg2TitleBak = Convert.ToString(value); }

        // PicImg3Title
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImg3Title(object value) { this._picImg3Title = Convert.ToString(value); }

        // PicImg3TitleBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImg3TitleBak(object value) { this._picImg3TitleBak = Convert.ToString(value); }

        // H11
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH11(object value) { this._h11 = Convert.ToString(value); }

        // H11Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH11Bak(object value) { this._h11Bak = Convert.ToString(value); }

        // H12
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH12(object value) { this._h12 = Convert.ToString(value); }

        // H12Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH12Bak(object value) { this._h12Bak = Convert.ToString(value); }

        // H13
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH13(object value) { this._h13 = Convert.ToString(value); }

        // H13Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH13Bak(object value) { this._h13Bak = Convert.ToString(value); }

        // H14
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH14(object value) { this._h14 = Convert.ToString(value); }

        // H14Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH14Bak(object value) { this._h14Bak = Convert.ToString(value); }

        // TargetUrl1
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrl1(object value) { this._targetUrl1 = Convert.ToString(value); }

        // TargetUrl1Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrl1Bak(object value) { this._targetUrl1Bak = Convert.ToString(value); }

        // H21
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH21(object value) { this._h21 = Convert.ToString(value); }

        // H21Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH21Bak(object value) { this._h21Bak = Convert.ToString(value); }

        // H22
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH22(object value) { this._h22 = Convert.ToString(value); }

        // H22Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH22Bak(object value) { this._h22Bak = Convert.ToString(value); }

        // H23
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH23(object value) { this._h23 = Convert.ToString(value); }

        // H23Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH23Bak(object value) { this._h23Bak = Convert.ToString(value); }

        // H24
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH24(object value) { this._h24 = Convert.ToString(value); }

        // H24Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetH24Bak(object value) { this._h24Bak = Convert.ToString(value); }

        // TargetUrl2
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrl2(object value) { this._targetUrl2 = Convert.ToString(value); }

        // TargetUrl2Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrl2Bak(object value) { this._targetUrl2Bak = Convert.ToString(value); }

        // More
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetMore(object value) { this._more = Convert.ToString(value); }

        // MoreBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetMoreBak(object value) { this._moreBak = Convert.ToString(value); }

        // Pic1Img
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic1Img(object value) { this._pic1Img = Convert.ToString(value); }

        // Pic1ImgBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic1ImgBak(object value) { this._pic1ImgBak = Convert.ToString(value); }

        // Pic2Img
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic2Img(object value) { this._pic2Img = Convert.ToString(value); }

        // Pic2ImgBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic2ImgBak(object value) { this._pic2ImgBak = Convert.ToString(value); }

        // Pic3Img
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic3Img(object value) { this._pic3Img = Convert.ToString(value); }

        // Pic3ImgBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic3ImgBak(object value) { this._pic3ImgBak = Convert.ToString(value); }

        // Pic4Img
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic4Img(object value) { this._pic4Img = Convert.ToString(value); }

        // Pic4ImgBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic4ImgBak(object value) { this._pic4ImgBak = Convert.ToString(value); }

        // Pause
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPause(object value) { this._pause = (EPause)(Int16)value; }

        // PauseBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPauseBak(object value) { this._pauseBak = (EPause)(Int16)value; }

        // Repeat
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeat(object value) { this._repeat = Convert.ToInt64(value); }

        // RepeatBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatBak(object value) { this._repeatBak = Convert.ToInt64(value); }

        // Reason
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetReason(object value) { this._reason = Convert.ToString(value); }

        // PhoneLibRelationsBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelationsBak(object value) { this._phoneLibRelationsBak = Convert.ToString(value); }

        // PhoneLibRelations
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelations(object value) { this._phoneLibRelations = Convert.ToString(value); }

        // AppLibRelationsBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelationsBak(object value) { this._appLibRelationsBak = Convert.ToString(value); }

        // AppLibRelations
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelations(object value) { this._appLibRelations = Convert.ToString(value); }

        // ImageLibRelationsBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelationsBak(object value) { this._imageLibRelationsBak = Convert.ToString(value); }

        // ImageLibRelations
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelations(object value) { this._imageLibRelations = Convert.ToString(value); }

        // LastUpdateTime
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLastUpdateTime(object value) { this._lastUpdateTime = Convert.ToDateTime(value); }
        #endregion
        #region 由属性构造参数的Get函数

        // UUID
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int64 SqlGetUUID() { return this._uuid; }

        // ID
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int64 SqlGetID() { return this._id; }

        // PlanUUID
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int64 SqlGetPlanUUID() { return this._planUuid; }

        // PlanID
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int64 SqlGetPlanID() { return this._planId; }

        // GroupUUID
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int64 SqlGetGroupUUID() { return this._groupUuid; }

        // GroupID
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int64 SqlGetGroupID() { return this._groupId; }

        // ConflictsStatus
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int32 SqlGetConflictsStatus() { return this._conflictsStatus; }

        // RepeatStatus
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int32 SqlGetRepeatStatus() { return this._repeatStatus; }

        // OnlineStatus
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetOnlineStatus() { return (Int16)this._onlineStatus; }

        // LocalStatus
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetLocalStatus() { return this._localStatus; }

        // Tag
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetTag() { return (Int16)this._tag; }

        // TagBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetTagBak() { return (Int16)this._tagBak; }

        // Title
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetTitle() { return this._title; }

        // TitleBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetTitleBak() { return this._titleBak; }

        // DescText
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetDescText() { return this._descText; }

        // DescTextBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetDescTextBak() { return this._descTextBak; }

        // ShowUrl
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetShowUrl() { return this._showUrl; }

        // ShowUrlBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetShowUrlBak() { return this._showUrlBak; }

        // TargetUrl
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetTargetUrl() { return this._targetUrl; }

        // TargetUrlBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetTargetUrlBak() { return this._targetUrlBak; }

        // PicImg1Title
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetPicImg1Title() { return this._picImg1Title; }

        // PicImg1TitleBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetPicImg1TitleBak() { return this._picImg1TitleBak; }

        // PicImg2Title
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetPicImg2Title() { return this._picImg2Title; }

        // PicImg2TitleBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetPicImg2TitleBak() { return this._picImg2TitleBak; }

        // PicImg3Title
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetPicImg3Title() { return this._picImg3Title; }

        // PicImg3TitleBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetPicImg3TitleBak() { return this._picImg3TitleBak; }

        // H11
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetH11() { return this._h11; }

        // H11Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetH11Bak() { return this._h11Bak; }

        // H12
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetH12() { return this._h12; }

        // H12Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetH12Bak() { return this._h12Bak; }

        // H13
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetH13() { return this._h13; }

        // H13Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetH13Bak() { return this._h13Bak; }

        // H14
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetH14() { return this._h14; }

        // H14Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetH14Bak() { return this._h14Bak; }

        // TargetUrl1
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetTargetUrl1() { return this._targetUrl1; }

        // TargetUrl1Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetTargetUrl1Bak() { return this._targetUrl1Bak; }

        // H21
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetH21() { return this._h21; }

        // H21Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetH21Bak() { return this._h21Bak; }

        // H22
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetH22() { return this._h22; }

        // H22Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetH22Bak() { return this._h22Bak; }

        // H23
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetH23() { return this._h23; }

        // H23Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetH23Bak() { return this._h23Bak; }

        // H24
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetH24() { return this._h24; }

        // H24Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetH24Bak() { return this._h24Bak; }

        // TargetUrl2
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetTargetUrl2() { return this._targetUrl2; }

        // TargetUrl2Bak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetTargetUrl2Bak() { return this._targetUrl2Bak; }

        // More
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetMore() { return this._more; }

        // MoreBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetMoreBak() { return this._moreBak; }

        // Pic1Img
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetPic1Img() { return this._pic1Img; }

        // Pic1ImgBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetPic1ImgBak() { return this._pic1ImgBak; }

        // Pic2Img
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetPic2Img() { return this._pic2Img; }

        // Pic2ImgBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetPic2ImgBak() { return this._pic2ImgBak; }

        // Pic3Img
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetPic3Img() { return this._pic3Img; }

        // Pic3ImgBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetPic3ImgBak() { return this._pic3ImgBak; }

        // Pic4Img
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetPic4Img() { return this._pic4Img; }

        // Pic4ImgBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetPic4ImgBak() { return this._pic4ImgBak; }

        // Pause
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetPause() { return (Int16)this._pause; }

        // PauseBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetPauseBak() { return (Int16)this._pauseBak; }

        // Repeat
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int64 SqlGetRepeat() { return this._repeat; }

        // RepeatBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int64 SqlGetRepeatBak() { return this._repeatBak; }

        // Reason
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetReason() { return this._reason; }

        // PhoneLibRelationsBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetPhoneLibRelationsBak() { return this._phoneLibRelationsBak; }

        // PhoneLibRelations
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetPhoneLibRelations() { return this._phoneLibRelations; }

        // AppLibRelationsBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetAppLibRelationsBak() { return this._appLibRelationsBak; }

        // AppLibRelations
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetAppLibRelations() { return this._appLibRelations; }

        // ImageLibRelationsBak
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetImageLibRelationsBak() { return this._imageLibRelationsBak; }

        // ImageLibRelations
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual String SqlGetImageLibRelations() { return this._imageLibRelations; }

        // LastUpdateTime
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime SqlGetLastUpdateTime() { return this._lastUpdateTime; }
        #endregion
    }
}
