/*
 * Holds one row of a report on clicks, cost, impressions, CPC and CTR for a report date and device
 * type, and tells listeners when a value changes. The public setters store a value and then raise
 * PropertyChanged, so subscribers see edits made through them or through Copy. The Sql-prefixed
 * methods read and write the backing fields directly, so a database layer can load a row without
 * raising notifications. TableName and Primarykey give that layer the table name and its composite
 * key.
 */
using System;
using System.ComponentModel;
using Editor.Domain.CommEnum;
using System.Collections.Generic;

namespace Editor.Domain.EditorDB
{
	public class JW_ShortGuidesRpt : INotifyPropertyChanged
	{
		#region Define

	    private long _id;
	    private long _click;
	    private double _cost;
	    private long _impression;
	    /// <summary>
	    /// Cpc and Ctr are stored as given; nothing in this class derives them from Click, Cost and
	    /// Impression.
	    /// </summary>
	    private double _cpc;
	    private double _ctr;
	    private DateTime _reportdate;
	    private EDeviceType _devicetype;
	    private DateTime _lastupdatetime;
		#endregion

		#region Properties

		/// <summary>
		/// Every setter raises PropertyChanged, even when the new value equals the old one.
		/// </summary>
		public virtual long ID
		{
			get { return _id; }
			set {  _id = value;
				NotifyPropertyChanged("ID");}
		}

		public virtual long Click
		{
			get { return _click; }
			set {  _click = value;
				NotifyPropertyChanged("Click");}
		}

		public virtual double Cost
		{
			get { return _cost; }
			set {  _cost = value;
				NotifyPropertyChanged("Cost");}
		}

		public virtual long Impression
		{
			get { return _impression; }
			set {  _impression = value;
				NotifyPropertyChanged("Impression");}
		}

		public virtual double Cpc
		{
			get { return _cpc; }
			set {  _cpc = value;
				NotifyPropertyChanged("Cpc");}
		}

		public virtual double Ctr
		{
			get { return _ctr; }
			set {  _ctr = value;
				NotifyPropertyChanged("Ctr");}
		}

		public virtual DateTime ReportDate
		{
			get { return _reportdate; }
			set {  _reportdate = value;
				NotifyPropertyChanged("ReportDate");}
		}

		public virtual EDeviceType DeviceType
		{
			get { return _devicetype; }
			set {  _devicetype = value;
				NotifyPropertyChanged("DeviceType");}
		}

		public virtual DateTime LastUpdateTime
		{
			get { return _lastupdatetime; }
			set {  _lastupdatetime = value;
				NotifyPropertyChanged("LastUpdateTime");}
		}

		#endregion

		#region Events
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// With no subscribers, PropertyChanged is null and the call does nothing; info is passed
		/// to listeners as the changed property's name.
		/// </summary>
		public void NotifyPropertyChanged(string info)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
		#endregion
		
		#region Functions
		
		/// <summary>
		/// A null source leaves this object unchanged; otherwise each value goes through its
		/// setter, so one Copy raises nine change events.
		/// </summary>
		public virtual void Copy(JW_ShortGuidesRpt aSource)
		{
			if(aSource != null)
			{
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

		#region Sqlite

	    /// <summary>
	    /// Convert.ToInt64 accepts any convertible column value, such as an int or a numeric
	    /// string, and throws when it cannot convert; no change event is raised.
	    /// </summary>
	    public virtual void SqlSetID(object value)
	    {
	        this._id = Convert.ToInt64(value);
	    }
	    public virtual void SqlSetClick(object value)
	    {
	        this._click = Convert.ToInt64(value);
	    }
	    public virtual void SqlSetCost(object value)
	    {
	        this._cost = Convert.ToDouble(value);
	    }
	    public virtual void SqlSetImpression(object value)
	    {
	        this._impression = Convert.ToInt64(value);
	    }
	    public virtual void SqlSetCpc(object value)
	    {
	        this._cpc = Convert.ToDouble(value);
	    }
	    public virtual void SqlSetCtr(object value)
	    {
	        this._ctr = Convert.ToDouble(value);
	    }
	    public virtual void SqlSetReportDate(object value)
	    {
	        this._reportdate = Convert.ToDateTime(value);
	    }
	    public virtual void SqlSetDeviceType(object value)
	    {
	        // This is an unboxing cast, so value must be a boxed Int16; a boxed int or long throws
	        // InvalidCastException instead of converting.
	        this._devicetype = (EDeviceType)(Int16)value;
	    }
	    public virtual void SqlSetLastUpdateTime(object value)
	    {
	        this._lastupdatetime = Convert.ToDateTime(value);
	    }

	    public virtual long SqlGetID()
	    {
	        return _id;
	    }
	    public virtual long SqlGetClick()
	    {
	        return _click;
	    }
	    public virtual double SqlGetCost()
	    {
	        return _cost;
	    }
	    public virtual long SqlGetImpression()
	    {
	        return _impression;
	    }
	    public virtual double SqlGetCpc()
	    {
	        return _cpc;
	    }
	    public virtual double SqlGetCtr()
	    {
	        return _ctr;
	    }
	    public virtual DateTime SqlGetReportDate()
	    {
	        return _reportdate;
	    }
	    /// <summary>
	    /// Returns Int16, the same type that SqlSetDeviceType unboxes.
	    /// </summary>
	    public virtual Int16 SqlGetDeviceType()
	    {
	        return (Int16)_devicetype;
	    }
	    public virtual DateTime SqlGetLastUpdateTime()
	    {
	        return _lastupdatetime;
	    }
	    #endregion

		#region Construct

	    /// <summary>
	    /// Both dates start at the local current time and are set on the fields, so construction
	    /// raises no events.
	    /// </summary>
	    public JW_ShortGuidesRpt()
	    {
	        _reportdate = DateTime.Now;
	        _lastupdatetime = DateTime.Now;
	    }

	    #endregion
		
		#endregion

		public static readonly string TableName = @"jw_shortguidesrpt";
		/// <summary>
		/// ID, ReportDate and DeviceType together identify a row, so one ID can appear once for
		/// each pair of date and device.
		/// </summary>
		public static readonly List<string> Primarykey = new List<string>
		{
			"ID","ReportDate","DeviceType"
		};
	}
}
