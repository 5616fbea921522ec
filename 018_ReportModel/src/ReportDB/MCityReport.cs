/*
 * Holds one row of city-level report data tied to a plan and a group, with a date, a type code and
 * cost, impression, click, ctr and cpc figures. Each public property setter stores its backing
 * field and then raises PropertyChanged, so bound views see changes. The Set* methods write the
 * same fields from untyped values without raising any notification, and the Get* methods just
 * return the fields. Create resets every field but ID, and Copy pulls all fields from another
 * instance through the notifying setters.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel;
using Pro.Common;

namespace Report.Model.ReportDB
{
	public class MCityReport : INotifyPropertyChanged
	{
		/// <summary>
		/// Static table name shared by every instance and not used by this class's own members.
		/// </summary>
		public static readonly string TableName = "MCityReport";
		private long _ID;
		/// <summary>
		/// Every setter raises PropertyChanged on each assignment, even when the new value equals
		/// the old one.
		/// </summary>
		public long ID{
			get { return _ID;}
			set { _ID = value; this.NotifyPropertyChanged("ID"); }
		}
		private long _CityID;
		public long CityID{
			get { return _CityID;}
			set { _CityID = value; this.NotifyPropertyChanged("CityID"); }
		}
		private string _CityName;
		public string CityName{
			get { return _CityName;}
			set { _CityName = value; this.NotifyPropertyChanged("CityName"); }
		}
		private string _ProvinceName;
		public string ProvinceName{
			get { return _ProvinceName;}
			set { _ProvinceName = value; this.NotifyPropertyChanged("ProvinceName"); }
		}
		private long _PlanID;
		public long PlanID{
			get { return _PlanID;}
			set { _PlanID = value; this.NotifyPropertyChanged("PlanID"); }
		}
		private string _PlanName;
		public string PlanName{
			get { return _PlanName;}
			set { _PlanName = value; this.NotifyPropertyChanged("PlanName"); }
		}
		private long _GroupID;
		public long GroupID{
			get { return _GroupID;}
			set { _GroupID = value; this.NotifyPropertyChanged("GroupID"); }
		}
		private string _GroupName;
		public string GroupName{
			get { return _GroupName;}
			set { _GroupName = value; this.NotifyPropertyChanged("GroupName"); }
		}
		private DateTime _RDate;
		public DateTime RDate{
			get { return _RDate;}
			set { _RDate = value; this.NotifyPropertyChanged("RDate"); }
		}
		private short _RType;
		public short RType{
			get { return _RType;}
			set { _RType = value; this.NotifyPropertyChanged("RType"); }
		}
		private double _RCost;
		public double RCost{
			get { return _RCost;}
			set { _RCost = value; this.NotifyPropertyChanged("RCost"); }
		}
		private long _RImpression;
		public long RImpression{
			get { return _RImpression;}
			set { _RImpression = value; this.NotifyPropertyChanged("RImpression"); }
		}
		private long _RClick;
		public long RClick{
			get { return _RClick;}
			set { _RClick = value; this.NotifyPropertyChanged("RClick"); }
		}
		private long _RCtr;
		public long RCtr{
			get { return _RCtr;}
			set { _RCtr = value; this.NotifyPropertyChanged("RCtr"); }
		}
		private double _RCpc;
		public double RCpc{
			get { return _RCpc;}
			set { _RCpc = value; this.NotifyPropertyChanged("RCpc"); }
		}

		/// <summary>
		/// The Set* methods assign fields directly, so no PropertyChanged event fires. Their casts
		/// are unboxing casts, so the boxed type must match exactly: a boxed int passed here throws
		/// InvalidCastException, and null throws for the value-typed fields. The string setters
		/// accept null.
		/// </summary>
		public virtual void SetID(object value){
			this._ID = (long)value;
		}
		public virtual void SetCityID(object value){
			this._CityID = (long)value;
		}
		public virtual void SetCityName(object value){
			this._CityName = (string)value;
		}
		public virtual void SetProvinceName(object value){
			this._ProvinceName = (string)value;
		}
		public virtual void SetPlanID(object value){
			this._PlanID = (long)value;
		}
		public virtual void SetPlanName(object value){
			this._PlanName = (string)value;
		}
		public virtual void SetGroupID(object value){
			this._GroupID = (long)value;
		}
		public virtual void SetGroupName(object value){
			this._GroupName = (string)value;
		}
		public virtual void SetRDate(object value){
			this._RDate = (DateTime)value;
		}
		public virtual void SetRType(object value){
			this._RType = (short)value;
		}
		public virtual void SetRCost(object value){
			this._RCost = (double)value;
		}
		public virtual void SetRImpression(object value){
			this._RImpression = (long)value;
		}
		public virtual void SetRClick(object value){
			this._RClick = (long)value;
		}
		public virtual void SetRCtr(object value){
			this._RCtr = (long)value;
		}
		public virtual void SetRCpc(object value){
			this._RCpc = MyConvert.ToDouble(value);
		}

		/// <summary>
		/// The Get* methods return the backing fields with no conversion or notification.
		/// </summary>
		public virtual long GetID()
		{
			return _ID ;
		}
		public virtual long GetCityID()
		{
			return _CityID ;
		}
		public virtual string GetCityName()
		{
			return _CityName ;
		}
		public virtual string GetProvinceName()
		{
			return _ProvinceName ;
		}
		public virtual long GetPlanID()
		{
			return _PlanID ;
		}
		public virtual string GetPlanName()
		{
			return _PlanName ;
		}
		public virtual long GetGroupID()
		{
			return _GroupID ;
		}
		public virtual string GetGroupName()
		{
			return _GroupName ;
		}
		public virtual DateTime GetRDate()
		{
			return _RDate ;
		}
		public virtual short GetRType()
		{
			return _RType ;
		}
		public virtual double GetRCost()
		{
			return _RCost ;
		}
		public virtual long GetRImpression()
		{
			return _RImpression ;
		}
		public virtual long GetRClick()
		{
			return _RClick ;
		}
		public virtual long GetRCtr()
		{
			return _RCtr ;
		}
		public virtual double GetRCpc()
		{
			return _RCpc ;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises the event with the given property name only when at least one handler is
		/// subscribed; with none attached, the call does nothing.
		/// </summary>
		public void NotifyPropertyChanged(string info)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		/// <summary>
		/// Clears every field except ID, so an instance keeps its identity after a reset. Strings
		/// become null, numbers zero and RDate default(DateTime), which is DateTime.MinValue.
		/// Fields are written directly, so no change notifications fire.
		/// </summary>
		public void Create()
		{
			_CityID=0;
			_CityName=null;
			_ProvinceName=null;
			_PlanID=0;
			_PlanName=null;
			_GroupID=0;
			_GroupName=null;
			_RDate = new DateTime();
			_RType=0;
			_RCost=0;
			_RImpression=0;
			_RClick=0;
			_RCtr=0;
			_RCpc=0;
		}

        /// <summary>
        /// A null argument leaves this instance unchanged. Otherwise all 15 values, ID included,
        /// are assigned through the properties, so each raises its own PropertyChanged event. The
        /// string fields end up referring to the same string objects as the source.
        /// </summary>
        public void Copy(MCityReport model)
		{
			if(model != null)
			{
				ID = model.ID;
				CityID = model.CityID;
				CityName = model.CityName;
				ProvinceName = model.ProvinceName;
				PlanID = model.PlanID;
				PlanName = model.PlanName;
				GroupID = model.GroupID;
				GroupName = model.GroupName;
				RDate = model.RDate;
				RType = model.RType;
				RCost = model.RCost;
				RImpression = model.RImpression;
				RClick = model.RClick;
				RCtr = model.RCtr;
				RCpc = model.RCpc;
			}
		}
	}
}
