using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_SeniorHeaderAtlas 抬头模版
    /// </summary>
    public class JW_SeniorHeaderAtlas : INotifyPropertyChanged
    {
        #region TableName And Primarykey
        /// <summary>
        /// 表名
        /// </summary>
        public static readonly string TableName = "JW_SeniorHeaderAtlas";
        /// <summary>
        /// 主键
        /// </summary>
        public static readonly List<string> Primarykey = new List<string>() { "UUID" };
        #endregion

        #region Private Member
        /// <summary>
        /// UUID List:UUID
        /// </summary>
        private long _UUID__ = 0;
        /// <summary>
        /// ID List:ID
        /// </summary>
        private long _ID__ = 0;
        /// <summary>
        /// 广告计划UUID List:广告计划ID
        /// </summary>
        private long _PlanUUID__ = 0;
        /// <summary>
        /// 广告计划ID List:计划ID
        /// </summary>
        private long _PlanID__ = 0;
        /// <summary>
        /// 广告批次UUID List:推广单元UUID
        /// </summary>
        private long _GroupUUID__ = 0;
        /// <summary>
        /// 广告批次ID List:推广单元ID
        /// </summary>
        private long _GroupID__ = 0;
        /// <summary>
        /// 冲突状态 List:冲突状态
        /// </summary>
        private int _ConflictsStatus__ = 0;
        /// <summary>
        /// 重复状态 List:重复状态
        /// </summary>
        private int _RepeatStatus__ = 0;
        /// <summary>
        /// 在线状态 List:在线状态
        /// </summary>
        private CommEnum.EOnlineStatus _OnlineStatus__;
        /// <summary>
        /// 本地状态 List:本地状态
        /// </summary>
        private string _LocalStatus__;
        /// <summary>
        /// 该字段标签状态 List:标签
        /// </summary>
        private Editor.Domain.CommEnum.ETagType _Tag__;
        /// <summary>
        /// 该字段标签状态 List:专属标签(备份)
        /// </summary>
        private Editor.Domain.CommEnum.ETagType _TagBak__;
        /// <summary>
        /// 抬头标题 List:抬头标题
        /// </summary>
        private string _Title__;
        /// <summary>
        /// 抬头标题 List:抬头标题（备份）
        /// </summary>
        private string _TitleBak__;
        /// <summary>
        /// 抬头描述 List:抬头描述
        /// </summary>
        private string _DescText__;
        /// <summary>
        /// 抬头描述 List:抬头描述（备份）
        /// </summary>
        private string _DescTextBak__;
        /// <summary>
        /// 显示链接 List:显示链接
        /// </summary>
        private string _ShowUrl__;
        /// <summary>
        /// 显示链接 List:显示链接（备份）
        /// </summary>
        private string _ShowUrlBak__;
        /// <summary>
        /// 目标链接 List:目标链接
        /// </summary>
        private string _TargetUrl__;
        /// <summary>
        /// 目标链接 List:目标链接（备份）
        /// </summary>
        private string _TargetUrlBak__;
        /// <summary>
        /// 1 List:1
        /// </summary>
        private string _Text1__;
        /// <summary>
        /// 1 List:1（备份）
        /// </summary>
        private string _Text1Bak__;
        /// <summary>
        /// 2 List:2
        /// </summary>
        private string _Text2__;
        /// <summary>
        /// 2 List:2（备份）
        /// </summary>
        private string _Text2Bak__;
        /// <summary>
        /// 3 List:3
        /// </summary>
        private string _Text3__;
        /// <summary>
        /// 3 List:3（备份）
        /// </summary>
        private string _Text3Bak__;
        /// <summary>
        /// 主图1 List:主图1
        /// </summary>
        private string _PicImg1__;
        /// <summary>
        /// 主图1 List:主图1（备份）
        /// </summary>
        private string _PicImg1Bak__;
        /// <summary>
        /// 主图2 List:主图2
        /// </summary>
        private string _PicImg2__;
        /// <summary>
        /// 主图2 List:主图2（备份）
        /// </summary>
        private string _PicImg2Bak__;
        /// <summary>
        /// 主图3 List:主图3
        /// </summary>
        private string _PicImg3__;
        /// <summary>
        /// 主图3 List:主图3（备份）
        /// </summary>
        private string _PicImg3Bak__;
        /// <summary>
        /// 暂停 List:暂停
        /// </summary>
        private Editor.Domain.CommEnum.EPause _Pause__;
        /// <summary>
        /// 暂停 List:暂停（备份）
        /// </summary>
        private Editor.Domain.CommEnum.EPause _PauseBak__;
        /// <summary>
        /// 例如 创意不通过、账户不通过 List:托管内部暂停原因
        /// </summary>
        private long _Repeat__ = 0;
        /// <summary>
        /// 例如 创意不通过、账户不通过 List:托管内部暂停原因备份
        /// </summary>
        private long _RepeatBak__ = 0;
        /// <summary>
        /// 暂停原因 List:暂停原因
        /// </summary>
        private string _Reason__;
        /// <summary>
        /// 手机号码库UUID(备份) List:手机号码库UUID(备份)
        /// </summary>
        private string _PhoneLibRelationsBak__;
        /// <summary>
        /// 手机号码库UUID List:手机号码库UUID
        /// </summary>
        private string _PhoneLibRelations__;
        /// <summary>
        /// 应用库UUID(备份) List:应用库UUID(备份)
        /// </summary>
        private string _AppLibRelationsBak__;
        /// <summary>
        /// 应用库UUID  List:应用库UUID 
        /// </summary>
        private string _AppLibRelations__;
        /// <summary>
        /// 图片库UUID(备份) List:图片库UUID(备份)
        /// </summary>
        private string _ImageLibRelationsBak__;
        /// <summary>
        /// 图片库UUID  List:图片库UUID 
        /// </summary>
        private string _ImageLibRelations__;
        /// <summary>
        /// 记录最后修改时间 List:记录最后修改时间
        /// </summary>
        private DateTime _LastUpdateTime__;
        #endregion

        #region Public Properties
        /// <summary>
        /// UUID List:UUID
        /// </summary>
        public virtual long UUID
        {
            // UUID is the only column named in Primarykey, so this value, not ID, is the row key
            // for TableName.
            get { return this._UUID__; }
            // Every setter in this class raises PropertyChanged on each assignment, even when the
            // new value equals the old one, so bound views refresh on every write. The string
            // passed must match the property name exactly, or WPF bindings will not see the
            // change.
            set { this._UUID__ = value; this.NotifyPropertyChanged("UUID"); }
        }
        /// <summary>
        /// ID List:ID
        /// </summary>
        public virtual long ID
        {
            get { return this._ID__; }
            // ID is held apart from UUID and is not in Primarykey. Setting one never changes the
            // other.
            set { this._ID__ = value; this.NotifyPropertyChanged("ID"); }
        }
        /// <summary>
        /// 广告计划UUID List:广告计划ID
        /// </summary>
        public virtual long PlanUUID
        {
            get { return this._PlanUUID__; }
            // PlanUUID and PlanID are independent values. Nothing here keeps them in step, so a
            // caller that changes the plan must set both.
            set { this._PlanUUID__ = value; this.NotifyPropertyChanged("PlanUUID"); }
        }
        /// <summary>
        /// 广告计划ID List:计划ID
        /// </summary>
        public virtual long PlanID
        {
            get { return this._PlanID__; }
            set { this._PlanID__ = value; this.NotifyPropertyChanged("PlanID"); }
        }
        /// <summary>
        /// 广告批次UUID List:推广单元UUID
        /// </summary>
        public virtual long GroupUUID
        {
            get { return this._GroupUUID__; }
            // GroupUUID and GroupID follow the same rule as the plan pair: each is set on its own.
            set { this._GroupUUID__ = value; this.NotifyPropertyChanged("GroupUUID"); }
        }
        /// <summary>
        /// 广告批次ID List:推广单元ID
        /// </summary>
        public virtual long GroupID
        {
            get { return this._GroupID__; }
            set { this._GroupID__ = value; this.NotifyPropertyChanged("GroupID"); }
        }
        /// <summary>
        /// 冲突状态 List:冲突状态
        /// </summary>
        public virtual int ConflictsStatus
        {
            get { return this._ConflictsStatus__; }
            // ConflictsStatus and RepeatStatus are plain int values with no range check. Any int
            // is stored and announced to bound views.
            set { this._ConflictsStatus__ = value; this.NotifyPropertyChanged("ConflictsStatus"); }
        }
        /// <summary>
        /// 重复状态 List:重复状态
        /// </summary>
        public virtual int RepeatStatus
        {
            get { return this._RepeatStatus__; }
            set { this._RepeatStatus__ = value; this.NotifyPropertyChanged("RepeatStatus"); }
        }
        /// <summary>
        /// 在线状态 List:在线状态
        /// </summary>
        public virtual CommEnum.EOnlineStatus OnlineStatus
        {
            get { return this._OnlineStatus__; }
            // OnlineStatus starts at EOnlineStatus.None from the constructor. A loaded row
            // replaces it through SqlSetOnlineStatus, which raises no event.
            set { this._OnlineStatus__ = value; this.NotifyPropertyChanged("OnlineStatus"); }
        }
        /// <summary>
        /// 本地状态 List:本地状态
        /// </summary>
        public virtual string LocalStatus
        {
            get { return this._LocalStatus__; }
            // LocalStatus is free text. It is empty after construction, not null.
            set { this._LocalStatus__ = value; this.NotifyPropertyChanged("LocalStatus"); }
        }
        /// <summary>
        /// 该字段标签状态 List:标签
        /// </summary>
        public virtual Editor.Domain.CommEnum.ETagType Tag
        {
            get { return this._Tag__; }
            // Tag and TagBak are never set in the constructor, so both start at the enum value
            // numbered 0.
            set { this._Tag__ = value; this.NotifyPropertyChanged("Tag"); }
        }
        /// <summary>
        /// 该字段标签状态 List:专属标签(备份)
        /// </summary>
        public virtual Editor.Domain.CommEnum.ETagType TagBak
        {
            get { return this._TagBak__; }
            set { this._TagBak__ = value; this.NotifyPropertyChanged("TagBak"); }
        }
        /// <summary>
        /// 抬头标题 List:抬头标题
        /// </summary>
        public virtual string Title
        {
            get { return this._Title__; }
            // As with every xxx/xxxBak pair in this class, nothing here copies the working value
            // into its backup. TitleBak changes only when it is assigned itself or through Copy.
            set { this._Title__ = value; this.NotifyPropertyChanged("Title"); }
        }
        /// <summary>
        /// 抬头标题 List:抬头标题（备份）
        /// </summary>
        public virtual string TitleBak
        {
            get { return this._TitleBak__; }
            set { this._TitleBak__ = value; this.NotifyPropertyChanged("TitleBak"); }
        }
        /// <summary>
        /// 抬头描述 List:抬头描述
        /// </summary>
        public virtual string DescText
        {
            get { return this._DescText__; }
            set { this._DescText__ = value; this.NotifyPropertyChanged("DescText"); }
        }
        /// <summary>
        /// 抬头描述 List:抬头描述（备份）
        /// </summary>
        public virtual string DescTextBak
        {
            get { return this._DescTextBak__; }
            set { this._DescTextBak__ = value; this.NotifyPropertyChanged("DescTextBak"); }
        }
        /// <summary>
        /// 显示链接 List:显示链接
        /// </summary>
        public virtual string ShowUrl
        {
            get { return this._ShowUrl__; }
            set { this._ShowUrl__ = value; this.NotifyPropertyChanged("ShowUrl"); }
        }
        /// <summary>
        /// 显示链接 List:显示链接（备份）
        /// </summary>
        public virtual string ShowUrlBak
        {
            get { return this._ShowUrlBak__; }
            set { this._ShowUrlBak__ = value; this.NotifyPropertyChanged("ShowUrlBak"); }
        }
        /// <summary>
        /// 目标链接 List:目标链接
        /// </summary>
        public virtual string TargetUrl
        {
            get { return this._TargetUrl__; }
            set { this._TargetUrl__ = value; this.NotifyPropertyChanged("TargetUrl"); }
        }
        /// <summary>
        /// 目标链接 List:目标链接（备份）
        /// </summary>
        public virtual string TargetUrlBak
        {
            get { return this._TargetUrlBak__; }
            set { this._TargetUrlBak__ = value; this.NotifyPropertyChanged("TargetUrlBak"); }
        }
        /// <summary>
        /// 1 List:1
        /// </summary>
        public virtual string Text1
        {
            get { return this._Text1__; }
            // Text1 to Text3, like PicImg1 to PicImg3, are separate properties rather than a list.
            // Code that handles all three must name each one.
            set { this._Text1__ = value; this.NotifyPropertyChanged("Text1"); }
        }
        /// <summary>
        /// 1 List:1（备份）
        /// </summary>
        public virtual string Text1Bak
        {
            get { return this._Text1Bak__; }
            set { this._Text1Bak__ = value; this.NotifyPropertyChanged("Text1Bak"); }
        }
        /// <summary>
        /// 2 List:2
        /// </summary>
        public virtual string Text2
        {
            get { return this._Text2__; }
            set { this._Text2__ = value; this.NotifyPropertyChanged("Text2"); }
        }
        /// <summary>
        /// 2 List:2（备份）
        /// </summary>
        public virtual string Text2Bak
        {
            get { return this._Text2Bak__; }
            set { this._Text2Bak__ = value; this.NotifyPropertyChanged("Text2Bak"); }
        }
        /// <summary>
        /// 3 List:3
        /// </summary>
        public virtual string Text3
        {
            get { return this._Text3__; }
            set { this._Text3__ = value; this.NotifyPropertyChanged("Text3"); }
        }
        /// <summary>
        /// 3 List:3（备份）
        /// </summary>
        public virtual string Text3Bak
        {
            get { return this._Text3Bak__; }
            set { this._Text3Bak__ = value; this.NotifyPropertyChanged("Text3Bak"); }
        }
        /// <summary>
        /// 主图1 List:主图1
        /// </summary>
        public virtual string PicImg1
        {
            get { return this._PicImg1__; }
            // Image values are held only as strings. This class neither loads nor checks them.
            set { this._PicImg1__ = value; this.NotifyPropertyChanged("PicImg1"); }
        }
        /// <summary>
        /// 主图1 List:主图1（备份）
        /// </summary>
        public virtual string PicImg1Bak
        {
            get { return this._PicImg1Bak__; }
            set { this._PicImg1Bak__ = value; this.NotifyPropertyChanged("PicImg1Bak"); }
        }
        /// <summary>
        /// 主图2 List:主图2
        /// </summary>
        public virtual string PicImg2
        {
            get { return this._PicImg2__; }
            set { this._PicImg2__ = value; this.NotifyPropertyChanged("PicImg2"); }
        }
        /// <summary>
        /// 主图2 List:主图2（备份）
        /// </summary>
        public virtual string PicImg2Bak
        {
            get { return this._PicImg2Bak__; }
            set { this._PicImg2Bak__ = value; this.NotifyPropertyChanged("PicImg2Bak"); }
        }
        /// <summary>
        /// 主图3 List:主图3
        /// </summary>
        public virtual string PicImg3
        {
            get { return this._PicImg3__; }
            set { this._PicImg3__ = value; this.NotifyPropertyChanged("PicImg3"); }
        }
        /// <summary>
        /// 主图3 List:主图3（备份）
        /// </summary>
        public virtual string PicImg3Bak
        {
            get { return this._PicImg3Bak__; }
            set { this._PicImg3Bak__ = value; this.NotifyPropertyChanged("PicImg3Bak"); }
        }
        /// <summary>
        /// 暂停 List:暂停
        /// </summary>
        public virtual Editor.Domain.CommEnum.EPause Pause
        {
            get { return this._Pause__; }
            // Pause and PauseBak are also left out of the constructor, so both start at the enum
            // value numbered 0.
            set { this._Pause__ = value; this.NotifyPropertyChanged("Pause"); }
        }
        /// <summary>
        /// 暂停 List:暂停（备份）
        /// </summary>
        public virtual Editor.Domain.CommEnum.EPause PauseBak
        {
            get { return this._PauseBak__; }
            set { this._PauseBak__ = value; this.NotifyPropertyChanged("PauseBak"); }
        }
        /// <summary>
        /// 例如 创意不通过、账户不通过 List:托管内部暂停原因
        /// </summary>
        public virtual long Repeat
        {
            get { return this._Repeat__; }
            // Repeat and RepeatBak are long, while RepeatStatus is int. The SQL setters read them
            // with Convert.ToInt64, not by unboxing.
            set { this._Repeat__ = value; this.NotifyPropertyChanged("Repeat"); }
        }
        /// <summary>
        /// 例如 创意不通过、账户不通过 List:托管内部暂停原因备份
        /// </summary>
        public virtual long RepeatBak
        {
            get { return this._RepeatBak__; }
            set { this._RepeatBak__ = value; this.NotifyPropertyChanged("RepeatBak"); }
        }
        /// <summary>
        /// 暂停原因 List:暂停原因
        /// </summary>
        public virtual string Reason
        {
            get { return this._Reason__; }
            // Reason is empty after construction and after loading a NULL column.
            set { this._Reason__ = value; this.NotifyPropertyChanged("Reason"); }
        }
        /// <summary>
        /// 手机号码库UUID(备份) List:手机号码库UUID(备份)
        /// </summary>
        public virtual string PhoneLibRelationsBak
        {
            get { return this._PhoneLibRelationsBak__; }
            set { this._PhoneLibRelationsBak__ = value; this.NotifyPropertyChanged("PhoneLibRelationsBak"); }
        }
        /// <summary>
        /// 手机号码库UUID List:手机号码库UUID
        /// </summary>
        public virtual string PhoneLibRelations
        {
            get { return this._PhoneLibRelations__; }
            // Each library relation is held as one string. This class neither splits nor checks
            // its contents.
            set { this._PhoneLibRelations__ = value; this.NotifyPropertyChanged("PhoneLibRelations"); }
        }
        /// <summary>
        /// 应用库UUID(备份) List:应用库UUID(备份)
        /// </summary>
        public virtual string AppLibRelationsBak
        {
            get { return this._AppLibRelationsBak__; }
            set { this._AppLibRelationsBak__ = value; this.NotifyPropertyChanged("AppLibRelationsBak"); }
        }
        /// <summary>
        /// 应用库UUID  List:应用库UUID 
        /// </summary>
        public virtual string AppLibRelations
        {
            get { return this._AppLibRelations__; }
            set { this._AppLibRelations__ = value; this.NotifyPropertyChanged("AppLibRelations"); }
        }
        /// <summary>
        /// 图片库UUID(备份) List:图片库UUID(备份)
        /// </summary>
        public virtual string ImageLibRelationsBak
        {
            get { return this._ImageLibRelationsBak__; }
            set { this._ImageLibRelationsBak__ = value; this.NotifyPropertyChanged("ImageLibRelationsBak"); }
        }
        /// <summary>
        /// 图片库UUID  List:图片库UUID 
        /// </summary>
        public virtual string ImageLibRelations
        {
            get { return this._ImageLibRelations__; }
            set { this._ImageLibRelations__ = value; this.NotifyPropertyChanged("ImageLibRelations"); }
        }
        /// <summary>
        /// 记录最后修改时间 List:记录最后修改时间
        /// </summary>
        public virtual DateTime LastUpdateTime
        {
            get { return this._LastUpdateTime__; }
            // No other setter touches LastUpdateTime, so changing Title or any other field leaves
            // it as it was. Callers that want it current must assign it themselves.
            set { this._LastUpdateTime__ = value; this.NotifyPropertyChanged("LastUpdateTime"); }
        }
        #endregion

        #region Public Voids
        /// <summary>
        /// 通知属性已经修改
        /// </summary>
        /// <param name="info"></param>
        public void NotifyPropertyChanged(string info)
        {
            // With no handler attached the event is null and nothing is raised. This is the case
            // while the constructor runs, so its assignments raise nothing outside.
            if (PropertyChanged != null)
            {
                // The sender is this record, so one handler can serve many records and tell them
                // apart.
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        /// <summary>
        /// 访问器 注意：属性所引用的对象，不会被克隆(浅表复制)
        /// </summary>
        /// <param name="aSource">对象</param>
        public virtual void Copy(JW_SeniorHeaderAtlas aSource)
        {
            // A null source leaves this record unchanged, raises no events and throws nothing.
            if (null != aSource)
            {
                // Assigning through the public properties rather than the fields raises one
                // PropertyChanged for each of the 44 values, and any override in a derived class
                // runs. UUID is copied too, so this record then carries the source's key. Every
                // field is a value type, enum, DateTime or immutable string, so no mutable object
                // is shared after the copy.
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
                // Both the working value and its Bak copy come from the source. This record's own
                // backup is replaced, not kept.
                this.Title = aSource.Title;
                this.TitleBak = aSource.TitleBak;
                this.DescText = aSource.DescText;
                this.DescTextBak = aSource.DescTextBak;
                this.ShowUrl = aSource.ShowUrl;
                this.ShowUrlBak = aSource.ShowUrlBak;
                this.TargetUrl = aSource.TargetUrl;
                this.TargetUrlBak = aSource.TargetUrlBak;
                this.Text1 = aSource.Text1;
                this.Text1Bak = aSource.Text1Bak;
                this.Text2 = aSource.Text2;
                this.Text2Bak = aSource.Text2Bak;
                this.Text3 = aSource.Text3;
                this.Text3Bak = aSource.Text3Bak;
                this.PicImg1 = aSource.PicImg1;
                this.PicImg1Bak = aSource.PicImg1Bak;
                this.PicImg2 = aSource.PicImg2;
                this.PicImg2Bak = aSource.PicImg2Bak;
                this.PicImg3 = aSource.PicImg3;
                this.PicImg3Bak = aSource.PicImg3Bak;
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
                // LastUpdateTime is taken from the source and not reset to the time of the copy.
                this.LastUpdateTime = aSource.LastUpdateTime;
            }
        }

        #region Gets And Sets

        /// <summary>
        /// 赋值 UUID
        /// </summary>
        /// <param name="value">UUID</param>
        public virtual void SqlSetUUID(Object value)
        {
            // The SqlSet methods write the backing field directly, so no PropertyChanged is
            // raised. Views bound to this record do not refresh after a load unless the caller
            // raises NotifyPropertyChanged itself. Convert.ToInt64 returns 0 for null, parses a
            // numeric string such as "42" to 42, throws FormatException for other text and throws
            // InvalidCastException for DBNull.Value.
            this._UUID__ = Convert.ToInt64(value);
        }
        /// <summary>
        /// 赋值 ID
        /// </summary>
        /// <param name="value">ID</param>
        public virtual void SqlSetID(Object value)
        {
            this._ID__ = Convert.ToInt64(value);
        }
        /// <summary>
        /// 赋值 广告计划UUID
        /// </summary>
        /// <param name="value">广告计划UUID</param>
        public virtual void SqlSetPlanUUID(Object value)
        {
            this._PlanUUID__ = Convert.ToInt64(value);
        }
        /// <summary>
        /// 赋值 广告计划ID
        /// </summary>
        /// <param name="value">广告计划ID</param>
        public virtual void SqlSetPlanID(Object value)
        {
            this._PlanID__ = Convert.ToInt64(value);
        }
        /// <summary>
        /// 赋值 广告批次UUID
        /// </summary>
        /// <param name="value">广告批次UUID</param>
        public virtual void SqlSetGroupUUID(Object value)
        {
            this._GroupUUID__ = Convert.ToInt64(value);
        }
        /// <summary>
        /// 赋值 广告批次ID
        /// </summary>
        /// <param name="value">广告批次ID</param>
        public virtual void SqlSetGroupID(Object value)
        {
            this._GroupID__ = Convert.ToInt64(value);
        }
        /// <summary>
        /// 赋值 冲突状态
        /// </summary>
        /// <param name="value">冲突状态</param>
        public virtual void SqlSetConflictsStatus(Object value)
        {
            // Convert.ToInt32 throws OverflowException when a wider value does not fit, for
            // example a long of 3000000000.
            this._ConflictsStatus__ = Convert.ToInt32(value);
        }
        /// <summary>
        /// 赋值 重复状态
        /// </summary>
        /// <param name="value">重复状态</param>
        public virtual void SqlSetRepeatStatus(Object value)
        {
            this._RepeatStatus__ = Convert.ToInt32(value);
        }
        /// <summary>
        /// 赋值 在线状态
        /// </summary>
        /// <param name="value">在线状态</param>
        public virtual void SqlSetOnlineStatus(Object value)
        {
            // The (Int16) cast unboxes, so the column must arrive as a boxed Int16 exactly. A
            // boxed int, long or byte, or DBNull.Value, throws InvalidCastException, and null
            // throws NullReferenceException. The enum cast does no range check, so an undefined
            // number such as 99 is stored unchanged.
            this._OnlineStatus__ = (CommEnum.EOnlineStatus)((Int16)(value));
        }
        /// <summary>
        /// 赋值 本地状态
        /// </summary>
        /// <param name="value">本地状态</param>
        public virtual void SqlSetLocalStatus(Object value)
        {
            // Convert.ToString turns both null and DBNull.Value into an empty string. String
            // fields loaded this way are never null and match the constructor defaults. Other
            // types are converted with the current culture.
            this._LocalStatus__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 该字段标签状态
        /// </summary>
        /// <param name="value">该字段标签状态</param>
        public virtual void SqlSetTag(Object value)
        {
            // This needs the same exact Int16 unboxing as SqlSetOnlineStatus. A column read as
            // another integer type throws.
            this._Tag__ = (Editor.Domain.CommEnum.ETagType)((Int16)(value));
        }
        /// <summary>
        /// 赋值 该字段标签状态
        /// </summary>
        /// <param name="value">该字段标签状态</param>
        public virtual void SqlSetTagBak(Object value)
        {
            // This follows the same Int16 unboxing rule as Tag.
            this._TagBak__ = (Editor.Domain.CommEnum.ETagType)((Int16)(value));
        }
        /// <summary>
        /// 赋值 抬头标题
        /// </summary>
        /// <param name="value">抬头标题</param>
        public virtual void SqlSetTitle(Object value)
        {
            this._Title__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 抬头标题
        /// </summary>
        /// <param name="value">抬头标题</param>
        public virtual void SqlSetTitleBak(Object value)
        {
            this._TitleBak__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 抬头描述
        /// </summary>
        /// <param name="value">抬头描述</param>
        public virtual void SqlSetDescText(Object value)
        {
            this._DescText__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 抬头描述
        /// </summary>
        /// <param name="value">抬头描述</param>
        public virtual void SqlSetDescTextBak(Object value)
        {
            this._DescTextBak__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 显示链接
        /// </summary>
        /// <param name="value">显示链接</param>
        public virtual void SqlSetShowUrl(Object value)
        {
            this._ShowUrl__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 显示链接
        /// </summary>
        /// <param name="value">显示链接</param>
        public virtual void SqlSetShowUrlBak(Object value)
        {
            this._ShowUrlBak__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 目标链接
        /// </summary>
        /// <param name="value">目标链接</param>
        public virtual void SqlSetTargetUrl(Object value)
        {
            this._TargetUrl__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 目标链接
        /// </summary>
        /// <param name="value">目标链接</param>
        public virtual void SqlSetTargetUrlBak(Object value)
        {
            this._TargetUrlBak__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 1
        /// </summary>
        /// <param name="value">1</param>
        public virtual void SqlSetText1(Object value)
        {
            this._Text1__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 1
        /// </summary>
        /// <param name="value">1</param>
        public virtual void SqlSetText1Bak(Object value)
        {
            this._Text1Bak__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 2
        /// </summary>
        /// <param name="value">2</param>
        public virtual void SqlSetText2(Object value)
        {
            this._Text2__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 2
        /// </summary>
        /// <param name="value">2</param>
        public virtual void SqlSetText2Bak(Object value)
        {
            this._Text2Bak__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 3
        /// </summary>
        /// <param name="value">3</param>
        public virtual void SqlSetText3(Object value)
        {
            this._Text3__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 3
        /// </summary>
        /// <param name="value">3</param>
        public virtual void SqlSetText3Bak(Object value)
        {
            this._Text3Bak__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 主图1
        /// </summary>
        /// <param name="value">主图1</param>
        public virtual void SqlSetPicImg1(Object value)
        {
            this._PicImg1__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 主图1
        /// </summary>
        /// <param name="value">主图1</param>
        public virtual void SqlSetPicImg1Bak(Object value)
        {
            this._PicImg1Bak__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 主图2
        /// </summary>
        /// <param name="value">主图2</param>
        public virtual void SqlSetPicImg2(Object value)
        {
            this._PicImg2__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 主图2
        /// </summary>
        /// <param name="value">主图2</param>
        public virtual void SqlSetPicImg2Bak(Object value)
        {
            this._PicImg2Bak__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 主图3
        /// </summary>
        /// <param name="value">主图3</param>
        public virtual void SqlSetPicImg3(Object value)
        {
            this._PicImg3__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 主图3
        /// </summary>
        /// <param name="value">主图3</param>
        public virtual void SqlSetPicImg3Bak(Object value)
        {
            this._PicImg3Bak__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 暂停
        /// </summary>
        /// <param name="value">暂停</param>
        public virtual void SqlSetPause(Object value)
        {
            // This needs the same exact Int16 unboxing as the other enum setters. An undefined
            // pause number is kept as is.
            this._Pause__ = (Editor.Domain.CommEnum.EPause)((Int16)(value));
        }
        /// <summary>
        /// 赋值 暂停
        /// </summary>
        /// <param name="value">暂停</param>
        public virtual void SqlSetPauseBak(Object value)
        {
            // This follows the same Int16 unboxing rule as Pause.
            this._PauseBak__ = (Editor.Domain.CommEnum.EPause)((Int16)(value));
        }
        /// <summary>
        /// 赋值 例如 创意不通过、账户不通过
        /// </summary>
        /// <param name="value">例如 创意不通过、账户不通过</param>
        public virtual void SqlSetRepeat(Object value)
        {
            // Unlike the enum setters, Convert.ToInt64 accepts any integer type and numeric
            // strings. It returns 0 for null and throws for DBNull.Value.
            this._Repeat__ = Convert.ToInt64(value);
        }
        /// <summary>
        /// 赋值 例如 创意不通过、账户不通过
        /// </summary>
        /// <param name="value">例如 创意不通过、账户不通过</param>
        public virtual void SqlSetRepeatBak(Object value)
        {
            this._RepeatBak__ = Convert.ToInt64(value);
        }
        /// <summary>
        /// 赋值 暂停原因
        /// </summary>
        /// <param name="value">暂停原因</param>
        public virtual void SqlSetReason(Object value)
        {
            this._Reason__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 手机号码库UUID(备份)
        /// </summary>
        /// <param name="value">手机号码库UUID(备份)</param>
        public virtual void SqlSetPhoneLibRelationsBak(Object value)
        {
            this._PhoneLibRelationsBak__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 手机号码库UUID
        /// </summary>
        /// <param name="value">手机号码库UUID</param>
        public virtual void SqlSetPhoneLibRelations(Object value)
        {
            this._PhoneLibRelations__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 应用库UUID(备份)
        /// </summary>
        /// <param name="value">应用库UUID(备份)</param>
        public virtual void SqlSetAppLibRelationsBak(Object value)
        {
            this._AppLibRelationsBak__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 应用库UUID 
        /// </summary>
        /// <param name="value">应用库UUID </param>
        public virtual void SqlSetAppLibRelations(Object value)
        {
            this._AppLibRelations__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 图片库UUID(备份)
        /// </summary>
        /// <param name="value">图片库UUID(备份)</param>
        public virtual void SqlSetImageLibRelationsBak(Object value)
        {
            this._ImageLibRelationsBak__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 图片库UUID 
        /// </summary>
        /// <param name="value">图片库UUID </param>
        public virtual void SqlSetImageLibRelations(Object value)
        {
            this._ImageLibRelations__ = Convert.ToString(value);
        }
        /// <summary>
        /// 赋值 记录最后修改时间
        /// </summary>
        /// <param name="value">记录最后修改时间</param>
        public virtual void SqlSetLastUpdateTime(Object value)
        {
            // Convert.ToDateTime returns DateTime.MinValue for null and throws
            // InvalidCastException for DBNull.Value. Text is parsed with the current culture, so
            // the accepted date formats depend on the machine.
            this._LastUpdateTime__ = Convert.ToDateTime(value);
        }
        /// <summary>
        /// 取值 UUID
        /// </summary>
        /// <returns>UUID</returns>
        public virtual long SqlGetUUID()
        {
            // The SqlGet methods return the backing field, the same value the property getter
            // gives. They are kept beside the SqlSet methods for column mapping.
            return this._UUID__;
        }
        /// <summary>
        /// 取值 ID
        /// </summary>
        /// <returns>ID</returns>
        public virtual long SqlGetID()
        {
            return this._ID__;
        }
        /// <summary>
        /// 取值 广告计划UUID
        /// </summary>
        /// <returns>广告计划UUID</returns>
        public virtual long SqlGetPlanUUID()
        {
            return this._PlanUUID__;
        }
        /// <summary>
        /// 取值 广告计划ID
        /// </summary>
        /// <returns>广告计划ID</returns>
        public virtual long SqlGetPlanID()
        {
            return this._PlanID__;
        }
        /// <summary>
        /// 取值 广告批次UUID
        /// </summary>
        /// <returns>广告批次UUID</returns>
        public virtual long SqlGetGroupUUID()
        {
            return this._GroupUUID__;
        }
        /// <summary>
        /// 取值 广告批次ID
        /// </summary>
        /// <returns>广告批次ID</returns>
        public virtual long SqlGetGroupID()
        {
            return this._GroupID__;
        }
        /// <summary>
        /// 取值 冲突状态
        /// </summary>
        /// <returns>冲突状态</returns>
        public virtual int SqlGetConflictsStatus()
        {
            // This returns the int as stored. A value loaded through SqlSetConflictsStatus had to
            // fit in an int already.
            return this._ConflictsStatus__;
        }
        /// <summary>
        /// 取值 重复状态
        /// </summary>
        /// <returns>重复状态</returns>
        public virtual int SqlGetRepeatStatus()
        {
            return this._RepeatStatus__;
        }
        /// <summary>
        /// 取值 在线状态
        /// </summary>
        /// <returns>在线状态</returns>
        public virtual Int16 SqlGetOnlineStatus()
        {
            // The enum is returned as Int16, the same width SqlSetOnlineStatus unboxes, so a value
            // in Int16 range passes through the column unchanged.
            return (Int16)(this._OnlineStatus__);
        }
        /// <summary>
        /// 取值 本地状态
        /// </summary>
        /// <returns>本地状态</returns>
        public virtual string SqlGetLocalStatus()
        {
            // This can return null if the property was assigned null. Values loaded through
            // SqlSetLocalStatus or set by the constructor are never null.
            return this._LocalStatus__;
        }
        /// <summary>
        /// 取值 该字段标签状态
        /// </summary>
        /// <returns>该字段标签状态</returns>
        public virtual Int16 SqlGetTag()
        {
            // This is returned as Int16 so it can be read back by SqlSetTag, which accepts only a
            // boxed Int16.
            return (Int16)(this._Tag__);
        }
        /// <summary>
        /// 取值 该字段标签状态
        /// </summary>
        /// <returns>该字段标签状态</returns>
        public virtual Int16 SqlGetTagBak()
        {
            return (Int16)(this._TagBak__);
        }
        /// <summary>
        /// 取值 抬头标题
        /// </summary>
        /// <returns>抬头标题</returns>
        public virtual string SqlGetTitle()
        {
            // This can return null only if Title was assigned null through the property. The
            // constructor and SqlSetTitle always leave a string.
            return this._Title__;
        }
        /// <summary>
        /// 取值 抬头标题
        /// </summary>
        /// <returns>抬头标题</returns>
        public virtual string SqlGetTitleBak()
        {
            return this._TitleBak__;
        }
        /// <summary>
        /// 取值 抬头描述
        /// </summary>
        /// <returns>抬头描述</returns>
        public virtual string SqlGetDescText()
        {
            return this._DescText__;
        }
        /// <summary>
        /// 取值 抬头描述
        /// </summary>
        /// <returns>抬头描述</returns>
        public virtual string SqlGetDescTextBak()
        {
            return this._DescTextBak__;
        }
        /// <summary>
        /// 取值 显示链接
        /// </summary>
        /// <returns>显示链接</returns>
        public virtual string SqlGetShowUrl()
        {
            return this._ShowUrl__;
        }
        /// <summary>
        /// 取值 显示链接
        /// </summary>
        /// <returns>显示链接</returns>
        public virtual string SqlGetShowUrlBak()
        {
            return this._ShowUrlBak__;
        }
        /// <summary>
        /// 取值 目标链接
        /// </summary>
        /// <returns>目标链接</returns>
        public virtual string SqlGetTargetUrl()
        {
            return this._TargetUrl__;
        }
        /// <summary>
        /// 取值 目标链接
        /// </summary>
        /// <returns>目标链接</returns>
        public virtual string SqlGetTargetUrlBak()
        {
            return this._TargetUrlBak__;
        }
        /// <summary>
        /// 取值 1
        /// </summary>
        /// <returns>1</returns>
        public virtual string SqlGetText1()
        {
            return this._Text1__;
        }
        /// <summary>
        /// 取值 1
        /// </summary>
        /// <returns>1</returns>
        public virtual string SqlGetText1Bak()
        {
            return this._Text1Bak__;
        }
        /// <summary>
        /// 取值 2
        /// </summary>
        /// <returns>2</returns>
        public virtual string SqlGetText2()
        {
            return this._Text2__;
        }
        /// <summary>
        /// 取值 2
        /// </summary>
        /// <returns>2</returns>
        public virtual string SqlGetText2Bak()
        {
            return this._Text2Bak__;
        }
        /// <summary>
        /// 取值 3
        /// </summary>
        /// <returns>3</returns>
        public virtual string SqlGetText3()
        {
            return this._Text3__;
        }
        /// <summary>
        /// 取值 3
        /// </summary>
        /// <returns>3</returns>
        public virtual string SqlGetText3Bak()
        {
            return this._Text3Bak__;
        }
        /// <summary>
        /// 取值 主图1
        /// </summary>
        /// <returns>主图1</returns>
        public virtual string SqlGetPicImg1()
        {
            return this._PicImg1__;
        }
        /// <summary>
        /// 取值 主图1
        /// </summary>
        /// <returns>主图1</returns>
        public virtual string SqlGetPicImg1Bak()
        {
            return this._PicImg1Bak__;
        }
        /// <summary>
        /// 取值 主图2
        /// </summary>
        /// <returns>主图2</returns>
        public virtual string SqlGetPicImg2()
        {
            return this._PicImg2__;
        }
        /// <summary>
        /// 取值 主图2
        /// </summary>
        /// <returns>主图2</returns>
        public virtual string SqlGetPicImg2Bak()
        {
            return this._PicImg2Bak__;
        }
        /// <summary>
        /// 取值 主图3
        /// </summary>
        /// <returns>主图3</returns>
        public virtual string SqlGetPicImg3()
        {
            return this._PicImg3__;
        }
        /// <summary>
        /// 取值 主图3
        /// </summary>
        /// <returns>主图3</returns>
        public virtual string SqlGetPicImg3Bak()
        {
            return this._PicImg3Bak__;
        }
        /// <summary>
        /// 取值 暂停
        /// </summary>
        /// <returns>暂停</returns>
        public virtual Int16 SqlGetPause()
        {
            // This is returned as Int16 to match the exact unboxing in SqlSetPause.
            return (Int16)(this._Pause__);
        }
        /// <summary>
        /// 取值 暂停
        /// </summary>
        /// <returns>暂停</returns>
        public virtual Int16 SqlGetPauseBak()
        {
            return (Int16)(this._PauseBak__);
        }
        /// <summary>
        /// 取值 例如 创意不通过、账户不通过
        /// </summary>
        /// <returns>例如 创意不通过、账户不通过</returns>
        public virtual long SqlGetRepeat()
        {
            // This is returned as long, matching the Convert.ToInt64 read in SqlSetRepeat.
            return this._Repeat__;
        }
        /// <summary>
        /// 取值 例如 创意不通过、账户不通过
        /// </summary>
        /// <returns>例如 创意不通过、账户不通过</returns>
        public virtual long SqlGetRepeatBak()
        {
            return this._RepeatBak__;
        }
        /// <summary>
        /// 取值 暂停原因
        /// </summary>
        /// <returns>暂停原因</returns>
        public virtual string SqlGetReason()
        {
            return this._Reason__;
        }
        /// <summary>
        /// 取值 手机号码库UUID(备份)
        /// </summary>
        /// <returns>手机号码库UUID(备份)</returns>
        public virtual string SqlGetPhoneLibRelationsBak()
        {
            return this._PhoneLibRelationsBak__;
        }
        /// <summary>
        /// 取值 手机号码库UUID
        /// </summary>
        /// <returns>手机号码库UUID</returns>
        public virtual string SqlGetPhoneLibRelations()
        {
            return this._PhoneLibRelations__;
        }
        /// <summary>
        /// 取值 应用库UUID(备份)
        /// </summary>
        /// <returns>应用库UUID(备份)</returns>
        public virtual string SqlGetAppLibRelationsBak()
        {
            return this._AppLibRelationsBak__;
        }
        /// <summary>
        /// 取值 应用库UUID 
        /// </summary>
        /// <returns>应用库UUID </returns>
        public virtual string SqlGetAppLibRelations()
        {
            return this._AppLibRelations__;
        }
        /// <summary>
        /// 取值 图片库UUID(备份)
        /// </summary>
        /// <returns>图片库UUID(备份)</returns>
        public virtual string SqlGetImageLibRelationsBak()
        {
            return this._ImageLibRelationsBak__;
        }
        /// <summary>
        /// 取值 图片库UUID 
        /// </summary>
        /// <returns>图片库UUID </returns>
        public virtual string SqlGetImageLibRelations()
        {
            return this._ImageLibRelations__;
        }
        /// <summary>
        /// 取值 记录最后修改时间
        /// </summary>
        /// <returns>记录最后修改时间</returns>
        public virtual DateTime SqlGetLastUpdateTime()
        {
            // This returns the stored value whatever its DateTimeKind. A record that was never
            // loaded still holds the local creation time from the constructor.
            return this._LastUpdateTime__;
        }

        #endregion

        #endregion
        #region INotifyPropertyChanged Members

        /// <summary>
        /// 已修改属性变化事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region ctor

        /// <summary>
        /// 构造函数
        /// </summary>
        public JW_SeniorHeaderAtlas()
        {
            // The constructor assigns through the virtual properties, so an override in a derived
            // class runs before that class's own constructor body. No outside handler can be
            // attached yet, so no change is seen by views.
            this.OnlineStatus = CommEnum.EOnlineStatus.None;
            // Strings start empty so a new record never returns null from its getters. This
            // matches what the SqlSet methods store for a NULL column.
            this.LocalStatus = string.Empty;
            this.Title = string.Empty;
            this.TitleBak = string.Empty;
            this.DescText = string.Empty;
            this.DescTextBak = string.Empty;
            this.ShowUrl = string.Empty;
            this.ShowUrlBak = string.Empty;
            this.TargetUrl = string.Empty;
            this.TargetUrlBak = string.Empty;
            this.Text1 = string.Empty;
            this.Text1Bak = string.Empty;
            this.Text2 = string.Empty;
            this.Text2Bak = string.Empty;
            this.Text3 = string.Empty;
            this.Text3Bak = string.Empty;
            this.PicImg1 = string.Empty;
            this.PicImg1Bak = string.Empty;
            this.PicImg2 = string.Empty;
            this.PicImg2Bak = string.Empty;
            this.PicImg3 = string.Empty;
            this.PicImg3Bak = string.Empty;
            // Tag, TagBak, Pause, PauseBak and all numeric fields are left at their zero defaults.
            this.Reason = string.Empty;
            this.PhoneLibRelationsBak = string.Empty;
            this.PhoneLibRelations = string.Empty;
            this.AppLibRelationsBak = string.Empty;
            this.AppLibRelations = string.Empty;
            this.ImageLibRelationsBak = string.Empty;
            this.ImageLibRelations = string.Empty;
            // DateTime.Now is local time, so a new record carries its creation moment until
            // SqlSetLastUpdateTime or the property overwrites it.
            this.LastUpdateTime = DateTime.Now;
        }
        #endregion
    }
}
