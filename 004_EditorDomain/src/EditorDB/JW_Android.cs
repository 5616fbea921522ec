/*
 * Represents one row of the JW_Android table as an object that raises PropertyChanged whenever any
 * public property is assigned, so listeners can follow edits. Each column lives in a private field
 * that can be reached two ways. The public properties write the field and then notify. The
 * SqlSet/SqlGet pairs convert a raw database value into the field, or hand the field back, without
 * raising any event. Many columns have a Bak twin, and Copy transfers every column, twins
 * included, from another instance through the notifying setters. TableName, Primarykey and the
 * nested __Cols constants expose the table name, key column and column name strings.
 */
#pragma warning disable
namespace Editor.Domain.EditorDB
{
	using System;
	
	using System.ComponentModel;
	using System.Collections.Generic;
	
	using Editor.Domain.CommEnum;

	/// <summary>
	/// JW_Android
	/// </summary>
	public class JW_Android : INotifyPropertyChanged 
	{
		#region INotifyPropertyChanged Members
		/// <summary>
		/// Raised by NotifyPropertyChanged with the name of the property just set. It stays null
		/// until a handler subscribes, and no SqlSet method ever raises it.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion


        #region datamembers
	
		/// <summary>
		/// Backing field for UUID, which is also the only entry of Primarykey. SqlSetUUID writes
		/// here directly and so bypasses the notification the property setter sends.
		/// </summary>
		private long _UUID;

		/// <summary>
		/// UUID
		/// </summary>
		public virtual long UUID
		{
			get
			{
				return _UUID;
			}
			set
			{
				// The field is written before the event fires, so a handler that reads UUID inside
				// PropertyChanged already sees the new value. There is no equality check:
				// assigning the same value again still raises the event.
				this._UUID = value;
				// The string must match the property name exactly, because listeners compare it
				// against their own property path. Renaming the property without changing this
				// literal would stop updates without any error.
				NotifyPropertyChanged("UUID");
			} 
		}
			
	
		/// <summary>
		/// Like every long column here, it is 0 until set. SqlSetID fills it through
		/// Convert.ToInt64, so a null database value also ends up as 0.
		/// </summary>
		private long _ID;

		/// <summary>
		/// ID
		/// </summary>
		public virtual long ID
		{
			get
			{
				return _ID;
			}
			set
			{
				this._ID = value;
				NotifyPropertyChanged("ID");
			} 
		}
			
	
		/// <summary>
		/// PlanUUID and PlanID are stored independently, and nothing in this class keeps them
		/// consistent with each other.
		/// </summary>
		private long _PlanUUID;

		/// <summary>
		/// 计划UUID
		/// </summary>
		public virtual long PlanUUID
		{
			get
			{
				return _PlanUUID;
			}
			set
			{
				this._PlanUUID = value;
				NotifyPropertyChanged("PlanUUID");
			} 
		}
			
	
		private long _PlanID;

		/// <summary>
		/// 计划ID
		/// </summary>
		public virtual long PlanID
		{
			get
			{
				return _PlanID;
			}
			set
			{
				this._PlanID = value;
				NotifyPropertyChanged("PlanID");
			} 
		}
			
	
		/// <summary>
		/// Group key pair, filled the same way as the plan pair. GroupUUID is listed in __Cols, but
		/// GroupID is not.
		/// </summary>
		private long _GroupUUID;

		/// <summary>
		/// 群控UUID
		/// </summary>
		public virtual long GroupUUID
		{
			get
			{
				return _GroupUUID;
			}
			set
			{
				this._GroupUUID = value;
				NotifyPropertyChanged("GroupUUID");
			} 
		}
			
	
		private long _GroupID;

		/// <summary>
		/// 群控ID
		/// </summary>
		public virtual long GroupID
		{
			get
			{
				return _GroupID;
			}
			set
			{
				this._GroupID = value;
				NotifyPropertyChanged("GroupID");
			} 
		}
			
	
		/// <summary>
		/// Stored as int, unlike the long ID columns. SqlSetConflictsStatus narrows through
		/// Convert.ToInt32, which throws OverflowException for a source outside the Int32 range.
		/// </summary>
		private int _ConflictsStatus;

