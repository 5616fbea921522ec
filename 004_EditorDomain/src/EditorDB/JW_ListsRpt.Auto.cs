/*
 * Holds one row of report metrics (clicks, cost, impressions, average click price, click rate)
 * identified by ID, report date and device type. Each public property setter stores its backing
 * field and then raises PropertyChanged with the property's name, so bound listeners see each
 * assignment. The SqlSet methods write the backing fields directly without raising the event, for
 * filling an object from query results. The SqlGet methods return the raw field values, with
 * DeviceType turned into a short. Copy goes through the properties, and TableName and Primarykey
 * describe the storage table and its key columns.
 */
using Editor.Domain;
using Editor.Domain.CommEnum;
using System;
using System.ComponentModel;
using System.Collections.Generic;
namespace Editor.Domain.EditorDB 
{
/// <summary>
/// Every member is virtual and marked NoInlining, so a subclass can override any accessor and the
/// JIT never inlines these calls into callers.
/// </summary>
public class JW_ListsRpt :System.ComponentModel.INotifyPropertyChanged
{
	#region 字段

	
	
	/// <summary>
	/// ID is only one of three key columns (see Primarykey), so two objects with the same ID but a
	/// different ReportDate or DeviceType are different rows.
	/// </summary>
	private long _ID;
	/// <summary>
	/// 字段类型为：bigint
	/// </summary>
	public virtual long ID
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return _ID; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set	
		{
			  _ID= value;
			 // No equality check comes first, so assigning the current value again still raises
			 // PropertyChanged; the same holds for every setter below.
			 NotifyPropertyChanged("ID");
		}
	}
	
