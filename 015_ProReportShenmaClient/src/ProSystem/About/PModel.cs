/*
 * Holds the product's name, version and end-date strings as a bindable model: each setter stores
 * the value, then raises PropertyChanged with that property's name so a bound view refreshes.
 */
using System;
using System.ComponentModel;

namespace Pro.ReportShenmaClient.ProSystem.About
{
    public class PModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                NotifyPropertyChanged("Name");
            }
        }
        private string version;
        public string Version
        {
            get { return version; }
            set
            {
                version = value;
                NotifyPropertyChanged("Version");
            }
        }

        private string endDate;
        public string EndDate
        {
            get { return endDate; }
            set
            {
                endDate = value;
                NotifyPropertyChanged("EndDate");
            }
        }

        /// <summary>
        /// Raises the event only when a listener is subscribed. The name passed must match the
        /// property exactly, or name-keyed listeners miss the update. Setters call this even when
        /// the value is unchanged.
        /// </summary>
        void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public PModel()
        { }
    }
}
