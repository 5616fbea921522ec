/*
 * Holds one row of report figures for a template: the account, plan, group and idea it belongs to,
 * a date, and cost, impression, click, cost-per-click and click-rate values. Each field can be
 * reached three ways: a public property whose setter raises PropertyChanged, a SetX(Object) method
 * that unboxes a raw value into the field without raising any event, and a GetX method that
 * returns the field. Create puts every field back to the defaults the field initializers give.
 * Copy pulls all sixteen values from another instance through the properties, so bound listeners
 * hear about each one.
 */
namespace Report.Model.ReportDB
{
    using System;
    using System.ComponentModel;
    using Pro.Common;

    public class MTemplate : INotifyPropertyChanged
    {
        #region 表名
        /// <summary>
        /// Name of the database table these rows map to; it is static, so it is shared by every
        /// instance and is not part of the copied or reset state.
        /// </summary>
        public static readonly string TableName = "jw_report_template";
        #endregion
        #region 自定义属性
        /// <summary>
        /// (主键)
        /// </summary>
        public long ID
        {
            get { return _ID; }
            // Assigning through a property always raises PropertyChanged, even when the new value
            // equals the old one, because the setter does no comparison before notifying.
            set { _ID = value; NotifyPropertyChanged("ID"); }
        }
        /// <summary>
        /// 计划创意
        /// </summary>
        public long TemIdeaID
        {
            get { return _TemIdeaID; }
            set { _TemIdeaID = value; NotifyPropertyChanged("TemIdeaID"); }
        }
        /// <summary>
        /// 模板推广方案规则ID
        /// </summary>
        public long TemplateID
        {
            get { return _TemplateID; }
            set { _TemplateID = value; NotifyPropertyChanged("TemplateID"); }
        }
        /// <summary>
        /// account表的ID
        /// </summary>
        public long AccountID
        {
            get { return _AccountID; }
            set { _AccountID = value; NotifyPropertyChanged("AccountID"); }
        }
        /// <summary>account表中的用户名</summary>
        public string AccountName
        {
            get { return _AccountName; }
            set { _AccountName = value; NotifyPropertyChanged("AccountName"); }
        }
        /// <summary>
        /// 模板标题描述（模板标题及描述由点击率临时生成）
        /// </summary>
        public string TemIdeaDes
        {
            get { return _TemIdeaDes; }
            set { _TemIdeaDes = value; NotifyPropertyChanged("TemIdeaDes"); }
        }
        /// <summary>
        /// 该数据账户的ID
        /// </summary>
        public long PlanID
        {
            get { return _PlanID; }
            set { _PlanID = value; NotifyPropertyChanged("PlanID"); }
        }
        /// <summary>
        /// 计划名称
        /// </summary>
        public string PlanName
        {
            get { return _PlanName; }
            set { _PlanName = value; NotifyPropertyChanged("PlanName"); }
        }
        /// <summary>
        /// 该数据账户的组ID
        /// </summary>
        public long GroupID
        {
            get { return _GroupID; }
            set { _GroupID = value; NotifyPropertyChanged("GroupID"); }
        }
        /// <summary>
        /// 组名称
        /// </summary>
        public string GroupName
        {
            get { return _GroupName; }
            set { _GroupName = value; NotifyPropertyChanged("GroupName"); }
        }
        /// <summary>
        /// 数据启始日期
        /// </summary>
        public DateTime RDate
        {
            get { return _RDate; }
            set { _RDate = value; NotifyPropertyChanged("RDate"); }
        }
        /// <summary>
        /// 账户最终消费
        /// </summary>
        public double RCost
        {
            get { return _RCost; }
            set { _RCost = value; NotifyPropertyChanged("RCost"); }
        }
        /// <summary>
        /// 推广结果展示量 
        /// </summary>
        public long RImpression
        {
            get { return _RImpression; }
            set { _RImpression = value; NotifyPropertyChanged("RImpression"); }
        }
        /// <summary>
        /// 推广结果点击量
        /// </summary>
        public long RClick
        {
            get { return _RClick; }
            set { _RClick = value; NotifyPropertyChanged("RClick"); }
        }
        /// <summary>
        /// 平均单次点击费用
        /// </summary>
        public double RCpc
        {
            get { return _RCpc; }
            set { _RCpc = value; NotifyPropertyChanged("RCpc"); }
        }
        /// <summary>
        /// 推广结果点击率
        /// </summary>
        public long RCtr
        {
            // RCtr is stored as a whole number, not a fraction; VTemplate divides it by
            // MyTools.CtrMultiples to get the displayed rate, so a raw value here only makes sense
            // on that scale.
            get { return _RCtr; }
            set { _RCtr = value; NotifyPropertyChanged("RCtr"); }
        }

