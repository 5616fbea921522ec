/*
 * Holds one row of the JW_WindowsRpt report table, keyed by ID, ReportDate and DeviceType, with
 * click, impression, cost, average click price and click-rate figures plus a last-update time.
 * Public property setters store the value and then raise PropertyChanged, so every assignment,
 * including each one made by Copy, reaches bound listeners. The SqlSet methods write the backing
 * fields directly after converting loosely typed database values, so filling an object from a
 * query raises no change events. The SqlGet methods hand the stored values back, with DeviceType
 * turned into a short.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
	///<summary>
	///类 JW_WindowsRpt
	///所包含的基础字段请参考数据库设计。
	///   具体方法的使用见各属性的说明
	///</summary>
	public class JW_WindowsRpt : INotifyPropertyChanged
	{
	    /// <summary>
	    /// 对应的数据库表名
	    /// </summary>
		public static readonly string TableName = "JW_WindowsRpt" ;
		
		/// <summary>
	    /// JW_WindowsRpt 主键列表，与属性名保持一致
	    /// </summary>
        public static readonly List<string> Primarykey = new List<string>() { "ID", "ReportDate", "DeviceType" };

		#region 属性
		/// <summary>
		/// Backing field for one of the three key columns; like every setter below, the ID setter
		/// raises its event even when the new value equals the old one.
		/// </summary>
		private long _ID;
        ///<summary>
        /// ID
        /// 数据库字段类型 NUMBER 9 0
        /// 代理ID
        /// C#类型:long
        ///</summary>
        public virtual long ID 
        {
            get
            {
                return _ID;
            }
            set
			{
				_ID = value;
				// The string passed here must match the property name exactly, because listeners
				// match on it; renaming the property without changing this string silently stops
				// their updates.
				NotifyPropertyChanged("ID");
			}
        }
	
		private long _Click;
        ///<summary>
        /// Click
        /// 数据库字段类型 NUMBER 9 0
        /// 点击量
        /// C#类型:long
        ///</summary>
        public virtual long Click 
        {
            get
            {
                return _Click;
            }
            set
			{
				_Click = value;
				NotifyPropertyChanged("Click");
			}
        }
	
		/// <summary>
		/// Cost is kept as a double although the column has two decimal places, so amounts such as
		/// 0.1 are held only approximately in memory.
		/// </summary>
		private double _Cost;
        ///<summary>
        /// Cost
        /// 数据库字段类型 NUMBER 20 2
        /// 消费
        /// C#类型:double
        ///</summary>
        public virtual double Cost 
        {
            get
            {
                return _Cost;
            }
            set
			{
				_Cost = value;
				NotifyPropertyChanged("Cost");
			}
        }
	
		private long _Impression;
        ///<summary>
        /// Impression
        /// 数据库字段类型 NUMBER 9 0
        /// 展现量
        /// C#类型:long
        ///</summary>
        public virtual long Impression 
        {
            get
            {
                return _Impression;
            }
            set
			{
				_Impression = value;
				NotifyPropertyChanged("Impression");
			}
        }
	
		private double _Cpc;
        ///<summary>
        /// Cpc
        /// 数据库字段类型 NUMBER 9 2
        /// 平均点击价格
        /// C#类型:double
        ///</summary>
        public virtual double Cpc 
        {
            get
            {
                return _Cpc;
            }
            set
			{
				_Cpc = value;
				NotifyPropertyChanged("Cpc");
			}
        }
	
		/// <summary>
		/// Ctr is stored, not computed: setting Click or Impression leaves it untouched, so with 5
		/// clicks and 200 impressions it shows 0.025 only if a caller sets it.
		/// </summary>
		private double _Ctr;
        ///<summary>
        /// Ctr
        /// 数据库字段类型 NUMBER 9 2
        /// 平均点击率，点击量/展示量
        /// C#类型:double
        ///</summary>
        public virtual double Ctr 
        {
            get
            {
                return _Ctr;
            }
            set
			{
				_Ctr = value;
				NotifyPropertyChanged("Ctr");
			}
        }
	
		private DateTime _ReportDate;
        ///<summary>
        /// ReportDate
        /// 数据库字段类型 DATE 7 0
        /// 报表日期
        /// C#类型:DateTime
        ///</summary>
        public virtual DateTime ReportDate 
        {
            get
            {
                return _ReportDate;
            }
            set
			{
				_ReportDate = value;
				NotifyPropertyChanged("ReportDate");
			}
        }
	
		/// <summary>
		/// The enum is held here and converted to and from a number only in the SqlSet and SqlGet
		/// methods below.
		/// </summary>
		private EDeviceType _DeviceType;
        ///<summary>
        /// DeviceType
        /// 数据库字段类型 NUMBER 1 0
        /// 流量来源
        /// C#类型:EDeviceType
        ///</summary>
        public virtual EDeviceType DeviceType 
        {
            get
            {
                return _DeviceType;
            }
            set
			{
				_DeviceType = value;
				NotifyPropertyChanged("DeviceType");
			}
        }
	
		private DateTime _LastUpdateTime;
        ///<summary>
        /// LastUpdateTime
        /// 数据库字段类型 DATE 7 0
        /// 最近修改时间
        /// C#类型:DateTime
        ///</summary>
        public virtual DateTime LastUpdateTime 
        {
            get
            {
                return _LastUpdateTime;
            }
            set
			{
				_LastUpdateTime = value;
				NotifyPropertyChanged("LastUpdateTime");
			}
        }
	
				
		#endregion
		
       #region 通知属性改变事件
        /// <summary>
        /// 当属性值改变时发生 
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 触发属性改变事件
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
        	// With no subscribers the event is null and raising is skipped, which is the case for
        	// SqlSet calls and during construction.
        	if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        /// <summary>
        /// 从源对象复制值
        /// </summary>
		public virtual void Copy(JW_WindowsRpt aSource)
		{
			// A null source leaves this object unchanged and raises no events.
			if (aSource!= null)
			{
				// Each assignment goes through its property, so a copy raises nine separate
				// PropertyChanged events in this order, even for values that did not change.
				ID=aSource.ID;
				Click=aSource.Click;
				Cost=aSource.Cost;
				Impression=aSource.Impression;
				Cpc=aSource.Cpc;
				Ctr=aSource.Ctr;
				ReportDate=aSource.ReportDate;
				DeviceType=aSource.DeviceType;
				LastUpdateTime=aSource.LastUpdateTime;
			}   
		}

		#region SqlSet
        /// <summary>
        /// 
        /// 设置ID的值
        /// </summary>
        public virtual void SqlSetID(object value)
        {
            // Convert.ToInt64 returns 0 for null, throws InvalidCastException for DBNull.Value and
            // rounds fractional numbers to the nearest even, so 2.5 becomes 2.
            _ID = Convert.ToInt64(value);
        }
        /// <summary>
        /// 
        /// 设置Click的值
        /// </summary>
        public virtual void SqlSetClick(object value)
        {
            // Same conversion rules as SqlSetID; writing the field directly means no change event
            // fires.
            _Click = Convert.ToInt64(value);
        }
        /// <summary>
        /// 
        /// 设置Cost的值
        /// </summary>
        public virtual void SqlSetCost(object value)
        {
            _Cost = Convert.ToDouble(value);
        }
        /// <summary>
        /// 
        /// 设置Impression的值
        /// </summary>
        public virtual void SqlSetImpression(object value)
        {
            _Impression = Convert.ToInt64(value);
        }
        /// <summary>
        /// 
        /// 设置Cpc的值
        /// </summary>
        public virtual void SqlSetCpc(object value)
        {
            _Cpc = Convert.ToDouble(value);
        }
        /// <summary>
        /// 
        /// 设置Ctr的值
        /// </summary>
        public virtual void SqlSetCtr(object value)
        {
            // Loaded as-is from the database; no check ties it to Click and Impression.
            _Ctr = Convert.ToDouble(value);
        }
        /// <summary>
        /// 
        /// 设置ReportDate的值
        /// </summary>
        public virtual void SqlSetReportDate(object value)
        {
            // Convert.ToDateTime returns DateTime.MinValue for null and parses strings with the
            // current culture.
            _ReportDate = Convert.ToDateTime(value);
        }
        /// <summary>
        /// 
        /// 设置DeviceType的值
        /// </summary>
        public virtual void SqlSetDeviceType(object value)
        {
            // The value passes through Int16 first, so anything outside the short range throws
            // OverflowException; the enum cast does not check for a defined member, so 7 becomes
            // an undefined EDeviceType.
            _DeviceType = (EDeviceType)Convert.ToInt16(value);
        }
        /// <summary>
        /// 
        /// 设置LastUpdateTime的值
        /// </summary>
        public virtual void SqlSetLastUpdateTime(object value)
        {
            // Same conversion rules as SqlSetReportDate.
            _LastUpdateTime = Convert.ToDateTime(value);
        }

		#endregion
		
		#region SqlGet
        /// <summary>
        /// 
        /// 获取ID的数据库表达形式
        /// </summary>
        /// <returns>ID的数据库表达形式</returns>
        public virtual long SqlGetID()
        {
            // Getters read the backing fields directly and never raise events.
            return _ID;
        }
        /// <summary>
        /// 
        /// 获取Click的数据库表达形式
        /// </summary>
        /// <returns>Click的数据库表达形式</returns>
        public virtual long SqlGetClick()
        {
            return _Click;
        }
        /// <summary>
        /// 
        /// 获取Cost的数据库表达形式
        /// </summary>
        /// <returns>Cost的数据库表达形式</returns>
        public virtual double SqlGetCost()
        {
            return _Cost;
        }
        /// <summary>
        /// 
        /// 获取Impression的数据库表达形式
        /// </summary>
        /// <returns>Impression的数据库表达形式</returns>
        public virtual long SqlGetImpression()
        {
            return _Impression;
        }
        /// <summary>
        /// 
        /// 获取Cpc的数据库表达形式
        /// </summary>
        /// <returns>Cpc的数据库表达形式</returns>
        public virtual double SqlGetCpc()
        {
            return _Cpc;
        }
        /// <summary>
        /// 
        /// 获取Ctr的数据库表达形式
        /// </summary>
        /// <returns>Ctr的数据库表达形式</returns>
        public virtual double SqlGetCtr()
        {
            return _Ctr;
        }
        /// <summary>
        /// 
        /// 获取ReportDate的数据库表达形式
        /// </summary>
        /// <returns>ReportDate的数据库表达形式</returns>
        public virtual DateTime SqlGetReportDate()
        {
            return _ReportDate;
        }
        /// <summary>
        /// 
        /// 获取DeviceType的数据库表达形式
        /// </summary>
        /// <returns>DeviceType的数据库表达形式</returns>
        public virtual short SqlGetDeviceType()
        {
            // The cast to short mirrors SqlSetDeviceType, so a value read back and set again keeps
            // its number.
            return (short)_DeviceType;
        }
        /// <summary>
        /// 
        /// 获取LastUpdateTime的数据库表达形式
        /// </summary>
        /// <returns>LastUpdateTime的数据库表达形式</returns>
        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _LastUpdateTime;
        }

		#endregion

        #region 构造函数
        /// <summary>
        /// 
        /// JW_WindowsRpt构造函数
        /// 
        /// </summary>
        public JW_WindowsRpt()
        {
			// DateTime.Now gives local time including the time of day, not midnight; the fields
			// are set directly, and no listener could be attached yet anyway.
			_ReportDate = DateTime.Now;
			_LastUpdateTime = DateTime.Now;
        }
        #endregion
    }
}
