/*
 * Holds one row of the JW_SeniorIndustryAdvancedStyle table as an object that data binding can
 * watch, with two separate ways to read and write it. Code working through the public properties
 * gets notification: each setter stores the value and then raises PropertyChanged with that
 * property's name. The SqlSet and SqlGet methods work on the protected backing fields directly.
 * They convert loosely typed column values on the way in, return enums as short on the way out,
 * and raise no event. Copy pulls every column from another instance through the property setters,
 * so a listener sees one notification per column. Many columns have a Bak twin that is stored and
 * copied exactly like the main value, and no code here relates the two.
 */
using Editor.Domain.CommEnum;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Implements INotifyPropertyChanged so bound views can refresh when a column property is
    /// assigned. Values loaded through the SqlSet methods are not announced to subscribers, so a
    /// view bound before loading will not see them through this event.
    /// </summary>
    public class JW_SeniorIndustryAdvancedStyle : INotifyPropertyChanged
    {
		/// <summary>
		/// Backing fields for every column. The SqlSet methods write them and the SqlGet methods
		/// read them without going through the properties. Numeric fields and the Tag, TagBak,
		/// Pause and PauseBak enums start at 0 until something sets them.
		/// </summary>
		protected long _uUID;
		protected long _ID;
		protected long _PlanUUID;
		protected long _PlanID;
		protected long _GroupUUID;
		protected long _GroupID;
		protected int _ConflictsStatus;
		protected int _RepeatStatus;
		/// <summary>
		/// OnlineStatus is the one enum field with an explicit starting value, so a new object
		/// reports EOnlineStatus.None until it is assigned or loaded.
		/// </summary>
		protected EOnlineStatus _OnlineStatus= EOnlineStatus.None;
		/// <summary>
		/// String fields start as string.Empty, so a new object returns no null from its getters
		/// unless null is later assigned through a property.
		/// </summary>
		protected string _LocalStatus= string.Empty;
		protected ETagType _Tag;
		protected ETagType _TagBak;
		protected EPause _Pause;
		protected EPause _PauseBak;
		protected long _Repeat;
		protected long _ReapeatBak;
		protected string _Title= string.Empty;
		protected string _TitleBak= string.Empty;
		protected string _ShowUrl= string.Empty;
		protected string _ShowUrlBak= string.Empty;
		protected string _VisitUrl= string.Empty;
		protected string _VisitUrlBak= string.Empty;
		protected string _Desc= string.Empty;
		protected string _DescBak= string.Empty;
		protected string _PicImg= string.Empty;
		protected string _PicImgBak= string.Empty;
		protected string _TelPhone= string.Empty;
		protected string _TelPhoneBak= string.Empty;
		/// <summary>
		/// Reason has no Bak twin, unlike most of the text fields around it.
		/// </summary>
		protected string _Reason= string.Empty;
		protected string _PhoneLibRelations= string.Empty;
		protected string _PhoneLibRelationsBak= string.Empty;
		protected string _ImageLibRelations= string.Empty;
		protected string _ImageLibRelationsBak= string.Empty;
		/// <summary>
		/// Initialised from local time when the object is constructed, so a new row carries its
		/// creation moment until a loaded or assigned value replaces it. No other setter touches
		/// this field.
		/// </summary>
		protected DateTime _LastUpdateTime=DateTime.Now;

		// 宏，表名
		public static readonly string TableName = "JW_SeniorIndustryAdvancedStyle";

		// 宏.主键
		public static readonly List<string> Primarykey = new List<string>{ "UUID" };

        // 宏.列
		public virtual long UUID
		{
            // Every accessor and method in this class carries NoInlining, which keeps each one a
            // real method call that the JIT does not fold into its caller.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _uUID; }
            // This setter, like every property setter in the class, raises PropertyChanged even
            // when the new value equals the old one. Assigning the same value still notifies all
            // subscribers.
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_uUID = value; 
				// Binding reacts only when this string matches the property name exactly. Renaming
				// a property means changing the literal passed here as well.
				NotifyPropertyChanged("UUID");
			}
		}
		/// <summary>
		/// ID is stored and notified independently of UUID, and nothing here keeps the two
		/// consistent.
		/// </summary>
		public virtual long ID
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_ID = value; 
				NotifyPropertyChanged("ID");
			}
		}
		/// <summary>
		/// PlanUUID and PlanID, like GroupUUID and GroupID below, are plain values with no check
		/// here that they refer to the same plan or group.
		/// </summary>
		public virtual long PlanUUID
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _PlanUUID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_PlanUUID = value; 
				NotifyPropertyChanged("PlanUUID");
			}
		}
		public virtual long PlanID
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _PlanID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_PlanID = value; 
				NotifyPropertyChanged("PlanID");
			}
		}
		/// <summary>
		/// 组
		/// </summary>
		public virtual long GroupUUID
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _GroupUUID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_GroupUUID = value; 
				NotifyPropertyChanged("GroupUUID");
			}
		}
		public virtual long GroupID
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _GroupID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_GroupID = value; 
				NotifyPropertyChanged("GroupID");
			}
		}
		/// <summary>
		/// 此创意在本平台是否存在冲突
		/// </summary>
		public virtual int ConflictsStatus
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ConflictsStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_ConflictsStatus = value; 
				NotifyPropertyChanged("ConflictsStatus");
			}
		}
		/// <summary>
		/// 说明此创意是否是从其它地方复制过来的
		/// </summary>
		public virtual int RepeatStatus
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _RepeatStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_RepeatStatus = value; 
				NotifyPropertyChanged("RepeatStatus");
			}
		}
		/// <summary>
		/// 联网状态
		/// </summary>
		public virtual EOnlineStatus OnlineStatus
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _OnlineStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_OnlineStatus = value; 
				NotifyPropertyChanged("OnlineStatus");
			}
		}
		/// <summary>
		/// 本地状态
		/// </summary>
		public virtual string LocalStatus
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _LocalStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_LocalStatus = value; 
				NotifyPropertyChanged("LocalStatus");
			}
		}
		/// <summary>
		/// 操作
		/// </summary>
		public virtual ETagType Tag
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Tag; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_Tag = value; 
				NotifyPropertyChanged("Tag");
			}
		}
		/// <summary>
		/// TagBak behaves exactly like Tag, with its own field and notification. Nothing in this
		/// class copies one into the other, so callers decide when the two are kept in step. The
		/// same holds for every Bak property below.
		/// </summary>
		public virtual ETagType TagBak
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _TagBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_TagBak = value; 
				NotifyPropertyChanged("TagBak");
			}
		}
		public virtual EPause Pause
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Pause; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_Pause = value; 
				NotifyPropertyChanged("Pause");
			}
		}
		public virtual EPause PauseBak
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _PauseBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_PauseBak = value; 
				NotifyPropertyChanged("PauseBak");
			}
		}
		/// <summary>
		/// 复制操作，0:表示不复制 1:表示点击过复制 2：表示创建出的副本
		/// </summary>
		public virtual long Repeat
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Repeat; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_Repeat = value; 
				NotifyPropertyChanged("Repeat");
			}
		}
		/// <summary>
		/// ReapeatBak pairs with Repeat the same way the other Bak properties pair with their main
		/// property.
		/// </summary>
		public virtual long ReapeatBak
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ReapeatBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_ReapeatBak = value; 
				NotifyPropertyChanged("ReapeatBak");
			}
		}
		/// <summary>
		/// 标题
		/// </summary>
		public virtual string Title
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Title; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_Title = value; 
				NotifyPropertyChanged("Title");
			}
		}
		public virtual string TitleBak
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _TitleBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_TitleBak = value; 
				NotifyPropertyChanged("TitleBak");
			}
		}
		/// <summary>
		/// 显示域名
		/// </summary>
		public virtual string ShowUrl
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ShowUrl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_ShowUrl = value; 
				NotifyPropertyChanged("ShowUrl");
			}
		}
		public virtual string ShowUrlBak
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ShowUrlBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_ShowUrlBak = value; 
				NotifyPropertyChanged("ShowUrlBak");
			}
		}
		/// <summary>
		/// 访问域名
		/// </summary>
		public virtual string VisitUrl
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VisitUrl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_VisitUrl = value; 
				NotifyPropertyChanged("VisitUrl");
			}
		}
		public virtual string VisitUrlBak
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _VisitUrlBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_VisitUrlBak = value; 
				NotifyPropertyChanged("VisitUrlBak");
			}
		}
		/// <summary>
		/// 描述
		/// </summary>
		public virtual string Desc
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Desc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_Desc = value; 
				NotifyPropertyChanged("Desc");
			}
		}
		public virtual string DescBak
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _DescBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_DescBak = value; 
				NotifyPropertyChanged("DescBak");
			}
		}
		/// <summary>
		/// 图片
		/// </summary>
		public virtual string PicImg
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _PicImg; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_PicImg = value; 
				NotifyPropertyChanged("PicImg");
			}
		}
		public virtual string PicImgBak
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _PicImgBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_PicImgBak = value; 
				NotifyPropertyChanged("PicImgBak");
			}
		}
		/// <summary>
		/// 电话
		/// </summary>
		public virtual string TelPhone
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _TelPhone; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_TelPhone = value; 
				NotifyPropertyChanged("TelPhone");
			}
		}
		public virtual string TelPhoneBak
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _TelPhoneBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_TelPhoneBak = value; 
				NotifyPropertyChanged("TelPhoneBak");
			}
		}
		/// <summary>
		/// 此创意之所以存在冲突的原因
		/// </summary>
		public virtual string Reason
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Reason; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_Reason = value; 
				NotifyPropertyChanged("Reason");
			}
		}
		/// <summary>
		/// 模块，号码库
		/// </summary>
		public virtual string PhoneLibRelations
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _PhoneLibRelations; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_PhoneLibRelations = value; 
				NotifyPropertyChanged("PhoneLibRelations");
			}
		}
		public virtual string PhoneLibRelationsBak
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _PhoneLibRelationsBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_PhoneLibRelationsBak = value; 
				NotifyPropertyChanged("PhoneLibRelationsBak");
			}
		}
		/// <summary>
		/// 模块，图片库
		/// </summary>
		public virtual string ImageLibRelations
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ImageLibRelations; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_ImageLibRelations = value; 
				NotifyPropertyChanged("ImageLibRelations");
			}
		}
		public virtual string ImageLibRelationsBak
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ImageLibRelationsBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_ImageLibRelationsBak = value; 
				NotifyPropertyChanged("ImageLibRelationsBak");
			}
		}
		/// <summary>
		/// Changes only when assigned here, loaded through SqlSetLastUpdateTime, or copied. Setting
		/// any other property leaves it as it was.
		/// </summary>
		public virtual DateTime LastUpdateTime
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _LastUpdateTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				_LastUpdateTime = value; 
				NotifyPropertyChanged("LastUpdateTime");
			}
		}
		
	    
        /// <summary>
        /// Raised synchronously from every property setter, with this object as sender and the
        /// property's name in the event arguments.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Copy(JW_SeniorIndustryAdvancedStyle aSource) 
        {
            if(aSource != null)
            {
				// The key is copied too, so afterwards both objects carry the same UUID. Code that
				// needs a distinct row must assign a new UUID after Copy.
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
				Pause = aSource.Pause;
				PauseBak = aSource.PauseBak;
				Repeat = aSource.Repeat;
				ReapeatBak = aSource.ReapeatBak;
				// Strings are copied by reference. Because strings are immutable, later
				// assignments on either object do not affect the other.
				Title = aSource.Title;
				TitleBak = aSource.TitleBak;
				ShowUrl = aSource.ShowUrl;
				ShowUrlBak = aSource.ShowUrlBak;
				VisitUrl = aSource.VisitUrl;
				VisitUrlBak = aSource.VisitUrlBak;
				Desc = aSource.Desc;
				DescBak = aSource.DescBak;
				PicImg = aSource.PicImg;
				PicImgBak = aSource.PicImgBak;
				TelPhone = aSource.TelPhone;
				TelPhoneBak = aSource.TelPhoneBak;
				Reason = aSource.Reason;
				PhoneLibRelations = aSource.PhoneLibRelations;
				PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;
				ImageLibRelations = aSource.ImageLibRelations;
				ImageLibRelationsBak = aSource.ImageLibRelationsBak;
				// The source's timestamp is kept rather than the time of copying.
				LastUpdateTime = aSource.LastUpdateTime;
			}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUUID(object value) { this._uUID = Convert.ToInt64(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetID(object value) { this._ID = Convert.ToInt64(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanUUID(object value) { this._PlanUUID = Convert.ToInt64(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanID(object value) { this._PlanID = Convert.ToInt64(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupUUID(object value) { this._GroupUUID = Convert.ToInt64(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupID(object value) { this._GroupID = Convert.ToInt64(value); }

        /// <summary>
        /// Convert.ToInt32 narrows to int. A source value of 3000000000 throws OverflowException,
        /// while null gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetConflictsStatus(object value) { this._ConflictsStatus = Convert.ToInt32(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatStatus(object value) { this._RepeatStatus = Convert.ToInt32(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetOnlineStatus(object value) { this._OnlineStatus = (EOnlineStatus)(short)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLocalStatus(object value) { this._LocalStatus = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTag(object value) { this._Tag = (ETagType)(short)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTagBak(object value) { this._TagBak = (ETagType)(short)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPause(object value) { this._Pause = (EPause)(short)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPauseBak(object value) { this._PauseBak = (EPause)(short)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeat(object value) { this._Repeat = Convert.ToInt64(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetReapeatBak(object value) { this._ReapeatBak = Convert.ToInt64(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle(object value) { this._Title = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitleBak(object value) { this._TitleBak = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrl(object value) { this._ShowUrl = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrlBak(object value) { this._ShowUrlBak = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetVisitUrl(object value) { this._VisitUrl = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetVisitUrlBak(object value) { this._VisitUrlBak = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDesc(object value) { this._Desc = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDescBak(object value) { this._DescBak = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImg(object value) { this._PicImg = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImgBak(object value) { this._PicImgBak = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTelPhone(object value) { this._TelPhone = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTelPhoneBak(object value) { this._TelPhoneBak = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetReason(object value) { this._Reason = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelations(object value) { this._PhoneLibRelations = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelationsBak(object value) { this._PhoneLibRelationsBak = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelations(object value) { this._ImageLibRelations = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelationsBak(object value) { this._ImageLibRelationsBak = Convert.ToString(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLastUpdateTime(object value) { this._LastUpdateTime = Convert.ToDateTime(value); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long    SqlGetUUID() { return this._uUID; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long    SqlGetID() { return this._ID; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long    SqlGetPlanUUID() { return this._PlanUUID; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long    SqlGetPlanID() { return this._PlanID; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long    SqlGetGroupUUID() { return this._GroupUUID; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long    SqlGetGroupID() { return this._GroupID; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int    SqlGetConflictsStatus() { return this._ConflictsStatus; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int    SqlGetRepeatStatus() { return this._RepeatStatus; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short    SqlGetOnlineStatus() { return (short)this._OnlineStatus; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetLocalStatus() { return this._LocalStatus; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short    SqlGetTag() { return (short)this._Tag; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short    SqlGetTagBak() { return (short)this._TagBak; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short    SqlGetPause() { return (short)this._Pause; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short    SqlGetPauseBak() { return (short)this._PauseBak; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long    SqlGetRepeat() { return this._Repeat; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long    SqlGetReapeatBak() { return this._ReapeatBak; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetTitle() { return this._Title; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetTitleBak() { return this._TitleBak; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetShowUrl() { return this._ShowUrl; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetShowUrlBak() { return this._ShowUrlBak; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetVisitUrl() { return this._VisitUrl; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetVisitUrlBak() { return this._VisitUrlBak; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetDesc() { return this._Desc; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetDescBak() { return this._DescBak; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetPicImg() { return this._PicImg; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetPicImgBak() { return this._PicImgBak; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetTelPhone() { return this._TelPhone; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetTelPhoneBak() { return this._TelPhoneBak; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetReason() { return this._Reason; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetPhoneLibRelations() { return this._PhoneLibRelations; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetPhoneLibRelationsBak() { return this._PhoneLibRelationsBak; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetImageLibRelations() { return this._ImageLibRelations; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string    SqlGetImageLibRelationsBak() { return this._ImageLibRelationsBak; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime    SqlGetLastUpdateTime() { return this._LastUpdateTime; }
    }  
}
