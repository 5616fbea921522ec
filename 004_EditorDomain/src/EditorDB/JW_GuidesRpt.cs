/*
 * Holds one row of the JW_GuidesRpt report table: an ID, click, impression and cost figures, an
 * average cost per click, a click rate, a report date, a device type and a last update time. There
 * are two ways to reach the data. The public properties raise PropertyChanged on every set. The
 * SqlSet and SqlGet methods read and write the backing fields directly, so they raise no events.
 * SqlSet converts loosely typed column values with Convert, and SqlGet hands back raw values, with
 * the device type as a short.
 */
using Editor.Domain.CommEnum;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Editor.Domain.EditorDB
{
	/// <summary>
	/// 意向通
	/// </summary>
	public class JW_GuidesRpt: INotifyPropertyChanged
	{
        ///<summary>
        ///ID
        ///</summary>
		private long _id;
        /// <summary>
        /// Every setter in this class raises PropertyChanged with no equality check, so assigning
        /// the value already held still notifies listeners.
        /// </summary>
        public virtual  long ID 
        { 
            get 
            { 
                return _id;            
            }            
            set 
            { 
                _id =  value;  
                // The string passed must match the property name exactly, or bindings listening
                // for "ID" never see the change.
                NotifyPropertyChanged("ID");
            }        
        }
        ///<summary>
        ///点击
        ///</summary>
		private long _click;
        public virtual  long Click 
        { 
            get 
            { 
                return _click;            
            }            
            set 
            { 
                _click =  value;  
                NotifyPropertyChanged("Click");
            }        
        }
        ///<summary>
        ///消费
        ///</summary>
		private double _cost;
        /// <summary>
        /// Cost, Click and Impression are stored separately from Cpc and Ctr, and setting one never
        /// updates the others.
        /// </summary>
        public virtual  double Cost 
        { 
            get 
            { 
                return _cost;            
            }            
            set 
            { 
                _cost =  value;  
                NotifyPropertyChanged("Cost");
            }        
        }
        ///<summary>
        ///展现
        ///</summary>
		private long _impression;
        public virtual  long Impression 
        { 
            get 
            { 
                return _impression;            
            }            
            set 
            { 
                _impression =  value;  
                NotifyPropertyChanged("Impression");
            }        
        }
        ///<summary>
        ///平均点击价格
        ///</summary>
		private double _cpc;
        /// <summary>
        /// Cpc is kept as given, not derived: setting Cost to 10 and Click to 4 leaves Cpc at
        /// whatever was last assigned rather than 2.5.
        /// </summary>
        public virtual  double Cpc 
        { 
            get 
            { 
                return _cpc;            
            }            
            set 
            { 
                _cpc =  value;  
                NotifyPropertyChanged("Cpc");
            }        
        }
        ///<summary>
        ///点击率
        ///</summary>
		private double _ctr;
        /// <summary>
        /// Like Cpc, Ctr is a stored value and does not follow changes to Click or Impression.
        /// </summary>
        public virtual  double Ctr 
        { 
            get 
            { 
                return _ctr;            
            }            
            set 
            { 
                _ctr =  value;  
                NotifyPropertyChanged("Ctr");
            }        
        }
        ///<summary>
        ///报表日期
        ///</summary>
		private DateTime _reportDate;
        /// <summary>
        /// ReportDate is one of the three key columns and keeps its time of day, so two rows on the
        /// same day with different times are different keys.
        /// </summary>
        public virtual  DateTime ReportDate 
        { 
            get 
            { 
                return _reportDate;            
            }            
            set 
            { 
                _reportDate =  value;  
                NotifyPropertyChanged("ReportDate");
            }        
        }
        ///<summary>
        ///设备类型
        ///</summary>
		private EDeviceType _deviceType;
        /// <summary>
        /// DeviceType is the third key column, together with ID and ReportDate.
        /// </summary>
        public virtual  EDeviceType DeviceType 
        { 
            get 
            { 
                return _deviceType;            
            }            
            set 
            { 
                _deviceType =  value;  
                NotifyPropertyChanged("DeviceType");
            }        
        }
        ///<summary>
        ///最后更新时间
        ///</summary>
		private DateTime _lastUpdateTime;
        public virtual  DateTime LastUpdateTime 
        { 
            get 
            { 
                return _lastUpdateTime;            
            }            
            set 
            { 
                _lastUpdateTime =  value;  
                NotifyPropertyChanged("LastUpdateTime");
            }        
        }

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// With no subscribers the call does nothing. Otherwise it sends this object as the sender
		/// and the property name as the argument.
		/// </summary>
		public void NotifyPropertyChanged(string info)
		{
			if(PropertyChanged!=null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
        ///<summary>
        ///复制记录
        ///</summary>
        ///<param name="aSource"></param>
		public virtual void Copy(JW_GuidesRpt aSource)
		{
            // A null source leaves every field unchanged and throws nothing.
            if (aSource != null)
            {
                // Copying goes through the property setters, so a full copy raises nine
                // PropertyChanged events, one per field, even when values are equal.
                ID = aSource.ID;
                Click = aSource.Click;
                Cost = aSource.Cost;
                Impression = aSource.Impression;
                Cpc = aSource.Cpc;
                Ctr = aSource.Ctr;
                ReportDate = aSource.ReportDate;
                DeviceType = aSource.DeviceType;
                LastUpdateTime = aSource.LastUpdateTime;
            }
		}
        ///<summary>
        ///从数据库中设置主键ID
        ///</summary>
        ///<param name="value"></param>
		public virtual void SqlSetID(object value)
		{
			// Writes the field directly, so loading from the database raises no PropertyChanged.
			// Convert.ToInt64 turns null into 0 and throws on DBNull.
			_id =  Convert.ToInt64(value);
		}
        ///<summary>
        ///从数据库中设置点击
        ///</summary>
        ///<param name="value"></param>
		public virtual void SqlSetClick(object value)
		{
			_click =  Convert.ToInt64(value);
		}
        ///<summary>
        ///从数据库中设置消费
        ///</summary>
        ///<param name="value"></param>
		public virtual void SqlSetCost(object value)
		{
			_cost =  Convert.ToDouble(value);
		}
        ///<summary>
        ///从数据库中设置展现
        ///</summary>
        ///<param name="value"></param>
		public virtual void SqlSetImpression(object value)
		{
			_impression =  Convert.ToInt64(value);
		}
        ///<summary>
        ///从数据库中设置平均点击价格
        ///</summary>
        ///<param name="value"></param>
		public virtual void SqlSetCpc(object value)
		{
			_cpc =  Convert.ToDouble(value);
		}
        ///<summary>
        ///从数据库中设置点击率
        ///</summary>
        ///<param name="value"></param>
		public virtual void SqlSetCtr(object value)
		{
			_ctr =  Convert.ToDouble(value);
		}
        ///<summary>
        ///从数据库中设置报表日期
        ///</summary>
        ///<param name="value"></param>
		public virtual void SqlSetReportDate(object value)
		{
			// Convert.ToDateTime turns null into DateTime.MinValue and parses strings with the
			// current culture.
			_reportDate =  Convert.ToDateTime(value);
		}
        ///<summary>
        ///从数据库中设置设备类型
        ///</summary>
        ///<param name="value"></param>
		public virtual void SqlSetDeviceType(object value)
		{
			// Converted as the other SqlSet methods do: SQLite hands integers back as Int64.
			_deviceType =  (EDeviceType)Convert.ToInt16(value);
		}
        ///<summary>
        ///从数据库中设置最后更新时间
        ///</summary>
        ///<param name="value"></param>
		public virtual void SqlSetLastUpdateTime(object value)
		{
			// The same conversion rules as SqlSetReportDate apply here, with no event raised.
			_lastUpdateTime =  Convert.ToDateTime(value);
		}
        ///<summary>
        ///从数据库中获取主键ID
        ///</summary>
		public virtual long SqlGetID()
		{
			// The SqlGet methods return the stored field unchanged and do the same as reading the
			// matching property.
			return _id ;
		}
        ///<summary>
        ///从数据库中获取点击
        ///</summary>
		public virtual long SqlGetClick()
		{
			return _click ;
		}
        ///<summary>
        ///从数据库中获取消费
        ///</summary>
		public virtual double SqlGetCost()
		{
			return _cost ;
		}
        ///<summary>
        ///从数据库中获取展现
        ///</summary>
		public virtual long SqlGetImpression()
		{
			return _impression ;
		}
        ///<summary>
        ///从数据库中获取平均点击价格
        ///</summary>
		public virtual double SqlGetCpc()
		{
			return _cpc ;
		}
        ///<summary>
        ///从数据库中获取点击率
        ///</summary>
		public virtual double SqlGetCtr()
		{
			return _ctr ;
		}
        ///<summary>
        ///从数据库中获取报表日期
        ///</summary>
		public virtual DateTime SqlGetReportDate()
		{
			return _reportDate ;
		}
        ///<summary>
        ///从数据库中获取设备类型
        ///</summary>
		public virtual short SqlGetDeviceType()
		{
			// The enum goes through int before narrowing to short. In an unchecked context an
			// underlying value above 32767 wraps, so 40000 becomes -25536, and SqlSetDeviceType
			// reads that back as a different value.
			return (short)(int)_deviceType ;
		}
        ///<summary>
        ///从数据库中获取最后更新时间
        ///</summary>
		public virtual DateTime SqlGetLastUpdateTime()
		{
			return _lastUpdateTime ;
		}
        ///<summary>
        ///表名
        ///</summary>
        public static readonly string TableName = "JW_GuidesRpt";
        ///<summary>
        ///主键
        ///</summary>
		public static readonly List<String> Primarykey = new List<String>(){	
		    ("ID"),
		    ("ReportDate"),
		    ("DeviceType")
		};
        ///<summary>
        ///构造函数
        ///</summary>
        public JW_GuidesRpt() 
        {
            // These assignments go through the setters, but nothing can have subscribed during
            // construction, so no event reaches anyone. Both dates start as the local
            // DateTime.Now.
            ReportDate = DateTime.Now;
            LastUpdateTime = DateTime.Now;
        }
	}
}
