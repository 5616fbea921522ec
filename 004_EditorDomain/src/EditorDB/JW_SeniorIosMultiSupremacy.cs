/*
 * Holds one JW_SeniorIosMultiSupremacy record, keyed by UUID, as a bindable object with plan and
 * group links, status flags, display text, three app slots, pause and repeat settings, relation
 * strings and a timestamp. Most content values come in pairs: a current value and a matching Bak
 * value, each stored and copied on its own. There are two ways to write the same private fields.
 * The public properties raise PropertyChanged on every set, and Copy uses them, so listeners see
 * each value it moves. The SqlSet methods convert a loosely typed object into the field and raise
 * no event, and the SqlGet methods return the raw field, with enum fields turned into Int16.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Pro.Common;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// Every property and method is virtual. Copy reads and writes through the virtual properties,
    /// so an override in a derived class also takes effect during a copy. The SqlSet and SqlGet
    /// methods go straight to the private fields and skip any overridden property.
    /// </summary>
    public class JW_SeniorIosMultiSupremacy : INotifyPropertyChanged
    { 
        /// <summary>
        /// JW_SeniorIosMultiSupremacy
        /// </summary>
        public static readonly string TableName = "JW_SeniorIosMultiSupremacy";
        /// <summary>
        /// Holds a single key name, "UUID", which matches the UUID property and the SqlGetUUID and
        /// SqlSetUUID pair. The field is static, so every instance and caller shares this one list.
        /// </summary>
        public static readonly List<string> Primarykey = new List<string>(new string[]
        {
            "UUID",
        });
        /// <summary>
        /// Backing field for UUID, the record's key as listed in Primarykey. It starts at 0 because
        /// the constructor does not set it, and nothing in this class checks it for uniqueness.
        /// </summary>
        private long _uuid;
        /// <summary>
        /// 主键ID
        /// </summary>
        public virtual long UUID
        {
            // NoInlining keeps the JIT from inlining this getter, so every read stays a real
            // method call; the same attribute is on every accessor and method in the class.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _uuid; }
            // The setter raises PropertyChanged even when the new value equals the old one. For
            // example, setting UUID to 5 when it is already 5 still sends one "UUID" notification.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _uuid = value; NotifyPropertyChanged("UUID"); }
        }
        /// <summary>
        /// ID sits next to UUID as a second long identifier. Nothing in this class derives one from
        /// the other, so each must be set on its own, and both default to 0.
        /// </summary>
        private long _id;
        /// <summary>
        /// 数据库ID
        /// </summary>
        public virtual long ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _id; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _id = value; NotifyPropertyChanged("ID"); }
        }
        /// <summary>
        /// The plan link is a client-side and database-side ID pair, like UUID and ID. Both start
        /// at 0, and the class never checks that they refer to the same plan.
        /// </summary>
        private long _planUUID;
        /// <summary>
        /// 方案客户端ID号
        /// </summary>
        public virtual long PlanUUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _planUUID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _planUUID = value; NotifyPropertyChanged("PlanUUID"); }
        }
        private long _planID;
        /// <summary>
        /// 方案数据库ID号
        /// </summary>
        public virtual long PlanID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _planID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _planID = value; NotifyPropertyChanged("PlanID"); }
        }
        /// <summary>
        /// The group link uses the same pattern as the plan link. GroupUUID and GroupID are set,
        /// copied and read independently of each other.
        /// </summary>
        private long _groupUUID;
        /// <summary>
        /// 组客户端ID号
        /// </summary>
        public virtual long GroupUUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _groupUUID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _groupUUID = value; NotifyPropertyChanged("GroupUUID"); }
        }
        private long _groupID;
        /// <summary>
        /// 组数据库ID号
        /// </summary>
        public virtual long GroupID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _groupID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _groupID = value; NotifyPropertyChanged("GroupID"); }
        }
        /// <summary>
        /// ConflictsStatus is a plain int, not an enum, so the setter and SqlSetConflictsStatus
        /// accept any int value. The documented states are a convention this class does not
        /// enforce, and a new object starts at 0.
        /// </summary>
        private int _conflictsStatus;
        /// <summary>
        /// 冲突状态(冲突|未冲突)
        /// </summary>
        public virtual int ConflictsStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _conflictsStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _conflictsStatus = value; NotifyPropertyChanged("ConflictsStatus"); }
        }
        /// <summary>
        /// RepeatStatus is also a plain int. It is a separate value from the long Repeat and
        /// RepeatBak fields below, and nothing here keeps them consistent.
        /// </summary>
        private int _repeatStatus;
        /// <summary>
        /// 内容重复状态(未检测|重复|未重复)
        /// </summary>
        public virtual int RepeatStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _repeatStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _repeatStatus = value; NotifyPropertyChanged("RepeatStatus"); }
        }
        /// <summary>
        /// The only enum field that the constructor sets explicitly, to EOnlineStatus.None. On the
        /// Sql path it is stored and read as an Int16.
        /// </summary>
        private EOnlineStatus _onlineStatus;
        /// <summary>
        /// 线上状态(未下载|编辑时未发布|已发布|有修改但未发布|编辑时已发布需重发布)
        /// </summary>
        public virtual EOnlineStatus OnlineStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _onlineStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _onlineStatus = value; NotifyPropertyChanged("OnlineStatus"); }
        }
        /// <summary>
        /// LocalStatus is free text. The constructor sets it to an empty string rather than null,
        /// so a new object never returns null here.
        /// </summary>
        private string _localStatus;
        /// <summary>
        /// 本地状态
        /// </summary>
        public virtual string LocalStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _localStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _localStatus = value; NotifyPropertyChanged("LocalStatus"); }
        }
        /// <summary>
        /// The constructor does not touch _tag, so a new object holds the zero value of ETagType,
        /// whatever member that is.
        /// </summary>
        private ETagType _tag;
        /// <summary>
        /// 方案标记
        /// </summary>
        public virtual ETagType Tag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _tag; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _tag = value; NotifyPropertyChanged("Tag"); }
        }
        /// <summary>
        /// TagBak pairs with Tag. No method here moves a value between the two; only callers or
        /// Copy change either one.
        /// </summary>
        private ETagType _tagBak;
        /// <summary>
        /// 方案标记备份
        /// </summary>
        public virtual ETagType TagBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _tagBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _tagBak = value; NotifyPropertyChanged("TagBak"); }
        }
        /// <summary>
        /// Title starts as an empty string. The public setter still accepts null, which the Sql
        /// path never produces.
        /// </summary>
        private string _title;
        /// <summary>
        /// 主标题
        /// </summary>
        public virtual string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _title; }
            // Like every string setter here, this one stores whatever reference it gets, including
            // null, and then raises the event named by the literal.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _title = value; NotifyPropertyChanged("Title"); }
        }
        private string _titleBak;
        /// <summary>
        /// 主标题备份
        /// </summary>
        public virtual string TitleBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _titleBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _titleBak = value; NotifyPropertyChanged("TitleBak"); }
        }
        /// <summary>
        /// DescText and DescTextBak follow the same current and backup pattern as Title and
        /// TitleBak.
        /// </summary>
        private string _descText;
        /// <summary>
        /// 副标题
        /// </summary>
        public virtual string DescText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _descText; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _descText = value; NotifyPropertyChanged("DescText"); }
        }
        private string _descTextBak;
        /// <summary>
        /// 副标题备份
        /// </summary>
        public virtual string DescTextBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _descTextBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _descTextBak = value; NotifyPropertyChanged("DescTextBak"); }
        }
        /// <summary>
        /// ShowUrl and TargetUrl are two separate URL strings, each with its own Bak copy. The
        /// class does not validate their format.
        /// </summary>
        private string _showUrl;
        /// <summary>
        /// 显示网址
        /// </summary>
        public virtual string ShowUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _showUrl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _showUrl = value; NotifyPropertyChanged("ShowUrl"); }
        }
        private string _showUrlBak;
        /// <summary>
        /// 显示网址备份
        /// </summary>
        public virtual string ShowUrlBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _showUrlBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _showUrlBak = value; NotifyPropertyChanged("ShowUrlBak"); }
        }
        private string _targetUrl;
        /// <summary>
        /// 目标网址
        /// </summary>
        public virtual string TargetUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _targetUrl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _targetUrl = value; NotifyPropertyChanged("TargetUrl"); }
        }
        private string _targetUrlBak;
        /// <summary>
        /// 目标网址备份
        /// </summary>
        public virtual string TargetUrlBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _targetUrlBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _targetUrlBak = value; NotifyPropertyChanged("TargetUrlBak"); }
        }
        /// <summary>
        /// The three AppNDesc strings, each with its own Bak, are declared apart from the per-slot
        /// name, image and download-URL fields further down, but Copy treats them all alike.
        /// </summary>
        private string _app1Desc;
        /// <summary>
        /// APP描述
        /// </summary>
        public virtual string App1Desc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app1Desc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app1Desc = value; NotifyPropertyChanged("App1Desc"); }
        }
        private string _app1DescBak;
        /// <summary>
        /// APP描述备份
        /// </summary>
        public virtual string App1DescBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app1DescBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app1DescBak = value; NotifyPropertyChanged("App1DescBak"); }
        }
        private string _app2Desc;
        /// <summary>
        /// APP描述
        /// </summary>
        public virtual string App2Desc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app2Desc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app2Desc = value; NotifyPropertyChanged("App2Desc"); }
        }
        private string _app2DescBak;
        /// <summary>
        /// APP描述备份
        /// </summary>
        public virtual string App2DescBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app2DescBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app2DescBak = value; NotifyPropertyChanged("App2DescBak"); }
        }
        private string _app3Desc;
        /// <summary>
        /// APP描述
        /// </summary>
        public virtual string App3Desc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app3Desc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app3Desc = value; NotifyPropertyChanged("App3Desc"); }
        }
        private string _app3DescBak;
        /// <summary>
        /// APP描述备份
        /// </summary>
        public virtual string App3DescBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app3DescBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app3DescBak = value; NotifyPropertyChanged("App3DescBak"); }
        }
        /// <summary>
        /// More and MoreBak start empty and are only stored, copied and returned.
        /// </summary>
        private string _more;
        /// <summary>
        /// 更多
        /// </summary>
        public virtual string More
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _more; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _more = value; NotifyPropertyChanged("More"); }
        }
        private string _moreBak;
        /// <summary>
        /// 更多备份
        /// </summary>
        public virtual string MoreBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _moreBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _moreBak = value; NotifyPropertyChanged("MoreBak"); }
        }
        /// <summary>
        /// PicImg is a general image field, distinct from the per-app Pic1Img, Pic2Img and Pic3Img
        /// below.
        /// </summary>
        private string _picImg;
        /// <summary>
        /// 图片
        /// </summary>
        public virtual string PicImg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _picImg; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _picImg = value; NotifyPropertyChanged("PicImg"); }
        }
        private string _picImgBak;
        /// <summary>
        /// 图片备份
        /// </summary>
        public virtual string PicImgBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _picImgBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _picImgBak = value; NotifyPropertyChanged("PicImgBak"); }
        }
        /// <summary>
        /// The first app slot starts here. Each slot has a name, an image and a download URL, and
        /// each of those has a Bak copy, which makes six strings per slot.
        /// </summary>
        private string _app1Name;
        /// <summary>
        /// APP1名字
        /// </summary>
        public virtual string App1Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app1Name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app1Name = value; NotifyPropertyChanged("App1Name"); }
        }
        private string _app1NameBak;
        /// <summary>
        /// APP1名字备份
        /// </summary>
        public virtual string App1NameBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app1NameBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app1NameBak = value; NotifyPropertyChanged("App1NameBak"); }
        }
        private string _pic1Img;
        /// <summary>
        /// APP1图片
        /// </summary>
        public virtual string Pic1Img
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _pic1Img; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _pic1Img = value; NotifyPropertyChanged("Pic1Img"); }
        }
        private string _pic1ImgBak;
        /// <summary>
        /// APP1图片备份
        /// </summary>
        public virtual string Pic1ImgBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _pic1ImgBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _pic1ImgBak = value; NotifyPropertyChanged("Pic1ImgBak"); }
        }
        private string _app1DownloadUrl;
        /// <summary>
        /// APP1下载路径
        /// </summary>
        public virtual string App1DownloadUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app1DownloadUrl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app1DownloadUrl = value; NotifyPropertyChanged("App1DownloadUrl"); }
        }
        private string _app1DownloadUrlBak;
        /// <summary>
        /// APP1下载路径备份
        /// </summary>
        public virtual string App1DownloadUrlBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app1DownloadUrlBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app1DownloadUrlBak = value; NotifyPropertyChanged("App1DownloadUrlBak"); }
        }
        /// <summary>
        /// The second app slot has the same six-string layout as the first. The constructor, Copy
        /// and the Sql methods handle each slot field individually, without any loop.
        /// </summary>
        private string _app2Name;
        /// <summary>
        /// APP2名字
        /// </summary>
        public virtual string App2Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app2Name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app2Name = value; NotifyPropertyChanged("App2Name"); }
        }
        private string _app2NameBak;
        /// <summary>
        /// APP2名字备份
        /// </summary>
        public virtual string App2NameBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app2NameBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app2NameBak = value; NotifyPropertyChanged("App2NameBak"); }
        }
        private string _pic2Img;
        /// <summary>
        /// APP2图片
        /// </summary>
        public virtual string Pic2Img
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _pic2Img; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _pic2Img = value; NotifyPropertyChanged("Pic2Img"); }
        }
        private string _pic2ImgBak;
        /// <summary>
        /// APP2图片备份
        /// </summary>
        public virtual string Pic2ImgBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _pic2ImgBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _pic2ImgBak = value; NotifyPropertyChanged("Pic2ImgBak"); }
        }
        private string _app2DownloadUrl;
        /// <summary>
        /// APP2下载路径
        /// </summary>
        public virtual string App2DownloadUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app2DownloadUrl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app2DownloadUrl = value; NotifyPropertyChanged("App2DownloadUrl"); }
        }
        private string _app2DownloadUrlBak;
        /// <summary>
        /// APP2下载路径备份
        /// </summary>
        public virtual string App2DownloadUrlBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app2DownloadUrlBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app2DownloadUrlBak = value; NotifyPropertyChanged("App2DownloadUrlBak"); }
        }
        /// <summary>
        /// The third app slot completes the layout. A fourth slot would need new fields,
        /// properties, constructor lines, Copy lines and Sql methods.
        /// </summary>
        private string _app3Name;
        /// <summary>
        /// APP3名字
        /// </summary>
        public virtual string App3Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app3Name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app3Name = value; NotifyPropertyChanged("App3Name"); }
        }
        private string _app3NameBak;
        /// <summary>
        /// APP3名字备份
        /// </summary>
        public virtual string App3NameBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app3NameBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app3NameBak = value; NotifyPropertyChanged("App3NameBak"); }
        }
        private string _pic3Img;
        /// <summary>
        /// APP3图片
        /// </summary>
        public virtual string Pic3Img
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _pic3Img; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _pic3Img = value; NotifyPropertyChanged("Pic3Img"); }
        }
        private string _pic3ImgBak;
        /// <summary>
        /// APP3图片备份
        /// </summary>
        public virtual string Pic3ImgBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _pic3ImgBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _pic3ImgBak = value; NotifyPropertyChanged("Pic3ImgBak"); }
        }
        private string _app3DownloadUrl;
        /// <summary>
        /// APP3下载路径
        /// </summary>
        public virtual string App3DownloadUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app3DownloadUrl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app3DownloadUrl = value; NotifyPropertyChanged("App3DownloadUrl"); }
        }
        private string _app3DownloadUrlBak;
        /// <summary>
        /// APP3下载路径备份
        /// </summary>
        public virtual string App3DownloadUrlBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _app3DownloadUrlBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _app3DownloadUrlBak = value; NotifyPropertyChanged("App3DownloadUrlBak"); }
        }
        /// <summary>
        /// The constructor leaves _pause at the zero value of EPause. Pause and PauseBak are stored
        /// as Int16 on the Sql path, like OnlineStatus and Tag.
        /// </summary>
        private EPause _pause;
        /// <summary>
        /// 暂停使用(启用|同组暂停|同方案暂停|全部暂停)
        /// </summary>
        public virtual EPause Pause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _pause; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _pause = value; NotifyPropertyChanged("Pause"); }
        }
        private EPause _pauseBak;
        /// <summary>
        /// 暂停备份
        /// </summary>
        public virtual EPause PauseBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _pauseBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _pauseBak = value; NotifyPropertyChanged("PauseBak"); }
        }
        /// <summary>
        /// Repeat is a long, while RepeatStatus is an int. The two are set and converted
        /// independently.
        /// </summary>
        private long _repeat;
        /// <summary>
        /// 重复排除
        /// </summary>
        public virtual long Repeat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _repeat; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _repeat = value; NotifyPropertyChanged("Repeat"); }
        }
        private long _repeatBak;
        /// <summary>
        /// 重复排除备份
        /// </summary>
        public virtual long RepeatBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _repeatBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _repeatBak = value; NotifyPropertyChanged("RepeatBak"); }
        }
        /// <summary>
        /// Reason has no Bak copy, unlike most of the content fields around it.
        /// </summary>
        private string _reason;
        /// <summary>
        /// 原因
        /// </summary>
        public virtual string Reason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _reason; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _reason = value; NotifyPropertyChanged("Reason"); }
        }
        /// <summary>
        /// Each relation pair is declared with its Bak first, and Copy keeps that order. A
        /// PropertyChanged listener for PhoneLibRelations therefore sees PhoneLibRelationsBak
        /// already updated.
        /// </summary>
        private string _phoneLibRelationsBak;
        /// <summary>
        /// 备份
        /// </summary>
        public virtual string PhoneLibRelationsBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _phoneLibRelationsBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _phoneLibRelationsBak = value; NotifyPropertyChanged("PhoneLibRelationsBak"); }
        }
        /// <summary>
        /// Holds relation data as one string. The class does no parsing or splitting of it.
        /// </summary>
        private string _phoneLibRelations;
        /// <summary>
        /// 关联库
        /// </summary>
        public virtual string PhoneLibRelations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _phoneLibRelations; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _phoneLibRelations = value; NotifyPropertyChanged("PhoneLibRelations"); }
        }
        private string _appLibRelationsBak;
        /// <summary>
        /// 备份
        /// </summary>
        public virtual string AppLibRelationsBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _appLibRelationsBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _appLibRelationsBak = value; NotifyPropertyChanged("AppLibRelationsBak"); }
        }
        /// <summary>
        /// AppLibRelations has the same Bak-first ordering in its declaration and in Copy.
        /// </summary>
        private string _appLibRelations;
        /// <summary>
        /// 关联库
        /// </summary>
        public virtual string AppLibRelations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _appLibRelations; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _appLibRelations = value; NotifyPropertyChanged("AppLibRelations"); }
        }
        private string _imageLibRelationsBak;
        /// <summary>
        /// 备份
        /// </summary>
        public virtual string ImageLibRelationsBak
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _imageLibRelationsBak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _imageLibRelationsBak = value; NotifyPropertyChanged("ImageLibRelationsBak"); }
        }
        /// <summary>
        /// ImageLibRelations is the last relation string. Like the others, it starts empty and has
        /// no format check.
        /// </summary>
        private string _imageLibRelations;
        /// <summary>
        /// 关联库
        /// </summary>
        public virtual string ImageLibRelations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _imageLibRelations; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _imageLibRelations = value; NotifyPropertyChanged("ImageLibRelations"); }
        }
        /// <summary>
        /// LastUpdateTime is never refreshed on its own. Changing Title or any other property
        /// leaves it as it was until a caller sets it.
        /// </summary>
        private DateTime _lastUpdateTime;
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public virtual DateTime LastUpdateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _lastUpdateTime; }
            // Setting this raises "LastUpdateTime" like any other setter. It is the only DateTime
            // field, so SqlSetLastUpdateTime is the only setter that uses Convert.ToDateTime.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _lastUpdateTime = value; NotifyPropertyChanged("LastUpdateTime"); }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JW_SeniorIosMultiSupremacy()
        {
            // The constructor writes fields directly, so it raises no PropertyChanged events, and
            // no handler could be attached yet anyway.
            _onlineStatus = EOnlineStatus.None;
            // Every string field starts as string.Empty, so a new object's string getters and
            // SqlGet methods return "" instead of null.
            _localStatus = string.Empty;
            _title = string.Empty;
            _titleBak = string.Empty;
            _descText = string.Empty;
            _descTextBak = string.Empty;
            _showUrl = string.Empty;
            _showUrlBak = string.Empty;
            _targetUrl = string.Empty;
            _targetUrlBak = string.Empty;
            _app1Desc = string.Empty;
            _app1DescBak = string.Empty;
            _app2Desc = string.Empty;
            _app2DescBak = string.Empty;
            _app3Desc = string.Empty;
            _app3DescBak = string.Empty;
            _more = string.Empty;
            _moreBak = string.Empty;
            _picImg = string.Empty;
            _picImgBak = string.Empty;
            _app1Name = string.Empty;
            _app1NameBak = string.Empty;
            _pic1Img = string.Empty;
            _pic1ImgBak = string.Empty;
            _app1DownloadUrl = string.Empty;
            _app1DownloadUrlBak = string.Empty;
            _app2Name = string.Empty;
            _app2NameBak = string.Empty;
            _pic2Img = string.Empty;
            _pic2ImgBak = string.Empty;
            _app2DownloadUrl = string.Empty;
            _app2DownloadUrlBak = string.Empty;
            _app3Name = string.Empty;
            _app3NameBak = string.Empty;
            _pic3Img = string.Empty;
            _pic3ImgBak = string.Empty;
            _app3DownloadUrl = string.Empty;
            _app3DownloadUrlBak = string.Empty;
            _reason = string.Empty;
            _phoneLibRelationsBak = string.Empty;
            _phoneLibRelations = string.Empty;
            _appLibRelationsBak = string.Empty;
            _appLibRelations = string.Empty;
            _imageLibRelationsBak = string.Empty;
            _imageLibRelations = string.Empty;
            // DateTime.Now gives local time, so a new object records its creation moment in the
            // machine's time zone. Copy and SqlSetLastUpdateTime replace it.
            _lastUpdateTime = DateTime.Now;
        }

        /// <summary>
        /// Stays null until a handler is added. The setters and Copy all reach it through
        /// NotifyPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the method does nothing, so setting a property on an unbound
            // object costs only the field write.
            if (PropertyChanged != null)
            {
                // The name passed in comes from a string literal in each setter. Renaming a
                // property without changing its literal leaves listeners receiving the old name.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        /// <summary>
        /// 把aSource的值全部复制到本对象中
        /// </summary>
        /// <param name="aSource">数据源</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Copy(JW_SeniorIosMultiSupremacy aSource)
        {
            // A null source is silently ignored. No field changes and no event is raised.
            if (aSource != null)
            {
                // Each assignment goes through a property setter, so one Copy raises sixty
                // PropertyChanged events, one per property, in the order written here, even for
                // values that did not change.
                UUID = aSource.UUID;
                ID = aSource.ID;
                PlanUUID = aSource.PlanUUID;
                PlanID = aSource.PlanID;
                GroupUUID = aSource.GroupUUID;
                GroupID = aSource.GroupID;
                ConflictsStatus = aSource.ConflictsStatus;
                RepeatStatus = aSource.RepeatStatus;
                // Enum and numeric values are copied as values. The string assignments further
                // down share references, which is harmless because strings cannot be changed in
                // place.
                OnlineStatus = aSource.OnlineStatus;
                LocalStatus = aSource.LocalStatus;
                Tag = aSource.Tag;
                TagBak = aSource.TagBak;
                Title = aSource.Title;
                TitleBak = aSource.TitleBak;
                DescText = aSource.DescText;
                DescTextBak = aSource.DescTextBak;
                ShowUrl = aSource.ShowUrl;
                ShowUrlBak = aSource.ShowUrlBak;
                TargetUrl = aSource.TargetUrl;
                TargetUrlBak = aSource.TargetUrlBak;
                App1Desc = aSource.App1Desc;
                App1DescBak = aSource.App1DescBak;
                App2Desc = aSource.App2Desc;
                App2DescBak = aSource.App2DescBak;
                App3Desc = aSource.App3Desc;
                App3DescBak = aSource.App3DescBak;
                More = aSource.More;
                MoreBak = aSource.MoreBak;
                PicImg = aSource.PicImg;
                PicImgBak = aSource.PicImgBak;
                App1Name = aSource.App1Name;
                App1NameBak = aSource.App1NameBak;
                Pic1Img = aSource.Pic1Img;
                Pic1ImgBak = aSource.Pic1ImgBak;
                App1DownloadUrl = aSource.App1DownloadUrl;
                App1DownloadUrlBak = aSource.App1DownloadUrlBak;
                App2Name = aSource.App2Name;
                App2NameBak = aSource.App2NameBak;
                Pic2Img = aSource.Pic2Img;
                Pic2ImgBak = aSource.Pic2ImgBak;
                App2DownloadUrl = aSource.App2DownloadUrl;
                App2DownloadUrlBak = aSource.App2DownloadUrlBak;
                App3Name = aSource.App3Name;
                App3NameBak = aSource.App3NameBak;
                Pic3Img = aSource.Pic3Img;
                Pic3ImgBak = aSource.Pic3ImgBak;
                App3DownloadUrl = aSource.App3DownloadUrl;
                App3DownloadUrlBak = aSource.App3DownloadUrlBak;
                // Pause and PauseBak are copied as two separate values, so the target ends up with
                // the source's backup and not one derived from its own Pause.
                Pause = aSource.Pause;
                PauseBak = aSource.PauseBak;
                Repeat = aSource.Repeat;
                RepeatBak = aSource.RepeatBak;
                Reason = aSource.Reason;
                // The Bak-before-main order for the three relation pairs matches their
                // declarations. Reordering these lines changes what listeners see mid-copy.
                PhoneLibRelationsBak = aSource.PhoneLibRelationsBak;
                PhoneLibRelations = aSource.PhoneLibRelations;
                AppLibRelationsBak = aSource.AppLibRelationsBak;
                AppLibRelations = aSource.AppLibRelations;
                ImageLibRelationsBak = aSource.ImageLibRelationsBak;
                ImageLibRelations = aSource.ImageLibRelations;
                // LastUpdateTime is copied last, so the target takes the source's timestamp
                // instead of the time of the copy, and listeners are told about it after every
                // other property.
                LastUpdateTime = aSource.LastUpdateTime;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetUUID(object value)
        {
            // Convert.ToInt64 accepts any numeric box or a numeric string. For example, a boxed
            // int 7 or the string "7" both give 7, null gives 0, and DBNull.Value throws
            // InvalidCastException. No event is raised.
            _uuid = Convert.ToInt64(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetID(object value)
        {
            // Same conversion as SqlSetUUID. A boxed double 2.5 rounds to 2 and 3.5 to 4, because
            // Convert rounds halves to even.
            _id = Convert.ToInt64(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPlanUUID(object value)
        {
            // Writes the field directly, so a bound view shows the old PlanUUID until something
            // raises "PlanUUID".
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
            // Convert.ToInt32 narrows wider values. A boxed long 3 gives 3, and a boxed long
            // 2147483648 throws OverflowException.
            _conflictsStatus = Convert.ToInt32(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeatStatus(object value)
        {
            // Uses the same Int32 conversion as ConflictsStatus, so the same overflow and DBNull
            // rules apply.
            _repeatStatus = Convert.ToInt32(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetOnlineStatus(object value)
        {
            // A direct unbox, not a conversion, so the object must be a boxed Int16. A boxed
            // (short)2 gives enum value 2, a boxed int 2 throws InvalidCastException, and null
            // throws NullReferenceException.
            _onlineStatus = (EOnlineStatus)((Int16)value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLocalStatus(object value)
        {
            // Convert.ToString turns both null and DBNull.Value into "", so string fields set
            // through the Sql path are never null.
            _localStatus = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTag(object value)
        {
            // Tag follows the same boxed-Int16 rule as OnlineStatus. A value from SqlGetTag,
            // boxed, is accepted back unchanged.
            _tag = (ETagType)((Int16)value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTagBak(object value)
        {
            // TagBak is converted the same way as Tag, but into its own field.
            _tagBak = (ETagType)((Int16)value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitle(object value)
        {
            // Non-string inputs become their ToString text. For example, a boxed int 12 is stored
            // as "12".
            _title = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetTitleBak(object value)
        {
            _titleBak = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetDescText(object value)
        {
            // Same string conversion. A value read from a database null lands as "" and not null.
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
        public virtual void SqlSetApp1Desc(object value)
        {
            _app1Desc = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetApp1DescBak(object value)
        {
            _app1DescBak = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetApp2Desc(object value)
        {
            _app2Desc = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetApp2DescBak(object value)
        {
            _app2DescBak = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetApp3Desc(object value)
        {
            _app3Desc = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetApp3DescBak(object value)
        {
            _app3DescBak = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetMore(object value)
        {
            _more = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetMoreBak(object value)
        {
            _moreBak = Convert.ToString(value);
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
        public virtual void SqlSetApp1Name(object value)
        {
            _app1Name = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetApp1NameBak(object value)
        {
            _app1NameBak = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic1Img(object value)
        {
            _pic1Img = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic1ImgBak(object value)
        {
            _pic1ImgBak = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetApp1DownloadUrl(object value)
        {
            // Each app download URL is stored exactly as the text Convert.ToString produces, with
            // no trimming or URL checks.
            _app1DownloadUrl = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetApp1DownloadUrlBak(object value)
        {
            _app1DownloadUrlBak = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetApp2Name(object value)
        {
            // The second slot's setters mirror the first slot's. Each writes one field only.
            _app2Name = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetApp2NameBak(object value)
        {
            _app2NameBak = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic2Img(object value)
        {
            _pic2Img = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic2ImgBak(object value)
        {
            _pic2ImgBak = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetApp2DownloadUrl(object value)
        {
            _app2DownloadUrl = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetApp2DownloadUrlBak(object value)
        {
            _app2DownloadUrlBak = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetApp3Name(object value)
        {
            // The third slot's name goes through the same null-to-empty conversion as every other
            // string setter.
            _app3Name = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetApp3NameBak(object value)
        {
            _app3NameBak = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic3Img(object value)
        {
            _pic3Img = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPic3ImgBak(object value)
        {
            _pic3ImgBak = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetApp3DownloadUrl(object value)
        {
            _app3DownloadUrl = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetApp3DownloadUrlBak(object value)
        {
            _app3DownloadUrlBak = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPause(object value)
        {
            // Pause needs a boxed Int16 exactly, like the other enum setters. Any other boxed type
            // throws InvalidCastException.
            _pause = (EPause)((Int16)value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPauseBak(object value)
        {
            // PauseBak is unboxed independently, so a failure here leaves Pause untouched if it
            // was set earlier.
            _pauseBak = (EPause)((Int16)value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetRepeat(object value)
        {
            // Repeat uses Convert.ToInt64 like the ID fields, so null gives 0 and DBNull.Value
            // throws.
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
            // Reason has no Bak setter. This is its only Sql write path.
            _reason = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetPhoneLibRelationsBak(object value)
        {
            // Relation strings are stored as raw text. The Bak and main setters are separate
            // calls, in whatever order the caller uses.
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
            // The last relation setter works like the others. Null or DBNull gives "".
            _imageLibRelations = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SqlSetLastUpdateTime(object value)
        {
            // Convert.ToDateTime returns a boxed DateTime unchanged, parses a string with the
            // current culture, turns null into DateTime.MinValue and throws InvalidCastException
            // for DBNull.Value.
            _lastUpdateTime = Convert.ToDateTime(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetUUID()
        {
            // Returns the raw field, the same value as the UUID getter, with no conversion.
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
            // Returns the int as stored. Any range limit for this value is the caller's to
            // enforce.
            return _conflictsStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int SqlGetRepeatStatus()
        {
            return _repeatStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetOnlineStatus()
        {
            // The enum is narrowed to Int16. For example, an OnlineStatus with value 3 returns 3,
            // and boxing that short satisfies SqlSetOnlineStatus's unbox.
            return (Int16)_onlineStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetLocalStatus()
        {
            return _localStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetTag()
        {
            // Tag is returned as Int16, so it can be passed back into SqlSetTag as a boxed Int16.
            return (Int16)_tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetTagBak()
        {
            // TagBak is returned through its own cast, independently of Tag.
            return (Int16)_tagBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitle()
        {
            // Returns "" for an object whose Title was never set, and null only if a caller set
            // null through the property.
            return _title;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetTitleBak()
        {
            return _titleBak;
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
        public virtual string SqlGetApp1Desc()
        {
            return _app1Desc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetApp1DescBak()
        {
            // Returns the backup description, which may differ from App1Desc, because nothing here
            // keeps them equal.
            return _app1DescBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetApp2Desc()
        {
            return _app2Desc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetApp2DescBak()
        {
            return _app2DescBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetApp3Desc()
        {
            return _app3Desc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetApp3DescBak()
        {
            return _app3DescBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetMore()
        {
            return _more;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetMoreBak()
        {
            return _moreBak;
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
        public virtual string SqlGetApp1Name()
        {
            return _app1Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetApp1NameBak()
        {
            return _app1NameBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic1Img()
        {
            return _pic1Img;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic1ImgBak()
        {
            return _pic1ImgBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetApp1DownloadUrl()
        {
            // Returns the URL text as stored, with no encoding or validation.
            return _app1DownloadUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetApp1DownloadUrlBak()
        {
            return _app1DownloadUrlBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetApp2Name()
        {
            return _app2Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetApp2NameBak()
        {
            return _app2NameBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic2Img()
        {
            return _pic2Img;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic2ImgBak()
        {
            return _pic2ImgBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetApp2DownloadUrl()
        {
            return _app2DownloadUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetApp2DownloadUrlBak()
        {
            return _app2DownloadUrlBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetApp3Name()
        {
            return _app3Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetApp3NameBak()
        {
            return _app3NameBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic3Img()
        {
            return _pic3Img;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetPic3ImgBak()
        {
            return _pic3ImgBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetApp3DownloadUrl()
        {
            return _app3DownloadUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SqlGetApp3DownloadUrlBak()
        {
            return _app3DownloadUrlBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetPause()
        {
            // Pause is returned as Int16, matching the unbox in SqlSetPause.
            return (Int16)_pause;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Int16 SqlGetPauseBak()
        {
            // PauseBak is returned through its own Int16 cast.
            return (Int16)_pauseBak;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long SqlGetRepeat()
        {
            // Repeat comes back as a long with no narrowing, unlike the Int16 enum getters.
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
            // Returns the Bak relation string, "" for a new object.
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
            // Returns the main image relation string exactly as stored.
            return _imageLibRelations;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime SqlGetLastUpdateTime()
        {
            // Returns the stored timestamp. It is the constructor's local time if neither the
            // property, Copy nor SqlSetLastUpdateTime has changed it.
            return _lastUpdateTime;
        }
    }
}
