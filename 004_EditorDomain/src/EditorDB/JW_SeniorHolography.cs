/*
 * Holds one row of the table named by TableName, keyed by the single column UUID listed in
 * Primarykey, as a bindable object. Each column has a private field and a public virtual property
 * whose setter stores the value and then raises PropertyChanged with the property's name. Each
 * column also has a SqlSet method, which converts a loosely typed object and writes the field
 * directly with no event, and a SqlGet method, which returns the field in storage form, with enums
 * narrowed to short. Most content columns come in pairs with a Bak counterpart. Copy moves all
 * values from another instance through the property setters, so listeners are notified.
 */
using System;

using System.ComponentModel;
using System.Collections.Generic;
using Editor.Domain.CommEnum;
using System.Runtime.CompilerServices;

namespace Editor.Domain.EditorDB
{
	/// <summary>
	/// 全息产品
	/// </summary>
	public class JW_SeniorHolography : INotifyPropertyChanged
	{
		/// <summary>
		/// 表名
		/// </summary>
		public static readonly string TableName = "JW_SeniorHolography";

		/// <summary>
		/// 主键
		/// </summary>
		public static readonly List<string> Primarykey = new List<string>() { "UUID" };

		/// <summary>
		/// 唯一的标识
		/// </summary>
		private long _uuid;
		/// <summary>
		/// 唯一的标识
		/// </summary>
		public virtual long UUID
		{
			get
			{
				return _uuid;
			}
			// UUID is the only entry in Primarykey, but the setter treats it like any other
			// column: no check for zero, negatives or duplicates, and a new instance keeps the
			// default 0 because the constructor never assigns it.
			set
			{
				_uuid = value;
				// The event name is the literal property name. A listener that filters on
				// PropertyChangedEventArgs.PropertyName depends on this exact string, so renaming
				// the property means editing the literal as well. The event is raised even when
				// the new value equals the old one.
				NotifyPropertyChanged("UUID");
			}
		}

		/// <summary>
		/// ID
		/// </summary>
		private long _id;
		/// <summary>
		/// ID
		/// </summary>
		public virtual long ID
		{
			get
			{
				return _id;
			}
			set
			{
				// ID is stored independently of UUID. Setting one never updates the other, and
				// both start at 0 on a new instance.
				_id = value;
				NotifyPropertyChanged("ID");
			}
		}

		/// <summary>
		/// 排期唯一标识
		/// </summary>
		private long _planUUID;
		/// <summary>
		/// 排期唯一标识
		/// </summary>
		public virtual long PlanUUID
		{
			get
			{
				return _planUUID;
			}
			set
			{
				// PlanUUID and PlanID follow the same UUID/ID pairing as the row's own keys.
				// Neither setter validates the value or keeps the pair consistent; that is left to
				// callers.
				_planUUID = value;
				NotifyPropertyChanged("PlanUUID");
			}
		}

		/// <summary>
		/// 排期ID
		/// </summary>
		private long _planID;
		/// <summary>
		/// 排期ID
		/// </summary>
		public virtual long PlanID
		{
			get
			{
				return _planID;
			}
			set
			{
				_planID = value;
				NotifyPropertyChanged("PlanID");
			}
		}

		/// <summary>
		/// 编组唯一标识
		/// </summary>
		private long _groupUUID;
		/// <summary>
		/// 编组唯一标识
		/// </summary>
		public virtual long GroupUUID
		{
			get
			{
				return _groupUUID;
			}
			set
			{
				// The group keys repeat the UUID/ID pattern. Any long is accepted, and both keys
				// stay at 0 until assigned.
				_groupUUID = value;
				NotifyPropertyChanged("GroupUUID");
			}
		}

		/// <summary>
		/// 编组ID
		/// </summary>
		private long _groupID;
		/// <summary>
		/// 编组ID
		/// </summary>
		public virtual long GroupID
		{
			get
			{
				return _groupID;
			}
			set
			{
				_groupID = value;
				NotifyPropertyChanged("GroupID");
			}
		}

		/// <summary>
		/// 冲突状态
		/// </summary>
		private int _conflictsStatus;
		/// <summary>
		/// 冲突状态
		/// </summary>
		public virtual int ConflictsStatus
		{
			get
			{
				return _conflictsStatus;
			}
			set
			{
				// Any int is accepted here with no range check. A new instance starts at 0, and
				// RepeatStatus below behaves the same way.
				_conflictsStatus = value;
				NotifyPropertyChanged("ConflictsStatus");
			}
		}

