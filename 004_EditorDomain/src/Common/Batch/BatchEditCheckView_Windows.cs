/*
 * Holds one batch-edit entry for a data-bound view: a group name, a plan name, a line number, four
 * numbered title/description/url sets and a pause value. Every property setter stores its value
 * and then raises PropertyChanged with that property's name, so a bound UI picks up each change.
 * The constructor fills every field through those setters, and the class keeps no other state or
 * logic beyond the shared change event.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// Plain bindable holder with no validation; any string, including null, can be assigned after
    /// construction.
    /// </summary>
    public class BatchEditCheckView_Windows : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields, each read and written only through its matching public property.
        /// </summary>
        private string groupName;
        private string planName;
        private long line;
        private string title1;
        private string description1;
        private string url1;
        private string title2;
        private string description2;
        private string url2;
        private string title3;
        private string description3;
        private string url3;
        private string title4;
        private string description4;
        private string url4;
        private string pause;

        /// <summary>
        /// Assigns through the setters rather than the fields, so each string starts as "" and Line
        /// as 0 instead of null; no handler can be attached yet, so the events raised here reach no
        /// one.
        /// </summary>
        public BatchEditCheckView_Windows()
        {
            //小队
            this.GroupName = "";
            //纲要
            this.PlanName = "";
            //行号
            this.Line = 0;

            //1
            this.Title1 = "";
            this.Description1 = "";
            this.Url1 = "";

            //2
            this.Title2 = "";
            this.Description2 = "";
            this.Url2 = "";

            //3
            this.Title3 = "";
            this.Description3 = "";
            this.Url3 = "";

            //4
            this.Title4 = "";
            this.Description4 = "";
            this.Url4 = "";

            //暂停
            this.Pause = "";
        }

        /// <summary>
        /// Every setter follows this pattern: store, then notify, and it notifies even when the new
        /// value equals the old one, so listeners refresh on every assignment.
        /// </summary>
        public string Title1
        {
            get { return title1; }
            set
            {
                title1 = value;
                NotifyPropertyChanged(nameof(Title1));
            }
        }

        public string Description1
        {
            get { return description1; }
            set
            {
                description1 = value;
                NotifyPropertyChanged(nameof(Description1));
            }
        }

        public string Url1
        {
            get { return url1; }
            set
            {
                url1 = value;
                NotifyPropertyChanged(nameof(Url1));
            }
        }

        public string Title2
        {
            get { return title2; }
            set
            {
                title2 = value;
                NotifyPropertyChanged(nameof(Title2));
            }
        }

        public string Description2
        {
            get { return description2; }
            set
            {
                description2 = value;
                NotifyPropertyChanged(nameof(Description2));
            }
        }

        public string Url2
        {
            get { return url2; }
            set
            {
                url2 = value;
                NotifyPropertyChanged(nameof(Url2));
            }
        }

        public string Title3
        {
            get { return title3; }
            set
            {
                title3 = value;
                NotifyPropertyChanged(nameof(Title3));
            }
        }

        public string Description3
        {
            get { return description3; }
            set
            {
                description3 = value;
                NotifyPropertyChanged(nameof(Description3));
            }
        }

        public string Url3
        {
            get { return url3; }
            set
            {
                url3 = value;
                NotifyPropertyChanged(nameof(Url3));
            }
        }

        public string Title4
        {
            get { return title4; }
            set
            {
                title4 = value;
                NotifyPropertyChanged(nameof(Title4));
            }
        }

        public string Description4
        {
            get { return description4; }
            set
            {
                description4 = value;
                NotifyPropertyChanged(nameof(Description4));
            }
        }

        public string Url4
        {
            get { return url4; }
            set
            {
                url4 = value;
                NotifyPropertyChanged(nameof(Url4));
            }
        }

        /// <summary>
        /// Pause is kept as text like the other fields and starts as "".
        /// </summary>
        public string Pause
        {
            get { return pause; }
            set
            {
                pause = value;
                NotifyPropertyChanged(nameof(Pause));
            }
        }

        public string GroupName
        {
            get { return groupName; }
            set
            {
                groupName = value;
                NotifyPropertyChanged(nameof(GroupName));
            }
        }

        public string PlanName
        {
            get { return planName; }
            set
            {
                planName = value;
                NotifyPropertyChanged(nameof(PlanName));
            }
        }

        /// <summary>
        /// The only numeric property; it starts at 0 and the setter accepts any long, negative
        /// values included.
        /// </summary>
        public long Line
        {
            get { return line; }
            set
            {
                line = value;
                NotifyPropertyChanged(nameof(Line));
            }
        }

        /// <summary>
        /// Raised by NotifyPropertyChanged and null while no handler is attached.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so code outside the class can also raise a change for any name; the name is
        /// passed through without checking that such a property exists.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            // With no subscriber the event field is null, and this check skips the call instead of
            // throwing a NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
