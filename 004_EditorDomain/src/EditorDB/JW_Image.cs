/*
 * Holds one JW_Image table row as a mutable object that raises change notifications. Its sixteen
 * public properties raise PropertyChanged on every set, and Copy pulls all of those values from
 * another instance through the same setters. The SqlSet and SqlGet pairs, named for SQL use, read
 * and write the backing fields directly, so values moved that way raise no notification. TableName
 * and Primarykey give the table name and key column list that go with the object. The constructor
 * fills the strings with empty text and both timestamps with the current local time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Editor.Domain.EditorDB
{
	/// <summary>
	/// JW_Image 的映射对象
	/// </summary>
    public class JW_Image : INotifyPropertyChanged
	{
		#region 字段

        /// <summary>
        /// These are the backing fields for the properties below. The SqlSet methods write them
        /// directly, so a change made that way raises no PropertyChanged.
        /// </summary>
        private long _uuid; // (ID)
        private long _id; // (图片ID)
        private string _url; // URL
        private string _onlineUrl; // 网络URL
        private int _width; // 宽
        private int _height; // 高
        /// <summary>
        /// The constructor starts _onlineStatus as None. It does not set _tag or _tagBak, so those
        /// start at the enum's zero value.
        /// </summary>
        private Editor.Domain.CommEnum.EOnlineStatus _onlineStatus; // 上线状态
        /// <summary>
        /// Tag and TagBak share ETagType, and TagWord and TagWordBak pair with them the same way.
        /// Copy and the Sql methods treat each of the four on its own, and nothing keeps them in
        /// sync.
        /// </summary>
        private Editor.Domain.CommEnum.ETagType _tag; // 三好图属性
        private Editor.Domain.CommEnum.ETagType _tagBak; // BAK标签
        private string _tagWord; // 备机标签
        private string _tagWordBak; // BAK备机标签
        private short _type; // 类型 0、背景图1、组件图
        private int _source; // 来源
        /// <summary>
        /// The constructor sets both timestamps from DateTime.Now, which is local time, not UTC.
        /// Nothing in this class refreshes _updateTime when other fields change.
        /// </summary>
        private System.DateTime _addTime; // 添加时间
        private System.DateTime _updateTime; // 更新时间
        /// <summary>
        /// This is held as a string, not a bool, so its value is whatever text the caller or the
        /// Sql setter puts in. The constructor starts it empty.
        /// </summary>
        private string _isBindGroup; // 是否绑定分组
		#endregion // 字段

		#region 属性

        /// <summary>
        /// (ID)
        /// </summary>
		public virtual long UUID
		{
            // NoInlining keeps each accessor a real method call that the JIT will not inline. The
            // same attribute sits on every accessor in this class.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _uuid; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				// The setter assigns and then notifies with no equality check, so setting the same
				// value again still raises PropertyChanged. Every setter below follows this
				// pattern.
				_uuid = value;
				// nameof keeps the notified name in step with the property if it is renamed.
				NotifyPropertyChanged(nameof(UUID));
			}
		}

        /// <summary>
        /// (图片ID)
        /// </summary>
		public virtual long ID
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _id; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				_id = value;
				NotifyPropertyChanged(nameof(ID));
			}
		}

        /// <summary>
        /// URL
        /// </summary>
		public virtual string URL
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _url; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				// The public setter accepts null, unlike the constructor's empty default and
				// SqlSetURL, which maps null to empty.
				_url = value;
				NotifyPropertyChanged(nameof(URL));
			}
		}

        /// <summary>
        /// 网络URL
        /// </summary>
		public virtual string OnlineURL
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _onlineUrl; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				_onlineUrl = value;
				NotifyPropertyChanged(nameof(OnlineURL));
			}
		}

        /// <summary>
        /// 宽
        /// </summary>
		public virtual int Width
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _width; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				_width = value;
				NotifyPropertyChanged(nameof(Width));
			}
		}

        /// <summary>
        /// 高
        /// </summary>
		public virtual int Height
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _height; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				_height = value;
				NotifyPropertyChanged(nameof(Height));
			}
		}

        /// <summary>
        /// 上线状态
        /// </summary>
		public virtual Editor.Domain.CommEnum.EOnlineStatus OnlineStatus
		{
            // Any short value can be assigned through the enum type, including one with no named
            // member, because nothing validates it here.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _onlineStatus; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				_onlineStatus = value;
				NotifyPropertyChanged(nameof(OnlineStatus));
			}
		}

        /// <summary>
        /// 三好图属性
        /// </summary>
		public virtual Editor.Domain.CommEnum.ETagType Tag
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _tag; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				_tag = value;
				NotifyPropertyChanged(nameof(Tag));
			}
		}

        /// <summary>
        /// BAK标签
        /// </summary>
		public virtual Editor.Domain.CommEnum.ETagType TagBak
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _tagBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				_tagBak = value;
				NotifyPropertyChanged(nameof(TagBak));
			}
		}

        /// <summary>
        /// 备机标签
        /// </summary>
		public virtual string TagWord
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _tagWord; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				_tagWord = value;
				NotifyPropertyChanged(nameof(TagWord));
			}
		}

        /// <summary>
        /// BAK备机标签
        /// </summary>
		public virtual string TagWordBak
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _tagWordBak; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				_tagWordBak = value;
				NotifyPropertyChanged(nameof(TagWordBak));
			}
		}

        /// <summary>
        /// 类型 0、背景图1、组件图
        /// </summary>
		public virtual short Type
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _type; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				_type = value;
				NotifyPropertyChanged(nameof(Type));
			}
		}

        /// <summary>
        /// 来源
        /// </summary>
		public virtual int Source
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _source; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				_source = value;
				NotifyPropertyChanged(nameof(Source));
			}
		}

        /// <summary>
        /// 添加时间
        /// </summary>
		public virtual System.DateTime AddTime
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _addTime; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				_addTime = value;
				NotifyPropertyChanged(nameof(AddTime));
			}
		}

        /// <summary>
        /// 更新时间
        /// </summary>
		public virtual System.DateTime UpdateTIme
		{
            // The name UpdateTIme is used as written in the notification, in Copy and in the
            // SqlSet and SqlGet pair, so bindings must use that exact spelling.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _updateTime; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				_updateTime = value;
				NotifyPropertyChanged(nameof(UpdateTIme));
			}
		}

        /// <summary>
        /// 是否绑定分组
        /// </summary>
		public virtual string IsBindGroup
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _isBindGroup; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				_isBindGroup = value;
				NotifyPropertyChanged(nameof(IsBindGroup));
			}
		}

		#endregion // 属性


		#region 属性变化通知

		/// <summary>
		/// NotifyPropertyChanged raises this event. Copy does not carry subscribers over, because
		/// it copies only values.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
        
		/// <summary>
		/// The method is public, so outside code can raise a notification for any name, even one
		/// that matches no property.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void NotifyPropertyChanged(string info)
		{
			// With no subscribers the call does nothing.
			if (PropertyChanged != null)
			{
				// The sender is this instance, and info is passed through unchanged. A null or
				// empty info is forwarded as it is, which by the INotifyPropertyChanged convention
				// means all properties changed.
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		#endregion // 属性变化通知

		#region 数据交互

		/// <summary>
        /// 从另外一个同类型对象中拷贝属性值。
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void Copy(JW_Image aSource)
		{
			// A null source leaves this object untouched and raises nothing.
			if (aSource != null)
			{
				// Copying goes through the public, virtual setters. One Copy therefore raises
				// sixteen PropertyChanged events, one per property in this order, even for values
				// that already match. Strings are shared by reference, which is harmless because
				// strings are immutable.
				this.UUID = aSource.UUID;
				this.ID = aSource.ID;
				this.URL = aSource.URL;
				this.OnlineURL = aSource.OnlineURL;
				this.Width = aSource.Width;
				this.Height = aSource.Height;
				this.OnlineStatus = aSource.OnlineStatus;
				this.Tag = aSource.Tag;
				this.TagBak = aSource.TagBak;
				this.TagWord = aSource.TagWord;
				this.TagWordBak = aSource.TagWordBak;
				this.Type = aSource.Type;
				this.Source = aSource.Source;
				this.AddTime = aSource.AddTime;
				this.UpdateTIme = aSource.UpdateTIme;
				this.IsBindGroup = aSource.IsBindGroup;
			}
		}

		/// <summary>
        /// 从Sql脚本Set语句赋值数值或Enum类型
		/// </summary>
		/// <param name="value"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUUID(object value)
		{
			// Convert.ToInt64 accepts any numeric type or numeric string and maps null to 0. It
			// throws for DBNull or for text that does not parse. The field is written directly, so
			// no PropertyChanged is raised.
			_uuid = Convert.ToInt64(value);
		}

		/// <summary>
        /// 从Sql脚本Set语句赋值数值或Enum类型
		/// </summary>
		/// <param name="value"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetID(object value)
		{
			_id = Convert.ToInt64(value);
		}

		/// <summary>
        /// 从Sql脚本Set语句赋值数值或Enum类型
		/// </summary>
		/// <param name="value"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetURL(object value)
		{
			// Convert.ToString turns null or DBNull into an empty string, so this setter never
			// leaves _url null, although the URL property can.
			_url = Convert.ToString(value);
		}

		/// <summary>
        /// 从Sql脚本Set语句赋值数值或Enum类型
		/// </summary>
		/// <param name="value"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetOnlineURL(object value)
		{
			_onlineUrl = Convert.ToString(value);
		}

		/// <summary>
        /// 从Sql脚本Set语句赋值数值或Enum类型
		/// </summary>
		/// <param name="value"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetWidth(object value)
		{
			// Convert.ToInt32 rounds fractional input to the nearest even integer, so 2.5 becomes
			// 2 and 3.5 becomes 4. It throws OverflowException outside the int range.
			_width = Convert.ToInt32(value);
		}

		/// <summary>
        /// 从Sql脚本Set语句赋值数值或Enum类型
		/// </summary>
		/// <param name="value"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetHeight(object value)
		{
			_height = Convert.ToInt32(value);
		}

		/// <summary>
        /// 从Sql脚本Set语句赋值数值或Enum类型
		/// </summary>
		/// <param name="value"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetOnlineStatus(object value)
		{
			// This setter unboxes instead of using Convert. The value must be a boxed short
			// exactly: a boxed int or byte throws InvalidCastException, and null throws
			// NullReferenceException. SqlGetOnlineStatus returns that same short, so the two
			// round-trip.
			_onlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(short)value;
		}

		/// <summary>
        /// 从Sql脚本Set语句赋值数值或Enum类型
		/// </summary>
		/// <param name="value"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTag(object value)
		{
			// The same exact-short rule applies as in SqlSetOnlineStatus. A number with no named
			// ETagType member is stored without complaint.
			_tag = (Editor.Domain.CommEnum.ETagType)(short)value;
		}

		/// <summary>
        /// 从Sql脚本Set语句赋值数值或Enum类型
		/// </summary>
		/// <param name="value"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTagBak(object value)
		{
			// This mirrors SqlSetTag for the backup tag, with the same boxed-short rule.
			_tagBak = (Editor.Domain.CommEnum.ETagType)(short)value;
		}

		/// <summary>
        /// 从Sql脚本Set语句赋值数值或Enum类型
		/// </summary>
		/// <param name="value"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTagWord(object value)
		{
			// As in SqlSetURL, null or DBNull input becomes an empty string.
			_tagWord = Convert.ToString(value);
		}

		/// <summary>
        /// 从Sql脚本Set语句赋值数值或Enum类型
		/// </summary>
		/// <param name="value"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTagWordBak(object value)
		{
			_tagWordBak = Convert.ToString(value);
		}

		/// <summary>
        /// 从Sql脚本Set语句赋值数值或Enum类型
		/// </summary>
		/// <param name="value"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetType(object value)
		{
			// Convert.ToInt16 throws OverflowException outside -32768 to 32767, so 70000 fails
			// here, even though SqlSetSource would take it.
			_type = Convert.ToInt16(value);
		}

		/// <summary>
        /// 从Sql脚本Set语句赋值数值或Enum类型
		/// </summary>
		/// <param name="value"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetSource(object value)
		{
			_source = Convert.ToInt32(value);
		}

		/// <summary>
        /// 从Sql脚本Set语句赋值数值或Enum类型
		/// </summary>
		/// <param name="value"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetAddTime(object value)
		{
			// Convert.ToDateTime parses strings with the current culture and maps null to
			// DateTime.MinValue. A DateTime value passes through unchanged, keeping its Kind.
			_addTime = Convert.ToDateTime(value);
		}

		/// <summary>
        /// 从Sql脚本Set语句赋值数值或Enum类型
		/// </summary>
		/// <param name="value"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUpdateTIme(object value)
		{
			// This uses the same conversion as SqlSetAddTime and does not stamp the current time
			// itself.
			_updateTime = Convert.ToDateTime(value);
		}

		/// <summary>
        /// 从Sql脚本Set语句赋值数值或Enum类型
		/// </summary>
		/// <param name="value"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetIsBindGroup(object value)
		{
			// The value goes through Convert.ToString, so null becomes empty here too.
			_isBindGroup = Convert.ToString(value);
		}

		/// <summary>
        /// 用于拼写Sql的Where语句值
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long SqlGetUUID()
		{
			// Each SqlGet returns its raw field in the type named by its signature, and reading
			// changes nothing. Only the enum getters differ from the property getters, because
			// they cast to short.
			return _uuid;
		}

		/// <summary>
        /// 用于拼写Sql的Where语句值
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual long SqlGetID()
		{
			return _id;
		}

		/// <summary>
        /// 用于拼写Sql的Where语句值
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetURL()
		{
			return _url;
		}

		/// <summary>
        /// 用于拼写Sql的Where语句值
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetOnlineURL()
		{
			return _onlineUrl;
		}

		/// <summary>
        /// 用于拼写Sql的Where语句值
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int SqlGetWidth()
		{
			return _width;
		}

		/// <summary>
        /// 用于拼写Sql的Where语句值
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int SqlGetHeight()
		{
			return _height;
		}

		/// <summary>
        /// 用于拼写Sql的Where语句值
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual short SqlGetOnlineStatus()
		{
			// The enum is cast to its short form, which is exactly what SqlSetOnlineStatus
			// unboxes. A value read here and boxed can be fed straight back.
			return (short)_onlineStatus;
		}

		/// <summary>
        /// 用于拼写Sql的Where语句值
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual short SqlGetTag()
		{
			// This returns the same short form that SqlSetTag reads back.
			return (short)_tag;
		}

		/// <summary>
        /// 用于拼写Sql的Where语句值
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual short SqlGetTagBak()
		{
			return (short)_tagBak;
		}

		/// <summary>
        /// 用于拼写Sql的Where语句值
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetTagWord()
		{
			return _tagWord;
		}

		/// <summary>
        /// 用于拼写Sql的Where语句值
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetTagWordBak()
		{
			return _tagWordBak;
		}

		/// <summary>
        /// 用于拼写Sql的Where语句值
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual short SqlGetType()
		{
			// _type is already a short, so no cast is needed here, unlike in the enum getters.
			return _type;
		}

		/// <summary>
        /// 用于拼写Sql的Where语句值
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int SqlGetSource()
		{
			return _source;
		}

		/// <summary>
        /// 用于拼写Sql的Where语句值
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual DateTime SqlGetAddTime()
		{
			// The DateTime comes back with whatever Kind it was stored with. Values from the
			// constructor are local time.
			return _addTime;
		}

		/// <summary>
        /// 用于拼写Sql的Where语句值
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual DateTime SqlGetUpdateTIme()
		{
			return _updateTime;
		}

		/// <summary>
        /// 用于拼写Sql的Where语句值
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string SqlGetIsBindGroup()
		{
			return _isBindGroup;
		}

		#endregion // 数据交互

		#region 默认构造函数

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public JW_Image()
		{
            // String fields start empty rather than null. The Sql setters keep that by mapping
            // null to empty, but the public setters do not.
            _url = string.Empty;
            _onlineUrl = string.Empty;
            // OnlineStatus is the only enum given an explicit default. Tag and TagBak stay at
            // their zero value.
            _onlineStatus = Editor.Domain.CommEnum.EOnlineStatus.None;
            _tagWord = string.Empty;
            _tagWordBak = string.Empty;
            // DateTime.Now is read twice, so AddTime and UpdateTIme can differ by a few ticks on a
            // new object. The constructor writes fields directly, so no PropertyChanged fires.
            _addTime = System.DateTime.Now;
            _updateTime = System.DateTime.Now;
            _isBindGroup = string.Empty;
		}

		#endregion // 默认构造函数

        #region 表相关定义

        /// <summary>
        /// 获取对应数据库表名称
        /// </summary>
        public static readonly string TableName = "JW_Image";

        /// <summary>
        /// 获取主键列表
        /// </summary>
        public static readonly List<string> Primarykey = new List<string> { nameof(UUID) };

        #endregion //表相关定义
	}
}