		public virtual int ConflictsStatus
		{
			get
			{
				return _ConflictsStatus;
			}
			set
			{
				this._ConflictsStatus = value;
				NotifyPropertyChanged("ConflictsStatus");
			} 
		}
			
	
		/// <summary>
		/// Same int storage and narrowing rules as _ConflictsStatus. It is a separate column from
		/// the long Repeat value further down.
		/// </summary>
		private int _RepeatStatus;

		public virtual int RepeatStatus
		{
			get
			{
				return _RepeatStatus;
			}
			set
			{
				this._RepeatStatus = value;
				NotifyPropertyChanged("RepeatStatus");
			} 
		}
			
	
		/// <summary>
		/// Starts at EOnlineStatus.None, so a freshly constructed object reports that member until
		/// a row is loaded or the property is set.
		/// </summary>
		private EOnlineStatus _OnlineStatus = EOnlineStatus.None;

		/// <summary>
		/// 在线状态
		/// </summary>
		public virtual EOnlineStatus OnlineStatus
		{
			get
			{
				return _OnlineStatus;
			}
			set
			{
				this._OnlineStatus = value;
				NotifyPropertyChanged("OnlineStatus");
			} 
		}
			
	
		/// <summary>
		/// String columns start as string.Empty, so a new instance reads as empty text rather than
		/// null. The public setter still accepts null and stores it as given.
		/// </summary>
		private string _LocalStatus = string.Empty;

		/// <summary>
		/// 本地状态
		/// </summary>
		public virtual string LocalStatus
		{
			get
			{
				return _LocalStatus;
			}
			set
			{
				this._LocalStatus = value;
				NotifyPropertyChanged("LocalStatus");
			} 
		}
			
	
		/// <summary>
		/// With no initialiser, Tag begins at the enum's zero value, whether or not ETagType names
		/// a member for 0.
		/// </summary>
		private ETagType _Tag;

		/// <summary>
		/// 标记
		/// </summary>
		public virtual ETagType Tag
		{
			get
			{
				return _Tag;
			}
			set
			{
				this._Tag = value;
				NotifyPropertyChanged("Tag");
			} 
		}
			
	
		/// <summary>
		/// Bak twin of Tag. This class only stores and copies it, and never moves a value between
		/// Tag and TagBak itself.
		/// </summary>
		private ETagType _TagBak;

		/// <summary>
		/// 标记备份
		/// </summary>
		public virtual ETagType TagBak
		{
			get
			{
				return _TagBak;
			}
			set
			{
				this._TagBak = value;
				NotifyPropertyChanged("TagBak");
			} 
		}
			
	
		/// <summary>
		/// Like the other H1 columns, the app name has a Bak twin that Copy transfers alongside it.
		/// </summary>
		private string _AppnameH1 = string.Empty;

		/// <summary>
		/// 应用名
		/// </summary>
		public virtual string AppnameH1
		{
			get
			{
				return _AppnameH1;
			}
			set
			{
				this._AppnameH1 = value;
				NotifyPropertyChanged("AppnameH1");
			} 
		}
			
	
		/// <summary>
		/// Stored independently of AppnameH1. Setting one raises PropertyChanged only for its own
		/// name, not for the twin.
		/// </summary>
		private string _AppnameH1Bak = string.Empty;

		/// <summary>
		/// 应用名备份
		/// </summary>
		public virtual string AppnameH1Bak
		{
			get
			{
				return _AppnameH1Bak;
			}
			set
			{
				this._AppnameH1Bak = value;
				NotifyPropertyChanged("AppnameH1Bak");
			} 
		}
			
	
		/// <summary>
		/// The picture is held as a plain string, and this class neither reads nor validates its
		/// contents.
		/// </summary>
		private string _PicImg = string.Empty;

		/// <summary>
		/// 图片
		/// </summary>
		public virtual string PicImg
		{
			get
			{
				return _PicImg;
			}
			set
			{
				this._PicImg = value;
				NotifyPropertyChanged("PicImg");
			} 
		}
			
	
		private string _PicImgBak = string.Empty;

		/// <summary>
		/// 图片备份
		/// </summary>
		public virtual string PicImgBak
		{
			get
			{
				return _PicImgBak;
			}
			set
			{
				this._PicImgBak = value;
				NotifyPropertyChanged("PicImgBak");
			} 
		}
			
	
		/// <summary>
		/// No address checking happens here, so any string is kept as given, including an empty
		/// one.
		/// </summary>
		private string _AndroiddownloadUrl = string.Empty;

