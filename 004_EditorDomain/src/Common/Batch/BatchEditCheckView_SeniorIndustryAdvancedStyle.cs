/*
 * Holds one editable record as plain values: a 64-bit Line and eight strings (PlanName, GroupName,
 * Title, VisitUrl, ShowUrl, Desc, TelPhone, Pause), and notifies listeners when they change. Each
 * setter stores the value, then calls NotifyPropertyChanged with the property's name. That method
 * raises PropertyChanged only if a handler is attached. The constructor sets all eight string
 * fields to empty strings, and Line keeps its default of 0.
 */
namespace Editor.Domain.Common.Batch
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class BatchEditCheckView_SeniorIndustryAdvancedStyle : INotifyPropertyChanged
    {
        private long _line;
        public long Line
        {
            get
            {
                return this._line;
            }
            // No equality check is made, so each assignment raises an event even when the value is
            // unchanged.
            set
            {
                this._line = value;
                this.NotifyPropertyChanged("Line");
            }
        }
        private string _planName;
        public string PlanName
        {
            get
            {
                return this._planName;
            }
            set
            {
                this._planName = value;
                this.NotifyPropertyChanged("PlanName");
            }
        }
        private string _groupName;
        public string GroupName
        {
            get
            {
                return this._groupName;
            }
            set
            {
                this._groupName = value;
                this.NotifyPropertyChanged("GroupName");
            }
        }
        private string _title;
        public string Title
        {
            get
            {
                return this._title;
            }
            set
            {
                this._title = value;
                this.NotifyPropertyChanged("Title");
            }
        }
        private string _visitUrl;
        public string VisitUrl
        {
            get
            {
                return this._visitUrl;
            }
            set
            {
                this._visitUrl = value;
                this.NotifyPropertyChanged("VisitUrl");
            }
        }
        private string _showUrl;
        public string ShowUrl
        {
            get
            {
                return this._showUrl;
            }
            set
            {
                this._showUrl = value;
                this.NotifyPropertyChanged("ShowUrl");
            }
        }
        private string _desc;
        public string Desc
        {
            get
            {
                return this._desc;
            }
            set
            {
                this._desc = value;
                this.NotifyPropertyChanged("Desc");
            }
        }
        private string _telPhone;
        /// <summary>
        /// Kept as an unvalidated string, so any characters or length are accepted.
        /// </summary>
        public string TelPhone
        {
            get
            {
                return this._telPhone;
            }
            set
            {
                this._telPhone = value;
                this.NotifyPropertyChanged("TelPhone");
            }
        }
        private string _intervalWithSecond;
        /// <summary>
        /// Backed by _intervalWithSecond; the event names "Pause", and the value is kept as raw
        /// text with no parsing.
        /// </summary>
        public string Pause
        {
            get
            {
                return this._intervalWithSecond;
            }
            set
            {
                this._intervalWithSecond = value;
                this.NotifyPropertyChanged("Pause");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Stops the JIT from inlining this method without changing its behaviour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // Skipped when nobody subscribes, so setters work on an instance that has no
            // listeners.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        /// <summary>
        /// Field writes bypass the setters, so construction raises no PropertyChanged events.
        /// </summary>
        public BatchEditCheckView_SeniorIndustryAdvancedStyle()
        {
            this._planName = "";
            this._groupName = "";
            this._title = "";
            this._visitUrl = "";
            this._showUrl = "";
            this._desc = "";
            this._telPhone = "";
            this._intervalWithSecond = "";
        }
    }
}
