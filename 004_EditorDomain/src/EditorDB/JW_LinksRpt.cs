/*
 * Holds one row of a link report as a record that can be bound to: each public setter stores its
 * value and raises PropertyChanged with the property name. The SqlSet methods instead write the
 * backing fields straight from loosely typed database values and raise no event, and the SqlGet
 * methods hand the fields back in storage form. Copy pulls every value from another instance
 * through the public setters. TableName, Primarykey and the CSTR constants give the table and
 * column names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    public class JW_LinksRpt: INotifyPropertyChanged
    {
        private long id;
        private long click;
        private double cost;
        private long impression;
        private double cpc;
        private double ctr;
        private DateTime reportDate;
        private EDeviceType deviceType;
        private DateTime lastUpdateTime;
        
        /// <summary>
        /// Both are filled once by the static constructor; Primarykey names three columns, ID,
        /// ReportDate and DeviceType, rather than ID alone.
        /// </summary>
        public static readonly string TableName;
        public static readonly List<string> Primarykey;
		 
        public virtual long ID
        {
            get { return id; }
            set
            {
                id = value;
                NotifyPropertyChanged("ID");                
            }
        }
        public virtual long Click
        {
            get { return click; }
            set
            {
                click = value;
                NotifyPropertyChanged("Click");                
            }
        }
        public virtual double Cost
        {
            get { return cost; }
            set
            {
                cost = value;
                NotifyPropertyChanged("Cost");                
            }
        }
        public virtual long Impression
        {
            get { return impression; }
            set
            {
                impression = value;
                NotifyPropertyChanged("Impression");                
            }
        }
        public virtual double Cpc
        {
            get { return cpc; }
            set
            {
                cpc = value;
                NotifyPropertyChanged("Cpc");                
            }
        }
        public virtual double Ctr
        {
            get { return ctr; }
            set
            {
                ctr = value;
                NotifyPropertyChanged("Ctr");                
            }
        }
        public virtual DateTime ReportDate
        {
            get { return reportDate; }
            set
            {
                reportDate = value;
                NotifyPropertyChanged("ReportDate");                
            }
        }
        public virtual EDeviceType DeviceType
        {
            get { return deviceType; }
            set
            {
                deviceType = value;
                NotifyPropertyChanged("DeviceType");                
            }
        }
        public virtual DateTime LastUpdateTime
        {
            get { return lastUpdateTime; }
            set
            {
                lastUpdateTime = value;
                NotifyPropertyChanged("LastUpdateTime");                
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Does nothing when no handler is attached; handlers run synchronously on the calling
        /// thread, and the string passed must match the property name for listeners that match on
        /// it.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        
        /// <summary>
        /// A null source leaves this instance unchanged. The setters do not compare old and new
        /// values, so all nine properties raise an event even when nothing changes, in the order
        /// assigned here; a handler that reads other properties mid-copy can see a mix of old and
        /// new values.
        /// </summary>
        public virtual void Copy(JW_LinksRpt aSource)
        {
            if ( aSource == null )
                return;
            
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
        
        /// <summary>
        /// Like every SqlSet method, this writes the field directly, so no PropertyChanged event
        /// fires. Convert.ToInt64 throws on DBNull and on unparsable strings, and rounds a double
        /// to the nearest even integer, so 2.5 becomes 2.
        /// </summary>
        public virtual void SqlSetID(object value)
        {
            id = Convert.ToInt64( value );
        }
 
        public virtual void SqlSetClick(object value)
        {
            click = Convert.ToInt64( value );
        }
 
        public virtual void SqlSetCost(object value)
        {
            cost = Convert.ToDouble( value );
        }
 
        public virtual void SqlSetImpression(object value)
        {
            impression = Convert.ToInt64( value );
        }
 
        public virtual void SqlSetCpc(object value)
        {
            cpc = Convert.ToDouble( value );
        }
 
        public virtual void SqlSetCtr(object value)
        {
            ctr = Convert.ToDouble( value );
        }
 
        public virtual void SqlSetReportDate(object value)
        {
            // Convert.ToDateTime parses a string with the current culture and throws on DBNull.
            reportDate = Convert.ToDateTime( value );
        }
 
        /// <summary>
        /// This is an unboxing cast, not a Convert call: value must be a boxed Int16, and a boxed
        /// Int32 or Int64 throws InvalidCastException. A number with no named EDeviceType member is
        /// accepted without error.
        /// </summary>
        public virtual void SqlSetDeviceType(object value)
        {
            deviceType = (EDeviceType) (Int16)value;
        }
 
        public virtual void SqlSetLastUpdateTime(object value)
        {
            lastUpdateTime = Convert.ToDateTime( value );
        }

		public virtual long SqlGetID()
        {
            return id;
        }

		public virtual long SqlGetClick()
        {
            return click;
        }

		public virtual double SqlGetCost()
        {
            return cost;
        }

		public virtual long SqlGetImpression()
        {
            return impression;
        }

		public virtual double SqlGetCpc()
        {
            return cpc;
        }

		public virtual double SqlGetCtr()
        {
            return ctr;
        }

		public virtual DateTime SqlGetReportDate()
        {
            return reportDate;
        }

		/// <summary>
		/// Returns Int16 so that this value, boxed, can be read back by SqlSetDeviceType.
		/// </summary>
		public virtual Int16 SqlGetDeviceType()
        {
            return (Int16) deviceType;
        }

		public virtual DateTime SqlGetLastUpdateTime()
        {
            return lastUpdateTime;
        }

        /// <summary>
        /// Both dates start at the local current time and are set through the fields, so no event
        /// fires; a row never loaded keeps its creation time.
        /// </summary>
        public JW_LinksRpt()
        {
            reportDate = DateTime.Now;
            lastUpdateTime = DateTime.Now;
        }
        /// <summary>
        /// Runs once, before the first use of the type, so TableName and Primarykey are set before
        /// any instance exists.
        /// </summary>
        static JW_LinksRpt()
        {
            TableName = "JW_LinksRpt";
            Primarykey = new List<string> { "ID", "ReportDate", "DeviceType" };
        }

        // Column names, as BLinksRpt names them
        public const string CSTR_ID = "ID";
        public const string CSTR_Click = "Click";
        public const string CSTR_Cost = "Cost";
        public const string CSTR_Impression = "Impression";
        public const string CSTR_Cpc = "Cpc";
        public const string CSTR_Ctr = "Ctr";
        public const string CSTR_ReportDate = "ReportDate";
        public const string CSTR_DeviceType = "DeviceType";
        public const string CSTR_LastUpdateTime = "LastUpdateTime";
    }
}