		/// <summary>
		/// 下载地址
		/// </summary>
		public virtual string AndroiddownloadUrl
		{
			get
			{
				return _AndroiddownloadUrl;
			}
			set
			{
				this._AndroiddownloadUrl = value;
				NotifyPropertyChanged("AndroiddownloadUrl");
			} 
		}
			
	
		private string _AndroiddownloadUrlBak = string.Empty;

		/// <summary>
		/// 下载地址备份
		/// </summary>
		public virtual string AndroiddownloadUrlBak
		{
			get
			{
				return _AndroiddownloadUrlBak;
			}
			set
			{
				this._AndroiddownloadUrlBak = value;
				NotifyPropertyChanged("AndroiddownloadUrlBak");
			} 
		}
			
	
		/// <summary>
		/// Handled exactly like the download address and its Bak twin.
		/// </summary>
		private string _AndroiddetailUrl = string.Empty;

		/// <summary>
		/// 详情地址
		/// </summary>
		public virtual string AndroiddetailUrl
		{
			get
			{
				return _AndroiddetailUrl;
			}
			set
			{
				this._AndroiddetailUrl = value;
				NotifyPropertyChanged("AndroiddetailUrl");
			} 
		}
			
	
		private string _AndroiddetailUrlBak = string.Empty;

		/// <summary>
		/// 详情地址备份
		/// </summary>
		public virtual string AndroiddetailUrlBak
		{
			get
			{
				return _AndroiddetailUrlBak;
			}
			set
			{
				this._AndroiddetailUrlBak = value;
				NotifyPropertyChanged("AndroiddetailUrlBak");
			} 
		}
			
	
		/// <summary>
		/// The package name is a plain string with a separate Bak twin. Setting either one notifies
		/// only under its own name.
		/// </summary>
		private string _PackageNameH1 = string.Empty;

		/// <summary>
		/// 包名
		/// </summary>
		public virtual string PackageNameH1
		{
			get
			{
				return _PackageNameH1;
			}
			set
			{
				this._PackageNameH1 = value;
				NotifyPropertyChanged("PackageNameH1");
			} 
		}
			
	
		private string _PackageNameH1Bak = string.Empty;

		/// <summary>
		/// 包名/备份
		/// </summary>
		public virtual string PackageNameH1Bak
		{
			get
			{
				return _PackageNameH1Bak;
			}
			set
			{
				this._PackageNameH1Bak = value;
				NotifyPropertyChanged("PackageNameH1Bak");
			} 
		}
			
	
		/// <summary>
		/// The version is kept as text, and this class compares nothing, so any ordering of
		/// versions is left to callers.
		/// </summary>
		private string _PackageVersionH1 = string.Empty;

		/// <summary>
		/// 包版本
		/// </summary>
		public virtual string PackageVersionH1
		{
			get
			{
				return _PackageVersionH1;
			}
			set
			{
				this._PackageVersionH1 = value;
				NotifyPropertyChanged("PackageVersionH1");
			} 
		}
			
	
		private string _PackageVersionH1Bak = string.Empty;

		/// <summary>
		/// 包版本备份
		/// </summary>
		public virtual string PackageVersionH1Bak
		{
			get
			{
				return _PackageVersionH1Bak;
			}
			set
			{
				this._PackageVersionH1Bak = value;
				NotifyPropertyChanged("PackageVersionH1Bak");
			} 
		}
			
	
		/// <summary>
		/// Like Tag, Pause begins at the EPause zero value because it has no initialiser.
		/// SqlSetPause changes it only when given a boxed Int16.
		/// </summary>
		private EPause _Pause;

		/// <summary>
		/// 暂停状态按钮
		/// </summary>
		public virtual EPause Pause
		{
			get
			{
				return _Pause;
			}
			set
			{
				this._Pause = value;
				NotifyPropertyChanged("Pause");
			} 
		}
			
	
		/// <summary>
		/// PauseBak also starts at the EPause zero value, independently of Pause.
		/// </summary>
		private EPause _PauseBak;

		/// <summary>
		/// 暂停配置备份
		/// </summary>
		public virtual EPause PauseBak
		{
			get
			{
				return _PauseBak;
			}
			set
			{
				this._PauseBak = value;
				NotifyPropertyChanged("PauseBak");
			} 
		}
			
	
		/// <summary>
		/// Repeat is a long column, distinct from the int RepeatStatus. Each has its own setter and
		/// its own SqlSet/SqlGet pair.
		/// </summary>
		private long _Repeat;

