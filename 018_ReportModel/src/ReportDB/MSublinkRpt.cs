/*
 * A mutable record for one row of a sublink report: ids and names for the sublink, plan and group,
 * plus a date, a type code and cost and traffic figures. Each value has two write paths. The
 * public property raises PropertyChanged, while the virtual Set method casts an object argument
 * and writes the field without notifying anyone. The Get methods and the property getters both
 * return the field as stored. Create resets the row to defaults, Copy pulls all fourteen values
 * from another instance, and the static constructor fixes the table name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Report.Model.ReportDB
{
    public class MSublinkRpt : INotifyPropertyChanged
    {
        /// <summary>
        /// Assigned once in the static constructor and readonly, so it cannot change after the type
        /// is initialised.
        /// </summary>
        public static readonly string TableName;

        long id;
        public long ID
        {
            get { return id; }
            // Every setter raises the event even when the new value equals the old one, and it
            // passes the name as a literal string, so renaming a property means changing that
            // string too.
            set { id = value; NotifyPropertyChanged("ID"); }
        }
        long sublinkId;
        public long SublinkID
        {
            get { return sublinkId; }
            set { sublinkId = value; NotifyPropertyChanged("SublinkID"); }
        }
        string description;
        public string Description
        {
            get { return description; }
            set { description = value; NotifyPropertyChanged("Description"); }
        }
        long planId;
        public long PlanID
        {
            get { return planId; }
            set { planId = value; NotifyPropertyChanged("PlanID"); }
        }
        string planName;
        public string PlanName
        {
            get { return planName; }
            set { planName = value; NotifyPropertyChanged("PlanName"); }
        }
        long groupId;
        public long GroupID
        {
            get { return groupId; }
            set { groupId = value; NotifyPropertyChanged("GroupID"); }
        }
        string groupName;
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; NotifyPropertyChanged("GroupName"); }
        }
        System.DateTime rDate;
        public System.DateTime RDate
        {
            get { return rDate; }
            set { rDate = value; NotifyPropertyChanged("RDate"); }
        }
        short rType;
        public short RType
        {
            get { return rType; }
            set { rType = value; NotifyPropertyChanged("RType"); }
        }
        double rCost;
        public double RCost
        {
            get { return rCost; }
            set { rCost = value; NotifyPropertyChanged("RCost"); }
        }
        long rImpression;
        public long RImpression
        {
            get { return rImpression; }
            set { rImpression = value; NotifyPropertyChanged("RImpression"); }
        }
        long rClick;
        public long RClick
        {
            get { return rClick; }
            set { rClick = value; NotifyPropertyChanged("RClick"); }
        }
        double rCpc;
        public double RCpc
        {
            get { return rCpc; }
            set { rCpc = value; NotifyPropertyChanged("RCpc"); }
        }
        long rCtr;
        public long RCtr
        {
            get { return rCtr; }
            set { rCtr = value; NotifyPropertyChanged("RCtr"); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetID(object value)
        {
            // The cast unboxes, so the argument must be a boxed long exactly: a boxed int throws
            // InvalidCastException and null throws NullReferenceException.
            id = (long)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetSublinkID(object value)
        {
            sublinkId = (long)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetDescription(object value)
        {
            // A reference cast, so null is stored as null and any non-string object throws
            // InvalidCastException.
            description = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetPlanID(object value)
        {
            planId = (long)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetPlanName(object value)
        {
            planName = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetGroupID(object value)
        {
            groupId = (long)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetGroupName(object value)
        {
            groupName = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetRDate(object value)
        {
            // Unboxing to DateTime; null or any other boxed type throws.
            rDate = (System.DateTime)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetRType(object value)
        {
            // Needs a boxed short; a boxed int such as (object)1 fails the cast even though the
            // number fits.
            rType = (short)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetRCost(object value)
        {
            // Needs a boxed double; a boxed float or decimal throws rather than converting.
            rCost = (double)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetRImpression(object value)
        {
            rImpression = (long)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetRClick(object value)
        {
            rClick = (long)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetRCpc(object value)
        {
            rCpc = Pro.Common.MyConvert.ToDouble(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetRCtr(object value)
        {
            // RCtr is held as a long, so this needs a boxed long even though RCpc beside it is a
            // double.
            rCtr = (long)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long GetID()
        {
            // Returns the same field as the ID property getter; none of the Get methods have side
            // effects.
            return id;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long GetSublinkID()
        {
            return sublinkId;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetDescription()
        {
            return description;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long GetPlanID()
        {
            return planId;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetPlanName()
        {
            return planName;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long GetGroupID()
        {
            return groupId;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetGroupName()
        {
            return groupName;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.DateTime GetRDate()
        {
            return rDate;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short GetRType()
        {
            return rType;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual double GetRCost()
        {
            return rCost;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long GetRImpression()
        {
            return rImpression;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long GetRClick()
        {
            return rClick;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual double GetRCpc()
        {
            return rCpc;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long GetRCtr()
        {
            return rCtr;
        }
        /// <summary>
        /// Stays null until a handler subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the method does nothing, so setting a property on a freshly
            // built instance is cheap and never throws here.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Create()
        {
            // Create leaves id untouched, so a reused instance keeps its identity. All writes go
            // straight to fields, so no PropertyChanged events are raised for the reset.
            sublinkId = 0;
            description = null;
            planId = 0;
            planName = null;
            groupId = 0;
            groupName = null;
            // A default-constructed DateTime equals DateTime.MinValue, not the current time.
            rDate = new System.DateTime();
            rType = 0;
            rCost = 0;
            rImpression = 0;
            rClick = 0;
            rCpc = 0.0;
            rCtr = 0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(MSublinkRpt model)
        {
            // A null model is ignored: no exception is thrown and this instance keeps its current
            // values.
            if (model != null)
            {
                // Unlike Create, Copy goes through the properties and includes ID, so each call
                // raises fourteen PropertyChanged events in this order, from ID through RCtr, even
                // for values that did not change.
                this.ID = model.ID;
                this.SublinkID = model.SublinkID;
                this.Description = model.Description;
                this.PlanID = model.PlanID;
                this.PlanName = model.PlanName;
                this.GroupID = model.GroupID;
                this.GroupName = model.GroupName;
                this.RDate = model.RDate;
                this.RType = model.RType;
                this.RCost = model.RCost;
                this.RImpression = model.RImpression;
                this.RClick = model.RClick;
                this.RCpc = model.RCpc;
                this.RCtr = model.RCtr;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static MSublinkRpt()
        {
            // The value is fixed here and read through the static TableName field.
            TableName = @"qh360rpt_sublink";
        }
    }
}
