/*
 * Defines a row entity for one database table that doubles as a change-notifying model for data
 * binding. Each column is held in a private field and exposed in two ways. The public properties
 * assign the field and then raise PropertyChanged, so bound views see every write. The SqlSet and
 * SqlGet methods read and write the same fields directly and raise no events, converting between
 * boxed database values and the field types. Copy pulls every column from another instance through
 * the notifying setters, and TableName and Primarykey carry the table identity for the persistence
 * layer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;
using System.Runtime.CompilerServices;

namespace Editor.Domain.EditorDB
{
   public partial class JW_SeniorPanorama :INotifyPropertyChanged
   {
#region Property

    /// <summary>UUID				 </summary>
	private long _uuid ;
    /// <summary>
    /// Every property in this class follows the same pattern: store the value, then notify. The
    /// setter never compares the old and new values, so assigning the same value twice raises
    /// PropertyChanged twice.
    /// </summary>
    public virtual long UUID 
    { 
        // Every accessor and method in the class carries NoInlining, so the JIT keeps each one as
        // a real call instead of folding it into the caller.
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _uuid ; }

        // The field is written before the notification, so a handler that reads UUID inside its
        // callback already sees the new value. The static Primarykey list further down is built
        // from the same lookup call with the same argument, 20266.
        [MethodImpl(MethodImplOptions.NoInlining)] set { _uuid = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20266));}
    }
    /// <summary>ID				 </summary>
	private long _id ;
    /// <summary>
    /// ID is a separate long from UUID. Nothing in this class derives one from the other or checks
    /// that they agree.
    /// </summary>
    public virtual long ID 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _id ; }

        // Each setter passes its own numeric argument to the lookup. Listeners receive the
        // returned string unchanged as PropertyChangedEventArgs.PropertyName, so a wrong number
        // here would notify under some other name.
        [MethodImpl(MethodImplOptions.NoInlining)] set { _id = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18064));}
    }
    /// <summary>关联的方案UUID				 </summary>
	private long _planUUID ;
    /// <summary>
    /// PlanUUID, PlanID, GroupUUID and GroupID are plain longs with no validation. A new instance
    /// holds 0 in each, because the constructor leaves them at their default.
    /// </summary>
    public virtual long PlanUUID 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _planUUID ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _planUUID = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21122));}
    }
    /// <summary>关联的方案ID				 </summary>
	private long _planID ;
    /// <summary>
    /// PlanID is independent of PlanUUID. Copy and the SqlSet methods move the two separately, so a
    /// caller that changes one must change the other itself if they must match.
    /// </summary>
    public virtual long PlanID 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _planID ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _planID = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18396));}
    }
    /// <summary>关联的组UUID				 </summary>
	private long _groupUUID ;
    /// <summary>
    /// GroupUUID, like the other keys, takes any long. Its SqlSet counterpart converts the incoming
    /// value with Convert.ToInt64.
    /// </summary>
    public virtual long GroupUUID 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _groupUUID ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _groupUUID = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21142));}
    }
    /// <summary>关联的组ID				 </summary>
	private long _groupID ;
    public virtual long GroupID 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _groupID ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _groupID = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18412));}
    }
    /// <summary>冲突状态				 </summary>
	private int _conflictsStatus ;
    /// <summary>
    /// ConflictsStatus is a bare int rather than an enum, so any integer is accepted. Loading it
    /// through SqlSetConflictsStatus throws OverflowException for a source value outside int range,
    /// such as 3000000000.
    /// </summary>
    public virtual int ConflictsStatus 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _conflictsStatus ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _conflictsStatus = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21164));}
    }
    /// <summary>重复状态				 </summary>
	private int _repeatStatus ;
    /// <summary>
    /// RepeatStatus is an int and is unrelated in storage to Repeat, which is a long further down.
    /// </summary>
    public virtual int RepeatStatus 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _repeatStatus ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _repeatStatus = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21198));}
    }
    /// <summary>远程状态				 </summary>
	private EOnlineStatus _onlineStatus ;
    /// <summary>
    /// OnlineStatus is the only enum field that the constructor sets explicitly, to
    /// EOnlineStatus.None. For the database it is carried as a short, through SqlGetOnlineStatus
    /// and SqlSetOnlineStatus.
    /// </summary>
    public virtual EOnlineStatus OnlineStatus 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _onlineStatus ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _onlineStatus = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20662));}
    }
    /// <summary>本地状态				 </summary>
	private string _localStatus ;
    /// <summary>
    /// LocalStatus is a string, not an enum. It starts as String.Empty on a new instance.
    /// </summary>
    public virtual string LocalStatus 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _localStatus ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _localStatus = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20636));}
    }
    /// <summary>当前显示/隐藏				 </summary>
	private ETagType _tag ;
    /// <summary>
    /// Tag is not set by the constructor, so a new instance holds the ETagType member whose
    /// underlying value is 0. It is persisted as a short.
    /// </summary>
    public virtual ETagType Tag 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _tag ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _tag = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20374));}
    }
    /// <summary>备份显示/隐藏				 </summary>
	private ETagType _tagBak ;
    /// <summary>
    /// TagBak is stored, copied and persisted independently of Tag. No code in this class moves a
    /// value between the two.
    /// </summary>
    public virtual ETagType TagBak 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _tagBak ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _tagBak = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20716));}
    }
    /// <summary>活动名称				 </summary>
	private string _title ;
    /// <summary>
    /// A new instance has Title set to String.Empty, but this public setter still accepts null.
    /// </summary>
    public virtual string Title 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _title ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _title = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21226));}
    }
    /// <summary>备份活动名称				 </summary>
	private string _titleBak ;
    /// <summary>
    /// TitleBak pairs with Title only by name. Each keeps its own field, notification and
    /// SqlSet/SqlGet methods.
    /// </summary>
    public virtual string TitleBak 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _titleBak ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _titleBak = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21240));}
    }
    /// <summary>展示图片地址				 </summary>
	private string _picImg ;
    /// <summary>
    /// PicImg and the other string columns carry no format checks. Whatever text is assigned is
    /// stored as-is.
    /// </summary>
    public virtual string PicImg 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _picImg ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _picImg = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21460));}
    }
    /// <summary>备份展示图片地址				 </summary>
	private string _picImgBak ;
    /// <summary>
    /// PicImgBak follows the same independent-pair rule as the other Bak properties.
    /// </summary>
    public virtual string PicImgBak 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _picImgBak ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _picImgBak = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21476));}
    }
    /// <summary>描述文字				 </summary>
	private string _descText ;
    /// <summary>
    /// DescText has no length limit or trimming in this class.
    /// </summary>
    public virtual string DescText 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _descText ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _descText = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23588));}
    }
    /// <summary>备份描述文字				 </summary>
	private string _descTextBak ;
    public virtual string DescTextBak 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _descTextBak ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _descTextBak = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(23608));}
    }
    /// <summary>链接地址				 </summary>
	private string _showUrl ;
    /// <summary>
    /// ShowUrl is stored as a plain string. Nothing here parses it or checks that it is a
    /// well-formed URL.
    /// </summary>
    public virtual string ShowUrl 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _showUrl ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _showUrl = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21368));}
    }
    /// <summary>备份链接地址				 </summary>
	private string _showUrlBak ;
    public virtual string ShowUrlBak 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _showUrlBak ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _showUrlBak = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21386));}
    }
    /// <summary>跳转地址				 </summary>
	private string _targetUrl ;
    /// <summary>
    /// TargetUrl is a separate column from ShowUrl, and neither one is derived from the other.
    /// </summary>
    public virtual string TargetUrl 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _targetUrl ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _targetUrl = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21410));}
    }
    /// <summary>备份跳转地址				 </summary>
	private string _targetUrlBak ;
    public virtual string TargetUrlBak 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _targetUrlBak ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _targetUrlBak = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21432));}
    }
    /// <summary>暂停				 </summary>
	private EPause _pause ;
    /// <summary>
    /// Pause is an enum that is not initialised in the constructor, so it starts at EPause's zero
    /// value. Like Tag, it is persisted as a short.
    /// </summary>
    public virtual EPause Pause 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _pause ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _pause = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21728));}
    }
    /// <summary>备份暂停				 </summary>
	private EPause _pauseBak ;
    /// <summary>
    /// PauseBak follows the same short-based conversion as Pause, in both SqlSetPauseBak and
    /// SqlGetPauseBak.
    /// </summary>
    public virtual EPause PauseBak 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _pauseBak ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _pauseBak = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21742));}
    }
    /// <summary>重复				 </summary>
	private long _repeat ;
    /// <summary>
    /// Repeat is a long. Its loader uses Convert.ToInt64, so a boxed double such as 2.5 is rounded
    /// to the nearest even value, 2, rather than truncated.
    /// </summary>
    public virtual long Repeat 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _repeat ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _repeat = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21762));}
    }
    /// <summary>备份重复				 </summary>
	private long _repeatBak ;
    public virtual long RepeatBak 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _repeatBak ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _repeatBak = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21778));}
    }
    /// <summary>日志				 </summary>
	private string _reason ;
    /// <summary>
    /// Reason is free text initialised to String.Empty. It is not touched when other properties
    /// change.
    /// </summary>
    public virtual string Reason 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _reason ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _reason = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21800));}
    }
    /// <summary>备份手机库关系				 </summary>
	private string _phoneLibRelationsBak ;
    /// <summary>
    /// From here on, each Bak property is declared before its live counterpart. Copy keeps this
    /// order, so a listener is told about PhoneLibRelationsBak before PhoneLibRelations.
    /// </summary>
    public virtual string PhoneLibRelationsBak 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _phoneLibRelationsBak ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _phoneLibRelationsBak = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21816));}
    }
    /// <summary>手机库关系				 </summary>
	private string _phoneLibRelations ;
    /// <summary>
    /// PhoneLibRelations is an opaque string in this class. Its contents are never parsed here.
    /// </summary>
    public virtual string PhoneLibRelations 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _phoneLibRelations ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _phoneLibRelations = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21860));}
    }
    /// <summary>备份应用商店库关系				 </summary>
	private string _appLibRelationsBak ;
    public virtual string AppLibRelationsBak 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _appLibRelationsBak ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _appLibRelationsBak = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21898));}
    }
    /// <summary>应用商店库关系				 </summary>
	private string _appLibRelations ;
    /// <summary>
    /// AppLibRelations, like the other relation strings, is stored, copied and persisted without
    /// interpretation.
    /// </summary>
    public virtual string AppLibRelations 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _appLibRelations ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _appLibRelations = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21938));}
    }
    /// <summary>备份图片库关系				 </summary>
	private string _imageLibRelationsBak ;
    public virtual string ImageLibRelationsBak 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _imageLibRelationsBak ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _imageLibRelationsBak = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(21972));}
    }
    /// <summary>图片库关系				 </summary>
	private string _imageLibRelations ;
    /// <summary>
    /// ImageLibRelations is the last of the three relation pairs. Each pair is handled by the same
    /// plain string pattern.
    /// </summary>
    public virtual string ImageLibRelations 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _imageLibRelations ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _imageLibRelations = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(22016));}
    }
    /// <summary>最后更新时间				 </summary>
	private DateTime _lastUpdateTime ;
    /// <summary>
    /// LastUpdateTime is not refreshed automatically when other properties change. It moves only
    /// when it is assigned, copied or loaded through SqlSetLastUpdateTime.
    /// </summary>
    public virtual DateTime LastUpdateTime 
    { 
        [MethodImpl(MethodImplOptions.NoInlining)] get { return _lastUpdateTime ; }

        [MethodImpl(MethodImplOptions.NoInlining)] set { _lastUpdateTime = value; NotifyPropertyChanged(tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(18010));}
    }
        /// <summary>
        /// The event is raised only by NotifyPropertyChanged. Writes made through the SqlSet
        /// methods and the constructor bypass it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// NotifyPropertyChanged is public, so outside code can raise a notification for any name,
        /// including one that matches no property here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void NotifyPropertyChanged(string info)
        {
            // When nothing is subscribed, the method returns without allocating event args, so
            // setters on an unbound instance cost little more than the assignment.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
#endregion Property

        /// <summary>
        /// Copy goes through the public virtual setters rather than the fields. Each of the 34
        /// assignments raises PropertyChanged, and an override of any setter in a subclass runs as
        /// part of the copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void Copy(JW_SeniorPanorama aSource)
        {
            // A null source is ignored silently and leaves this instance unchanged. No exception
            // is thrown.
            if (aSource != null)
            {
                            // Values are assigned one at a time, starting with UUID. A handler
                            // reacting to an early notification sees a mix of copied and
                            // not-yet-copied values.
                            UUID = aSource.UUID;
            ID = aSource.ID;
            PlanUUID = aSource.PlanUUID;
            PlanID = aSource.PlanID;
            GroupUUID = aSource.GroupUUID;
            GroupID = aSource.GroupID;
            ConflictsStatus = aSource.ConflictsStatus;
            RepeatStatus = aSource.RepeatStatus;
            // Enum and numeric values are copied by value. The string properties end up referring
            // to the same immutable string instances as the source.
            OnlineStatus = aSource.OnlineStatus;
            LocalStatus = aSource.LocalStatus;
            Tag = aSource.Tag;
            TagBak = aSource.TagBak;
            Title = aSource.Title;
            TitleBak = aSource.TitleBak;
            PicImg = aSource.PicImg;
            PicImgBak = aSource.PicImgBak;
            DescText = aSource.DescText;
            DescTextBak = aSource.DescTextBak;
            ShowUrl = aSource.ShowUrl;
            ShowUrlBak = aSource.ShowUrlBak;
            TargetUrl = aSource.TargetUrl;
            TargetUrlBak = aSource.TargetUrlBak;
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
            // LastUpdateTime is copied last and taken from the source, not set to the current
            // time. After Copy, this instance carries the source's timestamp.
            LastUpdateTime = aSource.LastUpdateTime;
        }
        }
        #region 属性数据Set函数，Sqlite访问时用、结构精简

        /// <summary> UUID</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetUUID(object value)
        {
            // The SqlSet methods write the backing field directly, so loading a row raises no
            // PropertyChanged. Convert.ToInt64 returns 0 for null, parses numeric strings such as
            // "42", and throws InvalidCastException for DBNull.Value.
            _uuid = Convert.ToInt64(value);
        }
        /// <summary> ID</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetID(object value)
        {
            _id = Convert.ToInt64(value);
        }
        /// <summary>关联的方案UUID</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetPlanUUID(object value)
        {
            _planUUID = Convert.ToInt64(value);
        }
        /// <summary>关联的方案ID</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetPlanID(object value)
        {
            _planID = Convert.ToInt64(value);
        }
        /// <summary>关联的组UUID</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetGroupUUID(object value)
        {
            _groupUUID = Convert.ToInt64(value);
        }
        /// <summary>关联的组ID</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetGroupID(object value)
        {
            _groupID = Convert.ToInt64(value);
        }
        /// <summary>冲突状态</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetConflictsStatus(object value)
        {
            // Convert.ToInt32 accepts any convertible type, but throws OverflowException when the
            // value does not fit in an int.
            _conflictsStatus = Convert.ToInt32(value);
        }
        /// <summary>重复状态</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetRepeatStatus(object value)
        {
            _repeatStatus = Convert.ToInt32(value);
        }
        /// <summary>远程状态</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetOnlineStatus(object value)
        {
            // This is an unboxing cast, not a conversion. The value must be a boxed short: a boxed
            // Int16 of 3 becomes the EOnlineStatus member with underlying value 3, a boxed int or
            // long throws InvalidCastException, and null throws NullReferenceException.
            _onlineStatus = (EOnlineStatus)(short)value;
        }
        /// <summary>本地状态</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetLocalStatus(object value)
        {
            // Convert.ToString turns null and DBNull.Value into String.Empty, so string columns
            // loaded here are empty rather than null when the source has no value.
            _localStatus = Convert.ToString(value);
        }
        /// <summary>当前显示/隐藏</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetTag(object value)
        {
            // Tag needs the same exact boxed short as OnlineStatus. The value SqlGetTag returns,
            // once boxed, round-trips through this method.
            _tag = (ETagType)(short)value;
        }
        /// <summary>备份显示/隐藏</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetTagBak(object value)
        {
            // TagBak has the same boxed-short requirement.
            _tagBak = (ETagType)(short)value;
        }
        /// <summary>活动名称</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetTitle(object value)
        {
            _title = Convert.ToString(value);
        }
        /// <summary>备份活动名称</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetTitleBak(object value)
        {
            _titleBak = Convert.ToString(value);
        }
        /// <summary>展示图片地址</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetPicImg(object value)
        {
            _picImg = Convert.ToString(value);
        }
        /// <summary>备份展示图片地址</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetPicImgBak(object value)
        {
            _picImgBak = Convert.ToString(value);
        }
        /// <summary>描述文字</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetDescText(object value)
        {
            _descText = Convert.ToString(value);
        }
        /// <summary>备份描述文字</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetDescTextBak(object value)
        {
            _descTextBak = Convert.ToString(value);
        }
        /// <summary>链接地址</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetShowUrl(object value)
        {
            _showUrl = Convert.ToString(value);
        }
        /// <summary>备份链接地址</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetShowUrlBak(object value)
        {
            _showUrlBak = Convert.ToString(value);
        }
        /// <summary>跳转地址</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetTargetUrl(object value)
        {
            _targetUrl = Convert.ToString(value);
        }
        /// <summary>备份跳转地址</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetTargetUrlBak(object value)
        {
            _targetUrlBak = Convert.ToString(value);
        }
        /// <summary>暂停</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetPause(object value)
        {
            // Pause needs a boxed short; other integer types fail the unboxing cast.
            _pause = (EPause)(short)value;
        }
        /// <summary>备份暂停</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetPauseBak(object value)
        {
            // PauseBak has the same unboxing rule as Pause.
            _pauseBak = (EPause)(short)value;
        }
        /// <summary>重复</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetRepeat(object value)
        {
            // Repeat is converted with Convert.ToInt64, so unlike the enum loaders it accepts int,
            // long, decimal or numeric strings.
            _repeat = Convert.ToInt64(value);
        }
        /// <summary>备份重复</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetRepeatBak(object value)
        {
            _repeatBak = Convert.ToInt64(value);
        }
        /// <summary>日志</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetReason(object value)
        {
            // Reason is loaded with the same null-to-empty behaviour as the other string columns.
            _reason = Convert.ToString(value);
        }
        /// <summary>备份手机库关系</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetPhoneLibRelationsBak(object value)
        {
            _phoneLibRelationsBak = Convert.ToString(value);
        }
        /// <summary>手机库关系</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetPhoneLibRelations(object value)
        {
            _phoneLibRelations = Convert.ToString(value);
        }
        /// <summary>备份应用商店库关系</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetAppLibRelationsBak(object value)
        {
            _appLibRelationsBak = Convert.ToString(value);
        }
        /// <summary>应用商店库关系</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetAppLibRelations(object value)
        {
            _appLibRelations = Convert.ToString(value);
        }
        /// <summary>备份图片库关系</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetImageLibRelationsBak(object value)
        {
            _imageLibRelationsBak = Convert.ToString(value);
        }
        /// <summary>图片库关系</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetImageLibRelations(object value)
        {
            // ImageLibRelations is loaded without any parsing of its content.
            _imageLibRelations = Convert.ToString(value);
        }
        /// <summary>最后更新时间</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual void SqlSetLastUpdateTime(object value)
        {
            // Convert.ToDateTime returns the DateTime value unchanged, parses strings using the
            // current culture, and returns DateTime.MinValue for null.
            _lastUpdateTime = Convert.ToDateTime(value);
        }
        #endregion Set函数

        #region GET函数，Sqlite访问时用到，结构精简

        /// <summary> UUID</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual long SqlGetUUID()
        {
            // The SqlGet methods return the raw field without raising any event, and they mirror
            // the SqlSet methods column by column.
            return _uuid;
        }
        /// <summary> ID</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual long SqlGetID()
        {
            return _id;
        }
        /// <summary>关联的方案UUID</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual long SqlGetPlanUUID()
        {
            return _planUUID;
        }
        /// <summary>关联的方案ID</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual long SqlGetPlanID()
        {
            return _planID;
        }
        /// <summary>关联的组UUID</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual long SqlGetGroupUUID()
        {
            return _groupUUID;
        }
        /// <summary>关联的组ID</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual long SqlGetGroupID()
        {
            return _groupID;
        }
        /// <summary>冲突状态</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual int SqlGetConflictsStatus()
        {
            // ConflictsStatus is returned as the stored int, so it writes back through
            // SqlSetConflictsStatus unchanged.
            return _conflictsStatus;
        }
        /// <summary>重复状态</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual int SqlGetRepeatStatus()
        {
            return _repeatStatus;
        }
        /// <summary>远程状态</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual short SqlGetOnlineStatus()
        {
            // Enum columns are narrowed to short. This matches the boxed short that
            // SqlSetOnlineStatus expects, so a get followed by a set preserves the value.
            return (short)_onlineStatus;
        }
        /// <summary>本地状态</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetLocalStatus()
        {
            return _localStatus;
        }
        /// <summary>当前显示/隐藏</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual short SqlGetTag()
        {
            // Tag goes out as a short, in the same form its setter needs to read it back.
            return (short)_tag;
        }
        /// <summary>备份显示/隐藏</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual short SqlGetTagBak()
        {
            // TagBak uses the same short form.
            return (short)_tagBak;
        }
        /// <summary>活动名称</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetTitle()
        {
            return _title;
        }
        /// <summary>备份活动名称</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetTitleBak()
        {
            return _titleBak;
        }
        /// <summary>展示图片地址</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetPicImg()
        {
            return _picImg;
        }
        /// <summary>备份展示图片地址</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetPicImgBak()
        {
            return _picImgBak;
        }
        /// <summary>描述文字</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetDescText()
        {
            return _descText;
        }
        /// <summary>备份描述文字</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetDescTextBak()
        {
            return _descTextBak;
        }
        /// <summary>链接地址</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetShowUrl()
        {
            return _showUrl;
        }
        /// <summary>备份链接地址</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetShowUrlBak()
        {
            return _showUrlBak;
        }
        /// <summary>跳转地址</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetTargetUrl()
        {
            return _targetUrl;
        }
        /// <summary>备份跳转地址</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetTargetUrlBak()
        {
            return _targetUrlBak;
        }
        /// <summary>暂停</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual short SqlGetPause()
        {
            // Pause is exposed as a short, which keeps the round trip symmetric with SqlSetPause.
            return (short)_pause;
        }
        /// <summary>备份暂停</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual short SqlGetPauseBak()
        {
            // PauseBak is returned as a short, like Pause.
            return (short)_pauseBak;
        }
        /// <summary>重复</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual long SqlGetRepeat()
        {
            // Repeat is returned as the long stored in the field, with no conversion.
            return _repeat;
        }
        /// <summary>备份重复</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual long SqlGetRepeatBak()
        {
            return _repeatBak;
        }
        /// <summary>日志</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetReason()
        {
            return _reason;
        }
        /// <summary>备份手机库关系</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetPhoneLibRelationsBak()
        {
            return _phoneLibRelationsBak;
        }
        /// <summary>手机库关系</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetPhoneLibRelations()
        {
            return _phoneLibRelations;
        }
        /// <summary>备份应用商店库关系</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetAppLibRelationsBak()
        {
            return _appLibRelationsBak;
        }
        /// <summary>应用商店库关系</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetAppLibRelations()
        {
            return _appLibRelations;
        }
        /// <summary>备份图片库关系</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetImageLibRelationsBak()
        {
            return _imageLibRelationsBak;
        }
        /// <summary>图片库关系</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual string SqlGetImageLibRelations()
        {
            return _imageLibRelations;
        }
        /// <summary>最后更新时间</summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public virtual DateTime SqlGetLastUpdateTime()
        {
            // The timestamp comes back exactly as stored, with no time-zone adjustment in either
            // direction.
            return _lastUpdateTime;
        }
        #endregion GET函数

        /// <summary>表名</summary>
    	public static readonly string TableName =tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(33646);

        /// <summary>表的主键字段</summary>
    	public static readonly List<string> Primarykey = new List<string>(){tKSRdteImEwKAtJAGh.fNSXCEuY2H1V7YrSe3.PabTddZYKL6(20266)};
        /// <summary>
        /// The constructor writes fields directly, so it raises no notifications. It sets defaults
        /// only for OnlineStatus, the string columns and LastUpdateTime. Numeric keys, ints and the
        /// Tag and Pause enums stay at zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public JW_SeniorPanorama()
        {
                // EOnlineStatus.None is assigned explicitly. The other enum fields are left at
                // their underlying zero value.
                _onlineStatus = EOnlineStatus.None;
            // Every string column starts as String.Empty, so a fresh instance never returns null
            // from a string getter until a caller assigns null through a public setter.
            _localStatus = String.Empty;
            _title = String.Empty;
            _titleBak = String.Empty;
            _picImg = String.Empty;
            _picImgBak = String.Empty;
            _descText = String.Empty;
            _descTextBak = String.Empty;
            _showUrl = String.Empty;
            _showUrlBak = String.Empty;
            _targetUrl = String.Empty;
            _targetUrlBak = String.Empty;
            _reason = String.Empty;
            _phoneLibRelationsBak = String.Empty;
            _phoneLibRelations = String.Empty;
            _appLibRelationsBak = String.Empty;
            _appLibRelations = String.Empty;
            _imageLibRelationsBak = String.Empty;
            _imageLibRelations = String.Empty;
            // DateTime.Now gives local time at the moment of construction. Loading a row with
            // SqlSetLastUpdateTime, or calling Copy, replaces this value.
            _lastUpdateTime = DateTime.Now;
        }
    }
}