		/// <summary>
		/// 是否重复设备
		/// </summary>
		public virtual long Repeat
		{
			get
			{
				return _Repeat;
			}
			set
			{
				this._Repeat = value;
				NotifyPropertyChanged("Repeat");
			} 
		}
			
	
		private long _RepeatBak;

		/// <summary>
		/// 重复配置备份
		/// </summary>
		public virtual long RepeatBak
		{
			get
			{
				return _RepeatBak;
			}
			set
			{
				this._RepeatBak = value;
				NotifyPropertyChanged("RepeatBak");
			} 
		}
			
	
		/// <summary>
		/// Each relation column holds its links as a single string, which this class never parses.
		/// An empty string is the initial value.
		/// </summary>
		private string _ImageLibRelations = string.Empty;

		/// <summary>
		/// 动作库关联
		/// </summary>
		public virtual string ImageLibRelations
		{
			get
			{
				return _ImageLibRelations;
			}
			set
			{
				this._ImageLibRelations = value;
				NotifyPropertyChanged("ImageLibRelations");
			} 
		}
			
	
		private string _ImageLibRelationsBak = string.Empty;

		/// <summary>
		/// 动作库关联备份
		/// </summary>
		public virtual string ImageLibRelationsBak
		{
			get
			{
				return _ImageLibRelationsBak;
			}
			set
			{
				this._ImageLibRelationsBak = value;
				NotifyPropertyChanged("ImageLibRelationsBak");
			} 
		}
			
	
		/// <summary>
		/// AppLibRelations is the only relation column named in __Cols. Its Bak twin follows the
		/// same storage rules.
		/// </summary>
		private string _AppLibRelations = string.Empty;

		/// <summary>
		/// 应用库关联
		/// </summary>
		public virtual string AppLibRelations
		{
			get
			{
				return _AppLibRelations;
			}
			set
			{
				this._AppLibRelations = value;
				NotifyPropertyChanged("AppLibRelations");
			} 
		}
			
	
		private string _AppLibRelationsBak = string.Empty;

		/// <summary>
		/// 应用库关联备份
		/// </summary>
		public virtual string AppLibRelationsBak
		{
			get
			{
				return _AppLibRelationsBak;
			}
			set
			{
				this._AppLibRelationsBak = value;
				NotifyPropertyChanged("AppLibRelationsBak");
			} 
		}
			
	
		/// <summary>
		/// Phone library relations follow the same string and Bak-twin pattern as the image and app
		/// relations.
		/// </summary>
		private string _PhoneLibRelations = string.Empty;

		/// <summary>
		/// 文件库关联
		/// </summary>
		public virtual string PhoneLibRelations
		{
			get
			{
				return _PhoneLibRelations;
			}
			set
			{
				this._PhoneLibRelations = value;
				NotifyPropertyChanged("PhoneLibRelations");
			} 
		}
			
	
		private string _PhoneLibRelationsBak = string.Empty;

		/// <summary>
		/// 文件库关联备份
		/// </summary>
		public virtual string PhoneLibRelationsBak
		{
			get
			{
				return _PhoneLibRelationsBak;
			}
			set
			{
				this._PhoneLibRelationsBak = value;
				NotifyPropertyChanged("PhoneLibRelationsBak");
			} 
		}
			
	
		/// <summary>
		/// Reason has no Bak twin, unlike most editable columns above it, but Copy still transfers
		/// it.
		/// </summary>
		private string _Reason = string.Empty;

		/// <summary>
		/// 当前分析结果
		/// </summary>
		public virtual string Reason
		{
			get
			{
				return _Reason;
			}
			set
			{
				this._Reason = value;
				NotifyPropertyChanged("Reason");
			} 
		}
			
	
		/// <summary>
		/// Set from the local clock when the object is constructed, so an instance never loaded
		/// from the database carries its creation time. SqlSetLastUpdateTime and Copy overwrite it.
		/// </summary>
		private DateTime _LastUpdateTime = DateTime.Now;

		public virtual DateTime LastUpdateTime
		{
			get
			{
				return _LastUpdateTime;
			}
			set
			{
				this._LastUpdateTime = value;
				NotifyPropertyChanged("LastUpdateTime");
			} 
		}
			