		/// <summary>
		/// 重复状态
		/// </summary>
		private int _repeatStatus;
		/// <summary>
		/// 重复状态
		/// </summary>
		public virtual int RepeatStatus
		{
			get
			{
				return _repeatStatus;
			}
			set
			{
				_repeatStatus = value;
				NotifyPropertyChanged("RepeatStatus");
			}
		}

		/// <summary>
		/// 线上运行状态
		/// </summary>
		private EOnlineStatus _onlineStatus;
		/// <summary>
		/// 线上运行状态
		/// </summary>
		public virtual EOnlineStatus OnlineStatus
		{
			get
			{
				return _onlineStatus;
			}
			set
			{
				// The setter stores whatever enum value it is given, including numbers that match
				// no named member. The constructor starts this field at EOnlineStatus.None.
				_onlineStatus = value;
				NotifyPropertyChanged("OnlineStatus");
			}
		}

		/// <summary>
		/// 本地状态
		/// </summary>
		private string _localStatus;
		/// <summary>
		/// 本地状态
		/// </summary>
		public virtual string LocalStatus
		{
			get
			{
				return _localStatus;
			}
			set
			{
				// The setter accepts null even though the constructor starts the field as an empty
				// string. Code reading LocalStatus after an arbitrary assignment cannot assume it
				// is non-null.
				_localStatus = value;
				NotifyPropertyChanged("LocalStatus");
			}
		}

		/// <summary>
		/// 来源类型
		/// </summary>
		private ETagType _tag;
		/// <summary>
		/// 来源类型
		/// </summary>
		public virtual ETagType Tag
		{
			get
			{
				return _tag;
			}
			set
			{
				// Tag and TagBak are separate fields. Assigning Tag leaves TagBak untouched, so
				// any snapshot or restore between the pair has to be done by the caller, one
				// property at a time.
				_tag = value;
				NotifyPropertyChanged("Tag");
			}
		}

		/// <summary>
		/// 备份-来源类型
		/// </summary>
		private ETagType _tagBak;
		/// <summary>
		/// 备份-来源类型
		/// </summary>
		public virtual ETagType TagBak
		{
			get
			{
				return _tagBak;
			}
			set
			{
				// TagBak raises its own event name, so a listener watching "Tag" is not told when
				// only the backup changes.
				_tagBak = value;
				NotifyPropertyChanged("TagBak");
			}
		}

		/// <summary>
		/// 标题
		/// </summary>
		private string _title;
		/// <summary>
		/// 标题
		/// </summary>
		public virtual string Title
		{
			get
			{
				return _title;
			}
			set
			{
				// Title and TitleBak start as empty strings, and only explicit assignment or Copy
				// changes them.
				_title = value;
				NotifyPropertyChanged("Title");
			}
		}

		/// <summary>
		/// 备份-标题
		/// </summary>
		private string _titleBak;
		/// <summary>
		/// 备份-标题
		/// </summary>
		public virtual string TitleBak
		{
			get
			{
				return _titleBak;
			}
			set
			{
				// Each Bak setter is an ordinary setter. Writing the backup does not read or reset
				// the main value, and the reverse holds for the main setter.
				_titleBak = value;
				NotifyPropertyChanged("TitleBak");
			}
		}

		/// <summary>
		/// 图片
		/// </summary>
		private string _picImg;
		/// <summary>
		/// 图片
		/// </summary>
		public virtual string PicImg
		{
			get
			{
				return _picImg;
			}
			set
			{
				_picImg = value;
				NotifyPropertyChanged("PicImg");
			}
		}

		/// <summary>
		/// 备份-图片
		/// </summary>
		private string _picImgBak;
		/// <summary>
		/// 备份-图片
		/// </summary>
		public virtual string PicImgBak
		{
			get
			{
				return _picImgBak;
			}
			set
			{
				_picImgBak = value;
				NotifyPropertyChanged("PicImgBak");
			}
		}

		/// <summary>
		/// 描述
		/// </summary>
		private string _descText;
		/// <summary>
		/// 描述
		/// </summary>
		public virtual string DescText
		{
			get
			{
				return _descText;
			}
			set
			{
				_descText = value;
				NotifyPropertyChanged("DescText");
			}
		}

