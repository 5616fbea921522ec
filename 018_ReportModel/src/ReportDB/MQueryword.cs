/*
 * Carries one search-term report row: the date range, the search term and keyword, the account,
 * plan, group and idea it belongs to, and the cost, impression, click, rate and per-click figures.
 * Each public property stores its field and raises PropertyChanged with its own name, so bound
 * views refresh. The SetX methods take untyped values and write fields without any event, and the
 * GetX methods return the fields; all of them are virtual, so a subclass can override them. Create
 * clears every field except id without notifying, and Copy assigns all properties from another
 * instance through the setters.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
namespace Report.Model.ReportDB
{
	/// <summary>
	/// MQueryword实体类
	/// </summary>
	public class MQueryword : INotifyPropertyChanged
	{
		/// <summary>
		/// Writes through the properties notify listeners, while writes from the SetX methods or
		/// Create do not.
		/// </summary>
		private long id;
		private string reportUuid;
		private DateTime rStartDate;
		private DateTime rEndDate;
		private string queryword;
		private string keyword;
		private string triggerType;
		private long accountID;
		private string accountName;
		private long planID;
		private string planName;
		private long groupID;
		private string groupName;
		private long ideaID;
		private string ideaName;
		private short rType;
		private double rCost;
		private long rImpression;
		private long rClick;
		private long rCtr;
		private double rCpc;
		/// <summary>
		/// ID
		/// </summary>
		public long ID
		{
			get{ return id; }
			set{ id=value;NotifyPropertyChanged("ID"); }
		}

        /// <summary>
        /// Static and shared by all instances, so neither Create nor Copy touches it.
        /// </summary>
        public static readonly string TableName = "Queryword";
		/// <summary>
		/// 报告UUID
		/// </summary>
		public string ReportUuid
		{
			get{ return reportUuid; }
			set{ reportUuid=value;NotifyPropertyChanged("ReportUuid"); }
		}
		/// <summary>
		/// 报告开始日期
		/// </summary>
		public virtual DateTime RStartDate
		{
			get{ return rStartDate; }
			// The event is raised with the property name "RStartDate". A binding on
			// RStartDate is refreshed when the value changes.
			set{ rStartDate=value;NotifyPropertyChanged("RStartDate"); }
		}
		/// <summary>
		/// 报告结束日期
		/// </summary>
		public virtual DateTime REndDate
		{
			get{ return rEndDate; }
			set{ rEndDate=value;NotifyPropertyChanged("REndDate"); }
		}
		/// <summary>
		/// 搜索词
		/// </summary>
		public string Queryword
		{
			get{ return queryword; }
			set{ queryword=value;NotifyPropertyChanged("Queryword"); }
		}
		/// <summary>
		/// 关键字
		/// </summary>
		public string Keyword
		{
			get{ return keyword; }
			set{ keyword=value;NotifyPropertyChanged("Keyword"); }
		}
		/// <summary>
		/// 触发类型
		/// </summary>
		public string TriggerType
		{
			get{ return triggerType; }
			set{ triggerType=value;NotifyPropertyChanged("TriggerType"); }
		}
		/// <summary>
		/// 账户ID
		/// </summary>
		public virtual long AccountID
		{
			get{ return accountID; }
			set{ accountID=value;NotifyPropertyChanged("AccountID"); }
		}
		/// <summary>
		/// 账户名称
		/// </summary>
		public virtual string AccountName
		{
			get{ return accountName; }
			set{ accountName=value;NotifyPropertyChanged("AccountName"); }
		}
		/// <summary>
		/// 计划ID
		/// </summary>
		public long PlanID
		{
			get{ return planID; }
			set{ planID=value;NotifyPropertyChanged("PlanID"); }
		}
		/// <summary>
		/// 计划名称
		/// </summary>
		public string PlanName
		{
			get{ return planName; }
			set{ planName=value;NotifyPropertyChanged("PlanName"); }
		}
		/// <summary>
		/// 单元ID
		/// </summary>
		public long GroupID
		{
			get{ return groupID; }
			set{ groupID=value;NotifyPropertyChanged("GroupID"); }
		}
		/// <summary>
		/// 单元名称
		/// </summary>
		public string GroupName
		{
			get{ return groupName; }
			set{ groupName=value;NotifyPropertyChanged("GroupName"); }
		}
		/// <summary>
		/// 创意ID
		/// </summary>
		public long IdeaID
		{
			get{ return ideaID; }
			set{ ideaID=value;NotifyPropertyChanged("IdeaID"); }
		}
		/// <summary>
		/// 创意标题
		/// </summary>
		public string IdeaName
		{
			get{ return ideaName; }
			set{ ideaName=value;NotifyPropertyChanged("IdeaName"); }
		}
		/// <summary>
		/// 报告类型
		/// </summary>
		public short RType
		{
			// Like the other report figures below, the setter raises its event under the
			// property name, here "RType".
			get{ return rType; }
			set{ rType=value;NotifyPropertyChanged("RType"); }
		}
		/// <summary>
		/// 花费
		/// </summary>
		public double RCost
		{
			get{ return rCost; }
			set{ rCost=value;NotifyPropertyChanged("RCost"); }
		}
		/// <summary>
		/// 展现量
		/// </summary>
		public long RImpression
		{
			get{ return rImpression; }
			set{ rImpression=value;NotifyPropertyChanged("RImpression"); }
		}
		/// <summary>
		/// 点击量
		/// </summary>
		public long RClick
		{
			get{ return rClick; }
			set{ rClick=value;NotifyPropertyChanged("RClick"); }
		}
		/// <summary>
		/// 点击率
		/// </summary>
		public long RCtr
		{
			get{ return rCtr; }
			set{ rCtr=value;NotifyPropertyChanged("RCtr"); }
		}
		/// <summary>
		/// 平均点击花费
		/// </summary>
		public double RCpc
		{
			get{ return rCpc; }
			set{ rCpc=value;NotifyPropertyChanged("RCpc"); }
		}

		/// <summary>
		/// The cast is an unboxing, so the argument must be a boxed long: a boxed int or decimal
		/// throws InvalidCastException, null throws NullReferenceException, and no numeric
		/// conversion is done.
		/// </summary>
		public virtual void SetID(object value)
		{
			id = (long)value;
		}
		/// <summary>
		/// This is a reference cast: null is stored as null, while any non-string value throws
		/// InvalidCastException. As with every SetX method, PropertyChanged is not raised, so a
		/// bound view keeps showing the old value until a property setter or Copy runs.
		/// </summary>
		public virtual void SetReportUuid(object value)
		{
			reportUuid = (string)value;
		}
		/// <summary>
		/// Needs a boxed DateTime; a date held as text is not parsed and throws.
		/// </summary>
		public virtual void SetRStartDate(object value)
		{
			rStartDate = (DateTime)value;
		}
		public virtual void SetREndDate(object value)
		{
			rEndDate = (DateTime)value;
		}
		public virtual void SetQueryword(object value)
		{
			queryword = (string)value;
		}
		public virtual void SetKeyword(object value)
		{
			keyword = (string)value;
		}
		public virtual void SetTriggerType(object value)
		{
			triggerType = (string)value;
		}
		public virtual void SetAccountID(object value)
		{
			accountID = (long)value;
		}
		public virtual void SetAccountName(object value)
		{
			accountName = (string)value;
		}
		public virtual void SetPlanID(object value)
		{
			planID = (long)value;
		}
		public virtual void SetPlanName(object value)
		{
			planName = (string)value;
		}
		public virtual void SetGroupID(object value)
		{
			groupID = (long)value;
		}
		public virtual void SetGroupName(object value)
		{
			groupName = (string)value;
		}
		public virtual void SetIdeaID(object value)
		{
			ideaID = (long)value;
		}
		public virtual void SetIdeaName(object value)
		{
			ideaName = (string)value;
		}
		/// <summary>
		/// Needs exactly a boxed short; a boxed int holding 1 throws even though 1 fits in a short.
		/// </summary>
		public virtual void SetRType(object value)
		{
			rType = (short)value;
		}
		/// <summary>
		/// Needs a boxed double; a boxed float or decimal cost throws rather than being widened.
		/// </summary>
		public virtual void SetRCost(object value)
		{
			rCost = (double)value;
		}
		public virtual void SetRImpression(object value)
		{
			rImpression = (long)value;
		}
		public virtual void SetRClick(object value)
		{
			rClick = (long)value;
		}
		/// <summary>
		/// RCtr is stored as a long, so the value must arrive as a boxed long, not as a fractional
		/// double.
		/// </summary>
		public virtual void SetRCtr(object value)
		{
			rCtr = (long)value;
		}
		public virtual void SetRCpc(object value)
		{
			rCpc = (double)value;
		}
		/// <summary>
		/// The getters read the fields directly and raise no event; they return the same value as
		/// the matching property unless a subclass overrides one side.
		/// </summary>
		public virtual long GetID()
		{
			return id;
		}
		public virtual string GetReportUuid()
		{
			return reportUuid;
		}
		public virtual DateTime GetRStartDate()
		{
			return rStartDate;
		}
		public virtual DateTime GetREndDate()
		{
			return rEndDate;
		}
		public virtual string GetQueryword()
		{
			return queryword;
		}
		public virtual string GetKeyword()
		{
			return keyword;
		}
		public virtual string GetTriggerType()
		{
			return triggerType;
		}
		public virtual long GetAccountID()
		{
			return accountID;
		}
		public virtual string GetAccountName()
		{
			return accountName;
		}
		public virtual long GetPlanID()
		{
			return planID;
		}
		public virtual string GetPlanName()
		{
			return planName;
		}
		public virtual long GetGroupID()
		{
			return groupID;
		}
		public virtual string GetGroupName()
		{
			return groupName;
		}
		public virtual long GetIdeaID()
		{
			return ideaID;
		}
		public virtual string GetIdeaName()
		{
			return ideaName;
		}
		public virtual short GetRType()
		{
			return rType;
		}
		public virtual double GetRCost()
		{
			return rCost;
		}
		public virtual long GetRImpression()
		{
			return rImpression;
		}
		public virtual long GetRClick()
		{
			return rClick;
		}
		public virtual long GetRCtr()
		{
			return rCtr;
		}
		public virtual double GetRCpc()
		{
			return rCpc;
		}

		/// <summary>
		/// Raised by the property setters and by Copy, never by the SetX methods or Create.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// 后台数据更改
		/// </summary>
		/// <param name="info"></param>
		public void NotifyPropertyChanged(string info)
		{
			// With no subscribers the field is null and nothing happens; otherwise each handler
			// receives this instance and the given name, which is passed on without checking that
			// it names a property.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		/// <summary>
		/// 创建新对象
		/// </summary>
		public void Create()
		{
			// Fields are written directly, so no change event fires and bound views are not told;
			// id keeps whatever value it had.
			this.reportUuid=null;
			// default(DateTime) equals DateTime.MinValue, the same value a newly constructed
			// instance holds.
			this.rStartDate=default(DateTime);
			this.rEndDate=default(DateTime);
			this.queryword=null;
			this.keyword=null;
			this.triggerType=null;
			this.accountID=0L;
			this.accountName=null;
			this.planID=0L;
			this.planName=null;
			this.groupID=0L;
			this.groupName=null;
			this.ideaID=0L;
			this.ideaName=null;
			this.rType=0;
			this.rCost=0d;
			this.rImpression=0L;
			this.rClick=0L;
			this.rCtr=0L;
			this.rCpc=0d;
		}
		/// <summary>
		/// 复制
		/// </summary>
		/// <param name="model"></param>
		public void Copy(MQueryword model)
		{
			// A null model leaves this instance untouched and raises nothing.
			if (model != null)
			{
				// Unlike Create, Copy does carry ID over. Every assignment passes through a
				// setter, so with the properties as declared here, listeners get twenty-one events
				// in field order from ID to RCpc, even when a value is unchanged.
				this.ID=model.ID;
				this.ReportUuid=model.ReportUuid;
				// RStartDate, REndDate, AccountID and AccountName are virtual, so on a subclass
				// both the read from model and the write to this instance go through any
				// overrides.
				this.RStartDate=model.RStartDate;
				this.REndDate=model.REndDate;
				this.Queryword=model.Queryword;
				this.Keyword=model.Keyword;
				this.TriggerType=model.TriggerType;
				this.AccountID=model.AccountID;
				this.AccountName=model.AccountName;
				this.PlanID=model.PlanID;
				this.PlanName=model.PlanName;
				this.GroupID=model.GroupID;
				this.GroupName=model.GroupName;
				this.IdeaID=model.IdeaID;
				this.IdeaName=model.IdeaName;
				this.RType=model.RType;
				this.RCost=model.RCost;
				this.RImpression=model.RImpression;
				this.RClick=model.RClick;
				this.RCtr=model.RCtr;
				this.RCpc=model.RCpc;
			}
		}
	}
}
