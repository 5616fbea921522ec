/*
 * Holds the data shapes of report work: a mutable task record carrying its type, config, state,
 * account and result file, a small result holder with data, error text and status, and a row of
 * the ReportDay table. The row type keeps its three values in private fields. Its public
 * properties raise PropertyChanged on every set, while the Set methods write the fields silently
 * and Create resets them silently, so only property writes and Copy reach bound listeners.
 */
using System;
using System.ComponentModel;
using Editor.Domain.SQL.Model;
using Report.Model.MReportClient;

namespace Report.Model
{
    /// <summary>
    /// 报表任务
    /// </summary>
    public class TaskMate
    {
        /// <summary>
        /// 报表类型
        /// </summary>
        public ReportType TaskReportType;

        /// <summary>
        /// 报表配置
        /// </summary>
        public object TaskReportConfig;

        /// <summary>
        /// 取消任务
        /// </summary>
        public bool TaskCancel;

        /// <summary>
        /// 任务是否成功
        /// </summary>
        public bool TaskIsSucc;

        /// <summary>
        /// 任务UUID
        /// </summary>
        public string TaskUuid = "";

        /// <summary>
        /// 账户ID
        /// </summary>
        public long TaskAccountID;

        /// <summary>
        /// 任务状态
        /// </summary>
        public ReportTaskState TaskState = ReportTaskState.Pause;

        /// <summary>
        /// 任务备注
        /// </summary>
        public string TaskRemark = "";

        /// <summary>
        /// 任务状态回调
        /// </summary>
        public Action<TaskMate> TaskStatusCallback;

        /// <summary>
        /// 报表文件
        /// </summary>
        public MReportClient.MReportFile ReportFileInfo = new MReportClient.MReportFile();
    }

    /// <summary>
    /// Carries one operation's outcome; ErrorMessage starts as an empty string rather than null,
    /// while Data starts null.
    /// </summary>
    public class ActionResult
    {
        public string Data;
        public string ErrorMessage = "";
        public ResultStatus Status;
    }


    /// <summary>
    /// A bindable row of the ReportDay table; column names are kept both as f-prefixed constants
    /// and in the nested _Column class, with equal text.
    /// </summary>
    public class MReportDay : INotifyPropertyChanged
    {
        /// <summary>
        /// 表名
        /// </summary>
        public static readonly string TableName = "ReportDay";

        /// <summary>
        /// 列名
        /// </summary>
        public const string fRType = "RType";
        public const string fRDateTime = "RDateTime";

        /// <summary>
        /// 列名
        /// </summary>
        public static class _Column
        {
            public const string RType = "RType";
            public const string RDateTime = "RDateTime";
        }

        /// <summary>
        /// 通知变更
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 定义方法：实施通知事件
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            // With no subscriber the event field is null, and raising it would throw a
            // NullReferenceException.
            if (this.PropertyChanged != null)
            {  //如果有绑定，就会通知
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        private long rType;
        /// <summary>
        /// 类型
        /// </summary>
        public long RType
        {
            get { return rType; }
            // Notifies on every assignment, even when the new value equals the old one.
            set { rType = value; NotifyPropertyChanged("RType"); }
        }

        private DateTime rDateTime;
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime RDateTime
        {
            get { return rDateTime; }
            set { rDateTime = value; NotifyPropertyChanged("RDateTime"); }
        }

        private long deviceType;
        /// <summary>
        /// 终端类型
        /// </summary>
        public long DeviceType
        {
            get { return deviceType; }
            set { deviceType = value; NotifyPropertyChanged("DeviceType"); }
        }

        /// <summary>
        /// Unboxing needs exactly a boxed long: a boxed int such as (object)5 throws
        /// InvalidCastException, and null throws NullReferenceException. These setters skip
        /// NotifyPropertyChanged, so bound views are not told of the change.
        /// </summary>
        public virtual void SetRType(object value)
        {
            rType = (long)value;
        }

        public virtual void SetRDateTime(object value)
        {
            rDateTime = (DateTime)value;
        }

        public virtual void SetDeviceType(object value)
        {
            deviceType = (long)value;
        }


        public virtual long GetRType()
        {
            return this.rType;
        }

        public virtual DateTime GetRDateTime()
        {
            return this.rDateTime;
        }

        public virtual long GetDeviceType()
        {
            return this.deviceType;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Create()
        {
            rType = 0;
            // Zero ticks, equal to DateTime.MinValue; like the other two resets it writes the
            // field directly and raises no notification.
            rDateTime = new DateTime(0);
            deviceType = 0;
        }


        /// <summary>
        /// 复制对象值
        /// </summary>
        public void Copy(MReportDay model)
        {
            // A null model leaves this row unchanged; otherwise each value goes through its
            // property, so three PropertyChanged events fire in the order RType, RDateTime,
            // DeviceType.
            if (model != null)
            {
                this.RType = model.RType;
                this.RDateTime = model.RDateTime;
                this.DeviceType = model.DeviceType;
            } 
        }

    }
}
