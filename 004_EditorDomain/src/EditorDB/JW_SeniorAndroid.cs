/*
 * Holds one row of the JW_SeniorAndroid table in memory. Fifteen of its fields (tag, title, app
 * name, description, show and target URLs, image, Android download URL, package name and version,
 * pause flag, daily limit and the three relation lists) each have a Bak twin stored beside them.
 * Two write paths share the same private fields. The public properties raise PropertyChanged after
 * every assignment, while the SqlSet methods convert a raw object and store it without any
 * notification. The SqlGet methods read the fields back, with the enum fields narrowed to short.
 * Copy moves all 42 values from another instance through the properties, and TableName, Primarykey
 * and the NotifyDB attributes expose the table name, column names and key role.
 */
#pragma warning disable
using Editor.Domain.CommEnum;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
#region CodeGen 表单类头追加
using Editor.Domain.EditorDB.Interface;
#endregion

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 优质联盟（Android）
    /// </summary>
    public class JW_SeniorAndroid : System.ComponentModel.INotifyPropertyChanged
    {
        #region 字段定义

        /// <summary>
        /// This is the only field whose property is marked EnumUnique.PrimaryKey, and the static
        /// Primarykey list names only its column; ID, PlanID, PlanUUID, GroupID and GroupUUID are
        /// all plain Common columns.
        /// </summary>
        private long _uuid;//全局唯一ID
        private long _id;//ID
        private long _planUuid;//计划UUID
        private long _planId;//计划ID
        private long _groupUuid;//分组UUID
        private long _groupId;//分组ID
        /// <summary>
        /// No range is enforced here; SqlSetConflictsStatus fills it through Convert.ToInt32, so a
        /// stored value beyond the int range, such as 3000000000, throws OverflowException instead
        /// of wrapping.
        /// </summary>
        private int _conflictsStatus;//是否冲突
        private int _repeatStatus;//重复检测标记 
        /// <summary>
        /// Begins as EOnlineStatus.None. SqlGetOnlineStatus writes it out as a short and
        /// SqlSetOnlineStatus rebuilds it from a boxed short, so any value kept here must fit in a
        /// short to survive that round trip.
        /// </summary>
        private EOnlineStatus _onlineStatus = EOnlineStatus.None;//数据状态(无\新增\修改)
        /// <summary>
        /// Text fields start as string.Empty rather than null, so a new, unloaded object yields ""
        /// from every text getter and SqlGet method.
        /// </summary>
        private string _localStatus = string.Empty;//本地状态(用的不多)
        /// <summary>
        /// Tag and TagBak are the only pair whose NotifyDB attribute is EnumUnique.MultiColumns
        /// with the shared group name "group1"; every other column is Common, except UUID, which is
        /// PrimaryKey.
        /// </summary>
        private ETagType _tag;//手机标记
        private ETagType _tagBak;//手机标记[备份对比字段标记]
        /// <summary>
        /// Each live field and its Bak twin are independent values: nothing in this class copies
        /// one into the other or compares them, so both must be set explicitly, through a property,
        /// a SqlSet method or Copy.
        /// </summary>
        private string _title = string.Empty;//广告标题
        private string _titleBak = string.Empty;//广告标题[备份对比字段标记]
        private string _appnameH1 = string.Empty;//APP标题
        private string _appnameH1Bak = string.Empty;//APP标题[备份对比字段标记]
        private string _appdescText = string.Empty;//广告描述
        private string _appdescTextBak = string.Empty;//广告描述[备份对比字段标记]
        private string _showUrl = string.Empty;//广告链接
        private string _showUrlBak = string.Empty;//广告链接[备份对比字段标记]
        private string _targetUrl = string.Empty;//目标链接
        private string _targetUrlBak = string.Empty;//目标链接[备份对比字段标记]
        private string _picImg = string.Empty;//广告图片
        private string _picImgBak = string.Empty;//广告图片[备份对比字段标记]
        private string _androiddownloadUrl = string.Empty;//安卓下载地址
        private string _androiddownloadUrlBak = string.Empty;//安卓下载地址[备份对比字段标记]
        private string _packageNameH1 = string.Empty;//安卓包名
        private string _packageNameH1Bak = string.Empty;//安卓包名[备份对比字段标记]
        private string _packageVersionH1 = string.Empty;//安卓包名版本
        private string _packageVersionH1Bak = string.Empty;//安卓包名版本[备份对比字段标记]
        /// <summary>
        /// Both pause fields default to EPause.enable, so on a new object the live and Bak values
        /// agree; the other pairs also start equal, as two empty strings, two zero longs or two
        /// default ETagType values.
        /// </summary>
        private EPause _pause = EPause.enable;//生效标识(生效，暂停)
        private EPause _pauseBak = EPause.enable;//生效标识(生效，暂停)[备份对比字段标记]
        /// <summary>
        /// Loaded through Convert.ToInt64, which rounds fractional input to the nearest integer
        /// with ties to even: a stored 3.7 becomes 4 and 2.5 becomes 2.
        /// </summary>
        private long _repeat;//每日限制
        private long _repeatBak;//每日限制[备份对比字段标记]
        private string _reason = string.Empty;//暂停|停投原因
        /// <summary>
        /// Each relation field holds its comma-separated IDs as one unparsed string; this class
        /// never splits, trims or validates it, so "3,7" and "3, 7" are kept and copied as
        /// different values.
        /// </summary>
        private string _phoneLibRelationsBak = string.Empty;//联系电话库数据关联关系ID(用英文逗号隔开)[备份对比字段标记]
        private string _phoneLibRelations = string.Empty;//联系电话库数据关联关系ID(用英文逗号隔开)
        private string _appLibRelationsBak = string.Empty;//AppAd数据关联关系ID(用英文逗号隔开)[备份对比字段标记]
        private string _appLibRelations = string.Empty;//AppAd数据关联关系ID(用英文逗号隔开)
        private string _imageLibRelationsBak = string.Empty;//IMG数据关联关系ID(用英文逗号隔开)[备份对比字段标记]
        private string _imageLibRelations = string.Empty;//IMG数据关联关系ID(用英文逗号隔开)
        /// <summary>
        /// Initialised from DateTime.Now when the object is constructed, so an object that is never
        /// loaded carries its local creation time rather than DateTime.MinValue.
        /// </summary>
        private DateTime _lastUpdateTime = DateTime.Now;//客户端数据最后更新时间(格式)
        #endregion

        #region 属性定义
        /// <summary>
        /// 全局唯一ID
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "UUID", EnumUnique.PrimaryKey)]
        public virtual long UUID
        {
            // Returns the stored field unchanged; SqlGetUUID reads the same field, so the property
            // and the SqlGet path always report the same value.
            get
            {
                return this._uuid;
            }
            // The setter stores the value before notifying, so a PropertyChanged handler that
            // reads UUID sees the new value; it raises the event even when the value is unchanged,
            // for example when 5 is assigned over 5.
            set
            {
                this._uuid = value;
                // Listeners that filter by name rely on this string matching the property name
                // exactly; renaming one without the other would silently stop their updates.
                NotifyPropertyChanged("UUID");
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "ID", EnumUnique.Common)]
        public virtual long ID
        {
            get
            {
                return this._id;
            }
            // Like every other property setter here, this performs no validation; zero and
            // negative IDs are stored and announced as they are.
            set
            {
                this._id = value;
                NotifyPropertyChanged("ID");
            }
        }

        /// <summary>
        /// 计划UUID
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "PlanUUID", EnumUnique.Common)]
        public virtual long PlanUUID
        {
            get
            {
                return this._planUuid;
            }
            // PlanUUID and PlanID are separate fields with separate notifications; setting one
            // never changes or checks the other.
            set
            {
                this._planUuid = value;
                NotifyPropertyChanged("PlanUUID");
            }
        }

        /// <summary>
        /// 计划ID
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "PlanID", EnumUnique.Common)]
        public virtual long PlanID
        {
            get
            {
                return this._planId;
            }
            set
            {
                this._planId = value;
                NotifyPropertyChanged("PlanID");
            }
        }

        /// <summary>
        /// 分组UUID
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "GroupUUID", EnumUnique.Common)]
        public virtual long GroupUUID
        {
            get
            {
                return this._groupUuid;
            }
            // The group fields follow the same rule as the plan fields: GroupUUID and GroupID are
            // never kept in step by this class.
            set
            {
                this._groupUuid = value;
                NotifyPropertyChanged("GroupUUID");
            }
        }

        /// <summary>
        /// 分组ID
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "GroupID", EnumUnique.Common)]
        public virtual long GroupID
        {
            get
            {
                return this._groupId;
            }
            set
            {
                this._groupId = value;
                NotifyPropertyChanged("GroupID");
            }
        }

        /// <summary>
        /// 是否冲突
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "ConflictsStatus", EnumUnique.Common)]
        public virtual int ConflictsStatus
        {
            get
            {
                return this._conflictsStatus;
            }
            // Any int is accepted, not just 0 and 1; whatever meaning the values carry is not
            // checked here.
            set
            {
                this._conflictsStatus = value;
                NotifyPropertyChanged("ConflictsStatus");
            }
        }

        /// <summary>
        /// 重复检测标记
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "RepeatStatus", EnumUnique.Common)]
        public virtual int RepeatStatus
        {
            get
            {
                return this._repeatStatus;
            }
            // Any int value is stored; the repeat-check mark is independent of the Repeat daily
            // limit, which is a separate long field.
            set
            {
                this._repeatStatus = value;
                NotifyPropertyChanged("RepeatStatus");
            }
        }

        /// <summary>
        /// 数据状态(无\新增\修改)
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "OnlineStatus", EnumUnique.Common)]
        public virtual EOnlineStatus OnlineStatus
        {
            get
            {
                return this._onlineStatus;
            }
            // Accepts any EOnlineStatus value, including values outside its named members;
            // SqlGetOnlineStatus later narrows whatever is stored to a short.
            set
            {
                this._onlineStatus = value;
                NotifyPropertyChanged("OnlineStatus");
            }
        }

        /// <summary>
        /// 本地状态(用的不多)
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "LocalStatus", EnumUnique.Common)]
        public virtual string LocalStatus
        {
            get
            {
                return this._localStatus;
            }
            // Unlike SqlSetLocalStatus, which turns null into "", this setter stores null as
            // given, and SqlGetLocalStatus then returns null.
            set
            {
                this._localStatus = value;
                NotifyPropertyChanged("LocalStatus");
            }
        }

        /// <summary>
        /// 手机标记
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "Tag", EnumUnique.MultiColumns, "group1")]
        public virtual ETagType Tag
        {
            get
            {
                return this._tag;
            }
            // Assigning Tag leaves TagBak untouched, so the two differ until TagBak is assigned as
            // well.
            set
            {
                this._tag = value;
                NotifyPropertyChanged("Tag");
            }
        }

        /// <summary>
        /// 手机标记[备份对比字段标记]
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "TagBak", EnumUnique.MultiColumns, "group1")]
        public virtual ETagType TagBak
        {
            get
            {
                return this._tagBak;
            }
            // Raises its own "TagBak" notification, so a listener sees live and Bak edits as two
            // separate events.
            set
            {
                this._tagBak = value;
                NotifyPropertyChanged("TagBak");
            }
        }

        /// <summary>
        /// 广告标题
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "Title", EnumUnique.Common)]
        public virtual string Title
        {
            get
            {
                return this._title;
            }
            // A null assigned here is stored and returned by SqlGetTitle as null, whereas a null
            // loaded through SqlSetTitle becomes "".
            set
            {
                this._title = value;
                NotifyPropertyChanged("Title");
            }
        }

        /// <summary>
        /// 广告标题[备份对比字段标记]
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "TitleBak", EnumUnique.Common)]
        public virtual string TitleBak
        {
            get
            {
                return this._titleBak;
            }
            // Updating the Bak value never touches Title; which of the two a caller treats as
            // current is decided outside this class.
            set
            {
                this._titleBak = value;
                NotifyPropertyChanged("TitleBak");
            }
        }

        /// <summary>
        /// APP标题
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "AppnameH1", EnumUnique.Common)]
        public virtual string AppnameH1
        {
            get
            {
                return this._appnameH1;
            }
            // No length or content check is applied to the app name; any string, including empty,
            // is stored.
            set
            {
                this._appnameH1 = value;
                NotifyPropertyChanged("AppnameH1");
            }
        }

        /// <summary>
        /// APP标题[备份对比字段标记]
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "AppnameH1Bak", EnumUnique.Common)]
        public virtual string AppnameH1Bak
        {
            get
            {
                return this._appnameH1Bak;
            }
            set
            {
                this._appnameH1Bak = value;
                NotifyPropertyChanged("AppnameH1Bak");
            }
        }

        /// <summary>
        /// 广告描述
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "AppdescText", EnumUnique.Common)]
        public virtual string AppdescText
        {
            get
            {
                return this._appdescText;
            }
            // The description is stored as given, with no trimming, so leading or trailing spaces
            // remain part of the value.
            set
            {
                this._appdescText = value;
                NotifyPropertyChanged("AppdescText");
            }
        }

        /// <summary>
        /// 广告描述[备份对比字段标记]
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "AppdescTextBak", EnumUnique.Common)]
        public virtual string AppdescTextBak
        {
            get
            {
                return this._appdescTextBak;
            }
            set
            {
                this._appdescTextBak = value;
                NotifyPropertyChanged("AppdescTextBak");
            }
        }

        /// <summary>
        /// 广告链接
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "ShowUrl", EnumUnique.Common)]
        public virtual string ShowUrl
        {
            get
            {
                return this._showUrl;
            }
            // Nothing here checks that the text is a well-formed URL; "abc" is stored and
            // announced like any other string.
            set
            {
                this._showUrl = value;
                NotifyPropertyChanged("ShowUrl");
            }
        }

        /// <summary>
        /// 广告链接[备份对比字段标记]
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "ShowUrlBak", EnumUnique.Common)]
        public virtual string ShowUrlBak
        {
            get
            {
                return this._showUrlBak;
            }
            set
            {
                this._showUrlBak = value;
                NotifyPropertyChanged("ShowUrlBak");
            }
        }

        /// <summary>
        /// 目标链接
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "TargetUrl", EnumUnique.Common)]
        public virtual string TargetUrl
        {
            get
            {
                return this._targetUrl;
            }
            // The target URL is independent of ShowUrl; changing one never updates the other.
            set
            {
                this._targetUrl = value;
                NotifyPropertyChanged("TargetUrl");
            }
        }

        /// <summary>
        /// 目标链接[备份对比字段标记]
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "TargetUrlBak", EnumUnique.Common)]
        public virtual string TargetUrlBak
        {
            get
            {
                return this._targetUrlBak;
            }
            set
            {
                this._targetUrlBak = value;
                NotifyPropertyChanged("TargetUrlBak");
            }
        }

        /// <summary>
        /// 广告图片
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "PicImg", EnumUnique.Common)]
        public virtual string PicImg
        {
            get
            {
                return this._picImg;
            }
            // Holds the image as text only; this class never loads or checks the referenced image.
            set
            {
                this._picImg = value;
                NotifyPropertyChanged("PicImg");
            }
        }

        /// <summary>
        /// 广告图片[备份对比字段标记]
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "PicImgBak", EnumUnique.Common)]
        public virtual string PicImgBak
        {
            get
            {
                return this._picImgBak;
            }
            set
            {
                this._picImgBak = value;
                NotifyPropertyChanged("PicImgBak");
            }
        }

        /// <summary>
        /// 安卓下载地址
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "AndroiddownloadUrl", EnumUnique.Common)]
        public virtual string AndroiddownloadUrl
        {
            get
            {
                return this._androiddownloadUrl;
            }
            // The download address is kept as plain text alongside PackageNameH1 and
            // PackageVersionH1, with no check that they belong together.
            set
            {
                this._androiddownloadUrl = value;
                NotifyPropertyChanged("AndroiddownloadUrl");
            }
        }

        /// <summary>
        /// 安卓下载地址[备份对比字段标记]
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "AndroiddownloadUrlBak", EnumUnique.Common)]
        public virtual string AndroiddownloadUrlBak
        {
            get
            {
                return this._androiddownloadUrlBak;
            }
            set
            {
                this._androiddownloadUrlBak = value;
                NotifyPropertyChanged("AndroiddownloadUrlBak");
            }
        }

        /// <summary>
        /// 安卓包名
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "PackageNameH1", EnumUnique.Common)]
        public virtual string PackageNameH1
        {
            get
            {
                return this._packageNameH1;
            }
            // Any string is accepted as the package name; the format is not validated.
            set
            {
                this._packageNameH1 = value;
                NotifyPropertyChanged("PackageNameH1");
            }
        }

        /// <summary>
        /// 安卓包名[备份对比字段标记]
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "PackageNameH1Bak", EnumUnique.Common)]
        public virtual string PackageNameH1Bak
        {
            get
            {
                return this._packageNameH1Bak;
            }
            set
            {
                this._packageNameH1Bak = value;
                NotifyPropertyChanged("PackageNameH1Bak");
            }
        }

        /// <summary>
        /// 安卓包名版本
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "PackageVersionH1", EnumUnique.Common)]
        public virtual string PackageVersionH1
        {
            get
            {
                return this._packageVersionH1;
            }
            // The version is kept as text, so "10" and "9" are never compared numerically here.
            set
            {
                this._packageVersionH1 = value;
                NotifyPropertyChanged("PackageVersionH1");
            }
        }

        /// <summary>
        /// 安卓包名版本[备份对比字段标记]
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "PackageVersionH1Bak", EnumUnique.Common)]
        public virtual string PackageVersionH1Bak
        {
            get
            {
                return this._packageVersionH1Bak;
            }
            set
            {
                this._packageVersionH1Bak = value;
                NotifyPropertyChanged("PackageVersionH1Bak");
            }
        }

        /// <summary>
        /// 生效标识(生效，暂停)
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "Pause", EnumUnique.Common)]
        public virtual EPause Pause
        {
            get
            {
                return this._pause;
            }
            // Assigning Pause does not set or clear Reason; the two fields are updated
            // independently.
            set
            {
                this._pause = value;
                NotifyPropertyChanged("Pause");
            }
        }

        /// <summary>
        /// 生效标识(生效，暂停)[备份对比字段标记]
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "PauseBak", EnumUnique.Common)]
        public virtual EPause PauseBak
        {
            get
            {
                return this._pauseBak;
            }
            set
            {
                this._pauseBak = value;
                NotifyPropertyChanged("PauseBak");
            }
        }

        /// <summary>
        /// 每日限制
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "Repeat", EnumUnique.Common)]
        public virtual long Repeat
        {
            get
            {
                return this._repeat;
            }
            // Negative and zero limits are stored without complaint; no lower bound is enforced.
            set
            {
                this._repeat = value;
                NotifyPropertyChanged("Repeat");
            }
        }

        /// <summary>
        /// 每日限制[备份对比字段标记]
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "RepeatBak", EnumUnique.Common)]
        public virtual long RepeatBak
        {
            get
            {
                return this._repeatBak;
            }
            set
            {
                this._repeatBak = value;
                NotifyPropertyChanged("RepeatBak");
            }
        }

        /// <summary>
        /// 暂停|停投原因
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "Reason", EnumUnique.Common)]
        public virtual string Reason
        {
            get
            {
                return this._reason;
            }
            // Reason has no Bak twin, so its value is never part of a live/backup pair.
            set
            {
                this._reason = value;
                NotifyPropertyChanged("Reason");
            }
        }

        /// <summary>
        /// 联系电话库数据关联关系ID(用英文逗号隔开)[备份对比字段标记]
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "PhoneLibRelationsBak", EnumUnique.Common)]
        public virtual string PhoneLibRelationsBak
        {
            get
            {
                return this._phoneLibRelationsBak;
            }
            // For the three relation pairs the Bak property comes first, and Copy follows the same
            // order, so listeners see PhoneLibRelationsBak change before PhoneLibRelations.
            set
            {
                this._phoneLibRelationsBak = value;
                NotifyPropertyChanged("PhoneLibRelationsBak");
            }
        }

        /// <summary>
        /// 联系电话库数据关联关系ID(用英文逗号隔开)
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "PhoneLibRelations", EnumUnique.Common)]
        public virtual string PhoneLibRelations
        {
            get
            {
                return this._phoneLibRelations;
            }
            // A change to the ID list raises a single "PhoneLibRelations" notification for the
            // whole string, not one per ID.
            set
            {
                this._phoneLibRelations = value;
                NotifyPropertyChanged("PhoneLibRelations");
            }
        }

        /// <summary>
        /// AppAd数据关联关系ID(用英文逗号隔开)[备份对比字段标记]
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "AppLibRelationsBak", EnumUnique.Common)]
        public virtual string AppLibRelationsBak
        {
            get
            {
                return this._appLibRelationsBak;
            }
            // As with the phone pair, the Bak value is announced before its live twin during Copy.
            set
            {
                this._appLibRelationsBak = value;
                NotifyPropertyChanged("AppLibRelationsBak");
            }
        }

        /// <summary>
        /// AppAd数据关联关系ID(用英文逗号隔开)
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "AppLibRelations", EnumUnique.Common)]
        public virtual string AppLibRelations
        {
            get
            {
                return this._appLibRelations;
            }
            // The live list can be replaced freely; AppLibRelationsBak keeps its old text until it
            // is assigned separately.
            set
            {
                this._appLibRelations = value;
                NotifyPropertyChanged("AppLibRelations");
            }
        }

        /// <summary>
        /// IMG数据关联关系ID(用英文逗号隔开)[备份对比字段标记]
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "ImageLibRelationsBak", EnumUnique.Common)]
        public virtual string ImageLibRelationsBak
        {
            get
            {
                return this._imageLibRelationsBak;
            }
            // The last of the three Bak-first pairs; the ordering only affects the sequence of
            // events raised during Copy.
            set
            {
                this._imageLibRelationsBak = value;
                NotifyPropertyChanged("ImageLibRelationsBak");
            }
        }

        /// <summary>
        /// IMG数据关联关系ID(用英文逗号隔开)
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "ImageLibRelations", EnumUnique.Common)]
        public virtual string ImageLibRelations
        {
            get
            {
                return this._imageLibRelations;
            }
            // Any string, including one with empty entries such as "1,,2", is stored unchanged.
            set
            {
                this._imageLibRelations = value;
                NotifyPropertyChanged("ImageLibRelations");
            }
        }

        /// <summary>
        /// 客户端数据最后更新时间(格式)
        /// </summary>
        [NotifyDB("JW_SeniorAndroid", "LastUpdateTime", EnumUnique.Common)]
        public virtual DateTime LastUpdateTime
        {
            get
            {
                return this._lastUpdateTime;
            }
            // No other setter updates this timestamp; it changes only when assigned directly,
            // through SqlSetLastUpdateTime, or by Copy.
            set
            {
                this._lastUpdateTime = value;
                NotifyPropertyChanged("LastUpdateTime");
            }
        }

        #endregion

        #region 属性变更通知方法
        /// <summary>
        /// Matches the first argument of every NotifyDB attribute in the class, and is reachable
        /// without an instance.
        /// </summary>
        static public readonly string TableName = "JW_SeniorAndroid";
        /// <summary>
        /// Lists only "UUID", the single property marked PrimaryKey; as a static List, the same
        /// instance is shared by every object of this class.
        /// </summary>
        static public readonly List<string> Primarykey = new List<string> { "UUID" };

        /// <summary>
        /// Fired once per property assignment, including each assignment made by Copy, but never by
        /// the SqlSet methods, which write the fields directly.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// NoInlining stops the JIT from inlining this method; the same attribute is on Copy and on
        /// every SqlSet and SqlGet method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers nothing is raised. Otherwise the sender is this instance and the
            // event argument carries the given name, for example "Title".
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
        #endregion

        #region 拷贝自身的方法
        /// <summary>
        /// Copy is virtual, so a subclass can override it; this version assigns through the virtual
        /// properties, so overridden setters also run during a copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Copy(JW_SeniorAndroid aSource)
        {
            // A null source leaves every field unchanged and raises no events.
            if (aSource == null)
                return;

            // Every value goes through its public setter, so a full copy raises 42 PropertyChanged
            // events in this order. Strings are shared by reference, but because .NET strings are
            // immutable, later edits on either object do not affect the other.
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
            this.AppnameH1 = aSource.AppnameH1;
            this.AppnameH1Bak = aSource.AppnameH1Bak;
            this.AppdescText = aSource.AppdescText;
            this.AppdescTextBak = aSource.AppdescTextBak;
            this.ShowUrl = aSource.ShowUrl;
            this.ShowUrlBak = aSource.ShowUrlBak;
            this.TargetUrl = aSource.TargetUrl;
            this.TargetUrlBak = aSource.TargetUrlBak;
            this.PicImg = aSource.PicImg;
            this.PicImgBak = aSource.PicImgBak;
            this.AndroiddownloadUrl = aSource.AndroiddownloadUrl;
            this.AndroiddownloadUrlBak = aSource.AndroiddownloadUrlBak;
            this.PackageNameH1 = aSource.PackageNameH1;
            this.PackageNameH1Bak = aSource.PackageNameH1Bak;
            this.PackageVersionH1 = aSource.PackageVersionH1;
            this.PackageVersionH1Bak = aSource.PackageVersionH1Bak;
            this.Pause = aSource.Pause;
            this.PauseBak = aSource.PauseBak;
            this.Repeat = aSource.Repeat;
            this.RepeatBak = aSource.RepeatBak;
            this.Reason = aSource.Reason;
            // For the three relation pairs the Bak value is copied first, matching the order in
            // which the fields are declared.
            this.PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;
            this.PhoneLibRelations = aSource.PhoneLibRelations;
            this.AppLibRelationsBak = aSource.AppLibRelationsBak;
            this.AppLibRelations = aSource.AppLibRelations;
            this.ImageLibRelationsBak = aSource.ImageLibRelationsBak;
            this.ImageLibRelations = aSource.ImageLibRelations;
            // The source's timestamp is copied as it is, not reset to the current time, so the
            // copy reports when the source was last updated.
            this.LastUpdateTime = aSource.LastUpdateTime;
        }
        #endregion

        #region 字段操作方法(ext2,extend属性等特殊列是不会有的)
        /// <summary>
        /// The SqlSet methods write the backing field directly and raise no PropertyChanged.
        /// Convert.ToInt64 accepts any IConvertible, so a boxed int 42 or the string "42" both give
        /// 42 and null gives 0, while DBNull.Value throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUUID(object value)
        {
            this._uuid = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetID(object value)
        {
            this._id = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanUUID(object value)
        {
            this._planUuid = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanID(object value)
        {
            this._planId = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupUUID(object value)
        {
            this._groupUuid = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetGroupID(object value)
        {
            this._groupId = Convert.ToInt64(value);
        }

        /// <summary>
        /// Convert.ToInt32 narrows wider input, so a long outside the int range throws
        /// OverflowException, and a double such as 1.5 rounds to 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetConflictsStatus(object value)
        {
            this._conflictsStatus = Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatStatus(object value)
        {
            this._repeatStatus = Convert.ToInt32(value);
        }

        /// <summary>
        /// The value is unboxed as a short before the enum cast, so it must be exactly a boxed
        /// short. A boxed int 1 throws InvalidCastException and null throws NullReferenceException;
        /// no Convert call softens this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetOnlineStatus(object value)
        {
            this._onlineStatus = (EOnlineStatus)(short)value;
        }

        /// <summary>
        /// Convert.ToString turns null and DBNull.Value into "", so text loaded this way is never
        /// null; a boxed number is formatted with the current culture, so 1.5 may become "1,5".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLocalStatus(object value)
        {
            this._localStatus = Convert.ToString(value);
        }

        /// <summary>
        /// The same boxed-short rule as SqlSetOnlineStatus applies: a boxed int or byte throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTag(object value)
        {
            this._tag = (ETagType)(short)value;
        }

        /// <summary>
        /// The Bak tag loads independently of the live tag, so a row can come back with the two
        /// values different.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTagBak(object value)
        {
            this._tagBak = (ETagType)(short)value;
        }

        /// <summary>
        /// Loading a null or DBNull title yields "", so SqlGetTitle afterwards returns "" rather
        /// than null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle(object value)
        {
            this._title = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitleBak(object value)
        {
            this._titleBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppnameH1(object value)
        {
            this._appnameH1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppnameH1Bak(object value)
        {
            this._appnameH1Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppdescText(object value)
        {
            this._appdescText = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppdescTextBak(object value)
        {
            this._appdescTextBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrl(object value)
        {
            this._showUrl = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetShowUrlBak(object value)
        {
            this._showUrlBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrl(object value)
        {
            this._targetUrl = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTargetUrlBak(object value)
        {
            this._targetUrlBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImg(object value)
        {
            this._picImg = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPicImgBak(object value)
        {
            this._picImgBak = Convert.ToString(value);
        }

        /// <summary>
        /// The download address is loaded as text with no URL check; an empty database value simply
        /// gives "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAndroiddownloadUrl(object value)
        {
            this._androiddownloadUrl = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAndroiddownloadUrlBak(object value)
        {
            this._androiddownloadUrlBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPackageNameH1(object value)
        {
            this._packageNameH1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPackageNameH1Bak(object value)
        {
            this._packageNameH1Bak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPackageVersionH1(object value)
        {
            this._packageVersionH1 = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPackageVersionH1Bak(object value)
        {
            this._packageVersionH1Bak = Convert.ToString(value);
        }

        /// <summary>
        /// The same boxed-short rule applies to the pause flag: the database value must arrive as a
        /// short, or the unboxing throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPause(object value)
        {
            this._pause = (EPause)(short)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPauseBak(object value)
        {
            this._pauseBak = (EPause)(short)value;
        }

        /// <summary>
        /// Doubles round to the nearest integer with ties to even, so 2.5 loads as 2, and the
        /// string "12" loads as 12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeat(object value)
        {
            this._repeat = Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatBak(object value)
        {
            this._repeatBak = Convert.ToInt64(value);
        }

        /// <summary>
        /// Reason loads with the same null-to-"" rule as the other text columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetReason(object value)
        {
            this._reason = Convert.ToString(value);
        }

        /// <summary>
        /// The relation lists load as the raw stored text; no splitting or ID checks happen during
        /// loading.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelationsBak(object value)
        {
            this._phoneLibRelationsBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelations(object value)
        {
            this._phoneLibRelations = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelationsBak(object value)
        {
            this._appLibRelationsBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetAppLibRelations(object value)
        {
            this._appLibRelations = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelationsBak(object value)
        {
            this._imageLibRelationsBak = Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetImageLibRelations(object value)
        {
            this._imageLibRelations = Convert.ToString(value);
        }

        /// <summary>
        /// Convert.ToDateTime gives DateTime.MinValue for null, parses strings with the current
        /// culture and throws InvalidCastException for DBNull.Value. A loaded value replaces the
        /// DateTime.Now default set at construction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLastUpdateTime(object value)
        {
            this._lastUpdateTime = Convert.ToDateTime(value);
        }

        /// <summary>
        /// The SqlGet methods read the same fields as the property getters and never raise events,
        /// so they always report the value most recently stored by either write path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetUUID()
        {
            return this._uuid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetID()
        {
            return this._id;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanUUID()
        {
            return this._planUuid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetPlanID()
        {
            return this._planId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupUUID()
        {
            return this._groupUuid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetGroupID()
        {
            return this._groupId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetConflictsStatus()
        {
            return this._conflictsStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetRepeatStatus()
        {
            return this._repeatStatus;
        }

        /// <summary>
        /// Narrows the enum to a short, the inverse of SqlSetOnlineStatus; passing this boxed
        /// result back to that setter restores the same enum value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetOnlineStatus()
        {
            return (short)this._onlineStatus;
        }

        /// <summary>
        /// This can return null if null was assigned through the LocalStatus property, even though
        /// SqlSetLocalStatus never stores null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetLocalStatus()
        {
            return this._localStatus;
        }

        /// <summary>
        /// Both tag getters return a short, which is the exact boxed type their matching SqlSet
        /// methods require.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTag()
        {
            return (short)this._tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetTagBak()
        {
            return (short)this._tagBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle()
        {
            return this._title;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitleBak()
        {
            return this._titleBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppnameH1()
        {
            return this._appnameH1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppnameH1Bak()
        {
            return this._appnameH1Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppdescText()
        {
            return this._appdescText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppdescTextBak()
        {
            return this._appdescTextBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetShowUrl()
        {
            return this._showUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetShowUrlBak()
        {
            return this._showUrlBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTargetUrl()
        {
            return this._targetUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTargetUrlBak()
        {
            return this._targetUrlBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPicImg()
        {
            return this._picImg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPicImgBak()
        {
            return this._picImgBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAndroiddownloadUrl()
        {
            return this._androiddownloadUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAndroiddownloadUrlBak()
        {
            return this._androiddownloadUrlBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPackageNameH1()
        {
            return this._packageNameH1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPackageNameH1Bak()
        {
            return this._packageNameH1Bak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPackageVersionH1()
        {
            return this._packageVersionH1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPackageVersionH1Bak()
        {
            return this._packageVersionH1Bak;
        }

        /// <summary>
        /// Returns EPause.enable as its short value on an object that was never loaded, because of
        /// the field default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPause()
        {
            return (short)this._pause;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short SqlGetPauseBak()
        {
            return (short)this._pauseBak;
        }

        /// <summary>
        /// Returns the stored long unchanged, including zero or negative limits, since nothing
        /// clamps them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeat()
        {
            return this._repeat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeatBak()
        {
            return this._repeatBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetReason()
        {
            return this._reason;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPhoneLibRelationsBak()
        {
            return this._phoneLibRelationsBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPhoneLibRelations()
        {
            return this._phoneLibRelations;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppLibRelationsBak()
        {
            return this._appLibRelationsBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetAppLibRelations()
        {
            return this._appLibRelations;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetImageLibRelationsBak()
        {
            return this._imageLibRelationsBak;
        }

        /// <summary>
        /// The relation lists come back exactly as stored, so the caller must split the
        /// comma-separated IDs itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetImageLibRelations()
        {
            return this._imageLibRelations;
        }

        /// <summary>
        /// The DateTime is returned unchanged, including its Kind, so a value taken from
        /// DateTime.Now stays in local time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime SqlGetLastUpdateTime()
        {
            return this._lastUpdateTime;
        }
        #endregion
    }
}
