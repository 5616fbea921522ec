/*
 * Holds one row of the Plan table as an object that views can bind to. Each public property setter
 * stores its backing field and then raises PropertyChanged with the property's name, so bound
 * views refresh. The Set methods instead take an untyped object, cast or convert it into the
 * field, and raise no event, which suits filling the object from loosely typed data. The Get
 * methods return the fields as they stand. Create resets every field except ID without notifying,
 * while Copy goes through the property setters and so notifies for each one.
 */
using Pro.Common;
using Report.Model;
using System;
using System.ComponentModel;
namespace Report.Model.ReportDB
{
    public class MPlan : INotifyPropertyChanged
    {
        /// <summary>
        /// Name of the table this model maps to; it is static and readonly, so all instances share
        /// it and it cannot change once the type is initialised.
        /// </summary>
        public static readonly string TableName = @"Plan";
        private long _ID;
        /// <summary>
        /// Every property below follows the same setter pattern: assign the field, then notify with
        /// a string literal that must match the property name exactly for bindings to see the
        /// change.
        /// </summary>
        public long ID 
        { 
            get { return _ID; }
            set
            {
                _ID = value;
                this.NotifyPropertyChanged("ID");
            }
        }
        private long _PlanID;
        public long PlanID 
        { 
            get { return _PlanID; }
            set
            {
                _PlanID = value;
                this.NotifyPropertyChanged("PlanID");
            }
        }
        private string _PlanName;
        public string PlanName 
        { 
            get { return _PlanName; }
            set
            {
                _PlanName = value;
                this.NotifyPropertyChanged("PlanName");
            }
        }
        private DateTime _RDate;
        public DateTime RDate 
        { 
            get { return _RDate; }
            set
            {
                _RDate = value;
                this.NotifyPropertyChanged("RDate");
            }
        }
        private Int16 _RType;
        public Int16 RType 
        { 
            get { return _RType; }
            set
            {
                _RType = value;
                this.NotifyPropertyChanged("RType");
            }
        }
        private double _RCost;
        public double RCost 
        { 
            get { return _RCost; }
            set
            {
                _RCost = value;
                this.NotifyPropertyChanged("RCost");
            }
        }
        private long _RImpression;
        public long RImpression 
        { 
            get { return _RImpression; }
            set
            {
                _RImpression = value;
                this.NotifyPropertyChanged("RImpression");
            }
        }
        private long _RClick;
        public long RClick 
        { 
            get { return _RClick; }
            set
            {
                _RClick = value;
                this.NotifyPropertyChanged("RClick");
            }
        }
        private long _RCtr;
        public long RCtr 
        { 
            get { return _RCtr; }
            set
            {
                _RCtr = value;
                this.NotifyPropertyChanged("RCtr");
            }
        }
        private double _RCpc;
        public double RCpc 
        { 
            get { return _RCpc; }
            set
            {
                _RCpc = value;
                this.NotifyPropertyChanged("RCpc");
            }
        }

        /// <summary>
        /// Uses a direct unboxing cast, so value must be a boxed long; a boxed int, a null or
        /// DBNull throws instead of converting. SetPlanID, SetRDate and SetRType apply the same
        /// rule for their own types.
        /// </summary>
        public virtual void SetID(object value)
        {
            _ID = (long)value;
        }
        public virtual void SetPlanID(object value)
        {
            _PlanID = (long)value;
        }
        /// <summary>
        /// A null value is accepted and stored as null, but any object that is not a string, DBNull
        /// included, throws InvalidCastException.
        /// </summary>
        public virtual void SetPlanName(object value)
        {
            _PlanName = (string)value;
        }
        public virtual void SetRDate(object value)
        {
            _RDate = (DateTime)value;
        }
        public virtual void SetRType(object value)
        {
            _RType = (Int16)value;
        }
        public virtual void SetRCost(object value)
        {
            // The numeric measures go through MyConvert rather than a cast, so these setters
            // accept whatever input types that helper handles instead of only an exact boxed type.
            _RCost = MyConvert.ToDouble(value);
        }
        public virtual void SetRImpression(object value)
        {
            _RImpression = MyConvert.ToLong(value);
        }
        public virtual void SetRClick(object value)
        {
            _RClick = MyConvert.ToLong(value);
        }
        public virtual void SetRCtr(object value)
        {
            _RCtr = MyConvert.ToLong(value);
        }
        public virtual void SetRCpc(object value)
        {
            _RCpc = MyConvert.ToDouble(value);
        }
        /// <summary>
        /// The getters return the backing fields with no conversion and no side effects.
        /// </summary>
        public virtual  long GetID()
        {
            return _ID;
        }
        public virtual  long GetPlanID()
        {
            return _PlanID;
        }
        public virtual  string GetPlanName()
        {
            return _PlanName;
        }
        public virtual  DateTime GetRDate()
        {
            return _RDate;
        }
        public virtual  Int16 GetRType()
        {
            return _RType;
        }
        public virtual  double GetRCost()
        {
            return _RCost;
        }
        public virtual  long GetRImpression()
        {
            return _RImpression;
        }
        public virtual  long GetRClick()
        {
            return _RClick;
        }
        public virtual  long GetRCtr()
        {
            return _RCtr;
        }
        public virtual  double GetRCpc()
        {
            return _RCpc;
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name; when nothing has subscribed, the event is
        /// null and the call does nothing.
        /// </summary>
        public void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Sets fields to zero, null and the default DateTime, which equals DateTime.MinValue,
        /// while leaving ID as it is, so an existing identity survives. Writes go straight to the
        /// fields, so no change events fire.
        /// </summary>
        public  void  Create()
        {
            this._PlanID = 0;
            this._PlanName = null;
            this._RDate = new DateTime();
            this._RType = 0;
            this._RCost = 0;
            this._RImpression = 0;
            this._RClick = 0;
            this._RCtr = 0;
            this._RCpc = 0;
        }
        /// <summary>
        /// Copies every value, ID included, through the property setters, so a listener receives
        /// ten PropertyChanged events even when the values are already equal. A null model leaves
        /// this object unchanged.
        /// </summary>
        public  void  Copy(MPlan model)
        {
            if (model != null)
            {
                this.ID = model.ID;
                this.PlanID = model.PlanID;
                this.PlanName = model.PlanName;
                this.RDate = model.RDate;
                this.RType = model.RType;
                this.RCost = model.RCost;
                this.RImpression = model.RImpression;
                this.RClick = model.RClick;
                this.RCtr = model.RCtr;
                this.RCpc = model.RCpc;
            }
        }

    }
}
