/*
 * Holds one row of bindable string data: four numbered groups, each with a heading and four
 * text/URL pairs, plus a Pause value, group and plan names, and a numeric Line. Each property
 * setter stores its value and then calls NotifyPropertyChanged with that property's own name,
 * which raises PropertyChanged so that bound views can re-read the property. Subscriptions go
 * through custom add and remove accessors that update the one shared handler field with a
 * compare-and-swap retry loop. The constructor puts empty strings in all string fields, so they
 * read as "" rather than null until assigned; Line starts at 0.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// Member names encode position by digits: the first digit is the group from 1 to 4 and the
    /// second is the pair within that group from 1 to 4, so Text23 and Url23 are the third text/URL
    /// pair of group 2, shown under Title2.
    /// </summary>
    public class BatchEditCheckView_ShortGuides : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for GroupName, PlanName and Line; they sit outside the numbered groups,
        /// and their properties are declared after all the group properties.
        /// </summary>
        private string groupName;
        private string planName;
        /// <summary>
        /// Not set by the constructor, so it keeps the default of 0 until Line is assigned.
        /// </summary>
        private long line;
        /// <summary>
        /// Backing field for the heading of group 1; the fields of each group follow in pair order,
        /// text before URL.
        /// </summary>
        private string title1;
        private string text11;
        private string url11;
        private string text12;
        private string url12;
        private string text13;
        private string url13;
        private string text14;
        private string url14;
        /// <summary>
        /// Group 2 starts here, with the same layout as group 1.
        /// </summary>
        private string title2;
        private string text21;
        private string url21;
        private string text22;
        private string url22;
        private string text23;
        private string url23;
        private string text24;
        private string url24;
        /// <summary>
        /// Group 3 starts here, with the same layout.
        /// </summary>
        private string title3;
        private string text31;
        private string url31;
        private string text32;
        private string url32;
        private string text33;
        private string url33;
        private string text34;
        private string url34;
        /// <summary>
        /// Group 4 starts here, with the same layout.
        /// </summary>
        private string title4;
        private string text41;
        private string url41;
        private string text42;
        private string url42;
        private string text43;
        private string url43;
        private string text44;
        private string url44;
        /// <summary>
        /// Backing field for Pause; it belongs to no group.
        /// </summary>
        private string pause;
        /// <summary>
        /// Single delegate holding the whole invocation list; it is null while nobody is
        /// subscribed, is replaced only by the compare-and-swap loops in the event accessors, and
        /// is read by NotifyPropertyChanged.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;
        /// <summary>
        /// Every property in this class has this shape: the getter returns the field, and the
        /// setter assigns and then notifies, with no equality check, so assigning an unchanged
        /// value still raises PropertyChanged.
        /// </summary>
        public string Title1
        {
            // NoInlining tells the runtime not to inline this accessor into its callers; it does
            // not change what the accessor returns, and every accessor and method here carries it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return title1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The field is assigned before notifying so that a handler reading Title1 back
                // inside its callback sees the new value and not the old one.
                title1 = value;
                // The literal must match the property name exactly, because listeners compare it
                // to property names; renaming the property without changing this string leaves
                // listeners watching a name that is never raised.
                NotifyPropertyChanged("Title1");
            }
        }

        /// <summary>
        /// First text of group 1; its link is Url11, which shares the same two digits.
        /// </summary>
        public string Text11
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text11; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text11 = value;
                NotifyPropertyChanged("Text11");
            }
        }

        /// <summary>
        /// Stored as a plain string with no parsing or validation, so any value, null included, is
        /// accepted and passed on as is.
        /// </summary>
        public string Url11
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url11; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                url11 = value;
                NotifyPropertyChanged("Url11");
            }
        }

        public string Text12
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text12; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text12 = value;
                NotifyPropertyChanged("Text12");
            }
        }

        public string Url12
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url12; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                url12 = value;
                NotifyPropertyChanged("Url12");
            }
        }

        public string Text13
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text13; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text13 = value;
                NotifyPropertyChanged("Text13");
            }
        }

        public string Url13
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url13; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                url13 = value;
                NotifyPropertyChanged("Url13");
            }
        }

        public string Text14
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text14; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text14 = value;
                NotifyPropertyChanged("Text14");
            }
        }

        public string Url14
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url14; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                url14 = value;
                NotifyPropertyChanged("Url14");
            }
        }

        /// <summary>
        /// Heading of group 2; its pairs are Text21/Url21 through Text24/Url24.
        /// </summary>
        public string Title2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return title2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                title2 = value;
                NotifyPropertyChanged("Title2");
            }
        }

        public string Text21
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text21; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text21 = value;
                NotifyPropertyChanged("Text21");
            }
        }

        public string Url21
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url21; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                url21 = value;
                NotifyPropertyChanged("Url21");
            }
        }

        public string Text22
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text22; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text22 = value;
                NotifyPropertyChanged("Text22");
            }
        }

        public string Url22
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url22; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                url22 = value;
                NotifyPropertyChanged("Url22");
            }
        }

        public string Text23
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text23; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text23 = value;
                NotifyPropertyChanged("Text23");
            }
        }

        public string Url23
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url23; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                url23 = value;
                NotifyPropertyChanged("Url23");
            }
        }

        public string Text24
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text24; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text24 = value;
                NotifyPropertyChanged("Text24");
            }
        }

        public string Url24
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url24; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                url24 = value;
                NotifyPropertyChanged("Url24");
            }
        }

        /// <summary>
        /// Heading of group 3; its pairs are Text31/Url31 through Text34/Url34.
        /// </summary>
        public string Title3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return title3; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                title3 = value;
                NotifyPropertyChanged("Title3");
            }
        }

        public string Text31
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text31; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text31 = value;
                NotifyPropertyChanged("Text31");
            }
        }

        public string Url31
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url31; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                url31 = value;
                NotifyPropertyChanged("Url31");
            }
        }

        public string Text32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text32; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text32 = value;
                NotifyPropertyChanged("Text32");
            }
        }

        public string Url32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url32; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                url32 = value;
                NotifyPropertyChanged("Url32");
            }
        }

        public string Text33
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text33; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text33 = value;
                NotifyPropertyChanged("Text33");
            }
        }

        public string Url33
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url33; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                url33 = value;
                NotifyPropertyChanged("Url33");
            }
        }

        public string Text34
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text34; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text34 = value;
                NotifyPropertyChanged("Text34");
            }
        }

        public string Url34
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url34; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                url34 = value;
                NotifyPropertyChanged("Url34");
            }
        }

        /// <summary>
        /// Heading of group 4; its pairs are Text41/Url41 through Text44/Url44.
        /// </summary>
        public string Title4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return title4; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                title4 = value;
                NotifyPropertyChanged("Title4");
            }
        }

        public string Text41
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text41; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text41 = value;
                NotifyPropertyChanged("Text41");
            }
        }

        public string Url41
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url41; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                url41 = value;
                NotifyPropertyChanged("Url41");
            }
        }

        public string Text42
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text42; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text42 = value;
                NotifyPropertyChanged("Text42");
            }
        }

        public string Url42
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url42; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                url42 = value;
                NotifyPropertyChanged("Url42");
            }
        }

        public string Text43
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text43; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text43 = value;
                NotifyPropertyChanged("Text43");
            }
        }

        public string Url43
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url43; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                url43 = value;
                NotifyPropertyChanged("Url43");
            }
        }

        public string Text44
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return text44; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text44 = value;
                NotifyPropertyChanged("Text44");
            }
        }

        public string Url44
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return url44; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                url44 = value;
                NotifyPropertyChanged("Url44");
            }
        }

        /// <summary>
        /// Plain string with the same assign-then-notify setter; no other member of this class
        /// reads it.
        /// </summary>
        public string Pause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return pause; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                pause = value;
                NotifyPropertyChanged("Pause");
            }
        }

        /// <summary>
        /// GroupName, PlanName and Line notify under their own names like the group properties, so
        /// a listener can tell them apart by the name string.
        /// </summary>
        public string GroupName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return groupName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                groupName = value;
                NotifyPropertyChanged("GroupName");
            }
        }

        public string PlanName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return planName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                planName = value;
                NotifyPropertyChanged("PlanName");
            }
        }

        /// <summary>
        /// The only non-string property; the value is boxed only if a listener reads it through
        /// reflection, since the notification carries just the name.
        /// </summary>
        public long Line
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return line; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                line = value;
                NotifyPropertyChanged("Line");
            }
        }

        /// <summary>
        /// Custom accessors update the handler field without a lock, so subscriptions made from
        /// different threads at the same moment are not lost.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Snapshot of the field; every try below works from this snapshot and not from a
                // fresh read.
                PropertyChangedEventHandler current = propertyChanged;
                PropertyChangedEventHandler propertyChangedEventHandler;
                // Retries until no other thread has changed the field between the read and the
                // exchange: if thread A reads null and thread B then stores handler H, A's
                // exchange returns H, which differs from A's snapshot of null, so A loops and
                // combines its handler with H.
                do
                {
                    propertyChangedEventHandler = current;
                    // Combine builds a new delegate and leaves the old one unchanged; when the
                    // snapshot is null it returns the new handler itself.
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler, value);
                    // The combined delegate is written only if the field still holds the snapshot;
                    // the call returns whatever the field held, and the loop compares that to the
                    // snapshot.
                    current = System.Threading.Interlocked.CompareExchange(ref propertyChanged, combined, propertyChangedEventHandler);
                }
                while ((object)current != propertyChangedEventHandler);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Removal uses the same snapshot and retry pattern as add, so add and remove calls
                // racing each other each apply exactly once.
                PropertyChangedEventHandler current = propertyChanged;
                PropertyChangedEventHandler propertyChangedEventHandler;
                do
                {
                    propertyChangedEventHandler = current;
                    // Remove takes out the last occurrence of the handler; if the handler is not
                    // in the list it returns the list unchanged, and if it was the only entry it
                    // returns null, which sets the field back to no subscribers.
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler, value);
                    current = System.Threading.Interlocked.CompareExchange(ref propertyChanged, combined, propertyChangedEventHandler);
                }
                while ((object)current != propertyChangedEventHandler);
            }
        }

        /// <summary>
        /// Public, so code outside the setters can also raise a notification, with any name string,
        /// without assigning a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the field is null, and calling it would throw a
            // NullReferenceException, so the setters depend on this check to work before anyone
            // subscribes.
            if (propertyChanged != null)
            {
                // Handlers run in subscription order, on the thread that called the setter, before
                // the setter returns; if a handler throws, the exception reaches the setter's
                // caller after the field has already changed, and later handlers do not run.
                propertyChanged((object)this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Assigns fields directly rather than through the properties, so construction raises no
        /// notifications; no handler could be attached yet anyway.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BatchEditCheckView_ShortGuides()
        {
            // Every string field, Pause included, starts as "" so a view bound right after
            // construction gets non-null strings; line is not listed and stays 0.
            groupName = "";
            planName = "";
            title1 = "";
            text11 = "";
            url11 = "";
            text12 = "";
            url12 = "";
            text13 = "";
            url13 = "";
            text14 = "";
            url14 = "";
            title2 = "";
            text21 = "";
            url21 = "";
            text22 = "";
            url22 = "";
            text23 = "";
            url23 = "";
            text24 = "";
            url24 = "";
            title3 = "";
            text31 = "";
            url31 = "";
            text32 = "";
            url32 = "";
            text33 = "";
            url33 = "";
            text34 = "";
            url34 = "";
            title4 = "";
            text41 = "";
            url41 = "";
            text42 = "";
            url42 = "";
            text43 = "";
            url43 = "";
            text44 = "";
            url44 = "";
            // Pause is the last field set; the order of these assignments has no effect, since
            // none of them notifies or reads another field.
            pause = "";
        }
    }
}
