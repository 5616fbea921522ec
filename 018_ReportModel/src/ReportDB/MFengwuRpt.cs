/*
 * Holds one report row with identifiers, plan and group names, a date, a type code and cost,
 * impression, click, cost-per-click and rate figures, stored under a fixed table name with
 * matching column-name constants. Values can be written two ways: the public properties raise
 * PropertyChanged on every assignment, while the virtual SetX(object) methods write the backing
 * fields directly by casting a boxed value and raise nothing. GetX methods read the same fields
 * the properties expose. Create resets all fields silently, whereas Copy assigns through the
 * properties and so notifies for each one.
 */
using System;
using System.ComponentModel;
using Report.Model.CommonEnum;

namespace Report.Model.ReportDB
{
    /// <summary>
    /// Implements INotifyPropertyChanged so that bound views refresh when a property setter runs,
    /// but not when a field is written directly.
    /// </summary>
    public class MFengwuRpt : INotifyPropertyChanged
    {
        public MFengwuRpt()
            : base()
		{
        }

        /// <summary>
        /// These backing fields are shared by the properties, the SetX/GetX methods, Create and
        /// Copy; only writes through a property setter produce a change notification.
        /// </summary>
        long iD;
        long fengwuId;
        EFengwuType fengwuType;
        long planID;
        string planName;
        long groupID;
        string groupName;
        DateTime rDate;
        short rType;
        double rCost;
        long rImpression;
        long rClick;
        double rCpc;
        long rCtr;