        #endregion
        #region 自定义方法
        /// <summary>
        /// (主键) 设置值
        /// </summary>
        public virtual void SetID(Object value)
        {
            // The SetX methods write the backing field directly and raise no PropertyChanged, so a
            // bound view keeps showing the old value until something else notifies it. The
            // parameter is unboxed with a cast, so it must be exactly a boxed long: a boxed int
            // throws InvalidCastException and a null throws NullReferenceException.
            _ID = (long)value;
        }
        /// <summary>
        /// account表的ID 设置值
        /// </summary>
        public virtual void SetAccountID(Object value)
        {
            _AccountID = (long)value;
        }
        /// <summary>account表中的用户名 设置值</summary>
        public virtual void SetAccountName(Object value)
        {
            // Casting to string accepts null, so unlike the numeric setters this one can store
            // null; any non-string object throws InvalidCastException.
            _AccountName = (string)value;
        }
        /// <summary>
        /// 模板推广方案规则ID 设置值
        /// </summary>
        public virtual void SetTemplateID(Object value)
        {
            _TemplateID = (long)value;
        }
        /// <summary>
        /// 计划创意 设置值
        /// </summary>
        public virtual void SetTemIdeaID(Object value)
        {
            _TemIdeaID = (long)value;
        }
        /// <summary>
        /// 模板标题描述（模板标题及描述由点击率临时生成） 设置值
        /// </summary>
        public virtual void SetTemIdeaDes(Object value)
        {
            _TemIdeaDes = (string)value;
        }
        /// <summary>
        /// 该数据账户的ID 设置值
        /// </summary>
        public virtual void SetPlanID(Object value)
        {
            _PlanID = (long)value;
        }
        /// <summary>
        /// 计划名称 设置值
        /// </summary>
        public virtual void SetPlanName(Object value)
        {
            _PlanName = (string)value;
        }
        /// <summary>
        /// 该数据账户的组ID 设置值
        /// </summary>
        public virtual void SetGroupID(Object value)
        {
            _GroupID = (long)value;
        }
        /// <summary>
        /// 组名称 设置值
        /// </summary>
        public virtual void SetGroupName(Object value)
        {
            _GroupName = (string)value;
        }
        /// <summary>
        /// 数据启始日期 设置值
        /// </summary>
        public virtual void SetRDate(Object value)
        {
            // The value must arrive as a boxed DateTime; a string holding a date is not parsed
            // here and fails the cast.
            _RDate = (DateTime)value;
        }
        /// <summary>
        /// 账户最终消费 设置值
        /// </summary>
        public virtual void SetRCost(Object value)
        {
            // The value must be a boxed double; a boxed float, decimal or integer fails the
            // unboxing cast even though it is numeric.
            _RCost = (double)value;
        }
        /// <summary>
        /// 推广结果展示量  设置值
        /// </summary>
        public virtual void SetRImpression(Object value)
        {
            _RImpression = (long)value;
        }
        /// <summary>
        /// 推广结果点击量 设置值
        /// </summary>
        public virtual void SetRClick(Object value)
        {
            _RClick = (long)value;
        }
        /// <summary>
        /// 平均单次点击费用 设置值
        /// </summary>
        public virtual void SetRCpc(Object value)
        {
            _RCpc = MyConvert.ToDouble(value);
        }
        /// <summary>
        /// 推广结果点击率 设置值
        /// </summary>
        public virtual void SetRCtr(Object value)
        {
            _RCtr = (long)value;
        }

