using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Report.Model.MHitline
{
    /// <summary>
    /// 计划平台基础表(guanliw_baogao..p_plan_hitline_platform)
    /// </summary>
    public class MPlatformHitline : INotifyPropertyChanged
    {
        public static readonly string TableName = "p_plan_hitline_platform";

        /// <summary>
        /// Unlike the plan record's short, the platform type here is a string, so it can be null;
        /// Create sets it to null.
        /// </summary>
        private string _PlatType;

        public string PlatType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _PlatType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            { 
                // There is no equality check, so assigning the same string again still raises
                // PropertyChanged.
                _PlatType = value; 
                NotifyPropertyChanged("PlatType");
            }
        }
        private double _Quota;

        public double Quota
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Quota; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            { 
                _Quota = value; 
                NotifyPropertyChanged("Quota");
            }
        }
        private double _BudgetTips;

        public double BudgetTips
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _BudgetTips; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            { 
                _BudgetTips = value; 
                NotifyPropertyChanged("BudgetTips");
            }
        }
        private DateTime _Time;

        public DateTime Time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Time; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            { 
                _Time = value; 
                NotifyPropertyChanged("Time");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetPlatType(object value)
        {
            // A reference cast: null is accepted and stored, and any non-string object throws
            // InvalidCastException. No notification is raised.
            this._PlatType = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetQuota(object value)
        {
            // Unboxing requires a boxed double exactly: a boxed int 3 or a boxed decimal throws
            // InvalidCastException, and null throws NullReferenceException.
            this._Quota = (double)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetBudgetTips(object value)
        {
            this._BudgetTips = (double)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetTime(object value)
        {
            this._Time = (DateTime)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetPlatType()
        {
            return this._PlatType;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual double GetQuota()
        {
            return this._Quota;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual double GetBudgetTips()
        {
            return this._BudgetTips;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime GetTime()
        {
            return this._Time;
        }

        /// <summary>
        /// Null while nobody is subscribed. Each add or remove swaps in a new combined delegate
        /// rather than changing the old one.
        /// </summary>
        private PropertyChangedEventHandler PropertyChangedEvent;

        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add 
            {
                // Take a snapshot of the delegate, combine it with the new handler, and publish
                // the result with CompareExchange only if the field still equals the snapshot. A
                // mismatch means another thread changed the field first, and the loop retries from
                // the value CompareExchange returned.
                PropertyChangedEventHandler handler = PropertyChangedEvent, comparand;
                do
                {
                    comparand = handler;
                    PropertyChangedEventHandler newHandler = comparand + value;
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref PropertyChangedEvent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove 
            {
                PropertyChangedEventHandler handler = PropertyChangedEvent, comparand;
                do
                {
                    comparand = handler;
                    PropertyChangedEventHandler newHandler = comparand - value;
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref PropertyChangedEvent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers the call does nothing, so a setter costs only its field write.
            if (PropertyChangedEvent != null)
            {
                PropertyChangedEvent(this, new PropertyChangedEventArgs(info));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Create()
        {
            // Resets the fields directly, so listeners are not told; PlatType becomes null and
            // Time becomes DateTime.MinValue.
            this._PlatType=null;
            this._Quota=0;
            this._BudgetTips=0;
            this._Time=new DateTime();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(MPlatformHitline model)
        {
            if (model != null)
            {
                // Runs only for a non-null model. Copying a null PlatType is allowed, and each of
                // the four assignments raises its own event in this order.
                this.PlatType = model.PlatType;
                this.Quota = model.Quota;
                this.BudgetTips = model.BudgetTips;
                this.Time = model.Time;
            }
        }
    }
}
