using System;
using System.Collections.Generic;
using System.ComponentModel;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// JW_NegativeWord 表：列见 TableColumn.CNegativeWord
    /// </summary>
    public class JW_NegativeWord : INotifyPropertyChanged
    {
        public static readonly String TableName = "JW_NegativeWord";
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

        private string _Word;
        public virtual string Word
        {
            get { return _Word; }
            set
            {
                _Word = value;
                NotifyPropertyChanged("Word");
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

        public virtual void Copy(JW_NegativeWord aSource)
        {
            if (aSource == null)
                return;

            UUID = aSource.UUID;
            Word = aSource.Word;
        }

        public virtual void SqlSetUUID(object value)
        {
            _UUID = (Int64)Convert.ToInt64(value);
        }

        public virtual void SqlSetWord(object value)
        {
            _Word = (String)Convert.ToString(value);
        }

        public virtual Int64 SqlGetUUID()
        {
            return _UUID;
        }

        public virtual String SqlGetWord()
        {
            return _Word;
        }

        public const string Field_UUID = "UUID";
        public const string Field_Word = "Word";
    }
}