        /// <summary> (主键) 定义接口</summary>
        public virtual long GetID()
        {
            // The GetX methods are virtual and return the backing field directly, so a subclass
            // can override them without changing what the properties return; the properties read
            // the fields themselves and do not call these.
            return _ID;
        }
        /// <summary> account表的ID 定义接口</summary>
        public virtual long GetAccountID()
        {
            return _AccountID;
        }
        /// <summary> account表中的用户名 定义接口</summary>
        public virtual string GetAccountName()
        {
            return _AccountName;
        }
        /// <summary>模板推广方案规则ID 定义接口</summary>
        public virtual long GetTemplateID()
        {
            return _TemplateID;
        }
        /// <summary> 计划创意 定义接口</summary>
        public virtual long GetTemIdeaID()
        {
            return _TemIdeaID;
        }
        /// <summary> 模板标题描述（模板标题及描述由点击率临时生成） 定义接口</summary>
        public virtual string GetTemIdeaDes()
        {
            return _TemIdeaDes;
        }
        /// <summary> 该数据账户的ID 定义接口</summary>
        public virtual long GetPlanID()
        {
            return _PlanID;
        }
        /// <summary> 计划名称 定义接口</summary>
        public virtual string GetPlanName()
        {
            return _PlanName;
        }
        /// <summary> 该数据账户的组ID 定义接口</summary>
        public virtual long GetGroupID()
        {
            return _GroupID;
        }
        /// <summary> 组名称 定义接口</summary>
        public virtual string GetGroupName()
        {
            return _GroupName;
        }
        /// <summary> 数据启始日期 定义接口</summary>
        public virtual DateTime GetRDate()
        {
            return _RDate;
        }
        /// <summary> 账户最终消费 定义接口</summary>
        public virtual double GetRCost()
        {
            return _RCost;
        }
        /// <summary> 推广结果展示量  定义接口</summary>
        public virtual long GetRImpression()
        {
            return _RImpression;
        }
        /// <summary> 推广结果点击量 定义接口</summary>
        public virtual long GetRClick()
        {
            return _RClick;
        }
        /// <summary> 平均单次点击费用 定义接口</summary>
        public virtual double GetRCpc()
        {
            return _RCpc;
        }
        /// <summary> 推广结果点击率 定义接口</summary>
        public virtual long GetRCtr()
        {
            return _RCtr;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name; with no subscribers the event is null and
        /// the call does nothing. The name is a plain string, so renaming a property without
        /// changing the string in its setter leaves listeners watching the old name.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// 使该实例属性保持默认值，并清空以前使用痕迹。
        /// </summary>
        public void Create()
        {
            // Resets every field to the same values the field initializers give, so a reused
            // instance looks freshly constructed; because it writes fields rather than properties,
            // no PropertyChanged is raised and bound views must be refreshed separately.
            _ID = 0;
            _AccountID = 0;
            _AccountName = null;
            _TemplateID = 0;
            _TemIdeaID = 0;
            _TemIdeaDes = null;
            _PlanID = 0;
            _PlanName = null;
            _GroupID = 0;
            _GroupName = null;
            _RDate = default(DateTime);
            _RCost = 0;
            _RImpression = 0;
            _RClick = 0;
            _RCpc = 0;
            _RCtr = 0;

        }

        public void Copy(MTemplate model)
        {
            // A null model leaves this instance unchanged. Each value goes through its property,
            // so this raises sixteen PropertyChanged events, one per field in the order listed,
            // even for values that did not change.
            if (model != null)
            {
                ID = model.ID;
                AccountID = model.AccountID;
                AccountName = model.AccountName;
                TemplateID = model.TemplateID;
                TemIdeaID = model.TemIdeaID;
                TemIdeaDes = model.TemIdeaDes;
                PlanID = model.PlanID;
                PlanName = model.PlanName;
                GroupID = model.GroupID;
                GroupName = model.GroupName;
                RDate = model.RDate;
                RCost = model.RCost;
                RImpression = model.RImpression;
                RClick = model.RClick;
                RCpc = model.RCpc;
                RCtr = model.RCtr;
            }
        }

        #endregion
        #region 成员变量
        /// <summary>
        /// These initial values are repeated in Create; the two lists must stay in step for Create
        /// to restore the constructed state.
        /// </summary>
        private long _ID = 0;
        private long _AccountID = 0;
        private string _AccountName = null;
        private long _TemplateID = 0;
        private long _TemIdeaID = 0;
        private string _TemIdeaDes = null;
        private long _PlanID = 0;
        private string _PlanName = null;
        private long _GroupID = 0;
        private string _GroupName = null;
        private DateTime _RDate = default(DateTime);
        private double _RCost = 0;
        private long _RImpression = 0;
        private long _RClick = 0;
        private double _RCpc = 0;
        private long _RCtr = 0;
        #endregion
    }
}
