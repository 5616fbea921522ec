/*
 * Holds one row of the IdeaRpt table as sixteen private fields, and each field can be reached
 * three ways: through a property, a Set method that takes an object, and a Get method. Property
 * setters store the value and then raise PropertyChanged. The Set methods write the field
 * directly, so they raise no event. Subscribers are kept in one private multicast delegate behind
 * custom event accessors. Create resets every field except _ID without notifying anyone. Copy
 * pulls all sixteen values from another instance through the properties, so listeners see every
 * change.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace Report.Model.ReportDB
{
        /// <summary>
    /// 表[IdeaRpt]实体数据模型。
    /// </summary>
    public class MIdeaRpt : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// The row key. Only Set/Copy/the ID setter change it; Create deliberately leaves it
        /// untouched.
        /// </summary>
        private long _ID = 0;
        private long _IdeaID = 0;
        private string _IdeaTitle;
        private string _IdeaDes1;
        private string _IdeaDes2;
        private long _PlanID = 0;
        private string _PlanName;
        private long _GroupID = 0;
        private string _GroupName;
        private DateTime _RDate = default(DateTime);
        private short _RType = 0;
        private double _RCost = 0;
        private long _RImpression = 0;
        private long _RClick = 0;
        private double _RCpc = 0;
        /// <summary>
        /// Kept as a whole number (long), unlike RCost and RCpc, which are doubles, so SetRCtr
        /// needs a boxed long.
        /// </summary>
        private long _RCtr = 0;

        /// <summary>
        /// Backing store for the PropertyChanged event. It stays null until the first handler is
        /// added, and NotifyPropertyChanged checks for that null before invoking.
        /// </summary>
        private PropertyChangedEventHandler PropertyChanged_Handler = null;

        #endregion

        #region Properties

        /// <summary>
        /// Every setter follows this shape: assign first, then notify, with no equality check.
        /// Setting ID to 5 twice raises two events, and a handler that reads ID already sees the
        /// new value.
        /// </summary>
        public long ID
        {
            set
            {
                _ID = value;

                NotifyPropertyChanged("ID");
            }
            get { return _ID; }
        }
                
        public long IdeaID
        {
            set
            {
                _IdeaID = value;

                NotifyPropertyChanged("IdeaID");
            }
            get { return _IdeaID; }
        }
                
        public string IdeaTitle
        {
            set
            {
                _IdeaTitle = value;

                NotifyPropertyChanged("IdeaTitle");
            }
            get { return _IdeaTitle; }
        }
                
        public string IdeaDes1
        {
            set
            {
                _IdeaDes1 = value;

                NotifyPropertyChanged("IdeaDes1");
            }
            get { return _IdeaDes1; }
        }
                
        public string IdeaDes2
        {
            set
            {
                _IdeaDes2 = value;

                NotifyPropertyChanged("IdeaDes2");
            }
            get { return _IdeaDes2; }
        }
                
        public long PlanID
        {
            set
            {
                _PlanID = value;

                NotifyPropertyChanged("PlanID");
            }
            get { return _PlanID; }
        }
                
        public string PlanName
        {
            set
            {
                _PlanName = value;

                NotifyPropertyChanged("PlanName");
            }
            get { return _PlanName; }
        }
                
        public long GroupID
        {
            set
            {
                _GroupID = value;

                NotifyPropertyChanged("GroupID");
            }
            get { return _GroupID; }
        }
                
        public string GroupName
        {
            set
            {
                _GroupName = value;

                NotifyPropertyChanged("GroupName");
            }
            get { return _GroupName; }
        }
                
        public DateTime RDate
        {
            set
            {
                _RDate = value;

                NotifyPropertyChanged("RDate");
            }
            get { return _RDate; }
        }
                
        public short RType
        {
            set
            {
                _RType = value;

                NotifyPropertyChanged("RType");
            }
            get { return _RType; }
        }
                
        public double RCost
        {
            set
            {
                _RCost = value;

                NotifyPropertyChanged("RCost");
            }
            get { return _RCost; }
        }
                
        public long RImpression
        {
            set
            {
                _RImpression = value;

                NotifyPropertyChanged("RImpression");
            }
            get { return _RImpression; }
        }
                
        public long RClick
        {
            set
            {
                _RClick = value;

                NotifyPropertyChanged("RClick");
            }
            get { return _RClick; }
        }
                
        public double RCpc
        {
            set
            {
                _RCpc = value;

                NotifyPropertyChanged("RCpc");
            }
            get { return _RCpc; }
        }
                
        public long RCtr
        {
            set
            {
                _RCtr = value;

                NotifyPropertyChanged("RCtr");
            }
            get { return _RCtr; }
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// The Set methods unbox with a direct cast and raise no event. The boxed type must match
        /// exactly: a boxed int 5 passed here throws InvalidCastException, and null throws
        /// NullReferenceException because long cannot be null.
        /// </summary>
        public virtual void SetID( object value )
        {
            _ID = (long)value;
        }
                
        public virtual void SetIdeaID( object value )
        {
            _IdeaID = (long)value;
        }
                
        /// <summary>
        /// Casting to string accepts null, which is stored as is; any non-string object throws
        /// InvalidCastException.
        /// </summary>
        public virtual void SetIdeaTitle( object value )
        {
            _IdeaTitle = (string)value;
        }
                
        public virtual void SetIdeaDes1( object value )
        {
            _IdeaDes1 = (string)value;
        }
                
        public virtual void SetIdeaDes2( object value )
        {
            _IdeaDes2 = (string)value;
        }
                
        public virtual void SetPlanID( object value )
        {
            _PlanID = (long)value;
        }
                
        public virtual void SetPlanName( object value )
        {
            _PlanName = (string)value;
        }
                
        public virtual void SetGroupID( object value )
        {
            _GroupID = (long)value;
        }
                
        public virtual void SetGroupName( object value )
        {
            _GroupName = (string)value;
        }
                
        /// <summary>
        /// Needs a boxed DateTime; a date string is not parsed and throws InvalidCastException.
        /// </summary>
        public virtual void SetRDate( object value )
        {
            _RDate = (DateTime)value;
        }
                
        /// <summary>
        /// Needs a boxed short specifically: a boxed int 1 throws, even though the value fits in a
        /// short.
        /// </summary>
        public virtual void SetRType( object value )
        {
            _RType = (short)value;
        }
                
        public virtual void SetRCost( object value )
        {
            _RCost = (double)value;
        }
                
        public virtual void SetRImpression( object value )
        {
            _RImpression = (long)value;
        }
                
        public virtual void SetRClick( object value )
        {
            _RClick = (long)value;
        }
                
        public virtual void SetRCpc( object value )
        {
            _RCpc = Pro.Common.MyConvert.ToDouble(value);
        }
                
        public virtual void SetRCtr( object value )
        {
            _RCtr = (long)value;
        }
        
#endregion

#region Methods(Get)

/// <summary>
/// The Get methods return the same backing fields the property getters read. They are virtual, so a
/// subclass can override them without changing the properties.
/// </summary>
public virtual long GetID()
{
    return _ID;
}
                
public virtual long GetIdeaID()
{
    return _IdeaID;
}
                
public virtual string GetIdeaTitle()
{
    return _IdeaTitle;
}
                
public virtual string GetIdeaDes1()
{
    return _IdeaDes1;
}
                
public virtual string GetIdeaDes2()
{
    return _IdeaDes2;
}
                
public virtual long GetPlanID()
{
    return _PlanID;
}
                
public virtual string GetPlanName()
{
    return _PlanName;
}
                
public virtual long GetGroupID()
{
    return _GroupID;
}
                
public virtual string GetGroupName()
{
    return _GroupName;
}
                
public virtual DateTime GetRDate()
{
    return _RDate;
}
                
public virtual short GetRType()
{
    return _RType;
}
                
public virtual double GetRCost()
{
    return _RCost;
}
                
public virtual long GetRImpression()
{
    return _RImpression;
}
                
public virtual long GetRClick()
{
    return _RClick;
}
                
public virtual double GetRCpc()
{
    return _RCpc;
}
                
public virtual long GetRCtr()
{
    return _RCtr;
}
        
#endregion


        #region Event

        /// <summary>
        /// Custom accessors keep all subscribers in PropertyChanged_Handler. Delegate.Combine
        /// appends to the invocation list, so adding the same handler twice makes it run twice per
        /// change. Delegate.Remove drops the last matching entry and returns null once the list is
        /// empty.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChanged_Handler = (PropertyChangedEventHandler)Delegate.Combine(PropertyChanged_Handler, value);
            }
            remove
            {
                PropertyChanged_Handler = (PropertyChangedEventHandler)Delegate.Remove(PropertyChanged_Handler, value);
            }
        }

        /// <summary>
        /// Public, so callers can raise a change for any property name, including one that does not
        /// exist. With no subscribers it does nothing. Otherwise each handler runs in subscription
        /// order, with this instance as sender.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged_Handler != null)
            {
                PropertyChanged_Handler(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Returns the instance to its field defaults (zero, null, default DateTime) while keeping
        /// _ID. It writes the fields directly, so bound listeners get no PropertyChanged and may
        /// keep showing the old values.
        /// </summary>
        public void Create()
        {
            _IdeaID = 0;
            _IdeaTitle = null;
            _IdeaDes1 = null;
            _IdeaDes2 = null;
            _PlanID = 0;
            _PlanName = null;
            _GroupID = 0;
            _GroupName = null;
            _RDate = default(DateTime);
            _RType = 0;
            _RCost = 0;
            _RImpression = 0;
            _RClick = 0;
            _RCpc = 0;
            _RCtr = 0;
        }

        /// <summary>
        /// A null source returns early and leaves this instance unchanged. Each assignment goes
        /// through a property setter, so one Copy raises sixteen PropertyChanged events, one per
        /// field in declaration order, even for values that did not change. Unlike Create, it also
        /// overwrites ID.
        /// </summary>
        public void Copy(MIdeaRpt model)
        {
            if (model == null) return;

            ID = model.ID;
            IdeaID = model.IdeaID;
            IdeaTitle = model.IdeaTitle;
            IdeaDes1 = model.IdeaDes1;
            IdeaDes2 = model.IdeaDes2;
            PlanID = model.PlanID;
            PlanName = model.PlanName;
            GroupID = model.GroupID;
            GroupName = model.GroupName;
            RDate = model.RDate;
            RType = model.RType;
            RCost = model.RCost;
            RImpression = model.RImpression;
            RClick = model.RClick;
            RCpc = model.RCpc;
            RCtr = model.RCtr;
        }

        #endregion


        #region Fields(Static)

        /// <summary>
        /// The table name shared by all instances; it matches the table named in the class summary.
        /// </summary>
        public static readonly string TableName = "IdeaRpt";

        #endregion
    }
}
