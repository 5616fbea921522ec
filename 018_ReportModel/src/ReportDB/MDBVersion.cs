/*
 * Holds one version record (database ID, database version, program version and update time) in a
 * mutable object with two access paths. The properties raise PropertyChanged on every assignment,
 * which suits data binding. The virtual Set methods take object, cast it and write the field
 * directly with no notification, and the Get methods return the same fields the properties read.
 * Create clears the fields silently, while Copy goes through the properties so that listeners see
 * each change.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using Pro.Common;
using System.Data.SqlClient;

namespace Report.Model.ReportDB
{
	public class MDBVersion : INotifyPropertyChanged
	{
		string databaseID;
		string dataBaseVer;
		string programVer;
		DateTime updateTime;
		/// <summary>
		/// Shared by all instances and fixed once the type is initialized.
		/// </summary>
		public static readonly string TableName = "report_version";
		public string DatabaseID
		{
			get
			{
				return databaseID;
			}
			set
			{
				databaseID = value;
				NotifyPropertyChanged("DatabaseID");
			}
		}
		public string DataBaseVer
		{
			get
			{
				return dataBaseVer;
			}
			set
			{
				dataBaseVer = value;
				NotifyPropertyChanged("DataBaseVer");
			}
		}
		public string ProgramVer
		{
			get
			{
				return programVer;
			}
			set
			{
				programVer = value;
				NotifyPropertyChanged("ProgramVer");
			}
		}
		public DateTime UpdateTime
		{
			get
			{
				return updateTime;
			}
			set
			{
				updateTime = value;
				NotifyPropertyChanged("UpdateTime");
			}
		}
		/// <summary>
		/// These setters skip PropertyChanged. The cast accepts null, but a non-string such as
		/// DBNull.Value throws InvalidCastException.
		/// </summary>
		public virtual void SetDatabaseID(object value)
		{
			this.databaseID = (String)value;
		}
		public virtual void SetDataBaseVer(object value)
		{
			this.dataBaseVer = (String)value;
		}
		public virtual void SetProgramVer(object value)
		{
			this.programVer = (String)value;
		}
		/// <summary>
		/// Unboxing needs a boxed DateTime: null throws NullReferenceException and any other type
		/// throws InvalidCastException.
		/// </summary>
		public virtual void SetUpdateTime(object value)
		{
			this.updateTime = (DateTime)value;
		}
		public virtual String GetDatabaseID()
		{
			return databaseID;
		}
		public virtual String GetDataBaseVer()
		{
			return dataBaseVer;
		}
		public virtual String GetProgramVer()
		{
			return programVer;
		}
		public virtual DateTime GetUpdateTime()
		{
			return updateTime;
		}
		public event PropertyChangedEventHandler PropertyChanged;
		public void NotifyPropertyChanged(string info)
		{
			if ( this.PropertyChanged != null )
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
		/// <summary>
		/// Raises no events, and new DateTime() equals DateTime.MinValue.
		/// </summary>
		public void  Create()
		{
			databaseID = null;
			dataBaseVer = null;
			programVer = null;
			updateTime = new DateTime();
		}
		/// <summary>
		/// Each of the four assignments raises its own PropertyChanged. A null model leaves this
		/// instance unchanged.
		/// </summary>
		public void Copy(MDBVersion model)
		{
			if ( model != null )
			{
				this.DatabaseID = model.DatabaseID;
				this.DataBaseVer = model.DataBaseVer;
				this.ProgramVer = model.ProgramVer;
				this.UpdateTime = model.UpdateTime;
			}
		}
	}
}
