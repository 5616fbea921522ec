/*
 * Holds one row of batch-edit check data: three strings H11, H12 and H13, nine Subpath text and
 * URL pairs, title, description, target and show URL strings, plan, group and pause strings, and a
 * numeric Line. Each setter stores its backing field and then calls NotifyPropertyChanged with its
 * own name, so any PropertyChanged listener is told of each assignment after the new value is in
 * place. The constructor assigns every string property empty text through its setter so none
 * starts as null, and it leaves Line at 0. No property checks its value or relates it to another;
 * each one is independent.
 */
using System.ComponentModel;
using Pro.Common.Log;
using Newtonsoft.Json;
using System;

namespace Editor.Domain.Common.Batch
{
    public class BatchEditCheckView_SeniorGolden : INotifyPropertyChanged
    {
        /// <summary>
        /// The two digits in these names, and in the Subpath names, must stay the same across the
        /// field, the property, the string passed to NotifyPropertyChanged and the constructor
        /// line.
        /// </summary>
        private string _h11;
        private string _h12;
        private string _h13;
        private string _groupName;
        /// <summary>
        /// Line is the only member that is not a string, and the constructor does not set it, so a
        /// new instance reports 0.
        /// </summary>
        private long _line;
        private string _pause;
        private string _planName;
        /// <summary>
        /// Subpath members come in Text/Url pairs with suffixes 11 to 33, where both digits run
        /// from 1 to 3, which gives nine pairs; for example SubpathText21 goes with SubpathUrl21.
        /// Adding or removing a pair means changing both fields, both properties and both
        /// constructor lines.
        /// </summary>
        private string _subpathText11;
        private string _subpathUrl11;
        private string _subpathText12;
        private string _subpathUrl12;
        private string _subpathText13;
        private string _subpathUrl13;
        private string _subpathText21;
        private string _subpathUrl21;
        private string _subpathText22;
        private string _subpathUrl22;
        private string _subpathText23;
        private string _subpathUrl23;
        private string _subpathText31;
        private string _subpathUrl31;
        private string _subpathText32;
        private string _subpathUrl32;
        private string _subpathText33;
        private string _subpathUrl33;
        private string _title;
        private string _descText;
        private string _targetUrl;
        private string _showUrl;

        public String H11
        {
            get => _h11;
            set
            {
                _h11 = value;
                // The compiler does not check this string; a listener watching "H11" would miss a
                // notification sent under any other spelling.
                NotifyPropertyChanged("H11");
            }
        }

        public String H12
        {
            get => _h12;
            set
            {
                _h12 = value;
                NotifyPropertyChanged("H12");
            }
        }
        public String H13
        {
            get => _h13;
            set
            {
                _h13 = value;
                NotifyPropertyChanged("H13");
            }
        }

        public String GroupName
        {
            get => _groupName;
            set
            {
                _groupName = value;
                NotifyPropertyChanged("GroupName");
            }
        }

        public long Line
        {
            get => _line;
            set
            {
                _line = value;
                // The setter makes no comparison with the old value, so assigning the value
                // already held still raises PropertyChanged.
                NotifyPropertyChanged("Line");
            }
        }

        public String Pause
        {
            get => _pause;
            set
            {
                _pause = value;
                NotifyPropertyChanged("Pause");
            }
        }

        public String PlanName
        {
            get => _planName;
            set
            {
                _planName = value;
                NotifyPropertyChanged("PlanName");
            }
        }
        public string SubpathText11
        {
            get => _subpathText11;
            set
            {
                _subpathText11 = value;
                // Text and its matching Url are set separately, and nothing here keeps a pair both
                // filled or both empty, so a listener may see one half change before the other.
                NotifyPropertyChanged("SubpathText11");
            }
        }

        public string SubpathUrl11
        {
            get => _subpathUrl11;
            set
            {
                _subpathUrl11 = value;
                NotifyPropertyChanged("SubpathUrl11");
            }
        }

        public string SubpathText12
        {
            get => _subpathText12;
            set
            {
                _subpathText12 = value;
                NotifyPropertyChanged("SubpathText12");
            }
        }

        public string SubpathUrl12
        {
            get => _subpathUrl12;
            set
            {
                _subpathUrl12 = value;
                NotifyPropertyChanged("SubpathUrl12");
            }
        }

        public string SubpathText13
        {
            get => _subpathText13;
            set
            {
                _subpathText13 = value;
                NotifyPropertyChanged("SubpathText13");
            }
        }