		/// <summary>
		/// 备份-描述
		/// </summary>
		private string _descTextBak;
		/// <summary>
		/// 备份-描述
		/// </summary>
		public virtual string DescTextBak
		{
			get
			{
				return _descTextBak;
			}
			set
			{
				_descTextBak = value;
				NotifyPropertyChanged("DescTextBak");
			}
		}

		/// <summary>
		/// 显示访问地址
		/// </summary>
		private string _showUrl;
		/// <summary>
		/// 显示访问地址
		/// </summary>
		public virtual string ShowUrl
		{
			get
			{
				return _showUrl;
			}
			set
			{
				_showUrl = value;
				NotifyPropertyChanged("ShowUrl");
			}
		}

		/// <summary>
		/// 备份-显示访问地址
		/// </summary>
		private string _showUrlBak;
		/// <summary>
		/// 备份-显示访问地址
		/// </summary>
		public virtual string ShowUrlBak
		{
			get
			{
				return _showUrlBak;
			}
			set
			{
				_showUrlBak = value;
				NotifyPropertyChanged("ShowUrlBak");
			}
		}

		/// <summary>
		/// 目的地址
		/// </summary>
		private string _targetUrl;
		/// <summary>
		/// 目的地址
		/// </summary>
		public virtual string TargetUrl
		{
			get
			{
				return _targetUrl;
			}
			set
			{
				_targetUrl = value;
				NotifyPropertyChanged("TargetUrl");
			}
		}

		/// <summary>
		/// 备份-目的地址
		/// </summary>
		private string _targetUrlBak;
		/// <summary>
		/// 备份-目的地址
		/// </summary>
		public virtual string TargetUrlBak
		{
			get
			{
				return _targetUrlBak;
			}
			set
			{
				_targetUrlBak = value;
				NotifyPropertyChanged("TargetUrlBak");
			}
		}

		/// <summary>
		/// 价格
		/// </summary>
		private string _price;
		/// <summary>
		/// 价格
		/// </summary>
		public virtual string Price
		{
			get
			{
				return _price;
			}
			set
			{
				// Price is stored as text, so no numeric normalisation happens. "12.5" and "12.50"
				// are different values to any code that compares the strings.
				_price = value;
				NotifyPropertyChanged("Price");
			}
		}

		/// <summary>
		/// 备份-价格
		/// </summary>
		private string _priceBak;
		/// <summary>
		/// 备份-价格
		/// </summary>
		public virtual string PriceBak
		{
			get
			{
				return _priceBak;
			}
			set
			{
				_priceBak = value;
				NotifyPropertyChanged("PriceBak");
			}
		}

		/// <summary>
		/// 属性2
		/// </summary>
		private string _attribute2;
		/// <summary>
		/// 属性2
		/// </summary>
		public virtual string Attribute2
		{
			get
			{
				return _attribute2;
			}
			set
			{
				_attribute2 = value;
				NotifyPropertyChanged("Attribute2");
			}
		}

		/// <summary>
		/// 备份-属性2
		/// </summary>
		private string _attribute2Bak;
		/// <summary>
		/// 备份-属性2
		/// </summary>
		public virtual string Attribute2Bak
		{
			get
			{
				return _attribute2Bak;
			}
			set
			{
				_attribute2Bak = value;
				NotifyPropertyChanged("Attribute2Bak");
			}
		}

		/// <summary>
		/// 文本2
		/// </summary>
		private string _text2;
		/// <summary>
		/// 文本2
		/// </summary>
		public virtual string Text2
		{
			get
			{
				return _text2;
			}
			set
			{
				_text2 = value;
				NotifyPropertyChanged("Text2");
			}
		}

		/// <summary>
		/// 备份-文本2
		/// </summary>
		private string _text2Bak;
		/// <summary>
		/// 备份-文本2
		/// </summary>
		public virtual string Text2Bak
		{
			get
			{
				return _text2Bak;
			}
			set
			{
				_text2Bak = value;
				NotifyPropertyChanged("Text2Bak");
			}
		}

		/// <summary>
		/// 属性3
		/// </summary>
		private string _attribute3;
		/// <summary>
		/// 属性3
		/// </summary>
		public virtual string Attribute3
		{
			get
			{
				return _attribute3;
			}
			set
			{
				_attribute3 = value;
				NotifyPropertyChanged("Attribute3");
			}
		}

