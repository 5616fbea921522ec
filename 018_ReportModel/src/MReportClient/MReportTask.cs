/*
 * Represents one report export task as an object that data-binding clients can observe: the
 * account, report type, date range, JSON details, target file name and extension, creation time,
 * status and remark. Each public property stores its field and then raises PropertyChanged, while
 * the Set/Get methods take or return the raw values, touch the fields directly and never notify.
 * Create silently returns all fields to their defaults, Copy replays another task's values through
 * the properties, and TableName links the type to its table.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Pro.Common;

namespace Report.Model.MReportClient
{
    /// <summary>
    /// 报告导出任务
    /// </summary>
    public class MReportTask : INotifyPropertyChanged
    {
        #region Column Name
        /// <summary>
        /// The strings start as null, the numbers as zero and the dates as default(DateTime), which
        /// are the same values that Create writes back.
        /// </summary>
        private string _TaskUuid;
        private long _AccountID;
        private int _ReportType;
        private DateTime _ReportStartDate;
        private DateTime _ReportEndDate;
        private string _ReportDetails;
        private string _FileName;
        private string _FileExtension;
        private DateTime _TaskCreateTime;
        private int _TaskStatus;
        private string _Remark;
        #endregion
        #region Property
        /// <summary>
        /// 报告任务唯一标识
        /// </summary>		
        public string TaskUuid
        {
            get
            {
                return this._TaskUuid;
            }
            // The field is assigned before the event fires, so a handler that reads TaskUuid sees
            // the new value; every setter here follows that order and notifies even when the value
            // did not change.
            set
            {
                _TaskUuid = value;
                this.NotifyPropertyChanged("TaskUuid");
            }
        }
        /// <summary>
        /// 账户ID
        /// </summary>		
        public long AccountID
        {
            get
            {
                return this._AccountID;
            }
            set
            {
                _AccountID = value;
                this.NotifyPropertyChanged("AccountID");
            }
        }
        /// <summary>
        /// 报告类型
        /// </summary>		
        public int ReportType
        {
            get
            {
                return this._ReportType;
            }
            set
            {
                _ReportType = value;
                this.NotifyPropertyChanged("ReportType");
            }
        }
        /// <summary>
        /// 报告开始日期
        /// </summary>		
        public DateTime ReportStartDate
        {
            get
            {
                return this._ReportStartDate;
            }
            set
            {
                _ReportStartDate = value;
                this.NotifyPropertyChanged("ReportStartDate");
            }
        }
        /// <summary>
        /// 报告结束日期
        /// </summary>		
        public DateTime ReportEndDate
        {
            get
            {
                return this._ReportEndDate;
            }
            // No check keeps ReportEndDate at or after ReportStartDate; the two dates can be set
            // in either order, and either one may stay at DateTime.MinValue.
            set
            {
                _ReportEndDate = value;
                this.NotifyPropertyChanged("ReportEndDate");
            }
        }
        /// <summary>
        /// 报告详情，存储结构化的JSON
        /// </summary>		
        public string ReportDetails
        {
            get
            {
                return this._ReportDetails;
            }
            // The JSON text is stored as given; nothing here parses or validates it, and null is
            // accepted.
            set
            {
                _ReportDetails = value;
                this.NotifyPropertyChanged("ReportDetails");
            }
        }
        /// <summary>
        /// 下载完成后保存文件的文件名
        /// </summary>		
        public string FileName
        {
            get
            {
                return this._FileName;
            }
            set
            {
                _FileName = value;
                this.NotifyPropertyChanged("FileName");
            }
        }
        /// <summary>
        /// 文件后缀
        /// </summary>		
        public string FileExtension
        {
            get
            {
                return this._FileExtension;
            }
            set
            {
                _FileExtension = value;
                this.NotifyPropertyChanged("FileExtension");
            }
        }
        /// <summary>
        /// 任务创建时间
        /// </summary>		
        public DateTime TaskCreateTime
        {
            get
            {
                return this._TaskCreateTime;
            }
            set
            {
                _TaskCreateTime = value;
                this.NotifyPropertyChanged("TaskCreateTime");
            }
        }
        /// <summary>
        /// 任务状态
        /// </summary>		
        public int TaskStatus
        {
            get
            {
                return this._TaskStatus;
            }
            // TaskStatus and ReportType are plain ints with no range check, so any value,
            // negatives included, is stored.
            set
            {
                _TaskStatus = value;
                this.NotifyPropertyChanged("TaskStatus");
            }
        }
        /// <summary>
        /// 备注
        /// </summary>		
        public string Remark
        {
            get
            {
                return this._Remark;
            }
            set
            {
                _Remark = value;
                this.NotifyPropertyChanged("Remark");
            }
        }
        #endregion
        #region SetAndGet
        /// <summary>
        /// These setters unbox, so the value must be exactly of the field's type: a boxed int given
        /// to SetAccountID or a boxed long given to SetReportType throws InvalidCastException, and
        /// null throws NullReferenceException for the value-type fields. The string setters accept
        /// null but throw InvalidCastException for any non-string. None of them raise
        /// PropertyChanged, so bound views do not refresh.
        /// </summary>
        public virtual void SetTaskUuid(object value) { this._TaskUuid = (string)value; }
        public virtual void SetAccountID(object value) { this._AccountID = (long)value; }
        public virtual void SetReportType(object value) { this._ReportType = (int)value; }
        public virtual void SetReportStartDate(object value) { this._ReportStartDate = (DateTime)value; }
        public virtual void SetReportEndDate(object value) { this._ReportEndDate = (DateTime)value; }
        public virtual void SetReportDetails(object value) { this._ReportDetails = (string)value; }
        public virtual void SetFileName(object value) { this._FileName = (string)value; }
        public virtual void SetFileExtension(object value) { this._FileExtension = (string)value; }
        public virtual void SetTaskCreateTime(object value) { this._TaskCreateTime = (DateTime)value; }
        public virtual void SetTaskStatus(object value) { this._TaskStatus = (int)value; }
        public virtual void SetRemark(object value) { this._Remark = (string)value; }
        /// <summary>
        /// The getters return the fields as stored, with no event and no conversion, so they give
        /// the same values as the matching properties.
        /// </summary>
        public virtual string GetTaskUuid() { return this._TaskUuid; }
        public virtual long GetAccountID() { return this._AccountID; }
        public virtual int GetReportType() { return this._ReportType; }
        public virtual DateTime GetReportStartDate() { return this._ReportStartDate; }
        public virtual DateTime GetReportEndDate() { return this._ReportEndDate; }
        public virtual string GetReportDetails() { return this._ReportDetails; }
        public virtual string GetFileName() { return this._FileName; }
        public virtual string GetFileExtension() { return this._FileExtension; }
        public virtual DateTime GetTaskCreateTime() { return this._TaskCreateTime; }
        public virtual int GetTaskStatus() { return this._TaskStatus; }
        public virtual string GetRemark() { return this._Remark; }
        #endregion
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event synchronously on the caller's thread with the given name, and does
        /// nothing if no handler is attached; the name is not checked against the real property
        /// names.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
        #region DevelopmentMethod
        /// <summary>
        /// 设置所有属性初始化值
        /// </summary>
        public void Create()
        {
            // Every field is reset without raising any event, so a view bound to this object keeps
            // showing the old values until some property is set again.
            this._TaskUuid = null;
            this._AccountID = 0;
            this._ReportType = 0;
            this._ReportStartDate = default(DateTime);
            this._ReportEndDate = default(DateTime);
            this._ReportDetails = null;
            this._FileName = null;
            this._FileExtension = null;
            this._TaskCreateTime = default(DateTime);
            this._TaskStatus = 0;
            this._Remark = null;
        }
        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="model"></param>
        public void Copy(MReportTask model)
        {
            // A null model is ignored. Otherwise each of the eleven properties is assigned through
            // its setter in declaration order, which gives eleven PropertyChanged events; the
            // string fields end up sharing the same immutable string instances as the source.
            if (model != null)
            {
                this.TaskUuid = model.TaskUuid;
                this.AccountID = model.AccountID;
                this.ReportType = model.ReportType;
                this.ReportStartDate = model.ReportStartDate;
                this.ReportEndDate = model.ReportEndDate;
                this.ReportDetails = model.ReportDetails;
                this.FileName = model.FileName;
                this.FileExtension = model.FileExtension;
                this.TaskCreateTime = model.TaskCreateTime;
                this.TaskStatus = model.TaskStatus;
                this.Remark = model.Remark;
            }
        }
        /// <summary>
        /// Because it is static and readonly, the name is read once, when the type is initialized,
        /// and is shared by all instances.
        /// </summary>
        public static readonly string TableName=ReportDB.TableName.ReportTables.JW_ReportTask;
        #endregion
    }
}
