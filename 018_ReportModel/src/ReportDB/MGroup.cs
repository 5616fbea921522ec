/*
 * Holds one row of ad-group report figures (plan, group, date, a type code, cost, impressions,
 * clicks, CTR and CPC) with the same two access paths as the account report row. Property setters
 * write the field and then raise PropertyChanged with the property's name. SetX methods take
 * object values and GetX methods return the raw fields, and neither raises events. Create clears
 * every field except the ID, and Copy moves all twelve values from another instance through the
 * properties, firing one event each.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Pro.Common;

namespace Report.Model.ReportDB
{
	/// <summary>
	/// MGroup实体类
	/// </summary>
	[Serializable()]
	public class MGroup : INotifyPropertyChanged
	{
		/// <summary>
		/// Backing field for ID; Create leaves it alone, so it changes only through the ID setter,
		/// SetID or Copy.
		/// </summary>
		private long fields = 0;
		private long planID;
		private string planName;
		private long groupID;
		private string groupName;
		private DateTime rDate;
		/// <summary>
		/// The type is kept as a raw Int16 with no enum, so RType and SetRType accept any 16-bit
		/// code.
		/// </summary>
		private Int16 rType;
		private double rCost;
		private long rImpression;
		private long rClick;
		/// <summary>
		/// Unlike rCpc, the CTR field is a long, so the value is held as a whole number and GetRCtr
		/// returns it unchanged.
		/// </summary>
		private long rCtr;
		private double rCpc;
		/// <summary>
		/// Static, so every instance shares this one table name.
		/// </summary>
		public static readonly string TableName = "dbo.Data_Group_Report";

		/// <summary>
		/// 当天数据的标记日期: a row with this RDate holds today's figures (shown with today's date).
		/// </summary>
		public const string V_Year = "1901/01/01";

		#region property

		/// <summary>
		/// ID
		/// </summary>
		public long ID
		{
			// Every accessor and method here is marked NoInlining, so the JIT calls each one
			// rather than inlining it.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return fields; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				fields = value;
				// The event follows the write and fires even when the value is unchanged.
				NotifyPropertyChanged("ID");
			}
		}
		/// <summary>
		/// 计划ID
		/// </summary>
		public long PlanID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return planID; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				planID = value;
				NotifyPropertyChanged("PlanID");
			}
		}
		/// <summary>
		/// 计划名称
		/// </summary>
		public string PlanName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return planName; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				planName = value;
				NotifyPropertyChanged("PlanName");
			}
		}
		/// <summary>
		/// 单元ID
		/// </summary>
		public long GroupID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return groupID; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				groupID = value;
				NotifyPropertyChanged("GroupID");
			}
		}
		/// <summary>
		/// 单元名称
		/// </summary>
		public string GroupName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return groupName; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				groupName = value;
				NotifyPropertyChanged("GroupName");
			}
		}
		/// <summary>
		/// RDate
		/// </summary>
		public System.DateTime RDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return rDate; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// No check against V_Year here; a marker date is stored like any other.
				rDate = value;
				NotifyPropertyChanged("RDate");
			}
		}
		/// <summary>
		/// RType
		/// </summary>
		public Int16 RType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return rType; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				rType = value;
				NotifyPropertyChanged("RType");
			}
		}
		/// <summary>
		/// RCost
		/// </summary>
		public double RCost
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return rCost; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				rCost = value;
				NotifyPropertyChanged("RCost");
			}
		}
		/// <summary>
		/// RImpression
		/// </summary>
		public long RImpression
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return rImpression; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				rImpression = value;
				NotifyPropertyChanged("RImpression");
			}
		}
		/// <summary>
		/// RClick
		/// </summary>
		public long RClick
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return rClick; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				rClick = value;
				NotifyPropertyChanged("RClick");
			}
		}
		/// <summary>
		/// RCtr
		/// </summary>
		public long RCtr
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return rCtr; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				rCtr = value;
				NotifyPropertyChanged("RCtr");
			}
		}
		/// <summary>
		/// RCpc
		/// </summary>
		public double RCpc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return rCpc; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				rCpc = value;
				NotifyPropertyChanged("RCpc");
			}
		}
		#endregion



		#region method

		/// <summary>
		/// Unboxing cast: the argument must be a boxed long. A boxed int throws
		/// InvalidCastException and null throws NullReferenceException, and no event is raised
		/// because the field is written directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetID(object value) { fields = (Int64)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetPlanID(object value) { planID = (Int64)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetPlanName(object value) { planName = (string)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetGroupID(object value) { groupID = (Int64)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetGroupName(object value) { groupName = (string)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetRDate(object value) { rDate = (DateTime)value; }
		/// <summary>
		/// The object must box an Int16 exactly, since this type code has no enum step.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetRType(object value) { rType = (Int16)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetRCost(object value) { rCost = (double)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetRImpression(object value) { rImpression = (Int64)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetRClick(object value) { rClick = (Int64)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetRCtr(object value) { rCtr = (Int64)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetRCpc(object value) { rCpc = MyConvert.ToDouble(value); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long GetID() { return fields; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long GetPlanID() { return planID; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string GetPlanName() { return planName; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long GetGroupID() { return groupID; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string GetGroupName() { return groupName; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DateTime GetRDate() { return rDate; }
		/// <summary>
		/// The cast to Int16 changes nothing because the field is already Int16.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Int16 GetRType() { return (Int16)rType; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual double GetRCost() { return rCost; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long GetRImpression() { return rImpression; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long GetRClick() { return rClick; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long GetRCtr() { return rCtr; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual double GetRCpc() { return rCpc; }

		#region INotifyPropertyChanged 成员

		/// <summary>
		/// NonSerialized on the event's backing delegate keeps subscribers out of serialized data,
		/// so the event is null after deserialization.
		/// </summary>
		[field: NonSerialized()]
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyPropertyChanged(String info)
		{
			// With no subscribers the delegate is null and nothing is raised.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}


		/// <summary>
		/// Clears every field but the ID by writing the fields directly, so no PropertyChanged is
		/// raised.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Create()
		{
			planID = 0;
			planName = null;
			groupID = 0;
			groupName = null;
			// Resets to DateTime.MinValue, not to the V_Year marker.
			rDate = new DateTime();
			rType = 0;
			rCost = 0;
			rImpression = 0;
			rClick = 0;
			rCtr = 0;
			rCpc = 0;
		}

		/// <summary>
		/// A null model is ignored; otherwise twelve PropertyChanged events fire, one per property
		/// in the order below, since each value goes through a setter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Copy(MGroup model)
		{
			if (model != null)
			{
				ID = model.ID;
				PlanID = model.PlanID;
				PlanName = model.PlanName;
				GroupID = model.GroupID;
				GroupName = model.GroupName;
				// RDate is copied as it is, so a row carrying the V_Year marker keeps it.
				RDate = model.RDate;
				RType = model.RType;
				RCost = model.RCost;
				RImpression = model.RImpression;
				RClick = model.RClick;
				RCtr = model.RCtr;
				RCpc = model.RCpc;
			}
		}
		#endregion
	}
}