		/// <summary>
		/// 备份-属性3
		/// </summary>
		private string _attribute3Bak;
		/// <summary>
		/// 备份-属性3
		/// </summary>
		public virtual string Attribute3Bak
		{
			get
			{
				return _attribute3Bak;
			}
			set
			{
				_attribute3Bak = value;
				NotifyPropertyChanged("Attribute3Bak");
			}
		}

		/// <summary>
		/// 文本3
		/// </summary>
		private string _text3;
		/// <summary>
		/// 文本3
		/// </summary>
		public virtual string Text3
		{
			get
			{
				return _text3;
			}
			set
			{
				_text3 = value;
				NotifyPropertyChanged("Text3");
			}
		}

		/// <summary>
		/// 备份-文本3
		/// </summary>
		private string _text3Bak;
		/// <summary>
		/// 备份-文本3
		/// </summary>
		public virtual string Text3Bak
		{
			get
			{
				return _text3Bak;
			}
			set
			{
				_text3Bak = value;
				NotifyPropertyChanged("Text3Bak");
			}
		}

		/// <summary>
		/// 产品地址
		/// </summary>
		private string _proUrl;
		/// <summary>
		/// 产品地址
		/// </summary>
		public virtual string ProUrl
		{
			get
			{
				return _proUrl;
			}
			set
			{
				_proUrl = value;
				NotifyPropertyChanged("ProUrl");
			}
		}

		/// <summary>
		/// 备份-产品地址
		/// </summary>
		private string _proUrlBak;
		/// <summary>
		/// 备份-产品地址
		/// </summary>
		public virtual string ProUrlBak
		{
			get
			{
				return _proUrlBak;
			}
			set
			{
				_proUrlBak = value;
				NotifyPropertyChanged("ProUrlBak");
			}
		}

		/// <summary>
		/// 是否暂停
		/// </summary>
		private EPause _pause;
		/// <summary>
		/// 是否暂停
		/// </summary>
		public virtual EPause Pause
		{
			get
			{
				return _pause;
			}
			set
			{
				// Pause follows the enum convention of Tag. Its storage form is a short, produced
				// by SqlGetPause and expected boxed by SqlSetPause.
				_pause = value;
				NotifyPropertyChanged("Pause");
			}
		}

		/// <summary>
		/// 备份-是否暂停
		/// </summary>
		private EPause _pauseBak;
		/// <summary>
		/// 备份-是否暂停
		/// </summary>
		public virtual EPause PauseBak
		{
			get
			{
				return _pauseBak;
			}
			set
			{
				_pauseBak = value;
				NotifyPropertyChanged("PauseBak");
			}
		}

		/// <summary>
		/// 投放频次
		/// </summary>
		private long _repeat;
		/// <summary>
		/// 投放频次
		/// </summary>
		public virtual long Repeat
		{
			get
			{
				return _repeat;
			}
			set
			{
				// Repeat is a long with no lower bound, so zero and negative values are stored as
				// given.
				_repeat = value;
				NotifyPropertyChanged("Repeat");
			}
		}

		/// <summary>
		/// 备份-投放频次
		/// </summary>
		private long _repeatBak;
		/// <summary>
		/// 备份-投放频次
		/// </summary>
		public virtual long RepeatBak
		{
			get
			{
				return _repeatBak;
			}
			set
			{
				_repeatBak = value;
				NotifyPropertyChanged("RepeatBak");
			}
		}

		/// <summary>
		/// 不发布原因
		/// </summary>
		private string _reason;
		/// <summary>
		/// 不发布原因
		/// </summary>
		public virtual string Reason
		{
			get
			{
				return _reason;
			}
			set
			{
				// Reason has no Bak counterpart, unlike most of the text columns around it. Copy
				// still carries it over with the rest.
				_reason = value;
				NotifyPropertyChanged("Reason");
			}
		}

		/// <summary>
		/// 备份-电话库关联
		/// </summary>
		private string _phoneLibRelationsBak;
		/// <summary>
		/// 备份-电话库关联
		/// </summary>
		public virtual string PhoneLibRelationsBak
		{
			get
			{
				return _phoneLibRelationsBak;
			}
			set
			{
				_phoneLibRelationsBak = value;
				NotifyPropertyChanged("PhoneLibRelationsBak");
			}
		}

		/// <summary>
		/// 电话库关联
		/// </summary>
		private string _phoneLibRelations;
		/// <summary>
		/// 电话库关联
		/// </summary>
		public virtual string PhoneLibRelations
		{
			get
			{
				return _phoneLibRelations;
			}
			set
			{
				// The three relation columns are plain strings. Their contents are not parsed or
				// checked here, so any structure inside them is opaque to this class.
				_phoneLibRelations = value;
				NotifyPropertyChanged("PhoneLibRelations");
			}
		}