	private long _Click;
	/// <summary>
	/// 点击量
	/// 字段类型为：bigint
	/// </summary>
	public virtual long Click
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return _Click; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set	
		{
			  _Click= value;
			 NotifyPropertyChanged("Click");
		}
	}
	
	/// <summary>
	/// Cost is held as a double although the column comment says decimal, so values pass through
	/// binary floating point on the way in and out.
	/// </summary>
	private double _Cost;
	/// <summary>
	/// 花费
	/// 字段类型为：decimal
	/// </summary>
	public virtual double Cost
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return _Cost; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set	
		{
			  _Cost= value;
			 NotifyPropertyChanged("Cost");
		}
	}
	
	private long _Impression;
	/// <summary>
	/// 曝光量
	/// 字段类型为：bigint
	/// </summary>
	public virtual long Impression
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return _Impression; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set	
		{
			  _Impression= value;
			 NotifyPropertyChanged("Impression");
		}
	}
	
	/// <summary>
	/// Cpc is stored, not computed: setting Cost or Click leaves it unchanged, so a caller must set
	/// it to keep the documented ratio, e.g. Cost 12.5 over Click 5 gives Cpc 2.5.
	/// </summary>
	private double _Cpc;
	/// <summary>
	/// 点击均价（花费/点击量）
	/// 字段类型为：decimal
	/// </summary>
	public virtual double Cpc
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return _Cpc; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set	
		{
			  _Cpc= value;
			 NotifyPropertyChanged("Cpc");
		}
	}
	
	/// <summary>
	/// Ctr is likewise stored as given and never derived here; for example 40 clicks over 1000
	/// impressions would be set as 0.04.
	/// </summary>
	private double _Ctr;
	/// <summary>
	/// 点击率（点击量/曝光量）
	/// 字段类型为：float
	/// </summary>
	public virtual double Ctr
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return _Ctr; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set	
		{
			  _Ctr= value;
			 NotifyPropertyChanged("Ctr");
		}
	}
	
	private DateTime _ReportDate;
	/// <summary>
	/// 报表日期
	/// 字段类型为：date
	/// </summary>
	public virtual DateTime ReportDate
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return _ReportDate; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set	
		{
			  _ReportDate= value;
			 NotifyPropertyChanged("ReportDate");
		}
	}
	
	/// <summary>
	/// Stored as the enum but read and written as a smallint through SqlSetDeviceType and
	/// SqlGetDeviceType.
	/// </summary>
	private EDeviceType _DeviceType;
	/// <summary>
	/// 账户推广渠道，0 PC，1 移动
	/// 字段类型为：smallint
	/// </summary>
	public virtual EDeviceType DeviceType
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return _DeviceType; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set	
		{
			  _DeviceType= value;
			 NotifyPropertyChanged("DeviceType");
		}
	}
	
	private DateTime _LastUpdateTime;
	/// <summary>
	/// 更新时间
	/// 字段类型为：timestamp
	/// </summary>
	public virtual DateTime LastUpdateTime
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return _LastUpdateTime; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set	
		{
			  _LastUpdateTime= value;
			 NotifyPropertyChanged("LastUpdateTime");
		}
	}
	
	
	#endregion

	#region 事件
	public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void NotifyPropertyChanged(string info)
	{
		// Copying the delegate to a local first means a handler removed on another thread between
		// the null check and the call cannot leave a null to invoke.
		System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;

		// With no subscribers, setters only store the value and raise nothing.
		if (handler != null)
		{
			handler(this, new System.ComponentModel.PropertyChangedEventArgs(info));
		}
	}
	#endregion


	#region 构造方法
	
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public JW_ListsRpt()
	{
		// Defaults are written to the fields, not the properties, so construction raises no
		// PropertyChanged; both take the local clock time, including the time of day.
		_ReportDate= DateTime.Now;
		_LastUpdateTime= DateTime.Now;
	}
    #endregion

	#region 复制方法
	/// <summary>
	/// 将对象的值copy到另一个对象
	/// </summary>
	/// <param name="aSource">源对象</param>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void Copy(JW_ListsRpt aSource)
	{
		// A null source is ignored: the object keeps its values and no exception is thrown.
		if(aSource!=null)
		{
			// Assigning through the properties raises one PropertyChanged per field, nine in all,
			// in the order listed here.
			this.ID  = aSource.ID ;
			this.Click  = aSource.Click ;
			this.Cost  = aSource.Cost ;
			this.Impression  = aSource.Impression ;
			this.Cpc  = aSource.Cpc ;
			this.Ctr  = aSource.Ctr ;
			this.ReportDate  = aSource.ReportDate ;
			this.DeviceType  = aSource.DeviceType ;
			this.LastUpdateTime  = aSource.LastUpdateTime ;
		}
	}
	#endregion

	#region  根据sql查询结果进行字段赋值

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void SqlSetID(object value)
	{
		// The SqlSet methods bypass the properties, so loading from a query raises no
		// PropertyChanged. Convert.ToInt64 returns 0 for null, parses strings, and throws
		// InvalidCastException for DBNull.Value.
		_ID =  System.Convert.ToInt64(value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void SqlSetClick(object value)
	{
		_Click =  System.Convert.ToInt64(value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void SqlSetCost(object value)
	{
		_Cost =  System.Convert.ToDouble(value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void SqlSetImpression(object value)
	{
		_Impression =  System.Convert.ToInt64(value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void SqlSetCpc(object value)
	{
		_Cpc =  System.Convert.ToDouble(value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void SqlSetCtr(object value)
	{
		_Ctr =  System.Convert.ToDouble(value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void SqlSetReportDate(object value)
	{
		// Convert.ToDateTime returns DateTime.MinValue for null and throws for DBNull.Value.
		_ReportDate =  System.Convert.ToDateTime(value);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void SqlSetDeviceType(object value)
	{
		// Unlike the other SqlSet methods, this unboxes directly, so value must be a boxed short:
		// a boxed int or long throws InvalidCastException, and null throws NullReferenceException.
		_DeviceType = (EDeviceType) (short)value;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void SqlSetLastUpdateTime(object value)
	{
		_LastUpdateTime =  System.Convert.ToDateTime(value);
	}

	#endregion

	#region  根据对象属性获取获取SQL值

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual long SqlGetID()
	{
		// The SqlGet methods return the stored fields unchanged, giving the values to write back
		// to the columns.
		return _ID;
	}

	/// <summary>
	/// 点击量
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual long SqlGetClick()
	{
		return _Click;
	}

	/// <summary>
	/// 花费
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual double SqlGetCost()
	{
		return _Cost;
	}

	/// <summary>
	/// 曝光量
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual long SqlGetImpression()
	{
		return _Impression;
	}

	/// <summary>
	/// 点击均价（花费/点击量）
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual double SqlGetCpc()
	{
		return _Cpc;
	}

	/// <summary>
	/// 点击率（点击量/曝光量）
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual double SqlGetCtr()
	{
		return _Ctr;
	}

	/// <summary>
	/// 报表日期
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual DateTime SqlGetReportDate()
	{
		return _ReportDate;
	}

	/// <summary>
	/// 账户推广渠道，0 PC，1 移动
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual short SqlGetDeviceType()
	{
		// Converts the enum back to the smallint column form; per the comment above, 0 means PC
		// and 1 means mobile.
		return (short)_DeviceType;
	}

	/// <summary>
	/// 更新时间
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual DateTime SqlGetLastUpdateTime()
	{
		return _LastUpdateTime;
	}

	#endregion


	#region 表名
	
	/// <summary>
	/// The storage table name, identical to the class name.
	/// </summary>
	public static readonly string TableName = "JW_ListsRpt";
	#endregion

	#region 主键

	/// <summary>
	/// The composite key column names, in the order ID, ReportDate, DeviceType; each matches a
	/// property name, so a row is identified only by all three together.
	/// </summary>
	public static readonly List<string> Primarykey = new List<string> { "ID", "ReportDate", "DeviceType" };
	#endregion

}
}
