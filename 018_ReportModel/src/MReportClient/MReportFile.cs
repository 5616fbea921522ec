/*
 * Holds one generated report file row as a bindable model, built like the account model.
 * Properties raise PropertyChanged after storing a value, and virtual Set/Get pairs touch the
 * backing fields with no notification. Create clears everything silently, and Copy assigns through
 * the properties. Unlike the account model, most text setters turn null into an empty string and
 * accept any object via ToString, while the number and date setters still demand an exact boxed
 * type. Public string constants give each column's name, matching the property names, and the
 * static constructor fixes the table name.
 */
using log4net;
using Pro.Common;
using System;
namespace Report.Model.MReportClient
{
    /// <summary>
	/// 报表文件生成列表 (建表时注意表名T_MReport_File，不要重复，因为有PG、MSSQL，所以不用哪些可能重名的保留字理由，只需要知道哪些是Oracle的保留字)
	/// </summary>
    public class MReportFile : System.ComponentModel.INotifyPropertyChanged
    {
        #region Model变量
        /// <summary>
        /// 字段FileUuid( nvarchar, 0) 
        /// </summary>
        public string FileUuid
        {
            get
            {
                return this.fileUuid;
            }
            set
            {
                this.fileUuid = value;
                // The notification follows the store, so handlers read the new value; there is no
                // equality check, so assigning the same value still fires.
                NotifyPropertyChanged("FileUuid");
            }
        }

        /// <summary>
        /// 字段AccountID( bigint, 0) 
        /// </summary>
        public long AccountID
        {
            get
            {
                return this.accountID;
            }
            set
            {
                this.accountID = value;
                NotifyPropertyChanged("AccountID");
            }
        }

        /// <summary>
        /// 字段AccountName( varchar, 0) 
        /// </summary>
        public string AccountName
        {
            get
            {
                return this.accountName;
            }
            set
            {
                this.accountName = value;
                NotifyPropertyChanged("AccountName");
            }
        }

        /// <summary>
        /// 字段DeviceType( PlatformDeviceType, 0) 终端类型
        /// </summary>
        public int DeviceType
        {
            get
            {
                return this.deviceType;
            }
            set
            {
                this.deviceType = value;
                NotifyPropertyChanged("DeviceType");
            }
        }

        /// <summary>
        /// 字段ReportStartDate( datetime, 0) 
        /// </summary>
        public DateTime ReportStartDate
        {
            get
            {
                return this.reportStartDate;
            }
            set
            {
                // Stored as given, with no check that it falls before ReportEndDate and no change
                // to its Kind.
                this.reportStartDate = value;
                NotifyPropertyChanged("ReportStartDate");
            }
        }

        /// <summary>
        /// 字段ReportEndDate( datetime, 0) 
        /// </summary>
        public DateTime ReportEndDate
        {
            get
            {
                return this.reportEndDate;
            }
            set
            {
                this.reportEndDate = value;
                NotifyPropertyChanged("ReportEndDate");
            }
        }

        /// <summary>
        /// 字段ReportType
        /// </summary>
        public int ReportType
        {
            get
            {
                return this.reportType;
            }
            set
            {
                this.reportType = value;
                NotifyPropertyChanged("ReportType");
            }
        }

        /// <summary>
        /// 字段ReportDetails( varchar, 0) 
        /// </summary>
        public string ReportDetails
        {
            get
            {
                return this.reportDetails;
            }
            set
            {
                this.reportDetails = value;
                NotifyPropertyChanged("ReportDetails");
            }
        }

