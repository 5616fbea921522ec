/*
 * Holds one account's Quota and Time for an AccountID as a bindable record: the public properties
 * store a value and then raise PropertyChanged, while the Set/Get methods read and write the
 * backing fields directly with no event. Create zeroes every field silently, and Copy pulls
 * another instance's values through the properties so listeners hear each change. TableName ties
 * the type to a table name that is read once, when the class is first used.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Pro.Common;

namespace Report.Model.MHitline
{
    /// <summary>
    /// 账户历史记录
    /// </summary>
    public class MAccountHitline : INotifyPropertyChanged
    {
        #region Column Name
        private long _AccountID;
        private double _Quota;
        private DateTime _Time;
        #endregion
        #region Property
        /// <summary>
        /// 账户ID
        /// </summary>		
        public long AccountID
        {
            get
            {
                return this._AccountID;
            }
            set
            {
                _AccountID = value;
                this.NotifyPropertyChanged("AccountID");
            }
        }
        /// <summary>
        /// 预算
        /// </summary>		
        public double Quota
        {
            get
            {
                return this._Quota;
            }
            set
            {
                _Quota = value;
                this.NotifyPropertyChanged("Quota");
            }
        }
        /// <summary>
        /// 时间(只有年月日)
        /// </summary>		
        public DateTime Time
        {
            get
            {
                return this._Time;
            }
            // Nothing here strips the time of day; the setter keeps whatever DateTime it is given,
            // and the event fires even when the new value equals the old one.
            set
            {
                _Time = value;
                this.NotifyPropertyChanged("Time");
            }
        }
        #endregion
        #region SetAndGet
        /// <summary>
        /// These setters unbox, so the object must hold exactly the field's type: a boxed int
        /// passed to SetAccountID throws InvalidCastException, and null throws
        /// NullReferenceException. No PropertyChanged event is raised.
        /// </summary>
        public virtual void SetAccountID(object value) { this._AccountID = (long)value; }
        public virtual void SetQuota(object value) { this._Quota = (double)value; }
        public virtual void SetTime(object value) { this._Time = (DateTime)value; }
        public virtual long GetAccountID() { return this._AccountID; }
        public virtual double GetQuota() { return (double)this._Quota; }
        public virtual DateTime GetTime() { return this._Time; }
        #endregion
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
        #region DevelopmentMethod
        /// <summary>
        /// 设置所有属性初始化值
        /// </summary>
        public void Create()
        {
            this._AccountID = 0;
            this._Quota = 0;
            this._Time = default(DateTime);
        }
        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="model"></param>
        public void Copy(MAccountHitline model)
        {
            // A null model leaves this instance untouched; otherwise three events fire, in the
            // order AccountID, Quota, Time.
            if (model != null)
            {
                this.AccountID = model.AccountID;
                this.Quota = model.Quota;
                this.Time = model.Time;
            }
        }
        public static readonly string TableName = ReportDB.TableName.ReportTables.JW_AccountHitline;
        #endregion
    }
}
