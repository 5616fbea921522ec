/*
 * Holds one row of the JW_MobileShortSublinksRpt table as a bindable object whose public setters
 * raise PropertyChanged on every assignment. Two paths write the same backing fields. The public
 * properties and Copy go through the setters and notify listeners. The SqlSet methods convert a
 * raw column value and store it directly with no notification, and the SqlGet methods return the
 * stored value, with DeviceType mapped to and from Int16.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
using Pro.Common;
using Privonex.MainSDK;
using Editor;

using Editor.Domain.CommEnum;



namespace Editor.Domain.EditorDB
{
    public partial class JW_MobileShortSublinksRpt : INotifyPropertyChanged
    {
        #region Model

        public static readonly string TableName = "JW_MobileShortSublinksRpt";
    	/// <summary>
    	/// The key has three columns, so one ID can own several rows, one for each ReportDate and
    	/// DeviceType pair.
    	/// </summary>
    	public static readonly List<string> Primarykey = new List<string> { "ID","ReportDate","DeviceType" };

        /// <summary>
        /// Both dates start at the local current time, including time of day, so a new row never
        /// holds DateTime.MinValue until a caller or SqlSetReportDate replaces it.
        /// </summary>
        public JW_MobileShortSublinksRpt()
        {
        	this._ReportDate = DateTime.Now;
        	this._LastUpdateTime = DateTime.Now;
        }

        private long _ID;
        public virtual long ID
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _ID; }
            // Every setter stores the value and then notifies, even when the new value equals the
            // old one, so listeners may see repeated events for unchanged data.
            set { 
			    _ID = value; 
				NotifyPropertyChanged("ID");

            }
        }

        private long _Click;
        public virtual long Click
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _Click; }
            set { 
			    _Click = value; 
				NotifyPropertyChanged("Click");

            }
        }

        private double _Cost;
        public virtual double Cost
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _Cost; }
            set { 
			    _Cost = value; 
				NotifyPropertyChanged("Cost");

            }
        }

        private long _Impression;
        public virtual long Impression
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _Impression; }
            set { 
			    _Impression = value; 
				NotifyPropertyChanged("Impression");

            }
        }

        private double _CMobile;
        public virtual double CMobile
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _CMobile; }
            set { 
			    _CMobile = value; 
				NotifyPropertyChanged("CMobile");

            }
        }

        private double _Ctr;
        public virtual double Ctr
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _Ctr; }
            set { 
			    _Ctr = value; 
				NotifyPropertyChanged("Ctr");

            }
        }

        private DateTime _ReportDate;
        public virtual DateTime ReportDate
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _ReportDate; }
            set { 
			    _ReportDate = value; 
				NotifyPropertyChanged("ReportDate");

            }
        }

        private EDeviceType _DeviceType;
        public virtual EDeviceType DeviceType
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _DeviceType; }
            set { 
			    _DeviceType = value; 
				NotifyPropertyChanged("DeviceType");

            }
        }

        private DateTime _LastUpdateTime;
        public virtual DateTime LastUpdateTime
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _LastUpdateTime; }
            set { 
			    _LastUpdateTime = value; 
				NotifyPropertyChanged("LastUpdateTime");

            }
        }

        #endregion


        #region INotifyPropertyChanged Members

        /// <summary>
        /// The event stays null until something subscribes to it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        [System.Diagnostics.DebuggerStepThrough]
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers, the null check makes a setter only store its field.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        /// <summary>
        /// Copy goes through the public setters, so copying a full row raises nine PropertyChanged
        /// events in field order, from ID through LastUpdateTime.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public virtual void Copy(JW_MobileShortSublinksRpt aSource)
        {
            // A null source leaves this object unchanged and raises no events.
            if (aSource != null)
            {
                this.ID = aSource.ID; 
                this.Click = aSource.Click; 
                this.Cost = aSource.Cost; 
                this.Impression = aSource.Impression; 
                this.CMobile = aSource.CMobile; 
                this.Ctr = aSource.Ctr; 
                this.ReportDate = aSource.ReportDate; 
                this.DeviceType = aSource.DeviceType; 
                this.LastUpdateTime = aSource.LastUpdateTime; 
            
            }

        }

		#region For Database Setter/Getter

		/// <summary>
		/// The SqlSet methods write the backing fields directly and raise no PropertyChanged
		/// events. Convert.ToInt64 turns null into 0 but throws InvalidCastException for
		/// DBNull.Value, and it rounds a fractional value to the nearest even number, so 2.5
		/// becomes 2 and 3.5 becomes 4.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public virtual void SqlSetID(object value)
		{
		    _ID = System.Convert.ToInt64(value);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public virtual void SqlSetClick(object value)
		{
		    _Click = System.Convert.ToInt64(value);
		}

		/// <summary>
		/// A string value is parsed with the current culture, so a decimal separator that doesn't
		/// match that culture fails or misreads.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public virtual void SqlSetCost(object value)
		{
		    _Cost = System.Convert.ToDouble(value);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public virtual void SqlSetImpression(object value)
		{
		    _Impression = System.Convert.ToInt64(value);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public virtual void SqlSetCMobile(object value)
		{
		    _CMobile = System.Convert.ToDouble(value);
		}

		[System.Diagnostics.DebuggerStepThrough]
		public virtual void SqlSetCtr(object value)
		{
		    _Ctr = System.Convert.ToDouble(value);
		}

		/// <summary>
		/// Null becomes DateTime.MinValue, and a string value is parsed with the current culture.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public virtual void SqlSetReportDate(object value)
		{
		    _ReportDate = System.Convert.ToDateTime(value);
		}

		/// <summary>
		/// This is an unboxing cast, not a conversion, so the value must be a boxed Int16: a boxed
		/// Int32 throws InvalidCastException even when the number fits, and null throws
		/// NullReferenceException.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public virtual void SqlSetDeviceType(object value)
		{
		    _DeviceType = (EDeviceType)(System.Int16)value;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public virtual void SqlSetLastUpdateTime(object value)
		{
		    _LastUpdateTime = System.Convert.ToDateTime(value);
		}



		[System.Diagnostics.DebuggerStepThrough]
		public virtual long SqlGetID()
		{
		    return _ID;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public virtual long SqlGetClick()
		{
		    return _Click;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public virtual double SqlGetCost()
		{
		    return _Cost;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public virtual long SqlGetImpression()
		{
		    return _Impression;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public virtual double SqlGetCMobile()
		{
		    return _CMobile;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public virtual double SqlGetCtr()
		{
		    return _Ctr;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public virtual DateTime SqlGetReportDate()
		{
		    return _ReportDate;
		}

		/// <summary>
		/// Casting the enum to Int16 gives exactly the boxed type that SqlSetDeviceType accepts, so
		/// the two methods round-trip.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public virtual Int16 SqlGetDeviceType()
		{
		    return (Int16)this._DeviceType;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public virtual DateTime SqlGetLastUpdateTime()
		{
		    return _LastUpdateTime;
		}


		#endregion




    }

}
