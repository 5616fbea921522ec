/*
 * Holds one editable record as plain values: a 64-bit Line plus twelve strings (PlanName,
 * GroupName, Title, TargetUrl, ShowUrl, three Appname/AndroiddownloadUrl pairs, and Pause), and
 * tells listeners when any of them is assigned. Each property setter stores the value in its
 * backing field first and then calls NotifyPropertyChanged with the property's own name. That
 * method raises PropertyChanged only when a handler is attached. The constructor fills every
 * string field with an empty string, so a fresh instance never hands out null until a caller
 * assigns one.
 */
namespace Editor.Domain.Common.Batch
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class BatchEditCheckView_SeniorAndroidMulti : INotifyPropertyChanged
    {
        /// <summary>
        /// Not touched by the constructor, so a new instance reports Line as 0 until it is set.
        /// </summary>
        private long _line;
        public long Line
        {
            get
            {
                return this._line;
            }
            // No equality check: every assignment raises PropertyChanged, even one that repeats
            // the current value.
            set
            {
                this._line = value;
                // The literal must match the property name exactly; a listener matching on "Line"
                // stops refreshing if the property is renamed without this string.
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
        private string _trackTitle;
        /// <summary>
        /// Backed by _trackTitle, but the event carries the property name "Title", which is what
        /// listeners see.
        /// </summary>
        public string Title
        {
            get
            {
                return this._trackTitle;
            }
            set
            {
                this._trackTitle = value;
                this.NotifyPropertyChanged("Title");
            }
        }
        private string _trackUrl;
        /// <summary>
        /// Backed by _trackUrl; the notification names "TargetUrl", not the field.
        /// </summary>
        public string TargetUrl
        {
            get
            {
                return this._trackUrl;
            }
            set
            {
                this._trackUrl = value;
                this.NotifyPropertyChanged("TargetUrl");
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
        private string _appCaptionOne;
        /// <summary>
        /// First of three numbered pairs; each Appname{n}H1 sits beside the AndroiddownloadUrl{n}
        /// with the same number, and each raises its own event.
        /// </summary>
        public string Appname1H1
        {
            get
            {
                return this._appCaptionOne;
            }
            set
            {
                this._appCaptionOne = value;
                this.NotifyPropertyChanged("Appname1H1");
            }
        }
        private string _appCaptionDownloadUrlOne;
        public string AndroiddownloadUrl1
        {
            get
            {
                return this._appCaptionDownloadUrlOne;
            }
            set
            {
                this._appCaptionDownloadUrlOne = value;
                this.NotifyPropertyChanged("AndroiddownloadUrl1");
            }
        }
        private string _appCaptionTwo;
        public string Appname2H1
        {
            get
            {
                return this._appCaptionTwo;
            }
            set
            {
                this._appCaptionTwo = value;
                this.NotifyPropertyChanged("Appname2H1");
            }
        }
        private string _appCaptionDownloadUrlTwo;
        public string AndroiddownloadUrl2
        {
            get
            {
                return this._appCaptionDownloadUrlTwo;
            }
            set
            {
                this._appCaptionDownloadUrlTwo = value;
                this.NotifyPropertyChanged("AndroiddownloadUrl2");
            }
        }
        private string _appCaptionThree;
        public string Appname3H1
        {
            get
            {
                return this._appCaptionThree;
            }
            set
            {
                this._appCaptionThree = value;
                this.NotifyPropertyChanged("Appname3H1");
            }
        }
        private string _appCaptionDownloadUrlThree;
        public string AndroiddownloadUrl3
        {
            get
            {
                return this._appCaptionDownloadUrlThree;
            }
            set
            {
                this._appCaptionDownloadUrlThree = value;
                this.NotifyPropertyChanged("AndroiddownloadUrl3");
            }
        }
        private string _intervalWithSecond;
        /// <summary>
        /// Kept as free text; nothing here parses or checks it, so any string, including null, is
        /// stored as given.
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
        /// The attribute only stops the JIT from inlining this method, so it keeps its own stack
        /// frame; it does not change what the method does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // With no handlers the event field is null, so assignments just store the value and
            // raise nothing.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        /// <summary>
        /// Writes the fields directly instead of going through the setters, so building an instance
        /// raises no PropertyChanged events.
        /// </summary>
        public BatchEditCheckView_SeniorAndroidMulti()
        {
            this._planName = "";
            this._groupName = "";
            this._trackTitle = "";
            this._trackUrl = "";
            this._showUrl = "";
            this._appCaptionOne = "";
            this._appCaptionDownloadUrlOne = "";
            this._appCaptionTwo = "";
            this._appCaptionDownloadUrlTwo = "";
            this._appCaptionThree = "";
            this._appCaptionDownloadUrlThree = "";
            this._intervalWithSecond = "";
        }
    }
}
