/*
 * Holds one row of batch-edit check data for a sublink: a group name, a plan name, a line number,
 * a pause value and four numbered text/URL pairs. Each is exposed as a property that raises
 * PropertyChanged, so bound views refresh whenever a value is set. Every string field starts as an
 * empty string, and the line number starts at 0.
 */
using System;
using System.ComponentModel;

namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// Each setter stores the value and then raises PropertyChanged with a hard-coded name that
    /// must match the property's own name exactly; renaming a property without updating its string
    /// stops bound views from seeing the change.
    /// </summary>
    public class BatchEditCheckView_Sublink : INotifyPropertyChanged
    {
        /// <summary>
        /// The text/URL fields come in four fixed numbered pairs rather than a collection, so
        /// adding a fifth pair means a new field, a new property and a new constructor line.
        /// </summary>
        private string subpathText1;
        private string groupName;
        private long line;
        private string pause;
        private string planName;
        private string subpathUrl1;
        private string subpathText2;
        private string subpathUrl2;
        private string subpathText3;
        private string subpathUrl3;
        private string subpathText4;
        private string subpathUrl4;

        public string SubpathText1
        {
            get { return subpathText1; }
            set { this.subpathText1 = value; this.NotifyPropertyChanged("SubpathText1"); }
        }
        public string GroupName
        {
            get { return groupName; }
            set { this.groupName = value; this.NotifyPropertyChanged("GroupName"); }
        }
        public long Line
        {
            get { return line; }
            set { this.line = value; this.NotifyPropertyChanged("Line"); }
        }
        public string Pause
        {
            get { return pause; }
            set { this.pause = value; this.NotifyPropertyChanged("Pause"); }
        }
        public string PlanName
        {
            get { return planName; }
            set { this.planName = value; this.NotifyPropertyChanged("PlanName"); }
        }
        public string SubpathUrl1
        {
            get { return subpathUrl1; }
            set { this.subpathUrl1 = value; this.NotifyPropertyChanged("SubpathUrl1"); }
        }
        public string SubpathText2
        {
            get { return subpathText2; }
            set { this.subpathText2 = value; this.NotifyPropertyChanged("SubpathText2"); }
        }
        public string SubpathUrl2
        {
            get { return subpathUrl2; }
            set { this.subpathUrl2 = value; this.NotifyPropertyChanged("SubpathUrl2"); }
        }
        public string SubpathText3
        {
            get { return subpathText3; }
            set { this.subpathText3 = value; this.NotifyPropertyChanged("SubpathText3"); }
        }
        public string SubpathUrl3
        {
            get { return subpathUrl3; }
            set { this.subpathUrl3 = value; this.NotifyPropertyChanged("SubpathUrl3"); }
        }
        public string SubpathText4
        {
            get { return subpathText4; }
            set { this.subpathText4 = value; this.NotifyPropertyChanged("SubpathText4"); }
        }
        public string SubpathUrl4
        {
            get { return subpathUrl4; }
            set { this.subpathUrl4 = value; this.NotifyPropertyChanged("SubpathUrl4"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Setters call this even when the new value equals the old one, so listeners receive an
        /// event for every assignment.
        /// </summary>
        public void NotifyPropertyChanged(String info)
        {
            // With no subscribers the event is null, and this check skips raising it instead of
            // throwing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Writing the fields rather than the properties here raises no events during construction;
        /// line is left at its default of 0.
        /// </summary>
        public BatchEditCheckView_Sublink()
        {
            subpathText1 = "";
            groupName = "";
            pause = "";
            planName = "";
            subpathUrl1 = "";
            subpathText2 = "";
            subpathUrl2 = "";
            subpathText3 = "";
            subpathUrl3 = "";
            subpathText4 = "";
            subpathUrl4 = "";
        }
    }
}
