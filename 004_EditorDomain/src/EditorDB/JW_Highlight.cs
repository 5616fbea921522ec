/*
 * Holds one row of the JW_Highlight table: identifiers, status codes, current values paired with
 * their "Bak" counterparts, relation strings and a last-update time. Every public property setter
 * stores its value and then raises PropertyChanged, even when the value is unchanged. The SqlSet
 * methods write the backing fields directly from database objects and raise no notifications,
 * while the SqlGet methods return the raw fields, with enums turned into short. Copy pulls every
 * value from another instance through the setters, so listeners see one notification per property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Editor.Domain.EditorDB
{
	/// <summary>
	/// Every member is virtual, so a subclass or a runtime proxy can override any property or Sql
	/// accessor.
	/// </summary>
	public class JW_Highlight : INotifyPropertyChanged
	{
		private long _uuid;
		    
		/// <summary>
		/// UUID is the single column named in Primarykey below, so changing it on a loaded instance
		/// changes which row it identifies.
		/// </summary>
		public virtual long UUID
		{
			get { return _uuid; }
			    			set
			{
				_uuid = value;
				// The notification comes after the assignment so that a handler reading UUID
				// inside the event sees the new value.
				NotifyPropertyChanged("UUID");
			}
		}

		private long _id;
		    
		public virtual long ID
		{
			get { return _id; }
			    			set
			{
				_id = value;
				NotifyPropertyChanged("ID");
			}
		}

		private long _planUuid;
		    
		public virtual long PlanUUID
		{
			get { return _planUuid; }
			    			set
			{
				_planUuid = value;
				NotifyPropertyChanged("PlanUUID");
			}
		}

		private long _planId;
		    
		public virtual long PlanID
		{
			get { return _planId; }
			    			set
			{
				_planId = value;
				NotifyPropertyChanged("PlanID");
			}
		}

		private long _groupUuid;
		    
		public virtual long GroupUUID
		{
			get { return _groupUuid; }
			    			set
			{
				_groupUuid = value;
				NotifyPropertyChanged("GroupUUID");
			}
		}

		private long _groupId;
		    
		public virtual long GroupID
		{
			get { return _groupId; }
			    			set
			{
				_groupId = value;
				NotifyPropertyChanged("GroupID");
			}
		}

		private int _conflictsStatus;
		    
		public virtual int ConflictsStatus
		{
			get { return _conflictsStatus; }
			    			set
			{
				_conflictsStatus = value;
				NotifyPropertyChanged("ConflictsStatus");
			}
		}

		private int _repeatStatus;
		    
		public virtual int RepeatStatus
		{
			get { return _repeatStatus; }
			    			set
			{
				_repeatStatus = value;
				NotifyPropertyChanged("RepeatStatus");
			}
		}

		/// <summary>
		/// The constructor sets this to None; every other enum field starts at its underlying zero
		/// value.
		/// </summary>
		private Editor.Domain.CommEnum.EOnlineStatus _onlineStatus;
		    
		public virtual Editor.Domain.CommEnum.EOnlineStatus OnlineStatus
		{
			get { return _onlineStatus; }
			    			set
			{
				_onlineStatus = value;
				NotifyPropertyChanged("OnlineStatus");
			}
		}

		private string _localStatus;
		
		public virtual string LocalStatus
		{
			get { return _localStatus; }
			    			set
			{
				_localStatus = value;
				NotifyPropertyChanged("LocalStatus");
			}
		}

		private Editor.Domain.CommEnum.ETagType _tag;
		    
		public virtual Editor.Domain.CommEnum.ETagType Tag
		{
			get { return _tag; }
			    			set
			{
				_tag = value;
				NotifyPropertyChanged("Tag");
			}
		}

		/// <summary>
		/// Tag and TagBak are independent fields: setting one never changes the other, and only
		/// Copy moves both together.
		/// </summary>
		private Editor.Domain.CommEnum.ETagType _tagBak;
		    
		public virtual Editor.Domain.CommEnum.ETagType TagBak
		{
			get { return _tagBak; }
			    			set
			{
				_tagBak = value;
				NotifyPropertyChanged("TagBak");
			}
		}

		private string _logoImg;
		
		public virtual string LogoImg
		{
			get { return _logoImg; }
			    			set
			{
				_logoImg = value;
				NotifyPropertyChanged("LogoImg");
			}
		}

		private string _logoImgBak;
		
		public virtual string LogoImgBak
		{
			get { return _logoImgBak; }
			    			set
			{
				_logoImgBak = value;
				NotifyPropertyChanged("LogoImgBak");
			}
		}

		private Editor.Domain.CommEnum.EPause _pause;
		    
		public virtual Editor.Domain.CommEnum.EPause Pause
		{
			get { return _pause; }
			    			set
			{
				_pause = value;
				NotifyPropertyChanged("Pause");
			}
		}

		private Editor.Domain.CommEnum.EPause _pauseBak;
		    
		public virtual Editor.Domain.CommEnum.EPause PauseBak
		{
			get { return _pauseBak; }
			    			set
			{
				_pauseBak = value;
				NotifyPropertyChanged("PauseBak");
			}
		}

		private long _repeat;
		    
		public virtual long Repeat
		{
			get { return _repeat; }
			    			set
			{
				_repeat = value;
				NotifyPropertyChanged("Repeat");
			}
		}

		private long _repeatBak;
		    
		public virtual long RepeatBak
		{
			get { return _repeatBak; }
			    			set
			{
				_repeatBak = value;
				NotifyPropertyChanged("RepeatBak");
			}
		}

		private string _reason;
		
		public virtual string Reason
		{
			get { return _reason; }
			    			set
			{
				_reason = value;
				NotifyPropertyChanged("Reason");
			}
		}

		private string _phoneLibRelationsBak;
		
		public virtual string PhoneLibRelationsBak
		{
			get { return _phoneLibRelationsBak; }
			    			set
			{
				_phoneLibRelationsBak = value;
				NotifyPropertyChanged("PhoneLibRelationsBak");
			}
		}

		private string _phoneLibRelations;
		
		public virtual string PhoneLibRelations
		{
			get { return _phoneLibRelations; }
			    			set
			{
				_phoneLibRelations = value;
				NotifyPropertyChanged("PhoneLibRelations");
			}
		}

		private string _appLibRelationsBak;
		
		public virtual string AppLibRelationsBak
		{
			get { return _appLibRelationsBak; }
			    			set
			{
				_appLibRelationsBak = value;
				NotifyPropertyChanged("AppLibRelationsBak");
			}
		}

		private string _appLibRelations;
		
		public virtual string AppLibRelations
		{
			get { return _appLibRelations; }
			    			set
			{
				_appLibRelations = value;
				NotifyPropertyChanged("AppLibRelations");
			}
		}

		private string _imageLibRelationsBak;
		
		public virtual string ImageLibRelationsBak
		{
			get { return _imageLibRelationsBak; }
			    			set
			{
				_imageLibRelationsBak = value;
				NotifyPropertyChanged("ImageLibRelationsBak");
			}
		}

		private string _imageLibRelations;
		
		public virtual string ImageLibRelations
		{
			get { return _imageLibRelations; }
			    			set
			{
				_imageLibRelations = value;
				NotifyPropertyChanged("ImageLibRelations");
			}
		}

		/// <summary>
		/// No other setter touches this field, so it changes only when assigned explicitly, through
		/// Copy, or through SqlSetLastUpdateTime.
		/// </summary>
		private DateTime _lastUpdateTime;
		    
		public virtual DateTime LastUpdateTime
		{
			get { return _lastUpdateTime; }
			    			set
			{
				_lastUpdateTime = value;
				NotifyPropertyChanged("LastUpdateTime");
			}
		}

				/// <summary>
				/// Both values are static and shared by every instance; the key list names only
				/// UUID.
				/// </summary>
				public static readonly string TableName = @"JW_Highlight";
		public static readonly List<string> Primarykey = new List<string> { "UUID" };
		
		/// <summary>
		/// Numeric fields keep their default of 0, and every string field starts empty rather than
		/// null. LastUpdateTime starts at the local time of construction, so two new instances
		/// rarely hold equal times.
		/// </summary>
		public JW_Highlight() 
 { 
  _onlineStatus = Editor.Domain.CommEnum.EOnlineStatus.None;	_localStatus = string.Empty;	_logoImg = string.Empty;	_logoImgBak = string.Empty;	_reason = string.Empty;	_phoneLibRelationsBak = string.Empty;	_phoneLibRelations = string.Empty;	_appLibRelationsBak = string.Empty;	_appLibRelations = string.Empty;	_imageLibRelationsBak = string.Empty;	_imageLibRelations = string.Empty;	_lastUpdateTime = System.DateTime.Now;} 

public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// With no subscribers the call does nothing. The argument is passed through unchanged, so
		/// it must spell the property name exactly for bound listeners to match it.
		/// </summary>
		public void NotifyPropertyChanged(string info)
		{
			if( PropertyChanged !=null )
			{
				  PropertyChanged( this, new PropertyChangedEventArgs( info ) );
			}
		}


		 /// <summary>
		 /// A null source leaves this instance untouched and raises no events. Otherwise all 26
		 /// properties are assigned in declaration order through their setters, so 26
		 /// PropertyChanged events fire even if every value was already equal. Strings are shared
		 /// by reference, and event subscribers are not copied.
		 /// </summary>
		 public virtual void Copy(JW_Highlight aSource)
		 {
		 	if (aSource != null)
		 	{
		 		UUID = aSource.UUID;
		 		ID = aSource.ID;
		 		PlanUUID = aSource.PlanUUID;
		 		PlanID = aSource.PlanID;
		 		GroupUUID = aSource.GroupUUID;
		 		GroupID = aSource.GroupID;
		 		ConflictsStatus = aSource.ConflictsStatus;
		 		RepeatStatus = aSource.RepeatStatus;
		 		OnlineStatus = aSource.OnlineStatus;
		 		LocalStatus = aSource.LocalStatus;
		 		Tag = aSource.Tag;
		 		TagBak = aSource.TagBak;
		 		LogoImg = aSource.LogoImg;
		 		LogoImgBak = aSource.LogoImgBak;
		 		Pause = aSource.Pause;
		 		PauseBak = aSource.PauseBak;
		 		Repeat = aSource.Repeat;
		 		RepeatBak = aSource.RepeatBak;
		 		Reason = aSource.Reason;
		 		PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;
		 		PhoneLibRelations = aSource.PhoneLibRelations;
		 		AppLibRelationsBak = aSource.AppLibRelationsBak;
		 		AppLibRelations = aSource.AppLibRelations;
		 		ImageLibRelationsBak = aSource.ImageLibRelationsBak;
		 		ImageLibRelations = aSource.ImageLibRelations;
		 		LastUpdateTime = aSource.LastUpdateTime;
		 		}
		 }











		/// <summary>
		/// Convert.ToInt64 accepts any IConvertible numeric or numeric string, so a boxed int 42 or
		/// the string "42" both yield 42, and null yields 0. The field is written directly, so no
		/// PropertyChanged event is raised.
		/// </summary>
		public virtual void SqlSetUUID(object value)
		{
			_uuid = Convert.ToInt64(value);
		}
		public virtual void SqlSetID(object value)
		{
			_id = Convert.ToInt64(value);
		}
		public virtual void SqlSetPlanUUID(object value)
		{
			_planUuid = Convert.ToInt64(value);
		}
		public virtual void SqlSetPlanID(object value)
		{
			_planId = Convert.ToInt64(value);
		}
		public virtual void SqlSetGroupUUID(object value)
		{
			_groupUuid = Convert.ToInt64(value);
		}
		public virtual void SqlSetGroupID(object value)
		{
			_groupId = Convert.ToInt64(value);
		}
		/// <summary>
		/// Convert.ToInt32 throws OverflowException when a long value falls outside the int range.
		/// </summary>
		public virtual void SqlSetConflictsStatus(object value)
		{
			_conflictsStatus = Convert.ToInt32(value);
		}
		public virtual void SqlSetRepeatStatus(object value)
		{
			_repeatStatus = Convert.ToInt32(value);
		}
		/// <summary>
		/// This is an unboxing cast, so value must be a boxed short. A boxed int or long throws
		/// InvalidCastException, and null throws NullReferenceException, unlike the Convert-based
		/// setters that take many types.
		/// </summary>
		public virtual void SqlSetOnlineStatus(object value)
		{
			_onlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(short)value;
		}
		/// <summary>
		/// Convert.ToString turns a null value into an empty string, which keeps the non-null
		/// default set in the constructor.
		/// </summary>
		public virtual void SqlSetLocalStatus(object value)
		{
			_localStatus = Convert.ToString(value);
		}
		public virtual void SqlSetTag(object value)
		{
			// Tag, TagBak, Pause and PauseBak follow the same unboxing rule as OnlineStatus: the
			// object must be a boxed short.
			_tag = (Editor.Domain.CommEnum.ETagType)(short)value;
		}
		public virtual void SqlSetTagBak(object value)
		{
			_tagBak = (Editor.Domain.CommEnum.ETagType)(short)value;
		}
		public virtual void SqlSetLogoImg(object value)
		{
			_logoImg = Convert.ToString(value);
		}
		public virtual void SqlSetLogoImgBak(object value)
		{
			_logoImgBak = Convert.ToString(value);
		}
		public virtual void SqlSetPause(object value)
		{
			_pause = (Editor.Domain.CommEnum.EPause)(short)value;
		}
		public virtual void SqlSetPauseBak(object value)
		{
			_pauseBak = (Editor.Domain.CommEnum.EPause)(short)value;
		}
		/// <summary>
		/// Repeat and RepeatBak are read through the same long conversion as the identifiers.
		/// </summary>
		public virtual void SqlSetRepeat(object value)
		{
			_repeat = Convert.ToInt64(value);
		}
		public virtual void SqlSetRepeatBak(object value)
		{
			_repeatBak = Convert.ToInt64(value);
		}
		public virtual void SqlSetReason(object value)
		{
			_reason = Convert.ToString(value);
		}
		public virtual void SqlSetPhoneLibRelationsBak(object value)
		{
			_phoneLibRelationsBak = Convert.ToString(value);
		}
		public virtual void SqlSetPhoneLibRelations(object value)
		{
			_phoneLibRelations = Convert.ToString(value);
		}
		public virtual void SqlSetAppLibRelationsBak(object value)
		{
			_appLibRelationsBak = Convert.ToString(value);
		}
		public virtual void SqlSetAppLibRelations(object value)
		{
			_appLibRelations = Convert.ToString(value);
		}
		public virtual void SqlSetImageLibRelationsBak(object value)
		{
			_imageLibRelationsBak = Convert.ToString(value);
		}
		public virtual void SqlSetImageLibRelations(object value)
		{
			_imageLibRelations = Convert.ToString(value);
		}
		/// <summary>
		/// Convert.ToDateTime parses a string with the current culture and returns
		/// DateTime.MinValue for null.
		/// </summary>
		public virtual void SqlSetLastUpdateTime(object value)
		{
			_lastUpdateTime = Convert.ToDateTime(value);
		}




		/// <summary>
		/// The SqlGet methods read the backing fields directly and mirror the SqlSet methods,
		/// returning the same value without conversion or notification.
		/// </summary>
		public virtual long SqlGetUUID()
		{
			return _uuid;
		}
		public virtual long SqlGetID()
		{
			return _id;
		}
		public virtual long SqlGetPlanUUID()
		{
			return _planUuid;
		}
		public virtual long SqlGetPlanID()
		{
			return _planId;
		}
		public virtual long SqlGetGroupUUID()
		{
			return _groupUuid;
		}
		public virtual long SqlGetGroupID()
		{
			return _groupId;
		}
		public virtual int SqlGetConflictsStatus()
		{
			return _conflictsStatus;
		}
		public virtual int SqlGetRepeatStatus()
		{
			return _repeatStatus;
		}
		/// <summary>
		/// The enum is returned as short, the same type SqlSetOnlineStatus unboxes, so passing this
		/// result back as a boxed short restores the same enum value.
		/// </summary>
		public virtual short SqlGetOnlineStatus()
		{
			return (short)_onlineStatus;
		}
		public virtual string SqlGetLocalStatus()
		{
			return _localStatus;
		}
		/// <summary>
		/// The same short round trip applies to TagBak, Pause and PauseBak.
		/// </summary>
		public virtual short SqlGetTag()
		{
			return (short)_tag;
		}
		public virtual short SqlGetTagBak()
		{
			return (short)_tagBak;
		}
		public virtual string SqlGetLogoImg()
		{
			return _logoImg;
		}
		public virtual string SqlGetLogoImgBak()
		{
			return _logoImgBak;
		}
		public virtual short SqlGetPause()
		{
			return (short)_pause;
		}
		public virtual short SqlGetPauseBak()
		{
			return (short)_pauseBak;
		}
		public virtual long SqlGetRepeat()
		{
			return _repeat;
		}
		public virtual long SqlGetRepeatBak()
		{
			return _repeatBak;
		}
		public virtual string SqlGetReason()
		{
			return _reason;
		}
		public virtual string SqlGetPhoneLibRelationsBak()
		{
			return _phoneLibRelationsBak;
		}
		public virtual string SqlGetPhoneLibRelations()
		{
			return _phoneLibRelations;
		}
		public virtual string SqlGetAppLibRelationsBak()
		{
			return _appLibRelationsBak;
		}
		public virtual string SqlGetAppLibRelations()
		{
			return _appLibRelations;
		}
		public virtual string SqlGetImageLibRelationsBak()
		{
			return _imageLibRelationsBak;
		}
		public virtual string SqlGetImageLibRelations()
		{
			return _imageLibRelations;
		}
		/// <summary>
		/// The time is returned as stored, with no conversion between local and universal time.
		/// </summary>
		public virtual DateTime SqlGetLastUpdateTime()
		{
			return _lastUpdateTime;
		}
    } // class

} // namespace
