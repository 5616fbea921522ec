/*
 * Holds row records for a batch-edit check view: two bindable classes, each a flat set of string
 * columns plus a numeric Line. Each property setter stores the new value and then raises
 * PropertyChanged with that property's own name. No setter compares the old and new values, so
 * subscribers see every assignment, including one that repeats the current value. Both
 * constructors start the string columns as empty strings, so a fresh row reads "" rather than
 * null. The two classes share most columns: one adds ProText fields, the other Desc and ProDesc
 * fields.
 */
using System.ComponentModel;

namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// Row with common columns (plan, group, title, visit and show URLs, pause) and two numbered
    /// product groups. In names like ProH12 or ProText21, the first digit picks the group and the
    /// second picks the entry within it, so ProH11, ProText11, ProH12 and ProText12 belong to group
    /// 1 and group 2 repeats that pairing.
    /// </summary>
    public class BatchEditCheckView_SeniorGoodsCardSubChain : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for Line, the only non-string column; the constructor does not set it, so
        /// it starts at 0.
        /// </summary>
        private long line;

        private string planName;

        private string groupName;

        private string title;

        private string visitUrl;

        private string showUrl;

        private string proTitle1;

        private string proH11;

        private string proText11;

        private string proH12;

        private string proText12;

        private string proPrice1;

        private string proUrl1;

        private string proTitle2;

        private string extra;

        private string proH21;

        private string proText21;

        private string proH22;

        private string proText22;

        private string proPrice2;

        private string proUrl2;

        private string pause;

        /// <summary>
        /// The setter raises a notification even when the number is unchanged, so assigning the
        /// same Line twice fires two events.
        /// </summary>
        public long Line
        {
            get
            {
                return this.line;
            }
            set
            {
                this.line = value;
                // The name passed is a string literal that must match the property name exactly;
                // renaming the property without changing this text leaves listeners waiting on a
                // name that no longer fires.
                this.NotifyPropertyChanged("Line");
            }
        }

        public string PlanName
        {
            get
            {
                return this.planName;
            }
            set
            {
                this.planName = value;
                this.NotifyPropertyChanged("PlanName");
            }
        }

        public string GroupName
        {
            get
            {
                return this.groupName;
            }
            set
            {
                this.groupName = value;
                this.NotifyPropertyChanged("GroupName");
            }
        }

        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
                this.NotifyPropertyChanged("Title");
            }
        }

        public string VisitUrl
        {
            get
            {
                return this.visitUrl;
            }
            set
            {
                this.visitUrl = value;
                this.NotifyPropertyChanged("VisitUrl");
            }
        }

        public string ShowUrl
        {
            get
            {
                return this.showUrl;
            }
            set
            {
                this.showUrl = value;
                this.NotifyPropertyChanged("ShowUrl");
            }
        }

        /// <summary>
        /// Pause is held as a string like the other columns, so nothing is parsed or validated
        /// here; whatever text is assigned is stored and announced as is.
        /// </summary>
        public string Pause
        {
            get
            {
                return this.pause;
            }
            set
            {
                this.pause = value;
                this.NotifyPropertyChanged("Pause");
            }
        }

        /// <summary>
        /// Group 1 runs from here to ProUrl1 and follows the same store-then-notify pattern. None
        /// of these setters rejects null, so a caller can overwrite the empty-string default with
        /// null.
        /// </summary>
        public string ProTitle1
        {
            get
            {
                return this.proTitle1;
            }
            set
            {
                this.proTitle1 = value;
                this.NotifyPropertyChanged("ProTitle1");
            }
        }

        public string ProH11
        {
            get
            {
                return this.proH11;
            }
            set
            {
                this.proH11 = value;
                this.NotifyPropertyChanged("ProH11");
            }
        }

        public string ProText11
        {
            get
            {
                return this.proText11;
            }
            set
            {
                this.proText11 = value;
                this.NotifyPropertyChanged("ProText11");
            }
        }

        public string ProH12
        {
            get
            {
                return this.proH12;
            }
            set
            {
                this.proH12 = value;
                this.NotifyPropertyChanged("ProH12");
            }
        }

        public string ProText12
        {
            get
            {
                return this.proText12;
            }
            set
            {
                this.proText12 = value;
                this.NotifyPropertyChanged("ProText12");
            }
        }

        /// <summary>
        /// Stored as text, so a price keeps whatever formatting the caller supplied; this class
        /// does no number conversion.
        /// </summary>
        public string ProPrice1
        {
            get
            {
                return this.proPrice1;
            }
            set
            {
                this.proPrice1 = value;
                this.NotifyPropertyChanged("ProPrice1");
            }
        }

        public string ProUrl1
        {
            get
            {
                return this.proUrl1;
            }
            set
            {
                this.proUrl1 = value;
                this.NotifyPropertyChanged("ProUrl1");
            }
        }

        /// <summary>
        /// Group 2 mirrors group 1 column for column, from ProTitle2 through ProUrl2, with
        /// notification names ending in 2.
        /// </summary>
        public string ProTitle2
        {
            get
            {
                return this.proTitle2;
            }
            set
            {
                this.proTitle2 = value;
                this.NotifyPropertyChanged("ProTitle2");
            }
        }

        public string ProH21
        {
            get
            {
                return this.proH21;
            }
            set
            {
                this.proH21 = value;
                this.NotifyPropertyChanged("ProH21");
            }
        }

        public string ProText21
        {
            get
            {
                return this.proText21;
            }
            set
            {
                this.proText21 = value;
                this.NotifyPropertyChanged("ProText21");
            }
        }

        public string ProH22
        {
            get
            {
                return this.proH22;
            }
            set
            {
                this.proH22 = value;
                this.NotifyPropertyChanged("ProH22");
            }
        }

        public string ProText22
        {
            get
            {
                return this.proText22;
            }
            set
            {
                this.proText22 = value;
                this.NotifyPropertyChanged("ProText22");
            }
        }

        public string ProPrice2
        {
            get
            {
                return this.proPrice2;
            }
            set
            {
                this.proPrice2 = value;
                this.NotifyPropertyChanged("ProPrice2");
            }
        }

        public string ProUrl2
        {
            get
            {
                return this.proUrl2;
            }
            set
            {
                this.proUrl2 = value;
                this.NotifyPropertyChanged("ProUrl2");
            }
        }

        /// <summary>
        /// Null until a listener subscribes; the setters rely on NotifyPropertyChanged to handle
        /// that case.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so outside code can also raise a change notification for any name it passes,
        /// including one that matches no property.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            // Copying the delegate to a local before the null check means a subscriber removed on
            // another thread between the check and the call cannot turn the invocation into a null
            // reference.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                // Handlers run synchronously on the setter's thread. If a handler throws, the
                // exception propagates out of the property setter after the field has already been
                // updated.
                propertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Assigns the backing fields directly rather than through the properties, so construction
        /// raises no PropertyChanged events; Line keeps its default of 0.
        /// </summary>
        public BatchEditCheckView_SeniorGoodsCardSubChain()
        {
            // Empty strings here let code read any column of a new row without a null check, for
            // example comparing Title to "" right after construction.
            this.planName = "";
            this.groupName = "";
            this.title = "";
            this.visitUrl = "";
            this.showUrl = "";
            this.proTitle1 = "";
            this.proH11 = "";
            this.proText11 = "";
            this.proH12 = "";
            this.proText12 = "";
            this.proPrice1 = "";
            this.proUrl1 = "";
            this.proTitle2 = "";
            this.extra = "";
            this.proH21 = "";
            this.proText21 = "";
            this.proH22 = "";
            this.proText22 = "";
            this.proPrice2 = "";
            this.proUrl2 = "";
            this.pause = "";
        }
    }

    /// <summary>
    /// Row for the slogan variant. It has the same common columns as the class above plus Desc, and
    /// its two product groups each have a ProDesc field in place of the ProText fields. Otherwise
    /// its members behave the same way.
    /// </summary>
    public class BatchEditCheckView_SeniorGoodsCardSlogan : INotifyPropertyChanged
    {
        private long line;

        private string planName;

        private string groupName;

        private string title;

        private string desc;

        private string visitUrl;

        private string showUrl;

        private string proTitle1;

        private string proDesc1;

        private string proH11;

        private string proH12;

        private string proPrice1;

        private string proUrl1;

        private string proTitle2;

        private string proDesc2;

        private string proH21;

        private string proH22;

        private string proPrice2;

        private string proUrl2;

        private string pause;

        /// <summary>
        /// As in the other class, the setter stores first and notifies second, so a listener that
        /// reads Line inside its handler sees the new value.
        /// </summary>
        public long Line
        {
            get
            {
                return this.line;
            }
            set
            {
                this.line = value;
                // A subscriber that assigns Line again from inside its handler would re-enter this
                // setter and raise another event.
                this.NotifyPropertyChanged("Line");
            }
        }

        public string PlanName
        {
            get
            {
                return this.planName;
            }
            set
            {
                this.planName = value;
                this.NotifyPropertyChanged("PlanName");
            }
        }

        public string GroupName
        {
            get
            {
                return this.groupName;
            }
            set
            {
                this.groupName = value;
                this.NotifyPropertyChanged("GroupName");
            }
        }

        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
                this.NotifyPropertyChanged("Title");
            }
        }

        /// <summary>
        /// Desc exists only in this class, so code that copies between the two row types has no
        /// matching column for it.
        /// </summary>
        public string Desc
        {
            get
            {
                return this.desc;
            }
            set
            {
                this.desc = value;
                this.NotifyPropertyChanged("Desc");
            }
        }

        public string VisitUrl
        {
            get
            {
                return this.visitUrl;
            }
            set
            {
                this.visitUrl = value;
                this.NotifyPropertyChanged("VisitUrl");
            }
        }

        public string ShowUrl
        {
            get
            {
                return this.showUrl;
            }
            set
            {
                this.showUrl = value;
                this.NotifyPropertyChanged("ShowUrl");
            }
        }

        public string Pause
        {
            get
            {
                return this.pause;
            }
            set
            {
                this.pause = value;
                this.NotifyPropertyChanged("Pause");
            }
        }

        public string ProTitle1
        {
            get
            {
                return this.proTitle1;
            }
            set
            {
                this.proTitle1 = value;
                this.NotifyPropertyChanged("ProTitle1");
            }
        }

        /// <summary>
        /// ProDesc1 takes the place of group 1's ProText fields: one description per group instead
        /// of two text entries.
        /// </summary>
        public string ProDesc1
        {
            get
            {
                return this.proDesc1;
            }
            set
            {
                this.proDesc1 = value;
                this.NotifyPropertyChanged("ProDesc1");
            }
        }

        public string ProH11
        {
            get
            {
                return this.proH11;
            }
            set
            {
                this.proH11 = value;
                this.NotifyPropertyChanged("ProH11");
            }
        }

        public string ProH12
        {
            get
            {
                return this.proH12;
            }
            set
            {
                this.proH12 = value;
                this.NotifyPropertyChanged("ProH12");
            }
        }

        public string ProPrice1
        {
            get
            {
                return this.proPrice1;
            }
            set
            {
                this.proPrice1 = value;
                this.NotifyPropertyChanged("ProPrice1");
            }
        }

        public string ProUrl1
        {
            get
            {
                return this.proUrl1;
            }
            set
            {
                this.proUrl1 = value;
                this.NotifyPropertyChanged("ProUrl1");
            }
        }

        public string ProTitle2
        {
            get
            {
                return this.proTitle2;
            }
            set
            {
                this.proTitle2 = value;
                this.NotifyPropertyChanged("ProTitle2");
            }
        }

        /// <summary>
        /// ProDesc2 plays the same role for group 2.
        /// </summary>
        public string ProDesc2
        {
            get
            {
                return this.proDesc2;
            }
            set
            {
                this.proDesc2 = value;
                this.NotifyPropertyChanged("ProDesc2");
            }
        }

        public string ProH21
        {
            get
            {
                return this.proH21;
            }
            set
            {
                this.proH21 = value;
                this.NotifyPropertyChanged("ProH21");
            }
        }

        public string ProH22
        {
            get
            {
                return this.proH22;
            }
            set
            {
                this.proH22 = value;
                this.NotifyPropertyChanged("ProH22");
            }
        }

        /// <summary>
        /// Like ProPrice1, this price stays as text, so two rows can hold equal amounts written
        /// differently.
        /// </summary>
        public string ProPrice2
        {
            get
            {
                return this.proPrice2;
            }
            set
            {
                this.proPrice2 = value;
                this.NotifyPropertyChanged("ProPrice2");
            }
        }

        public string ProUrl2
        {
            get
            {
                return this.proUrl2;
            }
            set
            {
                this.proUrl2 = value;
                this.NotifyPropertyChanged("ProUrl2");
            }
        }

        /// <summary>
        /// Same event contract as the first class: null when nobody is subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Identical to the first class's helper; the local copy keeps the null check valid if a
        /// subscriber is removed concurrently.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Sets only the string fields; its nineteen empty strings cover every string column, so
        /// none reads null before its first assignment.
        /// </summary>
        public BatchEditCheckView_SeniorGoodsCardSlogan()
        {
            this.planName = "";
            this.groupName = "";
            this.title = "";
            this.desc = "";
            this.visitUrl = "";
            this.showUrl = "";
            this.proTitle1 = "";
            this.proDesc1 = "";
            this.proH11 = "";
            this.proH12 = "";
            this.proPrice1 = "";
            this.proUrl1 = "";
            this.proTitle2 = "";
            this.proDesc2 = "";
            this.proH21 = "";
            this.proH22 = "";
            this.proPrice2 = "";
            this.proUrl2 = "";
            this.pause = "";
        }
    }
}
