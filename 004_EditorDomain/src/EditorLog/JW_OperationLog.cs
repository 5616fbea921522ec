using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorLog
{
    /// <summary>
    /// JW_OperationLog 表（操作日志库）：列见 TableColumn.COperationLog
    /// </summary>
    public class JW_OperationLog : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_OperationLog";
        public static readonly List<String> Primarykey = new List<String>() { "UUID" };

        private long _UUID;
        public virtual long UUID
        {
            get { return _UUID; }
            set
            {
                _UUID = value;
                NotifyPropertyChanged("UUID");
            }
        }

        private long _AccountId;
        public virtual long AccountId
        {
            get { return _AccountId; }
            set
            {
                _AccountId = value;
                NotifyPropertyChanged("AccountId");
            }
        }

        private string _AccountName;
        public virtual string AccountName
        {
            get { return _AccountName; }
            set
            {
                _AccountName = value;
                NotifyPropertyChanged("AccountName");
            }
        }

        private EFunctionType _Function;
        public virtual EFunctionType Function
        {
            get { return _Function; }
            set
            {
                _Function = value;
                NotifyPropertyChanged("Function");
            }
        }

        private DateTime _ModificationTime;
        public virtual DateTime ModificationTime
        {
            get { return _ModificationTime; }
            set
            {
                _ModificationTime = value;
                NotifyPropertyChanged("ModificationTime");
            }
        }

        private string _Remarks;
        public virtual string Remarks
        {
            get { return _Remarks; }
            set
            {
                _Remarks = value;
                NotifyPropertyChanged("Remarks");
            }
        }

        private string _Tag;
        public virtual string Tag
        {
            get { return _Tag; }
            set
            {
                _Tag = value;
                NotifyPropertyChanged("Tag");
            }
        }

        private string _LogData;
        public virtual string LogData
        {
            get { return _LogData; }
            set
            {
                _LogData = value;
                NotifyPropertyChanged("LogData");
            }
        }

        private string _LogFileName;
        public virtual string LogFileName
        {
            get { return _LogFileName; }
            set
            {
                _LogFileName = value;
                NotifyPropertyChanged("LogFileName");
            }
        }

        private ELogUpLoadStaus _IsUpLoaded;
        public virtual ELogUpLoadStaus IsUpLoaded
        {
            get { return _IsUpLoaded; }
            set
            {
                _IsUpLoaded = value;
                NotifyPropertyChanged("IsUpLoaded");
            }
        }

        private string _Guid;
        public virtual string Guid
        {
            get { return _Guid; }
            set
            {
                _Guid = value;
                NotifyPropertyChanged("Guid");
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

        public virtual void Copy(JW_OperationLog aSource)
        {
            if (aSource == null)
                return;

            UUID = aSource.UUID;
            AccountId = aSource.AccountId;
            AccountName = aSource.AccountName;
            Function = aSource.Function;
            ModificationTime = aSource.ModificationTime;
            Remarks = aSource.Remarks;
            Tag = aSource.Tag;
            LogData = aSource.LogData;
            LogFileName = aSource.LogFileName;
            IsUpLoaded = aSource.IsUpLoaded;
            Guid = aSource.Guid;
        }

        public virtual void SqlSetUUID(object value)
        {
            _UUID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetAccountId(object value)
        {
            _AccountId = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetAccountName(object value)
        {
            _AccountName = (String)Convert.ToString(value);
        }

        public virtual void SqlSetFunction(object value)
        {
            _Function = (EFunctionType)Convert.ToInt32(value);
        }

        public virtual void SqlSetModificationTime(object value)
        {
            _ModificationTime = (DateTime)Convert.ToDateTime(value);
        }

        public virtual void SqlSetRemarks(object value)
        {
            _Remarks = (String)Convert.ToString(value);
        }

        public virtual void SqlSetTag(object value)
        {
            _Tag = (String)Convert.ToString(value);
        }

        public virtual void SqlSetLogData(object value)
        {
            _LogData = (String)Convert.ToString(value);
        }

        public virtual void SqlSetLogFileName(object value)
        {
            _LogFileName = (String)Convert.ToString(value);
        }

        public virtual void SqlSetIsUpLoaded(object value)
        {
            _IsUpLoaded = (ELogUpLoadStaus)Convert.ToInt32(value);
        }

        public virtual void SqlSetGuid(object value)
        {
            _Guid = (String)Convert.ToString(value);
        }

        public virtual Int64 SqlGetUUID()
        {
            return _UUID;
        }

        public virtual Int64 SqlGetAccountId()
        {
            return _AccountId;
        }

        public virtual String SqlGetAccountName()
        {
            return _AccountName;
        }

        public virtual Int16 SqlGetFunction()
        {
            return (Int16)_Function;
        }

        public virtual DateTime SqlGetModificationTime()
        {
            return _ModificationTime;
        }

        public virtual String SqlGetRemarks()
        {
            return _Remarks;
        }

        public virtual String SqlGetTag()
        {
            return _Tag;
        }

        public virtual String SqlGetLogData()
        {
            return _LogData;
        }

        public virtual String SqlGetLogFileName()
        {
            return _LogFileName;
        }

        public virtual Int16 SqlGetIsUpLoaded()
        {
            return (Int16)_IsUpLoaded;
        }

        public virtual String SqlGetGuid()
        {
            return _Guid;
        }
    }
}
