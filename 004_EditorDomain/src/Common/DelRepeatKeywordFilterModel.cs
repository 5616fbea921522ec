/*
 * Bindable settings for one repeat-keyword filter: a filter type, a column name and an enabled
 * flag, where every setter raises PropertyChanged with the property's name so a bound view
 * refreshes.
 */
using System.ComponentModel;

namespace Editor.Domain.Common
{
    public class DelRepeatKeywordFilterModel : INotifyPropertyChanged
    {

        private CommEnum.EDelRepeatKeywordType mFilterType;

        public CommEnum.EDelRepeatKeywordType FilterType
        {
            get { return mFilterType; }
            set { mFilterType = value; NotifyPropertyChanged("FilterType"); }
        }

        private string mColumnName = "";

        public string ColumnName
        {
            get { return mColumnName; }
            set { mColumnName = value;NotifyPropertyChanged("ColumnName"); }
        }

        /// <summary>
        /// New filters start enabled, and ColumnName likewise starts as an empty string rather than
        /// null.
        /// </summary>
        private bool mIsEnable = true;

        public bool IsEnable
        {
            get { return mIsEnable; }
            set { mIsEnable = value; NotifyPropertyChanged("IsEnable"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public, so outside code can raise the event too; it does nothing when no handler is
        /// attached.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
