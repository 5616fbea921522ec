/*
 * Holds one editable record as plain values: a 64-bit Line and fifteen strings, made up of
 * PlanName, GroupName, Title, VisitUrl, ShowUrl, three numbered SubpathH1/SubpathText/SubpathUrl
 * groups, and Pause. Every property setter writes its backing field and then calls
 * NotifyPropertyChanged with that property's name. The event goes out only while at least one
 * handler is attached. Because the constructor sets every string field to an empty string, readers
 * get "" rather than null for any value no caller has assigned yet. Line starts at 0.
 */
namespace Editor.Domain.Common.Batch
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class BatchEditCheckView_SeniorBooth : INotifyPropertyChanged
    {
        /// <summary>
        /// The only non-string value; the constructor leaves it at the default 0.
        /// </summary>
        private long _line;
        
        public long Line
        {
            get
            {
                return this._line;
            }
            // Assigns first, then notifies, so a handler reading Line inside the event already
            // sees the new value.
            set
            {
                this._line = value;
                // No comparison with the old value is made, so writing the same number twice
                // raises two events.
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

        private string _boothTitle;
        /// <summary>
        /// Backed by _boothTitle; listeners receive the property name "Title", not the field name.
        /// </summary>
        public string Title
        {
            get
            {
                return this._boothTitle;
            }
            set
            {
                this._boothTitle = value;
                this.NotifyPropertyChanged("Title");
            }
        }
        private string _boothDetailUrl;
        /// <summary>
        /// Backed by _boothDetailUrl, while the event names "VisitUrl".
        /// </summary>
        public string VisitUrl
        {
            get
            {
                return this._boothDetailUrl;
            }
            set
            {
                this._boothDetailUrl = value;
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
        private string _subpath;
        /// <summary>
        /// The property names carry the group number at the end, so "SubpathH11" is group 1 and
        /// "SubpathH12" is group 2; the fields behind them are _subpath, _subpath2 and _subpath3.
        /// </summary>
        public string SubpathH11
        {
            get
            {
                return this._subpath;
            }
            set
            {
                this._subpath = value;
                this.NotifyPropertyChanged("SubpathH11");
            }
        }
        private string _subpathText;
        /// <summary>
        /// Group 1's text sits in _subpathText, which has no number, unlike the fields of groups 2
        /// and 3.
        /// </summary>
        public string SubpathText1
        {
            get
            {
                return this._subpathText;
            }
            set
            {
                this._subpathText = value;
                this.NotifyPropertyChanged("SubpathText1");
            }
        }
        private string _subpathUrl;
        /// <summary>
        /// Group 1's URL is stored in _subpathUrl; the event name "SubpathUrl1" keeps the trailing
        /// 1.
        /// </summary>
        public string SubpathUrl1
        {
            get
            {
                return this._subpathUrl;
            }
            set
            {
                this._subpathUrl = value;
                this.NotifyPropertyChanged("SubpathUrl1");
            }
        }
        private string _subpath2;
        /// <summary>
        /// Second group; the field name ends in 2 while the property reads SubpathH12.
        /// </summary>
        public string SubpathH12
        {
            get
            {
                return this._subpath2;
            }
            set
            {
                this._subpath2 = value;
                this.NotifyPropertyChanged("SubpathH12");
            }
        }
        private string _subpathText2;
        public string SubpathText2
        {
            get
            {
                return this._subpathText2;
            }
            set
            {
                this._subpathText2 = value;
                this.NotifyPropertyChanged("SubpathText2");
            }
        }
        private string _subpathUrl2;
        public string SubpathUrl2
        {
            get
            {
                return this._subpathUrl2;
            }
            set
            {
                this._subpathUrl2 = value;
                this.NotifyPropertyChanged("SubpathUrl2");
            }
        }
        private string _subpath3;
        /// <summary>
        /// Third group, following the same naming as the second.
        /// </summary>
        public string SubpathH13
        {
            get
            {
                return this._subpath3;
            }
            set
            {
                this._subpath3 = value;
                this.NotifyPropertyChanged("SubpathH13");
            }
        }
        private string _subpathText3;
        public string SubpathText3
        {
            get
            {
                return this._subpathText3;
            }
            set
            {
                this._subpathText3 = value;
                this.NotifyPropertyChanged("SubpathText3");
            }
        }
        private string _subpathUrl3;
        public string SubpathUrl3
        {
            get
            {
                return this._subpathUrl3;
            }
            set
            {
                this._subpathUrl3 = value;
                this.NotifyPropertyChanged("SubpathUrl3");
            }
        }
        private string _intervalWithSecond;
        /// <summary>
        /// Stored as an ordinary string with no parsing or range check; a null assignment is kept
        /// as null.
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
        /// Prevents the JIT from inlining the method; its behaviour stays the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // A null check so that assigning properties with no subscribers raises nothing and
            // does not throw.
            if (this.PropertyChanged != null)
            {
                // Passes this instance as sender, so one handler can serve several records and
                // tell them apart.
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        /// <summary>
        /// Sets fields directly, bypassing the setters, so building an instance raises no events.
        /// </summary>
        public BatchEditCheckView_SeniorBooth()
        {
            this._planName = "";
            this._groupName = "";
            this._boothTitle = "";
            this._boothDetailUrl = "";
            this._showUrl = "";
            this._subpath = "";
            this._subpathText = "";
            this._subpathUrl = "";
            this._subpath2 = "";
            this._subpathText2 = "";
            this._subpathUrl2 = "";
            this._subpath3 = "";
            this._subpathText3 = "";
            this._subpathUrl3 = "";
            this._intervalWithSecond = "";
        }
    }
}
