/*
 * Holds one row of account-level report figures (account, device type, date, cost, impressions,
 * clicks, CPC and CTR) and exposes each value two ways. The public properties write a field and
 * then raise PropertyChanged with the property's name, so bound listeners see each change. The
 * SetX and GetX methods read and write the same fields through object-typed or raw values and
 * raise no event. Create resets every field except the ID to a default, and Copy pulls all ten
 * values from another instance through the properties, raising one event per property.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Pro.Common;

namespace Report.Model.ReportDB
{
	/// <summary>
	/// MAccountRpt实体类
	/// </summary>
	[Serializable()]
	public class MAccountRpt : INotifyPropertyChanged
	{
		/// <summary>
		/// Backing field for ID despite its name; Create does not reset it, so after construction
		/// only the ID setter, SetID or Copy change it.
		/// </summary>
		private long fields = 0;
		private long accountID;
		private string accountName;
		/// <summary>
		/// Stored as the DeviceType enum, while GetRType and SetRType convert it to and from a
		/// 16-bit integer.
		/// </summary>
		private DeviceType rType;
		private DateTime rDate;
		private double rCost;
		private long rImpression;
		private long rClick;
		private double rCpc;
		private double rCtr;
		/// <summary>
		/// Static, so every instance shares this one table name.
		/// </summary>
		public static readonly string TableName = "dbo.Data_Account_Report";

		#region property

		/// <summary>
		/// ID
		/// </summary>
		public long ID
		{
			// NoInlining keeps the JIT from inlining this accessor; every accessor and method in
			// the class carries the same attribute.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return fields; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				fields = value;
				// Raised after the field is written, so a handler that reads ID sees the new
				// value; it fires even when the value is unchanged.
				NotifyPropertyChanged("ID");
			}
		}
		/// <summary>
		/// 账户ID
		/// </summary>
		public long AccountID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return accountID; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				accountID = value;
				NotifyPropertyChanged("AccountID");
			}
		}
		/// <summary>
		/// 账户名称
		/// </summary>
		public string AccountName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return accountName; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				accountName = value;
				NotifyPropertyChanged("AccountName");
			}
		}
		/// <summary>
		/// RType
		/// </summary>
		public DeviceType RType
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
		/// RDate
		/// </summary>
		public System.DateTime RDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return rDate; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				rDate = value;
				NotifyPropertyChanged("RDate");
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
		/// <summary>
		/// RCtr
		/// </summary>
		public double RCtr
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
		#endregion



		#region method

		/// <summary>
		/// The Set methods unbox their argument, so the boxed type must match exactly: a boxed int
		/// passed here throws InvalidCastException, and null throws NullReferenceException. They
		/// write the field directly and raise no PropertyChanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetID(object value) { fields = (Int64)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetAccountID(object value) { accountID = (Int64)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetAccountName(object value) { accountName = (string)value; }
		/// <summary>
		/// Two steps, unbox as Int16 and then convert to DeviceType, so the object must hold a
		/// short; a boxed (short)2 becomes the enum member whose value is 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetRType(object value) { rType = (DeviceType)(Int16)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetRDate(object value) { rDate = (DateTime)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetRCost(object value) { rCost = (double)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetRImpression(object value) { rImpression = (Int64)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetRClick(object value) { rClick = (Int64)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetRCpc(object value) { rCpc = (double)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetRCtr(object value) { rCtr = (Int64)value; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long GetID() { return fields; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long GetAccountID() { return accountID; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string GetAccountName() { return accountName; }
		/// <summary>
		/// The enum is cast back to Int16, the mirror of SetRType.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Int16 GetRType() { return (Int16)rType; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DateTime GetRDate() { return rDate; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual double GetRCost() { return rCost; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long GetRImpression() { return rImpression; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long GetRClick() { return rClick; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual double GetRCpc() { return rCpc; }
		/// <summary>
		/// The double is cast to long, which drops any fraction toward zero: an rCtr of 0.75
		/// returns 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual long GetRCtr() { return (long)rCtr; }

		#region INotifyPropertyChanged 成员

		/// <summary>
		/// The field: target puts NonSerialized on the compiler-generated delegate, so subscribers
		/// are not serialized with the object and the event is null after deserialization.
		/// </summary>
		[field: NonSerialized()]
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyPropertyChanged(String info)
		{
			// With no subscribers the delegate is null and the call is skipped.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}


		/// <summary>
		/// Resets every field but the ID to a default by writing the fields directly, so no
		/// PropertyChanged is raised.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Create()
		{
			accountID = 0;
			accountName = null;
			// The device type resets to DeviceType.all rather than to a cast zero.
			rType = DeviceType.all;
			// A parameterless DateTime equals DateTime.MinValue.
			rDate = new DateTime();
			rCost = 0;
			rImpression = 0;
			rClick = 0;
			rCpc = 0;
			rCtr = 0;
		}

		/// <summary>
		/// A null model is ignored. Otherwise each value goes through its property setter, so ten
		/// PropertyChanged events fire in this order, one per property, the ID included.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Copy(MAccountRpt model)
		{
			if (model != null)
			{
				ID = model.ID;
				AccountID = model.AccountID;
				AccountName = model.AccountName;
				RType = model.RType;
				RDate = model.RDate;
				RCost = model.RCost;
				RImpression = model.RImpression;
				RClick = model.RClick;
				RCpc = model.RCpc;
				RCtr = model.RCtr;
			}
		}
		#endregion
	}
}
