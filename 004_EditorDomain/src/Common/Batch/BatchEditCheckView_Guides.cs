/*
 * Stores a set of string values and one long value, and raises PropertyChanged whenever any of
 * them is assigned. Each public property wraps one private field: its setter stores the value and
 * then calls NotifyPropertyChanged with the property's own name. That call raises PropertyChanged
 * to whichever handlers are subscribed at that moment. Subscriptions live in a single delegate
 * field that the event's add and remove accessors update with a compare-and-swap loop, so
 * concurrent subscribe and unsubscribe calls do not overwrite each other. The constructor gives
 * every string field an empty string before any handler can be attached.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// 批量检查视图导览ViewModel
    /// </summary>
    public class BatchEditCheckView_Guides : INotifyPropertyChanged
    {
        #region Public Properties
        /// <summary>
        /// GroupName
        /// </summary>
        public string GroupName
        {
            // The getter returns the stored field with no fallback. On a fresh instance this is
            // the empty string set by the constructor, but a caller can still store null through
            // the setter and will then read null back.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.groupName; }
            // NoInlining only stops the JIT from folding this accessor into its callers, so each
            // get and set stays a separate call. It changes neither the stored value nor when the
            // notification fires.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The field is written before the notification is raised, so a handler that reads
                // GroupName back inside its PropertyChanged callback already sees the new value.
                this.groupName = value;
                // The old value is never compared with the new one, so assigning the same string
                // again (for example "" over "") still raises PropertyChanged and runs every
                // subscribed handler.
                this.NotifyPropertyChanged("GroupName");
            }
        }
        /// <summary>
        /// PlanName
        /// </summary>
        public string PlanName
        {
            // Only the subscription list is updated with Interlocked. This getter and every other
            // value accessor use plain field reads and writes.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.planName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // If a handler throws, the exception leaves this setter after planName has already
                // been replaced. The property then keeps the new value even though the set call
                // ended in an exception.
                this.planName = value;
                // The literal must match the property name exactly, because a listener for
                // PlanName ignores notifications that carry any other text. Nothing checks this
                // string at compile time.
                this.NotifyPropertyChanged("PlanName");
            }
        }
        /// <summary>
        /// Line
        /// </summary>
        public long Line
        {
            // Line is the only non-string property. The constructor never assigns its field, so it
            // reads as 0 until a value is set.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.line; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any long is stored as given, including zero, negative values and long.MaxValue.
                // No range check happens before the assignment.
                this.line = value;
                // The event carries only the name "Line", not the old or new number, so a listener
                // that needs the value must read the Line property from the sender.
                this.NotifyPropertyChanged("Line");
            }
        }
        /// <summary>
        /// Title1
        /// </summary>
        public string Title1
        {
            // Title1, Text11 to Text110 and Url11 to Url110 are each backed by their own field.
            // Setting one of them never changes or notifies any other.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.title1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A null assignment is stored as is and replaces the empty-string default, so
                // later reads of Title1 return null.
                this.title1 = value;
                this.NotifyPropertyChanged("Title1");
            }
        }
        /// <summary>
        /// Text11
        /// </summary>
        public string Text11
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text11; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Text11 and Url11 share only a suffix, and nothing here keeps them in step.
                // Setting Text11 leaves Url11 unchanged and raises a single notification named
                // Text11.
                this.text11 = value;
                this.NotifyPropertyChanged("Text11");
            }
        }
        /// <summary>
        /// Url11
        /// </summary>
        public string Url11
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url11; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The value is stored as a plain string with no parsing or format check. An empty
                // string, null or arbitrary text is accepted and reported in the same way.
                this.url11 = value;
                this.NotifyPropertyChanged("Url11");
            }
        }
        /// <summary>
        /// Text12
        /// </summary>
        public string Text12
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text12; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Each assignment raises exactly one event. Filling Title1 plus all ten Text1x and
                // ten Url1x properties therefore produces 21 separate PropertyChanged calls.
                this.text12 = value;
                this.NotifyPropertyChanged("Text12");
            }
        }
        /// <summary>
        /// Url12
        /// </summary>
        public string Url12
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url12; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url12 = value;
                this.NotifyPropertyChanged("Url12");
            }
        }
        /// <summary>
        /// Text13
        /// </summary>
        public string Text13
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text13; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Each setter passes a name that no other setter uses, so a listener can tell
                // which of the many similar properties changed by matching the whole name.
                this.text13 = value;
                this.NotifyPropertyChanged("Text13");
            }
        }
        /// <summary>
        /// Url13
        /// </summary>
        public string Url13
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url13; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url13 = value;
                this.NotifyPropertyChanged("Url13");
            }
        }
        /// <summary>
        /// Text14
        /// </summary>
        public string Text14
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text14; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assignments run synchronously, so by the time this setter returns every handler
                // subscribed at the moment of the raise has already finished.
                this.text14 = value;
                this.NotifyPropertyChanged("Text14");
            }
        }
        /// <summary>
        /// Url14
        /// </summary>
        public string Url14
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url14; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url14 = value;
                this.NotifyPropertyChanged("Url14");
            }
        }
        /// <summary>
        /// Text15
        /// </summary>
        public string Text15
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text15; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A handler notified for Text15 learns only the name. It gets the value by calling
                // the Text15 getter on the sender, which returns the field written just above.
                this.text15 = value;
                this.NotifyPropertyChanged("Text15");
            }
        }
        /// <summary>
        /// Url15
        /// </summary>
        public string Url15
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url15; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url15 = value;
                this.NotifyPropertyChanged("Url15");
            }
        }
        /// <summary>
        /// Text16
        /// </summary>
        public string Text16
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text16; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text16 = value;
                this.NotifyPropertyChanged("Text16");
            }
        }
        /// <summary>
        /// Url16
        /// </summary>
        public string Url16
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url16; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url16 = value;
                this.NotifyPropertyChanged("Url16");
            }
        }
        /// <summary>
        /// Text17
        /// </summary>
        public string Text17
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text17; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setting a property to its current value is not filtered out here. A listener
                // that reacts to Text17 by assigning Text17 again will therefore be notified again
                // and can loop.
                this.text17 = value;
                this.NotifyPropertyChanged("Text17");
            }
        }
        /// <summary>
        /// Url17
        /// </summary>
        public string Url17
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url17; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url17 = value;
                this.NotifyPropertyChanged("Url17");
            }
        }
        /// <summary>
        /// Text18
        /// </summary>
        public string Text18
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text18; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text18 = value;
                this.NotifyPropertyChanged("Text18");
            }
        }
        /// <summary>
        /// Url18
        /// </summary>
        public string Url18
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url18; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url18 = value;
                this.NotifyPropertyChanged("Url18");
            }
        }
        /// <summary>
        /// Text19
        /// </summary>
        public string Text19
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text19; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Text19 is followed by Text110 in the declarations, in the constructor and in the
                // field list. All three sequences must stay in the same set when a property is
                // added or removed.
                this.text19 = value;
                this.NotifyPropertyChanged("Text19");
            }
        }
        /// <summary>
        /// Url19
        /// </summary>
        public string Url19
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url19; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url19 = value;
                this.NotifyPropertyChanged("Url19");
            }
        }
        /// <summary>
        /// Text110
        /// </summary>
        public string Text110
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text110; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // "Text110" starts with "Text11", so a listener that filters notifications by
                // prefix would treat the two as one. Only a whole-string comparison keeps them
                // apart.
                this.text110 = value;
                this.NotifyPropertyChanged("Text110");
            }
        }
        /// <summary>
        /// Url110
        /// </summary>
        public string Url110
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url110; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Like every setter, this one raises the notification even when null is assigned.
                // After that, the getter no longer returns the constructor's empty string.
                this.url110 = value;
                this.NotifyPropertyChanged("Url110");
            }
        }
        /// <summary>
        /// Title2
        /// </summary>
        public string Title2
        {
            // Title2 through Url210 repeat the Title1 group's shape: a title followed by ten Text
            // and ten Url properties, each with its own field and notification name.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.title2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.title2 = value;
                this.NotifyPropertyChanged("Title2");
            }
        }
        /// <summary>
        /// Text21
        /// </summary>
        public string Text21
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text21; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The second-group setters work exactly like those of the first group. Each stores
                // first and then notifies under its own name, with no equality check.
                this.text21 = value;
                this.NotifyPropertyChanged("Text21");
            }
        }
        /// <summary>
        /// Url21
        /// </summary>
        public string Url21
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url21; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url21 = value;
                this.NotifyPropertyChanged("Url21");
            }
        }
        /// <summary>
        /// Text22
        /// </summary>
        public string Text22
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text22; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text22 = value;
                this.NotifyPropertyChanged("Text22");
            }
        }
        /// <summary>
        /// Url22
        /// </summary>
        public string Url22
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url22; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url22 = value;
                this.NotifyPropertyChanged("Url22");
            }
        }
        /// <summary>
        /// Text23
        /// </summary>
        public string Text23
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text23; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text23 = value;
                this.NotifyPropertyChanged("Text23");
            }
        }
        /// <summary>
        /// Url23
        /// </summary>
        public string Url23
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url23; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url23 = value;
                this.NotifyPropertyChanged("Url23");
            }
        }
        /// <summary>
        /// Text24
        /// </summary>
        public string Text24
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text24; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text24 = value;
                this.NotifyPropertyChanged("Text24");
            }
        }
        /// <summary>
        /// Url24
        /// </summary>
        public string Url24
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url24; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url24 = value;
                this.NotifyPropertyChanged("Url24");
            }
        }
        /// <summary>
        /// Text25
        /// </summary>
        public string Text25
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text25; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning Text25 does not touch Url25 or any other field. A listener subscribed
                // only to Text25 changes sees just this one event.
                this.text25 = value;
                this.NotifyPropertyChanged("Text25");
            }
        }
        /// <summary>
        /// Url25
        /// </summary>
        public string Url25
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url25; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url25 = value;
                this.NotifyPropertyChanged("Url25");
            }
        }
        /// <summary>
        /// Text26
        /// </summary>
        public string Text26
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text26; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text26 = value;
                this.NotifyPropertyChanged("Text26");
            }
        }
        /// <summary>
        /// Url26
        /// </summary>
        public string Url26
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url26; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url26 = value;
                this.NotifyPropertyChanged("Url26");
            }
        }
        /// <summary>
        /// Text27
        /// </summary>
        public string Text27
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text27; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text27 = value;
                this.NotifyPropertyChanged("Text27");
            }
        }
        /// <summary>
        /// Url27
        /// </summary>
        public string Url27
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url27; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url27 = value;
                this.NotifyPropertyChanged("Url27");
            }
        }
        /// <summary>
        /// Text28
        /// </summary>
        public string Text28
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text28; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text28 = value;
                this.NotifyPropertyChanged("Text28");
            }
        }
        /// <summary>
        /// Url28
        /// </summary>
        public string Url28
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url28; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url28 = value;
                this.NotifyPropertyChanged("Url28");
            }
        }
        /// <summary>
        /// Text29
        /// </summary>
        public string Text29
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text29; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text29 = value;
                this.NotifyPropertyChanged("Text29");
            }
        }
        /// <summary>
        /// Url29
        /// </summary>
        public string Url29
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url29; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url29 = value;
                this.NotifyPropertyChanged("Url29");
            }
        }
        /// <summary>
        /// Text210
        /// </summary>
        public string Text210
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text210; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // "Text210" likewise begins with "Text21", so the two must be told apart by
                // comparing the full notification name.
                this.text210 = value;
                this.NotifyPropertyChanged("Text210");
            }
        }
        /// <summary>
        /// Url210
        /// </summary>
        public string Url210
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url210; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url210 = value;
                this.NotifyPropertyChanged("Url210");
            }
        }
        /// <summary>
        /// Title3
        /// </summary>
        public string Title3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.title3; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Title3 opens the last group, laid out like the first two. The class offers no
                // collection or index over these groups, so code that walks them has to name each
                // property.
                this.title3 = value;
                this.NotifyPropertyChanged("Title3");
            }
        }
        /// <summary>
        /// Text31
        /// </summary>
        public string Text31
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text31; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text31 = value;
                this.NotifyPropertyChanged("Text31");
            }
        }
        /// <summary>
        /// Url31
        /// </summary>
        public string Url31
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url31; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url31 = value;
                this.NotifyPropertyChanged("Url31");
            }
        }
        /// <summary>
        /// Text32
        /// </summary>
        public string Text32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text32; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text32 = value;
                this.NotifyPropertyChanged("Text32");
            }
        }
        /// <summary>
        /// Url32
        /// </summary>
        public string Url32
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url32; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url32 = value;
                this.NotifyPropertyChanged("Url32");
            }
        }
        /// <summary>
        /// Text33
        /// </summary>
        public string Text33
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text33; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text33 = value;
                this.NotifyPropertyChanged("Text33");
            }
        }
        /// <summary>
        /// Url33
        /// </summary>
        public string Url33
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url33; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url33 = value;
                this.NotifyPropertyChanged("Url33");
            }
        }
        /// <summary>
        /// Text34
        /// </summary>
        public string Text34
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text34; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // As with the other setters, the value is not copied or trimmed. The same string
                // reference that was passed in is stored and later returned by the getter.
                this.text34 = value;
                this.NotifyPropertyChanged("Text34");
            }
        }
        /// <summary>
        /// Url34
        /// </summary>
        public string Url34
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url34; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url34 = value;
                this.NotifyPropertyChanged("Url34");
            }
        }
        /// <summary>
        /// Text35
        /// </summary>
        public string Text35
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text35; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text35 = value;
                this.NotifyPropertyChanged("Text35");
            }
        }
        /// <summary>
        /// Url35
        /// </summary>
        public string Url35
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url35; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url35 = value;
                this.NotifyPropertyChanged("Url35");
            }
        }
        /// <summary>
        /// Text36
        /// </summary>
        public string Text36
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text36; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text36 = value;
                this.NotifyPropertyChanged("Text36");
            }
        }
        /// <summary>
        /// Url36
        /// </summary>
        public string Url36
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url36; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url36 = value;
                this.NotifyPropertyChanged("Url36");
            }
        }
        /// <summary>
        /// Text37
        /// </summary>
        public string Text37
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text37; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text37 = value;
                this.NotifyPropertyChanged("Text37");
            }
        }
        /// <summary>
        /// Url37
        /// </summary>
        public string Url37
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url37; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url37 = value;
                this.NotifyPropertyChanged("Url37");
            }
        }
        /// <summary>
        /// Text38
        /// </summary>
        public string Text38
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text38; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text38 = value;
                this.NotifyPropertyChanged("Text38");
            }
        }
        /// <summary>
        /// Url38
        /// </summary>
        public string Url38
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url38; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url38 = value;
                this.NotifyPropertyChanged("Url38");
            }
        }
        /// <summary>
        /// Text39
        /// </summary>
        public string Text39
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text39; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text39 = value;
                this.NotifyPropertyChanged("Text39");
            }
        }
        /// <summary>
        /// Url39
        /// </summary>
        public string Url39
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url39; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.url39 = value;
                this.NotifyPropertyChanged("Url39");
            }
        }
        /// <summary>
        /// Text310
        /// </summary>
        public string Text310
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.text310; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text310 = value;
                this.NotifyPropertyChanged("Text310");
            }
        }
        /// <summary>
        /// Url310
        /// </summary>
        public string Url310
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.url310; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Adding another pair needs a field, a property whose setter passes its own exact
                // name, and an empty-string line in the constructor. Without that constructor
                // line, the new getter returns null on a fresh instance.
                this.url310 = value;
                this.NotifyPropertyChanged("Url310");
            }
        }
        /// <summary>
        /// Pause
        /// </summary>
        public string Pause
        {
            // Pause is a string rather than a flag, and the class gives its content no meaning.
            // Whatever text is assigned, empty by default, is stored and reported unchanged.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.pause; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pause = value;
                // This is the last property that raises a notification. Everything declared after
                // it is fields that the accessors above read and write.
                this.NotifyPropertyChanged("Pause");
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BatchEditCheckView_Guides()
        {
            // Fields are assigned directly instead of through the setters, so building an instance
            // raises no PropertyChanged. No handler could receive one yet, because the event field
            // starts null.
            this.groupName = "";
            this.planName = "";
            this.title1 = "";
            this.text11 = "";
            this.url11 = "";
            this.text12 = "";
            this.url12 = "";
            this.text13 = "";
            this.url13 = "";
            this.text14 = "";
            this.url14 = "";
            this.text15 = "";
            this.url15 = "";
            this.text16 = "";
            this.url16 = "";
            this.text17 = "";
            this.url17 = "";
            this.text18 = "";
            this.url18 = "";
            this.text19 = "";
            this.url19 = "";
            this.text110 = "";
            this.url110 = "";
            this.title2 = "";
            this.text21 = "";
            this.url21 = "";
            this.text22 = "";
            this.url22 = "";
            this.text23 = "";
            this.url23 = "";
            this.text24 = "";
            this.url24 = "";
            this.text25 = "";
            this.url25 = "";
            this.text26 = "";
            this.url26 = "";
            this.text27 = "";
            this.url27 = "";
            this.text28 = "";
            this.url28 = "";
            this.text29 = "";
            this.url29 = "";
            this.text210 = "";
            this.url210 = "";
            // The field initializations follow the same order as the property declarations, which
            // makes a skipped field easy to spot when comparing the two lists.
            this.title3 = "";
            this.text31 = "";
            this.url31 = "";
            this.text32 = "";
            this.url32 = "";
            this.text33 = "";
            this.url33 = "";
            this.text34 = "";
            this.url34 = "";
            this.text35 = "";
            this.url35 = "";
            this.text36 = "";
            this.url36 = "";
            this.text37 = "";
            this.url37 = "";
            this.text38 = "";
            this.url38 = "";
            this.text39 = "";
            this.url39 = "";
            this.text310 = "";
            this.url310 = "";
            // The long field line is not in this list and keeps its default of 0.
            // propertyChangedHandler stays null until the first subscription, which
            // NotifyPropertyChanged checks for.
            this.pause = "";
        }
        #endregion

        #region Public Events
        /// <summary>
        /// PropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Subscription uses a lock-free retry loop instead of a lock. It reads the current
            // delegate, builds a combined copy and publishes the copy only if the field still
            // holds the delegate it read.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // The field is read once before the loop. After a failed swap, the loop continues
                // from the value CompareExchange returned rather than reading the field again.
                PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do
                {
                    propertyChangedEventHandler2 = propertyChangedEventHandler;
                    // Delegate.Combine never changes the existing list but returns a new delegate.
                    // When the current list is null it returns value alone, so the first
                    // subscriber becomes the whole list.
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)global::System.Delegate.Combine(propertyChangedEventHandler2, value);
                    // CompareExchange stores value2 only if the field still equals the snapshot,
                    // and always returns what the field held. Example: two threads both read null
                    // and build A and B. The first swap stores A and returns null, which ends that
                    // loop. The second returns A, which differs from its null snapshot, so it
                    // retries and stores A combined with B.
                    propertyChangedEventHandler = Interlocked.CompareExchange(ref this.propertyChangedHandler, value2, propertyChangedEventHandler2);
                }
                while (propertyChangedEventHandler != propertyChangedEventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do
                {
                    propertyChangedEventHandler2 = propertyChangedEventHandler;
                    // Delegate.Remove returns a new list without the last matching entry of value.
                    // If value was never subscribed it returns the same list, so unsubscribing
                    // twice does nothing. Removing the only handler returns null, which restores
                    // the unsubscribed state.
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)global::System.Delegate.Remove(propertyChangedEventHandler2, value);
                    // The same compare-and-swap rule applies as in add. If another thread changed
                    // the list since the read, the returned value differs from the snapshot and
                    // the removal is redone against the newer list.
                    propertyChangedEventHandler = Interlocked.CompareExchange(ref this.propertyChangedHandler, value2, propertyChangedEventHandler2);
                }
                while (propertyChangedEventHandler != propertyChangedEventHandler2);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// NotifyPropertyChanged
        /// </summary>
        /// <param name="info"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // The null check and the invocation use this local copy of the field. A handler
            // removed by another thread after the copy is made can therefore still be called once,
            // but the call never reaches a null delegate.
            PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            // With no subscribers the field is null and the call does nothing, so setters can run
            // safely before any listener is attached.
            if (propertyChanged != null)
            {
                // Handlers run synchronously on the calling thread, in the order they were added,
                // with this instance as sender, and each raise allocates a new
                // PropertyChangedEventArgs. Because the method is public and passes info through
                // unchecked, a caller can raise a name no property has, or an empty or null name,
                // which INotifyPropertyChanged listeners take to mean that all properties changed.
                propertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// groupName
        /// </summary>
        private string groupName;
        /// <summary>
        /// planName
        /// </summary>
        private string planName;
        /// <summary>
        /// line
        /// </summary>
        private long line;
        /// <summary>
        /// title1
        /// </summary>
        private string title1;
        /// <summary>
        /// text11
        /// </summary>
        private string text11;
        /// <summary>
        /// url11
        /// </summary>
        private string url11;
        /// <summary>
        /// text12
        /// </summary>
        private string text12;
        /// <summary>
        /// url12
        /// </summary>
        private string url12;
        /// <summary>
        /// text13
        /// </summary>
        private string text13;
        /// <summary>
        /// url13
        /// </summary>
        private string url13;
        /// <summary>
        /// text14
        /// </summary>
        private string text14;
        /// <summary>
        /// url14
        /// </summary>
        private string url14;
        /// <summary>
        /// text15
        /// </summary>
        private string text15;
        /// <summary>
        /// url15
        /// </summary>
        private string url15;
        /// <summary>
        /// text16
        /// </summary>
        private string text16;
        /// <summary>
        /// url16
        /// </summary>
        private string url16;
        /// <summary>
        /// text17
        /// </summary>
        private string text17;
        /// <summary>
        /// url17
        /// </summary>
        private string url17;
        /// <summary>
        /// text18
        /// </summary>
        private string text18;
        /// <summary>
        /// url18
        /// </summary>
        private string url18;
        /// <summary>
        /// text19
        /// </summary>
        private string text19;
        /// <summary>
        /// url19
        /// </summary>
        private string url19;
        /// <summary>
        /// text110
        /// </summary>
        private string text110;
        /// <summary>
        /// url110
        /// </summary>
        private string url110;
        /// <summary>
        /// title2
        /// </summary>
        private string title2;
        /// <summary>
        /// text21
        /// </summary>
        private string text21;
        /// <summary>
        /// url21
        /// </summary>
        private string url21;
        /// <summary>
        /// text22
        /// </summary>
        private string text22;
        /// <summary>
        /// url22
        /// </summary>
        private string url22;
        /// <summary>
        /// text23
        /// </summary>
        private string text23;
        /// <summary>
        /// url23
        /// </summary>
        private string url23;
        /// <summary>
        /// text24
        /// </summary>
        private string text24;
        /// <summary>
        /// url24
        /// </summary>
        private string url24;
        /// <summary>
        /// text25
        /// </summary>
        private string text25;
        /// <summary>
        /// url25
        /// </summary>
        private string url25;
        /// <summary>
        /// text26
        /// </summary>
        private string text26;
        /// <summary>
        /// url26
        /// </summary>
        private string url26;
        /// <summary>
        /// text27
        /// </summary>
        private string text27;
        /// <summary>
        /// url27
        /// </summary>
        private string url27;
        /// <summary>
        /// text28
        /// </summary>
        private string text28;
        /// <summary>
        /// url28
        /// </summary>
        private string url28;
        /// <summary>
        /// text29
        /// </summary>
        private string text29;
        /// <summary>
        /// url29
        /// </summary>
        private string url29;
        /// <summary>
        /// text210
        /// </summary>
        private string text210;
        /// <summary>
        /// url210
        /// </summary>
        private string url210;
        /// <summary>
        /// title3
        /// </summary>
        private string title3;
        /// <summary>
        /// text31
        /// </summary>
        private string text31;
        /// <summary>
        /// url31
        /// </summary>
        private string url31;
        /// <summary>
        /// text32
        /// </summary>
        private string text32;
        /// <summary>
        /// url32
        /// </summary>
        private string url32;
        /// <summary>
        /// text33
        /// </summary>
        private string text33;
        /// <summary>
        /// url33
        /// </summary>
        private string url33;
        /// <summary>
        /// text34
        /// </summary>
        private string text34;
        /// <summary>
        /// url34
        /// </summary>
        private string url34;
        /// <summary>
        /// text35
        /// </summary>
        private string text35;
        /// <summary>
        /// url35
        /// </summary>
        private string url35;
        /// <summary>
        /// text36
        /// </summary>
        private string text36;
        /// <summary>
        /// url36
        /// </summary>
        private string url36;
        /// <summary>
        /// text37
        /// </summary>
        private string text37;
        /// <summary>
        /// url37
        /// </summary>
        private string url37;
        /// <summary>
        /// text38
        /// </summary>
        private string text38;
        /// <summary>
        /// url38
        /// </summary>
        private string url38;
        /// <summary>
        /// text39
        /// </summary>
        private string text39;
        /// <summary>
        /// url39
        /// </summary>
        private string url39;
        /// <summary>
        /// text310
        /// </summary>
        private string text310;
        /// <summary>
        /// url310
        /// </summary>
        private string url310;
        /// <summary>
        /// pause
        /// </summary>
        private string pause;
        /// <summary>
        /// propertyChangedHandler
        /// </summary>
        private PropertyChangedEventHandler propertyChangedHandler;
        #endregion
    }
}
