using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_LogRpt 表（报告数据）：列见 TableColumn.CLogRpt
    /// </summary>
    public class JW_LogRpt : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_LogRpt";

        private DateTime _ReportDate;
        public virtual DateTime ReportDate
        {
            get { return _ReportDate; }
            set
            {
                _ReportDate = value;
                NotifyPropertyChanged("ReportDate");
            }
        }

        private int _Status;
        public virtual int Status
        {
            get { return _Status; }
            set
            {
                _Status = value;
                NotifyPropertyChanged("Status");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public virtual void Copy(JW_LogRpt aSource)
        {
            if (aSource == null)
                return;

            ReportDate = aSource.ReportDate;
            Status = aSource.Status;
        }

        public virtual void SqlSetReportDate(object value)
        {
            _ReportDate = (DateTime)Convert.ToDateTime(value);
        }

        public virtual void SqlSetStatus(object value)
        {
            _Status = (Int32)Convert.ToInt32(value);
        }

        public virtual DateTime SqlGetReportDate()
        {
            return _ReportDate;
        }

        public virtual Int32 SqlGetStatus()
        {
            return _Status;
        }
    }
}
