/*
 * Holds one row of the JW_OnlineTabs table, with an ID key, a Name and a numeric IsImportant flag.
 * Public setters and Copy raise PropertyChanged on each assignment. The SqlSet methods convert raw
 * column values and write the fields silently, and the SqlGet methods return those fields
 * unchanged.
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

namespace Editor.Domain.EditorDB
{
    public partial class JW_OnlineTabs : INotifyPropertyChanged
    {
        #region Model

        public static readonly string TableName = "JW_OnlineTabs";
    	/// <summary>
    	/// ID alone is the key, unlike the report table's composite key.
    	/// </summary>
    	public static readonly List<string> Primarykey = new List<string> { "ID" };

        /// <summary>
        /// Name starts as an empty string, so a new object never returns null for Name until it is
        /// assigned one. This assignment goes through the setter, but the event has no subscribers
        /// yet.
        /// </summary>
        public JW_OnlineTabs()
        {
        	this.Name = string.Empty;
        }

        private long _ID;
        public virtual long ID
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _ID; }
            set { 
			    _ID = value; 
				NotifyPropertyChanged("ID");

            }
        }

        private string _Name;
        public virtual string Name
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _Name; }
            set { 
			    _Name = value; 
				NotifyPropertyChanged("Name");

            }
        }

        private long _IsImportant;
        public virtual long IsImportant
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _IsImportant; }
            set { 
			    _IsImportant = value; 
				NotifyPropertyChanged("IsImportant");

            }
        }

        #endregion


        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        [System.Diagnostics.DebuggerStepThrough]
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        /// <summary>
        /// A null source is ignored. Otherwise exactly three PropertyChanged events are raised, for
        /// ID, Name and IsImportant in that order.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public virtual void Copy(JW_OnlineTabs aSource)
        {
            if (aSource != null)
            {
                this.ID = aSource.ID; 
                this.Name = aSource.Name; 
                this.IsImportant = aSource.IsImportant; 
            
            }

        }

		#region For Database Setter/Getter

		[System.Diagnostics.DebuggerStepThrough]
		public virtual void SqlSetID(object value)
		{
		    _ID = System.Convert.ToInt64(value);
		}

		/// <summary>
		/// Convert.ToString maps null to an empty string, so this path never stores null, while the
		/// public Name setter does accept null.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public virtual void SqlSetName(object value)
		{
		    _Name = System.Convert.ToString(value);
		}

		/// <summary>
		/// The value is stored as a long, and Convert.ToInt64 turns true into 1 and null into 0 but
		/// throws for DBNull.Value.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public virtual void SqlSetIsImportant(object value)
		{
		    _IsImportant = System.Convert.ToInt64(value);
		}



		[System.Diagnostics.DebuggerStepThrough]
		public virtual long SqlGetID()
		{
		    return _ID;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public virtual string SqlGetName()
		{
		    return _Name;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public virtual long SqlGetIsImportant()
		{
		    return _IsImportant;
		}


		#endregion




    }

}
