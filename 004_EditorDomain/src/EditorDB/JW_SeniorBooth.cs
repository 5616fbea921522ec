/*
 * Holds one editable JW_SeniorBooth record as a bindable object, with most business values kept
 * twice: a working field and a paired Bak field that holds a second copy. Edits go through virtual
 * properties whose setters store the value and raise PropertyChanged, so bound listeners see every
 * assignment. The SqlSet/SqlGet methods read and write the backing fields directly for the SQL
 * layer and raise no events. Enum values cross that boundary as short. Copy pulls every property
 * from another instance through the setters, and TableName and Primarykey name the table and its
 * UUID key column.
 */
using System;
using System.Collections.Generic;
using Editor.Domain.CommEnum;
using System.ComponentModel;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 文件外联推广版位
    /// </summary>
    public partial class JW_SeniorBooth:INotifyPropertyChanged
    {
        #region Model

        /// <summary>
        /// Numeric fields start at zero and string fields at string.Empty, so a new instance
        /// returns no null strings until a setter or Copy stores one; the property setters accept
        /// null as given.
        /// </summary>
        long _uuid = 0;
        long _id = 0;
        /// <summary>
        /// The plan and group are each held in both a UUID form and an ID form, and nothing in this
        /// class checks that the two forms agree.
        /// </summary>
        long _plan_uuid = 0;
        long _plan_id = 0;
        long _group_uuid = 0;
        long _group_id = 0;
        /// <summary>
        /// These two counters are int, unlike _repeat below, which is long. Their SqlSet methods
        /// use Convert.ToInt32, which throws OverflowException for a stored value outside the int
        /// range, for example 3000000000.
        /// </summary>
        int _conflictsstatus = 0;
        int _repeatstatus = 0;
        /// <summary>
        /// _onlinestatus starts at EOnlineStatus.None. _tag, _tagbak, _pause and _pausebak have no
        /// initializer here or in the constructor, so they start at default(T) of their enum type.
        /// </summary>
        EOnlineStatus _onlinestatus = EOnlineStatus.None;
        string _localstatus = string.Empty;
        /// <summary>
        /// From here on, most working fields sit next to a Bak twin. Setting one field of a pair
        /// never touches the other, so keeping them in step is up to the calling code.
        /// </summary>
        ETagType _tag;
        ETagType _tagbak;
        string _title = string.Empty;
        string _titlebak = string.Empty;
        string _showurl = string.Empty;
        string _showurlbak = string.Empty;
        string _targeturl = string.Empty;
        string _targeturlbak = string.Empty;
        /// <summary>
        /// The three sub-path groups (H1x, Textx, PicxImg, SubpathUrlx for x = 1, 2, 3) share the
        /// same eight-field shape. Adding a group means adding, for each field, a backing field, a
        /// property, a Copy line, a constructor line and a SqlSet/SqlGet pair.
        /// </summary>
        string _subpathh11 = string.Empty;
        string _subpathh11bak = string.Empty;
        string _subpathtext1 = string.Empty;
        string _subpathtext1bak = string.Empty;
        string _pic1img = string.Empty;
        string _pic1imgbak = string.Empty;
        string _subpathurl1 = string.Empty;
        string _subpathurl1bak = string.Empty;
        string _subpathh12 = string.Empty;
        string _subpathh12bak = string.Empty;
        string _subpathtext2 = string.Empty;
        string _subpathtext2bak = string.Empty;
        string _pic2img = string.Empty;
        string _pic2imgbak = string.Empty;
        string _subpathurl2 = string.Empty;
        string _subpathurl2bak = string.Empty;
        string _subpathh13 = string.Empty;
        string _subpathh13bak = string.Empty;
        string _subpathtext3 = string.Empty;
        string _subpathtext3bak = string.Empty;
        string _pic3img = string.Empty;
        string _pic3imgbak = string.Empty;
        string _subpathurl3 = string.Empty;
        string _subpathurl3bak = string.Empty;
        /// <summary>
        /// The pause state is stored as EPause and crosses the SQL boundary as a short through
        /// SqlSetPause and SqlGetPause.
        /// </summary>
        EPause _pause;
        EPause _pausebak;
        long _repeat = 0;
        long _repeatbak = 0;
        /// <summary>
        /// _reason is the only string in this block without a Bak twin.
        /// </summary>
        string _reason = string.Empty;
        /// <summary>
        /// The library relation strings are kept as opaque text, and this class never parses them.
        /// Unlike the other pairs, the Bak field of each is declared before its working field.
        /// </summary>
        string _phonelibrelationsbak = string.Empty;
        string _phonelibrelations = string.Empty;
        string _applibrelationsbak = string.Empty;
        string _applibrelations = string.Empty;
        string _imagelibrelationsbak = string.Empty;
        string _imagelibrelations = string.Empty;
        /// <summary>
        /// Set to local DateTime.Now here and again in the constructor. No other setter refreshes
        /// it, so it changes only when LastUpdateTime, Copy or SqlSetLastUpdateTime writes it.
        /// </summary>
        DateTime _lastupdatetime = DateTime.Now;

        
        /// <summary>
        /// 唯一ID，非业务ID[useNotInInsert,useNotInUpdate]
        /// </summary>
        public virtual long UUID
        {
            // Every property below has this shape: the getter returns the backing field and the
            // setter stores the value, then raises PropertyChanged with the property name as a
            // string literal.
            get { return _uuid; } 
            set 
			{
				// The setter does not compare against the old value, so assigning the same UUID
				// again still raises PropertyChanged. It does no validation either, so zero or
				// negative values are stored as given.
				_uuid = value;
				// The name is a hand-written literal. If the property is renamed without changing
				// this string, listeners watching the new name are no longer notified.
				NotifyPropertyChanged("UUID"); 
			}
        }
        /// <summary>
        /// 当前ID，用于网络模式下，不一定唯一
        /// </summary>
        public virtual long ID
        {
            get { return _id; } 
            set 
			{
				// Storing an ID does not change UUID; the two identifiers are set independently.
				_id = value;
				NotifyPropertyChanged("ID"); 
			}
        }
        /// <summary>
        /// 计划UUID
        /// </summary>
        public virtual long PlanUUID
        {
            get { return _plan_uuid; } 
            set 
			{
				// PlanUUID and PlanID each raise their own event, so a caller that sets both
				// causes two notifications.
				_plan_uuid = value;
				NotifyPropertyChanged("PlanUUID"); 
			}
        }
        /// <summary>
        /// 计划ID
        /// </summary>
        public virtual long PlanID
        {
            get { return _plan_id; } 
            set 
			{
				_plan_id = value;
				NotifyPropertyChanged("PlanID"); 
			}
        }
        /// <summary>
        /// 组的UUID
        /// </summary>
        public virtual long GroupUUID
        {
            get { return _group_uuid; } 
            set 
			{
				// Like the plan pair, GroupUUID and GroupID are not derived from each other.
				_group_uuid = value;
				NotifyPropertyChanged("GroupUUID"); 
			}
        }
        /// <summary>
        /// 组的ID
        /// </summary>
        public virtual long GroupID
        {
            get { return _group_id; } 
            set 
			{
				_group_id = value;
				NotifyPropertyChanged("GroupID"); 
			}
        }
        /// <summary>
        /// 冲突检测状态[0未检测,大于0的检测到冲突条数]
        /// </summary>
        public virtual int ConflictsStatus
        {
            get { return _conflictsstatus; } 
            set 
			{
				// Any int is accepted here, including negatives, which the documented 0 /
				// greater-than-0 convention does not cover.
				_conflictsstatus = value;
				NotifyPropertyChanged("ConflictsStatus"); 
			}
        }
        /// <summary>
        /// 重复检测状态[0未检测,大于0的检测到重复条数]
        /// </summary>
        public virtual int RepeatStatus
        {
            get { return _repeatstatus; } 
            set 
			{
				// This count is independent of Repeat and RepeatBak: this setter changes only
				// _repeatstatus.
				_repeatstatus = value;
				NotifyPropertyChanged("RepeatStatus"); 
			}
        }
        /// <summary>
        /// 在线状态
        /// </summary>
        public virtual EOnlineStatus OnlineStatus
        {
            get { return _onlinestatus; } 
            set 
			{
				// Any EOnlineStatus value is stored, including values outside the declared
				// members. SqlGetOnlineStatus later writes it as its short value.
				_onlinestatus = value;
				NotifyPropertyChanged("OnlineStatus"); 
			}
        }
        /// <summary>
        /// 本地状态
        /// </summary>
        public virtual string LocalStatus
        {
            get { return _localstatus; } 
            set 
			{
				// A free-form string; no set of allowed values is enforced here.
				_localstatus = value;
				NotifyPropertyChanged("LocalStatus"); 
			}
        }
        /// <summary>
        /// 标识
        /// </summary>
        public virtual ETagType Tag
        {
            get { return _tag; } 
            set 
			{
				// Setting Tag leaves TagBak unchanged. The class keeps no dirty flag, so comparing
				// Tag with TagBak is how a change can be detected from this object alone.
				_tag = value;
				NotifyPropertyChanged("Tag"); 
			}
        }
        /// <summary>
        /// 备份标识
        /// </summary>
        public virtual ETagType TagBak
        {
            get { return _tagbak; } 
            set 
			{
				// TagBak raises its own event under the name "TagBak", separate from Tag.
				_tagbak = value;
				NotifyPropertyChanged("TagBak"); 
			}
        }
        /// <summary>
        /// 标题
        /// </summary>
        public virtual string Title
        {
            get { return _title; } 
            set 
			{
				// Title and TitleBak are independent. Editing Title does not save the previous
				// value into TitleBak; a caller has to copy it first if it wants a backup.
				_title = value;
				NotifyPropertyChanged("Title"); 
			}
        }
        /// <summary>
        /// 备份原标题
        /// </summary>
        public virtual string TitleBak
        {
            get { return _titlebak; } 
            set 
			{
				// A null value assigned here is stored as null. Only the constructor and
				// SqlSetTitleBak guarantee a non-null string.
				_titlebak = value;
				NotifyPropertyChanged("TitleBak"); 
			}
        }
        /// <summary>
        /// 显示文案URL
        /// </summary>
        public virtual string ShowUrl
        {
            get { return _showurl; } 
            set 
			{
				// ShowUrl is stored as plain text; the setter does not validate URL format.
				_showurl = value;
				NotifyPropertyChanged("ShowUrl"); 
			}
        }
        /// <summary>
        /// 备份原显示URL
        /// </summary>
        public virtual string ShowUrlBak
        {
            get { return _showurlbak; } 
            set 
			{
				// The backup is written only by this setter, Copy or SqlSetShowUrlBak.
				_showurlbak = value;
				NotifyPropertyChanged("ShowUrlBak"); 
			}
        }
        /// <summary>
        /// 目标URL
        /// </summary>
        public virtual string TargetUrl
        {
            get { return _targeturl; } 
            set 
			{
				// TargetUrl is not checked against ShowUrl or any sub-path URL.
				_targeturl = value;
				NotifyPropertyChanged("TargetUrl"); 
			}
        }
        /// <summary>
        /// 备份原目标URL
        /// </summary>
        public virtual string TargetUrlBak
        {
            get { return _targeturlbak; } 
            set 
			{
				// Same pattern as the other Bak setters: store the value, then notify under the
				// Bak name.
				_targeturlbak = value;
				NotifyPropertyChanged("TargetUrlBak"); 
			}
        }
        /// <summary>
        /// 子地址
        /// </summary>
        public virtual string SubpathH11
        {
            get { return _subpathh11; } 
            set 
			{
				// Each sub-path slot is made of SubpathH1x, SubpathTextx, PicxImg and SubpathUrlx.
				// The class does not require a slot to be fully filled, so any of its four strings
				// may be empty on its own.
				_subpathh11 = value;
				NotifyPropertyChanged("SubpathH11"); 
			}
        }
        /// <summary>
        /// 备份原子地址
        /// </summary>
        public virtual string SubpathH11Bak
        {
            get { return _subpathh11bak; } 
            set 
			{
				_subpathh11bak = value;
				NotifyPropertyChanged("SubpathH11Bak"); 
			}
        }
        /// <summary>
        /// 备标题
        /// </summary>
        public virtual string SubpathText1
        {
            get { return _subpathtext1; } 
            set 
			{
				// SubpathText1 and its Bak twin are paired in the same way as Title and TitleBak.
				_subpathtext1 = value;
				NotifyPropertyChanged("SubpathText1"); 
			}
        }
        /// <summary>
        /// 备份原备标题
        /// </summary>
        public virtual string SubpathText1Bak
        {
            get { return _subpathtext1bak; } 
            set 
			{
				_subpathtext1bak = value;
				NotifyPropertyChanged("SubpathText1Bak"); 
			}
        }
        /// <summary>
        /// 图片1
        /// </summary>
        public virtual string Pic1Img
        {
            get { return _pic1img; } 
            set 
			{
				// Pic1Img holds the picture reference as a string. The class does not load or
				// check the image.
				_pic1img = value;
				NotifyPropertyChanged("Pic1Img"); 
			}
        }
        /// <summary>
        /// 备份原图片1
        /// </summary>
        public virtual string Pic1ImgBak
        {
            get { return _pic1imgbak; } 
            set 
			{
				_pic1imgbak = value;
				NotifyPropertyChanged("Pic1ImgBak"); 
			}
        }
        /// <summary>
        /// 跳转1URL
        /// </summary>
        public virtual string SubpathUrl1
        {
            get { return _subpathurl1; } 
            set 
			{
				// A slot's URL is stored independently of its heading, text and picture.
				_subpathurl1 = value;
				NotifyPropertyChanged("SubpathUrl1"); 
			}
        }
        /// <summary>
        /// 备份原跳转1URL
        /// </summary>
        public virtual string SubpathUrl1Bak
        {
            get { return _subpathurl1bak; } 
            set 
			{
				_subpathurl1bak = value;
				NotifyPropertyChanged("SubpathUrl1Bak"); 
			}
        }
        /// <summary>
        /// 子地址2
        /// </summary>
        public virtual string SubpathH12
        {
            get { return _subpathh12; } 
            set 
			{
				// Slot 2 mirrors slot 1 field for field.
				_subpathh12 = value;
				NotifyPropertyChanged("SubpathH12"); 
			}
        }
        /// <summary>
        /// 备份原子地址2
        /// </summary>
        public virtual string SubpathH12Bak
        {
            get { return _subpathh12bak; } 
            set 
			{
				_subpathh12bak = value;
				NotifyPropertyChanged("SubpathH12Bak"); 
			}
        }
        /// <summary>
        /// 备标题2
        /// </summary>
        public virtual string SubpathText2
        {
            get { return _subpathtext2; } 
            set 
			{
				_subpathtext2 = value;
				NotifyPropertyChanged("SubpathText2"); 
			}
        }
        /// <summary>
        /// 备份原备标题2
        /// </summary>
        public virtual string SubpathText2Bak
        {
            get { return _subpathtext2bak; } 
            set 
			{
				_subpathtext2bak = value;
				NotifyPropertyChanged("SubpathText2Bak"); 
			}
        }
        /// <summary>
        /// 图片2
        /// </summary>
        public virtual string Pic2Img
        {
            get { return _pic2img; } 
            set 
			{
				// Pic2Img follows the same rules as Pic1Img.
				_pic2img = value;
				NotifyPropertyChanged("Pic2Img"); 
			}
        }
        /// <summary>
        /// 备份原图片2
        /// </summary>
        public virtual string Pic2ImgBak
        {
            get { return _pic2imgbak; } 
            set 
			{
				_pic2imgbak = value;
				NotifyPropertyChanged("Pic2ImgBak"); 
			}
        }
        /// <summary>
        /// 跳转2URL
        /// </summary>
        public virtual string SubpathUrl2
        {
            get { return _subpathurl2; } 
            set 
			{
				_subpathurl2 = value;
				NotifyPropertyChanged("SubpathUrl2"); 
			}
        }
        /// <summary>
        /// 备份原跳转2URL
        /// </summary>
        public virtual string SubpathUrl2Bak
        {
            get { return _subpathurl2bak; } 
            set 
			{
				_subpathurl2bak = value;
				NotifyPropertyChanged("SubpathUrl2Bak"); 
			}
        }
        /// <summary>
        /// 子地址3
        /// </summary>
        public virtual string SubpathH13
        {
            get { return _subpathh13; } 
            set 
			{
				// Slot 3 mirrors slots 1 and 2.
				_subpathh13 = value;
				NotifyPropertyChanged("SubpathH13"); 
			}
        }
        /// <summary>
        /// 备份原子地址3
        /// </summary>
        public virtual string SubpathH13Bak
        {
            get { return _subpathh13bak; } 
            set 
			{
				_subpathh13bak = value;
				NotifyPropertyChanged("SubpathH13Bak"); 
			}
        }
        /// <summary>
        /// 备标题3
        /// </summary>
        public virtual string SubpathText3
        {
            get { return _subpathtext3; } 
            set 
			{
				_subpathtext3 = value;
				NotifyPropertyChanged("SubpathText3"); 
			}
        }
        /// <summary>
        /// 备份原备标题3
        /// </summary>
        public virtual string SubpathText3Bak
        {
            get { return _subpathtext3bak; } 
            set 
			{
				_subpathtext3bak = value;
				NotifyPropertyChanged("SubpathText3Bak"); 
			}
        }
        /// <summary>
        /// 图片3
        /// </summary>
        public virtual string Pic3Img
        {
            get { return _pic3img; } 
            set 
			{
				// Pic3Img follows the same rules as the other pictures.
				_pic3img = value;
				NotifyPropertyChanged("Pic3Img"); 
			}
        }
        /// <summary>
        /// 备份原图片3
        /// </summary>
        public virtual string Pic3ImgBak
        {
            get { return _pic3imgbak; } 
            set 
			{
				_pic3imgbak = value;
				NotifyPropertyChanged("Pic3ImgBak"); 
			}
        }
        /// <summary>
        /// 跳转3URL
        /// </summary>
        public virtual string SubpathUrl3
        {
            get { return _subpathurl3; } 
            set 
			{
				_subpathurl3 = value;
				NotifyPropertyChanged("SubpathUrl3"); 
			}
        }
        /// <summary>
        /// 备份原跳转3URL
        /// </summary>
        public virtual string SubpathUrl3Bak
        {
            get { return _subpathurl3bak; } 
            set 
			{
				_subpathurl3bak = value;
				NotifyPropertyChanged("SubpathUrl3Bak"); 
			}
        }
        /// <summary>
        /// 状态
        /// </summary>
        public virtual EPause Pause
        {
            get { return _pause; } 
            set 
			{
				// Any EPause value is stored. PauseBak keeps its value until it is set separately.
				_pause = value;
				NotifyPropertyChanged("Pause"); 
			}
        }
        /// <summary>
        /// 备份状态
        /// </summary>
        public virtual EPause PauseBak
        {
            get { return _pausebak; } 
            set 
			{
				// The pause backup raises its own "PauseBak" event.
				_pausebak = value;
				NotifyPropertyChanged("PauseBak"); 
			}
        }
        /// <summary>
        /// 重复
        /// </summary>
        public virtual long Repeat
        {
            get { return _repeat; } 
            set 
			{
				// Repeat is a long, while RepeatStatus is an int. The two are stored and notified
				// separately.
				_repeat = value;
				NotifyPropertyChanged("Repeat"); 
			}
        }
        /// <summary>
        /// 备原重复
        /// </summary>
        public virtual long RepeatBak
        {
            get { return _repeatbak; } 
            set 
			{
				// RepeatBak goes to the database through SqlGetRepeatBak as a long, unchanged.
				_repeatbak = value;
				NotifyPropertyChanged("RepeatBak"); 
			}
        }
        /// <summary>
        /// 操作原因
        /// </summary>
        public virtual string Reason
        {
            get { return _reason; } 
            set 
			{
				// Reason has no backup twin, so overwriting it loses the earlier text.
				_reason = value;
				NotifyPropertyChanged("Reason"); 
			}
        }
        /// <summary>
        /// 备份含素材库信息
        /// </summary>
        public virtual string PhoneLibRelationsBak
        {
            get { return _phonelibrelationsbak; } 
            set 
			{
				// The Bak relation setters work exactly like the working ones. Neither kind
				// interprets the string.
				_phonelibrelationsbak = value;
				NotifyPropertyChanged("PhoneLibRelationsBak"); 
			}
        }
        /// <summary>
        /// 含素材库信息
        /// </summary>
        public virtual string PhoneLibRelations
        {
            get { return _phonelibrelations; } 
            set 
			{
				// Stores the relation text as given. An empty string and null are both accepted.
				_phonelibrelations = value;
				NotifyPropertyChanged("PhoneLibRelations"); 
			}
        }
        /// <summary>
        /// 备份含素材图集库信息
        /// </summary>
        public virtual string AppLibRelationsBak
        {
            get { return _applibrelationsbak; } 
            set 
			{
				// Same store-and-notify pattern as the phone library pair.
				_applibrelationsbak = value;
				NotifyPropertyChanged("AppLibRelationsBak"); 
			}
        }
        /// <summary>
        /// 含素材图集库信息
        /// </summary>
        public virtual string AppLibRelations
        {
            get { return _applibrelations; } 
            set 
			{
				// AppLibRelations is not linked to AppLibRelationsBak.
				_applibrelations = value;
				NotifyPropertyChanged("AppLibRelations"); 
			}
        }
        /// <summary>
        /// 备份含素材图片库信息
        /// </summary>
        public virtual string ImageLibRelationsBak
        {
            get { return _imagelibrelationsbak; } 
            set 
			{
				// Image library backup, same pattern.
				_imagelibrelationsbak = value;
				NotifyPropertyChanged("ImageLibRelationsBak"); 
			}
        }
        /// <summary>
        /// 含素材图片库信息
        /// </summary>
        public virtual string ImageLibRelations
        {
            get { return _imagelibrelations; } 
            set 
			{
				// Image library working value, same pattern.
				_imagelibrelations = value;
				NotifyPropertyChanged("ImageLibRelations"); 
			}
        }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public virtual DateTime LastUpdateTime
        {
            get { return _lastupdatetime; } 
            set 
			{
				// The setter does not stamp the current time. The value stays whatever the caller,
				// Copy or the SQL loader last put here.
				_lastupdatetime = value;
				NotifyPropertyChanged("LastUpdateTime"); 
			}
        }
        #endregion

		#region INotifyPropertyChanged 成员
		/// <summary>
		/// Table name used with this record, shared by every instance.
		/// </summary>
		public static readonly string TableName = "JW_SeniorBooth";
		/// <summary>
		/// The field reference is readonly, but the list itself can still be changed. It is a
		/// single instance shared by every caller, holding the one key column "UUID".
		/// </summary>
		public static readonly List<string> Primarykey = new List<string>(){"UUID"};

        /// <summary>
        /// Listeners subscribe here; every property setter and nothing else in this class calls
        /// NotifyPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event field is null, so the check skips raising and nothing
            // happens.
            if (PropertyChanged != null)
            {
                // Handlers run synchronously on the thread that called the setter, before the
                // setter returns.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
		#endregion

		#region 外部复制
        /// <summary>
        /// 外部复制
        /// </summary>
        public virtual void Copy(JW_SeniorBooth aSource)
        {
            // A null source makes Copy do nothing: no exception and no events.
            if (aSource != null)
            {
                // Every assignment goes through a setter, so Copy raises one event per property. A
                // handler reacting to the early UUID event still sees the later properties holding
                // the target's old values.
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
                // Strings are assigned by reference. Because .NET strings are immutable, a later
                // edit on either instance replaces its own string and does not affect the other.
                this.Title = aSource.Title;
                this.TitleBak = aSource.TitleBak;
                this.ShowUrl = aSource.ShowUrl;
                this.ShowUrlBak = aSource.ShowUrlBak;
                this.TargetUrl = aSource.TargetUrl;
                this.TargetUrlBak = aSource.TargetUrlBak;
                this.SubpathH11 = aSource.SubpathH11;
                this.SubpathH11Bak = aSource.SubpathH11Bak;
                this.SubpathText1 = aSource.SubpathText1;
                this.SubpathText1Bak = aSource.SubpathText1Bak;
                this.Pic1Img = aSource.Pic1Img;
                this.Pic1ImgBak = aSource.Pic1ImgBak;
                this.SubpathUrl1 = aSource.SubpathUrl1;
                this.SubpathUrl1Bak = aSource.SubpathUrl1Bak;
                this.SubpathH12 = aSource.SubpathH12;
                this.SubpathH12Bak = aSource.SubpathH12Bak;
                this.SubpathText2 = aSource.SubpathText2;
                this.SubpathText2Bak = aSource.SubpathText2Bak;
                this.Pic2Img = aSource.Pic2Img;
                this.Pic2ImgBak = aSource.Pic2ImgBak;
                this.SubpathUrl2 = aSource.SubpathUrl2;
                this.SubpathUrl2Bak = aSource.SubpathUrl2Bak;
                this.SubpathH13 = aSource.SubpathH13;
                this.SubpathH13Bak = aSource.SubpathH13Bak;
                this.SubpathText3 = aSource.SubpathText3;
                this.SubpathText3Bak = aSource.SubpathText3Bak;
                this.Pic3Img = aSource.Pic3Img;
                this.Pic3ImgBak = aSource.Pic3ImgBak;
                this.SubpathUrl3 = aSource.SubpathUrl3;
                this.SubpathUrl3Bak = aSource.SubpathUrl3Bak;
                // Enum values copy as plain values, including any values outside the declared
                // members.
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
                // LastUpdateTime is copied as is, not reset to now, so the target keeps the
                // source's timestamp.
                this.LastUpdateTime = aSource.LastUpdateTime;
            }
        }
		#endregion

		#region 重写构造函数
        /// <summary>
        /// The constructor sets fields directly, so a new object raises no PropertyChanged events
        /// while it is being built.
        /// </summary>
        public JW_SeniorBooth()
        {
            // These assignments give the same values as the field initializers, so both places
            // need to change together if a default changes.
            _onlinestatus = EOnlineStatus.None;
            _localstatus = String.Empty;
            _title = String.Empty;
            _titlebak = String.Empty;
            _showurl = String.Empty;
            _showurlbak = String.Empty;
            _targeturl = String.Empty;
            _targeturlbak = String.Empty;
            _subpathh11 = String.Empty;
            _subpathh11bak = String.Empty;
            _subpathtext1 = String.Empty;
            _subpathtext1bak = String.Empty;
            _pic1img = String.Empty;
            _pic1imgbak = String.Empty;
            _subpathurl1 = String.Empty;
            _subpathurl1bak = String.Empty;
            _subpathh12 = String.Empty;
            _subpathh12bak = String.Empty;
            _subpathtext2 = String.Empty;
            _subpathtext2bak = String.Empty;
            _pic2img = String.Empty;
            _pic2imgbak = String.Empty;
            _subpathurl2 = String.Empty;
            _subpathurl2bak = String.Empty;
            _subpathh13 = String.Empty;
            _subpathh13bak = String.Empty;
            _subpathtext3 = String.Empty;
            _subpathtext3bak = String.Empty;
            _pic3img = String.Empty;
            _pic3imgbak = String.Empty;
            _subpathurl3 = String.Empty;
            _subpathurl3bak = String.Empty;
            _reason = String.Empty;
            _phonelibrelationsbak = String.Empty;
            _phonelibrelations = String.Empty;
            _applibrelationsbak = String.Empty;
            _applibrelations = String.Empty;
            _imagelibrelationsbak = String.Empty;
            _imagelibrelations = String.Empty;
            // The timestamp is taken a second time here, so it reflects the moment the constructor
            // body runs.
            _lastupdatetime = DateTime.Now;
        }
		#endregion
		
		#region SQL数据库操作属性
        /// <summary>
        /// Every SqlSet method writes its backing field directly and raises no event, so loading
        /// rows through these methods leaves bound listeners unaware. Convert.ToInt64 turns null
        /// into 0, throws InvalidCastException on DBNull.Value, and parses numeric strings with the
        /// current culture.
        /// </summary>
        public virtual void SqlSetUUID(object value)
        {
            _uuid = Convert.ToInt64(value);
        }
        public virtual void SqlSetID(object value)
        {
            // Given a double, Convert.ToInt64 rounds to the nearest even integer, so 2.5 becomes 2
            // and 3.5 becomes 4.
            _id = Convert.ToInt64(value);
        }
        public virtual void SqlSetPlanUUID(object value)
        {
            _plan_uuid = Convert.ToInt64(value);
        }
        public virtual void SqlSetPlanID(object value)
        {
            _plan_id = Convert.ToInt64(value);
        }
        public virtual void SqlSetGroupUUID(object value)
        {
            _group_uuid = Convert.ToInt64(value);
        }
        public virtual void SqlSetGroupID(object value)
        {
            _group_id = Convert.ToInt64(value);
        }
        public virtual void SqlSetConflictsStatus(object value)
        {
            // Convert.ToInt32 throws OverflowException when a long value does not fit in an int.
            _conflictsstatus = Convert.ToInt32(value);
        }
        public virtual void SqlSetRepeatStatus(object value)
        {
            _repeatstatus = Convert.ToInt32(value);
        }
        public virtual void SqlSetOnlineStatus(object value)
        {
            // The (short) cast is an unboxing, so value must be a boxed Int16. A boxed int such as
            // 1 throws InvalidCastException, null throws NullReferenceException, and DBNull.Value
            // throws InvalidCastException.
            _onlinestatus = (EOnlineStatus)((short)value);
        }
        public virtual void SqlSetLocalStatus(object value)
        {
            // Convert.ToString returns string.Empty for null, and DBNull.Value also converts to an
            // empty string, so a NULL column loads as "".
            _localstatus = Convert.ToString(value);
        }
        public virtual void SqlSetTag(object value)
        {
            // Tag has the same boxed-short requirement as OnlineStatus.
            _tag = (ETagType)((short)value);
        }
        public virtual void SqlSetTagBak(object value)
        {
            // TagBak is unboxed the same way.
            _tagbak = (ETagType)((short)value);
        }
        public virtual void SqlSetTitle(object value)
        {
            // Every string SqlSet below uses Convert.ToString, so each maps null and DBNull to an
            // empty string the same way.
            _title = Convert.ToString(value);
        }
        public virtual void SqlSetTitleBak(object value)
        {
            _titlebak = Convert.ToString(value);
        }
        public virtual void SqlSetShowUrl(object value)
        {
            _showurl = Convert.ToString(value);
        }
        public virtual void SqlSetShowUrlBak(object value)
        {
            _showurlbak = Convert.ToString(value);
        }
        public virtual void SqlSetTargetUrl(object value)
        {
            _targeturl = Convert.ToString(value);
        }
        public virtual void SqlSetTargetUrlBak(object value)
        {
            _targeturlbak = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathH11(object value)
        {
            _subpathh11 = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathH11Bak(object value)
        {
            _subpathh11bak = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathText1(object value)
        {
            _subpathtext1 = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathText1Bak(object value)
        {
            _subpathtext1bak = Convert.ToString(value);
        }
        public virtual void SqlSetPic1Img(object value)
        {
            _pic1img = Convert.ToString(value);
        }
        public virtual void SqlSetPic1ImgBak(object value)
        {
            _pic1imgbak = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathUrl1(object value)
        {
            _subpathurl1 = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathUrl1Bak(object value)
        {
            _subpathurl1bak = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathH12(object value)
        {
            _subpathh12 = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathH12Bak(object value)
        {
            _subpathh12bak = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathText2(object value)
        {
            _subpathtext2 = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathText2Bak(object value)
        {
            _subpathtext2bak = Convert.ToString(value);
        }
        public virtual void SqlSetPic2Img(object value)
        {
            _pic2img = Convert.ToString(value);
        }
        public virtual void SqlSetPic2ImgBak(object value)
        {
            _pic2imgbak = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathUrl2(object value)
        {
            _subpathurl2 = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathUrl2Bak(object value)
        {
            _subpathurl2bak = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathH13(object value)
        {
            _subpathh13 = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathH13Bak(object value)
        {
            _subpathh13bak = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathText3(object value)
        {
            _subpathtext3 = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathText3Bak(object value)
        {
            _subpathtext3bak = Convert.ToString(value);
        }
        public virtual void SqlSetPic3Img(object value)
        {
            _pic3img = Convert.ToString(value);
        }
        public virtual void SqlSetPic3ImgBak(object value)
        {
            _pic3imgbak = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathUrl3(object value)
        {
            _subpathurl3 = Convert.ToString(value);
        }
        public virtual void SqlSetSubpathUrl3Bak(object value)
        {
            _subpathurl3bak = Convert.ToString(value);
        }
        public virtual void SqlSetPause(object value)
        {
            // Pause requires a boxed short, like the other enum setters.
            _pause = (EPause)((short)value);
        }
        public virtual void SqlSetPauseBak(object value)
        {
            // PauseBak is unboxed the same way.
            _pausebak = (EPause)((short)value);
        }
        public virtual void SqlSetRepeat(object value)
        {
            // Repeat loads through Convert.ToInt64, with the same null and DBNull behavior as
            // SqlSetUUID.
            _repeat = Convert.ToInt64(value);
        }
        public virtual void SqlSetRepeatBak(object value)
        {
            _repeatbak = Convert.ToInt64(value);
        }
        public virtual void SqlSetReason(object value)
        {
            _reason = Convert.ToString(value);
        }
        public virtual void SqlSetPhoneLibRelationsBak(object value)
        {
            _phonelibrelationsbak = Convert.ToString(value);
        }
        public virtual void SqlSetPhoneLibRelations(object value)
        {
            _phonelibrelations = Convert.ToString(value);
        }
        public virtual void SqlSetAppLibRelationsBak(object value)
        {
            _applibrelationsbak = Convert.ToString(value);
        }
        public virtual void SqlSetAppLibRelations(object value)
        {
            _applibrelations = Convert.ToString(value);
        }
        public virtual void SqlSetImageLibRelationsBak(object value)
        {
            _imagelibrelationsbak = Convert.ToString(value);
        }
        public virtual void SqlSetImageLibRelations(object value)
        {
            _imagelibrelations = Convert.ToString(value);
        }
        public virtual void SqlSetLastUpdateTime(object value)
        {
            // Convert.ToDateTime returns DateTime.MinValue for null, throws InvalidCastException
            // on DBNull.Value, and parses strings with the current culture.
            _lastupdatetime = Convert.ToDateTime(value);
        }
        /// <summary>
        /// Every SqlGet method returns the raw backing field without conversion or notification.
        /// These values mirror what the matching SqlSet method accepts.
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
            return _plan_uuid;
        }
        public virtual long SqlGetPlanID()
        {
            return _plan_id;
        }
        public virtual long SqlGetGroupUUID()
        {
            return _group_uuid;
        }
        public virtual long SqlGetGroupID()
        {
            return _group_id;
        }
        public virtual int SqlGetConflictsStatus()
        {
            return _conflictsstatus;
        }
        public virtual int SqlGetRepeatStatus()
        {
            return _repeatstatus;
        }
        /// <summary>
        /// The enum is cast to short. SqlSetOnlineStatus unboxes exactly a short, so the value read
        /// back from the store must come back as a boxed Int16 for the round trip to work.
        /// </summary>
        public virtual short SqlGetOnlineStatus()
        {
            return (short)_onlinestatus;
        }
        public virtual string SqlGetLocalStatus()
        {
            // A string SqlGet can return null if null was assigned through the property, even
            // though SqlSet never stores null.
            return _localstatus;
        }
        public virtual short SqlGetTag()
        {
            // Tag goes out as short, matching SqlSetTag.
            return (short)_tag;
        }
        public virtual short SqlGetTagBak()
        {
            return (short)_tagbak;
        }
        public virtual string SqlGetTitle()
        {
            return _title;
        }
        public virtual string SqlGetTitleBak()
        {
            return _titlebak;
        }
        public virtual string SqlGetShowUrl()
        {
            return _showurl;
        }
        public virtual string SqlGetShowUrlBak()
        {
            return _showurlbak;
        }
        public virtual string SqlGetTargetUrl()
        {
            return _targeturl;
        }
        public virtual string SqlGetTargetUrlBak()
        {
            return _targeturlbak;
        }
        public virtual string SqlGetSubpathH11()
        {
            return _subpathh11;
        }
        public virtual string SqlGetSubpathH11Bak()
        {
            return _subpathh11bak;
        }
        public virtual string SqlGetSubpathText1()
        {
            return _subpathtext1;
        }
        public virtual string SqlGetSubpathText1Bak()
        {
            return _subpathtext1bak;
        }
        public virtual string SqlGetPic1Img()
        {
            return _pic1img;
        }
        public virtual string SqlGetPic1ImgBak()
        {
            return _pic1imgbak;
        }
        public virtual string SqlGetSubpathUrl1()
        {
            return _subpathurl1;
        }
        public virtual string SqlGetSubpathUrl1Bak()
        {
            return _subpathurl1bak;
        }
        public virtual string SqlGetSubpathH12()
        {
            return _subpathh12;
        }
        public virtual string SqlGetSubpathH12Bak()
        {
            return _subpathh12bak;
        }
        public virtual string SqlGetSubpathText2()
        {
            return _subpathtext2;
        }
        public virtual string SqlGetSubpathText2Bak()
        {
            return _subpathtext2bak;
        }
        public virtual string SqlGetPic2Img()
        {
            return _pic2img;
        }
        public virtual string SqlGetPic2ImgBak()
        {
            return _pic2imgbak;
        }
        public virtual string SqlGetSubpathUrl2()
        {
            return _subpathurl2;
        }
        public virtual string SqlGetSubpathUrl2Bak()
        {
            return _subpathurl2bak;
        }
        public virtual string SqlGetSubpathH13()
        {
            return _subpathh13;
        }
        public virtual string SqlGetSubpathH13Bak()
        {
            return _subpathh13bak;
        }
        public virtual string SqlGetSubpathText3()
        {
            return _subpathtext3;
        }
        public virtual string SqlGetSubpathText3Bak()
        {
            return _subpathtext3bak;
        }
        public virtual string SqlGetPic3Img()
        {
            return _pic3img;
        }
        public virtual string SqlGetPic3ImgBak()
        {
            return _pic3imgbak;
        }
        public virtual string SqlGetSubpathUrl3()
        {
            return _subpathurl3;
        }
        public virtual string SqlGetSubpathUrl3Bak()
        {
            return _subpathurl3bak;
        }
        /// <summary>
        /// Pause goes out as short, matching SqlSetPause.
        /// </summary>
        public virtual short SqlGetPause()
        {
            return (short)_pause;
        }
        public virtual short SqlGetPauseBak()
        {
            return (short)_pausebak;
        }
        public virtual long SqlGetRepeat()
        {
            return _repeat;
        }
        public virtual long SqlGetRepeatBak()
        {
            return _repeatbak;
        }
        public virtual string SqlGetReason()
        {
            return _reason;
        }
        public virtual string SqlGetPhoneLibRelationsBak()
        {
            return _phonelibrelationsbak;
        }
        public virtual string SqlGetPhoneLibRelations()
        {
            return _phonelibrelations;
        }
        public virtual string SqlGetAppLibRelationsBak()
        {
            return _applibrelationsbak;
        }
        public virtual string SqlGetAppLibRelations()
        {
            return _applibrelations;
        }
        public virtual string SqlGetImageLibRelationsBak()
        {
            return _imagelibrelationsbak;
        }
        public virtual string SqlGetImageLibRelations()
        {
            return _imagelibrelations;
        }
        /// <summary>
        /// Returns the stored timestamp as is, with its DateTimeKind unchanged.
        /// </summary>
        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _lastupdatetime;
        }
		#endregion
	}
}