        /// <summary>
        /// ID
        /// </summary>
        public long ID
        {
            get { return iD; }
            // The setter has no equality check, so assigning the value the field already holds
            // still raises PropertyChanged; the same holds for every property below.
            set { iD = value; NotifyPropertyChanged("ID"); }
        }
        /// <summary>
        /// 蜂巫ID
        /// </summary>
        public long FengwuId
        {
            get { return fengwuId; }
            set { fengwuId = value; NotifyPropertyChanged("FengwuId"); }
        }
        /// <summary>
        /// 蜂巫类型
        /// </summary>
        public EFengwuType FengwuType
        {
            get { return fengwuType; }
            set { fengwuType = value; NotifyPropertyChanged("FengwuType"); }
        }
        /// <summary>
        /// 计划ID
        /// </summary>
        public long PlanID
        {
            get { return planID; }
            set { planID = value; NotifyPropertyChanged("PlanID"); }
        }
        /// <summary>
        /// 计划名称
        /// </summary>
        public string PlanName
        {
            get { return planName; }
            set { planName = value; NotifyPropertyChanged("PlanName"); }
        }
        /// <summary>
        /// 计划组ID
        /// </summary>
        public long GroupID
        {
            get { return groupID; }
            set { groupID = value; NotifyPropertyChanged("GroupID"); }
        }
        /// <summary>
        /// 计划组名称
        /// </summary>
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; NotifyPropertyChanged("GroupName"); }
        }
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime RDate
        {
            get { return rDate; }
            set { rDate = value; NotifyPropertyChanged("RDate"); }
        }
        /// <summary>
        /// 类型
        /// </summary>
        public short RType
        {
            get { return rType; }
            set { rType = value; NotifyPropertyChanged("RType"); }
        }
        /// <summary>
        /// 花费
        /// </summary>
        public double RCost
        {
            get { return rCost; }
            set { rCost = value; NotifyPropertyChanged("RCost"); }
        }
        /// <summary>
        /// 展示量
        /// </summary>
        public long RImpression
        {
            get { return rImpression; }
            set { rImpression = value; NotifyPropertyChanged("RImpression"); }
        }
        /// <summary>
        /// 点击量
        /// </summary>
        public long RClick
        {
            get { return rClick; }
            set { rClick = value; NotifyPropertyChanged("RClick"); }
        }
        /// <summary>
        /// 点击单价
        /// </summary>
        public double RCpc
        {
            get { return rCpc; }
            set { rCpc = value; NotifyPropertyChanged("RCpc"); }
        }
        /// <summary>
        /// 点击率
        /// </summary>
        public long RCtr
        {
            get { return rCtr; }
            set { rCtr = value; NotifyPropertyChanged("RCtr"); }
        }

        /// <summary>
        /// Unboxes with a direct cast, so the argument must be a boxed Int64: a boxed Int32 throws
        /// InvalidCastException and null throws NullReferenceException. The field is written
        /// without raising PropertyChanged.
        /// </summary>
        public virtual void SetID(Object value)  
		{
           	this.iD = (Int64)value;
        }

        public virtual void SetFengwuId(Object value)  
		{
           	this.fengwuId = (Int64)value;
        }

        public virtual void SetFengwuType(Object value)  
		{
           	// The unboxing cast needs a boxed EFengwuType or a value of its underlying type; any
           	// other boxed type throws.
           	this.fengwuType = (EFengwuType)value;
        }

        public virtual void SetPlanID(Object value)  
		{
           	this.planID = (Int64)value;
        }

        public virtual void SetPlanName(Object value)  
		{
           	// A reference cast, so null is accepted and leaves the name null; a non-string
           	// argument throws InvalidCastException.
           	this.planName = (String)value;
        }

        public virtual void SetGroupID(Object value)  
		{
           	this.groupID = (Int64)value;
        }

        public virtual void SetGroupName(Object value)  
		{
           	this.groupName = (String)value;
        }

        public virtual void SetRDate(Object value)  
		{
           	this.rDate = (DateTime)value;
        }

        public virtual void SetRType(Object value)  
		{
           	// Requires exactly a boxed Int16; a boxed int such as 5 throws here even though the
           	// value would fit.
           	this.rType = (Int16)value;
        }

        public virtual void SetRCost(Object value)  
		{
           	this.rCost = (Double)value;
        }

        public virtual void SetRImpression(Object value)  
		{
           	this.rImpression = (Int64)value;
        }

        public virtual void SetRClick(Object value)  
		{
           	this.rClick = (Int64)value;
        }

        public virtual void SetRCpc(Object value)  
		{
           	// This is the only Set method that passes through a conversion helper instead of an
           	// unboxing cast, so what it accepts depends on that helper rather than on the boxed
           	// type.
           	this.rCpc = Pro.Common.MyConvert.ToDouble(value);
        }

        public virtual void SetRCtr(Object value)  
		{
           	this.rCtr = (Int64)value;
        }

        /// <summary>
        /// Each GetX method returns its field directly, giving the same result as the matching
        /// property getter.
        /// </summary>
        public virtual Int64 GetID()  
		{
           	return this.iD;
        }

        public virtual Int64 GetFengwuId()  
		{
           	return this.fengwuId;
        }

        public virtual EFengwuType GetFengwuType()  
		{
           	return this.fengwuType;
        }

        public virtual Int64 GetPlanID()  
		{
           	return this.planID;
        }

        public virtual String GetPlanName()  
		{
           	return this.planName;
        }

        public virtual Int64 GetGroupID()  
		{
           	return this.groupID;
        }

        public virtual String GetGroupName()  
		{
           	return this.groupName;
        }

        public virtual DateTime GetRDate()  
		{
           	return this.rDate;
        }

        public virtual Int16 GetRType()  
		{
           	return this.rType;
        }

        public virtual Double GetRCost()  
		{
           	return this.rCost;
        }

        public virtual Int64 GetRImpression()  
		{
           	return this.rImpression;
        }

        public virtual Int64 GetRClick()  
		{
           	return this.rClick;
        }

        public virtual Double GetRCpc()  
		{
           	return this.rCpc;
        }

        public virtual Int64 GetRCtr()  
		{
           	return this.rCtr;
        }

        /// <summary>
        /// Table name for this row type; unlike the column names below it is a static readonly
        /// field, not a const.
        /// </summary>
        public static readonly string TableName = "m_fengwu_rpt";

        /// <summary>
        /// 列名 (column names used by the data access class)
        /// </summary>
        public const string CLUUid = "ID";
        /// <summary>
        /// Each column constant equals its property name exactly, so renaming a property does not
        /// update the matching column string.
        /// </summary>
        public const string CLUFengwuId = "FengwuId";
        public const string CLUFengwuType = "FengwuType";
        public const string CLUPlanId = "PlanID";
        public const string CLUPlanName = "PlanName";
        public const string CLUGroupId = "GroupID";
        public const string CLUGroupName = "GroupName";
        public const string CLURDate = "RDate";
        public const string CLURType = "RType";
        public const string CLURCost = "RCost";
        public const string CLURImpression = "RImpression";
        public const string CLURClick = "RClick";
        public const string CLURCpc = "RCpc";
        public const string CLURCtr = "RCtr";

        #region propertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public, so callers can raise notifications for any name. The null check skips the call
        /// when there are no subscribers, which would otherwise throw NullReferenceException.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

		/// <summary>
		/// Resets fields directly, so no PropertyChanged is raised and bound views keep showing the
		/// old values. FengwuType is set to Windows rather than left at the enum default, and RDate
		/// becomes DateTime.MinValue.
		/// </summary>
		public void Create()
		{
			this.iD = 0;
			this.fengwuId = 0;
			this.fengwuType = EFengwuType.Windows;
			this.planID = 0;
			this.planName = null;
			this.groupID = 0;
			this.groupName = null;
			this.rDate = new DateTime();
			this.rType = 0;
			this.rCost = 0;
			this.rImpression = 0;
			this.rClick = 0;
			this.rCpc = 0;
			this.rCtr = 0;
		}

		/// <summary>
		/// A null model leaves this instance unchanged. Each value goes through a property setter,
		/// so one call raises fourteen PropertyChanged events, one per field, even when the values
		/// are equal. Strings are copied by reference.
		/// </summary>
		public void Copy(MFengwuRpt model)
        {
			if (model != null)
			{
				this.ID = model.ID;
				this.FengwuId = model.FengwuId;
				this.FengwuType = model.FengwuType;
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
    }
}
