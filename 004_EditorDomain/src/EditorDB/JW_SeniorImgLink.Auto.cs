/*
 * Holds one row of the JW_SeniorImgLink table as a bindable object: each column has a private
 * field and a virtual property whose setter stores the value and raises PropertyChanged with the
 * property's name. Data moves in and out by two separate paths. The public properties and Copy go
 * through the notifying setters, so bound listeners see every assignment. The SqlSet and SqlGet
 * methods read and write the fields directly, convert between Object and the column type, and
 * raise no event. Enum columns cross that boundary as Int16, and fifteen columns come with a Bak
 * twin that the code treats as an independent column.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows;

namespace Editor.Domain.EditorDB
{
	public partial class JW_SeniorImgLink : INotifyPropertyChanged
	{
		#region Field
		/// <summary>
		/// Identity columns: UUID is the only entry in Primarykey, declared in the other part of
		/// this class. ID and the Plan and Group values are plain longs with no checks here, so
		/// zero is a valid stored value.
		/// </summary>
		private long _UUID;
		private long _ID;
		private long _PlanUUID;
		private long _PlanID;
		private long _GroupUUID;
		private long _GroupID;
		/// <summary>
		/// Status values kept as raw Int32 rather than an enum; SqlSetConflictsStatus and
		/// SqlSetRepeatStatus use Convert.ToInt32, so a numeric value outside the Int32 range
		/// throws OverflowException.
		/// </summary>
		private Int32 _ConflictsStatus;
		private Int32 _RepeatStatus;
		/// <summary>
		/// Held as the enum but written to and read from the SQL methods as Int16; the constructor
		/// sets it to None.
		/// </summary>
		private Editor.Domain.CommEnum.EOnlineStatus _OnlineStatus;
		private String _LocalStatus;
		/// <summary>
		/// Fifteen columns, starting here, come as a value and Bak pair of the same type. Nothing
		/// in this class copies one into the other: setting Tag leaves TagBak unchanged, and each
		/// raises its own PropertyChanged.
		/// </summary>
		private Editor.Domain.CommEnum.ETagType _Tag;
		private Editor.Domain.CommEnum.ETagType _TagBak;
		private String _Title;
		private String _TitleBak;
		private String _DescText;
		private String _DescTextBak;
		private String _PicImg;
		private String _PicImgBak;
		private String _ShowUrl;
		private String _ShowUrlBak;
		private String _TargetUrl;
		private String _TargetUrlBak;
		private String _SubpathText1;
		private String _SubpathText1Bak;
		private String _SubpathUrl1;
		private String _SubpathUrl1Bak;
		private String _SubpathText2;
		private String _SubpathText2Bak;
		private String _SubpathUrl2;
		private String _SubpathUrl2Bak;
		private Editor.Domain.CommEnum.EPause _Pause;
		private Editor.Domain.CommEnum.EPause _PauseBak;
		/// <summary>
		/// Repeat and its twin are Int64, unlike RepeatStatus, which is Int32; the three are
		/// converted separately and not kept in step.
		/// </summary>
		private long _Repeat;
		private long _RepeatBak;
		private String _Reason;
		private String _PhoneLibRelationsBak;
		private String _PhoneLibRelations;
		private String _AppLibRelationsBak;
		private String _AppLibRelations;
		private String _ImageLibRelationsBak;
		private String _ImageLibRelations;
		/// <summary>
		/// Set to DateTime.Now by the constructor; no other setter in this class refreshes it when
		/// a column changes, so callers must assign it themselves if it is to track edits.
		/// </summary>
		private DateTime _LastUpdateTime;
		#endregion
		#region Properties
		/// <summary>
		/// Every setter below follows this pattern: store first, then notify, with no equality
		/// check. Assigning the value already held still raises PropertyChanged, and handlers that
		/// read the property see the new value.
		/// </summary>
		public virtual long UUID
		{
			get
			{
				return this._UUID;
			}
			set
			{
				this._UUID = value;
				NotifyPropertyChanged("UUID");
			}
		}
		public virtual long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				this._ID = value;
				NotifyPropertyChanged("ID");
			}
		}
		public virtual long PlanUUID
		{
			get
			{
				return this._PlanUUID;
			}
			set
			{
				this._PlanUUID = value;
				NotifyPropertyChanged("PlanUUID");
			}
		}
		public virtual long PlanID
		{
			get
			{
				return this._PlanID;
			}
			set
			{
				this._PlanID = value;
				NotifyPropertyChanged("PlanID");
			}
		}
		public virtual long GroupUUID
		{
			get
			{
				return this._GroupUUID;
			}
			set
			{
				this._GroupUUID = value;
				NotifyPropertyChanged("GroupUUID");
			}
		}
		public virtual long GroupID
		{
			get
			{
				return this._GroupID;
			}
			set
			{
				this._GroupID = value;
				NotifyPropertyChanged("GroupID");
			}
		}
		public virtual Int32 ConflictsStatus
		{
			get
			{
				return this._ConflictsStatus;
			}
			set
			{
				this._ConflictsStatus = value;
				NotifyPropertyChanged("ConflictsStatus");
			}
		}
		public virtual Int32 RepeatStatus
		{
			get
			{
				return this._RepeatStatus;
			}
			set
			{
				this._RepeatStatus = value;
				NotifyPropertyChanged("RepeatStatus");
			}
		}
		/// <summary>
		/// Enum-typed property; the setter accepts any value of the enum's underlying type,
		/// including ones with no named member, and stores it unchecked.
		/// </summary>
		public virtual Editor.Domain.CommEnum.EOnlineStatus OnlineStatus
		{
			get
			{
				return this._OnlineStatus;
			}
			set
			{
				this._OnlineStatus = value;
				NotifyPropertyChanged("OnlineStatus");
			}
		}
		public virtual String LocalStatus
		{
			get
			{
				return this._LocalStatus;
			}
			set
			{
				this._LocalStatus = value;
				NotifyPropertyChanged("LocalStatus");
			}
		}
		public virtual Editor.Domain.CommEnum.ETagType Tag
		{
			get
			{
				return this._Tag;
			}
			set
			{
				this._Tag = value;
				NotifyPropertyChanged("Tag");
			}
		}
		public virtual Editor.Domain.CommEnum.ETagType TagBak
		{
			get
			{
				return this._TagBak;
			}
			set
			{
				this._TagBak = value;
				NotifyPropertyChanged("TagBak");
			}
		}
		/// <summary>
		/// The constructor starts every string column at String.Empty, but this setter accepts
		/// null, so after a direct assignment consumers can see null here.
		/// </summary>
		public virtual String Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				this._Title = value;
				NotifyPropertyChanged("Title");
			}
		}
		public virtual String TitleBak
		{
			get
			{
				return this._TitleBak;
			}
			set
			{
				this._TitleBak = value;
				NotifyPropertyChanged("TitleBak");
			}
		}
		public virtual String DescText
		{
			get
			{
				return this._DescText;
			}
			set
			{
				this._DescText = value;
				NotifyPropertyChanged("DescText");
			}
		}
		public virtual String DescTextBak
		{
			get
			{
				return this._DescTextBak;
			}
			set
			{
				this._DescTextBak = value;
				NotifyPropertyChanged("DescTextBak");
			}
		}
		public virtual String PicImg
		{
			get
			{
				return this._PicImg;
			}
			set
			{
				this._PicImg = value;
				NotifyPropertyChanged("PicImg");
			}
		}
		public virtual String PicImgBak
		{
			get
			{
				return this._PicImgBak;
			}
			set
			{
				this._PicImgBak = value;
				NotifyPropertyChanged("PicImgBak");
			}
		}
		public virtual String ShowUrl
		{
			get
			{
				return this._ShowUrl;
			}
			set
			{
				this._ShowUrl = value;
				NotifyPropertyChanged("ShowUrl");
			}
		}
		public virtual String ShowUrlBak
		{
			get
			{
				return this._ShowUrlBak;
			}
			set
			{
				this._ShowUrlBak = value;
				NotifyPropertyChanged("ShowUrlBak");
			}
		}
		public virtual String TargetUrl
		{
			get
			{
				return this._TargetUrl;
			}
			set
			{
				this._TargetUrl = value;
				NotifyPropertyChanged("TargetUrl");
			}
		}
		public virtual String TargetUrlBak
		{
			get
			{
				return this._TargetUrlBak;
			}
			set
			{
				this._TargetUrlBak = value;
				NotifyPropertyChanged("TargetUrlBak");
			}
		}
		public virtual String SubpathText1
		{
			get
			{
				return this._SubpathText1;
			}
			set
			{
				this._SubpathText1 = value;
				NotifyPropertyChanged("SubpathText1");
			}
		}
		public virtual String SubpathText1Bak
		{
			get
			{
				return this._SubpathText1Bak;
			}
			set
			{
				this._SubpathText1Bak = value;
				NotifyPropertyChanged("SubpathText1Bak");
			}
		}
		public virtual String SubpathUrl1
		{
			get
			{
				return this._SubpathUrl1;
			}
			set
			{
				this._SubpathUrl1 = value;
				NotifyPropertyChanged("SubpathUrl1");
			}
		}
		public virtual String SubpathUrl1Bak
		{
			get
			{
				return this._SubpathUrl1Bak;
			}
			set
			{
				this._SubpathUrl1Bak = value;
				NotifyPropertyChanged("SubpathUrl1Bak");
			}
		}
		public virtual String SubpathText2
		{
			get
			{
				return this._SubpathText2;
			}
			set
			{
				this._SubpathText2 = value;
				NotifyPropertyChanged("SubpathText2");
			}
		}
		public virtual String SubpathText2Bak
		{
			get
			{
				return this._SubpathText2Bak;
			}
			set
			{
				this._SubpathText2Bak = value;
				NotifyPropertyChanged("SubpathText2Bak");
			}
		}
		public virtual String SubpathUrl2
		{
			get
			{
				return this._SubpathUrl2;
			}
			set
			{
				this._SubpathUrl2 = value;
				NotifyPropertyChanged("SubpathUrl2");
			}
		}
		public virtual String SubpathUrl2Bak
		{
			get
			{
				return this._SubpathUrl2Bak;
			}
			set
			{
				this._SubpathUrl2Bak = value;
				NotifyPropertyChanged("SubpathUrl2Bak");
			}
		}
		/// <summary>
		/// Like Tag and OnlineStatus, this round-trips through SqlGetPause and SqlSetPause as
		/// Int16.
		/// </summary>
		public virtual Editor.Domain.CommEnum.EPause Pause
		{
			get
			{
				return this._Pause;
			}
			set
			{
				this._Pause = value;
				NotifyPropertyChanged("Pause");
			}
		}
		public virtual Editor.Domain.CommEnum.EPause PauseBak
		{
			get
			{
				return this._PauseBak;
			}
			set
			{
				this._PauseBak = value;
				NotifyPropertyChanged("PauseBak");
			}
		}
		public virtual long Repeat
		{
			get
			{
				return this._Repeat;
			}
			set
			{
				this._Repeat = value;
				NotifyPropertyChanged("Repeat");
			}
		}
		public virtual long RepeatBak
		{
			get
			{
				return this._RepeatBak;
			}
			set
			{
				this._RepeatBak = value;
				NotifyPropertyChanged("RepeatBak");
			}
		}
		public virtual String Reason
		{
			get
			{
				return this._Reason;
			}
			set
			{
				this._Reason = value;
				NotifyPropertyChanged("Reason");
			}
		}
		/// <summary>
		/// Each of the three Relations columns lists its Bak twin first, and Copy keeps that order,
		/// so PropertyChanged for the Bak name fires before the one for the live name.
		/// </summary>
		public virtual String PhoneLibRelationsBak
		{
			get
			{
				return this._PhoneLibRelationsBak;
			}
			set
			{
				this._PhoneLibRelationsBak = value;
				NotifyPropertyChanged("PhoneLibRelationsBak");
			}
		}
		public virtual String PhoneLibRelations
		{
			get
			{
				return this._PhoneLibRelations;
			}
			set
			{
				this._PhoneLibRelations = value;
				NotifyPropertyChanged("PhoneLibRelations");
			}
		}
		public virtual String AppLibRelationsBak
		{
			get
			{
				return this._AppLibRelationsBak;
			}
			set
			{
				this._AppLibRelationsBak = value;
				NotifyPropertyChanged("AppLibRelationsBak");
			}
		}
		public virtual String AppLibRelations
		{
			get
			{
				return this._AppLibRelations;
			}
			set
			{
				this._AppLibRelations = value;
				NotifyPropertyChanged("AppLibRelations");
			}
		}
		public virtual String ImageLibRelationsBak
		{
			get
			{
				return this._ImageLibRelationsBak;
			}
			set
			{
				this._ImageLibRelationsBak = value;
				NotifyPropertyChanged("ImageLibRelationsBak");
			}
		}
		public virtual String ImageLibRelations
		{
			get
			{
				return this._ImageLibRelations;
			}
			set
			{
				this._ImageLibRelations = value;
				NotifyPropertyChanged("ImageLibRelations");
			}
		}
		/// <summary>
		/// No other setter touches this value; assigning it raises PropertyChanged like the rest.
		/// </summary>
		public virtual DateTime LastUpdateTime
		{
			get
			{
				return this._LastUpdateTime;
			}
			set
			{
				this._LastUpdateTime = value;
				NotifyPropertyChanged("LastUpdateTime");
			}
		}
		#endregion
		#region INotifyPropertyChanged Members
		/// <summary>
		/// Subscribers belong to this instance only; Copy assigns properties, so it never carries
		/// subscriptions from the source to the target.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Public, so any caller can raise the event with any name. Each setter passes its own name
		/// as a literal string, so renaming a property means changing that string too, or bound
		/// listeners keep watching the old name.
		/// </summary>
		public void NotifyPropertyChanged(String info)
		{
			// With no subscriber attached the call does nothing rather than throwing.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
		#endregion
		#region Method
		/// <summary>
		/// Overwrites all 42 columns of this row with the source's values through the public
		/// setters. This object raises PropertyChanged once per column, 42 events in total, even
		/// for values that were already equal. String references are shared with the source; enums,
		/// numbers and the DateTime are value copies.
		/// </summary>
		public virtual void Copy(JW_SeniorImgLink aSource)
		{
			// A null source leaves this object untouched and raises no event.
			if (aSource != null)
			{
				// UUID is copied too, so after Copy both objects carry the same primary key value.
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
				this.DescText = aSource.DescText;
				this.DescTextBak = aSource.DescTextBak;
				this.PicImg = aSource.PicImg;
				this.PicImgBak = aSource.PicImgBak;
				this.ShowUrl = aSource.ShowUrl;
				this.ShowUrlBak = aSource.ShowUrlBak;
				this.TargetUrl = aSource.TargetUrl;
				this.TargetUrlBak = aSource.TargetUrlBak;
				this.SubpathText1 = aSource.SubpathText1;
				this.SubpathText1Bak = aSource.SubpathText1Bak;
				this.SubpathUrl1 = aSource.SubpathUrl1;
				this.SubpathUrl1Bak = aSource.SubpathUrl1Bak;
				this.SubpathText2 = aSource.SubpathText2;
				this.SubpathText2Bak = aSource.SubpathText2Bak;
				this.SubpathUrl2 = aSource.SubpathUrl2;
				this.SubpathUrl2Bak = aSource.SubpathUrl2Bak;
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
				// The source's timestamp is copied as is, not replaced with the current time.
				this.LastUpdateTime = aSource.LastUpdateTime;
			}
		}
		/// <summary>
		/// Loader-side setter: it writes the field directly and bypasses the property, so no
		/// PropertyChanged is raised and a bound view does not see the change. Convert.ToInt64
		/// turns null into 0, parses numeric strings, throws FormatException for non-numeric text
		/// and InvalidCastException for DBNull.Value.
		/// </summary>
		public virtual void SqlSetUUID(Object value)
		{
			this._UUID = Convert.ToInt64(value);
		}
		public virtual void SqlSetID(Object value)
		{
			this._ID = Convert.ToInt64(value);
		}
		public virtual void SqlSetPlanUUID(Object value)
		{
			this._PlanUUID = Convert.ToInt64(value);
		}
		public virtual void SqlSetPlanID(Object value)
		{
			this._PlanID = Convert.ToInt64(value);
		}
		public virtual void SqlSetGroupUUID(Object value)
		{
			this._GroupUUID = Convert.ToInt64(value);
		}
		public virtual void SqlSetGroupID(Object value)
		{
			this._GroupID = Convert.ToInt64(value);
		}
		public virtual void SqlSetConflictsStatus(Object value)
		{
			// Convert.ToInt32 throws OverflowException for a value outside Int32, for example a
			// long of 3000000000.
			this._ConflictsStatus = Convert.ToInt32(value);
		}
		public virtual void SqlSetRepeatStatus(Object value)
		{
			this._RepeatStatus = Convert.ToInt32(value);
		}
		public virtual void SqlSetOnlineStatus(Object value)
		{
			// A direct unbox, not a conversion: value must be a boxed Int16. A boxed Int32 or long
			// with the same number throws InvalidCastException, and null throws
			// NullReferenceException. The same holds for the Tag, TagBak, Pause and PauseBak
			// setters.
			this._OnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(Int16)value;
		}
		public virtual void SqlSetLocalStatus(Object value)
		{
			// Convert.ToString gives String.Empty for null or DBNull.Value, so string columns
			// never become null by this path; other objects are stored as their ToString text.
			this._LocalStatus = Convert.ToString(value);
		}
		public virtual void SqlSetTag(Object value)
		{
			this._Tag = (Editor.Domain.CommEnum.ETagType)(Int16)value;
		}
		public virtual void SqlSetTagBak(Object value)
		{
			this._TagBak = (Editor.Domain.CommEnum.ETagType)(Int16)value;
		}
		public virtual void SqlSetTitle(Object value)
		{
			this._Title = Convert.ToString(value);
		}
		public virtual void SqlSetTitleBak(Object value)
		{
			this._TitleBak = Convert.ToString(value);
		}
		public virtual void SqlSetDescText(Object value)
		{
			this._DescText = Convert.ToString(value);
		}
		public virtual void SqlSetDescTextBak(Object value)
		{
			this._DescTextBak = Convert.ToString(value);
		}
		public virtual void SqlSetPicImg(Object value)
		{
			this._PicImg = Convert.ToString(value);
		}
		public virtual void SqlSetPicImgBak(Object value)
		{
			this._PicImgBak = Convert.ToString(value);
		}
		public virtual void SqlSetShowUrl(Object value)
		{
			this._ShowUrl = Convert.ToString(value);
		}
		public virtual void SqlSetShowUrlBak(Object value)
		{
			this._ShowUrlBak = Convert.ToString(value);
		}
		public virtual void SqlSetTargetUrl(Object value)
		{
			this._TargetUrl = Convert.ToString(value);
		}
		public virtual void SqlSetTargetUrlBak(Object value)
		{
			this._TargetUrlBak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText1(Object value)
		{
			this._SubpathText1 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText1Bak(Object value)
		{
			this._SubpathText1Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl1(Object value)
		{
			this._SubpathUrl1 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl1Bak(Object value)
		{
			this._SubpathUrl1Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText2(Object value)
		{
			this._SubpathText2 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText2Bak(Object value)
		{
			this._SubpathText2Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl2(Object value)
		{
			this._SubpathUrl2 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl2Bak(Object value)
		{
			this._SubpathUrl2Bak = Convert.ToString(value);
		}
		public virtual void SqlSetPause(Object value)
		{
			this._Pause = (Editor.Domain.CommEnum.EPause)(Int16)value;
		}
		public virtual void SqlSetPauseBak(Object value)
		{
			this._PauseBak = (Editor.Domain.CommEnum.EPause)(Int16)value;
		}
		public virtual void SqlSetRepeat(Object value)
		{
			this._Repeat = Convert.ToInt64(value);
		}
		public virtual void SqlSetRepeatBak(Object value)
		{
			this._RepeatBak = Convert.ToInt64(value);
		}
		public virtual void SqlSetReason(Object value)
		{
			this._Reason = Convert.ToString(value);
		}
		public virtual void SqlSetPhoneLibRelationsBak(Object value)
		{
			this._PhoneLibRelationsBak = Convert.ToString(value);
		}
		public virtual void SqlSetPhoneLibRelations(Object value)
		{
			this._PhoneLibRelations = Convert.ToString(value);
		}
		public virtual void SqlSetAppLibRelationsBak(Object value)
		{
			this._AppLibRelationsBak = Convert.ToString(value);
		}
		public virtual void SqlSetAppLibRelations(Object value)
		{
			this._AppLibRelations = Convert.ToString(value);
		}
		public virtual void SqlSetImageLibRelationsBak(Object value)
		{
			this._ImageLibRelationsBak = Convert.ToString(value);
		}
		public virtual void SqlSetImageLibRelations(Object value)
		{
			this._ImageLibRelations = Convert.ToString(value);
		}
		public virtual void SqlSetLastUpdateTime(Object value)
		{
			// Convert.ToDateTime gives DateTime.MinValue for null, parses strings with the current
			// culture, and throws for DBNull.Value.
			this._LastUpdateTime = Convert.ToDateTime(value);
		}
		/// <summary>
		/// Persistence getters read the fields directly and return each column's storage type; none
		/// raises an event or replaces a null string.
		/// </summary>
		public virtual Int64 SqlGetUUID()
		{
			return this._UUID;
		}
		public virtual Int64 SqlGetID()
		{
			return this._ID;
		}
		public virtual Int64 SqlGetPlanUUID()
		{
			return this._PlanUUID;
		}
		public virtual Int64 SqlGetPlanID()
		{
			return this._PlanID;
		}
		public virtual Int64 SqlGetGroupUUID()
		{
			return this._GroupUUID;
		}
		public virtual Int64 SqlGetGroupID()
		{
			return this._GroupID;
		}
		public virtual Int32 SqlGetConflictsStatus()
		{
			return this._ConflictsStatus;
		}
		public virtual Int32 SqlGetRepeatStatus()
		{
			return this._RepeatStatus;
		}
		/// <summary>
		/// Narrowed to Int16 so that SqlSetOnlineStatus can unbox the same value back. For an enum
		/// value whose underlying integer is 3, this returns 3, and passing that boxed short to
		/// SqlSetOnlineStatus restores it.
		/// </summary>
		public virtual Int16 SqlGetOnlineStatus()
		{
			return (Int16)this._OnlineStatus;
		}
		public virtual String SqlGetLocalStatus()
		{
			return this._LocalStatus;
		}
		public virtual Int16 SqlGetTag()
		{
			return (Int16)this._Tag;
		}
		public virtual Int16 SqlGetTagBak()
		{
			return (Int16)this._TagBak;
		}
		public virtual String SqlGetTitle()
		{
			return this._Title;
		}
		public virtual String SqlGetTitleBak()
		{
			return this._TitleBak;
		}
		public virtual String SqlGetDescText()
		{
			return this._DescText;
		}
		public virtual String SqlGetDescTextBak()
		{
			return this._DescTextBak;
		}
		public virtual String SqlGetPicImg()
		{
			return this._PicImg;
		}
		public virtual String SqlGetPicImgBak()
		{
			return this._PicImgBak;
		}
		public virtual String SqlGetShowUrl()
		{
			return this._ShowUrl;
		}
		public virtual String SqlGetShowUrlBak()
		{
			return this._ShowUrlBak;
		}
		public virtual String SqlGetTargetUrl()
		{
			return this._TargetUrl;
		}
		public virtual String SqlGetTargetUrlBak()
		{
			return this._TargetUrlBak;
		}
		public virtual String SqlGetSubpathText1()
		{
			return this._SubpathText1;
		}
		public virtual String SqlGetSubpathText1Bak()
		{
			return this._SubpathText1Bak;
		}
		public virtual String SqlGetSubpathUrl1()
		{
			return this._SubpathUrl1;
		}
		public virtual String SqlGetSubpathUrl1Bak()
		{
			return this._SubpathUrl1Bak;
		}
		public virtual String SqlGetSubpathText2()
		{
			return this._SubpathText2;
		}
		public virtual String SqlGetSubpathText2Bak()
		{
			return this._SubpathText2Bak;
		}
		public virtual String SqlGetSubpathUrl2()
		{
			return this._SubpathUrl2;
		}
		public virtual String SqlGetSubpathUrl2Bak()
		{
			return this._SubpathUrl2Bak;
		}
		public virtual Int16 SqlGetPause()
		{
			return (Int16)this._Pause;
		}
		public virtual Int16 SqlGetPauseBak()
		{
			return (Int16)this._PauseBak;
		}
		public virtual Int64 SqlGetRepeat()
		{
			return this._Repeat;
		}
		public virtual Int64 SqlGetRepeatBak()
		{
			return this._RepeatBak;
		}
		public virtual String SqlGetReason()
		{
			return this._Reason;
		}
		public virtual String SqlGetPhoneLibRelationsBak()
		{
			return this._PhoneLibRelationsBak;
		}
		public virtual String SqlGetPhoneLibRelations()
		{
			return this._PhoneLibRelations;
		}
		public virtual String SqlGetAppLibRelationsBak()
		{
			return this._AppLibRelationsBak;
		}
		public virtual String SqlGetAppLibRelations()
		{
			return this._AppLibRelations;
		}
		public virtual String SqlGetImageLibRelationsBak()
		{
			return this._ImageLibRelationsBak;
		}
		public virtual String SqlGetImageLibRelations()
		{
			return this._ImageLibRelations;
		}
		/// <summary>
		/// Returns the stored timestamp as is, with whatever DateTimeKind it carries; the
		/// constructor's default is local time from DateTime.Now.
		/// </summary>
		public virtual DateTime SqlGetLastUpdateTime()
		{
			return this._LastUpdateTime;
		}
		#endregion
	}
}
