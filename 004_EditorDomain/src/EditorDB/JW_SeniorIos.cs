/*
 * Holds one row of the JW_SeniorIos table as a mutable object that views can bind to and that the
 * database layer can fill and read. Each public property has a private backing field; its setter
 * stores the value and then raises PropertyChanged through NotifyPropertyChanged, passing a column
 * constant from TableColumn.CSeniorIos as the name. Copy replays every property from another
 * instance through those setters, so listeners hear each change. The SqlSet and SqlGet methods
 * convert and move the same backing fields directly and never raise PropertyChanged. Loading a row
 * through them is therefore silent, while edits made through properties are observed.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{ 
/// <summary>
/// [JW_SeniorIos] JW表
/// </summary>
    public class JW_SeniorIos : INotifyPropertyChanged
    {
        /// <summary>
        /// UUID
        /// </summary>
        public virtual long UUID
        {
            // Returns the stored UUID, the column that Primarykey lists as the key. A new instance
            // holds 0 until a setter, Copy or SqlSetUUID gives it a value.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _UUID;
            }
            // Like every accessor and method here, this carries NoInlining, so the JIT emits a
            // real call instead of folding the body into the caller.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The field is written before the notification, so a handler that reads UUID
                // inside PropertyChanged already sees the new value. No equality check is made, so
                // assigning the same number again still raises the event.
                _UUID = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.UUID);
            }
        }

        /// <summary>
        /// 序号
        /// </summary>
        public virtual long ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reads the backing field only. ID is stored apart from UUID, and nothing in this
                // class keeps the two in step.
                return _ID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ID = value;
                // Raised on every assignment. The name passed is the column constant from
                // TableColumn.CSeniorIos, so handlers that filter by name must compare against
                // those constants.
                NotifyPropertyChanged(TableColumn.CSeniorIos.ID);
            }
        }

        /// <summary>
        /// 所属计划UUID
        /// </summary>
        public virtual long PlanUUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PlanUUID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // PlanUUID and PlanID are stored separately, and setting one does not update the
                // other, so linking this row to a plan takes two assignments.
                _PlanUUID = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.PlanUUID);
            }
        }

        /// <summary>
        /// 所属计划ID
        /// </summary>
        public virtual long PlanID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PlanID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _PlanID = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.PlanID);
            }
        }

        /// <summary>
        /// 所属组UUID
        /// </summary>
        public virtual long GroupUUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _GroupUUID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // GroupUUID follows the same rule as the plan pair: GroupID is not derived from it
                // and has to be assigned on its own.
                _GroupUUID = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.GroupUUID);
            }
        }

        /// <summary>
        /// 所属组ID
        /// </summary>
        public virtual long GroupID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _GroupID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _GroupID = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.GroupID);
            }
        }

        /// <summary>
        /// 冲突状态
        /// </summary>
        public virtual int ConflictsStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A plain int with no range check, so whatever the caller stores is kept and later
                // returned unchanged by SqlGetConflictsStatus.
                return _ConflictsStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ConflictsStatus = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.ConflictsStatus);
            }
        }

        /// <summary>
        /// 复用状态
        /// </summary>
        public virtual int RepeatStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _RepeatStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // As with ConflictsStatus, any int is accepted and kept; the value is not checked
                // against an enum or a limit.
                _RepeatStatus = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.RepeatStatus);
            }
        }

        /// <summary>
        /// 验机状态
        /// </summary>
        public virtual EOnlineStatus OnlineStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _OnlineStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The enum value is stored as given. SqlGetOnlineStatus later narrows it to short,
                // so only values within the short range survive a save and reload unchanged.
                _OnlineStatus = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.OnlineStatus);
            }
        }

        /// <summary>
        /// 本地状态
        /// </summary>
        public virtual String LocalStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _LocalStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Unlike the SqlSet path, this setter accepts null and stores it as it is, so
                // LocalStatus can read back null after a direct assignment even though the field
                // starts as an empty string.
                _LocalStatus = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.LocalStatus);
            }
        }

        /// <summary>
        /// 标记
        /// </summary>
        public virtual ETagType Tag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Tag;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Tag and TagBak are separate fields, and nothing in this class copies one into
                // the other. Keeping the backup in line with the current value happens outside
                // these members.
                _Tag = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.Tag);
            }
        }

        /// <summary>
        /// 标記备份
        /// </summary>
        public virtual ETagType TagBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _TagBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _TagBak = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.TagBak);
            }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public virtual String Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Title;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Title and the other text properties store the reference they are given. Strings
                // are immutable, so an instance sharing a string with another one after Copy
                // cannot change the other's text.
                _Title = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.Title);
            }
        }

        /// <summary>
        /// 标题备份
        /// </summary>
        public virtual String TitleBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _TitleBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _TitleBak = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.TitleBak);
            }
        }

        /// <summary>
        /// 应用名称
        /// </summary>
        public virtual String AppnameH1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _AppnameH1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // AppnameH1 and AppnameH1Bak form another current/backup pair with no link between
                // them here; each setter notifies only for its own column.
                _AppnameH1 = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.AppnameH1);
            }
        }

        /// <summary>
        /// 应用名稱備份
        /// </summary>
        public virtual String AppnameH1Bak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _AppnameH1Bak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _AppnameH1Bak = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.AppnameH1Bak);
            }
        }

        /// <summary>
        /// 應用簡介
        /// </summary>
        public virtual String AppdescText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _AppdescText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The description text is stored without length or content checks; an empty or
                // very long value is kept and handed on unchanged by SqlGetAppdescText.
                _AppdescText = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.AppdescText);
            }
        }

        /// <summary>
        /// 應用簡介备份
        /// </summary>
        public virtual String AppdescTextBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _AppdescTextBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _AppdescTextBak = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.AppdescTextBak);
            }
        }

        /// <summary>
        /// 广告站链接
        /// </summary>
        public virtual String ShowUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ShowUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The URL text is stored without format checks, so an empty or malformed value is
                // kept and passed on unchanged by SqlGetShowUrl.
                _ShowUrl = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.ShowUrl);
            }
        }

        /// <summary>
        /// 廣告站鏈接備份
        /// </summary>
        public virtual String ShowUrlBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ShowUrlBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ShowUrlBak = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.ShowUrlBak);
            }
        }

        /// <summary>
        /// 下载页链接
        /// </summary>
        public virtual String TargetUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _TargetUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // TargetUrl is held apart from ShowUrl and IosdownloadUrl. Assigning one of these
                // URLs never touches the others or their Bak copies.
                _TargetUrl = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.TargetUrl);
            }
        }

        /// <summary>
        /// 下載頁鏈接備份
        /// </summary>
        public virtual String TargetUrlBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _TargetUrlBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _TargetUrlBak = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.TargetUrlBak);
            }
        }

        /// <summary>
        /// 海报图片
        /// </summary>
        public virtual String PicImg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PicImg;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // PicImg holds whatever string the caller supplies. No file or path lookup happens
                // on assignment, so a missing image is not detected here.
                _PicImg = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.PicImg);
            }
        }

        /// <summary>
        /// 海報圖片備份
        /// </summary>
        public virtual String PicImgBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PicImgBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _PicImgBak = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.PicImgBak);
            }
        }

        /// <summary>
        /// 下载地址
        /// </summary>
        public virtual String IosdownloadUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _IosdownloadUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Stored verbatim like the other URL fields. The Bak copy below changes only when
                // it is assigned itself, through Copy or through SqlSetIosdownloadUrlBak.
                _IosdownloadUrl = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.IosdownloadUrl);
            }
        }

        /// <summary>
        /// 下載地址備份
        /// </summary>
        public virtual String IosdownloadUrlBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _IosdownloadUrlBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _IosdownloadUrlBak = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.IosdownloadUrlBak);
            }
        }

        /// <summary>
        /// 暂停状态
        /// </summary>
        public virtual EPause Pause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Pause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Pause and PauseBak hold EPause values that SqlGetPause and SqlGetPauseBak narrow
                // to short, so the same short-range rule as OnlineStatus applies.
                _Pause = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.Pause);
            }
        }

        /// <summary>
        /// 暂停状态备份
        /// </summary>
        public virtual EPause PauseBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PauseBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _PauseBak = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.PauseBak);
            }
        }

        /// <summary>
        /// 重复数量
        /// </summary>
        public virtual long Repeat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Repeat;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Repeat is a long count with no lower bound here, so negative values are accepted
                // and stored as they are.
                _Repeat = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.Repeat);
            }
        }

        /// <summary>
        /// 重复数量备份
        /// </summary>
        public virtual long RepeatBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _RepeatBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _RepeatBak = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.RepeatBak);
            }
        }

        /// <summary>
        /// Reason
        /// </summary>
        public virtual String Reason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Reason;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Reason and LocalStatus are the only string properties without a Bak counterpart;
                // every other text property comes in a current/backup pair.
                _Reason = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.Reason);
            }
        }

        /// <summary>
        /// Phonelib关联version备份
        /// </summary>
        public virtual String PhoneLibRelationsBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PhoneLibRelationsBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Each of the three LibRelations pairs is declared Bak first, then the current
                // value. The fields, Copy, the SqlSet methods and the SqlGet methods follow that
                // same order, so adding a column means updating every one of those lists in line.
                _PhoneLibRelationsBak = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.PhoneLibRelationsBak);
            }
        }

        /// <summary>
        /// Phonelib关联version
        /// </summary>
        public virtual String PhoneLibRelations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PhoneLibRelations;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _PhoneLibRelations = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.PhoneLibRelations);
            }
        }

        /// <summary>
        /// AppLib关联version备份
        /// </summary>
        public virtual String AppLibRelationsBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _AppLibRelationsBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _AppLibRelationsBak = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.AppLibRelationsBak);
            }
        }

        /// <summary>
        /// AppLib关联version
        /// </summary>
        public virtual String AppLibRelations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _AppLibRelations;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _AppLibRelations = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.AppLibRelations);
            }
        }

        /// <summary>
        /// ImageLib关联version备份
        /// </summary>
        public virtual String ImageLibRelationsBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ImageLibRelationsBak;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ImageLibRelationsBak = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.ImageLibRelationsBak);
            }
        }

        /// <summary>
        /// ImageLib关联version
        /// </summary>
        public virtual String ImageLibRelations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ImageLibRelations;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ImageLibRelations = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.ImageLibRelations);
            }
        }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public virtual DateTime LastUpdateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _LastUpdateTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // LastUpdateTime is not refreshed when other properties change. It moves only
                // through an explicit assignment, Copy or SqlSetLastUpdateTime.
                _LastUpdateTime = value;
                NotifyPropertyChanged(TableColumn.CSeniorIos.LastUpdateTime);
            }
        }

        /// <summary>
        /// Handlers attach here. With none attached, NotifyPropertyChanged does nothing, so setters
        /// and Copy still work on an instance that nothing is bound to.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The numeric and enum backing fields start at their zero value, so an unsaved instance
        /// reports UUID 0, ID 0 and zero plan and group links.
        /// </summary>
        private long _UUID;
        private long _ID;
        private long _PlanUUID;
        private long _PlanID;
        private long _GroupUUID;
        private long _GroupID;
        private int _ConflictsStatus;
        private int _RepeatStatus;
        /// <summary>
        /// Of the five enum fields, only OnlineStatus starts at a named member, EOnlineStatus.None.
        /// Tag, TagBak, Pause and PauseBak start at their enum's zero value.
        /// </summary>
        private EOnlineStatus _OnlineStatus = EOnlineStatus.None;
        /// <summary>
        /// Every string field starts as an empty string rather than null, so a freshly built
        /// instance returns "" from each string getter and SqlGet method.
        /// </summary>
        private String _LocalStatus = string.Empty;
        private ETagType _Tag;
        private ETagType _TagBak;
        private String _Title = string.Empty;
        private String _TitleBak = string.Empty;
        private String _AppnameH1 = string.Empty;
        private String _AppnameH1Bak = string.Empty;
        private String _AppdescText = string.Empty;
        private String _AppdescTextBak = string.Empty;
        private String _ShowUrl = string.Empty;
        private String _ShowUrlBak = string.Empty;
        private String _TargetUrl = string.Empty;
        private String _TargetUrlBak = string.Empty;
        private String _PicImg = string.Empty;
        private String _PicImgBak = string.Empty;
        private String _IosdownloadUrl = string.Empty;
        private String _IosdownloadUrlBak = string.Empty;
        private EPause _Pause;
        private EPause _PauseBak;
        private long _Repeat;
        private long _RepeatBak;
        private String _Reason = string.Empty;
        private String _PhoneLibRelationsBak = string.Empty;
        private String _PhoneLibRelations = string.Empty;
        private String _AppLibRelationsBak = string.Empty;
        private String _AppLibRelations = string.Empty;
        private String _ImageLibRelationsBak = string.Empty;
        private String _ImageLibRelations = string.Empty;
        /// <summary>
        /// The initializer captures the local clock when the object is built, so a new instance
        /// reports its creation moment until another value is set. DateTime.Now is local time, not
        /// UTC.
        /// </summary>
        private DateTime _LastUpdateTime = DateTime.Now;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(String info)
        {
            // With no subscribers the event field is null, and the method returns without
            // allocating event args.
            if (PropertyChanged != null)
            {
                // Handlers receive this instance as sender and run synchronously inside the
                // setter. A handler that throws passes the exception to the setter's caller after
                // the field has already changed.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Copy(JW_SeniorIos aSource)
        {
            // A null source is ignored: no field changes and no event is raised.
            if (aSource != null)
            {
                // Values go through the public setters, not the fields, so each of the 38
                // assignments raises its own PropertyChanged and any override of a virtual setter
                // runs. A handler that throws stops the copy part way, leaving earlier properties
                // copied and later ones untouched.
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
                Title = aSource.Title;
                TitleBak = aSource.TitleBak;
                AppnameH1 = aSource.AppnameH1;
                AppnameH1Bak = aSource.AppnameH1Bak;
                AppdescText = aSource.AppdescText;
                AppdescTextBak = aSource.AppdescTextBak;
                ShowUrl = aSource.ShowUrl;
                ShowUrlBak = aSource.ShowUrlBak;
                TargetUrl = aSource.TargetUrl;
                TargetUrlBak = aSource.TargetUrlBak;
                PicImg = aSource.PicImg;
                PicImgBak = aSource.PicImgBak;
                IosdownloadUrl = aSource.IosdownloadUrl;
                IosdownloadUrlBak = aSource.IosdownloadUrlBak;
                Pause = aSource.Pause;
                PauseBak = aSource.PauseBak;
                Repeat = aSource.Repeat;
                RepeatBak = aSource.RepeatBak;
                Reason = aSource.Reason;
                PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;
                PhoneLibRelations = aSource.PhoneLibRelations;
                AppLibRelationsBak = aSource.AppLibRelationsBak;
                AppLibRelations = aSource.AppLibRelations;
                ImageLibRelationsBak = aSource.ImageLibRelationsBak;
                ImageLibRelations = aSource.ImageLibRelations;
                // LastUpdateTime is copied like any other property, so the target takes the
                // source's timestamp rather than keeping its own or taking the current time.
                LastUpdateTime = aSource.LastUpdateTime;
            }
        }
        /// <summary>
        /// TableName holds the table name used for this type, and Primarykey lists UUID as its
        /// single key column.
        /// </summary>
        public static readonly string TableName = "JW_SeniorIos";
        /// <summary>
        /// The field is static readonly, which stops reassignment but not changes to the list's
        /// contents. One list instance is shared by every caller that reads it.
        /// </summary>
        public static readonly System.Collections.Generic.List<string> Primarykey = new System.Collections.Generic.List<string> { "UUID" };

        /// <summary>
        /// SqlSet methods write backing fields directly and raise no PropertyChanged.
        /// Convert.ToInt64 accepts any IConvertible such as int, decimal or a numeric string and
        /// turns null into 0, while DBNull.Value throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUUID(object value) { _UUID = Convert.ToInt64(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetID(object value) { _ID = Convert.ToInt64(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanUUID(object value) { _PlanUUID = Convert.ToInt64(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanID(object value) { _PlanID = Convert.ToInt64(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupUUID(object value) { _GroupUUID = Convert.ToInt64(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupID(object value) { _GroupID = Convert.ToInt64(value); }
        /// <summary>
        /// Convert.ToInt32 throws OverflowException when the incoming number is outside the int
        /// range; for example, a value of 3000000000 cannot be stored in ConflictsStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetConflictsStatus(object value) { _ConflictsStatus = Convert.ToInt32(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatStatus(object value) { _RepeatStatus = Convert.ToInt32(value); }
        /// <summary>
        /// Unlike the Convert-based setters, this one unboxes, so value must be a boxed short
        /// exactly. A boxed int such as (object)1 throws InvalidCastException, and null throws
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetOnlineStatus(object value) { _OnlineStatus = (EOnlineStatus)(short)value; }
        /// <summary>
        /// Convert.ToString turns null and DBNull into an empty string, so a missing column leaves
        /// LocalStatus as "" rather than null. Any other object is stored through its string form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLocalStatus(object value) { _LocalStatus = Convert.ToString(value); }
        /// <summary>
        /// Tag and TagBak use the same exact-short unboxing as OnlineStatus. Any short is accepted,
        /// including one that matches no named ETagType member, because a cast to an enum does not
        /// check membership.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTag(object value) { _Tag = (ETagType)(short)value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTagBak(object value) { _TagBak = (ETagType)(short)value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle(object value) { _Title = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitleBak(object value) { _TitleBak = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppnameH1(object value) { _AppnameH1 = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppnameH1Bak(object value) { _AppnameH1Bak = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppdescText(object value) { _AppdescText = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppdescTextBak(object value) { _AppdescTextBak = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrl(object value) { _ShowUrl = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrlBak(object value) { _ShowUrlBak = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrl(object value) { _TargetUrl = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrlBak(object value) { _TargetUrlBak = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImg(object value) { _PicImg = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImgBak(object value) { _PicImgBak = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetIosdownloadUrl(object value) { _IosdownloadUrl = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetIosdownloadUrlBak(object value) { _IosdownloadUrlBak = Convert.ToString(value); }
        /// <summary>
        /// EPause values arrive the same way: the object must be a boxed short, and a number with
        /// no named EPause member is still stored as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPause(object value) { _Pause = (EPause)(short)value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPauseBak(object value) { _PauseBak = (EPause)(short)value; }
        /// <summary>
        /// Convert.ToInt64 rounds a fractional input to the nearest even integer on a tie, so 2.5
        /// becomes 2 and 3.5 becomes 4 before being stored in Repeat.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeat(object value) { _Repeat = Convert.ToInt64(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatBak(object value) { _RepeatBak = Convert.ToInt64(value); }
        /// <summary>
        /// Reason and the LibRelations setters below follow the string rule above: null and DBNull
        /// become "", and other values are stored through ToString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetReason(object value) { _Reason = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelationsBak(object value) { _PhoneLibRelationsBak = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelations(object value) { _PhoneLibRelations = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelationsBak(object value) { _AppLibRelationsBak = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelations(object value) { _AppLibRelations = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelationsBak(object value) { _ImageLibRelationsBak = Convert.ToString(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelations(object value) { _ImageLibRelations = Convert.ToString(value); }
        /// <summary>
        /// Convert.ToDateTime parses a string input with the current culture and turns null into
        /// DateTime.MinValue, while DBNull throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLastUpdateTime(object value) { _LastUpdateTime = Convert.ToDateTime(value); }

        /// <summary>
        /// SqlGet methods return the backing fields without going through the virtual property
        /// getters, so an override of a property getter does not change what these return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetUUID() { return _UUID; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetID() { return _ID; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanUUID() { return _PlanUUID; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanID() { return _PlanID; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupUUID() { return _GroupUUID; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupID() { return _GroupID; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetConflictsStatus() { return _ConflictsStatus; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetRepeatStatus() { return _RepeatStatus; }
        /// <summary>
        /// The enum is narrowed to short, the same type that SqlSetOnlineStatus unboxes, so a value
        /// read here matches what that setter expects to receive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetOnlineStatus() { return (short)_OnlineStatus; }
        /// <summary>
        /// String getters can return null if a property setter stored null, because only the field
        /// initializers and the SqlSet methods replace null with "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetLocalStatus() { return _LocalStatus; }
        /// <summary>
        /// Tag, TagBak, Pause and PauseBak are narrowed to short the same way, matching the
        /// exact-short unboxing of their SqlSet counterparts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTag() { return (short)_Tag; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTagBak() { return (short)_TagBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle() { return _Title; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitleBak() { return _TitleBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppnameH1() { return _AppnameH1; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppnameH1Bak() { return _AppnameH1Bak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppdescText() { return _AppdescText; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppdescTextBak() { return _AppdescTextBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetShowUrl() { return _ShowUrl; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetShowUrlBak() { return _ShowUrlBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTargetUrl() { return _TargetUrl; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTargetUrlBak() { return _TargetUrlBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPicImg() { return _PicImg; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPicImgBak() { return _PicImgBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetIosdownloadUrl() { return _IosdownloadUrl; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetIosdownloadUrlBak() { return _IosdownloadUrlBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPause() { return (short)_Pause; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPauseBak() { return (short)_PauseBak; }
        /// <summary>
        /// Returns the raw long with no clamping, so a negative count stored through the Repeat
        /// setter is passed back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeat() { return _Repeat; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeatBak() { return _RepeatBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetReason() { return _Reason; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPhoneLibRelationsBak() { return _PhoneLibRelationsBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPhoneLibRelations() { return _PhoneLibRelations; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppLibRelationsBak() { return _AppLibRelationsBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppLibRelations() { return _AppLibRelations; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetImageLibRelationsBak() { return _ImageLibRelationsBak; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetImageLibRelations() { return _ImageLibRelations; }
        /// <summary>
        /// Returns the stored timestamp with whatever DateTimeKind it carries. An instance that was
        /// never assigned returns the local time captured when it was constructed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime SqlGetLastUpdateTime() { return _LastUpdateTime; }
    }
}