		#endregion

		#region  Methods
		
		/// <summary>
		/// 通知值改变方法
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void NotifyPropertyChanged(String info)
		{
			// With no subscribers the method does nothing. It is public, so outside code may raise
			// the event for any name, including one that matches no property.
			if (PropertyChanged != null)
			{
				// The sender is this instance and the argument carries only the property name, so
				// a handler must read the new value back from the property.
				PropertyChanged.Invoke(this, new PropertyChangedEventArgs(info));
			}
		}
        
        /// <summary>
        /// 复制属性
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void Copy(JW_Android aSource)
		{
			// A null source leaves every property unchanged and raises no event, rather than
			// throwing.
			if (aSource != null)
			{
				// Each assignment goes through the public setter, so copying raises one
				// PropertyChanged per column, 36 in all, in this order, even where a value is
				// unchanged. Because the properties are virtual, any subclass override of a setter
				// also runs here.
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
				this.AppnameH1 = aSource.AppnameH1;
				this.AppnameH1Bak = aSource.AppnameH1Bak;
				this.PicImg = aSource.PicImg;
				this.PicImgBak = aSource.PicImgBak;
				this.AndroiddownloadUrl = aSource.AndroiddownloadUrl;
				this.AndroiddownloadUrlBak = aSource.AndroiddownloadUrlBak;
				this.AndroiddetailUrl = aSource.AndroiddetailUrl;
				this.AndroiddetailUrlBak = aSource.AndroiddetailUrlBak;
				this.PackageNameH1 = aSource.PackageNameH1;
				this.PackageNameH1Bak = aSource.PackageNameH1Bak;
				this.PackageVersionH1 = aSource.PackageVersionH1;
				this.PackageVersionH1Bak = aSource.PackageVersionH1Bak;
				this.Pause = aSource.Pause;
				this.PauseBak = aSource.PauseBak;
				this.Repeat = aSource.Repeat;
				this.RepeatBak = aSource.RepeatBak;
				this.ImageLibRelations = aSource.ImageLibRelations;
				this.ImageLibRelationsBak = aSource.ImageLibRelationsBak;
				this.AppLibRelations = aSource.AppLibRelations;
				this.AppLibRelationsBak = aSource.AppLibRelationsBak;
				this.PhoneLibRelations = aSource.PhoneLibRelations;
				this.PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;
				this.Reason = aSource.Reason;
				// LastUpdateTime is copied last, so a handler watching it fires only after all the
				// other columns already hold the source values.
				this.LastUpdateTime = aSource.LastUpdateTime;
			}
		}
		#endregion

		#region SqlDataAchieve
			/// <summary>
			/// 表名
			/// </summary>
			public static readonly string TableName = "JW_Android";

			/// <summary>
			/// 主键
			/// </summary>
			public static readonly System.Collections.Generic.List<string> Primarykey = new System.Collections.Generic.List<string>{ "UUID" };

			/// <summary>
			/// UUID 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetUUID(Object value)
			{
				// Writes the field directly, so loading a row raises no PropertyChanged.
				// Convert.ToInt64 accepts numbers or numeric strings and maps null to 0. It throws
				// FormatException for non-numeric text and OverflowException beyond the Int64
				// range.
				this._UUID = Convert.ToInt64(value);
			}

			/// <summary>
			/// ID 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetID(Object value)
			{
				// Same conversion as SqlSetUUID. A fractional source is rounded to the nearest
				// integer with ties to even, so 2.5 loads as 2 and 3.5 loads as 4.
				this._ID = Convert.ToInt64(value);
			}

			/// <summary>
			/// PlanUUID 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetPlanUUID(Object value)
			{
				this._PlanUUID = Convert.ToInt64(value);
			}

			/// <summary>
			/// PlanID 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetPlanID(Object value)
			{
				this._PlanID = Convert.ToInt64(value);
			}

			/// <summary>
			/// GroupUUID 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetGroupUUID(Object value)
			{
				this._GroupUUID = Convert.ToInt64(value);
			}

			/// <summary>
			/// GroupID 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetGroupID(Object value)
			{
				this._GroupID = Convert.ToInt64(value);
			}

