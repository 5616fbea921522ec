/*
 * Holds one row of the account region daily report, whose table name is "AccountRegion", as a
 * bindable model. Values come in two ways. The Set* methods unbox loosely typed objects straight
 * into the backing fields and raise no change event. The public properties assign and then raise
 * PropertyChanged, so bound views refresh. The Get* methods read back through those properties, so
 * both ways see the same state. Create clears the row for reuse, and Copy pulls every value from
 * another instance, raising a notification for each one.
 */
using Pro.Common;
using Report.Model.Log;
using System;
using System.ComponentModel;

namespace Report.Model.ReportDB
{
    /// <summary>
    /// 账户区域日报的MOD层
    /// </summary>
    public class MAccountRegion : INotifyPropertyChanged
    {
        /// <summary>
        /// Each Set* method writes the backing field directly, so no PropertyChanged is raised and
        /// a view bound to ID will not update. The cast is an unboxing, so value must be a boxed
        /// long exactly. A boxed int with the same number throws InvalidCastException, and null
        /// throws NullReferenceException.
        /// </summary>
        public virtual void SetID(object value)
        {
            _ID = (long)value;
        }
        public virtual void SetRegionID(object value)
        {
            _RegionID = (long)value;
        }
        public virtual void SetRegionName(object value)
        {
            // A string cast lets null through as null, but any object that is not a string throws.
            _RegionName = (string)value;
        }
        public virtual void SetPlanID(object value)
        {
            _PlanID = (long)value;
        }
        public virtual void SetPlanName(object value)
        {
            // Unlike the other setters, this accepts any object type and turns it into text
            // through ToString. Null stays null instead of throwing.
            _PlanName = value != null ? value.ToString() : null;
        }
        public virtual void SetGroupID(object value)
        {
            _GroupID = (long)value;
        }
        public virtual void SetGroupName(object value)
        {
            _GroupName = (string)value;
        }
        public virtual void SetRDate(object value)
        {
            _RDate = (DateTime)value;
        }
        public virtual void SetRType(object value)
        {
            // The value must be a boxed short. A boxed int holding the same number still fails to
            // unbox.
            _RType = (short)value;
        }
        public virtual void SetRCost(object value)
        {
            // The value must be a boxed double. A boxed float or decimal throws.
            _RCost = (Double)value;
        }
        public virtual void SetRImpression(object value)
        {
            _RImpression = (long)value;
        }
        public virtual void SetRClick(object value)
        {
            _RClick = (long)value;
        }
        public virtual void SetRCtr(object value)
        {
            _RCtr = (long)value;
        }
        public virtual void SetRCpc(object value)
        {
            _RCpc = (double)Pro.Common.MyConvert.ToDouble(value);
        }

        /// <summary>
        /// The getters read through the public properties, which return the same backing fields the
        /// Set* methods write.
        /// </summary>
        public virtual long GetID()
        {
            return ID;
        }
        public virtual long GetRegionID()
        {
            return RegionID;
        }
        public virtual string GetRegionName()
        {
            return RegionName;
        }
        public virtual long GetPlanID()
        {
            return PlanID;
        }
        public virtual string GetPlanName()
        {
            return PlanName;
        }
        public virtual long GetGroupID()
        {
            return GroupID;
        }
        public virtual string GetGroupName()
        {
            return GroupName;
        }
        public virtual DateTime GetRDate()
        {
            return RDate;
        }
        public virtual short GetRType()
        {
            return RType;
        }
        public virtual Double GetRCost()
        {
            return RCost;
        }
        public virtual long GetRImpression()
        {
            return RImpression;
        }
        public virtual long GetRClick()
        {
            return RClick;
        }
        public virtual long GetRCtr()
        {
            return RCtr;
        }
        public virtual double GetRCpc()
        {
            return RCpc;
        }