        /// <summary>
        /// 字段FileName( varchar, 0) 
        /// </summary>
        public string FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
                NotifyPropertyChanged("FileName");
            }
        }

        /// <summary>
        /// 字段FileExtension( varchar, 0) 
        /// </summary>
        public string FileExtension
        {
            get
            {
                return this.fileExtension;
            }
            set
            {
                this.fileExtension = value;
                NotifyPropertyChanged("FileExtension");
            }
        }

        /// <summary>
        /// 字段FileCreateTime( datetime, 0) 
        /// </summary>
        public DateTime FileCreateTime
        {
            get
            {
                return this.fileCreateTime;
            }
            set
            {
                // Stored exactly as given; nothing here stamps it with the current time.
                this.fileCreateTime = value;
                NotifyPropertyChanged("FileCreateTime");
            }
        }

        /// <summary>
        /// 字段FileStatus
        /// </summary>
        public int FileStatus
        {
            get
            {
                return this.fileStatus;
            }
            set
            {
                this.fileStatus = value;
                NotifyPropertyChanged("FileStatus");
            }
        }

        /// <summary>
        /// 字段FileSendTime( datetime, 0) 
        /// </summary>
        public DateTime FileSendTime
        {
            get
            {
                return this.fileSendTime;
            }
            set
            {
                this.fileSendTime = value;
                NotifyPropertyChanged("FileSendTime");
            }
        }

        /// <summary>
        /// 字段FileSendDetails( varchar, 0) 
        /// </summary>
        public string FileSendDetails
        {
            get
            {
                return this.fileSendDetails;
            }
            set
            {
                this.fileSendDetails = value;
                NotifyPropertyChanged("FileSendDetails");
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
        /// Unlike the other text setters, this one casts, so null stays null and a non-string
        /// argument throws InvalidCastException instead of being converted.
        /// </summary>
        public virtual void SetFileUuid(object value)
        {
            this.fileUuid = (string)value;
        }
        public virtual void SetAccountID(object value)
        {
            // Unboxing needs a boxed long exactly: a boxed int 7 throws InvalidCastException even
            // though 7 fits, and null throws NullReferenceException.
            this.accountID = (long)value;
        }
        public virtual void SetAccountName(object value)
        {
            // Null becomes an empty string, and any other object is stored as its ToString text;
            // for example, a boxed int 42 gives "42". No notification is raised.
            this.accountName = ((value == null) ? "" : value.ToString());
        }
        public virtual void SetDeviceType(object value)
        {
            // An exact boxed int is required; a null argument throws rather than storing 0.
            this.deviceType = (int)value;
        }
        public virtual void SetReportStartDate(object value)
        {
            // Unboxing to DateTime: null throws NullReferenceException, and a string holding a
            // date throws InvalidCastException, since no parsing takes place.
            this.reportStartDate = (DateTime)value;
        }
        public virtual void SetReportEndDate(object value)
        {
            this.reportEndDate = (DateTime)value;
        }
        public virtual void SetReportType(object value)
        {
            // The value is stored as a plain int; nothing here limits which report types are
            // accepted.
            this.reportType = (int)value;
        }
        public virtual void SetReportDetails(object value)
        {
            // Same null-to-empty rule as AccountName, so right after this call GetReportDetails
            // does not return null.
            this.reportDetails = ((value == null) ? "" : value.ToString());
        }
        public virtual void SetFileName(object value)
        {
            this.fileName = ((value == null) ? "" : value.ToString());
        }
        public virtual void SetFileExtension(object value)
        {
            this.fileExtension = ((value == null) ? "" : value.ToString());
        }
        public virtual void SetFileCreateTime(object value)
        {
            this.fileCreateTime = (DateTime)value;
        }
        public virtual void SetFileStatus(object value)
        {
            // FileStatus is a plain int with no range check here.
            this.fileStatus = (int)value;
        }
        public virtual void SetFileSendTime(object value)
        {
            // Same exact-type rule as the other date setters: only a boxed DateTime is accepted.
            this.fileSendTime = (DateTime)value;
        }
        public virtual void SetFileSendDetails(object value)
        {
            this.fileSendDetails = ((value == null) ? "" : value.ToString());
        }
        public virtual void SetRemark(object value)
        {
            // Null becomes empty here, in contrast to Create, which sets remark back to null.
            this.remark = ((value == null) ? "" : value.ToString());
        }
        /// <summary>
        /// The getters return the backing fields directly, so they see values written either by the
        /// properties or by the Set methods.
        /// </summary>
        public virtual string GetFileUuid()
        {
            return this.fileUuid;
        }
        public virtual long GetAccountID()
        {
            return this.accountID;
        }
        public virtual string GetAccountName()
        {
            return this.accountName;
        }
        public virtual int GetDeviceType()
        {
            return this.deviceType;
        }
        public virtual DateTime GetReportStartDate()
        {
            return this.reportStartDate;
        }
        public virtual DateTime GetReportEndDate()
        {
            return this.reportEndDate;
        }
        public virtual int GetReportType()
        {
            return this.reportType;
        }
        public virtual string GetReportDetails()
        {
            return this.reportDetails;
        }
        public virtual string GetFileName()
        {
            return this.fileName;
        }
        public virtual string GetFileExtension()
        {
            return this.fileExtension;
        }
        public virtual DateTime GetFileCreateTime()
        {
            return this.fileCreateTime;
        }
        public virtual int GetFileStatus()
        {
            return this.fileStatus;
        }
        public virtual DateTime GetFileSendTime()
        {
            return this.fileSendTime;
        }
        public virtual string GetFileSendDetails()
        {
            return this.fileSendDetails;
        }
        public virtual string GetRemark()
        {
            return this.remark;
        }

        private string fileUuid;
        private long accountID;
        private string accountName;
        private int deviceType;
        private DateTime reportStartDate;
        private DateTime reportEndDate;
        private int reportType;
        private string reportDetails;
        private string fileName;
        private string fileExtension;
        private DateTime fileCreateTime;
        private int fileStatus;
        private DateTime fileSendTime;
        private string fileSendDetails;
        private string remark;
        #endregion Model变量

        /// <summary>
        /// Assigned once in the static constructor and readonly afterwards.
        /// </summary>
        public static readonly string TableName;

        /// <summary>
        /// 列名
        /// </summary>
        public const string FILEUUID = "FileUuid";
        /// <summary>
        /// Each constant's text equals the matching property name, so the same string matches both
        /// the column and the name sent with PropertyChanged.
        /// </summary>
        public const string ACCOUNTID = "AccountID";
        public const string ACCOUNTNAME = "AccountName";
        public const string DEVICETYPE = "DeviceType";
        public const string REPORTSTARTDATE = "ReportStartDate";
        public const string REPORTENDDATE = "ReportEndDate";
        public const string REPORTTYPE = "ReportType";
        public const string REPORTDETAILS = "ReportDetails";
        public const string FILENAME = "FileName";
        public const string FILEEXTENSION = "FileExtension";
        public const string FILECREATETIME = "FileCreateTime";
        public const string FILESTATUS = "FileStatus";
        public const string FILESENDTIME = "FileSendTime";
        public const string FILESENDDETAILS = "FileSendDetails";
        public const string REMARK = "Remark";

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called by every property setter; with no subscribers it does nothing.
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
            // Text fields are reset to null, not to the empty string the Set methods use, so a
            // value read after Create can be null. Dates go to DateTime.MinValue, and no event is
            // raised.
            this.fileUuid = null;
            this.accountID = 0L;
            this.accountName = null;
            this.deviceType = 0;
            this.reportStartDate = default(DateTime);
            this.reportEndDate = default(DateTime);
            this.reportType = 0;
            this.reportDetails = null;
            this.fileName = null;
            this.fileExtension = null;
            this.fileCreateTime = default(DateTime);
            this.fileStatus = 0;
            this.fileSendTime = default(DateTime);
            this.fileSendDetails = null;
            this.remark = null;
        }
        /// <summary>
        /// 从另一个对象复制属性值过来
        /// </summary>
        /// <param name="model">从哪个对象复制</param>
        public void Copy(MReportFile model)
        {
            // A null source is ignored and leaves this object unchanged.
            bool flag = model != null;
            if (flag)
            {
                // Each assignment goes through a property, so fifteen PropertyChanged events fire
                // in field order. FileUuid is copied too, and text is passed on as-is, so a null
                // in the source stays null here.
                this.FileUuid = model.FileUuid;
                this.AccountID = model.AccountID;
                this.AccountName = model.AccountName;
                this.DeviceType = model.DeviceType;
                this.ReportStartDate = model.ReportStartDate;
                this.ReportEndDate = model.ReportEndDate;
                this.ReportType = model.ReportType;
                this.ReportDetails = model.ReportDetails;
                this.FileName = model.FileName;
                this.FileExtension = model.FileExtension;
                this.FileCreateTime = model.FileCreateTime;
                this.FileStatus = model.FileStatus;
                this.FileSendTime = model.FileSendTime;
                this.FileSendDetails = model.FileSendDetails;
                this.Remark = model.Remark;
            }
        }
        #endregion
        //定义构造函数
        static MReportFile()
        {
            // Runs once, before the type is first used, so TableName is set before any caller can
            // read it.
            MReportFile.TableName = "T_MReport_File";
        }
    }
}
