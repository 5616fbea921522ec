/*
 * Holds one record's values as a change-notifying object: identifiers, status numbers and enums, a
 * title and two URLs, four numbered goods slots of title, text, URL and picture, pause and repeat
 * settings, a reason and a last-update time, with most editable values paired with a ...Bak twin.
 * Values enter by two paths: public property setters, which raise PropertyChanged on every
 * assignment, and the SqlSet methods, which convert a loosely typed object and write the backing
 * field with no event. The SqlGet methods read the raw fields back, turning enums into short. Copy
 * pulls every property from another instance through the setters, and a static constructor fixes
 * the shared TableName and Primarykey.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Editor.Domain.CommEnum;
using System.Runtime.CompilerServices;

namespace Editor.Domain.EditorDB
{
	/// <summary>
	/// Every property and method is virtual, so a subclass can override any getter, setter, SqlSet
	/// or SqlGet; Copy calls the public setters, so overridden setters run during a copy too. The
	/// only static state is the two fields below, shared by every instance; each instance keeps its
	/// own event subscribers.
	/// </summary>
	public class JW_SeniorGoodsWindow : INotifyPropertyChanged
	{
		/// <summary>
		/// Assigned once by the static constructor from EncodedStrings.Get(28114) before any member
		/// of the class is first used; readonly prevents reassignment afterwards.
		/// </summary>
		public static readonly string TableName;
		/// <summary>
		/// Holds exactly one entry, produced by the same EncodedStrings.Get(20266) lookup that the
		/// UUID setter passes to NotifyPropertyChanged, so the key entry and UUID's change
		/// notification carry the same string. readonly fixes only the reference: callers can still
		/// add to or remove from the list, and such changes are seen by every user of the class.
		/// </summary>
		public static readonly List<string> Primarykey;

		#region Properties
        /// <summary>
        /// Each property follows one pattern: the getter returns the backing field and the setter
        /// stores the value and then calls NotifyPropertyChanged with a name fetched from
        /// EncodedStrings. The event fires on every assignment, even when the new value equals the
        /// old one, so assigning UUID = 5 twice raises two events. Writing through the matching
        /// SqlSet method instead changes the field silently.
        /// </summary>
        private long _uuid; public virtual long UUID { [MethodImpl(MethodImplOptions.NoInlining)] get { return _uuid; } [MethodImpl(MethodImplOptions.NoInlining)] set { _uuid=value; this.NotifyPropertyChanged(EncodedStrings.Get(20266)); } }
        private long _id; public virtual long ID { [MethodImpl(MethodImplOptions.NoInlining)] get { return _id; } [MethodImpl(MethodImplOptions.NoInlining)] set { _id=value; this.NotifyPropertyChanged(EncodedStrings.Get(18064)); } }
        private long _planUUID; public virtual long PlanUUID { [MethodImpl(MethodImplOptions.NoInlining)] get { return _planUUID; } [MethodImpl(MethodImplOptions.NoInlining)] set { _planUUID=value; this.NotifyPropertyChanged(EncodedStrings.Get(21122)); } }
        private long _planID; public virtual long PlanID { [MethodImpl(MethodImplOptions.NoInlining)] get { return _planID; } [MethodImpl(MethodImplOptions.NoInlining)] set { _planID=value; this.NotifyPropertyChanged(EncodedStrings.Get(18396)); } }
        private long _groupUUID; public virtual long GroupUUID { [MethodImpl(MethodImplOptions.NoInlining)] get { return _groupUUID; } [MethodImpl(MethodImplOptions.NoInlining)] set { _groupUUID=value; this.NotifyPropertyChanged(EncodedStrings.Get(21142)); } }
        private long _groupID; public virtual long GroupID { [MethodImpl(MethodImplOptions.NoInlining)] get { return _groupID; } [MethodImpl(MethodImplOptions.NoInlining)] set { _groupID=value; this.NotifyPropertyChanged(EncodedStrings.Get(18412)); } }
        /// <summary>
        /// ConflictsStatus and RepeatStatus are plain ints with no enum or range check; any int is
        /// stored as given. Their SqlSet methods use Convert.ToInt32, so an incoming value outside
        /// int range throws OverflowException rather than being truncated.
        /// </summary>
        private int _conflictsStatus; public virtual int ConflictsStatus { [MethodImpl(MethodImplOptions.NoInlining)] get { return _conflictsStatus; } [MethodImpl(MethodImplOptions.NoInlining)] set { _conflictsStatus=value; this.NotifyPropertyChanged(EncodedStrings.Get(21164)); } }
        private int _repeatStatus; public virtual int RepeatStatus { [MethodImpl(MethodImplOptions.NoInlining)] get { return _repeatStatus; } [MethodImpl(MethodImplOptions.NoInlining)] set { _repeatStatus=value; this.NotifyPropertyChanged(EncodedStrings.Get(21198)); } }
        /// <summary>
        /// OnlineStatus is the one enum the constructor sets explicitly, to EOnlineStatus.None; the
        /// other enum fields (Tag, TagBak, Pause, PauseBak) start at the enum default, numeric 0,
        /// whether or not a named member has that value. Setters accept any value of the enum type,
        /// including numbers with no named member.
        /// </summary>
        private Editor.Domain.CommEnum.EOnlineStatus _onlineStatus; public virtual Editor.Domain.CommEnum.EOnlineStatus OnlineStatus { [MethodImpl(MethodImplOptions.NoInlining)] get { return _onlineStatus; } [MethodImpl(MethodImplOptions.NoInlining)] set { _onlineStatus=value; this.NotifyPropertyChanged(EncodedStrings.Get(20662)); } }
        /// <summary>
        /// LocalStatus is a free string starting as string.Empty; the property setter also accepts
        /// null, and a null stored here passes through Copy and SqlGetLocalStatus unchanged, while
        /// SqlSetLocalStatus(null) yields string.Empty because Convert.ToString returns empty for a
        /// null object.
        /// </summary>
        private string _localStatus; public virtual string LocalStatus { [MethodImpl(MethodImplOptions.NoInlining)] get { return _localStatus; } [MethodImpl(MethodImplOptions.NoInlining)] set { _localStatus=value; this.NotifyPropertyChanged(EncodedStrings.Get(20636)); } }
        /// <summary>
        /// Tag and TagBak form a pair, like the other ...Bak members; nothing in this class copies
        /// one into the other or compares them, so keeping them in step is up to callers. Copy and
        /// the SqlSet/SqlGet methods treat each twin as an independent value.
        /// </summary>
        private Editor.Domain.CommEnum.ETagType _tag; public virtual Editor.Domain.CommEnum.ETagType Tag { [MethodImpl(MethodImplOptions.NoInlining)] get { return _tag; } [MethodImpl(MethodImplOptions.NoInlining)] set { _tag=value; this.NotifyPropertyChanged(EncodedStrings.Get(20374)); } }
        private Editor.Domain.CommEnum.ETagType _tagBak; public virtual Editor.Domain.CommEnum.ETagType TagBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _tagBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _tagBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(20716)); } }
        /// <summary>
        /// Title, ShowUrl and TargetUrl each have a ...Bak twin and all start as string.Empty; no
        /// format check is made on the URL strings, so any text, including null, can be assigned
        /// through the property.
        /// </summary>
        private string _title; public virtual string Title { [MethodImpl(MethodImplOptions.NoInlining)] get { return _title; } [MethodImpl(MethodImplOptions.NoInlining)] set { _title=value; this.NotifyPropertyChanged(EncodedStrings.Get(21226)); } }
        private string _titleBak; public virtual string TitleBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _titleBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _titleBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(21240)); } }
        private string _showUrl; public virtual string ShowUrl { [MethodImpl(MethodImplOptions.NoInlining)] get { return _showUrl; } [MethodImpl(MethodImplOptions.NoInlining)] set { _showUrl=value; this.NotifyPropertyChanged(EncodedStrings.Get(21368)); } }
        private string _showUrlBak; public virtual string ShowUrlBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _showUrlBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _showUrlBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(21386)); } }
        private string _targetUrl; public virtual string TargetUrl { [MethodImpl(MethodImplOptions.NoInlining)] get { return _targetUrl; } [MethodImpl(MethodImplOptions.NoInlining)] set { _targetUrl=value; this.NotifyPropertyChanged(EncodedStrings.Get(21410)); } }
        private string _targetUrlBak; public virtual string TargetUrlBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _targetUrlBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _targetUrlBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(21432)); } }
        /// <summary>
        /// The goods members repeat one shape for slots 1 through 4: Title, Text and Url with their
        /// ...Bak twins here, and the Pic pair further down. The slot number is part of the member
        /// name only; there is no array or index, so code that walks the slots must name each
        /// member, as Copy and the constructor do.
        /// </summary>
        private string _goods1Title; public virtual string Goods1Title { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods1Title; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods1Title=value; this.NotifyPropertyChanged(EncodedStrings.Get(27266)); } }
        private string _goods1TitleBak; public virtual string Goods1TitleBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods1TitleBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods1TitleBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(27292)); } }
        private string _goods1Text; public virtual string Goods1Text { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods1Text; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods1Text=value; this.NotifyPropertyChanged(EncodedStrings.Get(27324)); } }
        private string _goods1TextBak; public virtual string Goods1TextBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods1TextBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods1TextBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(27348)); } }
        private string _goods1Url; public virtual string Goods1Url { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods1Url; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods1Url=value; this.NotifyPropertyChanged(EncodedStrings.Get(27378)); } }
        private string _goods1UrlBak; public virtual string Goods1UrlBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods1UrlBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods1UrlBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(27400)); } }
        private string _goods2Title; public virtual string Goods2Title { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods2Title; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods2Title=value; this.NotifyPropertyChanged(EncodedStrings.Get(27428)); } }
        private string _goods2TitleBak; public virtual string Goods2TitleBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods2TitleBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods2TitleBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(27454)); } }
        private string _goods2Text; public virtual string Goods2Text { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods2Text; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods2Text=value; this.NotifyPropertyChanged(EncodedStrings.Get(27486)); } }
        private string _goods2TextBak; public virtual string Goods2TextBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods2TextBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods2TextBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(27510)); } }
        private string _goods2Url; public virtual string Goods2Url { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods2Url; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods2Url=value; this.NotifyPropertyChanged(EncodedStrings.Get(27540)); } }
        private string _goods2UrlBak; public virtual string Goods2UrlBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods2UrlBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods2UrlBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(27562)); } }
        private string _goods3Title; public virtual string Goods3Title { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods3Title; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods3Title=value; this.NotifyPropertyChanged(EncodedStrings.Get(27590)); } }
        private string _goods3TitleBak; public virtual string Goods3TitleBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods3TitleBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods3TitleBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(27616)); } }
        private string _goods3Text; public virtual string Goods3Text { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods3Text; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods3Text=value; this.NotifyPropertyChanged(EncodedStrings.Get(27648)); } }
        private string _goods3TextBak; public virtual string Goods3TextBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods3TextBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods3TextBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(27672)); } }
        private string _goods3Url; public virtual string Goods3Url { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods3Url; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods3Url=value; this.NotifyPropertyChanged(EncodedStrings.Get(27702)); } }
        private string _goods3UrlBak; public virtual string Goods3UrlBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods3UrlBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods3UrlBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(27724)); } }
        private string _goods4Title; public virtual string Goods4Title { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods4Title; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods4Title=value; this.NotifyPropertyChanged(EncodedStrings.Get(27752)); } }
        private string _goods4TitleBak; public virtual string Goods4TitleBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods4TitleBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods4TitleBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(27778)); } }
        private string _goods4Text; public virtual string Goods4Text { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods4Text; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods4Text=value; this.NotifyPropertyChanged(EncodedStrings.Get(27810)); } }
        private string _goods4TextBak; public virtual string Goods4TextBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods4TextBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods4TextBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(27834)); } }
        private string _goods4Url; public virtual string Goods4Url { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods4Url; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods4Url=value; this.NotifyPropertyChanged(EncodedStrings.Get(27864)); } }
        private string _goods4UrlBak; public virtual string Goods4UrlBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods4UrlBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods4UrlBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(27886)); } }
        /// <summary>
        /// The four Pic pairs are declared after all the Title/Text/Url groups rather than inside
        /// each slot; Copy, the SqlSet/SqlGet methods and the constructor follow the same order.
        /// </summary>
        private string _goods1Pic; public virtual string Goods1Pic { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods1Pic; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods1Pic=value; this.NotifyPropertyChanged(EncodedStrings.Get(27914)); } }
        private string _goods1PicBak; public virtual string Goods1PicBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods1PicBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods1PicBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(27936)); } }
        private string _goods2Pic; public virtual string Goods2Pic { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods2Pic; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods2Pic=value; this.NotifyPropertyChanged(EncodedStrings.Get(27964)); } }
        private string _goods2PicBak; public virtual string Goods2PicBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods2PicBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods2PicBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(27986)); } }
        private string _goods3Pic; public virtual string Goods3Pic { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods3Pic; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods3Pic=value; this.NotifyPropertyChanged(EncodedStrings.Get(28014)); } }
        private string _goods3PicBak; public virtual string Goods3PicBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods3PicBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods3PicBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(28036)); } }
        private string _goods4Pic; public virtual string Goods4Pic { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods4Pic; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods4Pic=value; this.NotifyPropertyChanged(EncodedStrings.Get(28064)); } }
        private string _goods4PicBak; public virtual string Goods4PicBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _goods4PicBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _goods4PicBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(28086)); } }
        /// <summary>
        /// Pause and PauseBak are EPause enums handed out as short by SqlGetPause and
        /// SqlGetPauseBak and read back with an unboxing cast in their SqlSet methods.
        /// </summary>
        private Editor.Domain.CommEnum.EPause _pause; public virtual Editor.Domain.CommEnum.EPause Pause { [MethodImpl(MethodImplOptions.NoInlining)] get { return _pause; } [MethodImpl(MethodImplOptions.NoInlining)] set { _pause=value; this.NotifyPropertyChanged(EncodedStrings.Get(21728)); } }
        private Editor.Domain.CommEnum.EPause _pauseBak; public virtual Editor.Domain.CommEnum.EPause PauseBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _pauseBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _pauseBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(21742)); } }
        /// <summary>
        /// Repeat and RepeatBak are longs, separate from the int RepeatStatus above; their SqlSet
        /// methods use Convert.ToInt64, so a boxed int 3 or the string "3" both store 3.
        /// </summary>
        private long _repeat; public virtual long Repeat { [MethodImpl(MethodImplOptions.NoInlining)] get { return _repeat; } [MethodImpl(MethodImplOptions.NoInlining)] set { _repeat=value; this.NotifyPropertyChanged(EncodedStrings.Get(21762)); } }
        private long _repeatBak; public virtual long RepeatBak { [MethodImpl(MethodImplOptions.NoInlining)] get { return _repeatBak; } [MethodImpl(MethodImplOptions.NoInlining)] set { _repeatBak=value; this.NotifyPropertyChanged(EncodedStrings.Get(21778)); } }
        /// <summary>
        /// Reason has no ...Bak twin and starts as string.Empty.
        /// </summary>
        private string _reason; public virtual string Reason { [MethodImpl(MethodImplOptions.NoInlining)] get { return _reason; } [MethodImpl(MethodImplOptions.NoInlining)] set { _reason=value; this.NotifyPropertyChanged(EncodedStrings.Get(21800)); } }
        /// <summary>
        /// Set to DateTime.Now, local time, by the constructor, so a new instance carries its
        /// creation moment rather than DateTime.MinValue. Nothing in this class refreshes it when
        /// other properties change; callers must assign it themselves.
        /// </summary>
        private System.DateTime _lastUpdateTime; public virtual System.DateTime LastUpdateTime { [MethodImpl(MethodImplOptions.NoInlining)] get { return _lastUpdateTime; } [MethodImpl(MethodImplOptions.NoInlining)] set { _lastUpdateTime=value; this.NotifyPropertyChanged(EncodedStrings.Get(18010)); } }

		#endregion

		#region INotifyPropertyChanged成员

		/// <summary>
		/// Backing delegate for PropertyChanged; null until the first handler is added and again
		/// after the last one is removed.
		/// </summary>
		private event PropertyChangedEventHandler _propertyChanged;

		/// <summary>
		/// Custom add and remove accessors lock on this instance while combining or removing
		/// delegates, so two threads subscribing at the same moment each keep their handler. The
		/// lock is not taken when the event is raised.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged {
            [MethodImpl(MethodImplOptions.NoInlining)] add { lock(this) { _propertyChanged+=value; } }
			[MethodImpl(MethodImplOptions.NoInlining)] remove { lock(this) { _propertyChanged-=value; } }
		}

        /// <summary>
        /// Raises PropertyChanged synchronously on the calling thread with this object as sender
        /// and info as the property name; with no subscribers it does nothing. Every property
        /// setter calls it after writing its field, so a handler that throws makes the setter throw
        /// while the new value stays stored. It is public, so outside code can raise a notification
        /// for any name too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
		{
			if (_propertyChanged != null)
			{
				_propertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
		#endregion

        /// <summary>
        /// Copies every property of aSource onto this instance, one assignment per property in
        /// declaration order, through the public setters, so each of the 56 assignments raises its
        /// own PropertyChanged event even when the value does not change. String values are
        /// assigned by reference; strings cannot be changed in place, so later edits on one object
        /// do not show in the other. If a handler throws partway, properties assigned before it
        /// keep their new values and the rest keep their old ones. Subscribers of aSource are not
        /// copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Copy(JW_SeniorGoodsWindow aSource)
		{
			// Returning early rather than throwing means Copy(null) leaves every property as it
			// was and raises no event.
			if(aSource==null) { return; }

			// The identifier group comes first, starting with UUID, so a handler reacting to the
			// UUID notification still sees every later property holding its old value.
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
			this.Title = aSource.Title;
			this.TitleBak = aSource.TitleBak;
			this.ShowUrl = aSource.ShowUrl;
			this.ShowUrlBak = aSource.ShowUrlBak;
			this.TargetUrl = aSource.TargetUrl;
			this.TargetUrlBak = aSource.TargetUrlBak;
			this.Goods1Title = aSource.Goods1Title;
			this.Goods1TitleBak = aSource.Goods1TitleBak;
			this.Goods1Text = aSource.Goods1Text;
			this.Goods1TextBak = aSource.Goods1TextBak;
			this.Goods1Url = aSource.Goods1Url;
			this.Goods1UrlBak = aSource.Goods1UrlBak;
			this.Goods2Title = aSource.Goods2Title;
			this.Goods2TitleBak = aSource.Goods2TitleBak;
			this.Goods2Text = aSource.Goods2Text;
			this.Goods2TextBak = aSource.Goods2TextBak;
			this.Goods2Url = aSource.Goods2Url;
			this.Goods2UrlBak = aSource.Goods2UrlBak;
			this.Goods3Title = aSource.Goods3Title;
			this.Goods3TitleBak = aSource.Goods3TitleBak;
			this.Goods3Text = aSource.Goods3Text;
			this.Goods3TextBak = aSource.Goods3TextBak;
			this.Goods3Url = aSource.Goods3Url;
			this.Goods3UrlBak = aSource.Goods3UrlBak;
			this.Goods4Title = aSource.Goods4Title;
			this.Goods4TitleBak = aSource.Goods4TitleBak;
			this.Goods4Text = aSource.Goods4Text;
			this.Goods4TextBak = aSource.Goods4TextBak;
			this.Goods4Url = aSource.Goods4Url;
			this.Goods4UrlBak = aSource.Goods4UrlBak;
			this.Goods1Pic = aSource.Goods1Pic;
			this.Goods1PicBak = aSource.Goods1PicBak;
			this.Goods2Pic = aSource.Goods2Pic;
			this.Goods2PicBak = aSource.Goods2PicBak;
			this.Goods3Pic = aSource.Goods3Pic;
			this.Goods3PicBak = aSource.Goods3PicBak;
			this.Goods4Pic = aSource.Goods4Pic;
			this.Goods4PicBak = aSource.Goods4PicBak;
			this.Pause = aSource.Pause;
			this.PauseBak = aSource.PauseBak;
			this.Repeat = aSource.Repeat;
			this.RepeatBak = aSource.RepeatBak;
			this.Reason = aSource.Reason;
			this.LastUpdateTime = aSource.LastUpdateTime;

		}
        /// <summary>
        /// The SqlSet methods write the backing field directly, so no PropertyChanged event fires.
        /// The numeric ones use Convert: SqlSetUUID accepts a boxed int, long, decimal or numeric
        /// string, so 42, 42L and "42" all store 42, a double such as 3.7 rounds to 4, and null
        /// gives 0. DBNull.Value is not convertible to a number and throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUUID(Object value) { this._uuid=Convert.ToInt64(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetID(Object value) { this._id=Convert.ToInt64(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanUUID(Object value) { this._planUUID=Convert.ToInt64(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanID(Object value) { this._planID=Convert.ToInt64(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupUUID(Object value) { this._groupUUID=Convert.ToInt64(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupID(Object value) { this._groupID=Convert.ToInt64(value); }
        /// <summary>
        /// Convert.ToInt32 narrows: a boxed long 5 stores 5, but a long above int.MaxValue, such as
        /// 3000000000, throws OverflowException and leaves the field unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetConflictsStatus(Object value) { this._conflictsStatus=Convert.ToInt32(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatStatus(Object value) { this._repeatStatus=Convert.ToInt32(value); }
        /// <summary>
        /// Unlike the numeric setters, the enum setters unbox with (short)value, so value must be a
        /// boxed short exactly. A boxed int 1 or byte 1 throws InvalidCastException, and null
        /// throws NullReferenceException, before the field is written. A boxed short 1 becomes the
        /// EOnlineStatus value with number 1, named or not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetOnlineStatus(Object value) { this._onlineStatus=(EOnlineStatus)(short)value; }
        /// <summary>
        /// Convert.ToString turns both null and DBNull.Value into string.Empty, so string fields
        /// filled this way are never null; other objects are stored as their string form, for
        /// example a boxed 7 becomes "7".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLocalStatus(Object value) { this._localStatus=Convert.ToString(value); }
        /// <summary>
        /// Tag and TagBak use the same exact-short unboxing rule as SqlSetOnlineStatus, so the
        /// caller must hand over a short, not an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTag(Object value) { this._tag=(ETagType)(short)value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTagBak(Object value) { this._tagBak=(ETagType)(short)value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle(Object value) { this._title=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitleBak(Object value) { this._titleBak=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrl(Object value) { this._showUrl=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrlBak(Object value) { this._showUrlBak=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrl(Object value) { this._targetUrl=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrlBak(Object value) { this._targetUrlBak=Convert.ToString(value); }
        /// <summary>
        /// The twenty-four goods string setters, six per slot, all behave like SqlSetLocalStatus:
        /// null and DBNull.Value become string.Empty and no event fires.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods1Title(Object value) { this._goods1Title=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods1TitleBak(Object value) { this._goods1TitleBak=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods1Text(Object value) { this._goods1Text=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods1TextBak(Object value) { this._goods1TextBak=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods1Url(Object value) { this._goods1Url=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods1UrlBak(Object value) { this._goods1UrlBak=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods2Title(Object value) { this._goods2Title=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods2TitleBak(Object value) { this._goods2TitleBak=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods2Text(Object value) { this._goods2Text=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods2TextBak(Object value) { this._goods2TextBak=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods2Url(Object value) { this._goods2Url=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods2UrlBak(Object value) { this._goods2UrlBak=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods3Title(Object value) { this._goods3Title=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods3TitleBak(Object value) { this._goods3TitleBak=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods3Text(Object value) { this._goods3Text=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods3TextBak(Object value) { this._goods3TextBak=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods3Url(Object value) { this._goods3Url=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods3UrlBak(Object value) { this._goods3UrlBak=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods4Title(Object value) { this._goods4Title=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods4TitleBak(Object value) { this._goods4TitleBak=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods4Text(Object value) { this._goods4Text=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods4TextBak(Object value) { this._goods4TextBak=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods4Url(Object value) { this._goods4Url=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods4UrlBak(Object value) { this._goods4UrlBak=Convert.ToString(value); }
        /// <summary>
        /// The eight picture setters follow the same string rule, covering the four Pic/PicBak
        /// pairs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods1Pic(Object value) { this._goods1Pic=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods1PicBak(Object value) { this._goods1PicBak=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods2Pic(Object value) { this._goods2Pic=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods2PicBak(Object value) { this._goods2PicBak=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods3Pic(Object value) { this._goods3Pic=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods3PicBak(Object value) { this._goods3PicBak=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods4Pic(Object value) { this._goods4Pic=Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGoods4PicBak(Object value) { this._goods4PicBak=Convert.ToString(value); }
        /// <summary>
        /// Pause and PauseBak again require a boxed short; SqlGetPause returns that same type, so
        /// passing SqlGetPause() of one instance to SqlSetPause of another restores the value
        /// exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPause(Object value) { this._pause=(EPause)(short)value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPauseBak(Object value) { this._pauseBak=(EPause)(short)value; }
        /// <summary>
        /// These take any convertible value, unlike the short-only Pause setters just above, so a
        /// long, an int or a numeric string is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeat(Object value) { this._repeat=Convert.ToInt64(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatBak(Object value) { this._repeatBak=Convert.ToInt64(value); }
        /// <summary>
        /// Like the other string setters, null becomes string.Empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetReason(Object value) { this._reason=Convert.ToString(value); }
        /// <summary>
        /// Convert.ToDateTime returns a boxed DateTime unchanged, parses a string with the current
        /// culture (throwing FormatException if it cannot), and maps null to DateTime.MinValue; a
        /// boxed number throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLastUpdateTime(Object value) { this._lastUpdateTime=Convert.ToDateTime(value); }

        /// <summary>
        /// The SqlGet methods return the backing fields without raising events and without calling
        /// the virtual getters, so an overridden property getter does not change what they return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetUUID() { return _uuid; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetID() { return _id; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanUUID() { return _planUUID; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanID() { return _planID; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupUUID() { return _groupUUID; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupID() { return _groupID; }
        /// <summary>
        /// Return the stored ints unchanged; no range is enforced, so negative values come back as
        /// stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetConflictsStatus() { return _conflictsStatus; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetRepeatStatus() { return _repeatStatus; }
        /// <summary>
        /// Returns the enum's numeric value as a short, the exact type SqlSetOnlineStatus unboxes,
        /// so feeding this result back into that setter restores the same value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetOnlineStatus() { return (short)_onlineStatus; }
        /// <summary>
        /// Returns the field as is, which may be null if the property setter or Copy stored null,
        /// even though the constructor and the string SqlSet methods never leave it null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetLocalStatus() { return _localStatus; }
        /// <summary>
        /// Tag and TagBak come back as short, matching the type SqlSetTag and SqlSetTagBak unbox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTag() { return (short)_tag; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTagBak() { return (short)_tagBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle() { return _title; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitleBak() { return _titleBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetShowUrl() { return _showUrl; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetShowUrlBak() { return _showUrlBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTargetUrl() { return _targetUrl; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTargetUrlBak() { return _targetUrlBak; }
        /// <summary>
        /// The goods getters return each slot's strings unchanged; null is possible only if a
        /// property setter or Copy stored one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods1Title() { return _goods1Title; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods1TitleBak() { return _goods1TitleBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods1Text() { return _goods1Text; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods1TextBak() { return _goods1TextBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods1Url() { return _goods1Url; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods1UrlBak() { return _goods1UrlBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods2Title() { return _goods2Title; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods2TitleBak() { return _goods2TitleBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods2Text() { return _goods2Text; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods2TextBak() { return _goods2TextBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods2Url() { return _goods2Url; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods2UrlBak() { return _goods2UrlBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods3Title() { return _goods3Title; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods3TitleBak() { return _goods3TitleBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods3Text() { return _goods3Text; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods3TextBak() { return _goods3TextBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods3Url() { return _goods3Url; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods3UrlBak() { return _goods3UrlBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods4Title() { return _goods4Title; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods4TitleBak() { return _goods4TitleBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods4Text() { return _goods4Text; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods4TextBak() { return _goods4TextBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods4Url() { return _goods4Url; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods4UrlBak() { return _goods4UrlBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods1Pic() { return _goods1Pic; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods1PicBak() { return _goods1PicBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods2Pic() { return _goods2Pic; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods2PicBak() { return _goods2PicBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods3Pic() { return _goods3Pic; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods3PicBak() { return _goods3PicBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods4Pic() { return _goods4Pic; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetGoods4PicBak() { return _goods4PicBak; }
        /// <summary>
        /// Pause values come back as short, the type SqlSetPause and SqlSetPauseBak need.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPause() { return (short)_pause; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPauseBak() { return (short)_pauseBak; }
        /// <summary>
        /// Repeat values come back as long, the same width they are stored in, so nothing is
        /// narrowed on the way out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeat() { return _repeat; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeatBak() { return _repeatBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetReason() { return _reason; }
        /// <summary>
        /// Returns the stored DateTime with its Kind unchanged; for a fresh instance that is the
        /// local creation time set by the constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime SqlGetLastUpdateTime() { return _lastUpdateTime; }

        /// <summary>
        /// Initializes fields directly rather than through the properties, so constructing raises
        /// no events. Every string field starts as string.Empty, so a new instance has no null
        /// strings; OnlineStatus is EOnlineStatus.None and LastUpdateTime the current local time.
        /// Numeric fields and the other enum fields keep their default 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JW_SeniorGoodsWindow()
		{
			_onlineStatus = EOnlineStatus.None;
			_localStatus = string.Empty;
			_title = string.Empty;
			_titleBak = string.Empty;
			_showUrl = string.Empty;
			_showUrlBak = string.Empty;
			_targetUrl = string.Empty;
			_targetUrlBak = string.Empty;
			_goods1Title = string.Empty;
			_goods1TitleBak = string.Empty;
			_goods1Text = string.Empty;
			_goods1TextBak = string.Empty;
			_goods1Url = string.Empty;
			_goods1UrlBak = string.Empty;
			_goods2Title = string.Empty;
			_goods2TitleBak = string.Empty;
			_goods2Text = string.Empty;
			_goods2TextBak = string.Empty;
			_goods2Url = string.Empty;
			_goods2UrlBak = string.Empty;
			_goods3Title = string.Empty;
			_goods3TitleBak = string.Empty;
			_goods3Text = string.Empty;
			_goods3TextBak = string.Empty;
			_goods3Url = string.Empty;
			_goods3UrlBak = string.Empty;
			_goods4Title = string.Empty;
			_goods4TitleBak = string.Empty;
			_goods4Text = string.Empty;
			_goods4TextBak = string.Empty;
			_goods4Url = string.Empty;
			_goods4UrlBak = string.Empty;
			_goods1Pic = string.Empty;
			_goods1PicBak = string.Empty;
			_goods2Pic = string.Empty;
			_goods2PicBak = string.Empty;
			_goods3Pic = string.Empty;
			_goods3PicBak = string.Empty;
			_goods4Pic = string.Empty;
			_goods4PicBak = string.Empty;
			_reason = string.Empty;
			// DateTime.Now has Kind Local, so code comparing this with UTC values must convert one
			// side first.
			_lastUpdateTime = System.DateTime.Now;

		}

        /// <summary>
        /// Runs once per application domain before the first access to a static member or the first
        /// instance is created, filling TableName and Primarykey from EncodedStrings. If
        /// EncodedStrings.Get throws here, the type fails with TypeInitializationException and
        /// cannot be used afterward in that domain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static JW_SeniorGoodsWindow()
        {
            TableName = EncodedStrings.Get(28114);
            Primarykey = new List<string>() {
                EncodedStrings.Get(20266)
            };
        }
    }
}
