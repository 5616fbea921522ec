/*
 * Holds one account row as a bindable model that can be reached in three ways. Public properties
 * store a value and then raise PropertyChanged with the property's name. Virtual Set/Get pairs
 * read and write the backing fields directly, without any notification. Create and Copy act on all
 * fields at once: Create clears them silently, while Copy assigns through the properties, so each
 * copied value raises its own change event. The table name is fixed once, in the static
 * constructor.
 */
using log4net;
using Pro.Common;
namespace Report.Model.MReportClient
{
    /// <summary>
	/// 后台账户 (建表时注意表名T_MReport_Account，不要重复，因为有PG、MSSQL，所以不用哪些可能重名的保留字理由，只需要知道哪些是Oracle的保留字)
	/// </summary>
    public class MReportAccount : System.ComponentModel.INotifyPropertyChanged
    {
        #region Model变量
        /// <summary>
        /// 字段CrmAdwordsID( varchar, 0) 
        /// </summary>
        public string CrmAdwordsID
        {
            get
            {
                return this.crmAdwordsID;
            }
            set
            {
                this.crmAdwordsID = value;
                // The event is raised after the field is written, so a handler reading
                // CrmAdwordsID already sees the new value; there is no equality check, so
                // assigning the same value fires it again.
                NotifyPropertyChanged("CrmAdwordsID");
            }
        }

        /// <summary>
        /// 字段CompanyName( varchar, 0) 
        /// </summary>
        public string CompanyName
        {
            get
            {
                return this.companyName;
            }
            set
            {
                this.companyName = value;
                NotifyPropertyChanged("CompanyName");
            }
        }

        /// <summary>
        /// 字段IsSendSms
        /// </summary>
        public bool IsSendSms
        {
            get
            {
                return this.isSendSms;
            }
            set
            {
                this.isSendSms = value;
                NotifyPropertyChanged("IsSendSms");
            }
        }

        /// <summary>
        /// 字段EmailTemplate( varchar, 0) 
        /// </summary>
        public string EmailTemplate
        {
            get
            {
                return this.emailTemplate;
            }
            set
            {
                this.emailTemplate = value;
                NotifyPropertyChanged("EmailTemplate");
            }
        }

        /// <summary>
        /// 字段IsIgnore( OnOff, 0) 
        /// </summary>
        public string IsIgnore
        {
            get
            {
                return this.isIgnore;
            }
            set
            {
                this.isIgnore = value;
                NotifyPropertyChanged("IsIgnore");
            }
        }

        /// <summary>
        /// 字段Status( AccountStatus, 0) 
        /// </summary>
        public int Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
                NotifyPropertyChanged("Status");
            }
        }

        /// <summary>
        /// 字段Remark( varchar, 0) 
        /// </summary>
        public string Remark
        {
            get
            {
                return this.remark;
            }
            set
            {
                this.remark = value;
                NotifyPropertyChanged("Remark");
            }
        }
        /// <summary>
        /// The Set methods bypass the properties, so no PropertyChanged is raised; the argument is
        /// cast, not converted, so an object of another type throws InvalidCastException.
        /// </summary>
        public virtual void SetCrmAdwordsID(object value)
        {
            this.crmAdwordsID = (string)value;
        }
        public virtual void SetCompanyName(object value)
        {
            this.companyName = (string)value;
        }
        public virtual void SetIsSendSms(object value)
        {
            // Unboxing to bool: a null argument throws NullReferenceException rather than storing
            // false.
            this.isSendSms = (bool)value;
        }
        public virtual void SetEmailTemplate(object value)
        {
            this.emailTemplate = (string)value;
        }
        public virtual void SetIsIgnore(object value)
        {
            this.isIgnore = (string)value;
        }
        public virtual void SetStatus(object value)
        {
            // Needs a boxed int exactly; a boxed long 1 or a boxed short 1 throws
            // InvalidCastException even though the number fits.
            this.status = (int)value;
        }
        public virtual void SetRemark(object value)
        {
            this.remark = (string)value;
        }
        public virtual string GetCrmAdwordsID()
        {
            return this.crmAdwordsID;
        }
        public virtual string GetCompanyName()
        {
            return this.companyName;
        }
        public virtual bool GetIsSendSms()
        {
            return this.isSendSms;
        }
        public virtual string GetEmailTemplate()
        {
            return this.emailTemplate;
        }
        public virtual string GetIsIgnore()
        {
            return this.isIgnore;
        }
        public virtual int GetStatus()
        {
            return this.status;
        }
        public virtual string GetRemark()
        {
            return this.remark;
        }

        private string crmAdwordsID;
        private string companyName;
        private bool isSendSms;
        private string emailTemplate;
        private string isIgnore;
        private int status;
        private string remark;
        #endregion Model变量

        /// <summary>
        /// Assigned once in the static constructor; being readonly, it cannot be changed
        /// afterwards.
        /// </summary>
        public static readonly string TableName;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Listeners receive this object as sender and the given name unchanged; with no
        /// subscribers the call does nothing.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            bool flag = this.PropertyChanged != null;
            if (flag)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        #region 方法
        /// <summary>
        /// 初始化空的Model
        /// </summary>
        public void Create()
        {
            // Fields are written directly, so subscribers are not told about the reset; strings
            // become null, the flag false and Status 0.
            this.crmAdwordsID = null;
            this.companyName = null;
            this.isSendSms = false;
            this.emailTemplate = null;
            this.isIgnore = null;
            this.status = 0;
            this.remark = null;
        }
        /// <summary>
        /// 从另一个对象复制属性值过来，不包含主键ID
        /// </summary>
        /// <param name="model">从哪个对象复制</param>
        public void Copy(MReportAccount model)
        {
            // A null source is ignored and leaves this object as it was.
            bool flag = model != null;
            if (flag)
            {
                // Assigning through the properties raises seven PropertyChanged events, one per
                // field in this order, even for values that already match.
                this.CrmAdwordsID = model.CrmAdwordsID;
                this.CompanyName = model.CompanyName;
                this.IsSendSms = model.IsSendSms;
                this.EmailTemplate = model.EmailTemplate;
                this.IsIgnore = model.IsIgnore;
                this.Status = model.Status;
                this.Remark = model.Remark;
            }
        }
        #endregion
        //定义构造函数
        static MReportAccount()
        {
            // Runs once, before the type is first used, so TableName is set before any caller can
            // read it.
            MReportAccount.TableName = "T_MReport_Account";
        }
    }
}
