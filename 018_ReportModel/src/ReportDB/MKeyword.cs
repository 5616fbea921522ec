using System;
using System.ComponentModel;
using System.Data.Common;
using Pro.Common;
using System.Data.SqlClient;

namespace Report.Model.ReportDB
{
	public class MKeyword : INotifyPropertyChanged
	{
		long id;
		long planID;
		string planName;
		long groupID;
		string groupName;
		long keywordID;
		string keywordName;
		DateTime rDate;
		short rType;
		double rCost;
		long rImpression;
		long rClick;
		/// <summary>
		/// Stored as a long, unlike the double-typed cpc and position fields, so SetRCtr and RCtr
		/// accept only integral values.
		/// </summary>
		long rCtr;
		double rCpc;
		double rAvgPosition;
		double rmAvgPosition;
		/// <summary>
		/// Static and readonly, so it is shared by all instances and cannot be reassigned.
		/// </summary>
		public static readonly string TableName = "report_kw_report";
		public long ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
				NotifyPropertyChanged("ID");
			}
		}
		public long PlanID
		{
			get
			{
				return planID;
			}
			set
			{
				planID = value;
				NotifyPropertyChanged("PlanID");
			}
		}
		public string PlanName
		{
			get
			{
				return planName;
			}
			set
			{
				planName = value;
				NotifyPropertyChanged("PlanName");
			}
		}
		public long GroupID
		{
			get
			{
				return groupID;
			}
			set
			{
				groupID = value;
				NotifyPropertyChanged("GroupID");
			}
		}
		public string GroupName
		{
			get
			{
				return groupName;
			}
			set
			{
				groupName = value;
				NotifyPropertyChanged("GroupName");
			}
		}
		public long KeywordID
		{
			get
			{
				return keywordID;
			}
			set
			{
				keywordID = value;
				NotifyPropertyChanged("KeywordID");
			}
		}
		public string KeywordName
		{
			get
			{
				return keywordName;
			}
			set
			{
				keywordName = value;
				NotifyPropertyChanged("KeywordName");
			}
		}
		public DateTime RDate
		{
			get
			{
				return rDate;
			}
			set
			{
				rDate = value;
				NotifyPropertyChanged("RDate");
			}
		}
		public short RType
		{
			get
			{
				return rType;
			}
			set
			{
				rType = value;
				NotifyPropertyChanged("RType");
			}
		}
		public double RCost
		{
			get
			{
				return rCost;
			}
			set
			{
				rCost = value;
				NotifyPropertyChanged("RCost");
			}
		}
		public long RImpression
		{
			get
			{
				return rImpression;
			}
			set
			{
				rImpression = value;
				NotifyPropertyChanged("RImpression");
			}
		}
		public long RClick
		{
			get
			{
				return rClick;
			}
			set
			{
				rClick = value;
				NotifyPropertyChanged("RClick");
			}
		}
		public long RCtr
		{
			get
			{
				return rCtr;
			}
			set
			{
				rCtr = value;
				NotifyPropertyChanged("RCtr");
			}
		}
		public double RCpc
		{
			get
			{
				return rCpc;
			}
			set
			{
				rCpc = value;
				NotifyPropertyChanged("RCpc");
			}
		}
		public double RAvgPosition
		{
			get
			{
				return rAvgPosition;
			}
			set
			{
				rAvgPosition = value;
				NotifyPropertyChanged("RAvgPosition");
			}
		}
		public double RmAvgPosition
		{
			get
			{
				return rmAvgPosition;
			}
			set
			{
				rmAvgPosition = value;
				NotifyPropertyChanged("RmAvgPosition");
			}
		}
		/// <summary>
		/// Unboxing must match the exact boxed type. A boxed int 5 throws InvalidCastException here
		/// even though 5 fits in a long, and null throws NullReferenceException. Like every Set
		/// method, this raises no PropertyChanged.
		/// </summary>
		public virtual void SetID(object value)
		{
			this.id = (Int64)value;
		}
		public virtual void SetPlanID(object value)
		{
			this.planID = (Int64)value;
		}
		/// <summary>
		/// The string setters accept null but throw InvalidCastException for any other type,
		/// DBNull.Value included.
		/// </summary>
		public virtual void SetPlanName(object value)
		{
			this.planName = (String)value;
		}
		public virtual void SetGroupID(object value)
		{
			this.groupID = (Int64)value;
		}
		public virtual void SetGroupName(object value)
		{
			this.groupName = (String)value;
		}
		public virtual void SetKeywordID(object value)
		{
			this.keywordID = (Int64)value;
		}
		public virtual void SetKeywordName(object value)
		{
			this.keywordName = (String)value;
		}
		public virtual void SetRDate(object value)
		{
			this.rDate = (DateTime)value;
		}
		/// <summary>
		/// Needs a boxed short (Int16). A boxed int such as 1 throws InvalidCastException.
		/// </summary>
		public virtual void SetRType(object value)
		{
			this.rType = (Int16)value;
		}
		/// <summary>
		/// Unboxes directly, so a boxed float or decimal throws InvalidCastException even when its
		/// value is representable as a double.
		/// </summary>
		public virtual void SetRCost(object value)
		{
			this.rCost = (Double)value;
		}
		public virtual void SetRImpression(object value)
		{
			this.rImpression = (Int64)value;
		}
		public virtual void SetRClick(object value)
		{
			this.rClick = (Int64)value;
		}
		public virtual void SetRCtr(object value)
		{
			this.rCtr = (Int64)value;
		}
		public virtual void SetRCpc(object value)
		{
			this.rCpc = (Double)MyConvert.ToDouble(value);
		}
		public virtual void SetRAvgPosition(object value)
		{
			this.rAvgPosition = (Double)MyConvert.ToDouble(value);
		}
		public virtual void SetRmAvgPosition(object value)
		{
			this.rmAvgPosition = (Double)MyConvert.ToDouble(value);
		}
		/// <summary>
		/// Each Get method returns the same field that its property reads. Values written by a Set
		/// method are visible here and through the properties, but listeners are not told about
		/// them.
		/// </summary>
		public virtual Int64 GetID()
		{
			return id;
		}
		public virtual Int64 GetPlanID()
		{
			return planID;
		}
		public virtual String GetPlanName()
		{
			return planName;
		}
		public virtual Int64 GetGroupID()
		{
			return groupID;
		}
		public virtual String GetGroupName()
		{
			return groupName;
		}
		public virtual Int64 GetKeywordID()
		{
			return keywordID;
		}
		public virtual String GetKeywordName()
		{
			return keywordName;
		}
		public virtual DateTime GetRDate()
		{
			return rDate;
		}
		public virtual Int16 GetRType()
		{
			return rType;
		}
		public virtual Double GetRCost()
		{
			return rCost;
		}
		public virtual Int64 GetRImpression()
		{
			return rImpression;
		}
		public virtual Int64 GetRClick()
		{
			return rClick;
		}
		public virtual Int64 GetRCtr()
		{
			return rCtr;
		}
		public virtual Double GetRCpc()
		{
			return rCpc;
		}
		public virtual Double GetRAvgPosition()
		{
			return rAvgPosition;
		}
		public virtual Double GetRmAvgPosition()
		{
			return rmAvgPosition;
		}
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Invokes the handlers only when at least one is subscribed. The info string is passed
		/// through unchanged as the property name.
		/// </summary>
		public void NotifyPropertyChanged(string info)
		{
			if ( this.PropertyChanged != null )
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
		/// <summary>
		/// Raises no PropertyChanged. The id field is not reset, so the object keeps its ID while
		/// the plan, group and keyword fields and every report value are cleared, and rDate becomes
		/// DateTime.MinValue.
		/// </summary>
		public void  Create()
		{
			planID = 0;
			planName = null;
			groupID = 0;
			groupName = null;
			keywordID = 0;
			keywordName = null;
			rDate = new DateTime();
			rType = 0;
			rCost = 0;
			rImpression = 0;
			rClick = 0;
			rCtr = 0;
			rCpc = 0;
			rAvgPosition = 0;
			rmAvgPosition = 0;
		}
		/// <summary>
		/// Copies all sixteen values, ID included, through the properties. Listeners therefore
		/// receive sixteen PropertyChanged calls in the order written here, starting with ID and
		/// ending with RmAvgPosition. A null model changes nothing.
		/// </summary>
		public void Copy(MKeyword model)
		{
			if ( model != null )
			{
				this.ID = model.ID;
				this.PlanID = model.PlanID;
				this.PlanName = model.PlanName;
				this.GroupID = model.GroupID;
				this.GroupName = model.GroupName;
				this.KeywordID = model.KeywordID;
				this.KeywordName = model.KeywordName;
				this.RDate = model.RDate;
				this.RType = model.RType;
				this.RCost = model.RCost;
				this.RImpression = model.RImpression;
				this.RClick = model.RClick;
				this.RCtr = model.RCtr;
				this.RCpc = model.RCpc;
				this.RAvgPosition = model.RAvgPosition;
				this.RmAvgPosition = model.RmAvgPosition;
			}
		}
	}
}
