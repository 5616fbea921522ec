/*
 * Holds one row of editable values: a group name, a plan name, a Line number, ten numbered
 * Text/Url string pairs and a Pause string. It tells listeners about every change through
 * INotifyPropertyChanged. Each public property reads and writes its own private field. Each setter
 * stores the value and then calls NotifyPropertyChanged with the property's name, which raises
 * PropertyChanged to the handlers attached through the event's add accessor. Subscribing and
 * unsubscribing swap the shared handler field with a compare-and-swap loop rather than a lock. No
 * property depends on another, so setters may be called in any order.
 */
namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// Implementing System.ComponentModel.INotifyPropertyChanged lets binding code that knows only
    /// that interface subscribe to PropertyChanged and match the event's PropertyName against these
    /// property names.
    /// </summary>
    public class BatchEditCheckView_MobileShortSublinks : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// These are backing fields. After construction only the matching property setter writes
        /// each one, so every change passes through a notification.
        /// </summary>
        private System.String m_GroupName;
        private System.String m_PlanName;
        /// <summary>
        /// The constructor does not set this field, so it starts at the Int64 default of 0 while
        /// the string fields start as empty strings.
        /// </summary>
        private System.Int64 m_Line;
        /// <summary>
        /// The ten Text/Url pairs are separate fields rather than an array, so pair n is tied
        /// together only by the shared number in Textn and Urln. An eleventh pair would need two
        /// fields, two constructor assignments and two properties.
        /// </summary>
        private System.String m_Text1;
        private System.String m_Url1;
        private System.String m_Text2;
        private System.String m_Url2;
        private System.String m_Text3;
        private System.String m_Url3;
        private System.String m_Text4;
        private System.String m_Url4;
        private System.String m_Text5;
        private System.String m_Url5;
        private System.String m_Text6;
        private System.String m_Url6;
        private System.String m_Text7;
        private System.String m_Url7;
        private System.String m_Text8;
        private System.String m_Url8;
        private System.String m_Text9;
        private System.String m_Url9;
        private System.String m_Text10;
        private System.String m_Url10;
        /// <summary>
        /// NoInlining on the constructor and every accessor tells the JIT to keep each one as a
        /// real call, so none is folded into its caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BatchEditCheckView_MobileShortSublinks()
        {
            // Every string field starts as an empty string, so a fresh instance returns "" rather
            // than null from each string getter until a setter stores null.
            m_GroupName = "";
            m_PlanName = "";
            m_Text1 = "";
            m_Url1 = "";
            m_Text2 = "";
            m_Url2 = "";
            m_Text3 = "";
            m_Url3 = "";
            m_Text4 = "";
            m_Url4 = "";
            m_Text5 = "";
            m_Url5 = "";
            m_Text6 = "";
            m_Url6 = "";
            m_Text7 = "";
            m_Url7 = "";
            m_Text8 = "";
            m_Url8 = "";
            m_Text9 = "";
            m_Url9 = "";
            m_Text10 = "";
            m_Url10 = "";
            // m_Pause is assigned here even though it is declared after the properties, because a
            // field's position in the class does not matter to the constructor.
            m_Pause = "";
        }
        /// <summary>
        /// Like every property below, the getter returns the field directly with no formatting, and
        /// the setter accepts any string, including null or empty.
        /// </summary>
        public System.String GroupName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_GroupName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_GroupName = value;
                // Notifying after the assignment means a handler that reads GroupName back sees
                // the new value. nameof keeps the event's name equal to the property's name if the
                // property is renamed.
                NotifyPropertyChanged(nameof(GroupName));
            }
        }
        public System.String PlanName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PlanName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PlanName = value;
                NotifyPropertyChanged(nameof(PlanName));
            }
        }
        /// <summary>
        /// Line is the one Int64 property in the class.
        /// </summary>
        public System.Int64 Line
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Line;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The setter checks no range, so 0, negative numbers and Int64.MaxValue are all
                // stored as given and announced.
                m_Line = value;
                NotifyPropertyChanged(nameof(Line));
            }
        }
        /// <summary>
        /// Setters do not compare against the current value, so assigning the same text again still
        /// raises PropertyChanged for Text1.
        /// </summary>
        public System.String Text1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Text1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Text1 = value;
                NotifyPropertyChanged(nameof(Text1));
            }
        }
        /// <summary>
        /// Url1 is stored as plain text with no format or scheme check, so a malformed or empty
        /// address is kept as given.
        /// </summary>
        public System.String Url1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Url1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Url1 = value;
                NotifyPropertyChanged(nameof(Url1));
            }
        }
        /// <summary>
        /// Text2 through Url10 repeat the Text1/Url1 pattern, each raising PropertyChanged with its
        /// own numbered name, so a listener can tell which of the ten slots changed.
        /// </summary>
        public System.String Text2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Text2;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Text2 = value;
                NotifyPropertyChanged(nameof(Text2));
            }
        }
        public System.String Url2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Url2;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Url2 = value;
                NotifyPropertyChanged(nameof(Url2));
            }
        }
        public System.String Text3
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Text3;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Text3 = value;
                NotifyPropertyChanged(nameof(Text3));
            }
        }
        public System.String Url3
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Url3;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Url3 = value;
                NotifyPropertyChanged(nameof(Url3));
            }
        }
        public System.String Text4
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Text4;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Text4 = value;
                NotifyPropertyChanged(nameof(Text4));
            }
        }
        public System.String Url4
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Url4;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Url4 = value;
                NotifyPropertyChanged(nameof(Url4));
            }
        }
        public System.String Text5
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Text5;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Text5 = value;
                NotifyPropertyChanged(nameof(Text5));
            }
        }
        public System.String Url5
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Url5;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Url5 = value;
                NotifyPropertyChanged(nameof(Url5));
            }
        }
        public System.String Text6
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Text6;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Text6 = value;
                NotifyPropertyChanged(nameof(Text6));
            }
        }
        public System.String Url6
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Url6;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Url6 = value;
                NotifyPropertyChanged(nameof(Url6));
            }
        }
        public System.String Text7
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Text7;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Text7 = value;
                NotifyPropertyChanged(nameof(Text7));
            }
        }
        public System.String Url7
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Url7;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Url7 = value;
                NotifyPropertyChanged(nameof(Url7));
            }
        }
        public System.String Text8
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Text8;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Text8 = value;
                NotifyPropertyChanged(nameof(Text8));
            }
        }
        public System.String Url8
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Url8;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Url8 = value;
                NotifyPropertyChanged(nameof(Url8));
            }
        }
        public System.String Text9
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Text9;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Text9 = value;
                NotifyPropertyChanged(nameof(Text9));
            }
        }
        public System.String Url9
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Url9;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Url9 = value;
                NotifyPropertyChanged(nameof(Url9));
            }
        }
        /// <summary>
        /// Text10 and Url10 are the last pair. No member gives the count of pairs or lists them, so
        /// callers address each slot by its name.
        /// </summary>
        public System.String Text10
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Text10;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Text10 = value;
                NotifyPropertyChanged(nameof(Text10));
            }
        }
        public System.String Url10
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Url10;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Url10 = value;
                NotifyPropertyChanged(nameof(Url10));
            }
        }
        /// <summary>
        /// m_Pause sits apart from the other fields but follows the same rule: the constructor sets
        /// it to empty, and only the Pause setter writes it afterwards.
        /// </summary>
        private System.String m_Pause;
        public System.String Pause
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Pause;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Pause is a string like the others, so the value is kept exactly as given with no
                // parsing before the notification.
                m_Pause = value;
                NotifyPropertyChanged(nameof(Pause));
            }
        }
        /// <summary>
        /// This field holds the combined delegate of every subscriber, and null means there are
        /// none. Each add or remove replaces it as a whole; it is never changed in place.
        /// </summary>
        private System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// The explicit add and remove accessors update _propertyChanged without locking. Each
        /// reads the current delegate, builds a new one, and publishes it only if no other thread
        /// changed the field in between.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                System.ComponentModel.PropertyChangedEventHandler handler2;
                // This is a snapshot of the current subscriber list. On a failed exchange,
                // CompareExchange returns the newer value, which becomes the next snapshot.
                System.ComponentModel.PropertyChangedEventHandler handler = this._propertyChanged;
                do
                {
                    handler2 = handler;
                    // Delegate.Combine returns a new delegate with value appended. Combining with
                    // a null snapshot yields value itself, and a null value leaves the snapshot
                    // unchanged. Adding the same handler twice makes it run twice.
                    System.ComponentModel.PropertyChangedEventHandler handler3 = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(handler2, value);
                    // The swap succeeds only while the field still equals handler2; otherwise the
                    // returned value differs and the loop retries with it. For example, threads A
                    // and B both read null, then A stores its handler. B's exchange returns A's
                    // handler, so B recombines onto it and stores both.
                    handler = System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this._propertyChanged, handler3, handler2);
                }
                while ((handler != handler2));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                System.ComponentModel.PropertyChangedEventHandler handler2;
                System.ComponentModel.PropertyChangedEventHandler handler = this._propertyChanged;
                do
                {
                    handler2 = handler;
                    // Delegate.Remove drops the last occurrence of value from the list. If value
                    // was never added, the same delegate comes back, the exchange stores it
                    // unchanged, and the loop ends. Removing the only handler leaves null.
                    System.ComponentModel.PropertyChangedEventHandler handler3 = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(handler2, value);
                    // The same retry rule as in add applies here, so a removal racing with another
                    // add or remove is recomputed from the newest list rather than overwriting it.
                    handler = System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this._propertyChanged, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        /// <summary>
        /// Because this method is public, code outside the setters can also raise PropertyChanged
        /// for any name, including one that matches no property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(System.String info)
        {
            // With no subscribers, nothing happens. Otherwise each handler runs synchronously on
            // the setter's thread in subscription order, with this instance as sender. An
            // exception from a handler reaches the setter's caller after the field has already
            // been updated.
            if (_propertyChanged != null)
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
        }
    }
}
