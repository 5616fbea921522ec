/*
 * Holds one editable row of batch-edit data: a group name, a plan name, a long line number, a
 * pause string, and ten numbered slots that each carry a Url, Text and Dece string. Each property
 * is a private field plus a public property. Each setter stores the value and then calls
 * NotifyPropertyChanged with the property's own name, so anything bound through
 * INotifyPropertyChanged can refresh that one column. No setter validates its input or compares it
 * with the old value. Nothing links the properties to each other, so they can be set in any order.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common.Batch
{
    /// <summary>
    /// Each string field starts as "", so a freshly created row reads as empty strings rather than
    /// null, and Line reads 0. A getter returns null only after null has been assigned through its
    /// setter.
    /// </summary>
    public class BatchEditCheckView_Links : INotifyPropertyChanged
    {
        ///<summary>
        ///分组
        ///</summary>
        string _GroupName = "";
        ///<summary>
        ///方案类型
        ///</summary>
        string _PlanName = "";

        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the new value equals
        /// the old one. Assigning "A" twice produces two events named "GroupName".
        /// </summary>
        public string GroupName
        {
            // NoInlining tells the JIT never to inline this accessor, so each read and write stays
            // a real method call. Every accessor in the class carries the same attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _GroupName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _GroupName = value;
                // The string passed here must match the property name exactly, because binding
                // listeners match on PropertyName. A misspelt name raises an event that no binding
                // recognises, and the displayed value goes stale without any error.
                NotifyPropertyChanged("GroupName");
            }
        }

        /// <summary>
        /// PlanName follows the same store-then-notify pattern as GroupName. Null and empty values
        /// are stored as given.
        /// </summary>
        public string PlanName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _PlanName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _PlanName = value;
                // The field is written before the notification, so a handler that reads PlanName
                // inside its callback already sees the new value. Reversing the two lines would
                // hand listeners the old value.
                NotifyPropertyChanged("PlanName");
            }
        }

        ///<summary>
        ///行号
        ///</summary>
        long _Line;
        /// <summary>
        /// Line is the only numeric property. Its default is 0 rather than "", and any long value,
        /// including negatives, is accepted unchanged.
        /// </summary>
        public long Line
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Line;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Line = value;
                // The event carries only the name "Line", not the value. Listeners read the new
                // number back through the getter.
                NotifyPropertyChanged("Line");
            }
        }


        /// <summary>
        /// All of these fields are initialised to "" so that bound views show blank cells instead
        /// of null for slots that were never filled.
        /// </summary>
        string _Pause = "";
        /// <summary>
        /// The slot fields are declared from 10 down to 1. Declaration order has no effect on
        /// behaviour; each slot is addressed only by the number in its property name.
        /// </summary>
        string _Url10 = "";
        string _Text10 = "";
        string _Dece10 = "";
        string _Url9 = "";
        string _Text9 = "";
        string _Dece9 = "";
        string _Url8 = "";
        string _Text8 = "";
        string _Dece8 = "";
        string _Url7 = "";
        string _Text7 = "";
        string _Dece7 = "";
        string _Url6 = "";
        string _Text6 = "";
        string _Dece6 = "";
        string _Url5 = "";
        string _Text5 = "";
        string _Dece5 = "";
        string _Url4 = "";
        string _Text4 = "";
        string _Dece4 = "";
        string _Url3 = "";
        string _Text3 = "";
        string _Dece3 = "";
        string _Url2 = "";
        string _Text2 = "";
        string _Dece2 = "";
        string _Url1 = "";
        string _Text1 = "";
        string _Dece1 = "";
        /// <summary>
        /// Pause is a plain string with no parsing or range check. Whatever text is assigned is
        /// stored and announced under the name "Pause".
        /// </summary>
        public string Pause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Pause;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Pause = value;
                NotifyPropertyChanged("Pause");
            }
        }



        /// <summary>
        /// Url10, Text10 and Dece10 form slot 10. Each member of a slot has its own field and its
        /// own notification, so filling all three raises three separate events.
        /// </summary>
        public string Url10
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url10;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url10 = value;
                // The property name is written as a literal string. Renaming the property without
                // updating this literal breaks change tracking for the column.
                NotifyPropertyChanged("Url10");
            }
        }


        /// <summary>
        /// Text10 is stored independently of Url10. Setting one never clears, copies or checks the
        /// other.
        /// </summary>
        public string Text10
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text10;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text10 = value;
                NotifyPropertyChanged("Text10");
            }
        }


        /// <summary>
        /// Dece10 completes slot 10. Like every setter here, it accepts null and announces the
        /// change without comparing values.
        /// </summary>
        public string Dece10
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece10;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece10 = value;
                NotifyPropertyChanged("Dece10");
            }
        }


        /// <summary>
        /// Slot 9 repeats the slot 10 pattern exactly. The getter and setter touch only _Url9.
        /// </summary>
        public string Url9
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url9;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url9 = value;
                NotifyPropertyChanged("Url9");
            }
        }


        /// <summary>
        /// Text9 changes only _Text9 and raises one event named "Text9".
        /// </summary>
        public string Text9
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text9;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text9 = value;
                NotifyPropertyChanged("Text9");
            }
        }


        public string Dece9
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece9;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece9 = value;
                NotifyPropertyChanged("Dece9");
            }
        }


        /// <summary>
        /// Slot 8 uses the same store-then-notify order. A handler reading Url8 during the event
        /// sees the value just assigned.
        /// </summary>
        public string Url8
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url8;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url8 = value;
                NotifyPropertyChanged("Url8");
            }
        }


        public string Text8
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text8;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text8 = value;
                NotifyPropertyChanged("Text8");
            }
        }


        public string Dece8
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece8;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece8 = value;
                NotifyPropertyChanged("Dece8");
            }
        }


        /// <summary>
        /// Slots 7 down to 1 repeat this layout. The only difference between them is the field used
        /// and the literal name passed to NotifyPropertyChanged.
        /// </summary>
        public string Url7
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url7;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url7 = value;
                NotifyPropertyChanged("Url7");
            }
        }


        public string Text7
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text7;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text7 = value;
                NotifyPropertyChanged("Text7");
            }
        }


        public string Dece7
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece7;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece7 = value;
                NotifyPropertyChanged("Dece7");
            }
        }


        public string Url6
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url6;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url6 = value;
                NotifyPropertyChanged("Url6");
            }
        }


        public string Text6
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text6;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text6 = value;
                NotifyPropertyChanged("Text6");
            }
        }


        public string Dece6
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece6;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece6 = value;
                NotifyPropertyChanged("Dece6");
            }
        }


        /// <summary>
        /// Slot 5 follows the shared pattern. Assigning "x" to Url5 stores "x" and then raises one
        /// PropertyChanged event with PropertyName "Url5".
        /// </summary>
        public string Url5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url5;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url5 = value;
                NotifyPropertyChanged("Url5");
            }
        }


        public string Text5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text5;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text5 = value;
                NotifyPropertyChanged("Text5");
            }
        }


        public string Dece5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece5;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece5 = value;
                NotifyPropertyChanged("Dece5");
            }
        }


        public string Url4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url4;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url4 = value;
                NotifyPropertyChanged("Url4");
            }
        }


        public string Text4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text4;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text4 = value;
                NotifyPropertyChanged("Text4");
            }
        }


        public string Dece4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece4;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece4 = value;
                NotifyPropertyChanged("Dece4");
            }
        }


        /// <summary>
        /// Slot 3 enforces no relationship with the other slots. Empty slots sit alongside filled
        /// ones without any effect.
        /// </summary>
        public string Url3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url3 = value;
                NotifyPropertyChanged("Url3");
            }
        }


        public string Text3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text3 = value;
                NotifyPropertyChanged("Text3");
            }
        }


        public string Dece3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece3 = value;
                NotifyPropertyChanged("Dece3");
            }
        }


        public string Url2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url2 = value;
                NotifyPropertyChanged("Url2");
            }
        }


        public string Text2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text2 = value;
                NotifyPropertyChanged("Text2");
            }
        }


        public string Dece2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece2 = value;
                NotifyPropertyChanged("Dece2");
            }
        }


        /// <summary>
        /// Slot 1 is the last triplet. Its properties behave exactly like those of slot 10.
        /// </summary>
        public string Url1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Url1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Url1 = value;
                NotifyPropertyChanged("Url1");
            }
        }


        public string Text1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Text1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text1 = value;
                NotifyPropertyChanged("Text1");
            }
        }


        public string Dece1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Dece1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Dece1 = value;
                // This is the final property notification. Every public property in the class
                // reaches NotifyPropertyChanged only through its own setter.
                NotifyPropertyChanged("Dece1");
            }
        }




        /// <summary>
        /// 属性变更事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 激发属性变更事件
        /// </summary>
        /// <param name="info"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // The event field is null while nobody is subscribed. Without this check, setting any
            // property on an unbound row would throw a NullReferenceException.
            if (PropertyChanged != null)
            {
                // The sender is this row, and a new PropertyChangedEventArgs is built on each
                // call. Handlers run synchronously on the calling thread before the setter
                // returns. Because the method is public, outside code can raise a notification for
                // any name it passes, and that name is not checked against the real properties.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }


}