        /// <summary>
        /// Static and read-only, so it is shared by all instances and names the backing table.
        /// </summary>
        public static readonly string TableName = "AccountRegion";
        private long _ID;
        private long _RegionID;
        private string _RegionName;
        private long _PlanID;
        private string _PlanName;
        private long _GroupID;
        private string _GroupName;
        private DateTime _RDate;
        private short _RType;
        private Double _RCost;
        private long _RImpression;
        private long _RClick;
        private long _RCtr;
        private Double _RCpc;
        /// <summary>
        /// Each property setter stores the value and then raises PropertyChanged with its own name.
        /// It raises the event even when the new value equals the old one.
        /// </summary>
        public long ID
        {
            get { return this._ID; }
            set { this._ID = value; this.NotifyPropertyChanged("ID"); }
        }
        public long RegionID
        {
            get { return this._RegionID; }
            set { this._RegionID = value; this.NotifyPropertyChanged("RegionID"); }
        }
        public string RegionName
        {
            get { return this._RegionName; }
            set { this._RegionName = value; this.NotifyPropertyChanged("RegionName"); }
        }
        public long PlanID
        {
            get { return this._PlanID; }
            set { this._PlanID = value; this.NotifyPropertyChanged("PlanID"); }
        }
        public string PlanName
        {
            get { return this._PlanName; }
            set { this._PlanName = value; this.NotifyPropertyChanged("PlanName"); }
        }
        public long GroupID
        {
            get { return this._GroupID; }
            set { this._GroupID = value; this.NotifyPropertyChanged("GroupID"); }
        }
        public string GroupName
        {
            get { return this._GroupName; }
            set { this._GroupName = value; this.NotifyPropertyChanged("GroupName"); }
        }
        public DateTime RDate
        {
            get { return this._RDate; }
            set { this._RDate = value; this.NotifyPropertyChanged("RDate"); }
        }
        public short RType
        {
            get { return this._RType; }
            set { this._RType = value; this.NotifyPropertyChanged("RType"); }
        }
        public Double RCost
        {
            get { return this._RCost; }
            set { this._RCost = value; this.NotifyPropertyChanged("RCost"); }
        }
        public long RImpression
        {
            get { return this._RImpression; }
            set { this._RImpression = value; this.NotifyPropertyChanged("RImpression"); }
        }
        public long RClick
        {
            get { return this._RClick; }
            set { this._RClick = value; this.NotifyPropertyChanged("RClick"); }
        }
        public long RCtr
        {
            get { return this._RCtr; }
            set { this._RCtr = value; this.NotifyPropertyChanged("RCtr"); }
        }
        public double RCpc
        {
            get { return this._RCpc; }
            set { this._RCpc = value; this.NotifyPropertyChanged("RCpc"); }
        }
        

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no subscribers nothing is raised. The name passed must match the property name
        /// exactly, or bindings on that property will not react.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        /// <summary>
        /// Resets every field except _ID to its default: zero, null, or DateTime.MinValue for the
        /// date. It writes the fields directly, so no change events fire, and a bound view keeps
        /// showing the old values until something else notifies it.
        /// </summary>
        public void Create()
        {
            _RegionID = 0;
            _RegionName = null;
            _PlanID = 0;
            _PlanName = null;
            _GroupID = 0;
            _GroupName = null;
            _RDate = default(DateTime);
            _RType = 0;
            _RCost = 0;
            _RImpression = 0;
            _RClick = 0;
            _RCtr = 0;
            _RCpc = 0;
        }
        /// <summary>
        /// Copies all fourteen values from model through the properties, so one PropertyChanged
        /// fires per property. When model is null, this instance is left unchanged.
        /// </summary>
        public void Copy(MAccountRegion model)
        {
            if (model != null)
            {
                this.ID = model.ID;
                this.RegionID = model.RegionID;
                this.RegionName = model.RegionName;
                this.PlanID = model.PlanID;
                this.PlanName = model.PlanName;
                this.GroupID = model.GroupID;
                this.GroupName = model.GroupName;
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
