using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Report.Model.MHitline
{
    /// <summary>
    /// 计划(guanliw_baogao..p_plan_hitline_plan_basic)
    /// </summary>
    public class MPlanHitline : INotifyPropertyChanged
    {
        public static readonly string TableName = "p_plan_hitline_plan_basic";

        private long _PlanID;

        public long PlanID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _PlanID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            { 
                // The field is written before the notification, so a handler that reads PlanID
                // sees the new value. The event fires even if the value is unchanged, because
                // there is no equality check.
                _PlanID = value; 
                NotifyPropertyChanged("PlanID");
            }
        }
        private short _PlatType;

        public short PlatType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _PlatType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            { 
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
        public virtual void SetPlanID(object value)
        {
            // Unboxes without conversion, so the argument must be a boxed long: a boxed int 5
            // throws InvalidCastException and null throws NullReferenceException. Because this is
            // a direct field write, it raises no PropertyChanged.
            this._PlanID = (long)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetPlatType(object value)
        {
            // Only a boxed short passes; a boxed int 1 is rejected even though its value fits in a
            // short.
            this._PlatType = (short)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetQuota(object value)
        {
            this._Quota = (double)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetTime(object value)
        {
            this._Time = (DateTime)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual long GetPlanID()
        {
            return this._PlanID;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual short GetPlatType()
        {
            return this._PlatType;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual double GetQuota()
        {
            return this._Quota;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime GetTime()
        {
            return this._Time;
        }

        private PropertyChangedEventHandler PropertyChangedEvent;

        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add 
            {
                // Lock-free add: the snapshot is combined with the new handler and published only
                // if the field still holds that snapshot. CompareExchange returns the field's
                // actual value. If another thread changed the field in the meantime, that value
                // differs from the snapshot and the loop retries with it, so no concurrent
                // subscription is lost.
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
                    // Removing the last subscriber yields null, which returns the field to its
                    // unsubscribed state; removing a handler that was never added leaves the
                    // delegate unchanged.
                    PropertyChangedEventHandler newHandler = comparand - value;
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref PropertyChangedEvent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(string info)
        {
            // Raises only when at least one handler is attached; each setter passes its own
            // property name as the argument.
            if (PropertyChangedEvent != null)
            {
                PropertyChangedEvent(this, new PropertyChangedEventArgs(info));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Create()
        {
            // Resets the fields directly, so no events fire; new DateTime() equals
            // DateTime.MinValue.
            this._PlanID=0;
            this._PlatType=0;
            this._Quota=0;
            this._Time=new DateTime();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(MPlanHitline model)
        {
            if (model != null)
            {
                // Skipped entirely for a null source. Otherwise four events fire in this order,
                // one per field, even when the values already match.
                this.PlanID = model.PlanID;
                this.PlatType = model.PlatType;
                this.Quota = model.Quota;
                this.Time = model.Time;
            }
        }
    }
}
