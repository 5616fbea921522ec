/*
 * Holds one row of the JW_SeniorGolden table as a bindable object, with a private field, a public
 * property, a SqlSet method and a SqlGet method for each column. Property setters store the value
 * and then raise PropertyChanged, so bindings see every assignment, even one that leaves the value
 * unchanged. The SqlSet methods write the private fields directly and raise nothing, so a row can
 * be filled from raw column values without firing events; the SqlGet methods read through the
 * properties and hand enum columns out as short. Copy moves every column from another instance
 * through the setters, so it raises one event per property.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Most content columns come in pairs, a value and a same-named partner ending in Bak. Copy,
    /// the SqlSet methods and the SqlGet methods treat each member of a pair on its own, so nothing
    /// in this class keeps the two in step or restores one from the other. Every member is virtual,
    /// so a subclass can change how any column is stored, read or announced.
    /// </summary>
    public class JW_SeniorGolden : INotifyPropertyChanged
    {
        /// <summary>
        /// Name of the table this class models. It is static and readonly, so it can be read
        /// without an instance and the reference cannot be reassigned after type initialisation.
        /// </summary>
        public static readonly string TableName = "JW_SeniorGolden";
        /// <summary>
        /// Key columns of the table; only UUID is listed, so ID, PlanID and GroupID are ordinary
        /// columns here. Readonly fixes only the reference: the list object is shared by every user
        /// of the class, and a change to its contents is seen by all of them.
        /// </summary>
        public static readonly List<string> Primarykey = new List<string>() { "UUID" };

		/// <summary>
		/// The row's own identity, its plan and its group are each held twice, as a UUID column and
		/// an ID column. All six start at 0 until assigned or loaded.
		/// </summary>
		private long _UUID;
		private long _ID;
		private long _PlanUUID;
		private long _PlanID;
		private long _GroupUUID;
		private long _GroupID;
		/// <summary>
		/// Kept as plain int rather than an enum, so any integer can be stored.
		/// SqlSetConflictsStatus and SqlSetRepeatStatus convert with Convert.ToInt32, which throws
		/// OverflowException for a number outside the int range.
		/// </summary>
		private int _ConflictsStatus;
		private int _RepeatStatus;
		/// <summary>
		/// The only enum field with an explicit starting value. Tag, TagBak, Pause and PauseBak
		/// start at their enum's zero value instead, whatever member name that has.
		/// </summary>
		private EOnlineStatus _OnlineStatus = EOnlineStatus.None;
		/// <summary>
		/// String fields all start as string.Empty rather than null, so a newly constructed row can
		/// be read and compared without null checks until a caller assigns null through a property.
		/// </summary>
		private string _LocalStatus = string.Empty;
		private ETagType _Tag;
		private ETagType _TagBak;
		private string _Title = string.Empty;
		private string _TitleBak = string.Empty;
		private string _DescText = string.Empty;
		private string _DescTextBak = string.Empty;
		private string _PicImg = string.Empty;
		private string _PicImgBak = string.Empty;
		private string _ShowUrl = string.Empty;
		private string _ShowUrlBak = string.Empty;
		private string _TargetUrl = string.Empty;
		private string _TargetUrlBak = string.Empty;
		/// <summary>
		/// Three blocks follow, led by H11, H12 and H13, each followed by three
		/// SubpathText/SubpathUrl pairs. The two-digit suffix gives block then slot, so H12 is
		/// followed by SubpathText21 through SubpathUrl23 and H13 by 31 through 33.
		/// </summary>
		private string _H11 = string.Empty;
		private string _H11Bak = string.Empty;
		private string _SubpathText11 = string.Empty;
		private string _SubpathText11Bak = string.Empty;
		private string _SubpathUrl11 = string.Empty;
		private string _SubpathUrl11Bak = string.Empty;
		private string _SubpathText12 = string.Empty;
		private string _SubpathText12Bak = string.Empty;
		private string _SubpathUrl12 = string.Empty;
		private string _SubpathUrl12Bak = string.Empty;
		private string _SubpathText13 = string.Empty;
		private string _SubpathText13Bak = string.Empty;
		private string _SubpathUrl13 = string.Empty;
		private string _SubpathUrl13Bak = string.Empty;
		private string _H12 = string.Empty;
		private string _H12Bak = string.Empty;
		private string _SubpathText21 = string.Empty;
		private string _SubpathText21Bak = string.Empty;
		private string _SubpathUrl21 = string.Empty;
		private string _SubpathUrl21Bak = string.Empty;
		private string _SubpathText22 = string.Empty;
		private string _SubpathText22Bak = string.Empty;
		private string _SubpathUrl22 = string.Empty;
		private string _SubpathUrl22Bak = string.Empty;
		private string _SubpathText23 = string.Empty;
		private string _SubpathText23Bak = string.Empty;
		private string _SubpathUrl23 = string.Empty;
		private string _SubpathUrl23Bak = string.Empty;
		private string _H13 = string.Empty;
		private string _H13Bak = string.Empty;
		private string _SubpathText31 = string.Empty;
		private string _SubpathText31Bak = string.Empty;
		private string _SubpathUrl31 = string.Empty;
		private string _SubpathUrl31Bak = string.Empty;
		private string _SubpathText32 = string.Empty;
		private string _SubpathText32Bak = string.Empty;
		private string _SubpathUrl32 = string.Empty;
		private string _SubpathUrl32Bak = string.Empty;
		private string _SubpathText33 = string.Empty;
		private string _SubpathText33Bak = string.Empty;
		private string _SubpathUrl33 = string.Empty;
		private string _SubpathUrl33Bak = string.Empty;
		/// <summary>
		/// Pause and PauseBak are enums held in memory but passed to and from the data layer as
		/// 16-bit numbers: SqlGetPause casts to short and SqlSetPause unboxes from short.
		/// </summary>
		private EPause _Pause;
		private EPause _PauseBak;
		/// <summary>
		/// Repeat is a long column, separate from the int RepeatStatus above; the two are stored,
		/// copied and converted independently.
		/// </summary>
		private long _Repeat;
		private long _RepeatBak;
		/// <summary>
		/// Reason is the only content string here without a Bak partner, so Copy and the Sql
		/// methods handle it as a single column.
		/// </summary>
		private string _Reason = string.Empty;
		/// <summary>
		/// Each relations column is declared with its Bak partner first, the reverse of the other
		/// pairs. Copy and the Sql methods follow the same order, which does not change any result
		/// because each assignment stands alone.
		/// </summary>
		private string _PhoneLibRelationsBak = string.Empty;
		private string _PhoneLibRelations = string.Empty;
		private string _AppLibRelationsBak = string.Empty;
		private string _AppLibRelations = string.Empty;
		private string _ImageLibRelationsBak = string.Empty;
		private string _ImageLibRelations = string.Empty;
		/// <summary>
		/// Set from the local clock when the object is constructed, so a new row carries its
		/// creation time until a loader or caller overwrites it. Copy and SqlSetLastUpdateTime
		/// replace it without reading the clock.
		/// </summary>
		private DateTime _LastUpdateTime = DateTime.Now;

		/// <summary>
		/// Every property setter follows the same pattern: assign the field, then raise
		/// PropertyChanged with the property name as a string literal. No equality check is made,
		/// so assigning the current value still raises the event. Renaming a property without
		/// changing its literal would leave bindings listening for the old name.
		/// </summary>
		public virtual long UUID { get { return _UUID; } set { _UUID = value; NotifyPropertyChanged("UUID"); } }
		public virtual long ID { get { return _ID; } set { _ID = value; NotifyPropertyChanged("ID"); } } //渠道源宝盒ID
		public virtual long PlanUUID { get { return _PlanUUID; } set { _PlanUUID = value; NotifyPropertyChanged("PlanUUID"); } }
		public virtual long PlanID { get { return _PlanID; } set { _PlanID = value; NotifyPropertyChanged("PlanID"); } } //渠道源计划ID
		public virtual long GroupUUID { get { return _GroupUUID; } set { _GroupUUID = value; NotifyPropertyChanged("GroupUUID"); } }
		public virtual long GroupID { get { return _GroupID; } set { _GroupID = value; NotifyPropertyChanged("GroupID"); } } //渠道源单元ID
		/// <summary>
		/// No range is enforced on ConflictsStatus or RepeatStatus; any int, including negatives,
		/// is stored and announced.
		/// </summary>
		public virtual int ConflictsStatus { get { return _ConflictsStatus; } set { _ConflictsStatus = value; NotifyPropertyChanged("ConflictsStatus"); } } //冲突状态
		public virtual int RepeatStatus { get { return _RepeatStatus; } set { _RepeatStatus = value; NotifyPropertyChanged("RepeatStatus"); } } //重复状态
		public virtual EOnlineStatus OnlineStatus { get { return _OnlineStatus; } set { _OnlineStatus = value; NotifyPropertyChanged("OnlineStatus"); } } //在线状态
		/// <summary>
		/// LocalStatus is free text; unlike OnlineStatus it is not tied to an enum, and any string,
		/// including null, is accepted.
		/// </summary>
		public virtual string LocalStatus { get { return _LocalStatus; } set { _LocalStatus = value; NotifyPropertyChanged("LocalStatus"); } } //本地状态
		/// <summary>
		/// Tag and TagBak hold an ETagType in memory. Their data-layer form is a 16-bit number,
		/// produced by SqlGetTag and SqlGetTagBak and read back by the matching SqlSet methods.
		/// </summary>
		public virtual ETagType Tag { get { return _Tag; } set { _Tag = value; NotifyPropertyChanged("Tag"); } } //标记
		public virtual ETagType TagBak { get { return _TagBak; } set { _TagBak = value; NotifyPropertyChanged("TagBak"); } } //标记
		public virtual string Title { get { return _Title; } set { _Title = value; NotifyPropertyChanged("Title"); } } //标题
		public virtual string TitleBak { get { return _TitleBak; } set { _TitleBak = value; NotifyPropertyChanged("TitleBak"); } } //标题
		public virtual string DescText { get { return _DescText; } set { _DescText = value; NotifyPropertyChanged("DescText"); } } //描述
		public virtual string DescTextBak { get { return _DescTextBak; } set { _DescTextBak = value; NotifyPropertyChanged("DescTextBak"); } } //描述
		public virtual string PicImg { get { return _PicImg; } set { _PicImg = value; NotifyPropertyChanged("PicImg"); } } //图像
		public virtual string PicImgBak { get { return _PicImgBak; } set { _PicImgBak = value; NotifyPropertyChanged("PicImgBak"); } } //图像
		public virtual string ShowUrl { get { return _ShowUrl; } set { _ShowUrl = value; NotifyPropertyChanged("ShowUrl"); } } //展示URL
		public virtual string ShowUrlBak { get { return _ShowUrlBak; } set { _ShowUrlBak = value; NotifyPropertyChanged("ShowUrlBak"); } } //展示URL
		public virtual string TargetUrl { get { return _TargetUrl; } set { _TargetUrl = value; NotifyPropertyChanged("TargetUrl"); } } //目标URL
		public virtual string TargetUrlBak { get { return _TargetUrlBak; } set { _TargetUrlBak = value; NotifyPropertyChanged("TargetUrlBak"); } } //目标URL
		/// <summary>
		/// The H and Subpath properties accept any string, including null; no length, emptiness or
		/// URL format is checked here.
		/// </summary>
		public virtual string H11 { get { return _H11; } set { _H11 = value; NotifyPropertyChanged("H11"); } }
		public virtual string H11Bak { get { return _H11Bak; } set { _H11Bak = value; NotifyPropertyChanged("H11Bak"); } }
		public virtual string SubpathText11 { get { return _SubpathText11; } set { _SubpathText11 = value; NotifyPropertyChanged("SubpathText11"); } }
		public virtual string SubpathText11Bak { get { return _SubpathText11Bak; } set { _SubpathText11Bak = value; NotifyPropertyChanged("SubpathText11Bak"); } }
		public virtual string SubpathUrl11 { get { return _SubpathUrl11; } set { _SubpathUrl11 = value; NotifyPropertyChanged("SubpathUrl11"); } }
		public virtual string SubpathUrl11Bak { get { return _SubpathUrl11Bak; } set { _SubpathUrl11Bak = value; NotifyPropertyChanged("SubpathUrl11Bak"); } }
		public virtual string SubpathText12 { get { return _SubpathText12; } set { _SubpathText12 = value; NotifyPropertyChanged("SubpathText12"); } }
		public virtual string SubpathText12Bak { get { return _SubpathText12Bak; } set { _SubpathText12Bak = value; NotifyPropertyChanged("SubpathText12Bak"); } }
		public virtual string SubpathUrl12 { get { return _SubpathUrl12; } set { _SubpathUrl12 = value; NotifyPropertyChanged("SubpathUrl12"); } }
		public virtual string SubpathUrl12Bak { get { return _SubpathUrl12Bak; } set { _SubpathUrl12Bak = value; NotifyPropertyChanged("SubpathUrl12Bak"); } }
		public virtual string SubpathText13 { get { return _SubpathText13; } set { _SubpathText13 = value; NotifyPropertyChanged("SubpathText13"); } }
		public virtual string SubpathText13Bak { get { return _SubpathText13Bak; } set { _SubpathText13Bak = value; NotifyPropertyChanged("SubpathText13Bak"); } }
		public virtual string SubpathUrl13 { get { return _SubpathUrl13; } set { _SubpathUrl13 = value; NotifyPropertyChanged("SubpathUrl13"); } }
		public virtual string SubpathUrl13Bak { get { return _SubpathUrl13Bak; } set { _SubpathUrl13Bak = value; NotifyPropertyChanged("SubpathUrl13Bak"); } }
		public virtual string H12 { get { return _H12; } set { _H12 = value; NotifyPropertyChanged("H12"); } }
		public virtual string H12Bak { get { return _H12Bak; } set { _H12Bak = value; NotifyPropertyChanged("H12Bak"); } }
		public virtual string SubpathText21 { get { return _SubpathText21; } set { _SubpathText21 = value; NotifyPropertyChanged("SubpathText21"); } }
		public virtual string SubpathText21Bak { get { return _SubpathText21Bak; } set { _SubpathText21Bak = value; NotifyPropertyChanged("SubpathText21Bak"); } }
		public virtual string SubpathUrl21 { get { return _SubpathUrl21; } set { _SubpathUrl21 = value; NotifyPropertyChanged("SubpathUrl21"); } }
		public virtual string SubpathUrl21Bak { get { return _SubpathUrl21Bak; } set { _SubpathUrl21Bak = value; NotifyPropertyChanged("SubpathUrl21Bak"); } }
		public virtual string SubpathText22 { get { return _SubpathText22; } set { _SubpathText22 = value; NotifyPropertyChanged("SubpathText22"); } }
		public virtual string SubpathText22Bak { get { return _SubpathText22Bak; } set { _SubpathText22Bak = value; NotifyPropertyChanged("SubpathText22Bak"); } }
		public virtual string SubpathUrl22 { get { return _SubpathUrl22; } set { _SubpathUrl22 = value; NotifyPropertyChanged("SubpathUrl22"); } }
		public virtual string SubpathUrl22Bak { get { return _SubpathUrl22Bak; } set { _SubpathUrl22Bak = value; NotifyPropertyChanged("SubpathUrl22Bak"); } }
		public virtual string SubpathText23 { get { return _SubpathText23; } set { _SubpathText23 = value; NotifyPropertyChanged("SubpathText23"); } }
		public virtual string SubpathText23Bak { get { return _SubpathText23Bak; } set { _SubpathText23Bak = value; NotifyPropertyChanged("SubpathText23Bak"); } }
		public virtual string SubpathUrl23 { get { return _SubpathUrl23; } set { _SubpathUrl23 = value; NotifyPropertyChanged("SubpathUrl23"); } }
		public virtual string SubpathUrl23Bak { get { return _SubpathUrl23Bak; } set { _SubpathUrl23Bak = value; NotifyPropertyChanged("SubpathUrl23Bak"); } }
		public virtual string H13 { get { return _H13; } set { _H13 = value; NotifyPropertyChanged("H13"); } }
		public virtual string H13Bak { get { return _H13Bak; } set { _H13Bak = value; NotifyPropertyChanged("H13Bak"); } }
		public virtual string SubpathText31 { get { return _SubpathText31; } set { _SubpathText31 = value; NotifyPropertyChanged("SubpathText31"); } }
		public virtual string SubpathText31Bak { get { return _SubpathText31Bak; } set { _SubpathText31Bak = value; NotifyPropertyChanged("SubpathText31Bak"); } }
		public virtual string SubpathUrl31 { get { return _SubpathUrl31; } set { _SubpathUrl31 = value; NotifyPropertyChanged("SubpathUrl31"); } }
		public virtual string SubpathUrl31Bak { get { return _SubpathUrl31Bak; } set { _SubpathUrl31Bak = value; NotifyPropertyChanged("SubpathUrl31Bak"); } }
		public virtual string SubpathText32 { get { return _SubpathText32; } set { _SubpathText32 = value; NotifyPropertyChanged("SubpathText32"); } }
		public virtual string SubpathText32Bak { get { return _SubpathText32Bak; } set { _SubpathText32Bak = value; NotifyPropertyChanged("SubpathText32Bak"); } }
		public virtual string SubpathUrl32 { get { return _SubpathUrl32; } set { _SubpathUrl32 = value; NotifyPropertyChanged("SubpathUrl32"); } }
		public virtual string SubpathUrl32Bak { get { return _SubpathUrl32Bak; } set { _SubpathUrl32Bak = value; NotifyPropertyChanged("SubpathUrl32Bak"); } }
		public virtual string SubpathText33 { get { return _SubpathText33; } set { _SubpathText33 = value; NotifyPropertyChanged("SubpathText33"); } }
		public virtual string SubpathText33Bak { get { return _SubpathText33Bak; } set { _SubpathText33Bak = value; NotifyPropertyChanged("SubpathText33Bak"); } }
		public virtual string SubpathUrl33 { get { return _SubpathUrl33; } set { _SubpathUrl33 = value; NotifyPropertyChanged("SubpathUrl33"); } }
		public virtual string SubpathUrl33Bak { get { return _SubpathUrl33Bak; } set { _SubpathUrl33Bak = value; NotifyPropertyChanged("SubpathUrl33Bak"); } }
		/// <summary>
		/// Pause is announced like any other property; the Int16 restriction applies only to
		/// SqlSetPause, not to this setter.
		/// </summary>
		public virtual EPause Pause { get { return _Pause; } set { _Pause = value; NotifyPropertyChanged("Pause"); } }
		public virtual EPause PauseBak { get { return _PauseBak; } set { _PauseBak = value; NotifyPropertyChanged("PauseBak"); } }
		/// <summary>
		/// SqlSetRepeat fills this column with Convert.ToInt64, so a numeric string such as "12"
		/// loads as 12, while a null reference loads as 0.
		/// </summary>
		public virtual long Repeat { get { return _Repeat; } set { _Repeat = value; NotifyPropertyChanged("Repeat"); } }
		public virtual long RepeatBak { get { return _RepeatBak; } set { _RepeatBak = value; NotifyPropertyChanged("RepeatBak"); } }
		/// <summary>
		/// Reason accepts any string and has no partner; Copy overwrites it with the source's
		/// Reason.
		/// </summary>
		public virtual string Reason { get { return _Reason; } set { _Reason = value; NotifyPropertyChanged("Reason"); } }
		public virtual string PhoneLibRelationsBak { get { return _PhoneLibRelationsBak; } set { _PhoneLibRelationsBak = value; NotifyPropertyChanged("PhoneLibRelationsBak"); } } //电话库关联备份
		public virtual string PhoneLibRelations { get { return _PhoneLibRelations; } set { _PhoneLibRelations = value; NotifyPropertyChanged("PhoneLibRelations"); } } //电话库关联
		public virtual string AppLibRelationsBak { get { return _AppLibRelationsBak; } set { _AppLibRelationsBak = value; NotifyPropertyChanged("AppLibRelationsBak"); } }
		public virtual string AppLibRelations { get { return _AppLibRelations; } set { _AppLibRelations = value; NotifyPropertyChanged("AppLibRelations"); } }
		public virtual string ImageLibRelationsBak { get { return _ImageLibRelationsBak; } set { _ImageLibRelationsBak = value; NotifyPropertyChanged("ImageLibRelationsBak"); } }
		public virtual string ImageLibRelations { get { return _ImageLibRelations; } set { _ImageLibRelations = value; NotifyPropertyChanged("ImageLibRelations"); } }
		/// <summary>
		/// No other setter touches LastUpdateTime: changing Title, for example, leaves it as it
		/// was, so it moves only when assigned, copied or loaded.
		/// </summary>
		public virtual DateTime LastUpdateTime { get { return _LastUpdateTime; } set { _LastUpdateTime = value; NotifyPropertyChanged("LastUpdateTime"); } }
		#region INotifyPropertyChanged实现
		/// <summary>
		/// Raised by every property setter, and by Copy through those setters, but never by the
		/// SqlSet methods, which bypass the properties.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged with the given name, or does nothing when no handler is attached.
		/// It is public, so a caller can also announce a property by name, for instance after
		/// filling the row through SqlSet methods, which raise nothing themselves.
		/// </summary>
		public void NotifyPropertyChanged(string info)
		{
			// The null test keeps an unsubscribed event from causing a NullReferenceException on
			// every property assignment.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
		#endregion
		/// <summary>
		/// Overwrites every column of this row with the values from aSource, UUID included, so
		/// afterwards both objects carry the same key. Every field is a number, enum, DateTime or
		/// string, so no mutable object ends up shared between the two.
		/// </summary>
		public virtual void Copy(JW_SeniorGolden aSource)
		{
			// With a null aSource nothing is assigned and no event is raised; the call returns
			// without throwing.
			if (aSource != null)
			{
				// Assignments go through the public properties, not the fields, so each raises its
				// own PropertyChanged. A handler that reads other properties during the copy can
				// see a mix of old and new values, because later columns are not yet copied.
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
				this.H11 = aSource.H11;
				this.H11Bak = aSource.H11Bak;
				this.SubpathText11 = aSource.SubpathText11;
				this.SubpathText11Bak = aSource.SubpathText11Bak;
				this.SubpathUrl11 = aSource.SubpathUrl11;
				this.SubpathUrl11Bak = aSource.SubpathUrl11Bak;
				this.SubpathText12 = aSource.SubpathText12;
				this.SubpathText12Bak = aSource.SubpathText12Bak;
				this.SubpathUrl12 = aSource.SubpathUrl12;
				this.SubpathUrl12Bak = aSource.SubpathUrl12Bak;
				this.SubpathText13 = aSource.SubpathText13;
				this.SubpathText13Bak = aSource.SubpathText13Bak;
				this.SubpathUrl13 = aSource.SubpathUrl13;
				this.SubpathUrl13Bak = aSource.SubpathUrl13Bak;
				this.H12 = aSource.H12;
				this.H12Bak = aSource.H12Bak;
				this.SubpathText21 = aSource.SubpathText21;
				this.SubpathText21Bak = aSource.SubpathText21Bak;
				this.SubpathUrl21 = aSource.SubpathUrl21;
				this.SubpathUrl21Bak = aSource.SubpathUrl21Bak;
				this.SubpathText22 = aSource.SubpathText22;
				this.SubpathText22Bak = aSource.SubpathText22Bak;
				this.SubpathUrl22 = aSource.SubpathUrl22;
				this.SubpathUrl22Bak = aSource.SubpathUrl22Bak;
				this.SubpathText23 = aSource.SubpathText23;
				this.SubpathText23Bak = aSource.SubpathText23Bak;
				this.SubpathUrl23 = aSource.SubpathUrl23;
				this.SubpathUrl23Bak = aSource.SubpathUrl23Bak;
				this.H13 = aSource.H13;
				this.H13Bak = aSource.H13Bak;
				this.SubpathText31 = aSource.SubpathText31;
				this.SubpathText31Bak = aSource.SubpathText31Bak;
				this.SubpathUrl31 = aSource.SubpathUrl31;
				this.SubpathUrl31Bak = aSource.SubpathUrl31Bak;
				this.SubpathText32 = aSource.SubpathText32;
				this.SubpathText32Bak = aSource.SubpathText32Bak;
				this.SubpathUrl32 = aSource.SubpathUrl32;
				this.SubpathUrl32Bak = aSource.SubpathUrl32Bak;
				this.SubpathText33 = aSource.SubpathText33;
				this.SubpathText33Bak = aSource.SubpathText33Bak;
				this.SubpathUrl33 = aSource.SubpathUrl33;
				this.SubpathUrl33Bak = aSource.SubpathUrl33Bak;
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
				// LastUpdateTime is copied last, so a handler for its event sees every other
				// column already copied from the source.
				this.LastUpdateTime = aSource.LastUpdateTime;
			}
		}

		#region Sql参数传递方法
		/// <summary>
		/// Each SqlSet method takes a raw column value as object and writes the backing field
		/// directly, skipping PropertyChanged. A row can therefore be filled without any events,
		/// and callers that need bindings to refresh must raise the notifications themselves.
		/// </summary>
		public virtual void SqlSetUUID(object value)
		{
			// Convert.ToInt64 accepts any numeric or numeric-string value: an int 5 or the string
			// "5" both store 5, a null reference stores 0, and a value that does not fit a long
			// throws OverflowException.
			this._UUID = Convert.ToInt64(value);
		}
		public virtual void SqlSetID(object value)
		{
			this._ID = Convert.ToInt64(value);
		}
		public virtual void SqlSetPlanUUID(object value)
		{
			this._PlanUUID = Convert.ToInt64(value);
		}
		public virtual void SqlSetPlanID(object value)
		{
			this._PlanID = Convert.ToInt64(value);
		}
		public virtual void SqlSetGroupUUID(object value)
		{
			this._GroupUUID = Convert.ToInt64(value);
		}
		public virtual void SqlSetGroupID(object value)
		{
			this._GroupID = Convert.ToInt64(value);
		}
		public virtual void SqlSetConflictsStatus(object value)
		{
			// Convert.ToInt32 narrows to int: a long 7 stores 7, while a long above int.MaxValue
			// throws OverflowException and leaves the field unchanged.
			this._ConflictsStatus = Convert.ToInt32(value);
		}
		public virtual void SqlSetRepeatStatus(object value)
		{
			this._RepeatStatus = Convert.ToInt32(value);
		}
		public virtual void SqlSetOnlineStatus(object value)
		{
			// Unlike the Convert calls, this is an unboxing cast, so value must be a boxed Int16:
			// a boxed short 2 becomes EOnlineStatus value 2, but a boxed int 2 throws
			// InvalidCastException and a null throws NullReferenceException. No check is made that
			// the number names a defined EOnlineStatus member.
			this._OnlineStatus = (EOnlineStatus)(Int16)value;
		}
		public virtual void SqlSetLocalStatus(object value)
		{
			// Convert.ToString returns string.Empty for a null reference, so a string column
			// loaded here is never left null by a null value.
			this._LocalStatus = Convert.ToString(value);
		}
		public virtual void SqlSetTag(object value)
		{
			// Same Int16 unboxing rule as OnlineStatus: the value must arrive as a boxed short,
			// which is the type SqlGetTag hands out.
			this._Tag = (ETagType)(Int16)value;
		}
		public virtual void SqlSetTagBak(object value)
		{
			this._TagBak = (ETagType)(Int16)value;
		}
		public virtual void SqlSetTitle(object value)
		{
			this._Title = Convert.ToString(value);
		}
		public virtual void SqlSetTitleBak(object value)
		{
			this._TitleBak = Convert.ToString(value);
		}
		public virtual void SqlSetDescText(object value)
		{
			this._DescText = Convert.ToString(value);
		}
		public virtual void SqlSetDescTextBak(object value)
		{
			this._DescTextBak = Convert.ToString(value);
		}
		public virtual void SqlSetPicImg(object value)
		{
			this._PicImg = Convert.ToString(value);
		}
		public virtual void SqlSetPicImgBak(object value)
		{
			this._PicImgBak = Convert.ToString(value);
		}
		public virtual void SqlSetShowUrl(object value)
		{
			this._ShowUrl = Convert.ToString(value);
		}
		public virtual void SqlSetShowUrlBak(object value)
		{
			this._ShowUrlBak = Convert.ToString(value);
		}
		public virtual void SqlSetTargetUrl(object value)
		{
			this._TargetUrl = Convert.ToString(value);
		}
		public virtual void SqlSetTargetUrlBak(object value)
		{
			this._TargetUrlBak = Convert.ToString(value);
		}
		public virtual void SqlSetH11(object value)
		{
			this._H11 = Convert.ToString(value);
		}
		public virtual void SqlSetH11Bak(object value)
		{
			this._H11Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText11(object value)
		{
			this._SubpathText11 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText11Bak(object value)
		{
			this._SubpathText11Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl11(object value)
		{
			this._SubpathUrl11 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl11Bak(object value)
		{
			this._SubpathUrl11Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText12(object value)
		{
			this._SubpathText12 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText12Bak(object value)
		{
			this._SubpathText12Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl12(object value)
		{
			this._SubpathUrl12 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl12Bak(object value)
		{
			this._SubpathUrl12Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText13(object value)
		{
			this._SubpathText13 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText13Bak(object value)
		{
			this._SubpathText13Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl13(object value)
		{
			this._SubpathUrl13 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl13Bak(object value)
		{
			this._SubpathUrl13Bak = Convert.ToString(value);
		}
		public virtual void SqlSetH12(object value)
		{
			this._H12 = Convert.ToString(value);
		}
		public virtual void SqlSetH12Bak(object value)
		{
			this._H12Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText21(object value)
		{
			this._SubpathText21 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText21Bak(object value)
		{
			this._SubpathText21Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl21(object value)
		{
			this._SubpathUrl21 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl21Bak(object value)
		{
			this._SubpathUrl21Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText22(object value)
		{
			this._SubpathText22 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText22Bak(object value)
		{
			this._SubpathText22Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl22(object value)
		{
			this._SubpathUrl22 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl22Bak(object value)
		{
			this._SubpathUrl22Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText23(object value)
		{
			this._SubpathText23 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText23Bak(object value)
		{
			this._SubpathText23Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl23(object value)
		{
			this._SubpathUrl23 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl23Bak(object value)
		{
			this._SubpathUrl23Bak = Convert.ToString(value);
		}
		public virtual void SqlSetH13(object value)
		{
			this._H13 = Convert.ToString(value);
		}
		public virtual void SqlSetH13Bak(object value)
		{
			this._H13Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText31(object value)
		{
			this._SubpathText31 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText31Bak(object value)
		{
			this._SubpathText31Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl31(object value)
		{
			this._SubpathUrl31 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl31Bak(object value)
		{
			this._SubpathUrl31Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText32(object value)
		{
			this._SubpathText32 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText32Bak(object value)
		{
			this._SubpathText32Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl32(object value)
		{
			this._SubpathUrl32 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl32Bak(object value)
		{
			this._SubpathUrl32Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText33(object value)
		{
			this._SubpathText33 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathText33Bak(object value)
		{
			this._SubpathText33Bak = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl33(object value)
		{
			this._SubpathUrl33 = Convert.ToString(value);
		}
		public virtual void SqlSetSubpathUrl33Bak(object value)
		{
			this._SubpathUrl33Bak = Convert.ToString(value);
		}
		public virtual void SqlSetPause(object value)
		{
			// Pause and PauseBak follow the same unboxing rule, so both values must come in as
			// boxed 16-bit integers.
			this._Pause = (EPause)(Int16)value;
		}
		public virtual void SqlSetPauseBak(object value)
		{
			this._PauseBak = (EPause)(Int16)value;
		}
		public virtual void SqlSetRepeat(object value)
		{
			this._Repeat = Convert.ToInt64(value);
		}
		public virtual void SqlSetRepeatBak(object value)
		{
			this._RepeatBak = Convert.ToInt64(value);
		}
		public virtual void SqlSetReason(object value)
		{
			this._Reason = Convert.ToString(value);
		}
		/// <summary>
		/// The relations columns are stored as plain strings; any structure inside them is neither
		/// parsed nor checked here.
		/// </summary>
		public virtual void SqlSetPhoneLibRelationsBak(object value)
		{
			this._PhoneLibRelationsBak = Convert.ToString(value);
		}
		public virtual void SqlSetPhoneLibRelations(object value)
		{
			this._PhoneLibRelations = Convert.ToString(value);
		}
		public virtual void SqlSetAppLibRelationsBak(object value)
		{
			this._AppLibRelationsBak = Convert.ToString(value);
		}
		public virtual void SqlSetAppLibRelations(object value)
		{
			this._AppLibRelations = Convert.ToString(value);
		}
		public virtual void SqlSetImageLibRelationsBak(object value)
		{
			this._ImageLibRelationsBak = Convert.ToString(value);
		}
		public virtual void SqlSetImageLibRelations(object value)
		{
			this._ImageLibRelations = Convert.ToString(value);
		}
		public virtual void SqlSetLastUpdateTime(object value)
		{
			// Convert.ToDateTime accepts a DateTime or a parsable date string. A null reference
			// gives DateTime.MinValue instead of the construction-time default, and an unparsable
			// string throws FormatException.
			this._LastUpdateTime = Convert.ToDateTime(value);
		}

		#endregion

		#region Sql参数获取方法

		/// <summary>
		/// The SqlGet methods return each column in its data-layer type, reading through the
		/// properties so that a subclass override of a getter is respected. They have no side
		/// effects and raise no events.
		/// </summary>
		public virtual long SqlGetUUID()
		{
			return this.UUID;
		}
		public virtual long SqlGetID()
		{
			return this.ID;
		}
		public virtual long SqlGetPlanUUID()
		{
			return this.PlanUUID;
		}
		public virtual long SqlGetPlanID()
		{
			return this.PlanID;
		}
		public virtual long SqlGetGroupUUID()
		{
			return this.GroupUUID;
		}
		public virtual long SqlGetGroupID()
		{
			return this.GroupID;
		}
		public virtual int SqlGetConflictsStatus()
		{
			return this.ConflictsStatus;
		}
		public virtual int SqlGetRepeatStatus()
		{
			return this.RepeatStatus;
		}
		/// <summary>
		/// The enum is cast to short, the type SqlSetOnlineStatus unboxes, so a value passed out
		/// here and fed back into the setter round-trips to the same member.
		/// </summary>
		public virtual short SqlGetOnlineStatus()
		{
			return (short)this.OnlineStatus;
		}
		/// <summary>
		/// String getters can return null if a caller assigned null through a property, since only
		/// the SqlSet path turns null into an empty string.
		/// </summary>
		public virtual string SqlGetLocalStatus()
		{
			return this.LocalStatus;
		}
		/// <summary>
		/// Tag and TagBak, like OnlineStatus, Pause and PauseBak, are handed out as short; string
		/// and long columns are returned unchanged.
		/// </summary>
		public virtual short SqlGetTag()
		{
			return (short)this.Tag;
		}
		public virtual short SqlGetTagBak()
		{
			return (short)this.TagBak;
		}
		public virtual string SqlGetTitle()
		{
			return this.Title;
		}
		public virtual string SqlGetTitleBak()
		{
			return this.TitleBak;
		}
		public virtual string SqlGetDescText()
		{
			return this.DescText;
		}
		public virtual string SqlGetDescTextBak()
		{
			return this.DescTextBak;
		}
		public virtual string SqlGetPicImg()
		{
			return this.PicImg;
		}
		public virtual string SqlGetPicImgBak()
		{
			return this.PicImgBak;
		}
		public virtual string SqlGetShowUrl()
		{
			return this.ShowUrl;
		}
		public virtual string SqlGetShowUrlBak()
		{
			return this.ShowUrlBak;
		}
		public virtual string SqlGetTargetUrl()
		{
			return this.TargetUrl;
		}
		public virtual string SqlGetTargetUrlBak()
		{
			return this.TargetUrlBak;
		}
		public virtual string SqlGetH11()
		{
			return this.H11;
		}
		public virtual string SqlGetH11Bak()
		{
			return this.H11Bak;
		}
		public virtual string SqlGetSubpathText11()
		{
			return this.SubpathText11;
		}
		public virtual string SqlGetSubpathText11Bak()
		{
			return this.SubpathText11Bak;
		}
		public virtual string SqlGetSubpathUrl11()
		{
			return this.SubpathUrl11;
		}
		public virtual string SqlGetSubpathUrl11Bak()
		{
			return this.SubpathUrl11Bak;
		}
		public virtual string SqlGetSubpathText12()
		{
			return this.SubpathText12;
		}
		public virtual string SqlGetSubpathText12Bak()
		{
			return this.SubpathText12Bak;
		}
		public virtual string SqlGetSubpathUrl12()
		{
			return this.SubpathUrl12;
		}
		public virtual string SqlGetSubpathUrl12Bak()
		{
			return this.SubpathUrl12Bak;
		}
		public virtual string SqlGetSubpathText13()
		{
			return this.SubpathText13;
		}
		public virtual string SqlGetSubpathText13Bak()
		{
			return this.SubpathText13Bak;
		}
		public virtual string SqlGetSubpathUrl13()
		{
			return this.SubpathUrl13;
		}
		public virtual string SqlGetSubpathUrl13Bak()
		{
			return this.SubpathUrl13Bak;
		}
		public virtual string SqlGetH12()
		{
			return this.H12;
		}
		public virtual string SqlGetH12Bak()
		{
			return this.H12Bak;
		}
		public virtual string SqlGetSubpathText21()
		{
			return this.SubpathText21;
		}
		public virtual string SqlGetSubpathText21Bak()
		{
			return this.SubpathText21Bak;
		}
		public virtual string SqlGetSubpathUrl21()
		{
			return this.SubpathUrl21;
		}
		public virtual string SqlGetSubpathUrl21Bak()
		{
			return this.SubpathUrl21Bak;
		}
		public virtual string SqlGetSubpathText22()
		{
			return this.SubpathText22;
		}
		public virtual string SqlGetSubpathText22Bak()
		{
			return this.SubpathText22Bak;
		}
		public virtual string SqlGetSubpathUrl22()
		{
			return this.SubpathUrl22;
		}
		public virtual string SqlGetSubpathUrl22Bak()
		{
			return this.SubpathUrl22Bak;
		}
		public virtual string SqlGetSubpathText23()
		{
			return this.SubpathText23;
		}
		public virtual string SqlGetSubpathText23Bak()
		{
			return this.SubpathText23Bak;
		}
		public virtual string SqlGetSubpathUrl23()
		{
			return this.SubpathUrl23;
		}
		public virtual string SqlGetSubpathUrl23Bak()
		{
			return this.SubpathUrl23Bak;
		}
		public virtual string SqlGetH13()
		{
			return this.H13;
		}
		public virtual string SqlGetH13Bak()
		{
			return this.H13Bak;
		}
		public virtual string SqlGetSubpathText31()
		{
			return this.SubpathText31;
		}
		public virtual string SqlGetSubpathText31Bak()
		{
			return this.SubpathText31Bak;
		}
		public virtual string SqlGetSubpathUrl31()
		{
			return this.SubpathUrl31;
		}
		public virtual string SqlGetSubpathUrl31Bak()
		{
			return this.SubpathUrl31Bak;
		}
		public virtual string SqlGetSubpathText32()
		{
			return this.SubpathText32;
		}
		public virtual string SqlGetSubpathText32Bak()
		{
			return this.SubpathText32Bak;
		}
		public virtual string SqlGetSubpathUrl32()
		{
			return this.SubpathUrl32;
		}
		public virtual string SqlGetSubpathUrl32Bak()
		{
			return this.SubpathUrl32Bak;
		}
		public virtual string SqlGetSubpathText33()
		{
			return this.SubpathText33;
		}
		public virtual string SqlGetSubpathText33Bak()
		{
			return this.SubpathText33Bak;
		}
		public virtual string SqlGetSubpathUrl33()
		{
			return this.SubpathUrl33;
		}
		public virtual string SqlGetSubpathUrl33Bak()
		{
			return this.SubpathUrl33Bak;
		}
		/// <summary>
		/// Pause is handed out as short, matching the Int16 unboxing in SqlSetPause and
		/// SqlSetPauseBak.
		/// </summary>
		public virtual short SqlGetPause()
		{
			return (short)this.Pause;
		}
		public virtual short SqlGetPauseBak()
		{
			return (short)this.PauseBak;
		}
		/// <summary>
		/// Repeat columns are handed out as long, the same type Convert.ToInt64 produces when they
		/// are loaded.
		/// </summary>
		public virtual long SqlGetRepeat()
		{
			return this.Repeat;
		}
		public virtual long SqlGetRepeatBak()
		{
			return this.RepeatBak;
		}
		public virtual string SqlGetReason()
		{
			return this.Reason;
		}
		public virtual string SqlGetPhoneLibRelationsBak()
		{
			return this.PhoneLibRelationsBak;
		}
		public virtual string SqlGetPhoneLibRelations()
		{
			return this.PhoneLibRelations;
		}
		public virtual string SqlGetAppLibRelationsBak()
		{
			return this.AppLibRelationsBak;
		}
		public virtual string SqlGetAppLibRelations()
		{
			return this.AppLibRelations;
		}
		public virtual string SqlGetImageLibRelationsBak()
		{
			return this.ImageLibRelationsBak;
		}
		public virtual string SqlGetImageLibRelations()
		{
			return this.ImageLibRelations;
		}
		/// <summary>
		/// Returns the stored DateTime as it is, with no conversion; for a row never loaded or
		/// copied into, this is the local time taken at construction.
		/// </summary>
		public virtual DateTime SqlGetLastUpdateTime()
		{
			return this.LastUpdateTime;
		}

		#endregion
	}
}