			/// <summary>
			/// ConflictsStatus 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetConflictsStatus(Object value)
			{
				// Convert.ToInt32 narrows the value and throws OverflowException outside Int32.
				// For example, a long 2147483648 fails while 2147483647 loads.
				this._ConflictsStatus = Convert.ToInt32(value);
			}

			/// <summary>
			/// RepeatStatus 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetRepeatStatus(Object value)
			{
				this._RepeatStatus = Convert.ToInt32(value);
			}

			/// <summary>
			/// OnlineStatus 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetOnlineStatus(Object value)
			{
				// The inner cast unboxes, so value must be a boxed Int16 exactly. A boxed Int32 or
				// Int64 holding the same number throws InvalidCastException, and null throws
				// NullReferenceException. The Int16 is then turned into the enum without checking
				// that it names a defined member.
				this._OnlineStatus = (EOnlineStatus)(Int16)value;
			}

			/// <summary>
			/// LocalStatus 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetLocalStatus(Object value)
			{
				// Convert.ToString turns null into string.Empty, so the field stays non-null after
				// a load. Values that are not strings are stored as their text form.
				this._LocalStatus = Convert.ToString(value);
			}

			/// <summary>
			/// Tag 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetTag(Object value)
			{
				// Same Int16 unboxing rule as SqlSetOnlineStatus. A number matching no named
				// ETagType member is still stored.
				this._Tag = (ETagType)(Int16)value;
			}

			/// <summary>
			/// TagBak 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetTagBak(Object value)
			{
				// TagBak is loaded independently of Tag, so a row may leave the two different.
				this._TagBak = (ETagType)(Int16)value;
			}

			/// <summary>
			/// AppnameH1 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetAppnameH1(Object value)
			{
				this._AppnameH1 = Convert.ToString(value);
			}

			/// <summary>
			/// AppnameH1Bak 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetAppnameH1Bak(Object value)
			{
				this._AppnameH1Bak = Convert.ToString(value);
			}

			/// <summary>
			/// PicImg 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetPicImg(Object value)
			{
				this._PicImg = Convert.ToString(value);
			}

			/// <summary>
			/// PicImgBak 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetPicImgBak(Object value)
			{
				this._PicImgBak = Convert.ToString(value);
			}

			/// <summary>
			/// AndroiddownloadUrl 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetAndroiddownloadUrl(Object value)
			{
				this._AndroiddownloadUrl = Convert.ToString(value);
			}

			/// <summary>
			/// AndroiddownloadUrlBak 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetAndroiddownloadUrlBak(Object value)
			{
				this._AndroiddownloadUrlBak = Convert.ToString(value);
			}

			/// <summary>
			/// AndroiddetailUrl 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetAndroiddetailUrl(Object value)
			{
				this._AndroiddetailUrl = Convert.ToString(value);
			}

			/// <summary>
			/// AndroiddetailUrlBak 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetAndroiddetailUrlBak(Object value)
			{
				this._AndroiddetailUrlBak = Convert.ToString(value);
			}

			/// <summary>
			/// PackageNameH1 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetPackageNameH1(Object value)
			{
				this._PackageNameH1 = Convert.ToString(value);
			}

			/// <summary>
			/// PackageNameH1Bak 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetPackageNameH1Bak(Object value)
			{
				this._PackageNameH1Bak = Convert.ToString(value);
			}

			/// <summary>
			/// PackageVersionH1 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetPackageVersionH1(Object value)
			{
				this._PackageVersionH1 = Convert.ToString(value);
			}

			/// <summary>
			/// PackageVersionH1Bak 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetPackageVersionH1Bak(Object value)
			{
				this._PackageVersionH1Bak = Convert.ToString(value);
			}

			/// <summary>
			/// Pause 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetPause(Object value)
			{
				// Pause follows the same Int16 unboxing rule. SqlGetPause returns an Int16 too, so
				// the load and store forms match.
				this._Pause = (EPause)(Int16)value;
			}

			/// <summary>
			/// PauseBak 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetPauseBak(Object value)
			{
				// PauseBak takes the same boxed Int16 form as Pause and is loaded separately from
				// it.
				this._PauseBak = (EPause)(Int16)value;
			}

			/// <summary>
			/// Repeat 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetRepeat(Object value)
			{
				// Repeat goes through Convert.ToInt64, not the Int16 unboxing used for the enum
				// columns, so any numeric database type is accepted.
				this._Repeat = Convert.ToInt64(value);
			}

