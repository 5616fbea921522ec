/*
 * Holds the text and integer value of one account drop-down entry and notifies bound listeners
 * through INotifyPropertyChanged whenever either is assigned.
 */
using System;
using System.ComponentModel;


namespace Report.Model.Common
{
    /// <summary>
    /// 账户区下拉列表项实体
    /// </summary>
    public class AccountComboxItem: INotifyPropertyChanged
    {
        private string _Text;
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                _Text = value;
                // Raised on every assignment, even when the new text equals the old one.
                NotifyPropertyChanged("Text");
            }
        }

        private int _Value;
        public int Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
                NotifyPropertyChanged("Value");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(String info)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