		/// <summary>
		/// 备份-应用库关联
		/// </summary>
		private string _appLibRelationsBak;
		/// <summary>
		/// 备份-应用库关联
		/// </summary>
		public virtual string AppLibRelationsBak
		{
			get
			{
				return _appLibRelationsBak;
			}
			set
			{
				_appLibRelationsBak = value;
				NotifyPropertyChanged("AppLibRelationsBak");
			}
		}

		/// <summary>
		/// 应用库关联
		/// </summary>
		private string _appLibRelations;
		/// <summary>
		/// 应用库关联
		/// </summary>
		public virtual string AppLibRelations
		{
			get
			{
				return _appLibRelations;
			}
			set
			{
				_appLibRelations = value;
				NotifyPropertyChanged("AppLibRelations");
			}
		}

		/// <summary>
		/// 备份-图库关联
		/// </summary>
		private string _imageLibRelationsBak;
		/// <summary>
		/// 备份-图库关联
		/// </summary>
		public virtual string ImageLibRelationsBak
		{
			get
			{
				return _imageLibRelationsBak;
			}
			set
			{
				_imageLibRelationsBak = value;
				NotifyPropertyChanged("ImageLibRelationsBak");
			}
		}

		/// <summary>
		/// 图库关联
		/// </summary>
		private string _imageLibRelations;
		/// <summary>
		/// 图库关联
		/// </summary>
		public virtual string ImageLibRelations
		{
			get
			{
				return _imageLibRelations;
			}
			set
			{
				_imageLibRelations = value;
				NotifyPropertyChanged("ImageLibRelations");
			}
		}

		/// <summary>
		/// 最后更新时间
		/// </summary>
		private DateTime _lastUpdateTime;
		/// <summary>
		/// 最后更新时间
		/// </summary>
		public virtual DateTime LastUpdateTime
		{
			get
			{
				return _lastUpdateTime;
			}
			set
			{
				// No other setter touches this field. Changing Title or any other column leaves
				// LastUpdateTime as it was until it is assigned explicitly.
				_lastUpdateTime = value;
				NotifyPropertyChanged("LastUpdateTime");
			}
		}

		/// <summary>
		/// Sets every string field to an empty string, OnlineStatus to None and the timestamp to
		/// the current time. The numeric fields, Tag, TagBak, Pause and PauseBak keep their type
		/// defaults.
		/// </summary>
		public JW_SeniorHolography()
		{
			// The fields are written directly rather than through the properties, so constructing
			// an instance raises no PropertyChanged events. No handler could be attached at this
			// point anyway.
			this._onlineStatus = EOnlineStatus.None;
			// Empty strings let code call string members on a freshly built instance without null
			// checks. Later assignments through the setters may still store null.
			this._localStatus = String.Empty;
			this._title = String.Empty;
			this._titleBak = String.Empty;
			this._picImg = String.Empty;
			this._picImgBak = String.Empty;
			this._descText = String.Empty;
			this._descTextBak = String.Empty;
			this._showUrl = String.Empty;
			this._showUrlBak = String.Empty;
			this._targetUrl = String.Empty;
			this._targetUrlBak = String.Empty;
			this._price = String.Empty;
			this._priceBak = String.Empty;
			this._attribute2 = String.Empty;
			this._attribute2Bak = String.Empty;
			this._text2 = String.Empty;
			this._text2Bak = String.Empty;
			this._attribute3 = String.Empty;
			this._attribute3Bak = String.Empty;
			this._text3 = String.Empty;
			this._text3Bak = String.Empty;
			this._proUrl = String.Empty;
			this._proUrlBak = String.Empty;
			this._reason = String.Empty;
			this._phoneLibRelationsBak = String.Empty;
			this._phoneLibRelations = String.Empty;
			this._appLibRelationsBak = String.Empty;
			this._appLibRelations = String.Empty;
			this._imageLibRelationsBak = String.Empty;
			this._imageLibRelations = String.Empty;
			// DateTime.Now gives local time with Kind set to Local, not UTC. Two instances built a
			// moment apart get different stamps even when all other columns are equal.
			this._lastUpdateTime = System.DateTime.Now;
		}

