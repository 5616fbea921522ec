/*
 * Holds one account's daily report figures as a bindable row. Each setter stores its value and
 * raises PropertyChanged, even when the value is unchanged. The event's property name comes from
 * the matching TableColumn.EAccountDailyRpt constant, not from the property itself.
 */
using System;
using System.Windows.Controls;


using Pro.Common;
using System.ComponentModel;

namespace Report.Model.EditorReport.Base
{
    public class JW_AccountDailyRpt : INotifyPropertyChanged
    {
        public JW_AccountDailyRpt()
        {
            // Both dates start at the current local time, so a new row never shows
            // DateTime.MinValue.
            _ReportDate = DateTime.Now;
            _LastUpdateTime = DateTime.Now;
        }

        #region PublicProperty

        private long _Click;
        public virtual long Click
        {
            get { return _Click; }
            set
            {
                _Click = value;
                // Bindings refresh only if this constant's text equals the bound property name, so
                // changing a column constant affects the UI.
                NotifyPropertyChanged(TableColumn.EAccountDailyRpt.Click);
            }
        }

        private double _Cost;
        public virtual double Cost
        {
            get { return _Cost; }
            set
            {
                _Cost = value;
                NotifyPropertyChanged(TableColumn.EAccountDailyRpt.Cost);
            }
        }

        private long _Impression;
        public virtual long Impression
        {
            get { return _Impression; }
            set
            {
                _Impression = value;
                NotifyPropertyChanged(TableColumn.EAccountDailyRpt.Impression);
            }
        }

        private double _Cpc;
        public virtual double Cpc
        {
            get { return _Cpc; }
            set
            {
                _Cpc = value;
                NotifyPropertyChanged(TableColumn.EAccountDailyRpt.Cpc);
            }
        }

        private double _Ctr;
        public virtual double Ctr
        {
            get { return _Ctr; }
            set
            {
                _Ctr = value;
                NotifyPropertyChanged(TableColumn.EAccountDailyRpt.Ctr);
            }
        }

        private DateTime _ReportDate;
        public virtual DateTime ReportDate
        { 
            get { return _ReportDate; }
            set
            {
                _ReportDate = value;
                NotifyPropertyChanged(TableColumn.EAccountDailyRpt.ReportDate);
            }
        }

        private DateTime _LastUpdateTime;
        public virtual DateTime LastUpdateTime
        { 
            get { return _LastUpdateTime; }
            set
            {
                _LastUpdateTime = value;
                NotifyPropertyChanged(TableColumn.EAccountDailyRpt.LastUpdateTime);
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscribers PropertyChanged is null, and the check keeps setters from throwing
        /// on rows that are not bound.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
