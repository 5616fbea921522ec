/*
 * Holds one record of plan, group, date, type, click-count and cost values, with each of its
 * eleven values kept in a private field and reachable three ways. The properties write the field
 * and then raise PropertyChanged with the property's name; the SetX methods unbox an object
 * straight into the field without raising anything; the GetX methods return the field. Create
 * returns every field except _ID to its type's default, and Copy pulls all eleven values from
 * another instance through the properties. Because of that, Copy notifies listeners and the SetX
 * methods do not.
 */
using System;
using System.ComponentModel;

namespace Report.Model.ReportDB
{
	public class MInvalidClick : INotifyPropertyChanged
	{
		/// <summary>
		/// TableName
		/// </summary>
		public static readonly string TableName = "TABLE_NAME";

		/// <summary>
		/// The setter raises PropertyChanged on every assignment, even when the new value equals
		/// the old one, and it does so after the field is written, so handlers that read ID see the
		/// new value.
		/// </summary>
		public long ID
		{
			// NoInlining keeps each accessor as a real call in JIT-compiled code; the same
			// attribute is on every accessor and method in the class.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ID; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _ID = value; NotifyPropertyChanged(@"ID"); }
		}
		
		public long PlanID
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _PlanID; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _PlanID = value; NotifyPropertyChanged(@"PlanID"); }
		}
		
		public string PlanName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _PlanName; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _PlanName = value; NotifyPropertyChanged(@"PlanName"); }
		}
		
		public long GroupID
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _GroupID; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _GroupID = value; NotifyPropertyChanged(@"GroupID"); }
		}
		
		public string GroupName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _GroupName; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _GroupName = value; NotifyPropertyChanged(@"GroupName"); }
		}
		
		/// <summary>
		/// DateTime is a value type, so a record whose RDate was never set reads as
		/// DateTime.MinValue rather than null.
		/// </summary>
		public DateTime RDate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _RDate; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _RDate = value; NotifyPropertyChanged(@"RDate"); }
		}
		
		/// <summary>
		/// Stored as a 16-bit short; SetRType needs a boxed short exactly, not a boxed int.
		/// </summary>
		public short RType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _RType; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _RType = value; NotifyPropertyChanged(@"RType"); }
		}
		
		public long Clicks
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Clicks; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _Clicks = value; NotifyPropertyChanged(@"Clicks"); }
		}
		
		public long InvalidClicks
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _InvalidClicks; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _InvalidClicks = value; NotifyPropertyChanged(@"InvalidClicks"); }
		}
		
		/// <summary>
		/// The only floating-point value; InvalidCtr below is a whole-number long like the click
		/// counts.
		/// </summary>
		public double InvalidCost
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _InvalidCost; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _InvalidCost = value; NotifyPropertyChanged(@"InvalidCost"); }
		}
		
		public long InvalidCtr
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _InvalidCtr; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _InvalidCtr = value; NotifyPropertyChanged(@"InvalidCtr"); }
		}
		

        /// <summary>
        /// The cast unboxes, so value must be a boxed long: a boxed int such as (object)5 throws
        /// InvalidCastException and null throws NullReferenceException. No PropertyChanged is
        /// raised, so bound listeners are not told about the change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SetID(object value)
        {
        	this._ID = (long)(value); 
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SetPlanID(object value)
        {
        	this._PlanID = (long)(value); 
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SetPlanName(object value)
        {
        	// A reference cast: null is stored as null, and any non-string object throws
        	// InvalidCastException.
        	this._PlanName = (string)(value); 
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SetGroupID(object value)
        {
        	this._GroupID = (long)(value); 
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SetGroupName(object value)
        {
        	this._GroupName = (string)(value); 
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SetRDate(object value)
        {
        	// Only a boxed DateTime is accepted; a date held as a string or other type throws
        	// InvalidCastException.
        	this._RDate = (DateTime)(value); 
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SetRType(object value)
        {
        	this._RType = (short)(value); 
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SetClicks(object value)
        {
        	this._Clicks = (long)(value); 
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SetInvalidClicks(object value)
        {
        	this._InvalidClicks = (long)(value); 
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SetInvalidCost(object value)
        {
        	// Needs a boxed double; a boxed float or decimal throws even though the value would
        	// fit.
        	this._InvalidCost = (double)(value); 
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void SetInvalidCtr(object value)
        {
        	this._InvalidCtr = (long)(value); 
        }

        /// <summary>
        /// Returns the same field as the ID getter; the GetX methods exist alongside the properties
        /// and add no logic of their own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual long GetID()
        {
            return _ID;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual long GetPlanID()
        {
            return _PlanID;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string GetPlanName()
        {
            return _PlanName;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual long GetGroupID()
        {
            return _GroupID;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string GetGroupName()
        {
            return _GroupName;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual DateTime GetRDate()
        {
            return _RDate;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual short GetRType()
        {
            return _RType;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual long GetClicks()
        {
            return _Clicks;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual long GetInvalidClicks()
        {
            return _InvalidClicks;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual double GetInvalidCost()
        {
            return _InvalidCost;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual long GetInvalidCtr()
        {
            return _InvalidCtr;
        }

        /// <summary>
        /// Raised only by NotifyPropertyChanged, which the property setters and Copy reach; SetX
        /// and Create change fields without raising it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the delegate is null and the call is a no-op, so setting
            // properties on an unbound instance costs only the field write.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Backing fields shared by the properties, SetX and GetX methods, Create and Copy; writing
        /// them directly skips notification.
        /// </summary>
        private long _ID;
        private long _PlanID;
        private string _PlanName;
        private long _GroupID;
        private string _GroupName;
        private System.DateTime _RDate;
        private short _RType;
        private long _Clicks;
        private long _InvalidClicks;
        private double _InvalidCost;
        private long _InvalidCtr;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Create()
        {
        	this._PlanID = default(long); 
        	this._PlanName = default(string); 
        	this._GroupID = default(long); 
        	this._GroupName = default(string); 
        	this._RDate = default(DateTime); 
        	this._RType = default(short); 
        	this._Clicks = default(long); 
        	this._InvalidClicks = default(long); 
        	this._InvalidCost = default(double); 
        	this._InvalidCtr = default(long); 
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Copy(MInvalidClick model)
        {
            // A null source leaves this instance unchanged and raises no events.
            if (model == null)
            {
                return;
            }
        	// Copying goes through the property setters, so eleven PropertyChanged events fire in
        	// this order, one per value, even for values that did not change. A handler that runs
        	// on the PlanID event sees the new ID and PlanID but the old PlanName and later
        	// values, so handlers should not assume the record is consistent until Copy returns.
        	this.ID = model.ID; 
        	this.PlanID = model.PlanID; 
        	this.PlanName = model.PlanName; 
        	this.GroupID = model.GroupID; 
        	this.GroupName = model.GroupName; 
        	this.RDate = model.RDate; 
        	this.RType = model.RType; 
        	this.Clicks = model.Clicks; 
        	this.InvalidClicks = model.InvalidClicks; 
        	this.InvalidCost = model.InvalidCost; 
        	this.InvalidCtr = model.InvalidCtr; 
        }        
    }
}