			/// <summary>
			/// RepeatBak 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetRepeatBak(Object value)
			{
				// RepeatBak loads with the same Int64 rules as Repeat, and the two are never
				// compared here.
				this._RepeatBak = Convert.ToInt64(value);
			}

			/// <summary>
			/// ImageLibRelations 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetImageLibRelations(Object value)
			{
				this._ImageLibRelations = Convert.ToString(value);
			}

			/// <summary>
			/// ImageLibRelationsBak 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetImageLibRelationsBak(Object value)
			{
				this._ImageLibRelationsBak = Convert.ToString(value);
			}

			/// <summary>
			/// AppLibRelations 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetAppLibRelations(Object value)
			{
				this._AppLibRelations = Convert.ToString(value);
			}

			/// <summary>
			/// AppLibRelationsBak 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetAppLibRelationsBak(Object value)
			{
				this._AppLibRelationsBak = Convert.ToString(value);
			}

			/// <summary>
			/// PhoneLibRelations 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetPhoneLibRelations(Object value)
			{
				this._PhoneLibRelations = Convert.ToString(value);
			}

			/// <summary>
			/// PhoneLibRelationsBak 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetPhoneLibRelationsBak(Object value)
			{
				this._PhoneLibRelationsBak = Convert.ToString(value);
			}

			/// <summary>
			/// Reason 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetReason(Object value)
			{
				// Reason loads through Convert.ToString like the other text columns, so a null
				// cell becomes string.Empty.
				this._Reason = Convert.ToString(value);
			}

			/// <summary>
			/// LastUpdateTime 值设置
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual void SqlSetLastUpdateTime(Object value)
			{
				// Convert.ToDateTime accepts a DateTime or a date string parsed with the current
				// culture. It turns null into DateTime.MinValue and throws InvalidCastException
				// for numbers.
				this._LastUpdateTime = Convert.ToDateTime(value);
			}

			/// <summary>
			/// UUID 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual Int64 SqlGetUUID()
			{
				// The SqlGet methods read fields directly and never raise events. Together with
				// the SqlSet methods, they give a path to the columns that leaves listeners
				// untouched.
				return this._UUID;
			}

			/// <summary>
			/// ID 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual Int64 SqlGetID()
			{
				return this._ID;
			}

			/// <summary>
			/// PlanUUID 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual Int64 SqlGetPlanUUID()
			{
				return this._PlanUUID;
			}

			/// <summary>
			/// PlanID 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual Int64 SqlGetPlanID()
			{
				return this._PlanID;
			}

			/// <summary>
			/// GroupUUID 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual Int64 SqlGetGroupUUID()
			{
				return this._GroupUUID;
			}

			/// <summary>
			/// GroupID 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual Int64 SqlGetGroupID()
			{
				return this._GroupID;
			}

			/// <summary>
			/// ConflictsStatus 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual Int32 SqlGetConflictsStatus()
			{
				// Returned as Int32, the width SqlSetConflictsStatus narrows to, so a value read
				// here always loads back without overflow.
				return this._ConflictsStatus;
			}

			/// <summary>
			/// RepeatStatus 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual Int32 SqlGetRepeatStatus()
			{
				return this._RepeatStatus;
			}

			/// <summary>
			/// OnlineStatus 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual Int16 SqlGetOnlineStatus()
			{
				// The enum is cast to Int16, the only boxed type SqlSetOnlineStatus accepts. For
				// members whose value fits in Int16, passing this result back into that setter
				// restores the same member.
				return (Int16)this._OnlineStatus;
			}

			/// <summary>
			/// LocalStatus 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetLocalStatus()
			{
				return this._LocalStatus;
			}

			/// <summary>
			/// Tag 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual Int16 SqlGetTag()
			{
				// Tag is returned as Int16 the same way, matching what SqlSetTag unboxes.
				return (Int16)this._Tag;
			}

			/// <summary>
			/// TagBak 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual Int16 SqlGetTagBak()
			{
				// TagBak leaves in the same Int16 form as Tag, so either value can be loaded back
				// through its SqlSet method.
				return (Int16)this._TagBak;
			}

			/// <summary>
			/// AppnameH1 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetAppnameH1()
			{
				return this._AppnameH1;
			}

			/// <summary>
			/// AppnameH1Bak 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetAppnameH1Bak()
			{
				return this._AppnameH1Bak;
			}

