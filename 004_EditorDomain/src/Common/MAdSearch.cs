/*
 * Bindable search condition with a display name, a list of MSearchItem criteria and a Uuid;
 * setting Name or Uuid raises PropertyChanged every time.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 对应着百度搜索框
    /// </summary>
    public class MAdSearch : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        /// <summary>
        /// Name starts empty rather than null, while mSearchsItems and mUuid stay null until
        /// assigned.
        /// </summary>
        private string mName="";
        /// <summary>
        /// 搜索条件名称
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; NotifyPropertyChanged("Name"); }
        }
        private List<Filter.MSearchItem> mSearchsItems;
        /// <summary>
        /// 搜索条件
        /// </summary>
        public List<Filter.MSearchItem> SearchsItems
        {
            get { return mSearchsItems; }
            // Replacing this list raises no PropertyChanged, unlike Name and Uuid.
            set { mSearchsItems = value;  }
        }
        private string mUuid;
        public string Uuid
        {
            get { return mUuid; }
            set { mUuid = value; NotifyPropertyChanged("Uuid"); }
        }
    }
}
