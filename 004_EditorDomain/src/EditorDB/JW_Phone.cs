/*
 * Holds one phone-number record that is linked to a plan and a group, together with its status
 * values and a paired "Bak" value for several of them. Data can enter in two ways. The public
 * setters store a value and then raise PropertyChanged for bound listeners. The SqlSet methods
 * convert a raw column object and write the field directly, without raising anything. The SqlGet
 * methods read the fields back for persistence, turning each enum into a short so that it matches
 * the Int16 conversion in SqlSet. Copy moves all nineteen values from another instance through the
 * setters. The static members give the table name and key columns.
 */
namespace Editor.Domain.EditorDB{
    using System;
    using Editor.Domain.CommEnum;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using System.Collections.Generic;

    /// <summary>
    /// JW_Phone_DB.cs 数据文件
    /// </summary>
    public class JW_Phone:INotifyPropertyChanged
    {
        #region 字段
        /// <summary>
        /// Each property has its own backing field. Only the SqlSet methods and the constructor
        /// write these fields without going through a setter, so those writes never notify
        /// listeners.
        /// </summary>
        private long _UUID;
        private long _ID;
        private long _PlanUUID;
        private long _PlanID;
        private long _GroupUUID;
        private long _GroupID;
        /// <summary>
        /// Both values are plain ints with no range check. They are read from storage through
        /// Convert.ToInt32, so a column value above Int32.MaxValue (for example 3000000000) throws
        /// OverflowException.
        /// </summary>
        private int _ConflictsStatus;
        private int _RepeatStatus;
        private EOnlineStatus _OnlineStatus;
        private string _LocalStatus;
        /// <summary>
        /// Each of Tag, Pause, Num and Repeat has a separate "Bak" field. Nothing in this class
        /// copies a value into its "Bak" partner; Copy and the SqlSet methods treat the two as
        /// independent fields.
        /// </summary>
        private ETagType _Tag;
        private ETagType _TagBak;
        private string _Num;
        private string _NumBak;
        private EPause _Pause;
        private EPause _PauseBak;
        private long _Repeat;
        private long _RepeatBak;
        /// <summary>
        /// Set once by the constructor to the local clock. After that it changes only through its
        /// own setter, SqlSetLastUpdateTime or Copy, so editing any other property leaves it
        /// unchanged.
        /// </summary>
        private DateTime _LastUpdateTime;

