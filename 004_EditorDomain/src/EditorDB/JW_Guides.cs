/*
 * Holds one record of the table named JW_Guides as an object that data binding can watch through
 * INotifyPropertyChanged. Most values come in pairs: a current field and a Bak field of the same
 * type. Each value is reachable three ways. A virtual property stores the value and then calls
 * NotifyPropertyChanged. A SqlSet method converts a loosely typed object into the field type and
 * writes it without any event. A SqlGet method reads it back, with enum fields narrowed to Int16
 * so that SqlGet output can be fed to SqlSet again. Copy pulls every property from another
 * instance through the notifying setters. A static constructor fills TableName and Primarykey
 * before the type is first used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;

namespace Editor.Domain.EditorDB
{
	/// <summary>
	/// Each public instance property follows one pattern. The getter returns its private field. The
	/// setter writes the field and then calls NotifyPropertyChanged with the property's name as a
	/// string literal. Every property, every SqlSet and SqlGet accessor, and Copy are virtual, so a
	/// subclass can replace how any single value is stored, loaded or read. Copy, and any caller
	/// that goes through the properties, then picks up the replacement instead of the code written
	/// here.
	/// </summary>
	public class JW_Guides
        : INotifyPropertyChanged          
    {
		//主键 属性定义：  
		private System.Int64 _UUID;
		/// <summary>
		/// The backing fields start with fixed values on each new instance. The Int64 and Int32
		/// fields start at 0 and OnlineStatus starts at EOnlineStatus.None. The other enum fields
		/// start at their enum's numeric value 0, every string starts at string.Empty, and
		/// _LastUpdateTime holds the local clock time at the moment the object is built. There is
		/// no explicit instance constructor, so these initializers are the only setup an instance
		/// gets. The _UUID field above is the one whose property name appears in the static
		/// Primarykey list.
		/// </summary>
		private System.Int64 _ID;
		//属性定义：  引导任务的uuid
		private System.Int64 _PlanUUID;
		//属性定义：  引导任务的ID
		private System.Int64 _PlanID;
		//属性定义：  引导组uuid
		private System.Int64 _GroupUUID;
		//属性定义：  引导组ID
		private System.Int64 _GroupID;
		//属性定义：  冲突状态：1-无冲突，2-行政区编码冲突；3-班组编码冲突
		private System.Int32 _ConflictsStatus;
		//属性定义：  重复状态：1-无重复，2-引导任查询条件重复
		private System.Int32 _RepeatStatus;
		//属性定义：  上线状态：枚举EOnlineStatus
		private Editor.Domain.CommEnum.EOnlineStatus _OnlineStatus = Editor.Domain.CommEnum.EOnlineStatus.None;
		//属性定义：  本地状态：枚举ELocalStatus 新增-内存备份-修改-删除
		//以;分隔-已经暂存的修改字段
		private System.String _LocalStatus = string.Empty;
		//属性定义：  标签类型：枚举ETag 学习引导-抓重点-防风暴-下岗-免罚-快速引导-通用百科-通用题库-管限办-控频-强制引导-自定义
		private Editor.Domain.CommEnum.ETagType _Tag;
		//属性定义：  标签类型bak：枚举ETag 学习引导-抓重点-防风暴-下岗-免罚-快速引导-通用百科-通用题库-管限办-控频-强制引导-自定义
		private Editor.Domain.CommEnum.ETagType _TagBak;
		//属性定义：  是否启用：枚举：EPause：是-否
		private Editor.Domain.CommEnum.EPause _Pause;
		//属性定义：  是否启用：枚举：EPause：是-否
		private Editor.Domain.CommEnum.EPause _PauseBak;
		//属性定义：  重复频率/次数
		private System.Int64 _Repeat;
		//属性定义：  重复频率/次数
		private System.Int64 _RepeatBak;
		//属性定义：  标题
		private System.String _Title1 = string.Empty;
		//属性定义：  标题
		private System.String _Title1Bak = string.Empty;
		//属性定义：  内容1
		private System.String _Text11 = string.Empty;
		//属性定义：  内容1
		private System.String _Text11Bak = string.Empty;
		//属性定义：  链接1
		private System.String _Url11 = string.Empty;
		//属性定义：  链接1
		private System.String _Url11Bak = string.Empty;
		//属性定义：  内容2
		private System.String _Text12 = string.Empty;
		//属性定义：  内容2
		private System.String _Text12Bak = string.Empty;
		//属性定义：  链接2
		private System.String _Url12 = string.Empty;
		//属性定义：  链接2
		private System.String _Url12Bak = string.Empty;
		//属性定义：  内容3
		private System.String _Text13 = string.Empty;
		//属性定义：  内容3
		private System.String _Text13Bak = string.Empty;
		//属性定义：  链接3
		private System.String _Url13 = string.Empty;
		//属性定义：  链接3bak
		private System.String _Url13Bak = string.Empty;
		//属性定义：  内容4
		private System.String _Text14 = string.Empty;
		//属性定义：  内容4
		private System.String _Text14Bak = string.Empty;
		//属性定义：  链接4
		private System.String _Url14 = string.Empty;
		//属性定义：  链接4bak
		private System.String _Url14Bak = string.Empty;
		//属性定义：  内容5
		private System.String _Text15 = string.Empty;
		//属性定义：  内容5
		private System.String _Text15Bak = string.Empty;
		//属性定义：  链接5
		private System.String _Url15 = string.Empty;
		//属性定义：  链接5bak
		private System.String _Url15Bak = string.Empty;
		//属性定义：  内容6
		private System.String _Text16 = string.Empty;
		//属性定义：  内容6
		private System.String _Text16Bak = string.Empty;
		//属性定义：  链接6
		private System.String _Url16 = string.Empty;
		//属性定义：  链接6bak
		private System.String _Url16Bak = string.Empty;
		//属性定义：  内容7
		private System.String _Text17 = string.Empty;
		//属性定义：  内容7
		private System.String _Text17Bak = string.Empty;
		//属性定义：  链接7
		private System.String _Url17 = string.Empty;
		//属性定义：  链接7bak
		private System.String _Url17Bak = string.Empty;
		//属性定义：  内容8
		private System.String _Text18 = string.Empty;
		//属性定义：  内容8
		private System.String _Text18Bak = string.Empty;
		//属性定义：  链接8
		private System.String _Url18 = string.Empty;
		//属性定义：  链接8bak
		private System.String _Url18Bak = string.Empty;
		//属性定义：  内容9
		private System.String _Text19 = string.Empty;
		//属性定义：  内容9
		private System.String _Text19Bak = string.Empty;
		//属性定义：  链接9
		private System.String _Url19 = string.Empty;
		//属性定义：  链接9bak
		private System.String _Url19Bak = string.Empty;
		//属性定义：  内容10
		private System.String _Text110 = string.Empty;
		//属性定义：  内容10
		private System.String _Text110Bak = string.Empty;
		//属性定义：  链接10
		private System.String _Url110 = string.Empty;
		//属性定义：  链接10bak
		private System.String _Url110Bak = string.Empty;
		//属性定义：  标题2
		private System.String _Title2 = string.Empty;
		//属性定义：  标题2
		private System.String _Title2Bak = string.Empty;
		//属性定义：  答案
		private System.String _Text21 = string.Empty;
		//属性定义：  答案
		private System.String _Text21Bak = string.Empty;
		//属性定义：  计划生成时间
		private System.String _Url21 = string.Empty;
		//属性定义：  计划生成时间
		private System.String _Url21Bak = string.Empty;
		//属性定义：  计划生成耗时
		private System.String _Text22 = string.Empty;
		//属性定义：  计划生成耗时
		private System.String _Text22Bak = string.Empty;
		//属性定义：  断点开始时间
		private System.String _Url22 = string.Empty;
		//属性定义：  断点开始时间
		private System.String _Url22Bak = string.Empty;
		//属性定义：  断点结束时间
		private System.String _Text23 = string.Empty;
		//属性定义：  断点结束时间
		private System.String _Text23Bak = string.Empty;
		//属性定义：  下发时间
		private System.String _Url23 = string.Empty;
		//属性定义：  下发时间
		private System.String _Url23Bak = string.Empty;
		//属性定义：  断点耗时
		private System.String _Text24 = string.Empty;
		//属性定义：  断点耗时
		private System.String _Text24Bak = string.Empty;
		//属性定义：  断点触发方式
		private System.String _Url24 = string.Empty;
		//属性定义：  断点触发方式
		private System.String _Url24Bak = string.Empty;
		//属性定义：  自动清零时间
		private System.String _Text25 = string.Empty;
		//属性定义：  自动清零时间
		private System.String _Text25Bak = string.Empty;
		//属性定义：  格式化耗时
		private System.String _Url25 = string.Empty;
		//属性定义：  格式化耗时
		private System.String _Url25Bak = string.Empty;
		//属性定义：  上次计划生成时间
		private System.String _Text26 = string.Empty;
		//属性定义：  上次计划生成时间
		private System.String _Text26Bak = string.Empty;
		//属性定义：  上次计划生成状态
		private System.String _Url26 = string.Empty;
		//属性定义：  上次计划生成状态
		private System.String _Url26Bak = string.Empty;
		//属性定义：  上次下发时间
		private System.String _Text27 = string.Empty;
		//属性定义：  上次下发时间
		private System.String _Text27Bak = string.Empty;
		//属性定义：  上次下发状态
		private System.String _Url27 = string.Empty;
		//属性定义：  上次下发状态
		private System.String _Url27Bak = string.Empty;
		//属性定义：  上次断点开始时间
		private System.String _Text28 = string.Empty;
		//属性定义：  上次断点开始时间
		private System.String _Text28Bak = string.Empty;
		//属性定义：  上次断点结束时间
		private System.String _Url28 = string.Empty;
		//属性定义：  上次断点结束时间
		private System.String _Url28Bak = string.Empty;
		//属性定义：  上次自动清零时间
		private System.String _Text29 = string.Empty;
		//属性定义：  上次自动清零时间
		private System.String _Text29Bak = string.Empty;
		//属性定义：  上次断点触发方式
		private System.String _Url29 = string.Empty;
		//属性定义：  上次断点触发方式
		private System.String _Url29Bak = string.Empty;
		//属性定义：  医警网警次数
		private System.String _Text210 = string.Empty;
		//属性定义：  医警网警次数
		private System.String _Text210Bak = string.Empty;
		//属性定义：  医警网警触发集次数
		private System.String _Url210 = string.Empty;
		//属性定义：  医警网警触发集次数
		private System.String _Url210Bak = string.Empty;
		//属性定义：  标题3
		private System.String _Title3 = string.Empty;
		//属性定义：  标题3
		private System.String _Title3Bak = string.Empty;
		//属性定义：  医警网警集时长
		private System.String _Text31 = string.Empty;
		//属性定义：  医警网警集时长
		private System.String _Text31Bak = string.Empty;
		//属性定义：  医警网警投屏时长
		private System.String _Url31 = string.Empty;
		//属性定义：  医警网警投屏时长
		private System.String _Url31Bak = string.Empty;
		//属性定义：  庆生次数
		private System.String _Text32 = string.Empty;
		//属性定义：  庆生次数
		private System.String _Text32Bak = string.Empty;
		//属性定义：  作答有误
		private System.String _Url32 = string.Empty;
		//属性定义：  作答有误
		private System.String _Url32Bak = string.Empty;
		//属性定义：  作答正确
		private System.String _Text33 = string.Empty;
		//属性定义：  作答正确
		private System.String _Text33Bak = string.Empty;
		//属性定义：  下发
		private System.String _Url33 = string.Empty;
		//属性定义：  下发
		private System.String _Url33Bak = string.Empty;
		//属性定义：  主机修改
		private System.String _Text34 = string.Empty;
		//属性定义：  主机修改
		private System.String _Text34Bak = string.Empty;
		//属性定义：  手机个性
		private System.String _Url34 = string.Empty;
		//属性定义：  手机个性
		private System.String _Url34Bak = string.Empty;
		//属性定义：  暂存指令
		private System.String _Text35 = string.Empty;
		//属性定义：  暂存指令
		private System.String _Text35Bak = string.Empty;
		//属性定义：  手机个性
		private System.String _Url35 = string.Empty;
		//属性定义：  手机个性
		private System.String _Url35Bak = string.Empty;
		//属性定义：  默认1
		private System.String _Text36 = string.Empty;
		//属性定义：  默认1
		private System.String _Text36Bak = string.Empty;
		//属性定义：  默认1
		private System.String _Url36 = string.Empty;
		//属性定义：  默认1
		private System.String _Url36Bak = string.Empty;
		//属性定义：  默认1
		private System.String _Text37 = string.Empty;
		//属性定义：  默认1
		private System.String _Text37Bak = string.Empty;
		//属性定义：  默认1
		private System.String _Url37 = string.Empty;
		//属性定义：  默认1
		private System.String _Url37Bak = string.Empty;
		//属性定义：  默认1
		private System.String _Text38 = string.Empty;
		//属性定义：  默认1
		private System.String _Text38Bak = string.Empty;
		//属性定义：  默认1
		private System.String _Url38 = string.Empty;
		//属性定义：  默认1
		private System.String _Url38Bak = string.Empty;
		//属性定义：  默认1
		private System.String _Text39 = string.Empty;
		//属性定义：  默认1
		private System.String _Text39Bak = string.Empty;
		//属性定义：  默认1
		private System.String _Url39 = string.Empty;
		//属性定义：  默认1
		private System.String _Url39Bak = string.Empty;
		//属性定义：  默认1
		private System.String _Text310 = string.Empty;
		//属性定义：  默认1
		private System.String _Text310Bak = string.Empty;
		//属性定义：  默认1
		private System.String _Url310 = string.Empty;
		//属性定义：  默认1
		private System.String _Url310Bak = string.Empty;
		//属性定义：  原始JSON串
		private System.String _Cause = string.Empty;

        //属性定义：  更新时间
		private System.DateTime _LastUpdateTime = System.DateTime.Now;

		/// <summary>
		/// 表名
		/// </summary>
		public static readonly string TableName;

		/// <summary>
		/// 主键列表
		/// </summary>
		public static readonly List<string> Primarykey;

#region 属性

		/// <summary>
		/// UUID is the one name placed in the static Primarykey list, and SqlGetUUID and SqlSetUUID
		/// are its plain accessors. Assigning it here only stores the number and notifies
		/// listeners. No other field, ID included, is derived from it or kept in step with it, so a
		/// caller that changes UUID must change any related numbers itself.
		/// </summary>
		public virtual System.Int64 UUID
		{
			// Getters only read. None of them loads, computes or raises PropertyChanged, so
			// reading any property any number of times, from a binding or from code, has no side
			// effects and always returns the last value written by a setter, a SqlSet method or
			// Copy.
			get { return this._UUID; }
			set
			{
				// The setter does not compare the new value with the old one before writing.
				// Assigning 5 to a UUID that already holds 5 still stores 5 and still raises one
				// event named UUID. Listeners must tolerate repeated notifications for unchanged
				// values. A handler that writes back to UUID re-enters this setter and raises
				// another event, so such a handler needs its own guard to avoid endless recursion.
				this._UUID = value;
				// The event is raised after the write, so a handler that reads UUID inside its
				// callback already sees the new value. Handlers run synchronously on the thread
				// that calls the setter. If a handler throws, the exception passes out of this
				// setter with the field already changed and nothing rolled back.
				NotifyPropertyChanged("UUID");
			}
		}

		/// <summary>
		/// ID is a second Int64 with no key role in this class. Through SqlSetID it accepts
		/// anything Convert.ToInt64 understands, so a boxed Int32 42, a decimal 42m and the string
		/// "42" all end up as 42L. The property setter itself takes only an Int64, so any such
		/// conversion happens in the caller.
		/// </summary>
		public virtual System.Int64 ID
		{
			get { return this._ID; }
			set
			{
				this._ID = value;
				NotifyPropertyChanged("ID");
			}
		}

		/// <summary>
		/// PlanUUID, PlanID, GroupUUID and GroupID are stored as plain numbers. The class never
		/// checks that they refer to an existing plan or group, or that a UUID and its matching ID
		/// describe the same one. All four start at 0 on a new instance, and 0 stays until
		/// something assigns them.
		/// </summary>
		public virtual System.Int64 PlanUUID
		{
			get { return this._PlanUUID; }
			set
			{
				this._PlanUUID = value;
				NotifyPropertyChanged("PlanUUID");
			}
		}

		public virtual System.Int64 PlanID
		{
			get { return this._PlanID; }
			set
			{
				this._PlanID = value;
				NotifyPropertyChanged("PlanID");
			}
		}

		/// <summary>
		/// GroupUUID is written independently of PlanUUID. Assigning a new group does not clear or
		/// change the plan fields, and assigning a plan does not touch the group fields, so moving
		/// a record between groups is a matter of setting both GroupUUID and GroupID.
		/// </summary>
		public virtual System.Int64 GroupUUID
		{
			get { return this._GroupUUID; }
			set
			{
				this._GroupUUID = value;
				NotifyPropertyChanged("GroupUUID");
			}
		}

		public virtual System.Int64 GroupID
		{
			get { return this._GroupID; }
			set
			{
				this._GroupID = value;
				NotifyPropertyChanged("GroupID");
			}
		}

		/// <summary>
		/// The field comment lists status codes 1 to 3, but the property takes any Int32 without a
		/// range check. A new instance holds 0, which is not among the listed codes, until this
		/// setter, SqlSetConflictsStatus or Copy assigns something else. Code that switches on the
		/// listed codes must therefore also handle 0 and any other number.
		/// </summary>
		public virtual System.Int32 ConflictsStatus
		{
			get { return this._ConflictsStatus; }
			set
			{
				this._ConflictsStatus = value;
				NotifyPropertyChanged("ConflictsStatus");
			}
		}

		/// <summary>
		/// RepeatStatus is an Int32 code that shares no storage with the Int64 Repeat and RepeatBak
		/// further down. The names are close, but no member reads one to set another. Like
		/// ConflictsStatus, it starts at 0 and accepts any Int32, whatever codes its field comment
		/// lists.
		/// </summary>
		public virtual System.Int32 RepeatStatus
		{
			get { return this._RepeatStatus; }
			set
			{
				this._RepeatStatus = value;
				NotifyPropertyChanged("RepeatStatus");
			}
		}

		/// <summary>
		/// OnlineStatus is the only enum field given an explicit start value, EOnlineStatus.None.
		/// Tag, TagBak, Pause and PauseBak have no initializer and start at the value of their enum
		/// whose number is 0, whichever member that is, or at the bare number 0 if no member has
		/// it.
		/// </summary>
		public virtual Editor.Domain.CommEnum.EOnlineStatus OnlineStatus
		{
			get { return this._OnlineStatus; }
			set
			{
				// The setter stores any EOnlineStatus value without a range check, including a
				// number no enum member names, such as one produced by a cast from 99.
				// SqlGetOnlineStatus later returns such a value unchanged, as long as it fits in
				// Int16.
				this._OnlineStatus = value;
				NotifyPropertyChanged("OnlineStatus");
			}
		}

		/// <summary>
		/// LocalStatus is kept as one opaque string. Nothing in this class splits it on ';', adds a
		/// name to it when a setter runs, or checks which properties it lists. Keeping it in step
		/// with the edits actually made is left to callers, and Copy simply replaces it wholesale.
		/// </summary>
		public virtual System.String LocalStatus
		{
			get { return this._LocalStatus; }
			set
			{
				// Assigning null is accepted here, and the getter then returns null. Loading the
				// same column through SqlSetLocalStatus instead turns null into an empty string.
				// Code that reads LocalStatus must therefore handle both null and empty, depending
				// on which path last wrote it.
				this._LocalStatus = value;
				NotifyPropertyChanged("LocalStatus");
			}
		}

		/// <summary>
		/// Tag and TagBak are separate fields. Setting Tag leaves TagBak untouched, and no method
		/// here copies one into the other or compares them. Any comparison of a value with its Bak
		/// twin, or any restore from it, happens outside this class; the same holds for every other
		/// Bak pair below.
		/// </summary>
		public virtual Editor.Domain.CommEnum.ETagType Tag
		{
			get { return this._Tag; }
			set
			{
				this._Tag = value;
				NotifyPropertyChanged("Tag");
			}
		}

		/// <summary>
		/// TagBak has the same ETagType type as Tag, so values move between the two with a plain
		/// assignment. Its SqlSet and SqlGet pair uses the same exact-Int16 unboxing and the same
		/// Int16 narrowing as the Tag pair, so loading rules are identical for both halves.
		/// </summary>
		public virtual Editor.Domain.CommEnum.ETagType TagBak
		{
			get { return this._TagBak; }
			set
			{
				this._TagBak = value;
				NotifyPropertyChanged("TagBak");
			}
		}

		/// <summary>
		/// Pause has no initializer, so a new instance holds the EPause value whose number is 0.
		/// Setting Pause raises an event named Pause only; PauseBak is neither updated nor
		/// announced, so a view bound to PauseBak does not refresh when Pause changes.
		/// </summary>
		public virtual Editor.Domain.CommEnum.EPause Pause
		{
			get { return this._Pause; }
			set
			{
				this._Pause = value;
				NotifyPropertyChanged("Pause");
			}
		}

		public virtual Editor.Domain.CommEnum.EPause PauseBak
		{
			get { return this._PauseBak; }
			set
			{
				this._PauseBak = value;
				NotifyPropertyChanged("PauseBak");
			}
		}

		/// <summary>
		/// Repeat and RepeatBak are Int64, wider than the Int32 status codes above. Nothing
		/// restricts them to positive values, so a negative count or frequency is stored and
		/// returned as given. No member here reads Repeat to decide anything, so its meaning is
		/// defined entirely by callers.
		/// </summary>
		public virtual System.Int64 Repeat
		{
			get { return this._Repeat; }
			set
			{
				this._Repeat = value;
				NotifyPropertyChanged("Repeat");
			}
		}

		public virtual System.Int64 RepeatBak
		{
			get { return this._RepeatBak; }
			set
			{
				this._RepeatBak = value;
				NotifyPropertyChanged("RepeatBak");
			}
		}

		/// <summary>
		/// From Title1 on, every property is a string with the same shape, and each current value
		/// is followed by its Bak twin. The twins are fully separate storage: assigning Title1
		/// leaves Title1Bak as it was and raises no event for it.
		/// </summary>
		public virtual System.String Title1
		{
			get { return this._Title1; }
			set
			{
				// A null assignment is stored as null. After Title1 = null the getter returns
				// null, even though a new instance starts at string.Empty. Code that measures,
				// trims or concatenates the title must allow for null. This applies to every
				// string property below, because none of their setters replaces null.
				this._Title1 = value;
				NotifyPropertyChanged("Title1");
			}
		}

		public virtual System.String Title1Bak
		{
			get { return this._Title1Bak; }
			set
			{
				this._Title1Bak = value;
				NotifyPropertyChanged("Title1Bak");
			}
		}

		/// <summary>
		/// Text is kept exactly as assigned, with no trimming, length limit or normalisation.
		/// Leading spaces, line breaks or a very long string come back unchanged from Text11 and
		/// from SqlGetText11, so any limit a storage column imposes has to be enforced by the
		/// caller.
		/// </summary>
		public virtual System.String Text11
		{
			get { return this._Text11; }
			set
			{
				this._Text11 = value;
				NotifyPropertyChanged("Text11");
			}
		}

		public virtual System.String Text11Bak
		{
			get { return this._Text11Bak; }
			set
			{
				this._Text11Bak = value;
				NotifyPropertyChanged("Text11Bak");
			}
		}

		/// <summary>
		/// Url11 holds any string. Nothing checks that it parses as a URI or that it is non-empty,
		/// so a value like "see above" is accepted, stored and returned like any other text. Code
		/// that opens it as a link must validate it first.
		/// </summary>
		public virtual System.String Url11
		{
			get { return this._Url11; }
			set
			{
				this._Url11 = value;
				NotifyPropertyChanged("Url11");
			}
		}

		public virtual System.String Url11Bak
		{
			get { return this._Url11Bak; }
			set
			{
				this._Url11Bak = value;
				NotifyPropertyChanged("Url11Bak");
			}
		}

		/// <summary>
		/// .NET strings are immutable, so a caller that assigned Text12 and still holds that string
		/// cannot change the stored text later. Only another assignment through the property, a
		/// call to SqlSetText12, or Copy replaces it.
		/// </summary>
		public virtual System.String Text12
		{
			get { return this._Text12; }
			set
			{
				this._Text12 = value;
				NotifyPropertyChanged("Text12");
			}
		}

		public virtual System.String Text12Bak
		{
			get { return this._Text12Bak; }
			set
			{
				this._Text12Bak = value;
				NotifyPropertyChanged("Text12Bak");
			}
		}

		public virtual System.String Url12
		{
			get { return this._Url12; }
			set
			{
				this._Url12 = value;
				NotifyPropertyChanged("Url12");
			}
		}

		public virtual System.String Url12Bak
		{
			get { return this._Url12Bak; }
			set
			{
				this._Url12Bak = value;
				NotifyPropertyChanged("Url12Bak");
			}
		}

		public virtual System.String Text13
		{
			get { return this._Text13; }
			set
			{
				this._Text13 = value;
				NotifyPropertyChanged("Text13");
			}
		}

		public virtual System.String Text13Bak
		{
			get { return this._Text13Bak; }
			set
			{
				this._Text13Bak = value;
				NotifyPropertyChanged("Text13Bak");
			}
		}

		public virtual System.String Url13
		{
			get { return this._Url13; }
			set
			{
				this._Url13 = value;
				NotifyPropertyChanged("Url13");
			}
		}

		/// <summary>
		/// The field comments mark the Url Bak fields with a bak suffix and the Text Bak fields
		/// without one. The difference is only in wording: Url13Bak is stored, announced and loaded
		/// exactly like every other Bak string.
		/// </summary>
		public virtual System.String Url13Bak
		{
			get { return this._Url13Bak; }
			set
			{
				this._Url13Bak = value;
				NotifyPropertyChanged("Url13Bak");
			}
		}

		public virtual System.String Text14
		{
			get { return this._Text14; }
			set
			{
				this._Text14 = value;
				NotifyPropertyChanged("Text14");
			}
		}

		public virtual System.String Text14Bak
		{
			get { return this._Text14Bak; }
			set
			{
				this._Text14Bak = value;
				NotifyPropertyChanged("Text14Bak");
			}
		}

		public virtual System.String Url14
		{
			get { return this._Url14; }
			set
			{
				this._Url14 = value;
				NotifyPropertyChanged("Url14");
			}
		}

		public virtual System.String Url14Bak
		{
			get { return this._Url14Bak; }
			set
			{
				this._Url14Bak = value;
				NotifyPropertyChanged("Url14Bak");
			}
		}

		public virtual System.String Text15
		{
			get { return this._Text15; }
			set
			{
				this._Text15 = value;
				NotifyPropertyChanged("Text15");
			}
		}

		public virtual System.String Text15Bak
		{
			get { return this._Text15Bak; }
			set
			{
				this._Text15Bak = value;
				NotifyPropertyChanged("Text15Bak");
			}
		}

		public virtual System.String Url15
		{
			get { return this._Url15; }
			set
			{
				this._Url15 = value;
				NotifyPropertyChanged("Url15");
			}
		}

		public virtual System.String Url15Bak
		{
			get { return this._Url15Bak; }
			set
			{
				this._Url15Bak = value;
				NotifyPropertyChanged("Url15Bak");
			}
		}

		public virtual System.String Text16
		{
			get { return this._Text16; }
			set
			{
				this._Text16 = value;
				NotifyPropertyChanged("Text16");
			}
		}

		public virtual System.String Text16Bak
		{
			get { return this._Text16Bak; }
			set
			{
				this._Text16Bak = value;
				NotifyPropertyChanged("Text16Bak");
			}
		}

		/// <summary>
		/// Listeners match events by the exact name string, case included, so the literal passed to
		/// NotifyPropertyChanged in this setter must stay equal to "Url16". If the property is
		/// renamed and the literal is not, bindings to the new name stop refreshing, while handlers
		/// keyed on the old text keep firing. The same holds for every setter in this class.
		/// </summary>
		public virtual System.String Url16
		{
			get { return this._Url16; }
			set
			{
				this._Url16 = value;
				NotifyPropertyChanged("Url16");
			}
		}

		public virtual System.String Url16Bak
		{
			get { return this._Url16Bak; }
			set
			{
				this._Url16Bak = value;
				NotifyPropertyChanged("Url16Bak");
			}
		}

		public virtual System.String Text17
		{
			get { return this._Text17; }
			set
			{
				this._Text17 = value;
				NotifyPropertyChanged("Text17");
			}
		}

		public virtual System.String Text17Bak
		{
			get { return this._Text17Bak; }
			set
			{
				this._Text17Bak = value;
				NotifyPropertyChanged("Text17Bak");
			}
		}

		public virtual System.String Url17
		{
			get { return this._Url17; }
			set
			{
				this._Url17 = value;
				NotifyPropertyChanged("Url17");
			}
		}

		public virtual System.String Url17Bak
		{
			get { return this._Url17Bak; }
			set
			{
				this._Url17Bak = value;
				NotifyPropertyChanged("Url17Bak");
			}
		}

		/// <summary>
		/// Setting Text18 raises exactly one event, named Text18. No property in this class is
		/// computed from another, so there is never a second event for Text18Bak or for anything
		/// else.
		/// </summary>
		public virtual System.String Text18
		{
			get { return this._Text18; }
			set
			{
				this._Text18 = value;
				NotifyPropertyChanged("Text18");
			}
		}

		public virtual System.String Text18Bak
		{
			get { return this._Text18Bak; }
			set
			{
				this._Text18Bak = value;
				NotifyPropertyChanged("Text18Bak");
			}
		}

		public virtual System.String Url18
		{
			get { return this._Url18; }
			set
			{
				this._Url18 = value;
				NotifyPropertyChanged("Url18");
			}
		}

		public virtual System.String Url18Bak
		{
			get { return this._Url18Bak; }
			set
			{
				this._Url18Bak = value;
				NotifyPropertyChanged("Url18Bak");
			}
		}

		public virtual System.String Text19
		{
			get { return this._Text19; }
			set
			{
				this._Text19 = value;
				NotifyPropertyChanged("Text19");
			}
		}

		public virtual System.String Text19Bak
		{
			get { return this._Text19Bak; }
			set
			{
				this._Text19Bak = value;
				NotifyPropertyChanged("Text19Bak");
			}
		}

		public virtual System.String Url19
		{
			get { return this._Url19; }
			set
			{
				this._Url19 = value;
				NotifyPropertyChanged("Url19");
			}
		}

		public virtual System.String Url19Bak
		{
			get { return this._Url19Bak; }
			set
			{
				this._Url19Bak = value;
				NotifyPropertyChanged("Url19Bak");
			}
		}

		/// <summary>
		/// Text110 does not share storage with Text11. Each has its own field, its own setter and
		/// its own SqlSet and SqlGet pair, so assigning one never alters the other, despite the
		/// shared prefix.
		/// </summary>
		public virtual System.String Text110
		{
			get { return this._Text110; }
			set
			{
				this._Text110 = value;
				NotifyPropertyChanged("Text110");
			}
		}

		public virtual System.String Text110Bak
		{
			get { return this._Text110Bak; }
			set
			{
				this._Text110Bak = value;
				NotifyPropertyChanged("Text110Bak");
			}
		}

		public virtual System.String Url110
		{
			get { return this._Url110; }
			set
			{
				this._Url110 = value;
				NotifyPropertyChanged("Url110");
			}
		}

		public virtual System.String Url110Bak
		{
			get { return this._Url110Bak; }
			set
			{
				this._Url110Bak = value;
				NotifyPropertyChanged("Url110Bak");
			}
		}

		/// <summary>
		/// Title2 heads a block whose field comments describe times, durations, trigger modes and
		/// counts, yet every field in it is a plain string. Nothing parses or formats them, so a
		/// value such as "12:30" comes back character for character. Comparing two of them compares
		/// text, not time.
		/// </summary>
		public virtual System.String Title2
		{
			get { return this._Title2; }
			set
			{
				this._Title2 = value;
				NotifyPropertyChanged("Title2");
			}
		}

		public virtual System.String Title2Bak
		{
			get { return this._Title2Bak; }
			set
			{
				this._Title2Bak = value;
				NotifyPropertyChanged("Title2Bak");
			}
		}

		public virtual System.String Text21
		{
			get { return this._Text21; }
			set
			{
				this._Text21 = value;
				NotifyPropertyChanged("Text21");
			}
		}

		public virtual System.String Text21Bak
		{
			get { return this._Text21Bak; }
			set
			{
				this._Text21Bak = value;
				NotifyPropertyChanged("Text21Bak");
			}
		}

		/// <summary>
		/// A time held in Url21 carries no DateTime.Kind or time zone, unlike LastUpdateTime.
		/// Whatever text is assigned is the whole value, and its format is set entirely by whoever
		/// writes it; a reader has to know that format to parse it.
		/// </summary>
		public virtual System.String Url21
		{
			get { return this._Url21; }
			set
			{
				this._Url21 = value;
				NotifyPropertyChanged("Url21");
			}
		}

		public virtual System.String Url21Bak
		{
			get { return this._Url21Bak; }
			set
			{
				this._Url21Bak = value;
				NotifyPropertyChanged("Url21Bak");
			}
		}

		public virtual System.String Text22
		{
			get { return this._Text22; }
			set
			{
				this._Text22 = value;
				NotifyPropertyChanged("Text22");
			}
		}

		public virtual System.String Text22Bak
		{
			get { return this._Text22Bak; }
			set
			{
				this._Text22Bak = value;
				NotifyPropertyChanged("Text22Bak");
			}
		}

		public virtual System.String Url22
		{
			get { return this._Url22; }
			set
			{
				this._Url22 = value;
				NotifyPropertyChanged("Url22");
			}
		}

		public virtual System.String Url22Bak
		{
			get { return this._Url22Bak; }
			set
			{
				this._Url22Bak = value;
				NotifyPropertyChanged("Url22Bak");
			}
		}

		public virtual System.String Text23
		{
			get { return this._Text23; }
			set
			{
				this._Text23 = value;
				NotifyPropertyChanged("Text23");
			}
		}

		public virtual System.String Text23Bak
		{
			get { return this._Text23Bak; }
			set
			{
				this._Text23Bak = value;
				NotifyPropertyChanged("Text23Bak");
			}
		}

		public virtual System.String Url23
		{
			get { return this._Url23; }
			set
			{
				this._Url23 = value;
				NotifyPropertyChanged("Url23");
			}
		}

		public virtual System.String Url23Bak
		{
			get { return this._Url23Bak; }
			set
			{
				this._Url23Bak = value;
				NotifyPropertyChanged("Url23Bak");
			}
		}

		/// <summary>
		/// Durations such as the one kept in Text24 are text as well. "90" and "1:30" are different
		/// values here, and no member converts between such forms or checks that a duration is well
		/// formed.
		/// </summary>
		public virtual System.String Text24
		{
			get { return this._Text24; }
			set
			{
				this._Text24 = value;
				NotifyPropertyChanged("Text24");
			}
		}

		public virtual System.String Text24Bak
		{
			get { return this._Text24Bak; }
			set
			{
				this._Text24Bak = value;
				NotifyPropertyChanged("Text24Bak");
			}
		}

		public virtual System.String Url24
		{
			get { return this._Url24; }
			set
			{
				this._Url24 = value;
				NotifyPropertyChanged("Url24");
			}
		}

		public virtual System.String Url24Bak
		{
			get { return this._Url24Bak; }
			set
			{
				this._Url24Bak = value;
				NotifyPropertyChanged("Url24Bak");
			}
		}

		public virtual System.String Text25
		{
			get { return this._Text25; }
			set
			{
				this._Text25 = value;
				NotifyPropertyChanged("Text25");
			}
		}

		public virtual System.String Text25Bak
		{
			get { return this._Text25Bak; }
			set
			{
				this._Text25Bak = value;
				NotifyPropertyChanged("Text25Bak");
			}
		}

		public virtual System.String Url25
		{
			get { return this._Url25; }
			set
			{
				this._Url25 = value;
				NotifyPropertyChanged("Url25");
			}
		}

		public virtual System.String Url25Bak
		{
			get { return this._Url25Bak; }
			set
			{
				this._Url25Bak = value;
				NotifyPropertyChanged("Url25Bak");
			}
		}

		public virtual System.String Text26
		{
			get { return this._Text26; }
			set
			{
				this._Text26 = value;
				NotifyPropertyChanged("Text26");
			}
		}

		public virtual System.String Text26Bak
		{
			get { return this._Text26Bak; }
			set
			{
				this._Text26Bak = value;
				NotifyPropertyChanged("Text26Bak");
			}
		}

		public virtual System.String Url26
		{
			get { return this._Url26; }
			set
			{
				this._Url26 = value;
				NotifyPropertyChanged("Url26");
			}
		}

		public virtual System.String Url26Bak
		{
			get { return this._Url26Bak; }
			set
			{
				this._Url26Bak = value;
				NotifyPropertyChanged("Url26Bak");
			}
		}

		public virtual System.String Text27
		{
			get { return this._Text27; }
			set
			{
				this._Text27 = value;
				NotifyPropertyChanged("Text27");
			}
		}

		public virtual System.String Text27Bak
		{
			get { return this._Text27Bak; }
			set
			{
				this._Text27Bak = value;
				NotifyPropertyChanged("Text27Bak");
			}
		}

		public virtual System.String Url27
		{
			get { return this._Url27; }
			set
			{
				this._Url27 = value;
				NotifyPropertyChanged("Url27");
			}
		}

		public virtual System.String Url27Bak
		{
			get { return this._Url27Bak; }
			set
			{
				this._Url27Bak = value;
				NotifyPropertyChanged("Url27Bak");
			}
		}

		public virtual System.String Text28
		{
			get { return this._Text28; }
			set
			{
				this._Text28 = value;
				NotifyPropertyChanged("Text28");
			}
		}

		public virtual System.String Text28Bak
		{
			get { return this._Text28Bak; }
			set
			{
				this._Text28Bak = value;
				NotifyPropertyChanged("Text28Bak");
			}
		}

		public virtual System.String Url28
		{
			get { return this._Url28; }
			set
			{
				this._Url28 = value;
				NotifyPropertyChanged("Url28");
			}
		}

		public virtual System.String Url28Bak
		{
			get { return this._Url28Bak; }
			set
			{
				this._Url28Bak = value;
				NotifyPropertyChanged("Url28Bak");
			}
		}

		public virtual System.String Text29
		{
			get { return this._Text29; }
			set
			{
				this._Text29 = value;
				NotifyPropertyChanged("Text29");
			}
		}

		public virtual System.String Text29Bak
		{
			get { return this._Text29Bak; }
			set
			{
				this._Text29Bak = value;
				NotifyPropertyChanged("Text29Bak");
			}
		}

		public virtual System.String Url29
		{
			get { return this._Url29; }
			set
			{
				this._Url29 = value;
				NotifyPropertyChanged("Url29");
			}
		}

		public virtual System.String Url29Bak
		{
			get { return this._Url29Bak; }
			set
			{
				this._Url29Bak = value;
				NotifyPropertyChanged("Url29Bak");
			}
		}

		/// <summary>
		/// Counts in this block are strings, so an ordinal sort or comparison goes character by
		/// character: "10" sorts before "9" because '1' precedes '9'. Callers that compare counts
		/// must convert them to numbers first. int.Parse on the starting value, an empty string,
		/// throws FormatException, so that case needs handling.
		/// </summary>
		public virtual System.String Text210
		{
			get { return this._Text210; }
			set
			{
				this._Text210 = value;
				NotifyPropertyChanged("Text210");
			}
		}

		public virtual System.String Text210Bak
		{
			get { return this._Text210Bak; }
			set
			{
				this._Text210Bak = value;
				NotifyPropertyChanged("Text210Bak");
			}
		}

		public virtual System.String Url210
		{
			get { return this._Url210; }
			set
			{
				this._Url210 = value;
				NotifyPropertyChanged("Url210");
			}
		}

		public virtual System.String Url210Bak
		{
			get { return this._Url210Bak; }
			set
			{
				this._Url210Bak = value;
				NotifyPropertyChanged("Url210Bak");
			}
		}

		/// <summary>
		/// Title3 opens the third block, built like the first two: Title3 and Title3Bak, then
		/// Text31 to Text310 and Url31 to Url310, each with a Bak twin. Each one is stored and
		/// announced on its own.
		/// </summary>
		public virtual System.String Title3
		{
			get { return this._Title3; }
			set
			{
				this._Title3 = value;
				NotifyPropertyChanged("Title3");
			}
		}

		public virtual System.String Title3Bak
		{
			get { return this._Title3Bak; }
			set
			{
				this._Title3Bak = value;
				NotifyPropertyChanged("Title3Bak");
			}
		}

		public virtual System.String Text31
		{
			get { return this._Text31; }
			set
			{
				this._Text31 = value;
				NotifyPropertyChanged("Text31");
			}
		}

		public virtual System.String Text31Bak
		{
			get { return this._Text31Bak; }
			set
			{
				this._Text31Bak = value;
				NotifyPropertyChanged("Text31Bak");
			}
		}

		public virtual System.String Url31
		{
			get { return this._Url31; }
			set
			{
				this._Url31 = value;
				NotifyPropertyChanged("Url31");
			}
		}

		public virtual System.String Url31Bak
		{
			get { return this._Url31Bak; }
			set
			{
				this._Url31Bak = value;
				NotifyPropertyChanged("Url31Bak");
			}
		}

		public virtual System.String Text32
		{
			get { return this._Text32; }
			set
			{
				this._Text32 = value;
				NotifyPropertyChanged("Text32");
			}
		}

		public virtual System.String Text32Bak
		{
			get { return this._Text32Bak; }
			set
			{
				this._Text32Bak = value;
				NotifyPropertyChanged("Text32Bak");
			}
		}

		public virtual System.String Url32
		{
			get { return this._Url32; }
			set
			{
				this._Url32 = value;
				NotifyPropertyChanged("Url32");
			}
		}

		public virtual System.String Url32Bak
		{
			get { return this._Url32Bak; }
			set
			{
				this._Url32Bak = value;
				NotifyPropertyChanged("Url32Bak");
			}
		}

		public virtual System.String Text33
		{
			get { return this._Text33; }
			set
			{
				this._Text33 = value;
				NotifyPropertyChanged("Text33");
			}
		}

		public virtual System.String Text33Bak
		{
			get { return this._Text33Bak; }
			set
			{
				this._Text33Bak = value;
				NotifyPropertyChanged("Text33Bak");
			}
		}

		public virtual System.String Url33
		{
			get { return this._Url33; }
			set
			{
				this._Url33 = value;
				NotifyPropertyChanged("Url33");
			}
		}

		public virtual System.String Url33Bak
		{
			get { return this._Url33Bak; }
			set
			{
				this._Url33Bak = value;
				NotifyPropertyChanged("Url33Bak");
			}
		}

		public virtual System.String Text34
		{
			get { return this._Text34; }
			set
			{
				this._Text34 = value;
				NotifyPropertyChanged("Text34");
			}
		}

		public virtual System.String Text34Bak
		{
			get { return this._Text34Bak; }
			set
			{
				this._Text34Bak = value;
				NotifyPropertyChanged("Text34Bak");
			}
		}

		/// <summary>
		/// The field comments give Url34 and Url35 the same label, but they are separate fields
		/// with separate accessors. Writing one neither changes nor announces the other, so the
		/// label alone does not tell which one a caller means.
		/// </summary>
		public virtual System.String Url34
		{
			get { return this._Url34; }
			set
			{
				this._Url34 = value;
				NotifyPropertyChanged("Url34");
			}
		}

		public virtual System.String Url34Bak
		{
			get { return this._Url34Bak; }
			set
			{
				this._Url34Bak = value;
				NotifyPropertyChanged("Url34Bak");
			}
		}

		public virtual System.String Text35
		{
			get { return this._Text35; }
			set
			{
				this._Text35 = value;
				NotifyPropertyChanged("Text35");
			}
		}

		public virtual System.String Text35Bak
		{
			get { return this._Text35Bak; }
			set
			{
				this._Text35Bak = value;
				NotifyPropertyChanged("Text35Bak");
			}
		}

		public virtual System.String Url35
		{
			get { return this._Url35; }
			set
			{
				this._Url35 = value;
				NotifyPropertyChanged("Url35");
			}
		}

		public virtual System.String Url35Bak
		{
			get { return this._Url35Bak; }
			set
			{
				this._Url35Bak = value;
				NotifyPropertyChanged("Url35Bak");
			}
		}

		/// <summary>
		/// From Text36 to Url310Bak, the field comments share one default label. The code treats
		/// each of these as an independent string, exactly like the labelled ones before it.
		/// </summary>
		public virtual System.String Text36
		{
			get { return this._Text36; }
			set
			{
				this._Text36 = value;
				NotifyPropertyChanged("Text36");
			}
		}

		public virtual System.String Text36Bak
		{
			get { return this._Text36Bak; }
			set
			{
				this._Text36Bak = value;
				NotifyPropertyChanged("Text36Bak");
			}
		}

		public virtual System.String Url36
		{
			get { return this._Url36; }
			set
			{
				this._Url36 = value;
				NotifyPropertyChanged("Url36");
			}
		}

		public virtual System.String Url36Bak
		{
			get { return this._Url36Bak; }
			set
			{
				this._Url36Bak = value;
				NotifyPropertyChanged("Url36Bak");
			}
		}

		public virtual System.String Text37
		{
			get { return this._Text37; }
			set
			{
				this._Text37 = value;
				NotifyPropertyChanged("Text37");
			}
		}

		public virtual System.String Text37Bak
		{
			get { return this._Text37Bak; }
			set
			{
				this._Text37Bak = value;
				NotifyPropertyChanged("Text37Bak");
			}
		}

		public virtual System.String Url37
		{
			get { return this._Url37; }
			set
			{
				this._Url37 = value;
				NotifyPropertyChanged("Url37");
			}
		}

		public virtual System.String Url37Bak
		{
			get { return this._Url37Bak; }
			set
			{
				this._Url37Bak = value;
				NotifyPropertyChanged("Url37Bak");
			}
		}

		public virtual System.String Text38
		{
			get { return this._Text38; }
			set
			{
				this._Text38 = value;
				NotifyPropertyChanged("Text38");
			}
		}

		public virtual System.String Text38Bak
		{
			get { return this._Text38Bak; }
			set
			{
				this._Text38Bak = value;
				NotifyPropertyChanged("Text38Bak");
			}
		}

		public virtual System.String Url38
		{
			get { return this._Url38; }
			set
			{
				this._Url38 = value;
				NotifyPropertyChanged("Url38");
			}
		}

		public virtual System.String Url38Bak
		{
			get { return this._Url38Bak; }
			set
			{
				this._Url38Bak = value;
				NotifyPropertyChanged("Url38Bak");
			}
		}

		public virtual System.String Text39
		{
			get { return this._Text39; }
			set
			{
				this._Text39 = value;
				NotifyPropertyChanged("Text39");
			}
		}

		public virtual System.String Text39Bak
		{
			get { return this._Text39Bak; }
			set
			{
				this._Text39Bak = value;
				NotifyPropertyChanged("Text39Bak");
			}
		}

		public virtual System.String Url39
		{
			get { return this._Url39; }
			set
			{
				this._Url39 = value;
				NotifyPropertyChanged("Url39");
			}
		}

		public virtual System.String Url39Bak
		{
			get { return this._Url39Bak; }
			set
			{
				this._Url39Bak = value;
				NotifyPropertyChanged("Url39Bak");
			}
		}

		public virtual System.String Text310
		{
			get { return this._Text310; }
			set
			{
				this._Text310 = value;
				NotifyPropertyChanged("Text310");
			}
		}

		public virtual System.String Text310Bak
		{
			get { return this._Text310Bak; }
			set
			{
				this._Text310Bak = value;
				NotifyPropertyChanged("Text310Bak");
			}
		}

		public virtual System.String Url310
		{
			get { return this._Url310; }
			set
			{
				this._Url310 = value;
				NotifyPropertyChanged("Url310");
			}
		}

		public virtual System.String Url310Bak
		{
			get { return this._Url310Bak; }
			set
			{
				this._Url310Bak = value;
				NotifyPropertyChanged("Url310Bak");
			}
		}

		/// <summary>
		/// Cause holds its text as given. The class never parses it as JSON or checks that it is
		/// well formed, and Copy moves it across unchanged. Unlike most values here it has no Bak
		/// twin, so an earlier Cause is lost once a new one is assigned.
		/// </summary>
		public virtual System.String Cause
		{
			get { return this._Cause; }
			set
			{
				this._Cause = value;
				NotifyPropertyChanged("Cause");
			}
		}

		/// <summary>
		/// No other setter refreshes LastUpdateTime. Changing Title1 or loading a column through a
		/// SqlSet method leaves it alone unless it is assigned too. Copy overwrites it with the
		/// source's value, not with the current time. A fresh instance carries the local clock time
		/// at construction, with DateTime.Kind Local.
		/// </summary>
		public virtual System.DateTime LastUpdateTime
		{
			get { return this._LastUpdateTime; }
			set
			{
				this._LastUpdateTime = value;
				NotifyPropertyChanged("LastUpdateTime");
			}
		}

#endregion

        #region INotifyPropertyChanged 成员
        /// <summary>
        /// 当对象某个属性被赋值修改后发生的事件
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion

        /// <summary>
        /// 提交属性改变
        /// </summary>
        /// <param name="info">被改变属性的属性名</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // PropertyChanged is null until a handler subscribes. This check keeps every setter
            // from throwing NullReferenceException on an object nobody listens to, which is the
            // normal state for instances filled by a loader before binding.
            if (PropertyChanged != null)
            {
                // The event args are created only when at least one handler is attached, with this
                // instance as sender and the name exactly as passed. The method is public and
                // checks nothing, so any string, including one that names no property, reaches the
                // handlers unchanged. This lets outside code announce values written through the
                // silent SqlSet methods.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }


		/// <summary>
        /// 复制对象        
        /// </summary>
		/// <param name="aSource">被复制的对象</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Copy(JW_Guides aSource)
        {
			// A null source is ignored: the method returns before the first assignment, so no
			// field changes and no event fires.
			if ( aSource == null )
			{
				return;
			}
            
            // Every assignment goes through a public setter, so Copy calls NotifyPropertyChanged
            // once per property, in the order listed. A handler running during the UUID event sees
            // ID and every later property still holding this object's old values. The key is
            // copied too, so afterwards both objects carry the same UUID.
            UUID = aSource.UUID;
            ID = aSource.ID;
            PlanUUID = aSource.PlanUUID;
            PlanID = aSource.PlanID;
            GroupUUID = aSource.GroupUUID;
            GroupID = aSource.GroupID;
            ConflictsStatus = aSource.ConflictsStatus;
            RepeatStatus = aSource.RepeatStatus;
            // Enum values pass between the instances as enums, not through the Int16 path that
            // SqlGet and SqlSet use, so any numeric value the source holds arrives unchanged, even
            // one outside the Int16 range.
            OnlineStatus = aSource.OnlineStatus;
            // LocalStatus is copied as one string, so the source's change list replaces this
            // object's own; Copy does not merge the two lists.
            LocalStatus = aSource.LocalStatus;
            Tag = aSource.Tag;
            TagBak = aSource.TagBak;
            Pause = aSource.Pause;
            PauseBak = aSource.PauseBak;
            Repeat = aSource.Repeat;
            RepeatBak = aSource.RepeatBak;
            // Strings are copied by reference. Because strings are immutable, neither object can
            // change the other's text afterwards, and a null string in the source arrives as null
            // here.
            Title1 = aSource.Title1;
            Title1Bak = aSource.Title1Bak;
            Text11 = aSource.Text11;
            // Text11Bak is assigned only after the Text11 event has fired, so a handler reacting
            // to Text11 still sees this object's old Text11Bak.
            Text11Bak = aSource.Text11Bak;
            Url11 = aSource.Url11;
            Url11Bak = aSource.Url11Bak;
            Text12 = aSource.Text12;
            Text12Bak = aSource.Text12Bak;
            Url12 = aSource.Url12;
            Url12Bak = aSource.Url12Bak;
            Text13 = aSource.Text13;
            Text13Bak = aSource.Text13Bak;
            Url13 = aSource.Url13;
            Url13Bak = aSource.Url13Bak;
            Text14 = aSource.Text14;
            Text14Bak = aSource.Text14Bak;
            Url14 = aSource.Url14;
            Url14Bak = aSource.Url14Bak;
            Text15 = aSource.Text15;
            Text15Bak = aSource.Text15Bak;
            Url15 = aSource.Url15;
            Url15Bak = aSource.Url15Bak;
            Text16 = aSource.Text16;
            Text16Bak = aSource.Text16Bak;
            Url16 = aSource.Url16;
            Url16Bak = aSource.Url16Bak;
            Text17 = aSource.Text17;
            Text17Bak = aSource.Text17Bak;
            Url17 = aSource.Url17;
            Url17Bak = aSource.Url17Bak;
            Text18 = aSource.Text18;
            Text18Bak = aSource.Text18Bak;
            Url18 = aSource.Url18;
            Url18Bak = aSource.Url18Bak;
            Text19 = aSource.Text19;
            Text19Bak = aSource.Text19Bak;
            Url19 = aSource.Url19;
            Url19Bak = aSource.Url19Bak;
            Text110 = aSource.Text110;
            Text110Bak = aSource.Text110Bak;
            Url110 = aSource.Url110;
            Url110Bak = aSource.Url110Bak;
            // Values are read through aSource's virtual getters. If aSource is a subclass that
            // overrides a getter, the overridden result is what gets copied, and if this object's
            // class overrides a setter, that override receives it.
            Title2 = aSource.Title2;
            Title2Bak = aSource.Title2Bak;
            Text21 = aSource.Text21;
            Text21Bak = aSource.Text21Bak;
            Url21 = aSource.Url21;
            Url21Bak = aSource.Url21Bak;
            Text22 = aSource.Text22;
            Text22Bak = aSource.Text22Bak;
            Url22 = aSource.Url22;
            Url22Bak = aSource.Url22Bak;
            Text23 = aSource.Text23;
            Text23Bak = aSource.Text23Bak;
            Url23 = aSource.Url23;
            Url23Bak = aSource.Url23Bak;
            Text24 = aSource.Text24;
            Text24Bak = aSource.Text24Bak;
            Url24 = aSource.Url24;
            Url24Bak = aSource.Url24Bak;
            Text25 = aSource.Text25;
            Text25Bak = aSource.Text25Bak;
            Url25 = aSource.Url25;
            Url25Bak = aSource.Url25Bak;
            Text26 = aSource.Text26;
            Text26Bak = aSource.Text26Bak;
            Url26 = aSource.Url26;
            Url26Bak = aSource.Url26Bak;
            Text27 = aSource.Text27;
            Text27Bak = aSource.Text27Bak;
            Url27 = aSource.Url27;
            Url27Bak = aSource.Url27Bak;
            Text28 = aSource.Text28;
            Text28Bak = aSource.Text28Bak;
            Url28 = aSource.Url28;
            Url28Bak = aSource.Url28Bak;
            Text29 = aSource.Text29;
            Text29Bak = aSource.Text29Bak;
            Url29 = aSource.Url29;
            Url29Bak = aSource.Url29Bak;
            Text210 = aSource.Text210;
            Text210Bak = aSource.Text210Bak;
            Url210 = aSource.Url210;
            Url210Bak = aSource.Url210Bak;
            // Copying an instance into itself (aSource == this) is allowed. Each property is
            // reassigned the value it already holds, and each assignment still raises
            // PropertyChanged.
            Title3 = aSource.Title3;
            Title3Bak = aSource.Title3Bak;
            Text31 = aSource.Text31;
            Text31Bak = aSource.Text31Bak;
            Url31 = aSource.Url31;
            Url31Bak = aSource.Url31Bak;
            Text32 = aSource.Text32;
            Text32Bak = aSource.Text32Bak;
            Url32 = aSource.Url32;
            Url32Bak = aSource.Url32Bak;
            Text33 = aSource.Text33;
            Text33Bak = aSource.Text33Bak;
            Url33 = aSource.Url33;
            Url33Bak = aSource.Url33Bak;
            Text34 = aSource.Text34;
            Text34Bak = aSource.Text34Bak;
            Url34 = aSource.Url34;
            Url34Bak = aSource.Url34Bak;
            Text35 = aSource.Text35;
            Text35Bak = aSource.Text35Bak;
            Url35 = aSource.Url35;
            Url35Bak = aSource.Url35Bak;
            Text36 = aSource.Text36;
            Text36Bak = aSource.Text36Bak;
            Url36 = aSource.Url36;
            Url36Bak = aSource.Url36Bak;
            Text37 = aSource.Text37;
            Text37Bak = aSource.Text37Bak;
            Url37 = aSource.Url37;
            Url37Bak = aSource.Url37Bak;
            Text38 = aSource.Text38;
            Text38Bak = aSource.Text38Bak;
            Url38 = aSource.Url38;
            Url38Bak = aSource.Url38Bak;
            Text39 = aSource.Text39;
            Text39Bak = aSource.Text39Bak;
            Url39 = aSource.Url39;
            Url39Bak = aSource.Url39Bak;
            Text310 = aSource.Text310;
            Text310Bak = aSource.Text310Bak;
            Url310 = aSource.Url310;
            Url310Bak = aSource.Url310Bak;
            Cause = aSource.Cause;
            // LastUpdateTime is copied last, so the target ends with the source's timestamp rather
            // than the time of the copy. Handlers subscribed to this object's PropertyChanged stay
            // subscribed, because the event itself is not among the values Copy assigns.
            LastUpdateTime = aSource.LastUpdateTime;
		}
        
#region 设值 
        
		/// <summary>
		/// 设置 主键 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUUID( object value )
		{
			// The SqlSet methods write the backing field directly and raise no PropertyChanged, so
			// a bound view does not refresh after values are loaded this way. The caller can call
			// NotifyPropertyChanged for each name afterwards. Convert.ToInt64 returns 0 for null
			// but throws InvalidCastException for DBNull.Value. Any throw leaves the field
			// unchanged.
			this._UUID = Convert.ToInt64( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetID( object value )
		{
			// Fractional numbers are rounded to the nearest integer, with ties going to the even
			// neighbour: a boxed double 2.5 becomes 2, 3.5 becomes 4 and 2.6 becomes 3.
			this._ID = Convert.ToInt64( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetPlanUUID( object value )
		{
			// Strings are parsed with the current culture: "123" and " 123 " both give 123, while
			// "12a" throws FormatException before the field is written.
			this._PlanUUID = Convert.ToInt64( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetPlanID( object value )
		{
			// A number outside the Int64 range, such as the decimal 1e20m, throws
			// OverflowException, and PlanID keeps its previous value.
			this._PlanID = Convert.ToInt64( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetGroupUUID( object value )
		{
			// A boxed bool converts as well: true gives 1 and false gives 0, so a boolean source
			// value loads into this Int64 field without error.
			this._GroupUUID = Convert.ToInt64( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetGroupID( object value )
		{
			// Each SqlSet method touches only its own field, so the order in which a loader calls
			// them makes no difference to the result.
			this._GroupID = Convert.ToInt64( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetConflictsStatus( object value )
		{
			// Convert.ToInt32 narrows its input. A boxed Int64 3 gives 3, but 3000000000L is above
			// Int32.MaxValue (2147483647) and throws OverflowException, leaving the field as it
			// was. No check against the codes in the field comment follows the conversion.
			this._ConflictsStatus = Convert.ToInt32( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetRepeatStatus( object value )
		{
			// This uses the same conversion as ConflictsStatus: a boxed Int16 2, the string "2"
			// and a double 2.0 all load as 2.
			this._RepeatStatus = Convert.ToInt32( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetOnlineStatus( object value )
		{
			// (System.Int16)value is an unboxing cast, not a conversion. It succeeds only when
			// value is a boxed Int16 or a boxed enum whose underlying type is Int16. A boxed Int32
			// 1 throws InvalidCastException, and null throws NullReferenceException. The short is
			// then cast to the enum without a range check, so 99 is kept as (EOnlineStatus)99.
			this._OnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)((System.Int16)value);
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetLocalStatus( object value )
		{
			// Convert.ToString returns string.Empty for null, and DBNull.Value also yields an
			// empty string, so a missing value loads as empty text rather than as null or an
			// exception.
			this._LocalStatus = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTag( object value )
		{
			// Tag uses the same exact-Int16 unboxing, unlike the numeric fields, which go through
			// Convert. SqlGetTag returns an Int16, so passing its result back in, boxed, restores
			// the same Tag.
			this._Tag = (Editor.Domain.CommEnum.ETagType)((System.Int16)value);
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTagBak( object value )
		{
			// TagBak has the same input rule as Tag. A loader must supply a boxed Int16 for both
			// halves of the pair, or the call throws before writing.
			this._TagBak = (Editor.Domain.CommEnum.ETagType)((System.Int16)value);
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetPause( object value )
		{
			// Pause follows the enum rule too. The value 1 must arrive as (short)1, because an int
			// literal 1 boxes as Int32 and fails the unboxing cast.
			this._Pause = (Editor.Domain.CommEnum.EPause)((System.Int16)value);
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetPauseBak( object value )
		{
			// PauseBak loads independently of Pause; loading one leaves the other at its previous
			// value.
			this._PauseBak = (Editor.Domain.CommEnum.EPause)((System.Int16)value);
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetRepeat( object value )
		{
			// Repeat goes through Convert.ToInt64, so an Int16, an Int32, a numeric string or a
			// double is accepted here. The enum fields a few methods above demand an exact boxed
			// Int16.
			this._Repeat = Convert.ToInt64( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetRepeatBak( object value )
		{
			this._RepeatBak = Convert.ToInt64( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTitle1( object value )
		{
			// Non-string inputs become text through the current culture. A boxed double 1.5 gives
			// "1.5" under a culture with a dot decimal separator and "1,5" where the separator is
			// a comma.
			this._Title1 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTitle1Bak( object value )
		{
			// Unlike the Title1Bak property setter, this path cannot leave the field null: both
			// null and DBNull.Value become string.Empty.
			this._Title1Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText11( object value )
		{
			// A boxed string is stored as the same string, with no trimming or length check; a
			// boxed bool true becomes "True".
			this._Text11 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText11Bak( object value )
		{
			this._Text11Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl11( object value )
		{
			// An object that is neither IConvertible nor IFormattable is stored as its ToString()
			// result, so a byte[] loads as the type name "System.Byte[]" rather than its contents.
			this._Url11 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl11Bak( object value )
		{
			this._Url11Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText12( object value )
		{
			this._Text12 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText12Bak( object value )
		{
			this._Text12Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl12( object value )
		{
			// A boxed DateTime is turned into culture-formatted text, so the stored form depends
			// on the culture of the thread that runs the load.
			this._Url12 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl12Bak( object value )
		{
			this._Url12Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText13( object value )
		{
			this._Text13 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText13Bak( object value )
		{
			this._Text13Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl13( object value )
		{
			this._Url13 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl13Bak( object value )
		{
			this._Url13Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText14( object value )
		{
			// Loading Text14 does not fill Text14Bak. Each Bak field has its own SqlSet method and
			// must be loaded separately.
			this._Text14 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText14Bak( object value )
		{
			this._Text14Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl14( object value )
		{
			this._Url14 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl14Bak( object value )
		{
			this._Url14Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText15( object value )
		{
			this._Text15 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText15Bak( object value )
		{
			this._Text15Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl15( object value )
		{
			this._Url15 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl15Bak( object value )
		{
			this._Url15Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText16( object value )
		{
			this._Text16 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText16Bak( object value )
		{
			this._Text16Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl16( object value )
		{
			// Because it is virtual, SqlSetUrl16 can be overridden on its own to change how this
			// one value loads, without affecting the Url16 property setter or any other SqlSet
			// method.
			this._Url16 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl16Bak( object value )
		{
			this._Url16Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText17( object value )
		{
			this._Text17 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText17Bak( object value )
		{
			this._Text17Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl17( object value )
		{
			this._Url17 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl17Bak( object value )
		{
			this._Url17Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText18( object value )
		{
			this._Text18 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText18Bak( object value )
		{
			this._Text18Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl18( object value )
		{
			this._Url18 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl18Bak( object value )
		{
			this._Url18Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText19( object value )
		{
			this._Text19 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText19Bak( object value )
		{
			this._Text19Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl19( object value )
		{
			this._Url19 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl19Bak( object value )
		{
			this._Url19Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText110( object value )
		{
			// A Guid passed in is stored in its default hyphenated text form, and a boxed char 'A'
			// becomes "A".
			this._Text110 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText110Bak( object value )
		{
			this._Text110Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl110( object value )
		{
			this._Url110 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl110Bak( object value )
		{
			this._Url110Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTitle2( object value )
		{
			this._Title2 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTitle2Bak( object value )
		{
			this._Title2Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText21( object value )
		{
			this._Text21 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText21Bak( object value )
		{
			this._Text21Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl21( object value )
		{
			// Values in this block that describe times are loaded as text too, so a DateTime read
			// into Url21 through this method becomes culture-formatted text, not a timestamp.
			this._Url21 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl21Bak( object value )
		{
			this._Url21Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText22( object value )
		{
			this._Text22 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText22Bak( object value )
		{
			this._Text22Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl22( object value )
		{
			this._Url22 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl22Bak( object value )
		{
			this._Url22Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText23( object value )
		{
			this._Text23 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText23Bak( object value )
		{
			this._Text23Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl23( object value )
		{
			this._Url23 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl23Bak( object value )
		{
			this._Url23Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText24( object value )
		{
			this._Text24 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText24Bak( object value )
		{
			this._Text24Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl24( object value )
		{
			this._Url24 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl24Bak( object value )
		{
			this._Url24Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText25( object value )
		{
			this._Text25 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText25Bak( object value )
		{
			this._Text25Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl25( object value )
		{
			this._Url25 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl25Bak( object value )
		{
			this._Url25Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText26( object value )
		{
			this._Text26 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText26Bak( object value )
		{
			this._Text26Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl26( object value )
		{
			this._Url26 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl26Bak( object value )
		{
			this._Url26Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText27( object value )
		{
			this._Text27 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText27Bak( object value )
		{
			this._Text27Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl27( object value )
		{
			this._Url27 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl27Bak( object value )
		{
			this._Url27Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText28( object value )
		{
			this._Text28 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText28Bak( object value )
		{
			this._Text28Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl28( object value )
		{
			this._Url28 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl28Bak( object value )
		{
			this._Url28Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText29( object value )
		{
			this._Text29 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText29Bak( object value )
		{
			this._Text29Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl29( object value )
		{
			this._Url29 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl29Bak( object value )
		{
			this._Url29Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText210( object value )
		{
			// A count loaded from an integer becomes its decimal text here: a boxed Int32 12 is
			// stored as "12". Anyone who needs the number must parse it again.
			this._Text210 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText210Bak( object value )
		{
			this._Text210Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl210( object value )
		{
			this._Url210 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl210Bak( object value )
		{
			this._Url210Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTitle3( object value )
		{
			this._Title3 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetTitle3Bak( object value )
		{
			this._Title3Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText31( object value )
		{
			this._Text31 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText31Bak( object value )
		{
			this._Text31Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl31( object value )
		{
			this._Url31 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl31Bak( object value )
		{
			this._Url31Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText32( object value )
		{
			this._Text32 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText32Bak( object value )
		{
			this._Text32Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl32( object value )
		{
			this._Url32 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl32Bak( object value )
		{
			this._Url32Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText33( object value )
		{
			this._Text33 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText33Bak( object value )
		{
			this._Text33Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl33( object value )
		{
			this._Url33 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl33Bak( object value )
		{
			this._Url33Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText34( object value )
		{
			this._Text34 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText34Bak( object value )
		{
			this._Text34Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl34( object value )
		{
			this._Url34 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl34Bak( object value )
		{
			this._Url34Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText35( object value )
		{
			this._Text35 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText35Bak( object value )
		{
			this._Text35Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl35( object value )
		{
			this._Url35 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl35Bak( object value )
		{
			this._Url35Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText36( object value )
		{
			// Loading through this method never raises an event, even on an object whose Text36 is
			// bound. The view keeps showing the old text until NotifyPropertyChanged("Text36") is
			// called.
			this._Text36 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText36Bak( object value )
		{
			this._Text36Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl36( object value )
		{
			this._Url36 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl36Bak( object value )
		{
			this._Url36Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText37( object value )
		{
			this._Text37 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText37Bak( object value )
		{
			this._Text37Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl37( object value )
		{
			this._Url37 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl37Bak( object value )
		{
			this._Url37Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText38( object value )
		{
			this._Text38 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText38Bak( object value )
		{
			this._Text38Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl38( object value )
		{
			this._Url38 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl38Bak( object value )
		{
			this._Url38Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText39( object value )
		{
			this._Text39 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText39Bak( object value )
		{
			this._Text39Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl39( object value )
		{
			this._Url39 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl39Bak( object value )
		{
			this._Url39Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText310( object value )
		{
			this._Text310 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetText310Bak( object value )
		{
			this._Text310Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl310( object value )
		{
			this._Url310 = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetUrl310Bak( object value )
		{
			this._Url310Bak = Convert.ToString( value );
		}
		/// <summary>
		/// 设置 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetCause( object value )
		{
			// Cause is stored as text. A JSON string passed in arrives unchanged, with no parsing,
			// and a non-string object becomes its ToString() text.
			this._Cause = Convert.ToString( value );
		}
        /// <summary>
		/// 设置 更新时间 属性
		/// </summary>
		/// <param name="value">预赋值值</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SqlSetLastUpdateTime( object value )
		{
			// Convert.ToDateTime returns DateTime.MinValue for null and passes a boxed DateTime
			// through with its Kind. It parses a string with the current culture. It throws
			// InvalidCastException for DBNull.Value and FormatException for text that is not a
			// date. After any throw, the previous timestamp stays.
			this._LastUpdateTime = Convert.ToDateTime( value );
		}
#endregion


#region 取值 
		/// <summary>
		/// 获取 主键 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Int64 SqlGetUUID()
		{
			// The SqlGet methods return the field itself, with no conversion except the Int16
			// narrowing of enum fields, and they raise no event. For strings this means null is
			// possible if null was assigned through a property setter.
			return this._UUID;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Int64 SqlGetID()
		{
			return this._ID;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Int64 SqlGetPlanUUID()
		{
			return this._PlanUUID;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Int64 SqlGetPlanID()
		{
			return this._PlanID;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Int64 SqlGetGroupUUID()
		{
			return this._GroupUUID;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Int64 SqlGetGroupID()
		{
			return this._GroupID;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Int32 SqlGetConflictsStatus()
		{
			// The stored Int32 is returned as is, so a ConflictsStatus of 0 on a new instance is
			// reported as 0, not as one of the listed codes.
			return this._ConflictsStatus;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Int32 SqlGetRepeatStatus()
		{
			return this._RepeatStatus;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Int16 SqlGetOnlineStatus()
		{
			// The enum is narrowed to Int16, the width SqlSetOnlineStatus unboxes, so boxing this
			// result and passing it back reproduces the value. An enum value beyond the Int16
			// range would lose its high bits, because the cast is unchecked unless overflow
			// checking is switched on.
			return (System.Int16)this._OnlineStatus;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetLocalStatus()
		{
			// An instance loaded through SqlSetLocalStatus never returns null here; one assigned
			// null through the LocalStatus property does.
			return this._LocalStatus;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Int16 SqlGetTag()
		{
			// Tag is narrowed the same way as OnlineStatus: a Tag with numeric value 3 is returned
			// as the Int16 3.
			return (System.Int16)this._Tag;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Int16 SqlGetTagBak()
		{
			return (System.Int16)this._TagBak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Int16 SqlGetPause()
		{
			return (System.Int16)this._Pause;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Int16 SqlGetPauseBak()
		{
			return (System.Int16)this._PauseBak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Int64 SqlGetRepeat()
		{
			// Repeat and RepeatBak are returned separately; nothing here compares them or says
			// which one is current.
			return this._Repeat;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Int64 SqlGetRepeatBak()
		{
			return this._RepeatBak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetTitle1()
		{
			// String getters return the stored reference. Because strings are immutable, the
			// caller cannot change Title1 through it.
			return this._Title1;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetTitle1Bak()
		{
			return this._Title1Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText11()
		{
			return this._Text11;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText11Bak()
		{
			return this._Text11Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl11()
		{
			return this._Url11;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl11Bak()
		{
			return this._Url11Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText12()
		{
			return this._Text12;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText12Bak()
		{
			return this._Text12Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl12()
		{
			return this._Url12;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl12Bak()
		{
			return this._Url12Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText13()
		{
			return this._Text13;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText13Bak()
		{
			return this._Text13Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl13()
		{
			return this._Url13;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl13Bak()
		{
			return this._Url13Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText14()
		{
			return this._Text14;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText14Bak()
		{
			return this._Text14Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl14()
		{
			// Reading through SqlGetUrl14 and reading through the Url14 property give the same
			// result; only the setters differ in whether they notify.
			return this._Url14;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl14Bak()
		{
			return this._Url14Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText15()
		{
			return this._Text15;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText15Bak()
		{
			return this._Text15Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl15()
		{
			return this._Url15;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl15Bak()
		{
			return this._Url15Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText16()
		{
			return this._Text16;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText16Bak()
		{
			return this._Text16Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl16()
		{
			return this._Url16;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl16Bak()
		{
			return this._Url16Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText17()
		{
			return this._Text17;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText17Bak()
		{
			return this._Text17Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl17()
		{
			return this._Url17;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl17Bak()
		{
			return this._Url17Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText18()
		{
			return this._Text18;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText18Bak()
		{
			return this._Text18Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl18()
		{
			return this._Url18;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl18Bak()
		{
			return this._Url18Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText19()
		{
			return this._Text19;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText19Bak()
		{
			return this._Text19Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl19()
		{
			return this._Url19;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl19Bak()
		{
			return this._Url19Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText110()
		{
			return this._Text110;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText110Bak()
		{
			return this._Text110Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl110()
		{
			return this._Url110;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl110Bak()
		{
			return this._Url110Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetTitle2()
		{
			// Title2 and the block after it are returned as text, in whatever format they were
			// stored.
			return this._Title2;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetTitle2Bak()
		{
			return this._Title2Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText21()
		{
			return this._Text21;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText21Bak()
		{
			return this._Text21Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl21()
		{
			return this._Url21;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl21Bak()
		{
			return this._Url21Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText22()
		{
			return this._Text22;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText22Bak()
		{
			return this._Text22Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl22()
		{
			return this._Url22;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl22Bak()
		{
			return this._Url22Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText23()
		{
			return this._Text23;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText23Bak()
		{
			return this._Text23Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl23()
		{
			return this._Url23;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl23Bak()
		{
			return this._Url23Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText24()
		{
			return this._Text24;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText24Bak()
		{
			return this._Text24Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl24()
		{
			return this._Url24;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl24Bak()
		{
			return this._Url24Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText25()
		{
			return this._Text25;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText25Bak()
		{
			return this._Text25Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl25()
		{
			return this._Url25;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl25Bak()
		{
			return this._Url25Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText26()
		{
			return this._Text26;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText26Bak()
		{
			return this._Text26Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl26()
		{
			return this._Url26;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl26Bak()
		{
			return this._Url26Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText27()
		{
			return this._Text27;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText27Bak()
		{
			return this._Text27Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl27()
		{
			return this._Url27;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl27Bak()
		{
			return this._Url27Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText28()
		{
			return this._Text28;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText28Bak()
		{
			return this._Text28Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl28()
		{
			return this._Url28;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl28Bak()
		{
			return this._Url28Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText29()
		{
			return this._Text29;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText29Bak()
		{
			return this._Text29Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl29()
		{
			return this._Url29;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl29Bak()
		{
			return this._Url29Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText210()
		{
			return this._Text210;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText210Bak()
		{
			return this._Text210Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl210()
		{
			// Each SqlGet method reads only its own field, so calls can be made in any order and
			// repeated freely.
			return this._Url210;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl210Bak()
		{
			return this._Url210Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetTitle3()
		{
			return this._Title3;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetTitle3Bak()
		{
			return this._Title3Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText31()
		{
			return this._Text31;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText31Bak()
		{
			return this._Text31Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl31()
		{
			return this._Url31;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl31Bak()
		{
			return this._Url31Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText32()
		{
			return this._Text32;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText32Bak()
		{
			return this._Text32Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl32()
		{
			return this._Url32;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl32Bak()
		{
			return this._Url32Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText33()
		{
			return this._Text33;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText33Bak()
		{
			return this._Text33Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl33()
		{
			return this._Url33;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl33Bak()
		{
			return this._Url33Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText34()
		{
			return this._Text34;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText34Bak()
		{
			return this._Text34Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl34()
		{
			return this._Url34;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl34Bak()
		{
			return this._Url34Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText35()
		{
			return this._Text35;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText35Bak()
		{
			return this._Text35Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl35()
		{
			return this._Url35;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl35Bak()
		{
			return this._Url35Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText36()
		{
			return this._Text36;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText36Bak()
		{
			return this._Text36Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl36()
		{
			return this._Url36;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl36Bak()
		{
			return this._Url36Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText37()
		{
			return this._Text37;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText37Bak()
		{
			return this._Text37Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl37()
		{
			return this._Url37;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl37Bak()
		{
			return this._Url37Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText38()
		{
			return this._Text38;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText38Bak()
		{
			return this._Text38Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl38()
		{
			return this._Url38;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl38Bak()
		{
			return this._Url38Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText39()
		{
			return this._Text39;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText39Bak()
		{
			return this._Text39Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl39()
		{
			return this._Url39;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl39Bak()
		{
			return this._Url39Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText310()
		{
			return this._Text310;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetText310Bak()
		{
			return this._Text310Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl310()
		{
			return this._Url310;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetUrl310Bak()
		{
			return this._Url310Bak;
		}
		/// <summary>
		/// 获取 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String SqlGetCause()
		{
			// Cause comes back as the stored text; any JSON it holds has to be parsed by the
			// caller.
			return this._Cause;
		}
		/// <summary>
		/// 获取 更新时间 属性
		/// </summary>
		/// <returns>属性值</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.DateTime SqlGetLastUpdateTime()
		{
				// The DateTime keeps the Kind it was stored with: Local for the construction
				// default, and whatever Kind Convert.ToDateTime or a caller produced otherwise.
				return this._LastUpdateTime;
		}
#endregion

		/// <summary>
		/// Runs once, before the first instance is created or either static field is read.
		/// TableName and Primarykey are static readonly, so they cannot be reassigned after this,
		/// and every instance shares the same Primarykey list object.
		/// </summary>
		static JW_Guides()
		{
            // The table name is the class name exactly, case included.
            TableName = "JW_Guides"; 
		    // The list holds one entry, "UUID", matching the UUID property and the
		    // SqlGetUUID/SqlSetUUID pair, so the key is a single column rather than a combination
		    // such as UUID with ID.
		    Primarykey = new List<string>() { "UUID" };
		}
	}
}
