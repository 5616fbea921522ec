using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorReport
{
    /// <summary>
    /// JW_DBInfo 表（报告库）：列见 TableColumn.CDBInfo
    /// </summary>
    public class JW_DBInfo : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_DBInfo";

        private string _Version;
        public virtual string Version
        {
            get { return _Version; }
            set
            {
                _Version = value;
                NotifyPropertyChanged("Version");
            }
        }

        private DateTime _LastUpdateTime;
        public virtual DateTime LastUpdateTime
        {
            get { return _LastUpdateTime; }
            set
            {
                _LastUpdateTime = value;
                NotifyPropertyChanged("LastUpdateTime");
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

        public virtual void Copy(JW_DBInfo aSource)
        {
            if (aSource == null)
                return;

            Version = aSource.Version;
            LastUpdateTime = aSource.LastUpdateTime;
        }

        public virtual void SqlSetVersion(object value)
        {
            _Version = (String)Convert.ToString(value);
        }

        public virtual void SqlSetLastUpdateTime(object value)
        {
            _LastUpdateTime = (DateTime)Convert.ToDateTime(value);
        }

        public virtual String SqlGetVersion()
        {
            return _Version;
        }

        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _LastUpdateTime;
        }
    }
}