		/// <summary>
		/// 属性改变通知
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// NoInlining stops the JIT from inlining this method, so it keeps its own stack frame. The
		/// same attribute is applied to Copy and to every SqlSet and SqlGet method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyPropertyChanged(string info)
		{
			// With no subscribers the call does nothing, so setters on an unbound instance only
			// store the value.
			if (PropertyChanged != null)
			{
				// Handlers run synchronously on the caller's thread, inside the setter. The field
				// is already assigned when they run, so a handler that reads the property sees the
				// new value. An exception from a handler propagates out of the setter that
				// triggered it.
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		/// <summary>
		/// 不可直接修改当前缓存对象。
		/// 将对象的所有值复制到当前对象中。
		/// </summary>
		/// <param name="aSource">要复制的源数据</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Copy(JW_SeniorHolography aSource)
		{
			// A null source is silently ignored, and the target keeps all its current values.
			if (aSource != null)
			{
				// UUID is assigned first, so handlers reacting to the later events already see the
				// new key. Because every assignment goes through a virtual setter, overrides in
				// subclasses run, and one PropertyChanged event is raised per property (46 in
				// all), even for values that did not change. If a handler throws partway through,
				// the properties before it already hold the source's values and the rest keep the
				// old ones.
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
				// Strings are assigned by reference, which is harmless because strings are
				// immutable. Changing the source later does not affect this instance.
				this.Title = aSource.Title;
				this.TitleBak = aSource.TitleBak;
				this.PicImg = aSource.PicImg;
				this.PicImgBak = aSource.PicImgBak;
				this.DescText = aSource.DescText;
				this.DescTextBak = aSource.DescTextBak;
				this.ShowUrl = aSource.ShowUrl;
				this.ShowUrlBak = aSource.ShowUrlBak;
				this.TargetUrl = aSource.TargetUrl;
				this.TargetUrlBak = aSource.TargetUrlBak;
				this.Price = aSource.Price;
				this.PriceBak = aSource.PriceBak;
				this.Attribute2 = aSource.Attribute2;
				this.Attribute2Bak = aSource.Attribute2Bak;
				this.Text2 = aSource.Text2;
				this.Text2Bak = aSource.Text2Bak;
				this.Attribute3 = aSource.Attribute3;
				this.Attribute3Bak = aSource.Attribute3Bak;
				this.Text3 = aSource.Text3;
				this.Text3Bak = aSource.Text3Bak;
				this.ProUrl = aSource.ProUrl;
				this.ProUrlBak = aSource.ProUrlBak;
				// Enum and numeric columns are copied as values, so the two instances stay
				// independent after the copy.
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
				// LastUpdateTime is copied from the source rather than refreshed. After Copy the
				// target carries the source's timestamp, not the time of copying.
				this.LastUpdateTime = aSource.LastUpdateTime;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetUUID(object value)
		{
			// Writes the field without raising PropertyChanged. Convert.ToInt64 accepts any
			// IConvertible value: a boxed int 5 gives 5, the string "42" parses to 42, and a null
			// reference gives 0. DBNull.Value throws InvalidCastException, and text such as "abc"
			// throws FormatException.
			_uuid = Convert.ToInt64(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetID(object value)
		{
			_id = Convert.ToInt64(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPlanUUID(object value)
		{
			// Fractional input is rounded to the nearest whole number with ties going to the even
			// neighbour. For example, 7.5 gives 8 and 6.5 gives 6.
			_planUUID = Convert.ToInt64(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPlanID(object value)
		{
			_planID = Convert.ToInt64(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetGroupUUID(object value)
		{
			_groupUUID = Convert.ToInt64(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetGroupID(object value)
		{
			_groupID = Convert.ToInt64(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetConflictsStatus(object value)
		{
			// Convert.ToInt32 throws OverflowException when the value does not fit in an int. For
			// example, a boxed long of 3000000000 fails here and the field keeps its old value.
			_conflictsStatus = Convert.ToInt32(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetRepeatStatus(object value)
		{
			_repeatStatus = Convert.ToInt32(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetOnlineStatus(object value)
		{
			// This unboxes directly to short before converting to the enum, so the argument must
			// be a boxed short. A boxed int or byte throws InvalidCastException, and null throws
			// NullReferenceException. The value is not checked against the enum's named members.
			_onlineStatus = (EOnlineStatus)(short)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetLocalStatus(object value)
		{
			// Convert.ToString turns both null and DBNull.Value into an empty string, so string
			// columns loaded here do not become null for those inputs. Numbers are formatted with
			// the current culture.
			_localStatus = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTag(object value)
		{
			// Same precondition as OnlineStatus: the argument must be a boxed short. A value
			// returned by SqlGetTag and boxed again satisfies it, so the two calls round-trip.
			_tag = (ETagType)(short)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTagBak(object value)
		{
			_tagBak = (ETagType)(short)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTitle(object value)
		{
			_title = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTitleBak(object value)
		{
			_titleBak = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPicImg(object value)
		{
			_picImg = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPicImgBak(object value)
		{
			_picImgBak = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetDescText(object value)
		{
			_descText = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetDescTextBak(object value)
		{
			_descTextBak = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetShowUrl(object value)
		{
			_showUrl = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetShowUrlBak(object value)
		{
			_showUrlBak = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTargetUrl(object value)
		{
			_targetUrl = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTargetUrlBak(object value)
		{
			_targetUrlBak = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPrice(object value)
		{
			// A boxed decimal 12.5 becomes "12,5" under a culture that uses a comma as the decimal
			// separator. Price text therefore depends on the culture active when the row is
			// loaded.
			_price = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPriceBak(object value)
		{
			_priceBak = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetAttribute2(object value)
		{
			_attribute2 = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetAttribute2Bak(object value)
		{
			_attribute2Bak = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetText2(object value)
		{
			_text2 = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetText2Bak(object value)
		{
			_text2Bak = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetAttribute3(object value)
		{
			_attribute3 = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetAttribute3Bak(object value)
		{
			_attribute3Bak = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetText3(object value)
		{
			_text3 = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetText3Bak(object value)
		{
			_text3Bak = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetProUrl(object value)
		{
			_proUrl = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetProUrlBak(object value)
		{
			_proUrlBak = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPause(object value)
		{
			// Pause and PauseBak use the same boxed-short unboxing as Tag, with the same failures
			// for other boxed types or null.
			_pause = (EPause)(short)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPauseBak(object value)
		{
			_pauseBak = (EPause)(short)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetRepeat(object value)
		{
			// Repeat goes through the same Convert.ToInt64 rules as the key columns, including 0
			// for a null reference and an exception for DBNull.Value.
			_repeat = Convert.ToInt64(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetRepeatBak(object value)
		{
			_repeatBak = Convert.ToInt64(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetReason(object value)
		{
			_reason = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPhoneLibRelationsBak(object value)
		{
			_phoneLibRelationsBak = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPhoneLibRelations(object value)
		{
			_phoneLibRelations = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetAppLibRelationsBak(object value)
		{
			_appLibRelationsBak = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetAppLibRelations(object value)
		{
			_appLibRelations = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetImageLibRelationsBak(object value)
		{
			_imageLibRelationsBak = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetImageLibRelations(object value)
		{
			_imageLibRelations = Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetLastUpdateTime(object value)
		{
			// Convert.ToDateTime returns DateTime.MinValue for a null reference and throws for
			// DBNull.Value. Strings are parsed with the current culture, so the same text can give
			// different dates under different cultures.
			_lastUpdateTime = Convert.ToDateTime(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SqlGetUUID()
		{
			// Returns the field directly, the same value as the UUID getter. Together with the
			// SqlSet methods, this gives a path that reads and writes columns without involving
			// the notification event.
			return _uuid;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SqlGetID()
		{
			return _id;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SqlGetPlanUUID()
		{
			return _planUUID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SqlGetPlanID()
		{
			return _planID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SqlGetGroupUUID()
		{
			return _groupUUID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SqlGetGroupID()
		{
			return _groupID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int SqlGetConflictsStatus()
		{
			return _conflictsStatus;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int SqlGetRepeatStatus()
		{
			return _repeatStatus;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual short SqlGetOnlineStatus()
		{
			// The enum is narrowed to short for storage. This is the form SqlSetOnlineStatus
			// expects back once boxed.
			return (short)_onlineStatus;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetLocalStatus()
		{
			// String getters return whatever the field holds. After a setter was given null, that
			// is null, even though the constructor and the SqlSet path would otherwise produce an
			// empty string.
			return _localStatus;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual short SqlGetTag()
		{
			return (short)_tag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual short SqlGetTagBak()
		{
			return (short)_tagBak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetTitle()
		{
			return _title;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetTitleBak()
		{
			return _titleBak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetPicImg()
		{
			return _picImg;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetPicImgBak()
		{
			return _picImgBak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetDescText()
		{
			return _descText;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetDescTextBak()
		{
			return _descTextBak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetShowUrl()
		{
			return _showUrl;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetShowUrlBak()
		{
			return _showUrlBak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetTargetUrl()
		{
			return _targetUrl;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetTargetUrlBak()
		{
			return _targetUrlBak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetPrice()
		{
			return _price;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetPriceBak()
		{
			return _priceBak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetAttribute2()
		{
			return _attribute2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetAttribute2Bak()
		{
			return _attribute2Bak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetText2()
		{
			return _text2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetText2Bak()
		{
			return _text2Bak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetAttribute3()
		{
			return _attribute3;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetAttribute3Bak()
		{
			return _attribute3Bak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetText3()
		{
			return _text3;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetText3Bak()
		{
			return _text3Bak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetProUrl()
		{
			return _proUrl;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetProUrlBak()
		{
			return _proUrlBak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual short SqlGetPause()
		{
			return (short)_pause;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual short SqlGetPauseBak()
		{
			// PauseBak is narrowed the same way as Pause, so both columns share the short storage
			// form.
			return (short)_pauseBak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SqlGetRepeat()
		{
			return _repeat;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SqlGetRepeatBak()
		{
			return _repeatBak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetReason()
		{
			return _reason;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetPhoneLibRelationsBak()
		{
			return _phoneLibRelationsBak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetPhoneLibRelations()
		{
			return _phoneLibRelations;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetAppLibRelationsBak()
		{
			return _appLibRelationsBak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetAppLibRelations()
		{
			return _appLibRelations;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetImageLibRelationsBak()
		{
			return _imageLibRelationsBak;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetImageLibRelations()
		{
			return _imageLibRelations;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DateTime SqlGetLastUpdateTime()
		{
			// Returns the stored DateTime unchanged, keeping the Kind it was given. A value set by
			// the constructor is local time.
			return _lastUpdateTime;
		}

        // 列名（DSeniorHolography 的更新、恢复命令使用）
        public const string JW_DeleteTime = "JW_DeleteTime";
        /// <summary>
        /// Column-name strings for building commands. Most of them are prefixed names that differ
        /// from the constant's identifier, but this one's value is exactly the LastUpdateTime
        /// property name.
        /// </summary>
        public const string JW_LastUpdateTime = "LastUpdateTime";
        public const string JW_MarkDel = "JW_MarkDel";
        /// <summary>
        /// The value matches the single entry in Primarykey, so commands built from either refer to
        /// the same key column.
        /// </summary>
        public const string JW_UUID = "UUID";
        public const string Remark = "Remark";
        public const string SortCode = "SortCode";
        /// <summary>
        /// The x_ constants are plain name strings with no matching field or accessor among the
        /// members above. Nothing in this class reads or writes them.
        /// </summary>
        public const string x_CARD_COUNT = "x_CARD_COUNT";
        public const string x_CARD_POSITION = "x_CARD_POSITION";
        public const string x_COUNT = "x_COUNT";
        public const string x_DESIGN_TYPE = "x_DESIGN_TYPE";
        public const string x_IS_GLUE_PRECOAT = "x_IS_GLUE_PRECOAT";
        public const string x_IS_PLATEMAKING = "x_IS_PLATEMAKING";
        public const string x_IS_WHL = "x_IS_WHL";
        public const string x_IS_YINWEI = "x_IS_YINWEI";
        public const string x_LAYER = "x_LAYER";
        public const string x_NOW_COST = "x_NOW_COST";
        public const string x_PLATEMAKING_UUID = "x_PLATEMAKING_UUID";
        public const string x_SIZE = "x_SIZE";
        public const string x_SURFACE_TYPE = "x_SURFACE_TYPE";
        public const string x_WHL_COUNT = "x_WHL_COUNT";
        public const string x_YINWEI = "x_YINWEI";
        public const string x_box_JHS = "x_box_JHS";

        /// <summary>
        /// Stand-in for the hidden string accessor that BSeniorHolography.ParentPaste names its columns by: a placeholder from the
        /// index alone, like those in stubs/HiddenStrings.
        /// </summary>
        public static string jFxhJqpY2xpSpmbjsRhJxvxkn(int index) { return HiddenStrings.SeniorHolographyStrings.jFxhJqpY2xpSpmbjsRhJxvxkn(index); }
    }
}