        public string SubpathUrl13
        {
            get => _subpathUrl13;
            set
            {
                _subpathUrl13 = value;
                NotifyPropertyChanged("SubpathUrl13");
            }
        }

        public string SubpathText21
        {
            get => _subpathText21;
            set
            {
                _subpathText21 = value;
                NotifyPropertyChanged("SubpathText21");
            }
        }

        public string SubpathUrl21
        {
            get => _subpathUrl21;
            set
            {
                _subpathUrl21 = value;
                NotifyPropertyChanged("SubpathUrl21");
            }
        }

        public string SubpathText22
        {
            get => _subpathText22;
            set
            {
                _subpathText22 = value;
                NotifyPropertyChanged("SubpathText22");
            }
        }

        public string SubpathUrl22
        {
            get => _subpathUrl22;
            set
            {
                _subpathUrl22 = value;
                NotifyPropertyChanged("SubpathUrl22");
            }
        }

        public string SubpathText23
        {
            get => _subpathText23;
            set
            {
                _subpathText23 = value;
                NotifyPropertyChanged("SubpathText23");
            }
        }

        public string SubpathUrl23
        {
            get => _subpathUrl23;
            set
            {
                _subpathUrl23 = value;
                NotifyPropertyChanged("SubpathUrl23");
            }
        }

        public string SubpathText31
        {
            get => _subpathText31;
            set
            {
                _subpathText31 = value;
                NotifyPropertyChanged("SubpathText31");
            }
        }

        public string SubpathUrl31
        {
            get => _subpathUrl31;
            set
            {
                _subpathUrl31 = value;
                NotifyPropertyChanged("SubpathUrl31");
            }
        }

        public string SubpathText32
        {
            get => _subpathText32;
            set
            {
                _subpathText32 = value;
                NotifyPropertyChanged("SubpathText32");
            }
        }

        public string SubpathUrl32
        {
            get => _subpathUrl32;
            set
            {
                _subpathUrl32 = value;
                NotifyPropertyChanged("SubpathUrl32");
            }
        }

        public string SubpathText33
        {
            get => _subpathText33;
            set
            {
                _subpathText33 = value;
                NotifyPropertyChanged("SubpathText33");
            }
        }

        public string SubpathUrl33
        {
            get => _subpathUrl33;
            set
            {
                _subpathUrl33 = value;
                NotifyPropertyChanged("SubpathUrl33");
            }
        }

        public String Title
        {
            get => _title;
            set
            {
                _title = value;
                NotifyPropertyChanged("Title");
            }
        }
        public String DescText
        {
            get => _descText;
            set
            {
                _descText = value;
                NotifyPropertyChanged("DescText");
            }
        }

        public String TargetUrl
        {
            get => _targetUrl;
            set
            {
                _targetUrl = value;
                NotifyPropertyChanged("TargetUrl");
            }
        }

        public String ShowUrl
        {
            get => _showUrl;
            set
            {
                _showUrl = value;
                NotifyPropertyChanged("ShowUrl");
            }
        }

        /// <summary>
        /// Subscribers can attach only after construction, so they never see the empty-string
        /// assignments the constructor makes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so outside code may raise a notification under any name, including one that
        /// matches no property.
        /// </summary>
        public void NotifyPropertyChanged(String info)
        {
            // With no subscribers, the null-conditional call does nothing instead of throwing a
            // NullReferenceException.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        public BatchEditCheckView_SeniorGolden()
        {

            // Each assignment goes through its setter, so values start as empty text rather than
            // null, and the events fire with no subscribers yet. A setter does not reject null, so
            // null can still be assigned later.
            H11 = "";
            H12 = "";
            H13 = "";
            GroupName = "";
            Pause = "";
            PlanName = "";
            // The pairs are set text before URL for each suffix from 11 through 33.
            SubpathText11 = "";
            SubpathUrl11 = "";
            SubpathText12 = "";
            SubpathUrl12 = "";
            SubpathText13 = "";
            SubpathUrl13 = "";
            SubpathText21 = "";
            SubpathUrl21 = "";
            SubpathText22 = "";
            SubpathUrl22 = "";
            SubpathText23 = "";
            SubpathUrl23 = "";
            SubpathText31 = "";
            SubpathUrl31 = "";
            SubpathText32 = "";
            SubpathUrl32 = "";
            SubpathText33 = "";
            SubpathUrl33 = "";
            // Title, DescText, TargetUrl and ShowUrl complete the string set; any new string
            // property must also be added here, or it will start as null.
            Title = "";
            DescText = "";
            TargetUrl = "";
            ShowUrl = "";

        }
    }
}
