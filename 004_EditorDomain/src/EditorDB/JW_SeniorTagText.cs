/*
 * Holds one row of the J_SeniorTagText table as an object whose public properties raise
 * PropertyChanged after every assignment, so subscribers learn of edits. Two other access paths
 * bypass that event: the SqlSet methods convert a raw object into each backing field, and the
 * SqlGet methods return the fields, giving enum values as short. Copy pulls all 52 values from
 * another instance through the public setters, so it does notify. The constructor seeds every
 * string field with empty text, OnlineStatus with None and LastUpdateTime with the current local
 * time. Most content values come in pairs with a Bak counterpart that this class stores and copies
 * but never relates to its partner.
 */
using System;
using Editor.Domain.CommEnum;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Editor.Domain.EditorDB {

	/// <summary>
	/// 信息
	/// </summary>
	public class JW_SeniorTagText : INotifyPropertyChanged {

		/// <summary>
		/// 主键自增
		/// </summary>
		private long uuid;
		/// <summary>
		/// 主键自增
		/// </summary>
		public virtual long UUID { 
			// NoInlining on every accessor and method in this class keeps each one a separate call
			// after JIT compilation, so reads and writes show up as their own frames in stack
			// traces and profilers, at the cost of a call on every access.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.uuid ;}
			// The setter stores first and then notifies, so a handler that reads UUID back sees
			// the new value. The event fires on every assignment, including one that repeats the
			// current value, because there is no equality check.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.uuid = value; NotifyPropertyChanged("UUID"); }
		}
		/// <summary>
		/// ID
		/// </summary>
		private long id;
		/// <summary>
		/// ID
		/// </summary>
		public virtual long ID { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.id ;}
			// ID is kept apart from UUID: Copy and the SqlSet methods handle the two separately,
			// and only UUID is listed in Primarykey.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.id = value; NotifyPropertyChanged("ID"); }
		}
		/// <summary>
		/// 计划UUID
		/// </summary>
		private long planUUID;
		/// <summary>
		/// 计划UUID
		/// </summary>
		public virtual long PlanUUID { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.planUUID ;}
			// PlanUUID and the other long identifiers are not validated here, so zero, negative or
			// duplicate values are stored and announced exactly as given.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.planUUID = value; NotifyPropertyChanged("PlanUUID"); }
		}
		/// <summary>
		/// 计划ID
		/// </summary>
		private long planID;
		/// <summary>
		/// 计划ID
		/// </summary>
		public virtual long PlanID { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.planID ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.planID = value; NotifyPropertyChanged("PlanID"); }
		}
		/// <summary>
		/// 元素组UUID
		/// </summary>
		private long groupUUID;
		/// <summary>
		/// 元素组UUID
		/// </summary>
		public virtual long GroupUUID { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.groupUUID ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.groupUUID = value; NotifyPropertyChanged("GroupUUID"); }
		}
		/// <summary>
		/// 元素组ID
		/// </summary>
		private long groupID;
		/// <summary>
		/// 元素组ID
		/// </summary>
		public virtual long GroupID { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.groupID ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.groupID = value; NotifyPropertyChanged("GroupID"); }
		}
		/// <summary>
		/// 冲突状态
		/// </summary>
		private int conflictsStatus;

		/// <summary>
		/// 冲突状态
		/// </summary>
		public virtual int ConflictsStatus
		{
			// ConflictsStatus is a plain int with no enum behind it, so any int value is accepted.
			// SqlSetConflictsStatus narrows its input with Convert.ToInt32, which throws
			// OverflowException for a long outside the int range, such as 3000000000.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.conflictsStatus; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.conflictsStatus = value; NotifyPropertyChanged("ConflictsStatus"); }
		}
		/// <summary>
		/// 重复状态
		/// </summary>
		private int repeatStatus;
		/// <summary>
		/// 重复状态
		/// </summary>
		public virtual int RepeatStatus {
			// RepeatStatus is an int status, separate from the long Repeat value further down.
			// This class never compares the two or updates them together.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.repeatStatus ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.repeatStatus = value; NotifyPropertyChanged("RepeatStatus"); }
		}
		/// <summary>
		/// 在线状态 
		/// </summary>
		private Editor.Domain.CommEnum.EOnlineStatus onlineStatus;
		/// <summary>
		/// 在线状态 
		/// </summary>
		public virtual Editor.Domain.CommEnum.EOnlineStatus OnlineStatus { 
			// OnlineStatus starts as EOnlineStatus.None from the constructor. Tag, TagBak, Pause
			// and PauseBak get no explicit start value and hold the zero value of their enum
			// types.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.onlineStatus ;}
			// C# enum assignment does no range check, so a value cast from a number with no named
			// member is stored and announced like any other.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.onlineStatus = value; NotifyPropertyChanged("OnlineStatus"); }
		}
		/// <summary>
		/// 本地状态
		/// </summary>
		private string localStatus;
		/// <summary>
		/// 本地状态
		/// </summary>
		public virtual string LocalStatus { 
			// LocalStatus is a status kept as text, unlike OnlineStatus. The constructor makes it
			// empty, but this setter accepts null, and that null then comes back unchanged from
			// SqlGetLocalStatus.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.localStatus ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.localStatus = value; NotifyPropertyChanged("LocalStatus"); }
		}
		/// <summary>
		/// 标签 
		/// </summary>
		private Editor.Domain.CommEnum.ETagType tag;
		/// <summary>
		/// 标签 
		/// </summary>
		public virtual Editor.Domain.CommEnum.ETagType Tag { 
			// Tag and TagBak form a pair, as do most content values below. Nothing in this class
			// keeps a value in step with its Bak counterpart, so code that relies on the two
			// matching or differing must set both itself.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.tag ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.tag = value; NotifyPropertyChanged("Tag"); }
		}
		/// <summary>
		/// 标签Bak 
		/// </summary>
		private Editor.Domain.CommEnum.ETagType tagBak;
		/// <summary>
		/// 标签Bak 
		/// </summary>
		public virtual Editor.Domain.CommEnum.ETagType TagBak { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.tagBak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.tagBak = value; NotifyPropertyChanged("TagBak"); }
		}
		/// <summary>
		/// 标题 
		/// </summary>
		private string title;
		/// <summary>
		/// 标题 
		/// </summary>
		public virtual string Title { 
			// The setter takes null. Only the constructor and SqlSetTitle give a non-null string,
			// since Convert.ToString turns null into an empty string.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.title ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.title = value; NotifyPropertyChanged("Title"); }
		}
		/// <summary>
		/// 标题Bak 
		/// </summary>
		private string titleBak;
		/// <summary>
		/// 标题Bak 
		/// </summary>
		public virtual string TitleBak { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.titleBak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.titleBak = value; NotifyPropertyChanged("TitleBak"); }
		}
		/// <summary>
		/// 图标
		/// </summary>
		private string picImg;
		/// <summary>
		/// 图标
		/// </summary>
		public virtual string PicImg { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.picImg ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.picImg = value; NotifyPropertyChanged("PicImg"); }
		}
		/// <summary>
		/// 图标Bak
		/// </summary>
		private string picImgBak;
		/// <summary>
		/// 图标Bak
		/// </summary>
		public virtual string PicImgBak { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.picImgBak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.picImgBak = value; NotifyPropertyChanged("PicImgBak"); }
		}
		/// <summary>
		/// 简要描述 
		/// </summary>
		private string descText;
		/// <summary>
		/// 简要描述 
		/// </summary>
		public virtual string DescText {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.descText; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.descText = value; NotifyPropertyChanged("DescText"); }
		}
		/// <summary>
		/// 简介Bak
		/// </summary>
		private string descTextBak;
		/// <summary>
		/// 简介Bak
		/// </summary>
		public virtual string DescTextBak { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.descTextBak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.descTextBak = value; NotifyPropertyChanged("DescTextBak"); }
		}
		/// <summary>
		/// 展示URL 
		/// </summary>
		private string showUrl;
		/// <summary>
		/// 展示URL 
		/// </summary>
		public virtual string ShowUrl { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.showUrl ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.showUrl = value; NotifyPropertyChanged("ShowUrl"); }
		}
		/// <summary>
		/// ShowUrlBak
		/// </summary>
		private string showUrlBak;
		/// <summary>
		/// ShowUrlBak
		/// </summary>
		public virtual string ShowUrlBak { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.showUrlBak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.showUrlBak = value; NotifyPropertyChanged("ShowUrlBak"); }
		}
		/// <summary>
		/// 跳转URL 
		/// </summary>
		private string targetUrl;
		/// <summary>
		/// 跳转URL 
		/// </summary>
		public virtual string TargetUrl { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.targetUrl ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.targetUrl = value; NotifyPropertyChanged("TargetUrl"); }
		}
		/// <summary>
		/// TargetUrlBak
		/// </summary>
		private string targetUrlBak;
		/// <summary>
		/// TargetUrlBak
		/// </summary>
		public virtual string TargetUrlBak { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.targetUrlBak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.targetUrlBak = value; NotifyPropertyChanged("TargetUrlBak"); }
		}
		/// <summary>
		/// 一级标签
		/// </summary>
		private string tag1H1;
		/// <summary>
		/// 一级标签
		/// </summary>
		public virtual string Tag1H1 { 
			// Tag1H1, Text1 and ProUrl1 form the first of three parallel groups, repeated with the
			// suffixes 2 and 3. Each member has its own Bak counterpart, and no member is computed
			// from another.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.tag1H1 ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.tag1H1 = value; NotifyPropertyChanged("Tag1H1"); }
		}
		/// <summary>
		/// 一级标签Bak
		/// </summary>
		private string tag1H1Bak;
		/// <summary>
		/// 一级标签Bak
		/// </summary>
		public virtual string Tag1H1Bak { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.tag1H1Bak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.tag1H1Bak = value; NotifyPropertyChanged("Tag1H1Bak"); }
		}
		/// <summary>
		/// 描述
		/// </summary>
		private string text1;
		/// <summary>
		/// 描述
		/// </summary>
		public virtual string Text1 {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.text1; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.text1 = value; NotifyPropertyChanged("Text1"); }
		}
		/// <summary>
		/// 描述Bak
		/// </summary>
		private string text1Bak;
		/// <summary>
		/// 描述Bak
		/// </summary>
		public virtual string Text1Bak {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.text1Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.text1Bak = value; NotifyPropertyChanged("Text1Bak"); }
		}
		/// <summary>
		/// 一级产品URL
		/// </summary>
		private string proUrl1;
		/// <summary>
		/// 一级产品URL
		/// </summary>
		public virtual string ProUrl1 { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.proUrl1 ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.proUrl1 = value; NotifyPropertyChanged("ProUrl1"); }
		}
		/// <summary>
		/// 一级产品URLBak
		/// </summary>
		private string proUrl1Bak;
		/// <summary>
		/// 一级产品URLBak
		/// </summary>
		public virtual string ProUrl1Bak { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.proUrl1Bak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.proUrl1Bak = value; NotifyPropertyChanged("ProUrl1Bak"); }
		}
		/// <summary>
		/// 二级标签
		/// </summary>
		private string tag2H1;
		/// <summary>
		/// 二级标签
		/// </summary>
		public virtual string Tag2H1 { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.tag2H1 ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.tag2H1 = value; NotifyPropertyChanged("Tag2H1"); }
		}
		/// <summary>
		/// 二级标签Bak
		/// </summary>
		private string tag2H1Bak;
		/// <summary>
		/// 二级标签Bak
		/// </summary>
		public virtual string Tag2H1Bak { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.tag2H1Bak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.tag2H1Bak = value; NotifyPropertyChanged("Tag2H1Bak"); }
		}
		/// <summary>
		/// 描述Text2
		/// </summary>
		private string text2;
		/// <summary>
		/// 描述Text2
		/// </summary>
		public virtual string Text2 {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.text2; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.text2 = value; NotifyPropertyChanged("Text2"); }
		}
		/// <summary>
		/// 描述Text2Bak
		/// </summary>
		private string text2Bak;
		/// <summary>
		/// 描述Text2Bak
		/// </summary>
		public virtual string Text2Bak {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.text2Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.text2Bak = value; NotifyPropertyChanged("Text2Bak"); }
		}
		/// <summary>
		/// 二级产品URL
		/// </summary>
		private string proUrl2;
		/// <summary>
		/// 二级产品URL
		/// </summary>
		public virtual string ProUrl2 { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.proUrl2 ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.proUrl2 = value; NotifyPropertyChanged("ProUrl2"); }
		}
		/// <summary>
		/// 二级产品URLBak
		/// </summary>
		private string proUrl2Bak;
		/// <summary>
		/// 二级产品URLBak
		/// </summary>
		public virtual string ProUrl2Bak { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.proUrl2Bak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.proUrl2Bak = value; NotifyPropertyChanged("ProUrl2Bak"); }
		}
		/// <summary>
		/// 三级标签
		/// </summary>
		private string tag3H1;
		/// <summary>
		/// 三级标签
		/// </summary>
		public virtual string Tag3H1 { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.tag3H1 ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.tag3H1 = value; NotifyPropertyChanged("Tag3H1"); }
		}
		/// <summary>
		/// 三级标签Bak
		/// </summary>
		private string tag3H1Bak;
		/// <summary>
		/// 三级标签Bak
		/// </summary>
		public virtual string Tag3H1Bak { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.tag3H1Bak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.tag3H1Bak = value; NotifyPropertyChanged("Tag3H1Bak"); }
		}
		/// <summary>
		/// 描述Text3
		/// </summary>
		private string text3;
		/// <summary>
		/// 描述Text3
		/// </summary>
		public virtual string Text3 {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.text3; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.text3 = value; NotifyPropertyChanged("Text3"); }
		}
		/// <summary>
		/// 描述Text3Bak
		/// </summary>
		private string text3Bak;
		/// <summary>
		/// 描述Text3Bak
		/// </summary>
		public virtual string Text3Bak {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.text3Bak; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.text3Bak = value; NotifyPropertyChanged("Text3Bak"); }
		}
		/// <summary>
		/// 三级产品URL
		/// </summary>
		private string proUrl3;
		/// <summary>
		/// 三级产品URL
		/// </summary>
		public virtual string ProUrl3 { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.proUrl3 ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.proUrl3 = value; NotifyPropertyChanged("ProUrl3"); }
		}
		/// <summary>
		/// 三级产品URLBak
		/// </summary>
		private string proUrl3Bak;
		/// <summary>
		/// 三级产品URLBak
		/// </summary>
		public virtual string ProUrl3Bak { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.proUrl3Bak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.proUrl3Bak = value; NotifyPropertyChanged("ProUrl3Bak"); }
		}
		/// <summary>
		/// 定时上下线
		/// </summary>
		private Editor.Domain.CommEnum.EPause pause;
		/// <summary>
		/// 定时上下线
		/// </summary>
		public virtual Editor.Domain.CommEnum.EPause Pause { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.pause ;}
			// Any EPause value is accepted and announced, including the zero value that a new
			// instance starts with.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.pause = value; NotifyPropertyChanged("Pause"); }
		}
		/// <summary>
		/// 定时上下线Bak
		/// </summary>
		private Editor.Domain.CommEnum.EPause pauseBak;
		/// <summary>
		/// 定时上下线Bak
		/// </summary>
		public virtual Editor.Domain.CommEnum.EPause PauseBak { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.pauseBak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.pauseBak = value; NotifyPropertyChanged("PauseBak"); }
		}
		/// <summary>
		/// 重复次数
		/// </summary>
		private long repeat;
		/// <summary>
		/// 重复次数
		/// </summary>
		public virtual long Repeat { 
			// Repeat is a long count. It is loaded with Convert.ToInt64 and returned unchanged by
			// SqlGetRepeat, with no lower or upper bound enforced.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.repeat ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.repeat = value; NotifyPropertyChanged("Repeat"); }
		}
		/// <summary>
		/// RepeatBak
		/// </summary>
		private long repeatBak;
		/// <summary>
		/// RepeatBak
		/// </summary>
		public virtual long RepeatBak { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.repeatBak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.repeatBak = value; NotifyPropertyChanged("RepeatBak"); }
		}
		/// <summary>
		/// 原因 
		/// </summary>
		private string reason;
		/// <summary>
		/// 原因 
		/// </summary>
		public virtual string Reason { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.reason ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.reason = value; NotifyPropertyChanged("Reason"); }
		}
		/// <summary>
		/// PhoneLibRelationsBak
		/// </summary>
		private string phoneLibRelationsBak;
		/// <summary>
		/// PhoneLibRelationsBak
		/// </summary>
		public virtual string PhoneLibRelationsBak { 
			// The three relation pairs are plain strings that this class never parses or checks.
			// In each pair the Bak member is declared before its partner, and Copy follows the
			// same order.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.phoneLibRelationsBak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.phoneLibRelationsBak = value; NotifyPropertyChanged("PhoneLibRelationsBak"); }
		}
		/// <summary>
		/// PhoneLibRelations
		/// </summary>
		private string phoneLibRelations;
		/// <summary>
		/// PhoneLibRelations
		/// </summary>
		public virtual string PhoneLibRelations { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.phoneLibRelations ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.phoneLibRelations = value; NotifyPropertyChanged("PhoneLibRelations"); }
		}
		/// <summary>
		/// AppLibRelationsBak
		/// </summary>
		private string appLibRelationsBak;
		/// <summary>
		/// AppLibRelationsBak
		/// </summary>
		public virtual string AppLibRelationsBak { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.appLibRelationsBak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.appLibRelationsBak = value; NotifyPropertyChanged("AppLibRelationsBak"); }
		}
		/// <summary>
		/// AppLibRelations
		/// </summary>
		private string appLibRelations;
		/// <summary>
		/// AppLibRelations
		/// </summary>
		public virtual string AppLibRelations { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.appLibRelations ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.appLibRelations = value; NotifyPropertyChanged("AppLibRelations"); }
		}
		/// <summary>
		/// ImageLibRelationsBak
		/// </summary>
		private string imageLibRelationsBak;
		/// <summary>
		/// ImageLibRelationsBak
		/// </summary>
		public virtual string ImageLibRelationsBak { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.imageLibRelationsBak ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.imageLibRelationsBak = value; NotifyPropertyChanged("ImageLibRelationsBak"); }
		}
		/// <summary>
		/// ImageLibRelations
		/// </summary>
		private string imageLibRelations;
		/// <summary>
		/// ImageLibRelations
		/// </summary>
		public virtual string ImageLibRelations { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.imageLibRelations ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.imageLibRelations = value; NotifyPropertyChanged("ImageLibRelations"); }
		}
		/// <summary>
		/// 最后修改时间
		/// </summary>
		private DateTime lastUpdateTime;
		/// <summary>
		/// 最后修改时间
		/// </summary>
		public virtual DateTime LastUpdateTime { 
			// No other setter refreshes this value. It changes only when assigned directly, copied
			// by Copy, loaded by SqlSetLastUpdateTime or seeded by the constructor.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.lastUpdateTime ;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.lastUpdateTime = value; NotifyPropertyChanged("LastUpdateTime"); }
		}
		/// <summary>
		/// 数据库表名
		/// </summary>
		public static readonly string TableName = "J_SeniorTagText";
		/// <summary>
		/// 表主键
		/// </summary>
		public static readonly System.Collections.Generic.List<string> Primarykey = new System.Collections.Generic.List<string> {
			"UUID"
		};

		/// <summary>
		/// 属性被修改后调用
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// 属性事件，内部方法
		/// </summary>
		/// <param name="info">属性名</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		 public void NotifyPropertyChanged(string info){
		    // The null-conditional call reads the delegate once. With no subscribers nothing
		    // happens, and a handler removed between the check and the call cannot cause a
		    // NullReferenceException. A handler that throws propagates out of the setter after the
		    // field has already changed.
		    this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
		 }

		/// <summary>
		/// 内容复制
		/// </summary>
		/// <param name="aSource">复制的源</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Copy(JW_SeniorTagText aSource)
		{
			// A null source makes the call a no-op and leaves this instance unchanged instead of
			// throwing.
			if (aSource != null)
			{
				// Each assignment goes through the public virtual setter, so this instance raises
				// one PropertyChanged per property, 52 in all, even for values that already match.
				// Only values are taken from the source; its subscribers are not. UUID is copied
				// too, so afterwards both objects carry the same primary key.
				this.UUID = aSource.UUID;
				// Notifications fire one at a time in this order. A handler triggered by an early
				// property such as UUID still sees later properties, for example Title, holding
				// their old values.
				this.ID = aSource.ID;
				this.PlanUUID = aSource.PlanUUID;
				this.PlanID = aSource.PlanID;
				this.GroupUUID = aSource.GroupUUID;
				this.GroupID = aSource.GroupID;
				this.ConflictsStatus = aSource.ConflictsStatus;
				this.RepeatStatus = aSource.RepeatStatus;
				// Enum and numeric values are copied as values, so later changes on either object
				// do not affect the other.
				this.OnlineStatus = aSource.OnlineStatus;
				this.LocalStatus = aSource.LocalStatus;
				this.Tag = aSource.Tag;
				this.TagBak = aSource.TagBak;
				// Strings are assigned by reference, which is harmless because .NET strings are
				// immutable. A later assignment to the source's Title replaces only the source's
				// reference and does not reach this instance.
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
				this.Tag1H1 = aSource.Tag1H1;
				this.Tag1H1Bak = aSource.Tag1H1Bak;
				this.Text1 = aSource.Text1;
				this.Text1Bak = aSource.Text1Bak;
				this.ProUrl1 = aSource.ProUrl1;
				this.ProUrl1Bak = aSource.ProUrl1Bak;
				this.Tag2H1 = aSource.Tag2H1;
				this.Tag2H1Bak = aSource.Tag2H1Bak;
				this.Text2 = aSource.Text2;
				this.Text2Bak = aSource.Text2Bak;
				this.ProUrl2 = aSource.ProUrl2;
				this.ProUrl2Bak = aSource.ProUrl2Bak;
				this.Tag3H1 = aSource.Tag3H1;
				this.Tag3H1Bak = aSource.Tag3H1Bak;
				this.Text3 = aSource.Text3;
				this.Text3Bak = aSource.Text3Bak;
				this.ProUrl3 = aSource.ProUrl3;
				this.ProUrl3Bak = aSource.ProUrl3Bak;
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
				// The copy takes the source's timestamp rather than the time of copying,
				// overwriting the DateTime.Now value set by this instance's constructor.
				this.LastUpdateTime = aSource.LastUpdateTime;
			}
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetUUID(object value) {
		     // The field is written directly, bypassing the UUID setter, so no PropertyChanged is
		     // raised. Convert.ToInt64 accepts boxed numbers and numeric strings and turns null
		     // into 0. It throws InvalidCastException for DBNull.Value and FormatException for
		     // non-numeric text.
		     this.uuid=Convert.ToInt64(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetID(object value) {
		     // Fractional input is rounded to the nearest integer with ties going to the even
		     // number rather than being truncated. For example, a decimal 7.5 becomes 8 and 6.5
		     // becomes 6.
		     this.id=Convert.ToInt64(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPlanUUID(object value) {
		     // Text is parsed with the current culture and the integer number style. " 1200 "
		     // yields 1200 because surrounding white space is allowed, while "1,200" throws
		     // FormatException because group separators are not accepted.
		     this.planUUID=Convert.ToInt64(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPlanID(object value) {
		     // An unsigned value above long.MaxValue, such as a ulong 9223372036854775808, throws
		     // OverflowException instead of wrapping to a negative number.
		     this.planID=Convert.ToInt64(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetGroupUUID(object value) {
		     // The same conversion rules as SqlSetUUID apply. A boxed boolean becomes 1 for true
		     // and 0 for false.
		     this.groupUUID=Convert.ToInt64(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetGroupID(object value) {
		     this.groupID=Convert.ToInt64(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetConflictsStatus(object value) {
		     // Convert.ToInt32 checks the range, so a boxed long 3000000000 throws
		     // OverflowException, while a long 42 or a string "42" stores 42. As with the other
		     // SqlSet methods, no notification is raised.
		     this.conflictsStatus=Convert.ToInt32(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetRepeatStatus(object value) {
		     // A double 2.5 becomes 2 and 3.5 becomes 4, because Convert.ToInt32 rounds half-way
		     // values to the even integer.
		     this.repeatStatus=Convert.ToInt32(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetOnlineStatus(object value) {
		     // (short)value is an unboxing conversion, so the object must hold a boxed Int16. A
		     // boxed int 1 or DBNull.Value throws InvalidCastException, and null throws
		     // NullReferenceException, unlike the Convert-based loaders. The short is then cast to
		     // the enum with no check, so a number with no named member is stored as is.
		     this.onlineStatus = (Editor.Domain.CommEnum.EOnlineStatus) ((short)value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetLocalStatus(object value) {
		     // Convert.ToString maps both null and DBNull.Value to an empty string, so a missing
		     // column becomes "" rather than null. Other objects use their culture-aware text
		     // form; a boxed double 1.5, for example, gives "1,5" under a culture that uses a
		     // comma as the decimal mark.
		     this.localStatus= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTag(object value) {
		     // This has the same exact-Int16 requirement as SqlSetOnlineStatus. A value read as a
		     // boxed int or long has to be converted to short first, or this line throws
		     // InvalidCastException.
		     this.tag = (Editor.Domain.CommEnum.ETagType) ((short)value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTagBak(object value) {
		     // Only tagBak is written here; tag keeps its value. Loading a full row therefore
		     // needs both SqlSetTag and SqlSetTagBak.
		     this.tagBak = (Editor.Domain.CommEnum.ETagType) ((short)value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTitle(object value) {
		     // Unlike assigning Title, this does not tell PropertyChanged subscribers about the
		     // change. They go on holding the old title until something raises the event for
		     // Title.
		     this.title= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTitleBak(object value) {
		     // A null input is stored as "", so SqlGetTitleBak then returns a non-null string
		     // unless the TitleBak setter later assigns null.
		     this.titleBak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPicImg(object value) {
		     this.picImg= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPicImgBak(object value) {
		     this.picImgBak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetDescText(object value) {
		     this.descText= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetDescTextBak(object value) {
		     this.descTextBak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetShowUrl(object value) {
		     this.showUrl= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetShowUrlBak(object value) {
		     this.showUrlBak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTargetUrl(object value) {
		     this.targetUrl= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTargetUrlBak(object value) {
		     this.targetUrlBak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTag1H1(object value) {
		     this.tag1H1= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTag1H1Bak(object value) {
		     this.tag1H1Bak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetText1(object value) {
		     this.text1= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetText1Bak(object value) {
		     this.text1Bak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetProUrl1(object value) {
		     this.proUrl1= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetProUrl1Bak(object value) {
		     this.proUrl1Bak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTag2H1(object value) {
		     this.tag2H1= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTag2H1Bak(object value) {
		     this.tag2H1Bak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetText2(object value) {
		     this.text2= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetText2Bak(object value) {
		     this.text2Bak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetProUrl2(object value) {
		     this.proUrl2= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetProUrl2Bak(object value) {
		     this.proUrl2Bak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTag3H1(object value) {
		     this.tag3H1= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTag3H1Bak(object value) {
		     this.tag3H1Bak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetText3(object value) {
		     this.text3= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetText3Bak(object value) {
		     this.text3Bak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetProUrl3(object value) {
		     this.proUrl3= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetProUrl3Bak(object value) {
		     this.proUrl3Bak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPause(object value) {
		     // This has the same unboxing rule as the other enum loaders. The object must be a
		     // boxed short, and its number becomes the EPause value without any check that a
		     // matching member exists.
		     this.pause = (Editor.Domain.CommEnum.EPause) ((short)value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPauseBak(object value) {
		     // Only pauseBak is written; pause is untouched, so each half of the pair needs its
		     // own call.
		     this.pauseBak = (Editor.Domain.CommEnum.EPause) ((short)value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetRepeat(object value) {
		     // The value is stored as a long, while RepeatStatus is loaded with Convert.ToInt32. A
		     // value such as 3000000000 fits here but would overflow that int loader.
		     this.repeat=Convert.ToInt64(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetRepeatBak(object value) {
		     this.repeatBak=Convert.ToInt64(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetReason(object value) {
		     // Like the other text loaders, this stores the value without trimming or length
		     // checks, apart from turning null into "".
		     this.reason= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPhoneLibRelationsBak(object value) {
		     this.phoneLibRelationsBak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPhoneLibRelations(object value) {
		     this.phoneLibRelations= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetAppLibRelationsBak(object value) {
		     this.appLibRelationsBak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetAppLibRelations(object value) {
		     this.appLibRelations= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetImageLibRelationsBak(object value) {
		     this.imageLibRelationsBak= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetImageLibRelations(object value) {
		     this.imageLibRelations= Convert.ToString(value); 
		}

		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="value">设置的值</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetLastUpdateTime(object value) {
		     // Convert.ToDateTime passes a boxed DateTime through and parses strings with the
		     // current culture. It returns DateTime.MinValue for null and throws
		     // InvalidCastException for DBNull.Value or for numbers such as a boxed long.
		     this.lastUpdateTime=Convert.ToDateTime(value); 
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SqlGetUUID(){
		    // The field is read directly rather than through the virtual UUID property, so a
		    // subclass that overrides the property does not change what this returns.
		    return this.uuid;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SqlGetID(){
		    return this.id;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SqlGetPlanUUID(){
		    return this.planUUID;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SqlGetPlanID(){
		    return this.planID;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SqlGetGroupUUID(){
		    return this.groupUUID;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SqlGetGroupID(){
		    return this.groupID;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int SqlGetConflictsStatus(){
		    // Returns the int exactly as stored, whether it came from the setter, Copy or
		    // SqlSetConflictsStatus.
		    return this.conflictsStatus;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int SqlGetRepeatStatus(){
		    return this.repeatStatus;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual short SqlGetOnlineStatus(){
		    // Casting to short matches the width that SqlSetOnlineStatus unboxes, so a value read
		    // here and boxed back as a short comes back unchanged. If the enum's underlying type
		    // were wider than short, values outside that range would wrap in the default unchecked
		    // context.
		    return (short)this.onlineStatus;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetLocalStatus(){
		    // May return null if the LocalStatus setter was given null. The constructor stores "",
		    // and SqlSetLocalStatus turns null and DBNull.Value into "".
		    return this.localStatus;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual short SqlGetTag(){
		    // Gives the Tag enum as its short number, the same form SqlSetTag expects to unbox.
		    return (short)this.tag;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual short SqlGetTagBak(){
		    return (short)this.tagBak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetTitle(){
		    // Returns the field even when it holds null from a direct Title assignment; the
		    // constructor and SqlSetTitle store "" instead.
		    return this.title;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetTitleBak(){
		    return this.titleBak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetPicImg(){
		    return this.picImg;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetPicImgBak(){
		    return this.picImgBak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetDescText(){
		    return this.descText;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetDescTextBak(){
		    return this.descTextBak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetShowUrl(){
		    return this.showUrl;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetShowUrlBak(){
		    return this.showUrlBak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetTargetUrl(){
		    return this.targetUrl;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetTargetUrlBak(){
		    return this.targetUrlBak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetTag1H1(){
		    return this.tag1H1;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetTag1H1Bak(){
		    return this.tag1H1Bak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetText1(){
		    return this.text1;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetText1Bak(){
		    return this.text1Bak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetProUrl1(){
		    return this.proUrl1;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetProUrl1Bak(){
		    return this.proUrl1Bak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetTag2H1(){
		    return this.tag2H1;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetTag2H1Bak(){
		    return this.tag2H1Bak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetText2(){
		    return this.text2;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetText2Bak(){
		    return this.text2Bak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetProUrl2(){
		    return this.proUrl2;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetProUrl2Bak(){
		    return this.proUrl2Bak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetTag3H1(){
		    return this.tag3H1;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetTag3H1Bak(){
		    return this.tag3H1Bak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetText3(){
		    return this.text3;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetText3Bak(){
		    return this.text3Bak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetProUrl3(){
		    return this.proUrl3;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetProUrl3Bak(){
		    return this.proUrl3Bak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual short SqlGetPause(){
		    // Pause is given as a short, mirroring the boxed short that SqlSetPause requires.
		    return (short)this.pause;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual short SqlGetPauseBak(){
		    return (short)this.pauseBak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SqlGetRepeat(){
		    // The long is returned as stored, with no conversion or range check.
		    return this.repeat;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long SqlGetRepeatBak(){
		    return this.repeatBak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetReason(){
		    return this.reason;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetPhoneLibRelationsBak(){
		    return this.phoneLibRelationsBak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetPhoneLibRelations(){
		    return this.phoneLibRelations;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetAppLibRelationsBak(){
		    return this.appLibRelationsBak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetAppLibRelations(){
		    return this.appLibRelations;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetImageLibRelationsBak(){
		    return this.imageLibRelationsBak;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string SqlGetImageLibRelations(){
		    // Returns whatever text was last stored, in the same unparsed form the setter or
		    // loader received.
		    return this.imageLibRelations;
		}


		/// <summary>
		/// 取数据
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DateTime SqlGetLastUpdateTime(){
		    // The DateTime is returned as stored, with no time-zone conversion. A new instance
		    // holds a local time from DateTime.Now, while a loaded one holds whatever Kind
		    // Convert.ToDateTime produced.
		    return this.lastUpdateTime;
		}



		/// <summary>
		/// 构造函数
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JW_SeniorTagText(){
			// OnlineStatus is the only enum field given an explicit start value. tag, tagBak,
			// pause and pauseBak keep the zero value of their enum types, and every numeric field
			// starts at 0.
			onlineStatus = Editor.Domain.CommEnum.EOnlineStatus.None;
			// All 36 string fields start as "", so a fresh instance gives empty strings, not null,
			// from both the properties and the SqlGet methods. The constructor writes fields
			// rather than properties, so no PropertyChanged is raised during construction.
			localStatus= string.Empty;
			title= string.Empty;
			titleBak= string.Empty;
			picImg= string.Empty;
			picImgBak= string.Empty;
			descText= string.Empty;
			descTextBak= string.Empty;
			showUrl= string.Empty;
			showUrlBak= string.Empty;
			targetUrl= string.Empty;
			targetUrlBak= string.Empty;
			tag1H1= string.Empty;
			tag1H1Bak= string.Empty;
			text1= string.Empty;
			text1Bak= string.Empty;
			proUrl1= string.Empty;
			proUrl1Bak= string.Empty;
			tag2H1= string.Empty;
			tag2H1Bak= string.Empty;
			text2= string.Empty;
			text2Bak= string.Empty;
			proUrl2= string.Empty;
			proUrl2Bak= string.Empty;
			tag3H1= string.Empty;
			tag3H1Bak= string.Empty;
			text3= string.Empty;
			text3Bak= string.Empty;
			proUrl3= string.Empty;
			proUrl3Bak= string.Empty;
			reason= string.Empty;
			phoneLibRelationsBak= string.Empty;
			phoneLibRelations= string.Empty;
			appLibRelationsBak= string.Empty;
			appLibRelations= string.Empty;
			imageLibRelationsBak= string.Empty;
			imageLibRelations= string.Empty;
			// DateTime.Now is the local time with Kind set to Local, so a new instance carries its
			// construction moment until Copy, the setter or SqlSetLastUpdateTime replaces it.
			lastUpdateTime=DateTime.Now;
		}
	}
}
