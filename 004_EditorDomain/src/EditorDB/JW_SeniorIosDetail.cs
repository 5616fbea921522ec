/*
 * Holds one row of the JW_SeniorIosDetail table as a bindable object: every property setter stores
 * its value and then raises PropertyChanged with the property's name, even when the new value
 * equals the old one. A second path shares the same private fields: the SqlSet methods convert a
 * boxed value and write the field directly, and the SqlGet methods return the field, with enums
 * turned into short. Neither SqlSet nor SqlGet raises any event. Many values come in pairs, a
 * working value and a Bak copy, and nothing here keeps a pair in step. Copy moves all values from
 * another instance through the notifying properties, and the constructor gives every string an
 * empty start value and stamps LastUpdateTime.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
 // 常规详情表

public class JW_SeniorIosDetail : INotifyPropertyChanged
{
	/// <summary>
	/// Raised only through NotifyPropertyChanged, which each property setter calls and which Copy
	/// reaches through those setters. The constructor and all SqlSet methods write fields directly,
	/// so a subscriber gets no event for values loaded that way and must re-read the object itself.
	/// </summary>
	public event PropertyChangedEventHandler PropertyChanged;
	
	/// <summary>
	/// Backing field shared by the UUID property, SqlSetUUID and SqlGetUUID. It is the only column
	/// listed in Primarykey. The constructor leaves it at 0, which by the property's own rule is
	/// not yet a valid number, so a new object has no usable key until one is assigned.
	/// </summary>
	private long uuid;
	// 唯一编号（大于0有效）
	public virtual long UUID
	{
		// NoInlining, used on every accessor and method in this class, makes each getter and
		// setter a real method call that the JIT may not fold into its caller.
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return uuid;
		}
		// Every setter in this class has this shape: store the value first, then notify with the
		// literal property name. There is no equality check, so assigning the same value twice
		// raises two events. The name string must match the property name exactly; bindings that
		// listen for that name will not refresh if it is misspelled.
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			uuid = value; NotifyPropertyChanged("UUID");
			
		}
	}
	
	/// <summary>
	/// Kept beside UUID but not part of Primarykey, and no member here relates the two values or
	/// checks either of them.
	/// </summary>
	private long id;
	// ID(系统字段,后台或同步工具使用不参加其他运算)
	public virtual long ID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return id;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			id = value; NotifyPropertyChanged("ID");
			
		}
	}
	
	/// <summary>
	/// PlanUUID and PlanID, like GroupUUID and GroupID below, repeat the UUID and ID split for a
	/// plan and a group. They are stored only: nothing in this class checks that they are above 0
	/// or that they match each other.
	/// </summary>
	private long planUuid;
	// 计划唯一编号(大于0有效)
	public virtual long PlanUUID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return planUuid;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			planUuid = value; NotifyPropertyChanged("PlanUUID");
			
		}
	}
	
	private long planId;
	// 计划ID(系统字段,后台或同步工具使用不参加其他运算)
	public virtual long PlanID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return planId;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			planId = value; NotifyPropertyChanged("PlanID");
			
		}
	}
	
	/// <summary>
	/// Starts at 0 like every long field here, since the constructor does not set it.
	/// </summary>
	private long groupUuid;
	// 组唯一编号(大于0有效)
	public virtual long GroupUUID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return groupUuid;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			groupUuid = value; NotifyPropertyChanged("GroupUUID");
			
		}
	}
	
	private long groupId;
	// 组ID(系统字段,后台或同步工具使用不参加其他运算)
	public virtual long GroupID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return groupId;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			groupId = value; NotifyPropertyChanged("GroupID");
			
		}
	}
	
	/// <summary>
	/// A plain int rather than an enum, so nothing limits its range. Any int written through the
	/// property or SqlSetConflictsStatus is kept as it is, including values outside the codes
	/// listed above, such as -1 or 7.
	/// </summary>
	private int conflictsStatus;
	// 冲突状态(UploadPhoneInfo:0未处理 1正式出包 2备用机出包 )
	public virtual int ConflictsStatus
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return conflictsStatus;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			conflictsStatus = value; NotifyPropertyChanged("ConflictsStatus");
			
		}
	}
	
	/// <summary>
	/// Has the same int storage and the same lack of range checks as ConflictsStatus. It is
	/// separate from the long Repeat and RepeatBak pair further down, and the two are never
	/// compared here.
	/// </summary>
	private int repeatStatus;
	// 重复状态(UploadPhoneInfo:0未处理 1正式出包 2备用机出包 )
	public virtual int RepeatStatus
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return repeatStatus;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			repeatStatus = value; NotifyPropertyChanged("RepeatStatus");
			
		}
	}
	
	/// <summary>
	/// The constructor sets this to EOnlineStatus.None. SqlGetOnlineStatus and SqlSetOnlineStatus
	/// carry it as a short, so only values that fit in a short survive a round trip.
	/// </summary>
	private EOnlineStatus onlineStatus;
	// 在线状态11未生成云推送质检计划12已生成云推送质检计划13已生成云推送质检代码
	public virtual EOnlineStatus OnlineStatus
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return onlineStatus;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			onlineStatus = value; NotifyPropertyChanged("OnlineStatus");
			
		}
	}
	
	/// <summary>
	/// A string, even though the values listed are numeric codes, so callers must compare it as
	/// text and not as a number. The constructor starts it as an empty string, not null.
	/// </summary>
	private string localStatus;
	// 本地状态4解析成功5质检完成
	public virtual string LocalStatus
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return localStatus;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			localStatus = value; NotifyPropertyChanged("LocalStatus");
			
		}
	}
	
	/// <summary>
	/// Neither Tag nor TagBak is set by the constructor, so both start at the enum value 0. Like
	/// OnlineStatus, both are stored as a short by the SqlSet and SqlGet methods.
	/// </summary>
	private ETagType tag;
	// 标签
	public virtual ETagType Tag
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return tag;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			tag = value; NotifyPropertyChanged("Tag");
			
		}
	}
	
	/// <summary>
	/// One of the many Bak fields. No member of this class copies a working value into its Bak
	/// partner or restores it back, so any backup and restore must be done by the caller. Copy
	/// carries both halves across as they are.
	/// </summary>
	private ETagType tagBak;
	// 原始标签(由于标签会被刷首,备份的目的是原表中转存一份随时还原)
	public virtual ETagType TagBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return tagBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			tagBak = value; NotifyPropertyChanged("TagBak");
			
		}
	}
	
	/// <summary>
	/// Starts empty. The property accepts null, and SqlGetTitle then returns null. SqlSetTitle
	/// never stores null, because Convert.ToString turns null into an empty string.
	/// </summary>
	private string title;
	// 标题(根据._AppnameH1结果取值,最后取值&lt;title&gt;标签截取
	public virtual string Title
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return title;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			title = value; NotifyPropertyChanged("Title");
			
		}
	}
	
	private string titleBak;
	// 原始标题(由于标题这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string TitleBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return titleBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			titleBak = value; NotifyPropertyChanged("TitleBak");
			
		}
	}
	
	/// <summary>
	/// Like the other URL fields, this is held as an unchecked string. No format or length is
	/// enforced here.
	/// </summary>
	private string showUrl;
	// 跳转URL(根据._ShowUrl结果取值,最后取值&lt;loadUrl&gt;标签截取(RewriteCount)
	public virtual string ShowUrl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return showUrl;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			showUrl = value; NotifyPropertyChanged("ShowUrl");
			
		}
	}
	
	private string showUrlBak;
	// 原始跳转URL(由于跳转URL这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string ShowUrlBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return showUrlBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			showUrlBak = value; NotifyPropertyChanged("ShowUrlBak");
			
		}
	}
	
	private string targetUrl;
	// 监测URL(根据._TargetUrl结果取值,最后取值&lt;src&gt;标签截取)
	public virtual string TargetUrl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return targetUrl;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			targetUrl = value; NotifyPropertyChanged("TargetUrl");
			
		}
	}
	
	private string targetUrlBak;
	// 原始监测URL(由于监测URL这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string TargetUrlBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return targetUrlBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			targetUrlBak = value; NotifyPropertyChanged("TargetUrlBak");
			
		}
	}
	
	/// <summary>
	/// AppnameH1 and the text fields after it are stored as given. Any trimming or cutting to a
	/// tag's content has to happen before the value is set.
	/// </summary>
	private string appnameH1;
	// 应用名称一_src属性&lt;src&gt;标签截取
	public virtual string AppnameH1
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return appnameH1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			appnameH1 = value; NotifyPropertyChanged("AppnameH1");
			
		}
	}
	
	private string appnameH1Bak;
	// 原始应用名称一_src属性(由于应用名称一_src属性这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string AppnameH1Bak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return appnameH1Bak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			appnameH1Bak = value; NotifyPropertyChanged("AppnameH1Bak");
			
		}
	}
	
	private string appdescText;
	// 内容简介一_content属性&lt;meta&gt;标签截取
	public virtual string AppdescText
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return appdescText;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			appdescText = value; NotifyPropertyChanged("AppdescText");
			
		}
	}
	
	private string appdescTextBak;
	// 原始内容简介一_content属性(由于内容简介一_content属性这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string AppdescTextBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return appdescTextBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			appdescTextBak = value; NotifyPropertyChanged("AppdescTextBak");
			
		}
	}
	
	private string appTag1;
	// 应用分类一_content属性&lt;meta&gt;标签截取
	public virtual string AppTag1
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return appTag1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			appTag1 = value; NotifyPropertyChanged("AppTag1");
			
		}
	}
	
	private string appTag1Bak;
	// 原始应用分类一_content属性(由于应用分类一_content属性这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string AppTag1Bak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return appTag1Bak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			appTag1Bak = value; NotifyPropertyChanged("AppTag1Bak");
			
		}
	}
	
	private string appTag2;
	// 应用分类二_content属性&lt;meta&gt;标签截取
	public virtual string AppTag2
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return appTag2;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			appTag2 = value; NotifyPropertyChanged("AppTag2");
			
		}
	}
	
	private string appTag2Bak;
	// 原始应用分类二_content属性(由于应用分类二_content属性这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string AppTag2Bak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return appTag2Bak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			appTag2Bak = value; NotifyPropertyChanged("AppTag2Bak");
			
		}
	}
	
	private string appLongDescText;
	// 应用长简介一_content属性&lt;meta&gt;标签截取
	public virtual string AppLongDescText
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return appLongDescText;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			appLongDescText = value; NotifyPropertyChanged("AppLongDescText");
			
		}
	}
	
	private string appLongDescTextBak;
	// 原始应用长简介一_content属性(由于应用长简介一_content属性这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string AppLongDescTextBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return appLongDescTextBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			appLongDescTextBak = value; NotifyPropertyChanged("AppLongDescTextBak");
			
		}
	}
	
	/// <summary>
	/// PicImg and the six numbered Pic slots that follow each have a Bak partner. That gives
	/// fourteen image strings in all, every one starting as an empty string.
	/// </summary>
	private string picImg;
	// 上车时logo(为了上车显示.)
	public virtual string PicImg
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return picImg;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			picImg = value; NotifyPropertyChanged("PicImg");
			
		}
	}
	
	private string picImgBak;
	// 原始上车时logo(为了界面上车显示.)(由于上车时logo这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string PicImgBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return picImgBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			picImgBak = value; NotifyPropertyChanged("PicImgBak");
			
		}
	}
	
	/// <summary>
	/// The slots are separate fields numbered 1 to 6, not a collection, so adding a seventh needs a
	/// field, a property, a line in Copy, a SqlSet and SqlGet pair, and a constructor default.
	/// </summary>
	private string pic1Img;
	// 缩率图一
	public virtual string Pic1Img
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return pic1Img;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			pic1Img = value; NotifyPropertyChanged("Pic1Img");
			
		}
	}
	
	private string pic1ImgBak;
	// 原始缩率图一(由于缩率图一这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string Pic1ImgBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return pic1ImgBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			pic1ImgBak = value; NotifyPropertyChanged("Pic1ImgBak");
			
		}
	}
	
	private string pic2Img;
	// 缩率图二
	public virtual string Pic2Img
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return pic2Img;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			pic2Img = value; NotifyPropertyChanged("Pic2Img");
			
		}
	}
	
	private string pic2ImgBak;
	// 原始缩率图二(由于缩率图二这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string Pic2ImgBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return pic2ImgBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			pic2ImgBak = value; NotifyPropertyChanged("Pic2ImgBak");
			
		}
	}
	
	private string pic3Img;
	// 缩率图三
	public virtual string Pic3Img
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return pic3Img;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			pic3Img = value; NotifyPropertyChanged("Pic3Img");
			
		}
	}
	
	private string pic3ImgBak;
	// 原始缩率图三(由于缩率图三这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string Pic3ImgBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return pic3ImgBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			pic3ImgBak = value; NotifyPropertyChanged("Pic3ImgBak");
			
		}
	}
	
	private string pic4Img;
	// 缩率图四
	public virtual string Pic4Img
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return pic4Img;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			pic4Img = value; NotifyPropertyChanged("Pic4Img");
			
		}
	}
	
	private string pic4ImgBak;
	// 原始缩率图四(由于缩率图四这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string Pic4ImgBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return pic4ImgBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			pic4ImgBak = value; NotifyPropertyChanged("Pic4ImgBak");
			
		}
	}
	
	private string pic5Img;
	// 缩率图五
	public virtual string Pic5Img
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return pic5Img;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			pic5Img = value; NotifyPropertyChanged("Pic5Img");
			
		}
	}
	
	private string pic5ImgBak;
	// 原始缩率图五(由于缩率图五这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string Pic5ImgBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return pic5ImgBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			pic5ImgBak = value; NotifyPropertyChanged("Pic5ImgBak");
			
		}
	}
	
	private string pic6Img;
	// 缩率图六
	public virtual string Pic6Img
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return pic6Img;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			pic6Img = value; NotifyPropertyChanged("Pic6Img");
			
		}
	}
	
	private string pic6ImgBak;
	// 原始缩率图六(由于缩率图六这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string Pic6ImgBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return pic6ImgBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			pic6ImgBak = value; NotifyPropertyChanged("Pic6ImgBak");
			
		}
	}
	
	/// <summary>
	/// Starts empty; the value is stored as given and never checked as a URL.
	/// </summary>
	private string iosdownloadUrl;
	// 上车时管理系统包地址(后台管理系统使用)
	public virtual string IosdownloadUrl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return iosdownloadUrl;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			iosdownloadUrl = value; NotifyPropertyChanged("IosdownloadUrl");
			
		}
	}
	
	private string iosdownloadUrlBak;
	// 原始上车时管理系统包地址(后台管理系统使用)(由于上车时管理系统包地址这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string IosdownloadUrlBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return iosdownloadUrlBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			iosdownloadUrlBak = value; NotifyPropertyChanged("IosdownloadUrlBak");
			
		}
	}
	
	/// <summary>
	/// PackageNameH1 and PackageVersionH1 are both strings, so versions are compared as text here.
	/// For example, "10.0" sorts before "9.0" in ordinal order.
	/// </summary>
	private string packageNameH1;
	// 安装时包名一（ios）-plist
	public virtual string PackageNameH1
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return packageNameH1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			packageNameH1 = value; NotifyPropertyChanged("PackageNameH1");
			
		}
	}
	
	private string packageNameH1Bak;
	// 原始安装时包名一（ios）-plist(由于安装时包名一（ios）-plist这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string PackageNameH1Bak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return packageNameH1Bak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			packageNameH1Bak = value; NotifyPropertyChanged("PackageNameH1Bak");
			
		}
	}
	
	private string packageVersionH1;
	// 安装时包版本号一（ios）-plist
	public virtual string PackageVersionH1
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return packageVersionH1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			packageVersionH1 = value; NotifyPropertyChanged("PackageVersionH1");
			
		}
	}
	
	private string packageVersionH1Bak;
	// 原始安装时包版本号一（ios）-plist(由于安装时包版本号一（ios）-plist这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string PackageVersionH1Bak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return packageVersionH1Bak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			packageVersionH1Bak = value; NotifyPropertyChanged("PackageVersionH1Bak");
			
		}
	}
	
	/// <summary>
	/// Pause and PauseBak are not set by the constructor and start at enum value 0. They use the
	/// same short conversion as Tag in the SqlSet and SqlGet methods.
	/// </summary>
	private EPause pause;
	// 暂停
	public virtual EPause Pause
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return pause;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			pause = value; NotifyPropertyChanged("Pause");
			
		}
	}
	
	private EPause pauseBak;
	// 原始暂停(由于暂停这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual EPause PauseBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return pauseBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			pauseBak = value; NotifyPropertyChanged("PauseBak");
			
		}
	}
	
	/// <summary>
	/// A long counter, unlike the int RepeatStatus. SqlSetRepeat accepts any convertible value, so
	/// a boxed int 3 is stored as 3L.
	/// </summary>
	private long repeat;
	// 重复
	public virtual long Repeat
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return repeat;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			repeat = value; NotifyPropertyChanged("Repeat");
			
		}
	}
	
	private long repeatBak;
	// 原始重复(由于重复这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual long RepeatBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return repeatBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			repeatBak = value; NotifyPropertyChanged("RepeatBak");
			
		}
	}
	
	private string reason;
	/// <summary>
	/// Reason has no Bak partner and no descriptive comment. Like the other strings it starts as an
	/// empty string and is copied by Copy.
	/// </summary>
	public virtual string Reason
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return reason;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			reason = value; NotifyPropertyChanged("Reason");
			
		}
	}
	
	/// <summary>
	/// Here the Bak field is declared before its working value, the reverse of the order used
	/// above. Copy and the SqlSet and SqlGet methods follow the same reversed order for the three
	/// relation pairs.
	/// </summary>
	private string phoneLibRelationsBak;
	// 原始手机库关联(由于手机库关联这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string PhoneLibRelationsBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return phoneLibRelationsBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			phoneLibRelationsBak = value; NotifyPropertyChanged("PhoneLibRelationsBak");
			
		}
	}
	
	private string phoneLibRelations;
	// 手机库关联
	public virtual string PhoneLibRelations
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return phoneLibRelations;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			phoneLibRelations = value; NotifyPropertyChanged("PhoneLibRelations");
			
		}
	}
	
	/// <summary>
	/// Held as a single string. If it lists several links, their format is set elsewhere; this
	/// class only stores the text.
	/// </summary>
	private string appLibRelationsBak;
	// 原始应用库关联(由于应用库关联这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string AppLibRelationsBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return appLibRelationsBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			appLibRelationsBak = value; NotifyPropertyChanged("AppLibRelationsBak");
			
		}
	}
	
	private string appLibRelations;
	// 应用库关联
	public virtual string AppLibRelations
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return appLibRelations;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			appLibRelations = value; NotifyPropertyChanged("AppLibRelations");
			
		}
	}
	
	private string imageLibRelationsBak;
	// 原始画像库关联(由于画像库关联这种可能会被替换,备份的目的是原表中转存一份随时还原)
	public virtual string ImageLibRelationsBak
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return imageLibRelationsBak;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			imageLibRelationsBak = value; NotifyPropertyChanged("ImageLibRelationsBak");
			
		}
	}
	
	private string imageLibRelations;
	// 画像库关联
	public virtual string ImageLibRelations
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return imageLibRelations;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			imageLibRelations = value; NotifyPropertyChanged("ImageLibRelations");
			
		}
	}
	
	/// <summary>
	/// No setter in this class updates it when other values change. It holds the construction time
	/// until a caller assigns it, Copy brings one in, or SqlSetLastUpdateTime loads one.
	/// </summary>
	private System.DateTime lastUpdateTime;
	// 最近次数据的变化时间(程序自动填写)
	public virtual System.DateTime LastUpdateTime
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return lastUpdateTime;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			lastUpdateTime = value; NotifyPropertyChanged("LastUpdateTime");
			
		}
	}
	/// <summary>
	/// Static and readonly, so it is shared by all instances and cannot be pointed at another
	/// string after type initialisation.
	/// </summary>
	public static readonly string TableName = "JW_SeniorIosDetail";

	/// <summary>
	/// Names of the key columns, here only UUID. The field is readonly, but the List itself is
	/// mutable and shared by every instance, so Add or Remove on it changes the key for every user
	/// of the class.
	/// </summary>
	public static readonly List <string> Primarykey = new List <string>
		{
		
		"UUID", 
		};
	
	/// <summary>
	/// Public, so outside code can also raise an event for any name, even one that matches no
	/// property. The sender is always this instance, and the event carries only the name, so
	/// handlers must read the new value back from the object.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NotifyPropertyChanged(string info)
	{
		// With no handler attached, the event field is null; without this check the call would
		// throw NullReferenceException.
		if (PropertyChanged != null)
		{
			PropertyChanged(this, new PropertyChangedEventArgs(info));
		}
	}
	
    /// <summary>
    /// Assigns every one of the 60 properties from aSource through the public setters. That raises
    /// 60 PropertyChanged events per call, even for equal values, and runs any subclass override of
    /// these virtual properties. Handlers run while the copy is still under way: when the UUID
    /// event fires, every value after it still holds its old value. String values end up shared
    /// between the two objects, since only the reference is assigned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void Copy(JW_SeniorIosDetail aSource)
	{
		// A null source returns at once, leaving this instance unchanged and raising no events.
		if(aSource!=null)
		{
		
		// The key is copied first, so after Copy this object carries the source's UUID and stands
		// for the same row as the source.
		UUID=aSource.UUID; 
		
		ID=aSource.ID; 
		
		PlanUUID=aSource.PlanUUID; 
		
		PlanID=aSource.PlanID; 
		
		GroupUUID=aSource.GroupUUID; 
		
		GroupID=aSource.GroupID; 
		
		ConflictsStatus=aSource.ConflictsStatus; 
		
		RepeatStatus=aSource.RepeatStatus; 
		
		OnlineStatus=aSource.OnlineStatus; 
		
		LocalStatus=aSource.LocalStatus; 
		
		Tag=aSource.Tag; 
		
		TagBak=aSource.TagBak; 
		
		Title=aSource.Title; 
		
		TitleBak=aSource.TitleBak; 
		
		ShowUrl=aSource.ShowUrl; 
		
		ShowUrlBak=aSource.ShowUrlBak; 
		
		TargetUrl=aSource.TargetUrl; 
		
		TargetUrlBak=aSource.TargetUrlBak; 
		
		AppnameH1=aSource.AppnameH1; 
		
		AppnameH1Bak=aSource.AppnameH1Bak; 
		
		AppdescText=aSource.AppdescText; 
		
		AppdescTextBak=aSource.AppdescTextBak; 
		
		AppTag1=aSource.AppTag1; 
		
		AppTag1Bak=aSource.AppTag1Bak; 
		
		AppTag2=aSource.AppTag2; 
		
		AppTag2Bak=aSource.AppTag2Bak; 
		
		AppLongDescText=aSource.AppLongDescText; 
		
		AppLongDescTextBak=aSource.AppLongDescTextBak; 
		
		PicImg=aSource.PicImg; 
		
		PicImgBak=aSource.PicImgBak; 
		
		Pic1Img=aSource.Pic1Img; 
		
		Pic1ImgBak=aSource.Pic1ImgBak; 
		
		Pic2Img=aSource.Pic2Img; 
		
		Pic2ImgBak=aSource.Pic2ImgBak; 
		
		Pic3Img=aSource.Pic3Img; 
		
		Pic3ImgBak=aSource.Pic3ImgBak; 
		
		Pic4Img=aSource.Pic4Img; 
		
		Pic4ImgBak=aSource.Pic4ImgBak; 
		
		Pic5Img=aSource.Pic5Img; 
		
		Pic5ImgBak=aSource.Pic5ImgBak; 
		
		Pic6Img=aSource.Pic6Img; 
		
		Pic6ImgBak=aSource.Pic6ImgBak; 
		
		IosdownloadUrl=aSource.IosdownloadUrl; 
		
		IosdownloadUrlBak=aSource.IosdownloadUrlBak; 
		
		PackageNameH1=aSource.PackageNameH1; 
		
		PackageNameH1Bak=aSource.PackageNameH1Bak; 
		
		PackageVersionH1=aSource.PackageVersionH1; 
		
		PackageVersionH1Bak=aSource.PackageVersionH1Bak; 
		
		Pause=aSource.Pause; 
		
		PauseBak=aSource.PauseBak; 
		
		Repeat=aSource.Repeat; 
		
		RepeatBak=aSource.RepeatBak; 
		
		Reason=aSource.Reason; 
		
		PhoneLibRelationsBak=aSource.PhoneLibRelationsBak; 
		
		PhoneLibRelations=aSource.PhoneLibRelations; 
		
		AppLibRelationsBak=aSource.AppLibRelationsBak; 
		
		AppLibRelations=aSource.AppLibRelations; 
		
		ImageLibRelationsBak=aSource.ImageLibRelationsBak; 
		
		ImageLibRelations=aSource.ImageLibRelations; 
		
		// Taken from the source, not set to the current time, so the copy keeps the source's
		// timestamp.
		LastUpdateTime=aSource.LastUpdateTime; 
		
		}
	}
	
	/// <summary>
	/// Like every SqlSet method, this writes the field directly and raises no event.
	/// Convert.ToInt64 takes any convertible value: a boxed int 5 gives 5, the string "42" gives
	/// 42, a double 2.5 gives 2 (rounding half to even), and null gives 0. DBNull.Value or
	/// non-numeric text throws instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetUUID(object value)
	{
		uuid = Convert.ToInt64(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetID(object value)
	{
		id = Convert.ToInt64(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPlanUUID(object value)
	{
		planUuid = Convert.ToInt64(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPlanID(object value)
	{
		planId = Convert.ToInt64(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetGroupUUID(object value)
	{
		groupUuid = Convert.ToInt64(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetGroupID(object value)
	{
		groupId = Convert.ToInt64(value); 	}
	
	/// <summary>
	/// Convert.ToInt32 throws OverflowException for values outside the int range. For example, a
	/// boxed long 3000000000 fails instead of wrapping.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetConflictsStatus(object value)
	{
		conflictsStatus = Convert.ToInt32(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetRepeatStatus(object value)
	{
		repeatStatus = Convert.ToInt32(value); 	}
	
	/// <summary>
	/// Unlike the Convert-based setters, this unboxes directly, so the argument must be a boxed
	/// short. A boxed int 1 or a byte throws InvalidCastException, and null throws
	/// NullReferenceException. The short is not checked against the enum's named members, so 99 is
	/// stored as is.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetOnlineStatus(object value)
	{
		onlineStatus = (EOnlineStatus)(short)value; 	}
	
	/// <summary>
	/// Convert.ToString returns an empty string for both null and DBNull.Value, so strings loaded
	/// this way are never null. Numbers are formatted with the current culture, so a double 1.5 can
	/// become "1,5" on some machines.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetLocalStatus(object value)
	{
		localStatus = Convert.ToString(value); 	}
	
	/// <summary>
	/// Follows the same rule as SqlSetOnlineStatus: only a boxed short unboxes. Any other boxed
	/// type or null throws before the field changes.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetTag(object value)
	{
		tag = (ETagType)(short)value; 	}
	
	/// <summary>
	/// Same unboxing rule as Tag; the backup can differ from Tag after loading, since each is read
	/// from its own value.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetTagBak(object value)
	{
		tagBak = (ETagType)(short)value; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetTitle(object value)
	{
		title = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetTitleBak(object value)
	{
		titleBak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetShowUrl(object value)
	{
		showUrl = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetShowUrlBak(object value)
	{
		showUrlBak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetTargetUrl(object value)
	{
		targetUrl = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetTargetUrlBak(object value)
	{
		targetUrlBak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetAppnameH1(object value)
	{
		appnameH1 = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetAppnameH1Bak(object value)
	{
		appnameH1Bak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetAppdescText(object value)
	{
		appdescText = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetAppdescTextBak(object value)
	{
		appdescTextBak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetAppTag1(object value)
	{
		appTag1 = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetAppTag1Bak(object value)
	{
		appTag1Bak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetAppTag2(object value)
	{
		appTag2 = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetAppTag2Bak(object value)
	{
		appTag2Bak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetAppLongDescText(object value)
	{
		appLongDescText = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetAppLongDescTextBak(object value)
	{
		appLongDescTextBak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPicImg(object value)
	{
		picImg = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPicImgBak(object value)
	{
		picImgBak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPic1Img(object value)
	{
		pic1Img = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPic1ImgBak(object value)
	{
		pic1ImgBak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPic2Img(object value)
	{
		pic2Img = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPic2ImgBak(object value)
	{
		pic2ImgBak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPic3Img(object value)
	{
		pic3Img = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPic3ImgBak(object value)
	{
		pic3ImgBak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPic4Img(object value)
	{
		pic4Img = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPic4ImgBak(object value)
	{
		pic4ImgBak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPic5Img(object value)
	{
		pic5Img = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPic5ImgBak(object value)
	{
		pic5ImgBak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPic6Img(object value)
	{
		pic6Img = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPic6ImgBak(object value)
	{
		pic6ImgBak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetIosdownloadUrl(object value)
	{
		iosdownloadUrl = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetIosdownloadUrlBak(object value)
	{
		iosdownloadUrlBak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPackageNameH1(object value)
	{
		packageNameH1 = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPackageNameH1Bak(object value)
	{
		packageNameH1Bak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPackageVersionH1(object value)
	{
		packageVersionH1 = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPackageVersionH1Bak(object value)
	{
		packageVersionH1Bak = Convert.ToString(value); 	}
	
	/// <summary>
	/// Same exact-short unboxing as Tag, so a caller that has an int must convert it to short
	/// before calling.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPause(object value)
	{
		pause = (EPause)(short)value; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPauseBak(object value)
	{
		pauseBak = (EPause)(short)value; 	}
	
	/// <summary>
	/// Uses Convert like SqlSetUUID, so Repeat accepts int, long, decimal or numeric text, whereas
	/// Pause right above accepts only a short.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetRepeat(object value)
	{
		repeat = Convert.ToInt64(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetRepeatBak(object value)
	{
		repeatBak = Convert.ToInt64(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetReason(object value)
	{
		reason = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPhoneLibRelationsBak(object value)
	{
		phoneLibRelationsBak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetPhoneLibRelations(object value)
	{
		phoneLibRelations = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetAppLibRelationsBak(object value)
	{
		appLibRelationsBak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetAppLibRelations(object value)
	{
		appLibRelations = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetImageLibRelationsBak(object value)
	{
		imageLibRelationsBak = Convert.ToString(value); 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetImageLibRelations(object value)
	{
		imageLibRelations = Convert.ToString(value); 	}
	
	/// <summary>
	/// Convert.ToDateTime passes a boxed DateTime through, parses a string with the current
	/// culture, and returns DateTime.MinValue for null. DBNull.Value throws InvalidCastException.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void SqlSetLastUpdateTime(object value)
	{
		lastUpdateTime = Convert.ToDateTime(value); 	}
	
	/// <summary>
	/// The SqlGet methods mirror the SqlSet methods one for one and return the raw field without
	/// raising an event. They skip the virtual properties, so subclass overrides of a getter are
	/// not seen here.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual long  SqlGetUUID()
	{
		return uuid; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual long  SqlGetID()
	{
		return id; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual long  SqlGetPlanUUID()
	{
		return planUuid; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual long  SqlGetPlanID()
	{
		return planId; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual long  SqlGetGroupUUID()
	{
		return groupUuid; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual long  SqlGetGroupID()
	{
		return groupId; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual int  SqlGetConflictsStatus()
	{
		return conflictsStatus; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual int  SqlGetRepeatStatus()
	{
		return repeatStatus; 	}
	
	/// <summary>
	/// The inverse of SqlSetOnlineStatus: a value that came in as a boxed short 3 goes back out as
	/// 3, and the matching setter accepts it again.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual short  SqlGetOnlineStatus()
	{
		return (short)onlineStatus; 	}
	
	/// <summary>
	/// Returns the field as it is, so a null set through the property comes back as null here.
	/// Loading it with SqlSetLocalStatus would have given an empty string instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetLocalStatus()
	{
		return localStatus; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual short  SqlGetTag()
	{
		// Returns the same short form that SqlSetTag expects, so a get then a set round trip keeps
		// the value unchanged.
		return (short)tag; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual short  SqlGetTagBak()
	{
		return (short)tagBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetTitle()
	{
		return title; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetTitleBak()
	{
		return titleBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetShowUrl()
	{
		return showUrl; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetShowUrlBak()
	{
		return showUrlBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetTargetUrl()
	{
		return targetUrl; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetTargetUrlBak()
	{
		return targetUrlBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetAppnameH1()
	{
		return appnameH1; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetAppnameH1Bak()
	{
		return appnameH1Bak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetAppdescText()
	{
		return appdescText; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetAppdescTextBak()
	{
		return appdescTextBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetAppTag1()
	{
		return appTag1; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetAppTag1Bak()
	{
		return appTag1Bak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetAppTag2()
	{
		return appTag2; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetAppTag2Bak()
	{
		return appTag2Bak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetAppLongDescText()
	{
		return appLongDescText; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetAppLongDescTextBak()
	{
		return appLongDescTextBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPicImg()
	{
		return picImg; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPicImgBak()
	{
		return picImgBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPic1Img()
	{
		return pic1Img; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPic1ImgBak()
	{
		return pic1ImgBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPic2Img()
	{
		return pic2Img; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPic2ImgBak()
	{
		return pic2ImgBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPic3Img()
	{
		return pic3Img; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPic3ImgBak()
	{
		return pic3ImgBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPic4Img()
	{
		return pic4Img; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPic4ImgBak()
	{
		return pic4ImgBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPic5Img()
	{
		return pic5Img; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPic5ImgBak()
	{
		return pic5ImgBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPic6Img()
	{
		return pic6Img; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPic6ImgBak()
	{
		return pic6ImgBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetIosdownloadUrl()
	{
		return iosdownloadUrl; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetIosdownloadUrlBak()
	{
		return iosdownloadUrlBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPackageNameH1()
	{
		return packageNameH1; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPackageNameH1Bak()
	{
		return packageNameH1Bak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPackageVersionH1()
	{
		return packageVersionH1; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPackageVersionH1Bak()
	{
		return packageVersionH1Bak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual short  SqlGetPause()
	{
		// Same short round trip as Tag; the raw enum number is returned even if it matches no
		// named member.
		return (short)pause; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual short  SqlGetPauseBak()
	{
		return (short)pauseBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual long  SqlGetRepeat()
	{
		return repeat; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual long  SqlGetRepeatBak()
	{
		return repeatBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetReason()
	{
		return reason; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPhoneLibRelationsBak()
	{
		return phoneLibRelationsBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetPhoneLibRelations()
	{
		return phoneLibRelations; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetAppLibRelationsBak()
	{
		return appLibRelationsBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetAppLibRelations()
	{
		return appLibRelations; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetImageLibRelationsBak()
	{
		return imageLibRelationsBak; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string SqlGetImageLibRelations()
	{
		return imageLibRelations; 	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual System.DateTime  SqlGetLastUpdateTime()
	{
		// Returns the field without any time zone change. A value stamped by the constructor is
		// local time.
		return lastUpdateTime; 	}

	
	/// <summary>
	/// Assigns fields directly instead of through the properties, so no events fire, and no handler
	/// could be attached yet anyway. After it runs, no string field is null. UUID, ID and the other
	/// numbers, Tag, TagBak, Pause and PauseBak keep their default of 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public JW_SeniorIosDetail()
	{
		// OnlineStatus is the only enum given an explicit start value; the other four enum fields
		// are left at 0.
		onlineStatus = EOnlineStatus.None; 		
		localStatus = String.Empty; 		
		title = String.Empty; 		
		titleBak = String.Empty; 		
		showUrl = String.Empty; 		
		showUrlBak = String.Empty; 		
		targetUrl = String.Empty; 		
		targetUrlBak = String.Empty; 		
		appnameH1 = String.Empty; 		
		appnameH1Bak = String.Empty; 		
		appdescText = String.Empty; 		
		appdescTextBak = String.Empty; 		
		appTag1 = String.Empty; 		
		appTag1Bak = String.Empty; 		
		appTag2 = String.Empty; 		
		appTag2Bak = String.Empty; 		
		appLongDescText = String.Empty; 		
		appLongDescTextBak = String.Empty; 		
		picImg = String.Empty; 		
		picImgBak = String.Empty; 		
		pic1Img = String.Empty; 		
		pic1ImgBak = String.Empty; 		
		pic2Img = String.Empty; 		
		pic2ImgBak = String.Empty; 		
		pic3Img = String.Empty; 		
		pic3ImgBak = String.Empty; 		
		pic4Img = String.Empty; 		
		pic4ImgBak = String.Empty; 		
		pic5Img = String.Empty; 		
		pic5ImgBak = String.Empty; 		
		pic6Img = String.Empty; 		
		pic6ImgBak = String.Empty; 		
		iosdownloadUrl = String.Empty; 		
		iosdownloadUrlBak = String.Empty; 		
		packageNameH1 = String.Empty; 		
		packageNameH1Bak = String.Empty; 		
		packageVersionH1 = String.Empty; 		
		packageVersionH1Bak = String.Empty; 		
		reason = String.Empty; 		
		phoneLibRelationsBak = String.Empty; 		
		phoneLibRelations = String.Empty; 		
		appLibRelationsBak = String.Empty; 		
		appLibRelations = String.Empty; 		
		imageLibRelationsBak = String.Empty; 		
		imageLibRelations = String.Empty; 		
		// DateTime.Now is the local clock, so each new instance records its own creation moment.
		// Copy or SqlSetLastUpdateTime replace it later if they are called.
		lastUpdateTime = DateTime.Now; 	}
}
}
