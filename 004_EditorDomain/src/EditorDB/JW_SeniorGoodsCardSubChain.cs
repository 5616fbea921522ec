/*
 * Holds one row of card data for data binding and for reading and writing through SQL-style
 * accessors. Values enter on two paths: the public property setters store a value and then raise
 * PropertyChanged, while each SqlSet method converts a raw object and writes the backing field
 * directly, with no event. The SqlGet methods read the same fields back, with enum-typed values
 * returned as Int16. Copy moves every property from another instance through the setters, so the
 * target raises one event per property. The static constructor fills TableName and Primarykey
 * once, before either is first read and before the first instance is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;
using System.Runtime.CompilerServices;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Flat record of 62 properties: identifiers, integer and enum statuses, and many text fields
    /// that come in live and Bak pairs. Every property and accessor is virtual, so a subclass can
    /// intercept either the bound path or the SqlSet/SqlGet path on its own.
    /// </summary>
    public class JW_SeniorGoodsCardSubChain : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised only from NotifyPropertyChanged, and only by the property setters and by Copy,
        /// which uses them. SqlSet calls and the constructors write fields directly, so they never
        /// reach subscribers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Sends the given name to the current subscribers, with this instance as sender. With no
        /// subscribers the event field is null and the call does nothing, so setters work the same
        /// on an object that nothing is bound to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void NotifyPropertyChanged(string info)
        { if (PropertyChanged != null) { this.PropertyChanged(this, new PropertyChangedEventArgs(info)); } }
        /// <summary>
        /// Overwrites all 62 properties of this instance with the values from aSource, one at a
        /// time through the virtual setters. Subscribers and the static table data are not copied,
        /// only property values. String fields end up sharing the same string instances, which
        /// cannot change, so later edits to either object do not affect the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void Copy(JW_SeniorGoodsCardSubChain aSource)
        {
            // A null source leaves this instance untouched and raises no events, so callers do not
            // have to test for null themselves.
            if (aSource != null)
            {
                // Each assignment raises its event before the next one runs. A handler that reacts
                // to an early property such as UUID therefore still sees the old values of every
                // property assigned after it.
                this.UUID = aSource.UUID;
                this.ID = aSource.ID;
                this.PlanUUID = aSource.PlanUUID;
                this.PlanID = aSource.PlanID;
                this.GroupUUID = aSource.GroupUUID;
                this.GroupID = aSource.GroupID;
                // Status values are copied as they stand. Nothing here checks that they fit the
                // copied title or text fields.
                this.ConflictsStatus = aSource.ConflictsStatus;
                this.RepeatStatus = aSource.RepeatStatus;
                this.OnlineStatus = aSource.OnlineStatus;
                this.LocalStatus = aSource.LocalStatus;
                // Tag and TagBak are copied separately, so after Copy the pair matches the source
                // pair, whatever the two values are.
                this.Tag = aSource.Tag;
                this.TagBak = aSource.TagBak;
                this.Title = aSource.Title;
                this.TitleBak = aSource.TitleBak;
                this.ShowUrl = aSource.ShowUrl;
                this.ShowUrlBak = aSource.ShowUrlBak;
                this.TargetUrl = aSource.TargetUrl;
                this.TargetUrlBak = aSource.TargetUrlBak;
                // The product fields come in two slots, numbered 1 and 2. Each slot has eight
                // live/Bak pairs, and all sixteen fields of a slot are assigned in the same order
                // as they are declared.
                this.ProTitle1 = aSource.ProTitle1;
                this.ProTitle1Bak = aSource.ProTitle1Bak;
                this.ProH11 = aSource.ProH11;
                this.ProH11Bak = aSource.ProH11Bak;
                this.ProText11 = aSource.ProText11;
                this.ProText11Bak = aSource.ProText11Bak;
                this.ProH12 = aSource.ProH12;
                this.ProH12Bak = aSource.ProH12Bak;
                this.ProText12 = aSource.ProText12;
                this.ProText12Bak = aSource.ProText12Bak;
                this.ProPrice1 = aSource.ProPrice1;
                this.ProPrice1Bak = aSource.ProPrice1Bak;
                this.ProUrl1 = aSource.ProUrl1;
                this.ProUrl1Bak = aSource.ProUrl1Bak;
                this.ProPicImg1 = aSource.ProPicImg1;
                this.ProPicImg1Bak = aSource.ProPicImg1Bak;
                this.ProTitle2 = aSource.ProTitle2;
                this.ProTitle2Bak = aSource.ProTitle2Bak;
                this.ProH21 = aSource.ProH21;
                this.ProH21Bak = aSource.ProH21Bak;
                this.ProText21 = aSource.ProText21;
                this.ProText21Bak = aSource.ProText21Bak;
                this.ProH22 = aSource.ProH22;
                this.ProH22Bak = aSource.ProH22Bak;
                this.ProText22 = aSource.ProText22;
                this.ProText22Bak = aSource.ProText22Bak;
                this.ProPrice2 = aSource.ProPrice2;
                this.ProPrice2Bak = aSource.ProPrice2Bak;
                this.ProUrl2 = aSource.ProUrl2;
                this.ProUrl2Bak = aSource.ProUrl2Bak;
                this.ProPicImg2 = aSource.ProPicImg2;
                this.ProPicImg2Bak = aSource.ProPicImg2Bak;
                // Pause and PauseBak pass through the enum setters, so any subclass override of
                // those setters runs here too.
                this.Pause = aSource.Pause;
                this.PauseBak = aSource.PauseBak;
                this.Repeat = aSource.Repeat;
                this.RepeatBak = aSource.RepeatBak;
                // Reason is the only text field after the status block that has no Bak partner, so
                // one assignment covers it.
                this.Reason = aSource.Reason;
                // For the three relation pairs the Bak field is assigned before its live partner.
                // This is the reverse of the title and product pairs, and it affects only the
                // order in which events arrive.
                this.PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;
                this.PhoneLibRelations = aSource.PhoneLibRelations;
                this.AppLibRelationsBak = aSource.AppLibRelationsBak;
                this.AppLibRelations = aSource.AppLibRelations;
                this.ImageLibRelationsBak = aSource.ImageLibRelationsBak;
                this.ImageLibRelations = aSource.ImageLibRelations;
                // The timestamp comes over unchanged from the source rather than being refreshed,
                // so the copy shows the source's last update time.
                this.LastUpdateTime = aSource.LastUpdateTime;
            }
        }

		#region  ——数据定义区——

        /// <summary>
        /// Loads the identifier from a raw column value without raising an event. Convert.ToInt64
        /// accepts boxed numbers and numeric strings: "42" gives 42 and 7.5 gives 8, because halves
        /// round to even, so 6.5 gives 6. A null reference gives 0, and DBNull.Value throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetUUID(object value) { this._uuid = Convert.ToInt64(value); }
        /// <summary>
        /// Backing field shared by the UUID property, SqlSetUUID and SqlGetUUID. It stays 0 until
        /// one of them assigns it, because the constructor does not touch it.
        /// </summary>
        private long _uuid;
		/// <summary>
		/// The setter has no equality check, so assigning the current value again still raises
		/// PropertyChanged.
		/// </summary>
		public virtual long UUID
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._uuid; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				// The field is written before the event is raised, so a handler that reads UUID
				// inside the callback already sees the new value.
				this._uuid = value;
				// The name argument comes from the same call and number that the static
				// constructor uses for the single entry in Primarykey.
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20266));
			}
		}

        /// <summary>
        /// Same conversion rules as SqlSetUUID. A value too large for a long, such as a decimal
        /// above long.MaxValue, throws OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetID(object value) { this._id = Convert.ToInt64(value); }
        /// <summary>
        /// Starts at 0. The constructor sets no identifier field.
        /// </summary>
        private long _id;
		public virtual long ID
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._id; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._id = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18064));
			}
		}

        /// <summary>
        /// Plan identifier loaded with Convert.ToInt64 and no event, following the same null and
        /// DBNull rules as the UUID loader.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetPlanUUID(object value) { this._planUuid = Convert.ToInt64(value); }
        private long _planUuid;
		public virtual long PlanUUID
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._planUuid; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._planUuid = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21122));
			}
		}

        /// <summary>
        /// Loads PlanID the same way as PlanUUID. The two are stored separately, and nothing keeps
        /// them consistent with each other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetPlanID(object value) { this._planId = Convert.ToInt64(value); }
        private long _planId;
		public virtual long PlanID
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._planId; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._planId = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18396));
			}
		}

        /// <summary>
        /// Group identifier loader. Numeric strings are parsed, so "1001" is stored as 1001.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetGroupUUID(object value) { this._groupUuid = Convert.ToInt64(value); }
        private long _groupUuid;
		public virtual long GroupUUID
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._groupUuid; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._groupUuid = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21142));
			}
		}

        /// <summary>
        /// GroupID loader, the last of the six long identifiers, all of which share one set of
        /// conversion rules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetGroupID(object value) { this._groupId = Convert.ToInt64(value); }
        private long _groupId;
		public virtual long GroupID
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._groupId; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._groupId = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18412));
			}
		}

        /// <summary>
        /// Uses Convert.ToInt32, so the range is narrower than for the identifiers. A boxed long of
        /// 3000000000 throws OverflowException instead of wrapping around, and a boxed true is
        /// stored as 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetConflictsStatus(object value) { this._conflictsStatus = Convert.ToInt32(value); }
        /// <summary>
        /// Plain int status that starts at 0. Nothing in this class limits which values it may
        /// hold.
        /// </summary>
        private int _conflictsStatus;
		public virtual int ConflictsStatus
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._conflictsStatus; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._conflictsStatus = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21164));
			}
		}

        /// <summary>
        /// Same Int32 conversion and overflow behavior as SqlSetConflictsStatus. This status is an
        /// int, while the Repeat property further down is a long.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetRepeatStatus(object value) { this._repeatStatus = Convert.ToInt32(value); }
        private int _repeatStatus;
		public virtual int RepeatStatus
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._repeatStatus; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._repeatStatus = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21198));
			}
		}

        /// <summary>
        /// Uses an unboxing cast, not Convert, so value must be a boxed Int16. A boxed int or long
        /// throws InvalidCastException, and null throws NullReferenceException. SqlGetOnlineStatus
        /// returns exactly an Int16, so its output can be fed straight back here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetOnlineStatus(object value) { this._onlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(Int16)value; }
        /// <summary>
        /// The default is replaced in the constructor with EOnlineStatus.None, which is the only
        /// enum field given an explicit starting value.
        /// </summary>
        private Editor.Domain.CommEnum.EOnlineStatus _onlineStatus;
		public virtual Editor.Domain.CommEnum.EOnlineStatus OnlineStatus
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._onlineStatus; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._onlineStatus = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20662));
			}
		}

        /// <summary>
        /// Unlike the other statuses, this one is text. Convert.ToString turns null and
        /// DBNull.Value into an empty string, and other objects into their current-culture text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetLocalStatus(object value) { this._localStatus = Convert.ToString(value); }
        /// <summary>
        /// Set to an empty string by the constructor. Only the property setter can store null here
        /// later.
        /// </summary>
        private string _localStatus;
		public virtual string LocalStatus
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._localStatus; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._localStatus = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20636));
			}
		}

        /// <summary>
        /// Same boxed-Int16 precondition as SqlSetOnlineStatus. The constructor does not initialize
        /// this field, so before any load it holds the enum member whose value is 0, if such a
        /// member exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetTag(object value) { this._tag = (Editor.Domain.CommEnum.ETagType)(Int16)value; }
        private Editor.Domain.CommEnum.ETagType _tag;
		public virtual Editor.Domain.CommEnum.ETagType Tag
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._tag; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._tag = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20374));
			}
		}

        /// <summary>
        /// Bak partner of Tag, loaded separately under the same Int16 unboxing rule. Loading one of
        /// the two leaves the other unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetTagBak(object value) { this._tagBak = (Editor.Domain.CommEnum.ETagType)(Int16)value; }
        private Editor.Domain.CommEnum.ETagType _tagBak;
		public virtual Editor.Domain.CommEnum.ETagType TagBak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._tagBak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._tagBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20716));
			}
		}

        /// <summary>
        /// Text loader: null or DBNull becomes an empty string, so fields filled this way are never
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetTitle(object value) { this._title = Convert.ToString(value); }
        private string _title;
		public virtual string Title
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._title; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				// The setter stores whatever it is given, null included. After that, the non-null
				// state set up by the constructor no longer holds for this field.
				this._title = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21226));
			}
		}

        /// <summary>
        /// Loads TitleBak separately from Title. Nothing here copies one into the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetTitleBak(object value) { this._titleBak = Convert.ToString(value); }
        private string _titleBak;
		public virtual string TitleBak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._titleBak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._titleBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21240));
			}
		}

        /// <summary>
        /// Stored as plain text. No check is made that the value is a well-formed address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetShowUrl(object value) { this._showUrl = Convert.ToString(value); }
        private string _showUrl;
		public virtual string ShowUrl
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._showUrl; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._showUrl = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21368));
			}
		}

        /// <summary>
        /// ShowUrlBak loader, with the same null-to-empty rule as the other text loaders.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetShowUrlBak(object value) { this._showUrlBak = Convert.ToString(value); }
        private string _showUrlBak;
		public virtual string ShowUrlBak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._showUrlBak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._showUrlBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21386));
			}
		}

        /// <summary>
        /// TargetUrl is stored as raw text, just like ShowUrl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetTargetUrl(object value) { this._targetUrl = Convert.ToString(value); }
        private string _targetUrl;
		public virtual string TargetUrl
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._targetUrl; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._targetUrl = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21410));
			}
		}

        /// <summary>
        /// TargetUrlBak loader. Like every text pair, live and Bak values are kept independently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetTargetUrlBak(object value) { this._targetUrlBak = Convert.ToString(value); }
        private string _targetUrlBak;
		public virtual string TargetUrlBak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._targetUrlBak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._targetUrlBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21432));
			}
		}

        /// <summary>
        /// First field of product slot 1. Each of the slot's eight pairs follows this pattern: a
        /// loader, a backing field, and a notifying property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProTitle1(object value) { this._proTitle1 = Convert.ToString(value); }
        private string _proTitle1;
		public virtual string ProTitle1
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proTitle1; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proTitle1 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25124));
			}
		}

        /// <summary>
        /// Bak partner of ProTitle1. Copy and the constructor treat it exactly like the live value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProTitle1Bak(object value) { this._proTitle1Bak = Convert.ToString(value); }
        private string _proTitle1Bak;
		public virtual string ProTitle1Bak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proTitle1Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proTitle1Bak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25146));
			}
		}

        /// <summary>
        /// ProH11 and ProText11 make up the first heading/text pair of slot 1. ProH12 and ProText12
        /// make up the second.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProH11(object value) { this._proH11 = Convert.ToString(value); }
        private string _proH11;
		public virtual string ProH11
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proH11; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proH11 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25674));
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProH11Bak(object value) { this._proH11Bak = Convert.ToString(value); }
        private string _proH11Bak;
		public virtual string ProH11Bak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proH11Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proH11Bak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25690));
			}
		}

        /// <summary>
        /// Text loader for the first body field of slot 1. The text is stored without trimming or
        /// limiting its length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProText11(object value) { this._proText11 = Convert.ToString(value); }
        private string _proText11;
		public virtual string ProText11
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proText11; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proText11 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(27010));
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProText11Bak(object value) { this._proText11Bak = Convert.ToString(value); }
        private string _proText11Bak;
		public virtual string ProText11Bak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proText11Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proText11Bak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(27032));
			}
		}

        /// <summary>
        /// Second heading of slot 1, converted by the same rules as every other text loader.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProH12(object value) { this._proH12 = Convert.ToString(value); }
        private string _proH12;
		public virtual string ProH12
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proH12; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proH12 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25712));
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProH12Bak(object value) { this._proH12Bak = Convert.ToString(value); }
        private string _proH12Bak;
		public virtual string ProH12Bak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proH12Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proH12Bak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25728));
			}
		}

        /// <summary>
        /// Second body text of slot 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProText12(object value) { this._proText12 = Convert.ToString(value); }
        private string _proText12;
		public virtual string ProText12
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proText12; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proText12 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(27060));
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProText12Bak(object value) { this._proText12Bak = Convert.ToString(value); }
        private string _proText12Bak;
		public virtual string ProText12Bak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proText12Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proText12Bak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(27082));
			}
		}

        /// <summary>
        /// The price is kept as text, not as a number. A boxed decimal 12.5 becomes "12.5", or
        /// "12,5" under a culture that uses a decimal comma, because Convert.ToString(object)
        /// formats with the current culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProPrice1(object value) { this._proPrice1 = Convert.ToString(value); }
        private string _proPrice1;
		public virtual string ProPrice1
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proPrice1; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proPrice1 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25220));
			}
		}

        /// <summary>
        /// ProPrice1Bak goes through the same culture-dependent conversion, so comparing it with
        /// ProPrice1 as strings depends on both values having been formatted under the same
        /// culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProPrice1Bak(object value) { this._proPrice1Bak = Convert.ToString(value); }
        private string _proPrice1Bak;
		public virtual string ProPrice1Bak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proPrice1Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proPrice1Bak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25242));
			}
		}

        /// <summary>
        /// Link for slot 1, stored as raw text with nothing checking it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProUrl1(object value) { this._proUrl1 = Convert.ToString(value); }
        private string _proUrl1;
		public virtual string ProUrl1
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proUrl1; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proUrl1 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25270));
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProUrl1Bak(object value) { this._proUrl1Bak = Convert.ToString(value); }
        private string _proUrl1Bak;
		public virtual string ProUrl1Bak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proUrl1Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proUrl1Bak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25288));
			}
		}

        /// <summary>
        /// Image reference for slot 1. This class holds only the string, not any image data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProPicImg1(object value) { this._proPicImg1 = Convert.ToString(value); }
        private string _proPicImg1;
		public virtual string ProPicImg1
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proPicImg1; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proPicImg1 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25312));
			}
		}

        /// <summary>
        /// Last field of slot 1. The constructor has now set all sixteen slot-1 fields to an empty
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProPicImg1Bak(object value) { this._proPicImg1Bak = Convert.ToString(value); }
        private string _proPicImg1Bak;
		public virtual string ProPicImg1Bak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proPicImg1Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proPicImg1Bak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25336));
			}
		}

        /// <summary>
        /// First field of product slot 2, which repeats slot 1's layout field for field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProTitle2(object value) { this._proTitle2 = Convert.ToString(value); }
        private string _proTitle2;
		public virtual string ProTitle2
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proTitle2; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proTitle2 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25366));
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProTitle2Bak(object value) { this._proTitle2Bak = Convert.ToString(value); }
        private string _proTitle2Bak;
		public virtual string ProTitle2Bak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proTitle2Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proTitle2Bak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25388));
			}
		}

        /// <summary>
        /// Heading/text pairs for slot 2 follow, named ProH21/ProText21 and ProH22/ProText22.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProH21(object value) { this._proH21 = Convert.ToString(value); }
        private string _proH21;
		public virtual string ProH21
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proH21; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proH21 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25750));
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProH21Bak(object value) { this._proH21Bak = Convert.ToString(value); }
        private string _proH21Bak;
		public virtual string ProH21Bak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proH21Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proH21Bak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25766));
			}
		}

        /// <summary>
        /// Body text loader for slot 2, with the same null-to-empty conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProText21(object value) { this._proText21 = Convert.ToString(value); }
        private string _proText21;
		public virtual string ProText21
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proText21; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proText21 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(27110));
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProText21Bak(object value) { this._proText21Bak = Convert.ToString(value); }
        private string _proText21Bak;
		public virtual string ProText21Bak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proText21Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proText21Bak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(27132));
			}
		}

        /// <summary>
        /// Second heading of slot 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProH22(object value) { this._proH22 = Convert.ToString(value); }
        private string _proH22;
		public virtual string ProH22
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proH22; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proH22 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25788));
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProH22Bak(object value) { this._proH22Bak = Convert.ToString(value); }
        private string _proH22Bak;
		public virtual string ProH22Bak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proH22Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proH22Bak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25804));
			}
		}

        /// <summary>
        /// Second body text of slot 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProText22(object value) { this._proText22 = Convert.ToString(value); }
        private string _proText22;
		public virtual string ProText22
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proText22; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proText22 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(27160));
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProText22Bak(object value) { this._proText22Bak = Convert.ToString(value); }
        private string _proText22Bak;
		public virtual string ProText22Bak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proText22Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proText22Bak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(27182));
			}
		}

        /// <summary>
        /// Slot 2 price, also stored as culture-formatted text, like ProPrice1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProPrice2(object value) { this._proPrice2 = Convert.ToString(value); }
        private string _proPrice2;
		public virtual string ProPrice2
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proPrice2; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proPrice2 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25462));
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProPrice2Bak(object value) { this._proPrice2Bak = Convert.ToString(value); }
        private string _proPrice2Bak;
		public virtual string ProPrice2Bak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proPrice2Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proPrice2Bak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25484));
			}
		}

        /// <summary>
        /// Link for slot 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProUrl2(object value) { this._proUrl2 = Convert.ToString(value); }
        private string _proUrl2;
		public virtual string ProUrl2
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proUrl2; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proUrl2 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25512));
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProUrl2Bak(object value) { this._proUrl2Bak = Convert.ToString(value); }
        private string _proUrl2Bak;
		public virtual string ProUrl2Bak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proUrl2Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proUrl2Bak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25530));
			}
		}

        /// <summary>
        /// Image reference for slot 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProPicImg2(object value) { this._proPicImg2 = Convert.ToString(value); }
        private string _proPicImg2;
		public virtual string ProPicImg2
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proPicImg2; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proPicImg2 = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25554));
			}
		}

        /// <summary>
        /// Last product field. The slot-2 fields are copied and initialized exactly like those of
        /// slot 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetProPicImg2Bak(object value) { this._proPicImg2Bak = Convert.ToString(value); }
        private string _proPicImg2Bak;
		public virtual string ProPicImg2Bak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._proPicImg2Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._proPicImg2Bak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(25578));
			}
		}

        /// <summary>
        /// Needs a boxed Int16, just like the other enum loaders. SqlGetPause gives back an Int16,
        /// so the load/save round trip keeps the numeric value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetPause(object value) { this._pause = (Editor.Domain.CommEnum.EPause)(Int16)value; }
        /// <summary>
        /// Not set in the constructor, so it starts at the enum's zero value.
        /// </summary>
        private Editor.Domain.CommEnum.EPause _pause;
		public virtual Editor.Domain.CommEnum.EPause Pause
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._pause; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._pause = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21728));
			}
		}

        /// <summary>
        /// PauseBak loader with the same unboxing precondition. A value read from a column as Int32
        /// would throw here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetPauseBak(object value) { this._pauseBak = (Editor.Domain.CommEnum.EPause)(Int16)value; }
        private Editor.Domain.CommEnum.EPause _pauseBak;
		public virtual Editor.Domain.CommEnum.EPause PauseBak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._pauseBak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._pauseBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21742));
			}
		}

        /// <summary>
        /// Repeat is a long and goes through Convert.ToInt64, so unlike RepeatStatus it accepts
        /// values above int.MaxValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetRepeat(object value) { this._repeat = Convert.ToInt64(value); }
        private long _repeat;
		public virtual long Repeat
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._repeat; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._repeat = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21762));
			}
		}

        /// <summary>
        /// Bak partner of Repeat, converted with the same Int64 rules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetRepeatBak(object value) { this._repeatBak = Convert.ToInt64(value); }
        private long _repeatBak;
		public virtual long RepeatBak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._repeatBak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._repeatBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21778));
			}
		}

        /// <summary>
        /// Reason has no Bak partner, but it follows the same text conversion and, like the other
        /// strings, starts out empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetReason(object value) { this._reason = Convert.ToString(value); }
        private string _reason;
		public virtual string Reason
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._reason; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._reason = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21800));
			}
		}

        /// <summary>
        /// For the relation fields the Bak loader comes before the live one. Each of the three
        /// relation pairs is stored as a single string, and nothing in this class splits or parses
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetPhoneLibRelationsBak(object value) { this._phoneLibRelationsBak = Convert.ToString(value); }
        private string _phoneLibRelationsBak;
		public virtual string PhoneLibRelationsBak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._phoneLibRelationsBak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._phoneLibRelationsBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21816));
			}
		}

        /// <summary>
        /// Live phone relation string. Null becomes an empty string on this path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetPhoneLibRelations(object value) { this._phoneLibRelations = Convert.ToString(value); }
        private string _phoneLibRelations;
		public virtual string PhoneLibRelations
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._phoneLibRelations; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._phoneLibRelations = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21860));
			}
		}

        /// <summary>
        /// AppLibRelationsBak is loaded separately from AppLibRelations.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetAppLibRelationsBak(object value) { this._appLibRelationsBak = Convert.ToString(value); }
        private string _appLibRelationsBak;
		public virtual string AppLibRelationsBak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._appLibRelationsBak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._appLibRelationsBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21898));
			}
		}

        /// <summary>
        /// Live app relation string, converted as text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetAppLibRelations(object value) { this._appLibRelations = Convert.ToString(value); }
        private string _appLibRelations;
		public virtual string AppLibRelations
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._appLibRelations; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._appLibRelations = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21938));
			}
		}

        /// <summary>
        /// ImageLibRelationsBak loader.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetImageLibRelationsBak(object value) { this._imageLibRelationsBak = Convert.ToString(value); }
        private string _imageLibRelationsBak;
		public virtual string ImageLibRelationsBak
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._imageLibRelationsBak; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._imageLibRelationsBak = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21972));
			}
		}

        /// <summary>
        /// Live image relation string. It is the last text field and the last one the constructor
        /// sets to an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetImageLibRelations(object value) { this._imageLibRelations = Convert.ToString(value); }
        private string _imageLibRelations;
		public virtual string ImageLibRelations
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._imageLibRelations; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._imageLibRelations = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(22016));
			}
		}

        /// <summary>
        /// Convert.ToDateTime parses strings with the current culture. A null reference gives
        /// DateTime.MinValue, and DBNull.Value throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual void SqlSetLastUpdateTime(object value) { this._lastUpdateTime = Convert.ToDateTime(value); }
        /// <summary>
        /// The constructor sets this to the local time of construction, so a new object never
        /// starts at DateTime.MinValue unless a load writes it.
        /// </summary>
        private DateTime _lastUpdateTime;
		/// <summary>
		/// Setting this property raises the event like every other property. Nothing in this class
		/// updates the timestamp when other fields change.
		/// </summary>
		public virtual DateTime LastUpdateTime
		{	
			[MethodImpl(MethodImplOptions.NoInlining)] get { return this._lastUpdateTime; }
			[MethodImpl(MethodImplOptions.NoInlining)] set
			{
				this._lastUpdateTime = value;
				this.NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18010));
			}
		}

        /// <summary>
        /// Written only by the static constructor. It is null until that constructor runs, which
        /// the runtime guarantees happens before the first read.
        /// </summary>
        public static readonly string TableName;
        /// <summary>
        /// The field reference cannot be reassigned after the static constructor. It holds exactly
        /// one key name.
        /// </summary>
        public static readonly List<string> Primarykey;

        /// <summary>
        /// The SqlGet methods return backing fields directly. They raise no events and are
        /// unaffected by overrides of the property getters, which pairs them with the SqlSet
        /// loaders.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual long SqlGetUUID(){return this._uuid;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual long SqlGetID(){return this._id;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual long SqlGetPlanUUID(){return this._planUuid;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual long SqlGetPlanID(){return this._planId;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual long SqlGetGroupUUID(){return this._groupUuid;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual long SqlGetGroupID(){return this._groupId;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual int SqlGetConflictsStatus(){return this._conflictsStatus;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual int SqlGetRepeatStatus(){return this._repeatStatus;}
        /// <summary>
        /// The enum is returned as Int16, the exact boxed type SqlSetOnlineStatus unboxes, so a
        /// value saved this way loads back without a cast error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual Int16 SqlGetOnlineStatus(){return (Int16)(this._onlineStatus);}
        /// <summary>
        /// Can return null only if the LocalStatus setter was given null. The constructor and
        /// SqlSetLocalStatus never store null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetLocalStatus(){return this._localStatus;}
        /// <summary>
        /// Tag and TagBak are saved as Int16 in the same way, which matches their Int16 unboxing
        /// loaders.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual Int16 SqlGetTag(){return (Int16)(this._tag);}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual Int16 SqlGetTagBak(){return (Int16)(this._tagBak);}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetTitle(){return this._title;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetTitleBak(){return this._titleBak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetShowUrl(){return this._showUrl;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetShowUrlBak(){return this._showUrlBak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetTargetUrl(){return this._targetUrl;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetTargetUrlBak(){return this._targetUrlBak;}
        /// <summary>
        /// Product-slot getters return raw strings, with prices still in whatever culture format
        /// they were stored in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProTitle1(){return this._proTitle1;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProTitle1Bak(){return this._proTitle1Bak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProH11(){return this._proH11;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProH11Bak(){return this._proH11Bak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProText11(){return this._proText11;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProText11Bak(){return this._proText11Bak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProH12(){return this._proH12;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProH12Bak(){return this._proH12Bak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProText12(){return this._proText12;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProText12Bak(){return this._proText12Bak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProPrice1(){return this._proPrice1;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProPrice1Bak(){return this._proPrice1Bak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProUrl1(){return this._proUrl1;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProUrl1Bak(){return this._proUrl1Bak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProPicImg1(){return this._proPicImg1;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProPicImg1Bak(){return this._proPicImg1Bak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProTitle2(){return this._proTitle2;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProTitle2Bak(){return this._proTitle2Bak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProH21(){return this._proH21;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProH21Bak(){return this._proH21Bak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProText21(){return this._proText21;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProText21Bak(){return this._proText21Bak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProH22(){return this._proH22;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProH22Bak(){return this._proH22Bak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProText22(){return this._proText22;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProText22Bak(){return this._proText22Bak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProPrice2(){return this._proPrice2;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProPrice2Bak(){return this._proPrice2Bak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProUrl2(){return this._proUrl2;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProUrl2Bak(){return this._proUrl2Bak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProPicImg2(){return this._proPicImg2;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetProPicImg2Bak(){return this._proPicImg2Bak;}
        /// <summary>
        /// Pause and PauseBak are returned as Int16 to match their loaders.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual Int16 SqlGetPause(){return (Int16)(this._pause);}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual Int16 SqlGetPauseBak(){return (Int16)(this._pauseBak);}
        /// <summary>
        /// Repeat values come back as long, the full width used by SqlSetRepeat.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual long SqlGetRepeat(){return this._repeat;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual long SqlGetRepeatBak(){return this._repeatBak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetReason(){return this._reason;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetPhoneLibRelationsBak(){return this._phoneLibRelationsBak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetPhoneLibRelations(){return this._phoneLibRelations;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetAppLibRelationsBak(){return this._appLibRelationsBak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetAppLibRelations(){return this._appLibRelations;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetImageLibRelationsBak(){return this._imageLibRelationsBak;}
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual string SqlGetImageLibRelations(){return this._imageLibRelations;}
        /// <summary>
        /// Returns the stored timestamp as it stands, local time unless it was loaded or set
        /// otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public virtual DateTime SqlGetLastUpdateTime(){return this._lastUpdateTime;}
        /// <summary>
        /// Writes backing fields directly, so no PropertyChanged event is raised while the object
        /// is being built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public JW_SeniorGoodsCardSubChain()
        {
            // The only enum given an explicit start. Tag, TagBak, Pause and PauseBak keep the
            // value 0.
            this._onlineStatus = Editor.Domain.CommEnum.EOnlineStatus.None;
            // Every string field starts as an empty string, so code reading a new object never
            // meets null text. The numeric identifiers and statuses keep their default of 0.
            this._localStatus = @""; 
            this._title = @""; 
            this._titleBak = @"";
            this._showUrl = @"";
            this._showUrlBak = @"";
            this._targetUrl = @"";
            this._targetUrlBak = @"";
            this._proTitle1 = @"";
            this._proTitle1Bak = @"";
            this._proH11 = @""; 
            this._proH11Bak = @"";
            this._proText11 = @"";
            this._proText11Bak = @""; 
            this._proH12 = @""; 
            this._proH12Bak = @"";
            this._proText12 = @"";
            this._proText12Bak = @"";
            this._proPrice1 = @""; 
            this._proPrice1Bak = @""; 
            this._proUrl1 = @"";
            this._proUrl1Bak = @"";
            this._proPicImg1 = @"";
            this._proPicImg1Bak = @"";
            this._proTitle2 = @"";
            this._proTitle2Bak = @"";
            this._proH21 = @""; 
            this._proH21Bak = @""; 
            this._proText21 = @"";
            this._proText21Bak = @"";
            this._proH22 = @"";
            this._proH22Bak = @"";
            this._proText22 = @"";
            this._proText22Bak = @"";
            this._proPrice2 = @"";
            this._proPrice2Bak = @"";
            this._proUrl2 = @"";
            this._proUrl2Bak = @"";
            this._proPicImg2 = @"";
            this._proPicImg2Bak = @"";
            this._reason = @"";
            this._phoneLibRelationsBak = @"";
            this._phoneLibRelations = @"";
            this._appLibRelationsBak = @"";
            this._appLibRelations = @"";
            this._imageLibRelationsBak = @"";
            this._imageLibRelations = @""; 
            // Uses local time, not UTC, so two objects built at the same instant on machines in
            // different time zones get different values.
            this._lastUpdateTime = System.DateTime.Now;
		}
		#endregion

        /// <summary>
        /// Runs once per application domain, before the first access to a static member or the
        /// first instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static JW_SeniorGoodsCardSubChain()
        {
            // The table name comes from the same helper that supplies the property-change names.
            TableName = tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(27210);
            // Builds a one-entry list whose key name comes from the same call and argument as
            // UUID's change notification, which ties the primary key to the UUID column.
            Primarykey = new List<string>(){tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20266),};
        }
	}
}