			/// <summary>
			/// PicImg 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetPicImg()
			{
				return this._PicImg;
			}

			/// <summary>
			/// PicImgBak 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetPicImgBak()
			{
				return this._PicImgBak;
			}

			/// <summary>
			/// AndroiddownloadUrl 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetAndroiddownloadUrl()
			{
				return this._AndroiddownloadUrl;
			}

			/// <summary>
			/// AndroiddownloadUrlBak 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetAndroiddownloadUrlBak()
			{
				return this._AndroiddownloadUrlBak;
			}

			/// <summary>
			/// AndroiddetailUrl 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetAndroiddetailUrl()
			{
				return this._AndroiddetailUrl;
			}

			/// <summary>
			/// AndroiddetailUrlBak 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetAndroiddetailUrlBak()
			{
				return this._AndroiddetailUrlBak;
			}

			/// <summary>
			/// PackageNameH1 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetPackageNameH1()
			{
				return this._PackageNameH1;
			}

			/// <summary>
			/// PackageNameH1Bak 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetPackageNameH1Bak()
			{
				return this._PackageNameH1Bak;
			}

			/// <summary>
			/// PackageVersionH1 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetPackageVersionH1()
			{
				return this._PackageVersionH1;
			}

			/// <summary>
			/// PackageVersionH1Bak 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetPackageVersionH1Bak()
			{
				return this._PackageVersionH1Bak;
			}

			/// <summary>
			/// Pause 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual Int16 SqlGetPause()
			{
				// Pause values also leave as Int16, so with SqlSetPause this gives a single
				// load/store format for EPause.
				return (Int16)this._Pause;
			}

			/// <summary>
			/// PauseBak 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual Int16 SqlGetPauseBak()
			{
				return (Int16)this._PauseBak;
			}

			/// <summary>
			/// Repeat 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual Int64 SqlGetRepeat()
			{
				// Repeat is returned as the raw long with no conversion, unlike the enum columns.
				return this._Repeat;
			}

			/// <summary>
			/// RepeatBak 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual Int64 SqlGetRepeatBak()
			{
				return this._RepeatBak;
			}

			/// <summary>
			/// ImageLibRelations 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetImageLibRelations()
			{
				return this._ImageLibRelations;
			}

			/// <summary>
			/// ImageLibRelationsBak 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetImageLibRelationsBak()
			{
				return this._ImageLibRelationsBak;
			}

			/// <summary>
			/// AppLibRelations 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetAppLibRelations()
			{
				return this._AppLibRelations;
			}

			/// <summary>
			/// AppLibRelationsBak 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetAppLibRelationsBak()
			{
				return this._AppLibRelationsBak;
			}

			/// <summary>
			/// PhoneLibRelations 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetPhoneLibRelations()
			{
				return this._PhoneLibRelations;
			}

			/// <summary>
			/// PhoneLibRelationsBak 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetPhoneLibRelationsBak()
			{
				return this._PhoneLibRelationsBak;
			}

			/// <summary>
			/// Reason 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual String SqlGetReason()
			{
				return this._Reason;
			}

			/// <summary>
			/// LastUpdateTime 值获取
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual DateTime SqlGetLastUpdateTime()
			{
				// Returns the stored time unchanged, including its DateTimeKind, with no
				// conversion between local time and UTC.
				return this._LastUpdateTime;
			}
		#endregion

		/// <summary>
		/// 列名: the table's column names and the union select's plan and group name columns, as the
		/// Android pieces name them (BAndroid.BatchEdit).
		/// </summary>
		public static class __Cols
		{
			/// <summary>
			/// nameof makes each of these constants equal to its property name, so renaming a
			/// property keeps the constant in step at compile time.
			/// </summary>
			public const string UUID = nameof(JW_Android.UUID);
			public const string GroupUUID = nameof(JW_Android.GroupUUID);
			public const string LocalStatus = nameof(JW_Android.LocalStatus);
			public const string AppLibRelations = nameof(JW_Android.AppLibRelations);
			/// <summary>
			/// These three are literal strings rather than properties of JW_Android, so nothing
			/// here ties them to a field of this class.
			/// </summary>
			public const string ProName = "ProName";
			public const string PlanName = "PlanName";
			public const string GroupName = "GroupName";
		}

	}
}
#pragma warning restore
