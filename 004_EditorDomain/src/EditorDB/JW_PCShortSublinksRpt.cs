/*
 * Holds one row of a report table as a mutable object that tells listeners when a value changes.
 * Public property setters store a value and then raise PropertyChanged with the property's name,
 * and Copy goes through those setters. The SqlSet methods instead write the backing fields
 * straight from untyped column values without raising any event. The SqlGet methods return the raw
 * fields, with the device type narrowed to a 16-bit integer.
 */
namespace Editor.Domain.EditorDB
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  // Comments: 贴片分析报表
  public class JW_PCShortSublinksRpt : INotifyPropertyChanged
  {
    /// <summary>
    /// Name of the table that rows of this type map to; it matches the class name.
    /// </summary>
    public static readonly string TableName = "JW_PCShortSublinksRpt";
    /// <summary>
    /// Column names that together identify a row, matching the ID, ReportDate and DeviceType
    /// properties, so two rows with the same ID but a different date or device type have different
    /// keys.
    /// </summary>
    public static readonly List<string> Primarykey = new List<string>
    {
      "ID",
      "ReportDate",
      "DeviceType",
    };
    public event PropertyChangedEventHandler PropertyChanged;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NotifyPropertyChanged(string info)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(info));
      }
    }
    #region Property
    // Comments: 替自增主键1
    private Int64 _ID;
    public virtual Int64 ID { 
      [MethodImpl(MethodImplOptions.NoInlining)]
      get{return _ID;} 
      [MethodImpl(MethodImplOptions.NoInlining)]
      set 
      {
        _ID = value;
        NotifyPropertyChanged("ID");
      }
    }
    // Comments: 点击
    private Int64 _Click;
    public virtual Int64 Click { 
      [MethodImpl(MethodImplOptions.NoInlining)]
      get{return _Click;} 
      [MethodImpl(MethodImplOptions.NoInlining)]
      set 
      {
        _Click = value;
        NotifyPropertyChanged("Click");
      }
    }
    // Comments: 花费
    private double _Cost;
    public virtual double Cost { 
      [MethodImpl(MethodImplOptions.NoInlining)]
      get{return _Cost;} 
      [MethodImpl(MethodImplOptions.NoInlining)]
      set 
      {
        _Cost = value;
        NotifyPropertyChanged("Cost");
      }
    }
    // Comments: 展现
    private Int64 _Impression;
    public virtual Int64 Impression { 
      [MethodImpl(MethodImplOptions.NoInlining)]
      get{return _Impression;} 
      [MethodImpl(MethodImplOptions.NoInlining)]
      set 
      {
        _Impression = value;
        NotifyPropertyChanged("Impression");
      }
    }
    // Comments: 点击均价
    private double _Cpc;
    public virtual double Cpc { 
      [MethodImpl(MethodImplOptions.NoInlining)]
      get{return _Cpc;} 
      [MethodImpl(MethodImplOptions.NoInlining)]
      set 
      {
        _Cpc = value;
        NotifyPropertyChanged("Cpc");
      }
    }
    // Comments: 点击率
    private double _Ctr;
    public virtual double Ctr { 
      [MethodImpl(MethodImplOptions.NoInlining)]
      get{return _Ctr;} 
      [MethodImpl(MethodImplOptions.NoInlining)]
      set 
      {
        _Ctr = value;
        NotifyPropertyChanged("Ctr");
      }
    }
    // Comments: 报告日期，当日
    private DateTime _ReportDate = System.DateTime.Now;
    /// <summary>
    /// The backing field starts at the local time when the object is created, with the time of day
    /// included, so a row whose date is never assigned keys on that moment and not on a bare date.
    /// </summary>
    public virtual DateTime ReportDate { 
      [MethodImpl(MethodImplOptions.NoInlining)]
      get{return _ReportDate;} 
      [MethodImpl(MethodImplOptions.NoInlining)]
      set 
      {
        _ReportDate = value;
        NotifyPropertyChanged("ReportDate");
      }
    }
    // Comments: 设备类型
    private CommEnum.EDeviceType _DeviceType;
    /// <summary>
    /// Kept as the enum here, but read and written as an Int16 by SqlGetDeviceType and
    /// SqlSetDeviceType.
    /// </summary>
    public virtual CommEnum.EDeviceType DeviceType { 
      [MethodImpl(MethodImplOptions.NoInlining)]
      get{return _DeviceType;} 
      [MethodImpl(MethodImplOptions.NoInlining)]
      set 
      {
        _DeviceType = value;
        NotifyPropertyChanged("DeviceType");
      }
    }
    // Comments: 最后更新时间
    private DateTime _LastUpdateTime = System.DateTime.Now;
    /// <summary>
    /// Like ReportDate, this starts at the local creation time until it is assigned or loaded.
    /// </summary>
    public virtual DateTime LastUpdateTime { 
      [MethodImpl(MethodImplOptions.NoInlining)]
      get{return _LastUpdateTime;} 
      [MethodImpl(MethodImplOptions.NoInlining)]
      set 
      {
        _LastUpdateTime = value;
        NotifyPropertyChanged("LastUpdateTime");
      }
    }
    #endregion
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Copy(JW_PCShortSublinksRpt aSource)
    {
      // A null source leaves this object unchanged.
      if (aSource == null)
      {
        return ;
      }
      // All nine values, ID included, go through the property setters, so listeners get one
      // PropertyChanged per field in this order, even when a value is unchanged.
      this.ID = aSource.ID;
      this.Click = aSource.Click;
      this.Cost = aSource.Cost;
      this.Impression = aSource.Impression;
      this.Cpc = aSource.Cpc;
      this.Ctr = aSource.Ctr;
      this.ReportDate = aSource.ReportDate;
      this.DeviceType = aSource.DeviceType;
      this.LastUpdateTime = aSource.LastUpdateTime;
    }
    #region SqlExcute
    /// <summary>
    /// The SqlSet methods fill fields from a column value and raise no change event, so loading a
    /// row does not notify listeners.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SqlSetID(object value)
    {
      this._ID = Convert.ToInt64(value);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SqlSetClick(object value)
    {
      this._Click = Convert.ToInt64(value);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SqlSetCost(object value)
    {
      // Convert accepts any boxed numeric type; for example, a decimal 12.5 becomes the double
      // 12.5.
      this._Cost = Convert.ToDouble(value);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SqlSetImpression(object value)
    {
      this._Impression = Convert.ToInt64(value);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SqlSetCpc(object value)
    {
      this._Cpc = Convert.ToDouble(value);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SqlSetCtr(object value)
    {
      this._Ctr = Convert.ToDouble(value);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SqlSetReportDate(object value)
    {
      this._ReportDate = Convert.ToDateTime(value);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SqlSetDeviceType(object value)
    {
      // Unlike the other SqlSet methods, this unboxes directly, so the value must be a boxed
      // Int16, and a boxed Int32 or any other type throws InvalidCastException. A short 2 becomes
      // the enum member whose underlying value is 2.
      this._DeviceType = (CommEnum.EDeviceType)((Int16)value);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SqlSetLastUpdateTime(object value)
    {
      this._LastUpdateTime = Convert.ToDateTime(value);
    }
    /// <summary>
    /// The SqlGet methods read the backing fields directly and return the same values as the
    /// properties.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Int64 SqlGetID()
    {
      return this._ID;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Int64 SqlGetClick()
    {
      return this._Click;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual double SqlGetCost()
    {
      return this._Cost;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Int64 SqlGetImpression()
    {
      return this._Impression;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual double SqlGetCpc()
    {
      return this._Cpc;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual double SqlGetCtr()
    {
      return this._Ctr;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual DateTime SqlGetReportDate()
    {
      return this._ReportDate;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual Int16 SqlGetDeviceType()
    {
      // Narrows the enum to Int16, the reverse of SqlSetDeviceType. For underlying values within
      // Int16 range, passing the result back to SqlSetDeviceType restores the same member.
      return (Int16)this._DeviceType;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual DateTime SqlGetLastUpdateTime()
    {
      return this._LastUpdateTime;
    }
    #endregion
  }
}
