/*
 * Holds one row of the JW_Sublink table, keyed by UUID, with each of its 26 columns kept in a
 * private field. The data has two ways in. The public properties raise PropertyChanged on every
 * set. The SqlSet methods convert a raw object and write the field directly, with no notification.
 * The SqlGet methods read the fields back and hand enum columns out as Int16, the same type the
 * enum SqlSet methods unbox. Copy moves every value from another instance through the properties.
 * The constructor gives the strings and timestamps non-default starting values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
	/// <summary>
	/// Implements INotifyPropertyChanged so listeners see property sets; no setter compares old and
	/// new values, so assigning the same value still raises the event.
	/// </summary>
	public class JW_Sublink : INotifyPropertyChanged
	{
		/// <summary>
		/// Backing fields shared by the properties, the SqlSet/SqlGet methods and the constructor;
		/// writes made straight to them, as the SqlSet methods do, raise no PropertyChanged.
		/// </summary>
		private Int64 _UUID;
		private Int64 _ID;
		private Int64 _PlanUUID;
		private Int64 _PlanID;
		private Int64 _GroupUUID;
		private Int64 _GroupID;
		private Int32 _ConflictsStatus;
		private Int32 _RepeatStatus;
		private EOnlineStatus _OnlineStatus;
		private String _LocalStatus;
		private ETagType _Tag;
		private ETagType _TagBak;
		private String _DescUrl;
		private String _DescUrlBak;
		private String _Desc;
		private String _DescBak;
		private Int64 _Position;
		private Int64 _PositionBak;
		private EDeviceType _DeviceType;
		private EDeviceType _DeviceTypeBak;
		private EPause _Pause;
		private EPause _PauseBak;
		private Int64 _Repeat;
		private Int64 _RepeatBak;
		private DateTime _SublinkCreateTime;
		private DateTime _LastUpdateTime;
		/// <summary>
		/// Static table metadata: the key list holds the single column UUID. readonly fixes only
		/// the List reference, so the list itself is one mutable instance shared by every
		/// JW_Sublink.
		/// </summary>
		public static readonly String TableName = "JW_Sublink";
		public static readonly List<String> Primarykey = new List<string>(){"UUID" 
 };
		/// <summary>
		/// Every property follows this pattern: store the value, then raise PropertyChanged with
		/// the property's own name as a literal string, so renaming a property means changing that
		/// string too.
		/// </summary>
		public virtual Int64 UUID
		{
			get
			{
				return _UUID;
			}
			set
			{
				_UUID = value;
				NotifyPropertyChanged("UUID");
			}
		}
		public virtual Int64 ID
		{
			get
			{
				return _ID;
			}
			set
			{
				_ID = value;
				NotifyPropertyChanged("ID");
			}
		}
		public virtual Int64 PlanUUID
		{
			get
			{
				return _PlanUUID;
			}
			set
			{
				_PlanUUID = value;
				NotifyPropertyChanged("PlanUUID");
			}
		}
		public virtual Int64 PlanID
		{
			get
			{
				return _PlanID;
			}
			set
			{
				_PlanID = value;
				NotifyPropertyChanged("PlanID");
			}
		}
		public virtual Int64 GroupUUID
		{
			get
			{
				return _GroupUUID;
			}
			set
			{
				_GroupUUID = value;
				NotifyPropertyChanged("GroupUUID");
			}
		}
		public virtual Int64 GroupID
		{
			get
			{
				return _GroupID;
			}
			set
			{
				_GroupID = value;
				NotifyPropertyChanged("GroupID");
			}
		}
		public virtual Int32 ConflictsStatus
		{
			get
			{
				return _ConflictsStatus;
			}
			set
			{
				_ConflictsStatus = value;
				NotifyPropertyChanged("ConflictsStatus");
			}
		}
		public virtual Int32 RepeatStatus
		{
			get
			{
				return _RepeatStatus;
			}
			set
			{
				_RepeatStatus = value;
				NotifyPropertyChanged("RepeatStatus");
			}
		}
		/// <summary>
		/// The enum-typed properties here and below are stored as enums but cross the Sql methods
		/// as Int16.
		/// </summary>
		public virtual EOnlineStatus OnlineStatus
		{
			get
			{
				return _OnlineStatus;
			}
			set
			{
				_OnlineStatus = value;
				NotifyPropertyChanged("OnlineStatus");
			}
		}
		public virtual String LocalStatus
		{
			get
			{
				return _LocalStatus;
			}
			set
			{
				_LocalStatus = value;
				NotifyPropertyChanged("LocalStatus");
			}
		}
		public virtual ETagType Tag
		{
			get
			{
				return _Tag;
			}
			set
			{
				_Tag = value;
				NotifyPropertyChanged("Tag");
			}
		}
		public virtual ETagType TagBak
		{
			get
			{
				return _TagBak;
			}
			set
			{
				_TagBak = value;
				NotifyPropertyChanged("TagBak");
			}
		}
		public virtual String DescUrl
		{
			get
			{
				return _DescUrl;
			}
			set
			{
				_DescUrl = value;
				NotifyPropertyChanged("DescUrl");
			}
		}
		public virtual String DescUrlBak
		{
			get
			{
				return _DescUrlBak;
			}
			set
			{
				_DescUrlBak = value;
				NotifyPropertyChanged("DescUrlBak");
			}
		}
		public virtual String Desc
		{
			get
			{
				return _Desc;
			}
			set
			{
				_Desc = value;
				NotifyPropertyChanged("Desc");
			}
		}
		public virtual String DescBak
		{
			get
			{
				return _DescBak;
			}
			set
			{
				_DescBak = value;
				NotifyPropertyChanged("DescBak");
			}
		}
		public virtual Int64 Position
		{
			get
			{
				return _Position;
			}
			set
			{
				_Position = value;
				NotifyPropertyChanged("Position");
			}
		}
		public virtual Int64 PositionBak
		{
			get
			{
				return _PositionBak;
			}
			set
			{
				_PositionBak = value;
				NotifyPropertyChanged("PositionBak");
			}
		}
		public virtual EDeviceType DeviceType
		{
			get
			{
				return _DeviceType;
			}
			set
			{
				_DeviceType = value;
				NotifyPropertyChanged("DeviceType");
			}
		}
		public virtual EDeviceType DeviceTypeBak
		{
			get
			{
				return _DeviceTypeBak;
			}
			set
			{
				_DeviceTypeBak = value;
				NotifyPropertyChanged("DeviceTypeBak");
			}
		}
		public virtual EPause Pause
		{
			get
			{
				return _Pause;
			}
			set
			{
				_Pause = value;
				NotifyPropertyChanged("Pause");
			}
		}
		public virtual EPause PauseBak
		{
			get
			{
				return _PauseBak;
			}
			set
			{
				_PauseBak = value;
				NotifyPropertyChanged("PauseBak");
			}
		}
		public virtual Int64 Repeat
		{
			get
			{
				return _Repeat;
			}
			set
			{
				_Repeat = value;
				NotifyPropertyChanged("Repeat");
			}
		}
		public virtual Int64 RepeatBak
		{
			get
			{
				return _RepeatBak;
			}
			set
			{
				_RepeatBak = value;
				NotifyPropertyChanged("RepeatBak");
			}
		}
		public virtual DateTime SublinkCreateTime
		{
			get
			{
				return _SublinkCreateTime;
			}
			set
			{
				_SublinkCreateTime = value;
				NotifyPropertyChanged("SublinkCreateTime");
			}
		}
		public virtual DateTime LastUpdateTime
		{
			get
			{
				return _LastUpdateTime;
			}
			set
			{
				_LastUpdateTime = value;
				NotifyPropertyChanged("LastUpdateTime");
			}
		}
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged for any name a caller passes; with no subscribers the null check
		/// makes it a no-op.
		/// </summary>
		public void NotifyPropertyChanged(String info)
		{
			if(this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
		/// <summary>
		/// A null source leaves this object untouched. Otherwise all 26 values are assigned through
		/// the virtual properties in declaration order, so overrides run and 26 PropertyChanged
		/// events fire, even for values that already match. Strings are shared by reference, which
		/// is harmless since strings are immutable.
		/// </summary>
		public virtual void Copy(JW_Sublink aSource)
		{
			if(aSource != null)
			{
				// The key is overwritten too, so after Copy this object has the source's UUID.
				UUID = aSource.UUID; //Copy UUID;
				ID = aSource.ID; //Copy ID;
				PlanUUID = aSource.PlanUUID; //Copy PlanUUID;
				PlanID = aSource.PlanID; //Copy PlanID;
				GroupUUID = aSource.GroupUUID; //Copy GroupUUID;
				GroupID = aSource.GroupID; //Copy GroupID;
				ConflictsStatus = aSource.ConflictsStatus; //Copy ConflictsStatus;
				RepeatStatus = aSource.RepeatStatus; //Copy RepeatStatus;
				OnlineStatus = aSource.OnlineStatus; //Copy OnlineStatus;
				LocalStatus = aSource.LocalStatus; //Copy LocalStatus;
				Tag = aSource.Tag; //Copy Tag;
				TagBak = aSource.TagBak; //Copy TagBak;
				DescUrl = aSource.DescUrl; //Copy DescUrl;
				DescUrlBak = aSource.DescUrlBak; //Copy DescUrlBak;
				Desc = aSource.Desc; //Copy Desc;
				DescBak = aSource.DescBak; //Copy DescBak;
				Position = aSource.Position; //Copy Position;
				PositionBak = aSource.PositionBak; //Copy PositionBak;
				DeviceType = aSource.DeviceType; //Copy DeviceType;
				DeviceTypeBak = aSource.DeviceTypeBak; //Copy DeviceTypeBak;
				Pause = aSource.Pause; //Copy Pause;
				PauseBak = aSource.PauseBak; //Copy PauseBak;
				Repeat = aSource.Repeat; //Copy Repeat;
				RepeatBak = aSource.RepeatBak; //Copy RepeatBak;
				SublinkCreateTime = aSource.SublinkCreateTime; //Copy SublinkCreateTime;
				LastUpdateTime = aSource.LastUpdateTime; //Copy LastUpdateTime;
			}
		}
		/// <summary>
		/// Convert.ToInt64 accepts any numeric type or numeric string: "42" gives 42, a double 2.5
		/// rounds to even giving 2 and 3.5 gives 4. A null reference gives 0, DBNull throws
		/// InvalidCastException, and out-of-range values throw OverflowException.
		/// </summary>
		public virtual void SqlSetUUID(object value)
		{
			_UUID = (Int64)Convert.ToInt64(value);
		}
		public virtual void SqlSetID(object value)
		{
			_ID = (Int64)Convert.ToInt64(value);
		}
		public virtual void SqlSetPlanUUID(object value)
		{
			_PlanUUID = (Int64)Convert.ToInt64(value);
		}
		public virtual void SqlSetPlanID(object value)
		{
			_PlanID = (Int64)Convert.ToInt64(value);
		}
		public virtual void SqlSetGroupUUID(object value)
		{
			_GroupUUID = (Int64)Convert.ToInt64(value);
		}
		public virtual void SqlSetGroupID(object value)
		{
			_GroupID = (Int64)Convert.ToInt64(value);
		}
		/// <summary>
		/// Same conversion rules as the Int64 setters, but narrowed to Int32, so a source value
		/// above Int32.MaxValue throws OverflowException instead of being stored.
		/// </summary>
		public virtual void SqlSetConflictsStatus(object value)
		{
			_ConflictsStatus = (Int32)Convert.ToInt32(value);
		}
		public virtual void SqlSetRepeatStatus(object value)
		{
			_RepeatStatus = (Int32)Convert.ToInt32(value);
		}
		/// <summary>
		/// Unlike the Convert-based setters, this is an unbox: the boxed value must be exactly an
		/// Int16 (or an enum whose underlying type is Int16). A boxed Int32 throws
		/// InvalidCastException and null throws NullReferenceException. The other enum SqlSet
		/// methods below share this rule.
		/// </summary>
		public virtual void SqlSetOnlineStatus(object value)
		{
			_OnlineStatus = (EOnlineStatus)(Int16)value;
		}
		public virtual void SqlSetLocalStatus(object value)
		{
			// Convert.ToString turns both null and DBNull into String.Empty, so the string fields
			// keep the constructor's non-null state when loaded this way.
			_LocalStatus =(String) Convert.ToString(value);
		}
		public virtual void SqlSetTag(object value)
		{
			_Tag = (ETagType)(Int16)value;
		}
		public virtual void SqlSetTagBak(object value)
		{
			_TagBak = (ETagType)(Int16)value;
		}
		public virtual void SqlSetDescUrl(object value)
		{
			_DescUrl =(String) Convert.ToString(value);
		}
		public virtual void SqlSetDescUrlBak(object value)
		{
			_DescUrlBak =(String) Convert.ToString(value);
		}
		public virtual void SqlSetDesc(object value)
		{
			_Desc =(String) Convert.ToString(value);
		}
		public virtual void SqlSetDescBak(object value)
		{
			_DescBak =(String) Convert.ToString(value);
		}
		public virtual void SqlSetPosition(object value)
		{
			_Position = (Int64)Convert.ToInt64(value);
		}
		public virtual void SqlSetPositionBak(object value)
		{
			_PositionBak = (Int64)Convert.ToInt64(value);
		}
		public virtual void SqlSetDeviceType(object value)
		{
			_DeviceType = (EDeviceType)(Int16)value;
		}
		public virtual void SqlSetDeviceTypeBak(object value)
		{
			_DeviceTypeBak = (EDeviceType)(Int16)value;
		}
		public virtual void SqlSetPause(object value)
		{
			_Pause = (EPause)(Int16)value;
		}
		public virtual void SqlSetPauseBak(object value)
		{
			_PauseBak = (EPause)(Int16)value;
		}
		public virtual void SqlSetRepeat(object value)
		{
			_Repeat = (Int64)Convert.ToInt64(value);
		}
		public virtual void SqlSetRepeatBak(object value)
		{
			_RepeatBak = (Int64)Convert.ToInt64(value);
		}
		/// <summary>
		/// Convert.ToDateTime passes a DateTime through and parses a string with the current
		/// culture; null yields DateTime.MinValue rather than the construction time.
		/// </summary>
		public virtual void SqlSetSublinkCreateTime(object value)
		{
			_SublinkCreateTime =(DateTime) Convert.ToDateTime(value);
		}
		public virtual void SqlSetLastUpdateTime(object value)
		{
			_LastUpdateTime =(DateTime) Convert.ToDateTime(value);
		}
		/// <summary>
		/// The SqlGet methods return the fields as stored, bypassing any overridden property
		/// getter.
		/// </summary>
		public virtual Int64 SqlGetUUID()
		{
			return _UUID;
		}
		public virtual Int64 SqlGetID()
		{
			return _ID;
		}
		public virtual Int64 SqlGetPlanUUID()
		{
			return _PlanUUID;
		}
		public virtual Int64 SqlGetPlanID()
		{
			return _PlanID;
		}
		public virtual Int64 SqlGetGroupUUID()
		{
			return _GroupUUID;
		}
		public virtual Int64 SqlGetGroupID()
		{
			return _GroupID;
		}
		public virtual Int32 SqlGetConflictsStatus()
		{
			return _ConflictsStatus;
		}
		public virtual Int32 SqlGetRepeatStatus()
		{
			return _RepeatStatus;
		}
		/// <summary>
		/// The enum is narrowed to Int16, the same type SqlSetOnlineStatus unboxes, so a value read
		/// here can be passed straight back to that setter; the Tag, DeviceType and Pause getters
		/// pair with their setters the same way.
		/// </summary>
		public virtual Int16 SqlGetOnlineStatus()
		{
			return (Int16)_OnlineStatus;
		}
		public virtual String SqlGetLocalStatus()
		{
			return _LocalStatus;
		}
		public virtual Int16 SqlGetTag()
		{
			return (Int16)_Tag;
		}
		public virtual Int16 SqlGetTagBak()
		{
			return (Int16)_TagBak;
		}
		public virtual String SqlGetDescUrl()
		{
			return _DescUrl;
		}
		public virtual String SqlGetDescUrlBak()
		{
			return _DescUrlBak;
		}
		public virtual String SqlGetDesc()
		{
			return _Desc;
		}
		public virtual String SqlGetDescBak()
		{
			return _DescBak;
		}
		public virtual Int64 SqlGetPosition()
		{
			return _Position;
		}
		public virtual Int64 SqlGetPositionBak()
		{
			return _PositionBak;
		}
		public virtual Int16 SqlGetDeviceType()
		{
			return (Int16)_DeviceType;
		}
		public virtual Int16 SqlGetDeviceTypeBak()
		{
			return (Int16)_DeviceTypeBak;
		}
		public virtual Int16 SqlGetPause()
		{
			return (Int16)_Pause;
		}
		public virtual Int16 SqlGetPauseBak()
		{
			return (Int16)_PauseBak;
		}
		public virtual Int64 SqlGetRepeat()
		{
			return _Repeat;
		}
		public virtual Int64 SqlGetRepeatBak()
		{
			return _RepeatBak;
		}
		public virtual DateTime SqlGetSublinkCreateTime()
		{
			return _SublinkCreateTime;
		}
		public virtual DateTime SqlGetLastUpdateTime()
		{
			return _LastUpdateTime;
		}
		/// <summary>
		/// Sets starting values without going through the properties, so constructing raises no
		/// events. Numeric and status fields not listed keep their type defaults (0, or the enum
		/// member with value 0). OnlineStatus is set explicitly to None.
		/// </summary>
		public JW_Sublink():base()
		{
			_OnlineStatus = (EOnlineStatus)(EOnlineStatus.None);
			// Strings start as String.Empty rather than null, so their getters return a non-null
			// value until a setter assigns null.
			_LocalStatus = (String) String.Empty;
			_DescUrl = (String) String.Empty;
			_DescUrlBak = (String) String.Empty;
			_Desc = (String) String.Empty;
			_DescBak = (String) String.Empty;
			// Both timestamps use local time, read in two separate DateTime.Now calls, so they can
			// differ by a few ticks.
			_SublinkCreateTime = (DateTime) DateTime.Now;
			_LastUpdateTime = (DateTime) DateTime.Now;
		}
	}
}
