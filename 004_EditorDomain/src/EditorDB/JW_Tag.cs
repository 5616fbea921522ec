using System;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_Tag 表：列见 TableColumn.CTag
    /// </summary>
    public class JW_Tag : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_Tag";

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

        private EDataType _DataType;
        /// <summary>
        /// 数据类型
        /// </summary>
        public virtual EDataType DataType
        {
            get { return _DataType; }
            set
            {
                _DataType = value;
                NotifyPropertyChanged("DataType");
            }
        }

        private ETagType _Tag;
        public virtual ETagType Tag
        {
            get { return _Tag; }
            set
            {
                _Tag = value;
                NotifyPropertyChanged("Tag");
            }
        }

        private string _LocalStatus;
        /// <summary>
        /// 本地操作状态
        /// </summary>
        public virtual string LocalStatus
        {
            get { return _LocalStatus; }
            set
            {
                _LocalStatus = value;
                NotifyPropertyChanged("LocalStatus");
            }
        }

        private int _RepeatStatus;
        /// <summary>
        /// 重复状态
        /// </summary>
        public virtual int RepeatStatus
        {
            get { return _RepeatStatus; }
            set
            {
                _RepeatStatus = value;
                NotifyPropertyChanged("RepeatStatus");
            }
        }

        private long _GroupUUID;
        public virtual long GroupUUID
        {
            get { return _GroupUUID; }
            set
            {
                _GroupUUID = value;
                NotifyPropertyChanged("GroupUUID");
            }
        }

        private long _PlanUUID;
        public virtual long PlanUUID
        {
            get { return _PlanUUID; }
            set
            {
                _PlanUUID = value;
                NotifyPropertyChanged("PlanUUID");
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

        public virtual Int64 SqlGetUUID()
        {
            return _UUID;
        }

        public virtual Int32 SqlGetDataType()
        {
            return (Int32)_DataType;
        }

        public virtual Int16 SqlGetTag()
        {
            return (Int16)_Tag;
        }

        public virtual String SqlGetLocalStatus()
        {
            return _LocalStatus;
        }

        public virtual Int32 SqlGetRepeatStatus()
        {
            return _RepeatStatus;
        }

        public virtual Int64 SqlGetGroupUUID()
        {
            return _GroupUUID;
        }

        public virtual Int64 SqlGetPlanUUID()
        {
            return _PlanUUID;
        }
    }
}
