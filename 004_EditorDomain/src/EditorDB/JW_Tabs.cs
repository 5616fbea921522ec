using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_Tabs 表：列见 TableColumn.CTabs
    /// </summary>
    public class JW_Tabs : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_Tabs";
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

        private string _TabsName;
        public virtual string TabsName
        {
            get { return _TabsName; }
            set
            {
                _TabsName = value;
                NotifyPropertyChanged("TabsName");
            }
        }

        private string _KeywordIDs;
        public virtual string KeywordIDs
        {
            get { return _KeywordIDs; }
            set
            {
                _KeywordIDs = value;
                NotifyPropertyChanged("KeywordIDs");
            }
        }

        private string _KeywordUUIDs;
        public virtual string KeywordUUIDs
        {
            get { return _KeywordUUIDs; }
            set
            {
                _KeywordUUIDs = value;
                NotifyPropertyChanged("KeywordUUIDs");
            }
        }

        private string _TagColor;
        public virtual string TagColor
        {
            get { return _TagColor; }
            set
            {
                _TagColor = value;
                NotifyPropertyChanged("TagColor");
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

        public virtual void Copy(JW_Tabs aSource)
        {
            if (aSource == null)
                return;

            UUID = aSource.UUID;
            ID = aSource.ID;
            TabsName = aSource.TabsName;
            KeywordIDs = aSource.KeywordIDs;
            KeywordUUIDs = aSource.KeywordUUIDs;
            TagColor = aSource.TagColor;
        }

        public virtual void SqlSetUUID(object value)
        {
            _UUID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetID(object value)
        {
            _ID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetTabsName(object value)
        {
            _TabsName = (String)Convert.ToString(value);
        }

        public virtual void SqlSetKeywordIDs(object value)
        {
            _KeywordIDs = (String)Convert.ToString(value);
        }

        public virtual void SqlSetKeywordUUIDs(object value)
        {
            _KeywordUUIDs = (String)Convert.ToString(value);
        }

        public virtual void SqlSetTagColor(object value)
        {
            _TagColor = (String)Convert.ToString(value);
        }

        public virtual Int64 SqlGetUUID()
        {
            return _UUID;
        }

        public virtual Int64 SqlGetID()
        {
            return _ID;
        }

        public virtual String SqlGetTabsName()
        {
            return _TabsName;
        }

        public virtual String SqlGetKeywordIDs()
        {
            return _KeywordIDs;
        }

        public virtual String SqlGetKeywordUUIDs()
        {
            return _KeywordUUIDs;
        }

        public virtual String SqlGetTagColor()
        {
            return _TagColor;
        }
    }
}
