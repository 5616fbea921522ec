using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorUser
{
    /// <summary>
    /// JW_User 表（用户库）：列见 TableColumn.CUser
    /// </summary>
    public class JW_User : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_User";
        public static readonly List<String> Primarykey = new List<String>() { "ID" };

        private long _ID;
        public virtual long ID
        {
            get { return _ID; }
            set
            {
                _ID = value;
                NotifyPropertyChanged("ID");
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

        private string _LoginName;
        public virtual string LoginName
        {
            get { return _LoginName; }
            set
            {
                _LoginName = value;
                NotifyPropertyChanged("LoginName");
            }
        }

        private string _AgentName;
        public virtual string AgentName
        {
            get { return _AgentName; }
            set
            {
                _AgentName = value;
                NotifyPropertyChanged("AgentName");
            }
        }

        private string _AccessToken;
        public virtual string AccessToken
        {
            get { return _AccessToken; }
            set
            {
                _AccessToken = value;
                NotifyPropertyChanged("AccessToken");
            }
        }

        private string _RefreshToken;
        public virtual string RefreshToken
        {
            get { return _RefreshToken; }
            set
            {
                _RefreshToken = value;
                NotifyPropertyChanged("RefreshToken");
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

        public virtual void Copy(JW_User aSource)
        {
            if (aSource == null)
                return;

            ID = aSource.ID;
            AccountName = aSource.AccountName;
            LoginName = aSource.LoginName;
            AgentName = aSource.AgentName;
            AccessToken = aSource.AccessToken;
            RefreshToken = aSource.RefreshToken;
            LastUpdateTime = aSource.LastUpdateTime;
        }

        public virtual void SqlSetID(object value)
        {
            _ID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetAccountName(object value)
        {
            _AccountName = (String)Convert.ToString(value);
        }

        public virtual void SqlSetLoginName(object value)
        {
            _LoginName = (String)Convert.ToString(value);
        }

        public virtual void SqlSetAgentName(object value)
        {
            _AgentName = (String)Convert.ToString(value);
        }

        public virtual void SqlSetAccessToken(object value)
        {
            _AccessToken = (String)Convert.ToString(value);
        }

        public virtual void SqlSetRefreshToken(object value)
        {
            _RefreshToken = (String)Convert.ToString(value);
        }

        public virtual void SqlSetLastUpdateTime(object value)
        {
            _LastUpdateTime = (DateTime)Convert.ToDateTime(value);
        }

        public virtual Int64 SqlGetID()
        {
            return _ID;
        }

        public virtual String SqlGetAccountName()
        {
            return _AccountName;
        }

        public virtual String SqlGetLoginName()
        {
            return _LoginName;
        }

        public virtual String SqlGetAgentName()
        {
            return _AgentName;
        }

        public virtual String SqlGetAccessToken()
        {
            return _AccessToken;
        }

        public virtual String SqlGetRefreshToken()
        {
            return _RefreshToken;
        }

        public virtual DateTime SqlGetLastUpdateTime()
        {
            return _LastUpdateTime;
        }
    }
}
