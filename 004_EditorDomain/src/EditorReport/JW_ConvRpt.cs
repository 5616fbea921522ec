using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorReport
{
    /// <summary>
    /// JW_ConvRpt 表（报告库）：列见 TableColumn.CConvRpt
    /// </summary>
    public class JW_ConvRpt : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_ConvRpt";

        private long _KeywordID;
        public virtual long KeywordID
        {
            get { return _KeywordID; }
            set
            {
                _KeywordID = value;
                NotifyPropertyChanged("KeywordID");
            }
        }

        private long _PlanID;
        public virtual long PlanID
        {
            get { return _PlanID; }
            set
            {
                _PlanID = value;
                NotifyPropertyChanged("PlanID");
            }
        }

        private long _GroupID;
        public virtual long GroupID
        {
            get { return _GroupID; }
            set
            {
                _GroupID = value;
                NotifyPropertyChanged("GroupID");
            }
        }

        private long _IdeaID;
        public virtual long IdeaID
        {
            get { return _IdeaID; }
            set
            {
                _IdeaID = value;
                NotifyPropertyChanged("IdeaID");
            }
        }

        private string _QueryWord;
        public virtual string QueryWord
        {
            get { return _QueryWord; }
            set
            {
                _QueryWord = value;
                NotifyPropertyChanged("QueryWord");
            }
        }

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

        private EDeviceType _DeviceType;
        public virtual EDeviceType DeviceType
        {
            get { return _DeviceType; }
            set
            {
                _DeviceType = value;
                NotifyPropertyChanged("DeviceType");
            }
        }

        private long _Conv;
        public virtual long Conv
        {
            get { return _Conv; }
            set
            {
                _Conv = value;
                NotifyPropertyChanged("Conv");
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

        private double _Reserved1;
        public virtual double Reserved1
        {
            get { return _Reserved1; }
            set
            {
                _Reserved1 = value;
                NotifyPropertyChanged("Reserved1");
            }
        }

        private double _Reserved2;
        public virtual double Reserved2
        {
            get { return _Reserved2; }
            set
            {
                _Reserved2 = value;
                NotifyPropertyChanged("Reserved2");
            }
        }

        private double _Reserved3;
        public virtual double Reserved3
        {
            get { return _Reserved3; }
            set
            {
                _Reserved3 = value;
                NotifyPropertyChanged("Reserved3");
            }
        }

        private double _Reserved4;
        public virtual double Reserved4
        {
            get { return _Reserved4; }
            set
            {
                _Reserved4 = value;
                NotifyPropertyChanged("Reserved4");
            }
        }

        private double _Reserved5;
        public virtual double Reserved5
        {
            get { return _Reserved5; }
            set
            {
                _Reserved5 = value;
                NotifyPropertyChanged("Reserved5");
            }
        }

        private double _Reserved6;
        public virtual double Reserved6
        {
            get { return _Reserved6; }
            set
            {
                _Reserved6 = value;
                NotifyPropertyChanged("Reserved6");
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

        public virtual void Copy(JW_ConvRpt aSource)
        {
            if (aSource == null)
                return;

            KeywordID = aSource.KeywordID;
            PlanID = aSource.PlanID;
            GroupID = aSource.GroupID;
            IdeaID = aSource.IdeaID;
            QueryWord = aSource.QueryWord;
            ReportDate = aSource.ReportDate;
            DeviceType = aSource.DeviceType;
            Conv = aSource.Conv;
            LastUpdateTime = aSource.LastUpdateTime;
            Reserved1 = aSource.Reserved1;
            Reserved2 = aSource.Reserved2;
            Reserved3 = aSource.Reserved3;
            Reserved4 = aSource.Reserved4;
            Reserved5 = aSource.Reserved5;
            Reserved6 = aSource.Reserved6;
        }

        public virtual void SqlSetKeywordID(object value)
        {
            _KeywordID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetPlanID(object value)
        {
            _PlanID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetGroupID(object value)
        {
            _GroupID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetIdeaID(object value)
        {
            _IdeaID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetQueryWord(object value)
        {
            _QueryWord = (String)Convert.ToString(value);
        }

        public virtual void SqlSetReportDate(object value)
        {
            _ReportDate = (DateTime)Convert.ToDateTime(value);
        }

        public virtual void SqlSetDeviceType(object value)
        {
            _DeviceType = (EDeviceType)Convert.ToInt32(value);
        }

        public virtual void SqlSetConv(object value)
        {
            _Conv = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetLastUpdateTime(object value)
        {
            _LastUpdateTime = (DateTime)Convert.ToDateTime(value);
        }

        public virtual void SqlSetReserved1(object value)
        {
            _Reserved1 = Convert.ToDouble(value);
        }

        public virtual void SqlSetReserved2(object value)
        {
            _Reserved2 = Convert.ToDouble(value);
        }

        public virtual void SqlSetReserved3(object value)
        {
            _Reserved3 = Convert.ToDouble(value);
        }

        public virtual void SqlSetReserved4(object value)
        {
            _Reserved4 = Convert.ToDouble(value);
        }

        public virtual void SqlSetReserved5(object value)
        {
            _Reserved5 = Convert.ToDouble(value);
        }

        public virtual void SqlSetReserved6(object value)
        {
            _Reserved6 = Convert.ToDouble(value);
        }

        public virtual Int64 SqlGetKeywordID()
        {
            return _KeywordID;
        }

        public virtual Int64 SqlGetPlanID()
        {
            return _PlanID;
        }

        public virtual Int64 SqlGetGroupID()
        {
            return _GroupID;
        }

        public virtual Int64 SqlGetIdeaID()
        {
            return _IdeaID;
        }

        public virtual String SqlGetQueryWord()
        {
            return _QueryWord;
        }

        public virtual DateTime SqlGetReportDate()
        {
            return _ReportDate;
        }

        public virtual Int16 SqlGetDeviceType()
        {
            return (Int16)_DeviceType;
        }

        public virtual Int64 SqlGetConv()
        {
            return _Conv;
        }

        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _LastUpdateTime;
        }

        public virtual Double SqlGetReserved1()
        {
            return _Reserved1;
        }

        public virtual Double SqlGetReserved2()
        {
            return _Reserved2;
        }

        public virtual Double SqlGetReserved3()
        {
            return _Reserved3;
        }

        public virtual Double SqlGetReserved4()
        {
            return _Reserved4;
        }

        public virtual Double SqlGetReserved5()
        {
            return _Reserved5;
        }

        public virtual Double SqlGetReserved6()
        {
            return _Reserved6;
        }

        /// <summary>
        /// 表列（列名见 TableColumn.CConvRpt）
        /// </summary>
        public static readonly Editor.Domain.SQL.Model.SqlColumn Column_KeywordID = new Editor.Domain.SQL.Model.SqlColumn(Editor.Domain.EditorDB.TableColumn.CConvRpt.KeywordID);
        public static readonly Editor.Domain.SQL.Model.SqlColumn Column_PlanID = new Editor.Domain.SQL.Model.SqlColumn(Editor.Domain.EditorDB.TableColumn.CConvRpt.PlanID);
        public static readonly Editor.Domain.SQL.Model.SqlColumn Column_GroupID = new Editor.Domain.SQL.Model.SqlColumn(Editor.Domain.EditorDB.TableColumn.CConvRpt.GroupID);
        public static readonly Editor.Domain.SQL.Model.SqlColumn Column_IdeaID = new Editor.Domain.SQL.Model.SqlColumn(Editor.Domain.EditorDB.TableColumn.CConvRpt.IdeaID);
        public static readonly Editor.Domain.SQL.Model.SqlColumn Column_QueryWord = new Editor.Domain.SQL.Model.SqlColumn(Editor.Domain.EditorDB.TableColumn.CConvRpt.QueryWord);
        public static readonly Editor.Domain.SQL.Model.SqlColumn Column_ReportDate = new Editor.Domain.SQL.Model.SqlColumn(Editor.Domain.EditorDB.TableColumn.CConvRpt.ReportDate);
        public static readonly Editor.Domain.SQL.Model.SqlColumn Column_DeviceType = new Editor.Domain.SQL.Model.SqlColumn(Editor.Domain.EditorDB.TableColumn.CConvRpt.DeviceType);
        public static readonly Editor.Domain.SQL.Model.SqlColumn Column_Conv = new Editor.Domain.SQL.Model.SqlColumn(Editor.Domain.EditorDB.TableColumn.CConvRpt.Conv);
        public static readonly Editor.Domain.SQL.Model.SqlColumn Column_LastUpdateTime = new Editor.Domain.SQL.Model.SqlColumn(Editor.Domain.EditorDB.TableColumn.CConvRpt.LastUpdateTime);
        public static readonly Editor.Domain.SQL.Model.SqlColumn Column_Reserved1 = new Editor.Domain.SQL.Model.SqlColumn(Editor.Domain.EditorDB.TableColumn.CConvRpt.Reserved1);
        public static readonly Editor.Domain.SQL.Model.SqlColumn Column_Reserved2 = new Editor.Domain.SQL.Model.SqlColumn(Editor.Domain.EditorDB.TableColumn.CConvRpt.Reserved2);
        public static readonly Editor.Domain.SQL.Model.SqlColumn Column_Reserved3 = new Editor.Domain.SQL.Model.SqlColumn(Editor.Domain.EditorDB.TableColumn.CConvRpt.Reserved3);
        public static readonly Editor.Domain.SQL.Model.SqlColumn Column_Reserved4 = new Editor.Domain.SQL.Model.SqlColumn(Editor.Domain.EditorDB.TableColumn.CConvRpt.Reserved4);
        public static readonly Editor.Domain.SQL.Model.SqlColumn Column_Reserved5 = new Editor.Domain.SQL.Model.SqlColumn(Editor.Domain.EditorDB.TableColumn.CConvRpt.Reserved5);
        public static readonly Editor.Domain.SQL.Model.SqlColumn Column_Reserved6 = new Editor.Domain.SQL.Model.SqlColumn(Editor.Domain.EditorDB.TableColumn.CConvRpt.Reserved6);
    }
}