        #endregion
        #region 属性
        public virtual long UUID 
        {
            // NoInlining makes the JIT keep each accessor as a real call, so it appears as its own
            // frame in stack traces and profilers. Every accessor and setter in the class is
            // marked the same way.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _UUID ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Every setter follows this order: store the value, then notify. Handlers can
                // therefore read the new value from the sender. There is no equality check, so
                // assigning the value a property already holds still raises PropertyChanged.
                _UUID  = value;
                NotifyPropertyChanged("UUID");
            }
        }
        public virtual long ID 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ID ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ID  = value;
                NotifyPropertyChanged("ID");
            }
        }
        /// <summary>
        /// 计划UUID
        /// </summary>
        public virtual long PlanUUID 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PlanUUID ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _PlanUUID  = value;
                NotifyPropertyChanged("PlanUUID");
            }
        }
        /// <summary>
        /// 计划ID
        /// </summary>
        public virtual long PlanID 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PlanID ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _PlanID  = value;
                NotifyPropertyChanged("PlanID");
            }
        }
        public virtual long GroupUUID 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _GroupUUID ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _GroupUUID  = value;
                NotifyPropertyChanged("GroupUUID");
            }
        }
        /// <summary>
        /// 组ID
        /// </summary>
        public virtual long GroupID 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _GroupID ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _GroupID  = value;
                NotifyPropertyChanged("GroupID");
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
                return _ConflictsStatus ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ConflictsStatus  = value;
                NotifyPropertyChanged("ConflictsStatus");
            }
        }
        public virtual int RepeatStatus 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _RepeatStatus ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _RepeatStatus  = value;
                NotifyPropertyChanged("RepeatStatus");
            }
        }
        /// <summary>
        /// The enum is stored in a column as a short. SqlGetOnlineStatus casts it to short, and
        /// SqlSetOnlineStatus converts through Int16 and casts it back.
        /// </summary>
        public virtual EOnlineStatus OnlineStatus 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _OnlineStatus ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _OnlineStatus  = value;
                NotifyPropertyChanged("OnlineStatus");
            }
        }
        /// <summary>
        /// 本地数据状态  ZIP; FILE;
        /// </summary>
        public virtual string LocalStatus 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _LocalStatus ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _LocalStatus  = value;
                NotifyPropertyChanged("LocalStatus");
            }
        }
        /// <summary>
        /// 处理状态
        /// </summary>
        public virtual ETagType Tag 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Tag ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Tag  = value;
                NotifyPropertyChanged("Tag");
            }
        }
        /// <summary>
        /// 处理状态备份
        /// </summary>
        public virtual ETagType TagBak 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _TagBak ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _TagBak  = value;
                NotifyPropertyChanged("TagBak");
            }
        }
        /// <summary>
        /// 手机号 
        /// </summary>
        public virtual string Num 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Num ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Num  = value;
                NotifyPropertyChanged("Num");
            }
        }
        /// <summary>
        /// 手机号备份  
        /// </summary>
        public virtual string NumBak 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _NumBak ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _NumBak  = value;
                NotifyPropertyChanged("NumBak");
            }
        }
        /// <summary>
        /// 排除状态  EPause
        /// </summary>
        public virtual EPause Pause 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Pause ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Pause  = value;
                NotifyPropertyChanged("Pause");
            }
        }
        /// <summary>
        /// 排除状态 备份
        /// </summary>
        public virtual EPause PauseBak 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PauseBak ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _PauseBak  = value;
                NotifyPropertyChanged("PauseBak");
            }
        }
        /// <summary>
        /// 重号状态
        /// </summary>
        public virtual long Repeat 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Repeat ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Repeat  = value;
                NotifyPropertyChanged("Repeat");
            }
        }
        /// <summary>
        /// 重号状态备份
        /// </summary>
        public virtual long RepeatBak 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _RepeatBak ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _RepeatBak  = value;
                NotifyPropertyChanged("RepeatBak");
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
                return _LastUpdateTime ;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _LastUpdateTime  = value;
                NotifyPropertyChanged("LastUpdateTime");
            }
        }
 
        #endregion

        #region 方法
        #region 公共方法
        /// <summary>
        /// 数值赋值
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Copy(JW_Phone aSource)
        {
            // A null source is skipped silently: no field changes and no event is raised.
            if(aSource!=null)
            {
                // Each assignment goes through a public setter, so one Copy raises PropertyChanged
                // nineteen times, in the order listed. A handler that runs partway through sees
                // some values from the source and the rest still from the old record. Handlers
                // subscribed to the source are not carried over.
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
                // Only the string reference is copied. Strings are immutable, so later changes to
                // the source's Num assign a new string and do not affect this instance.
                Num = aSource.Num;
                NumBak = aSource.NumBak;
                Pause = aSource.Pause;
                PauseBak = aSource.PauseBak;
                Repeat = aSource.Repeat;
                RepeatBak = aSource.RepeatBak;
                // The source's timestamp is copied as it is; it is not reset to the current time.
                LastUpdateTime = aSource.LastUpdateTime;
            }
        }
        #endregion
        
        #region Sql初始化方法
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetUUID(object value)
        {
            // This path writes the field directly, so loading rows does not fire PropertyChanged.
            // Convert.ToInt64 turns a null reference into 0, parses numeric strings such as "42",
            // and rounds doubles to the nearest even value (2.5 becomes 2). A DBNull value throws
            // InvalidCastException.
            _UUID = Convert.ToInt64(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetID(object value)
        {
            _ID = Convert.ToInt64(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPlanUUID(object value)
        {
            _PlanUUID = Convert.ToInt64(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPlanID(object value)
        {
            _PlanID = Convert.ToInt64(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetGroupUUID(object value)
        {
            _GroupUUID = Convert.ToInt64(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetGroupID(object value)
        {
            _GroupID = Convert.ToInt64(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetConflictsStatus(object value)
        {
            _ConflictsStatus = Convert.ToInt32(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetRepeatStatus(object value)
        {
            _RepeatStatus = Convert.ToInt32(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetOnlineStatus(object value)
        {
            // The value passes through Int16 before the enum cast. A column value of 70000
            // therefore throws OverflowException. Any value in short range is accepted, even one
            // that has no named member in EOnlineStatus. SqlSetTag, SqlSetTagBak, SqlSetPause and
            // SqlSetPauseBak follow the same steps for their enums.
            _OnlineStatus = (EOnlineStatus)Convert.ToInt16(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetLocalStatus(object value)
        {
            // Convert.ToString returns an empty string for both a null reference and DBNull, so
            // this field never becomes null when it is loaded here. Only the LocalStatus setter
            // can store null.
            _LocalStatus = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTag(object value)
        {
            _Tag = (ETagType)Convert.ToInt16(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetTagBak(object value)
        {
            _TagBak = (ETagType)Convert.ToInt16(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetNum(object value)
        {
            // As with LocalStatus, a null or DBNull column becomes an empty string. Num and NumBak
            // stay non-null after loading unless a setter later assigns null.
            _Num = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetNumBak(object value)
        {
            _NumBak = Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPause(object value)
        {
            _Pause = (EPause)Convert.ToInt16(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetPauseBak(object value)
        {
            _PauseBak = (EPause)Convert.ToInt16(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetRepeat(object value)
        {
            _Repeat = Convert.ToInt64(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetRepeatBak(object value)
        {
            _RepeatBak = Convert.ToInt64(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SqlSetLastUpdateTime(object value)
        {
            // A string value is parsed with the current culture, so a stored text date must be
            // written in a format that culture accepts. A null reference gives DateTime.MinValue,
            // and DBNull throws InvalidCastException.
            _LastUpdateTime = Convert.ToDateTime(value);
        }

        #endregion

        #region Sql得到字符串方法
        /// <summary>
        /// The getters return the backing fields directly and do not touch the notification path.
        /// Each one pairs with the SqlSet method of the same name, so values written by a getter
        /// can be read back by the matching setter.
        /// </summary>
        public virtual long SqlGetUUID()
        {
            return _UUID;
        }
        public virtual long SqlGetID()
        {
            return _ID;
        }
        public virtual long SqlGetPlanUUID()
        {
            return _PlanUUID;
        }
        public virtual long SqlGetPlanID()
        {
            return _PlanID;
        }
        public virtual long SqlGetGroupUUID()
        {
            return _GroupUUID;
        }
        public virtual long SqlGetGroupID()
        {
            return _GroupID;
        }
        public virtual int SqlGetConflictsStatus()
        {
            return _ConflictsStatus;
        }
        public virtual int SqlGetRepeatStatus()
        {
            return _RepeatStatus;
        }
        /// <summary>
        /// Casting to short mirrors the Convert.ToInt16 in SqlSetOnlineStatus, so the value
        /// survives a round trip. For example, an enum value of 2 is written as 2, read back as 2,
        /// and cast to the same member. The three other enum pairs and the Pause pair round-trip
        /// the same way.
        /// </summary>
        public virtual short SqlGetOnlineStatus()
        {
            return (short)_OnlineStatus;
        }
        public virtual string SqlGetLocalStatus()
        {
            return _LocalStatus;
        }
        public virtual short SqlGetTag()
        {
            return (short)_Tag;
        }
        public virtual short SqlGetTagBak()
        {
            return (short)_TagBak;
        }
        public virtual string SqlGetNum()
        {
            return _Num;
        }
        public virtual string SqlGetNumBak()
        {
            return _NumBak;
        }
        public virtual short SqlGetPause()
        {
            return (short)_Pause;
        }
        public virtual short SqlGetPauseBak()
        {
            return (short)_PauseBak;
        }
        public virtual long SqlGetRepeat()
        {
            return _Repeat;
        }
        public virtual long SqlGetRepeatBak()
        {
            return _RepeatBak;
        }
        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _LastUpdateTime;
        }

        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JW_Phone()
        {
            // The fields are assigned directly here, and no listener can exist yet anyway. The
            // numeric fields start at 0, and Tag, TagBak, Pause and PauseBak start at their enum
            // value 0. OnlineStatus is set explicitly to None, and the three strings start empty
            // rather than null.
            _OnlineStatus = EOnlineStatus.None;
            _LocalStatus = string.Empty;
            _Num = string.Empty;
            _NumBak = string.Empty;
            // DateTime.Now is local time with Kind set to Local. A record that was never loaded or
            // copied carries the time it was created.
            _LastUpdateTime = DateTime.Now;
        }
        #endregion

        #region Notify方法

        /// <summary>
        /// 属性数值改变事件
        /// </summary>
        public event PropertyChangedEventHandler  PropertyChanged ;

        /// <summary>
        /// 属性改变事件相应方法
        /// </summary>
        /// <param name="info">属性名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
           // With no subscribers, nothing happens. The name passed in is forwarded unchanged, so
           // it must match the property name exactly for bindings to refresh. The method is
           // public, so other code can raise a change for any name.
           if (PropertyChanged != null) 
           { 
               PropertyChanged(this, new PropertyChangedEventArgs(info)); 
           }
         }
        #endregion

        #endregion

#region 静态变量

        /// <summary>
        /// 表名
        /// </summary>
        public static readonly string TableName = "JW_Phone"; 
     
        /// <summary>
        /// 主键名
        /// </summary>
        public static readonly List<string> Primarykey = new List<string> { "UUID" };

        /// <summary>
        /// 计划名、单元名: the names under which the union queries return the phone's plan and
        /// group names.
        /// </summary>
        public static readonly string PName = "PName";
        /// <summary>
        /// Holds only a column alias string; the class has no field or property that stores the
        /// group name itself.
        /// </summary>
        public static readonly string GName = "GName";
#endregion
    }
}
