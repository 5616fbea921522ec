/*
 * Holds one row of batch-edit check data as string properties plus a numeric Line, and raises
 * PropertyChanged on every assignment so bound listeners can refresh. Each setter writes its
 * private field first and then calls NotifyPropertyChanged with the property's own name, so a
 * handler that reads the property already sees the new value. The constructor sends every string
 * through its setter so each starts as empty text rather than null, and it leaves Line at 0.
 */
using System.ComponentModel;
using Pro.Common.Log;
using Newtonsoft.Json;
using System;

namespace Editor.Domain.Common.Batch
{
    public class BatchEditCheckView_SeniorAndroid : INotifyPropertyChanged
    {
        /// <summary>
        /// The constructor does not set this, so a new instance reports 0 until a caller assigns
        /// it.
        /// </summary>
        private long _line;
        private string _planName;
        private string _groupName;
        private string _title;
        private string _targetUrl;
        private string _showUrl;
        private string _appnameH1;
        private string _appdescText;
        private string _androiddownloadUrl;
        private string _pause;

        public long Line
        {
            get => _line;
            set
            {
                _line = value;
                // The old value is never compared, so assigning the value already held still
                // notifies listeners.
                NotifyPropertyChanged("Line");
            }
        }

        public string PlanName
        {
            get => _planName;
            set
            {
                _planName = value;
                NotifyPropertyChanged("PlanName");
            }
        }

        public string GroupName
        {
            get => _groupName;
            set
            {
                _groupName = value;
                NotifyPropertyChanged("GroupName");
            }
        }
        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                NotifyPropertyChanged("Title");
            }
        }

        public string TargetUrl
        {
            get => _targetUrl;
            set
            {
                _targetUrl = value;
                NotifyPropertyChanged("TargetUrl");
            }
        }

        public string ShowUrl
        {
            get => _showUrl;
            set
            {
                _showUrl = value;
                NotifyPropertyChanged("ShowUrl");
            }
        }

        public string AppnameH1
        {
            get => _appnameH1;
            set
            {
                _appnameH1 = value;
                NotifyPropertyChanged("AppnameH1");
            }
        }

        public string AppdescText
        {
            get => _appdescText;
            set
            {
                _appdescText = value;
                NotifyPropertyChanged("AppdescText");
            }
        }
        public string AndroiddownloadUrl
        {
            get => _androiddownloadUrl;
            set
            {
                _androiddownloadUrl = value;
                NotifyPropertyChanged("AndroiddownloadUrl");
            }
        }
        public string Pause
        {
            get => _pause;
            set
            {
                _pause = value;
                NotifyPropertyChanged("Pause");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so code outside the setters can raise a notification too; the name passed must
        /// match a property name exactly, or bindings keyed on that name will not update.
        /// </summary>
        public void NotifyPropertyChanged(String info)
        {
            // The null-conditional call does nothing when there are no subscribers, which is
            // always the case while the constructor runs.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        public BatchEditCheckView_SeniorAndroid()
        {

            PlanName = "";
            GroupName = "";
            Title = "";
            TargetUrl = "";
            ShowUrl = "";
            AppnameH1 = "";
            AppdescText = "";
            AndroiddownloadUrl = "";
            Pause = "";

        }
    }
}
