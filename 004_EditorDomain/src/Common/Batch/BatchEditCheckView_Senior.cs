/*
 * Holds two row models for batch edit checks in advanced editing, each a flat set of string
 * columns plus a numeric Line. Every property setter stores the value in its backing field and
 * then raises PropertyChanged with the property's public name, so a bound view refreshes that
 * single column. Each constructor sets every string field to an empty string, so a new row never
 * reports null text; Line is left at its default of 0. The two classes share no state; they differ
 * only in their numbered column groups, with two groups in the first class and three in the
 * second.
 */
using Newtonsoft.Json;
using Editor.Domain.Common;
using Jw.Common;

namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// 高级编辑中的，TagAbstarct
    /// </summary>
    public class BatchEditCheckView_SeniorTagAbstract : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Raised after each property assignment; it stays null until something subscribes, such as
        /// a data binding.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so outside code can also raise change notices; the name passed must match a
        /// property name exactly, or listeners that match on the name will not refresh.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            // Without this check, setting any property on a row with no subscribers would throw a
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        private long _Line;
        /// <summary>
        /// Not set in the constructor, so a new row reads 0 until a caller assigns a line number.
        /// </summary>
        public long Line
        {
            get
            {
                return this._Line;
            }
            set
            {
                this._Line = value;
                // The event fires on every assignment, even when the new value equals the old one,
                // so assigning the same value twice sends two notices.
                NotifyPropertyChanged("Line");
            }
        }
        private string _PlanName;
        public string PlanName
        {
            get
            {
                return this._PlanName;
            }
            set
            {
                this._PlanName = value;
                NotifyPropertyChanged("PlanName");
            }
        }
        private string _GroupName;
        public string GroupName
        {
            get
            {
                return this._GroupName;
            }
            set
            {
                this._GroupName = value;
                NotifyPropertyChanged("GroupName");
            }
        }
        private string _Title;
        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                this._Title = value;
                NotifyPropertyChanged("Title");
            }
        }

        private string _DescText;
        public string DescText
        {
            get
            {
                return this._DescText;
            }
            set
            {
                this._DescText = value;
                NotifyPropertyChanged("DescText");
            }
        }

        /// <summary>
        /// The backing field is spelled _TragetUrl, but the event uses the property name
        /// "TargetUrl", which is the name listeners receive.
        /// </summary>
        private string _TragetUrl;
        public string TargetUrl
        {
            get
            {
                return this._TragetUrl;
            }
            set
            {
                this._TragetUrl = value;
                NotifyPropertyChanged("TargetUrl");
            }
        }

        private string _ShowUrl;
        public string ShowUrl
        {
            get
            {
                return this._ShowUrl;
            }
            set
            {
                this._ShowUrl = value;
                NotifyPropertyChanged("ShowUrl");
            }
        }
        /// <summary>
        /// This field and its property differ only in letter case, and the notice carries the
        /// property's spelling "Tag1H1".
        /// </summary>
        private string _Tag1h1;
        public string Tag1H1
        {
            get
            {
                return this._Tag1h1;
            }
            set
            {
                this._Tag1h1 = value;
                NotifyPropertyChanged("Tag1H1");
            }
        }
        /// <summary>
        /// Text1 and TargetUrl1 follow Tag1H1 as the columns of the first numbered group in this
        /// row.
        /// </summary>
        private string _Text1;
        public string Text1
        {
            get
            {
                return this._Text1;
            }
            set
            {
                this._Text1 = value;
                NotifyPropertyChanged("Text1");
            }
        }
        private string _TargetUrl1;
        public string TargetUrl1
        {
            get
            {
                return this._TargetUrl1;
            }
            set
            {
                this._TargetUrl1 = value;
                NotifyPropertyChanged("TargetUrl1");
            }
        }

        /// <summary>
        /// Columns ending in 2 repeat the group 1 layout; a new group would need a backing field, a
        /// property with a matching notice name, and an empty-string start in the constructor.
        /// </summary>
        private string _Tag2h1;
        public string Tag2H1
        {
            get
            {
                return this._Tag2h1;
            }
            set
            {
                this._Tag2h1 = value;
                NotifyPropertyChanged("Tag2H1");
            }
        }
        private string _Text2;
        public string Text2
        {
            get
            {
                return this._Text2;
            }
            set
            {
                this._Text2 = value;
                NotifyPropertyChanged("Text2");
            }
        }
        private string _TargetUrl2;
        public string TargetUrl2
        {
            get
            {
                return this._TargetUrl2;
            }
            set
            {
                this._TargetUrl2 = value;
                NotifyPropertyChanged("TargetUrl2");
            }
        }
        /// <summary>
        /// Pause is kept as free text rather than a flag, and like the other strings it starts
        /// empty.
        /// </summary>
        private string _Pause;
        public string Pause
        {
            get
            {
                return this._Pause;
            }
            set
            {
                this._Pause = value;
                NotifyPropertyChanged("Pause");
            }
        }
        /// <summary>
        /// Writes the backing fields directly, so building a row raises no PropertyChanged events;
        /// after construction every string reads "" and Line reads 0.
        /// </summary>
        public BatchEditCheckView_SeniorTagAbstract()
        {
            _PlanName = "";
            _GroupName = "";
            _Title = "";
            _DescText = "";
            _ShowUrl = "";
            _TragetUrl = "";
            _Tag1h1 = "";
            _Text1 = "";
            _TargetUrl1 = "";
            _Tag2h1 = "";
            _Text2 = "";
            _TargetUrl2 = "";
            _Pause = "";
        }
    }

    /// <summary>
    /// 高级编辑中的子表
    /// </summary>
    public class BatchEditCheckView_SeniorSubChain : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Each instance keeps its own subscriber list, separate from rows of the TagAbstract
        /// class.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Works the same as the notifier in the TagAbstract class: a null check, then one event
        /// carrying the given name.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        private long _Line;
        /// <summary>
        /// Defaults to 0, as in the other class, because the constructor does not assign it.
        /// </summary>
        public long Line
        {
            get
            {
                return this._Line;
            }
            set
            {
                this._Line = value;
                NotifyPropertyChanged("Line");
            }
        }
        private string _PlanName;
        public string PlanName
        {
            get
            {
                return this._PlanName;
            }
            set
            {
                this._PlanName = value;
                NotifyPropertyChanged("PlanName");
            }
        }
        private string _GroupName;
        public string GroupName
        {
            get
            {
                return this._GroupName;
            }
            set
            {
                this._GroupName = value;
                NotifyPropertyChanged("GroupName");
            }
        }
        private string _Title;
        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                this._Title = value;
                NotifyPropertyChanged("Title");
            }
        }

        private string _DescText;
        public string DescText
        {
            get
            {
                return this._DescText;
            }
            set
            {
                this._DescText = value;
                NotifyPropertyChanged("DescText");
            }
        }

        /// <summary>
        /// As in the first class, the misspelled field _TragetUrl backs the property TargetUrl, and
        /// the notice uses "TargetUrl".
        /// </summary>
        private string _TragetUrl;
        public string TargetUrl
        {
            get
            {
                return this._TragetUrl;
            }
            set
            {
                this._TragetUrl = value;
                NotifyPropertyChanged("TargetUrl");
            }
        }

        private string _ShowUrl;
        public string ShowUrl
        {
            get
            {
                return this._ShowUrl;
            }
            set
            {
                this._ShowUrl = value;
                NotifyPropertyChanged("ShowUrl");
            }
        }
        /// <summary>
        /// This class names its group columns H11, Text1 and Target1 instead of Tag1H1, Text1 and
        /// TargetUrl1, so code that copies values between the two row types must map each name by
        /// hand.
        /// </summary>
        private string _H11;
        public string H11
        {
            get
            {
                return this._H11;
            }
            set
            {
                this._H11 = value;
                NotifyPropertyChanged("H11");
            }
        }
        private string _Text1;
        public string Text1
        {
            get
            {
                return this._Text1;
            }
            set
            {
                this._Text1 = value;
                NotifyPropertyChanged("Text1");
            }
        }
        private string _Target1;
        public string Target1
        {
            get
            {
                return this._Target1;
            }
            set
            {
                this._Target1 = value;
                NotifyPropertyChanged("Target1");
            }
        }

        /// <summary>
        /// The second group uses the same three-part H/Text/Target layout as the first group.
        /// </summary>
        private string _H21;
        public string H21
        {
            get
            {
                return this._H21;
            }
            set
            {
                this._H21 = value;
                NotifyPropertyChanged("H21");
            }
        }
        private string _Text2;
        public string Text2
        {
            get
            {
                return this._Text2;
            }
            set
            {
                this._Text2 = value;
                NotifyPropertyChanged("Text2");
            }
        }
        private string _Target2;
        public string Target2
        {
            get
            {
                return this._Target2;
            }
            set
            {
                this._Target2 = value;
                NotifyPropertyChanged("Target2");
            }
        }

        /// <summary>
        /// A third group exists only in this class, which gives it three numbered column sets
        /// against two in the TagAbstract row.
        /// </summary>
        private string _H31;
        public string H31
        {
            get
            {
                return this._H31;
            }
            set
            {
                this._H31 = value;
                NotifyPropertyChanged("H31");
            }
        }
        private string _Text3;
        public string Text3
        {
            get
            {
                return this._Text3;
            }
            set
            {
                this._Text3 = value;
                NotifyPropertyChanged("Text3");
            }
        }
        private string _Target3;
        public string Target3
        {
            get
            {
                return this._Target3;
            }
            set
            {
                this._Target3 = value;
                NotifyPropertyChanged("Target3");
            }
        }
        /// <summary>
        /// Pause is a plain string here too and starts as an empty string.
        /// </summary>
        private string _Pause;
        public string Pause
        {
            get
            {
                return this._Pause;
            }
            set
            {
                this._Pause = value;
                NotifyPropertyChanged("Pause");
            }
        }
        /// <summary>
        /// Sets all sixteen string fields to "" through their backing fields, so no change notices
        /// fire during construction and Line stays 0.
        /// </summary>
        public BatchEditCheckView_SeniorSubChain()
        {
            _PlanName = "";
            _GroupName = "";
            _Title = "";
            _DescText = "";
            _ShowUrl = "";
            _TragetUrl = "";
            _H11 = "";
            _Text1 = "";
            _Target1 = "";
            _H21 = "";
            _Text2 = "";
            _Target2 = "";
            _H31 = "";
            _Text3 = "";
            _Target3 = "";
            _Pause = "";
        }
    }
}
